using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using StatisticalAnalysisData;

namespace StatisticalAnalysisChart
{
    /// <summary>
    /// The part both charts share: the data of the last DrawChart, the title, the axes with their
    /// value labels, the selection highlight, the click events and the bitmap. A chart supplies
    /// its value range and draws its data into the plot area.
    /// </summary>
    public abstract class StatisticalAnalysisChartBase : UserControl
    {
        private const int MARGIN_LEFT = 56;
        private const int MARGIN_RIGHT = 24;
        private const int MARGIN_TOP = 22;
        private const int MARGIN_BOTTOM = 22;
        private const int TICK_COUNT = 4;

        private static Color[] DUT_COLORS_BLACK_BG = { Color.Cyan, Color.Yellow, Color.Lime, Color.Magenta, Color.Orange, Color.DeepSkyBlue, Color.HotPink, Color.GreenYellow };
        private static Color[] DUT_COLORS_WHITE_BG = { Color.Blue, Color.DarkOrange, Color.Green, Color.Purple, Color.Brown, Color.Teal, Color.DeepPink, Color.Olive };

        private int m_ItemNo = int.MinValue;
        private TestDataCollection m_ItemData = null;
        private int m_DUTNo = TestDataCollection.DUT_NO_TOTAL;
        private TestItemCollection m_Items = null;
        private bool m_Selected = false;
        private bool m_InverseBG = false;

        private Rectangle m_PlotArea;
        private double m_MinimumX, m_MaximumX, m_MinimumY, m_MaximumY;

        protected StatisticalAnalysisChartBase()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// False draws on black, true on white.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        public bool InverseBG
        {
            get
            {
                return m_InverseBG;
            }
            set
            {
                m_InverseBG = value;
                Invalidate();
            }
        }

        public event ItemSelectionEventHandler ItemSelected;

        public event ItemSelectionEventHandler RightClicked;

        protected TestDataCollection ItemData
        {
            get { return m_ItemData; }
        }

        protected int DUTNo
        {
            get { return m_DUTNo; }
        }

        protected Color ChartForeColor
        {
            get { return m_InverseBG ? Color.Black : Color.White; }
        }

        public void DrawChart(int item_no, TestDataCollection item_data, int dut_no, TestItemCollection items)
        {
            m_ItemNo = item_no;
            m_ItemData = item_data;
            m_DUTNo = dut_no;
            m_Items = items;
            m_Selected = IsSelected(item_data);
            Invalidate();
        }

        public void RefreshSelection(bool selected)
        {
            m_Selected = selected;
            Invalidate();
        }

        /// <summary>
        /// A new bitmap of the chart as drawn, at its current size. The caller owns it.
        /// </summary>
        public Bitmap GetBitmap()
        {
            Bitmap bitmap = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                PaintChart(g);
            }
            return bitmap;
        }

        protected abstract bool IsSelected(TestDataCollection item_data);

        protected abstract void GetRange(out double minimum_x, out double maximum_x, out double minimum_y, out double maximum_y);

        protected abstract void DrawData(Graphics g);

        /// <summary>
        /// The DUTs drawn: dut_no alone, or for the total every DUT of the items, and in
        /// selected-DUT mode only those whose flag is true.
        /// </summary>
        protected int[] GetTargetDUTs()
        {
            if (m_DUTNo != TestDataCollection.DUT_NO_TOTAL) return new int[] { m_DUTNo };
            int[] dut_list = m_Items.DUTNoList;
            bool[] dut_state = m_Items.SelectedDUTState;
            List<int> target_list = new List<int>();
            foreach (int dut_no in m_ItemData)
            {
                int index = m_ItemData.getDUTNoIndex(dut_no, dut_list);
                if (!m_Items.IsSelectedDUTMode || (index >= 0 && dut_state[index])) target_list.Add(dut_no);
            }
            return target_list.ToArray();
        }

        /// <summary>
        /// Each DUT keeps its colour, chosen by its place in the items' DUT list.
        /// </summary>
        protected Color GetDUTColor(int dut_no)
        {
            Color[] colors = m_InverseBG ? DUT_COLORS_WHITE_BG : DUT_COLORS_BLACK_BG;
            int index = Math.Max(m_ItemData.getDUTNoIndex(dut_no, m_Items.DUTNoList), 0);
            return colors[index % colors.Length];
        }

