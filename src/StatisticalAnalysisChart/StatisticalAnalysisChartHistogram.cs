/*
 * Draws the item's histogram as bars, with optional mean, limit, sigma and normal-curve overlays.
 * GetRange sizes the axes from the same cell counts and curve peaks that DrawData later draws, so
 * the tallest bar or curve stays inside the chart. Cell boundaries and counts come from the item
 * and are read here, never computed. The one DUT or total chosen by DUTNo supplies the statistics
 * for the overlays. The bars come from that DUT, or from the target DUTs when the total is drawn
 * in a per-DUT style.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using StatisticalAnalysisData;

namespace StatisticalAnalysisChart
{
    /// <summary>
    /// A histogram of the cells that the caller's RebuildCellData counted, in the style the item's
    /// HistogramData sets for the total, with the overlays that its flags turn on.
    /// </summary>
    public class StatisticalAnalysisChartHistogram : StatisticalAnalysisChartBase
    {
        public StatisticalAnalysisChartHistogram()
        {
            Name = "StatisticalAnalysisChartHistogram";
            Size = new Size(320, 240);
        }

        protected override bool IsSelected(TestDataCollection item_data)
        {
            return item_data != null && item_data.HistogramData.Selected;
        }

        /// <summary>
        /// x covers the cells; y runs from 0 to above the highest bar and curve.
        /// </summary>
        protected override void GetRange(out double minimum_x, out double maximum_x, out double minimum_y, out double maximum_y)
        {
            HistogramData histogram = ItemData.HistogramData;
            TestData data = ItemData[DUTNo];
            // Starting at 1 keeps the y span above zero even when every cell is empty.
            double highest = 1.0;
            for (int k = 0; k < histogram.CellCount; k++)
            {
                // Side-by-side bars for each DUT can only be as tall as the largest single DUT
                // count, so each target DUT's cells are checked.
                if (DUTNo == TestDataCollection.DUT_NO_TOTAL && histogram.Style == HistogramStyle.EachDUT)
                {
                    foreach (int dut_no in GetTargetDUTs())
                    {
                        highest = Math.Max(highest, ItemData[dut_no].get_CellData(k));
                    }
                }
                else
                {
                    highest = Math.Max(highest, data.get_CellData(k));
                }
            }
            if (histogram.ShowGaussCurveReal && data.Sigma > 0.0)
            {
                // A normal curve peaks at its centre, so its count there is the highest point.
                // Example: 6 samples, cell width 1 and sigma 1.0574 give 6 / (1.0574 * 2.5066),
                // about 2.26.
                highest = Math.Max(highest, GaussCount(data.Mean, data.Mean, data.Sigma));
            }
            if (histogram.ShowGaussCurveIdeal && histogram.SigmaIdeal > 0.0)
            {
                highest = Math.Max(highest, GaussCount(histogram.CenterIdeal, histogram.CenterIdeal, histogram.SigmaIdeal));
            }
            minimum_x = ItemData.get_CellBoudary(0);
            maximum_x = ItemData.get_CellBoudary(histogram.CellCount);
            minimum_y = 0.0;
            // The extra 10% leaves room above the tallest bar or curve peak.
            maximum_y = highest * 1.1;
        }

        protected override void DrawData(Graphics g)
        {
            HistogramData histogram = ItemData.HistogramData;
            TestData data = ItemData[DUTNo];
            // A single DUT always gets its own bars. For the total, the histogram's Style chooses
            // between stacked DUTs, DUTs side by side, or one bar for the total.
            if (DUTNo != TestDataCollection.DUT_NO_TOTAL)
            {
                DrawBars(g, new int[] { DUTNo }, false);
            }
            else if (histogram.Style == HistogramStyle.TotalStacking)
            {
                DrawBars(g, GetTargetDUTs(), true);
            }
            else if (histogram.Style == HistogramStyle.EachDUT)
            {
                DrawBars(g, GetTargetDUTs(), false);
            }
            else
            {
                DrawBars(g, new int[] { TestDataCollection.DUT_NO_TOTAL }, false);
            }

            // One pen is reused for every overlay by changing its colour. DrawDistribution sets
            // its dash style back to Solid, so each later line starts solid.
            using (Pen pen = new Pen(ChartForeColor))
            {
                if (histogram.ShowMean && !data.IsInvalidStatistics) DrawVerticalLine(g, pen, data.Mean);
                pen.Color = Color.Red;
                if (histogram.ShowLimitLine)
                {
                    DrawVerticalLine(g, pen, data.LimitLower);
                    DrawVerticalLine(g, pen, data.LimitUpper);
                }
                // The measured curve and sigma lines need valid statistics. The ideal ones below
                // use only the histogram's own centre and sigma, so they are drawn either way.
                if (!data.IsInvalidStatistics)
                {
                    pen.Color = Color.Orange;
                    DrawDistribution(g, pen, data.Mean, data.Sigma, histogram.ShowGaussCurveReal,
                        new bool[] { histogram.ShowSigmaReal, histogram.Show2SigmaReal, histogram.Show3SigmaReal });
                }
                pen.Color = InverseBG ? Color.DarkMagenta : Color.Violet;
                DrawDistribution(g, pen, histogram.CenterIdeal, histogram.SigmaIdeal, histogram.ShowGaussCurveIdeal,
                    new bool[] { histogram.ShowSigmaIdeal, histogram.Show2SigmaIdeal, histogram.Show3SigmaIdeal });
            }
        }

        /// <summary>
        /// One bar a cell for each DUT, the bars stacked or side by side in the cell. The total is
        /// drawn as a DUT of its own colour.
        /// </summary>
        private void DrawBars(Graphics g, int[] dut_list, bool is_stacking)
        {
            HistogramData histogram = ItemData.HistogramData;
            for (int k = 0; k < histogram.CellCount; k++)
            {
                double cell_start = ItemData.get_CellBoudary(k);
                double cell_end = ItemData.get_CellBoudary(k + 1);
                // Side-by-side bars split the cell evenly. Example: a cell 1 wide with 3 DUTs
                // gives bars 1/3 wide, and DUT i starts at cell_start + i/3.
                double bar_width = (cell_end - cell_start) / (is_stacking ? 1 : dut_list.Length);
                int stacked = 0;
                for (int i = 0; i < dut_list.Length; i++)
                {
                    int count = ItemData[dut_list[i]].get_CellData(k);
                    double bar_start = is_stacking ? cell_start : cell_start + i * bar_width;
                    float left = ToX(bar_start);
                    float right = ToX(bar_start + bar_width);
                    // Screen y grows downward, so the bar's top is ToY of the higher count.
                    float top = ToY(stacked + count);
                    float bottom = ToY(stacked);
                    Color color = dut_list[i] == TestDataCollection.DUT_NO_TOTAL ? Color.SteelBlue : GetDUTColor(dut_list[i]);
                    // Empty bars are not drawn. The stack height still moves on by the count,
                    // which is 0 here.
                    if (count > 0)
                    {
                        using (Brush brush = new SolidBrush(color))
                        using (Pen pen = new Pen(ChartForeColor))
                        {
                            g.FillRectangle(brush, left, top, right - left, bottom - top);
                            g.DrawRectangle(pen, left, top, right - left, bottom - top);
                        }
                    }
                    if (is_stacking) stacked += count;
                }
            }
        }

        /// <summary>
        /// The normal curve of center and sigma scaled to the counts, and lines at center +- 1, 2
        /// and 3 sigma where their flags are set.
        /// </summary>
        private void DrawDistribution(Graphics g, Pen pen, double center, double sigma, bool show_curve, bool[] show_sigma)
        {
            DashStyle[] dash_styles = { DashStyle.Dash, DashStyle.DashDot, DashStyle.DashDotDot };
            // Written as a negation so that a NaN sigma is rejected as well as zero or a negative
            // one.
            if (!(sigma > 0.0)) return;
            if (show_curve)
            {
                const int POINT_COUNT = 200;
                // 200 steps give 201 points, evenly spread from the first to the last cell
                // boundary.
                PointF[] points = new PointF[POINT_COUNT + 1];
                double minimum_x = ItemData.get_CellBoudary(0);
                double maximum_x = ItemData.get_CellBoudary(ItemData.HistogramData.CellCount);
                for (int i = 0; i <= POINT_COUNT; i++)
                {
                    double x = minimum_x + (maximum_x - minimum_x) * i / POINT_COUNT;
                    points[i] = new PointF(ToX(x), ToY(GaussCount(x, center, sigma)));
                }
                g.DrawLines(pen, points);
            }
            for (int n = 1; n <= 3; n++)
            {
                // show_sigma[0], [1] and [2] switch the lines for 1, 2 and 3 sigma. Each multiple
                // has its own dash style from dash_styles.
                if (!show_sigma[n - 1]) continue;
                pen.DashStyle = dash_styles[n - 1];
                DrawVerticalLine(g, pen, center - n * sigma);
                DrawVerticalLine(g, pen, center + n * sigma);
            }
            pen.DashStyle = DashStyle.Solid;
        }

        /// <summary>
        /// The count a cell of the histogram's width at x would hold if the samples followed the
        /// normal distribution of center and sigma.
        /// </summary>
        private double GaussCount(double x, double center, double sigma)
        {
            // The normal density scaled by sample count times cell width gives the count expected
            // in one cell. The sample count is always that of ItemData[DUTNo], for the ideal curve
            // too.
            double z = (x - center) / sigma;
            double density = Math.Exp(-z * z / 2.0) / (sigma * Math.Sqrt(2.0 * Math.PI));
            return ItemData[DUTNo].SampleCount * ItemData.HistogramData.CellWidth * density;
        }
    }
}
