using System;
using System.Collections.Generic;

namespace StatisticalAnalysisData
{
    /// <summary>
    /// The measurements of one DUT of one item, or of all its DUTs for the total. Every statistic
    /// is computed from the measured values. The limits, test instance name and latest values are
    /// those of the last measurement added.
    /// </summary>
    public class TestData
    {
        private const string JUDGE_PASS = "Pass";
        private const string JUDGE_FAIL = "Fail";

        private int m_DutID;
        private string m_TestInstanceName = "";
        private double m_LimitLower = double.NaN;
        private double m_LimitUpper = double.NaN;
        private List<double> m_MeasuredValues = new List<double>();
        private List<bool> m_PassFlags = new List<bool>();
        private int m_PassCount = 0;
        private string m_LatestJudgeString = "";
        private string m_LatestStatusString = "";
        private int[] m_CellData = new int[0];
        private int[] m_CellPassData = new int[0];
        private int m_Underflow = 0;
        private int m_Overflow = 0;

        public TestData(int dut_id)
        {
            m_DutID = dut_id;
        }

        public int DutID
        {
            get { return m_DutID; }
        }

        public string TestInstanceName
        {
            get { return m_TestInstanceName; }
        }

        public double LimitLower
        {
            get { return m_LimitLower; }
        }

        public double LimitUpper
        {
            get { return m_LimitUpper; }
        }

        public int SampleCount
        {
            get { return m_MeasuredValues.Count; }
        }

        public int PassCount
        {
            get { return m_PassCount; }
        }

        public int FailCount
        {
            get { return m_MeasuredValues.Count - m_PassCount; }
        }

        /// <summary>
        /// FailCount / SampleCount, from 0 to 1; 0 without samples.
        /// </summary>
        public double FailRatio
        {
            get { return SampleCount > 0 ? (double)FailCount / SampleCount : 0.0; }
        }

        public bool IsInvalidStatistics
        {
            get { return SampleCount == 0; }
        }

        public double Mean
        {
            get
            {
                double sum = 0.0;
                foreach (double value in m_MeasuredValues)
                {
                    sum += value;
                }
                return sum / SampleCount;
            }
        }

        /// <summary>
        /// The middle value, or the mean of the two middle values for an even count.
        /// </summary>
        public double Median
        {
            get
            {
                int count = SampleCount;
                if (count == 0) return double.NaN;
                List<double> sorted = new List<double>(m_MeasuredValues);
                sorted.Sort();
                if (count % 2 == 1) return sorted[count / 2];
                return (sorted[count / 2 - 1] + sorted[count / 2]) / 2.0;
            }
        }

        /// <summary>
        /// The standard deviation of the samples, divided by their count N.
        /// </summary>
        public double Sigma
        {
            get
            {
                double mean = Mean;
                double sum = 0.0;
                foreach (double value in m_MeasuredValues)
                {
                    sum += (value - mean) * (value - mean);
                }
                return Math.Sqrt(sum / SampleCount);
            }
        }

        public double Minimum
        {
            get { return SampleCount > 0 ? MinMax(true) : double.NaN; }
        }

        public double Maximum
        {
            get { return SampleCount > 0 ? MinMax(false) : double.NaN; }
        }

        public double Delta
        {
            get { return Maximum - Minimum; }
        }

        public double Cp
        {
            get { return (m_LimitUpper - m_LimitLower) / (6.0 * Sigma); }
        }

        public double Cpk
        {
            get
            {
                double mean = Mean;
                return Math.Min(m_LimitUpper - mean, mean - m_LimitLower) / (3.0 * Sigma);
            }
        }

        public double LatestMeasuredValue
        {
            get { return SampleCount > 0 ? m_MeasuredValues[SampleCount - 1] : double.NaN; }
        }

        public string LatestJudgeString
        {
            get { return m_LatestJudgeString; }
        }

        public string LatestStatusString
        {
            get { return m_LatestStatusString; }
        }

        /// <summary>
        /// Samples below HistogramData.MinimumX at the last RebuildCellData.
        /// </summary>
        public int Underflow
        {
            get { return m_Underflow; }
        }

        /// <summary>
        /// Samples above HistogramData.MaximumX at the last RebuildCellData.
        /// </summary>
        public int Overflow
        {
            get { return m_Overflow; }
        }

        /// <summary>
        /// The samples in cell k at the last RebuildCellData; 0 for a cell not counted.
        /// </summary>
        public int get_CellData(int k)
        {
            return (k >= 0 && k < m_CellData.Length) ? m_CellData[k] : 0;
        }

        /// <summary>
        /// The passed samples in cell k at the last RebuildCellData; 0 for a cell not counted.
        /// </summary>
        public int get_CellPassData(int k)
        {
            return (k >= 0 && k < m_CellPassData.Length) ? m_CellPassData[k] : 0;
        }

        /// <summary>
        /// The k-th value in the order measured, for k from 0 to SampleCount - 1.
        /// </summary>
        public double get_MeasuredValue(int k)
        {
            return m_MeasuredValues[k];
        }

        /// <summary>
        /// A measurement passes when LimitLower &lt;= value &lt;= LimitUpper.
        /// </summary>
        internal void Add(string test_instance_name, double limit_lower, double limit_upper, double measured_value, string status)
        {
            bool is_pass = limit_lower <= measured_value && measured_value <= limit_upper;
            m_TestInstanceName = test_instance_name;
            m_LimitLower = limit_lower;
            m_LimitUpper = limit_upper;
            m_MeasuredValues.Add(measured_value);
            m_PassFlags.Add(is_pass);
            if (is_pass) m_PassCount++;
            m_LatestJudgeString = is_pass ? JUDGE_PASS : JUDGE_FAIL;
            m_LatestStatusString = status;
        }

        /// <summary>
        /// Counts the samples into the cells of histogram. A value on a boundary belongs to the
        /// cell it starts, and MaximumX to the last cell.
        /// </summary>
        internal void CountCells(HistogramData histogram)
        {
            int cell_count = histogram.CellCount;
            m_CellData = new int[cell_count];
            m_CellPassData = new int[cell_count];
            m_Underflow = 0;
            m_Overflow = 0;
            for (int i = 0; i < m_MeasuredValues.Count; i++)
            {
                double value = m_MeasuredValues[i];
                if (value < histogram.MinimumX)
                {
                    m_Underflow++;
                }
                else if (value > histogram.MaximumX)
                {
                    m_Overflow++;
                }
                else
                {
                    int k = Math.Min((int)Math.Floor((value - histogram.MinimumX) / histogram.CellWidth), cell_count - 1);
                    m_CellData[k]++;
                    if (m_PassFlags[i]) m_CellPassData[k]++;
                }
            }
        }

        /// <summary>
        /// Sets the cells to the sums of those of the given data, for a total over chosen DUTs.
        /// </summary>
        internal void SumCells(List<TestData> data_list, int cell_count)
        {
            m_CellData = new int[cell_count];
            m_CellPassData = new int[cell_count];
            m_Underflow = 0;
            m_Overflow = 0;
            foreach (TestData data in data_list)
            {
                for (int k = 0; k < cell_count; k++)
                {
                    m_CellData[k] += data.m_CellData[k];
                    m_CellPassData[k] += data.m_CellPassData[k];
                }
                m_Underflow += data.m_Underflow;
                m_Overflow += data.m_Overflow;
            }
        }

        private double MinMax(bool is_minimum)
        {
            double result = m_MeasuredValues[0];
            foreach (double value in m_MeasuredValues)
            {
                result = is_minimum ? Math.Min(result, value) : Math.Max(result, value);
            }
            return result;
        }
    }
}