        protected float ToX(double x)
        {
            return (float)(m_PlotArea.Left + (x - m_MinimumX) / (m_MaximumX - m_MinimumX) * m_PlotArea.Width);
        }

        protected float ToY(double y)
        {
            return (float)(m_PlotArea.Bottom - (y - m_MinimumY) / (m_MaximumY - m_MinimumY) * m_PlotArea.Height);
        }

        /// <summary>
        /// A vertical line over the plot area at x; nothing for a value that is not finite.
        /// </summary>
        protected void DrawVerticalLine(Graphics g, Pen pen, double x)
        {
            if (double.IsNaN(x) || double.IsInfinity(x)) return;
            g.DrawLine(pen, ToX(x), m_PlotArea.Top, ToX(x), m_PlotArea.Bottom);
        }

        /// <summary>
        /// A horizontal line over the plot area at y; nothing for a value that is not finite.
        /// </summary>
        protected void DrawHorizontalLine(Graphics g, Pen pen, double y)
        {
            if (double.IsNaN(y) || double.IsInfinity(y)) return;
            g.DrawLine(pen, m_PlotArea.Left, ToY(y), m_PlotArea.Right, ToY(y));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            PaintChart(e.Graphics);
        }

        /// <summary>
        /// A left click selects the item, alone unless Ctrl is held; a right click reports it for a
        /// context menu.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                if (ItemSelected != null) ItemSelected(this, new ItemSelectionEventArgs(m_ItemNo, (ModifierKeys & Keys.Control) != Keys.Control));
            }
            else if (e.Button == MouseButtons.Right)
            {
                if (RightClicked != null) RightClicked(this, new ItemSelectionEventArgs(m_ItemNo, true));
            }
        }

        private void PaintChart(Graphics g)
        {
            Color fore_color = ChartForeColor;
            g.Clear(m_InverseBG ? Color.White : Color.Black);
            m_PlotArea = new Rectangle(MARGIN_LEFT, MARGIN_TOP, Width - MARGIN_LEFT - MARGIN_RIGHT, Height - MARGIN_TOP - MARGIN_BOTTOM);
            m_MinimumX = 0.0;
            m_MaximumX = 1.0;
            m_MinimumY = 0.0;
            m_MaximumY = 1.0;
            if (m_ItemData != null)
            {
                GetRange(out m_MinimumX, out m_MaximumX, out m_MinimumY, out m_MaximumY);
            }
            using (Pen axis_pen = new Pen(fore_color))
            using (Brush text_brush = new SolidBrush(fore_color))
            {
                if (m_ItemData != null)
                {
                    g.DrawString(m_ItemData.get_TestDataTitle(m_DUTNo), Font, text_brush, MARGIN_LEFT, 4);
                }
                if (m_PlotArea.Width > 0 && m_PlotArea.Height > 0)
                {
                    if (m_ItemData != null)
                    {
                        g.SetClip(m_PlotArea);
                        DrawData(g);
                        g.ResetClip();
                    }
                    g.DrawRectangle(axis_pen, m_PlotArea);
                    for (int i = 0; i <= TICK_COUNT; i++)
                    {
                        double x = m_MinimumX + (m_MaximumX - m_MinimumX) * i / TICK_COUNT;
                        double y = m_MinimumY + (m_MaximumY - m_MinimumY) * i / TICK_COUNT;
                        string x_text = x.ToString("G4");
                        string y_text = y.ToString("G4");
                        SizeF x_size = g.MeasureString(x_text, Font);
                        SizeF y_size = g.MeasureString(y_text, Font);
                        g.DrawLine(axis_pen, ToX(x), m_PlotArea.Bottom, ToX(x), m_PlotArea.Bottom + 3);
                        g.DrawString(x_text, Font, text_brush, ToX(x) - x_size.Width / 2, m_PlotArea.Bottom + 4);
                        g.DrawLine(axis_pen, m_PlotArea.Left - 3, ToY(y), m_PlotArea.Left, ToY(y));
                        g.DrawString(y_text, Font, text_brush, m_PlotArea.Left - 4 - y_size.Width, ToY(y) - y_size.Height / 2);
                    }
                }
            }
            if (m_Selected)
            {
                using (Pen highlight_pen = new Pen(Color.DodgerBlue, 4))
                {
                    g.DrawRectangle(highlight_pen, 2, 2, Width - 4, Height - 4);
                }
            }
        }
    }
}
