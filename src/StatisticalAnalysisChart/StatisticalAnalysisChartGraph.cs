/*
 * Draws a trend chart, one line per DUT in measuring order, with the item's limits as dashed red
 * lines. GetRange fixes the axes before DrawData plots onto them through ToX and ToY. Both methods
 * read the same DUTs from GetTargetDUTs. The limits always come from ItemData[DUTNo], which is
 * either the total or the one DUT shown.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using StatisticalAnalysisData;

namespace StatisticalAnalysisChart
{
    /// <summary>
    /// A trend graph: each DUT's measured values in the order measured (x: sample number, y:
    /// value), with the item's upper and lower limit lines.
    /// </summary>
    public class StatisticalAnalysisChartGraph : StatisticalAnalysisChartBase
    {
        public StatisticalAnalysisChartGraph()
        {
            Name = "StatisticalAnalysisChartGraph";
            Size = new Size(320, 240);
        }

        protected override bool IsSelected(TestDataCollection item_data)
        {
            return item_data != null && item_data.GraphData.Selected;
        }

        /// <summary>
        /// x runs from the first to the last sample number; y covers the values and the limits,
        /// with a margin of a tenth of their span.
        /// </summary>
        protected override void GetRange(out double minimum_x, out double maximum_x, out double minimum_y, out double maximum_y)
        {
            // Limits that are NaN or infinite are skipped, so an item with an open side still gets
            // a finite range.
            TestData limit_data = ItemData[DUTNo];
            int sample_count = 0;
            double low = double.MaxValue;
            double high = double.MinValue;
            foreach (double limit in new double[] { limit_data.LimitLower, limit_data.LimitUpper })
            {
                if (!double.IsNaN(limit) && !double.IsInfinity(limit))
                {
                    low = Math.Min(low, limit);
                    high = Math.Max(high, limit);
                }
            }
            foreach (int dut_no in GetTargetDUTs())
            {
                TestData data = ItemData[dut_no];
                sample_count = Math.Max(sample_count, data.SampleCount);
                if (data.SampleCount > 0)
                {
                    low = Math.Min(low, data.Minimum);
                    high = Math.Max(high, data.Maximum);
                }
            }
            // Nothing finite was found, meaning no usable limits and no samples, so the range
            // falls back to 0..1 with a margin of 0.1.
            if (low > high)
            {
                low = 0.0;
                high = 1.0;
            }
            // Worked example: values 0.5 to 3.5 with limits 1 to 3 give low 0.5 and high 3.5, a
            // margin of 0.3, and y from -0.2 to 3.8. If every value sits on one number, the span
            // is 0 and the margin becomes 1.
            double margin = (high - low) > 0.0 ? (high - low) / 10.0 : 1.0;
            minimum_x = 1.0;
            // The lower bound of 2 keeps the x span above zero when there is only one sample.
            maximum_x = Math.Max(sample_count, 2);
            minimum_y = low - margin;
            maximum_y = high + margin;
        }

        protected override void DrawData(Graphics g)
        {
            TestData limit_data = ItemData[DUTNo];
            using (Pen limit_pen = new Pen(Color.Red))
            {
                limit_pen.DashStyle = DashStyle.Dash;
                DrawHorizontalLine(g, limit_pen, limit_data.LimitUpper);
                DrawHorizontalLine(g, limit_pen, limit_data.LimitLower);
            }
            foreach (int dut_no in GetTargetDUTs())
            {
                TestData data = ItemData[dut_no];
                Color color = GetDUTColor(dut_no);
                // Sample k is drawn at x = k + 1, which matches the x range starting at 1.
                PointF[] points = new PointF[data.SampleCount];
                for (int k = 0; k < points.Length; k++)
                {
                    points[k] = new PointF(ToX(k + 1), ToY(data.get_MeasuredValue(k)));
                }
                using (Pen pen = new Pen(color))
                using (Brush brush = new SolidBrush(color))
                {
                    // DrawLines needs at least two points, so a single sample is shown only as its
                    // marker.
                    if (points.Length > 1) g.DrawLines(pen, points);
                    foreach (PointF point in points)
                    {
                        // The 4x4 marker is centred on the point.
                        g.FillRectangle(brush, point.X - 2, point.Y - 2, 4, 4);
                    }
                }
            }
        }
    }
}
