using System;

namespace StatisticalAnalysisData
{
    /// <summary>
    /// The histogram settings of one item. The cells start at MinimumX, and CellCount cells of
    /// CellWidth cover the range in force. After a cell count is set the width follows the range;
    /// after a cell width is set the count, and MaximumX with it, follow the range instead.
    /// </summary>
    public class HistogramData : ICloneable
    {
        public const int NUMBER_OF_CELLS_MIN = 1;
        public const int NUMBER_OF_CELLS_MAX = 100;
        private const int NUMBER_OF_CELLS_DEFAULT = 10;

        private bool m_Selected = false;
        private bool m_ShowMean = false;
        private bool m_ShowLimitLine = false;
        private bool m_ShowGaussCurveReal = false;
        private bool m_ShowSigmaReal = false;
        private bool m_Show2SigmaReal = false;
        private bool m_Show3SigmaReal = false;
        private bool m_ShowGaussCurveIdeal = false;
        private bool m_ShowSigmaIdeal = false;
        private bool m_Show2SigmaIdeal = false;
        private bool m_Show3SigmaIdeal = false;
        private HistogramStyle m_Style = HistogramStyle.Total;
        private HistogramScaleModeX m_ScaleModeX = HistogramScaleModeX.Auto;
        private double m_MinimumX = 0.0;
        private double m_MaximumX = 1.0;
        private double m_ManualMinimumX = 0.0;
        private double m_ManualMaximumX = 1.0;
        private int m_CellCount = NUMBER_OF_CELLS_DEFAULT;
        private double m_CellWidth = 1.0 / NUMBER_OF_CELLS_DEFAULT;
        private bool m_IsCellWidthFixed = false;
        private double m_CenterIdeal = 0.0;
        private double m_SigmaIdeal = 1.0;

        public bool Selected
        {
            get { return m_Selected; }
            set { m_Selected = value; }
        }

        public bool ShowMean
        {
            get { return m_ShowMean; }
            set { m_ShowMean = value; }
        }

        public bool ShowLimitLine
        {
            get { return m_ShowLimitLine; }
            set { m_ShowLimitLine = value; }
        }

        public bool ShowGaussCurveReal
        {
            get { return m_ShowGaussCurveReal; }
            set { m_ShowGaussCurveReal = value; }
        }

        public bool ShowSigmaReal
        {
            get { return m_ShowSigmaReal; }
            set { m_ShowSigmaReal = value; }
        }

        public bool Show2SigmaReal
        {
            get { return m_Show2SigmaReal; }
            set { m_Show2SigmaReal = value; }
        }

        public bool Show3SigmaReal
        {
            get { return m_Show3SigmaReal; }
            set { m_Show3SigmaReal = value; }
        }

        public bool ShowGaussCurveIdeal
        {
            get { return m_ShowGaussCurveIdeal; }
            set { m_ShowGaussCurveIdeal = value; }
        }

        public bool ShowSigmaIdeal
        {
            get { return m_ShowSigmaIdeal; }
            set { m_ShowSigmaIdeal = value; }
        }

        public bool Show2SigmaIdeal
        {
            get { return m_Show2SigmaIdeal; }
            set { m_Show2SigmaIdeal = value; }
        }

        public bool Show3SigmaIdeal
        {
            get { return m_Show3SigmaIdeal; }
            set { m_Show3SigmaIdeal = value; }
        }

        public HistogramStyle Style
        {
            get { return m_Style; }
            set { m_Style = value; }
        }

        /// <summary>
        /// In Auto the range follows the data at each RebuildCellData; in Manual it is
        /// ManualMinimumX to ManualMaximumX.
        /// </summary>
        public HistogramScaleModeX ScaleModeX
        {
            get { return m_ScaleModeX; }
            set { m_ScaleModeX = value; }
        }

        public double MinimumX
        {
            get { return m_MinimumX; }
        }

        public double MaximumX
        {
            get { return m_MaximumX; }
        }

        public double ManualMinimumX
        {
            get { return m_ManualMinimumX; }
            set { m_ManualMinimumX = value; }
        }

        public double ManualMaximumX
        {
            get { return m_ManualMaximumX; }
            set { m_ManualMaximumX = value; }
        }

        public int CellCount
        {
            get { return m_CellCount; }
        }

        public double CellWidth
        {
            get { return m_CellWidth; }
        }

        public double CenterIdeal
        {
            get { return m_CenterIdeal; }
            set { m_CenterIdeal = value; }
        }

        public double SigmaIdeal
        {
            get { return m_SigmaIdeal; }
            set { m_SigmaIdeal = value; }
        }

        public void SetCellCountForce(int n)
        {
            m_IsCellWidthFixed = false;
            m_CellCount = n;
            m_CellWidth = (m_MaximumX - m_MinimumX) / n;
        }

        public void SetCellWidthForce(double w)
        {
            m_IsCellWidthFixed = true;
            m_CellWidth = w;
            UpdateRange(m_MinimumX, m_MaximumX);
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Takes every setting of def but Selected. In Manual mode the manual range comes into
        /// force, and a range whose minimum is not below its maximum is refused.
        /// </summary>
        public void Apply(HistogramData def)
        {
            if (def.m_ScaleModeX == HistogramScaleModeX.Manual && !(def.m_ManualMinimumX < def.m_ManualMaximumX))
            {
                throw new ArgumentException("The minimum must be below the maximum.");
            }
            m_ShowMean = def.m_ShowMean;
            m_ShowLimitLine = def.m_ShowLimitLine;
            m_ShowGaussCurveReal = def.m_ShowGaussCurveReal;
            m_ShowSigmaReal = def.m_ShowSigmaReal;
            m_Show2SigmaReal = def.m_Show2SigmaReal;
            m_Show3SigmaReal = def.m_Show3SigmaReal;
            m_ShowGaussCurveIdeal = def.m_ShowGaussCurveIdeal;
            m_ShowSigmaIdeal = def.m_ShowSigmaIdeal;
            m_Show2SigmaIdeal = def.m_Show2SigmaIdeal;
            m_Show3SigmaIdeal = def.m_Show3SigmaIdeal;
            m_Style = def.m_Style;
            m_ScaleModeX = def.m_ScaleModeX;
            m_ManualMinimumX = def.m_ManualMinimumX;
            m_ManualMaximumX = def.m_ManualMaximumX;
            m_CellCount = def.m_CellCount;
            m_CellWidth = def.m_CellWidth;
            m_IsCellWidthFixed = def.m_IsCellWidthFixed;
            m_CenterIdeal = def.m_CenterIdeal;
            m_SigmaIdeal = def.m_SigmaIdeal;
            if (m_ScaleModeX == HistogramScaleModeX.Manual)
            {
                UpdateRange(m_ManualMinimumX, m_ManualMaximumX);
            }
            else
            {
                UpdateRange(def.m_MinimumX, def.m_MaximumX);
            }
        }

        /// <summary>
        /// Puts the range in force for RebuildCellData: the manual one, or in Auto the data's, which
        /// the manual values then take so that a switch to Manual keeps it. A single value gets a
        /// range of one around it.
        /// </summary>
        internal void FollowData(double data_minimum, double data_maximum)
        {
            if (m_ScaleModeX == HistogramScaleModeX.Manual)
            {
                UpdateRange(m_ManualMinimumX, m_ManualMaximumX);
                return;
            }
            if (double.IsNaN(data_minimum)) return;
            if (!(data_maximum > data_minimum))
            {
                data_minimum -= 0.5;
                data_maximum = data_minimum + 1.0;
            }
            UpdateRange(data_minimum, data_maximum);
            m_ManualMinimumX = m_MinimumX;
            m_ManualMaximumX = m_MaximumX;
        }

        private void UpdateRange(double minimum, double maximum)
        {
            m_MinimumX = minimum;
            if (m_IsCellWidthFixed)
            {
                // The small allowance keeps a width read back from its six-digit text from adding
                // a cell.
                int count = (int)Math.Ceiling((maximum - minimum) / m_CellWidth - 1e-3);
                m_CellCount = Math.Max(count, 1);
                m_MaximumX = minimum + m_CellCount * m_CellWidth;
            }
            else
            {
                m_MaximumX = maximum;
                m_CellWidth = (maximum - minimum) / m_CellCount;
            }
        }
    }
}
