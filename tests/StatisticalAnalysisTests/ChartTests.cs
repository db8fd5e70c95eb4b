/*
 * Exercises the chart controls on a shown form, because their sizes and bitmaps are checked after
 * drawing. The first test covers how ChartImageControl lays itself out with and without the
 * statistics panel, and checks that its bitmap contains the chart's own bitmap. The second test
 * covers the click events a chart raises, and uses a count of coloured pixels to show that data,
 * the selection frame and selected-DUT mode change the picture.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using StatisticalAnalysisChart;
using StatisticalAnalysisCommon;
using StatisticalAnalysisData;
using Xunit;

namespace StatisticalAnalysisTests
{
    public class ChartTests
    {
        [Fact]
        public void ChartImageHasTheSizeItsRulesGiveAndItsBitmapShowsTheChart()
        {
            TestItemCollection items = TestHost.BuildItems();
            ChartImageControl image = new ChartImageControl();
            image.ChartSize = new Size(300, 200);
            image.ChartTargetType = ChartImageControl.ChartType.Graph;
            using (Form form = new Form())
            {
                form.ClientSize = new Size(900, 700);
                form.Controls.Add(image);
                form.Show();
                // Six is the item's total sample count, which the sample label shows for the
                // total.
                image.DrawAll(items[0], TestDataCollection.DUT_NO_TOTAL, items);
                Assert.Equal(new Size(300, 200), image.Size);
                Assert.Equal("6", TestHost.Find<Label>(image, "labelSamplesValue").Text);

                image.ChartTargetType = ChartImageControl.ChartType.Histogram;
                image.AddStatisticalData = true;
                image.DrawAll(items[0], TestDataCollection.DUT_NO_TOTAL, items);
                Panel panel = TestHost.Find<Panel>(image, "panelStatisticalData");
                // With the panel, the width is chart plus panel side by side and the height is the
                // larger of the two. The panel sits just right of the chart.
                Assert.Equal(new Size(300 + panel.Width, System.Math.Max(200, panel.Height)), image.Size);
                Assert.Equal(new Point(300, 0), panel.Location);
                // A null item clears the statistics labels to "----". The next DrawAll draws the
                // item again so the bitmaps below have data.
                image.DrawAll(null, TestDataCollection.DUT_NO_TOTAL, items);
                Assert.Equal("----", TestHost.Find<Label>(image, "labelSamplesValue").Text);
                image.DrawAll(items[0], TestDataCollection.DUT_NO_TOTAL, items);

                StatisticalAnalysisChartHistogram chart = null;
                foreach (Control control in image.Controls)
                {
                    if (control is StatisticalAnalysisChartHistogram) chart = (StatisticalAnalysisChartHistogram)control;
                }
                using (Bitmap bitmap = image.GetBitmap())
                using (Bitmap chart_bitmap = chart.GetBitmap())
                {
                    Assert.Equal(image.Size, bitmap.Size);
                    Assert.Equal(new Size(300, 200), chart_bitmap.Size);
                    // The image holds the chart, on white, at the chart's place.
                    Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
                    // Comparing every 7th pixel in both directions keeps the loop short while
                    // still covering the whole chart area.
                    for (int x = 0; x < 300; x += 7)
                    {
                        for (int y = 0; y < 200; y += 7)
                        {
                            Assert.Equal(chart_bitmap.GetPixel(x, y).ToArgb(), bitmap.GetPixel(x, y).ToArgb());
                        }
                    }
                }
            }
        }

        [Fact]
        public void ChartsReportClicksAndDrawTheirDataAndSelection()
        {
            TestItemCollection items = TestHost.BuildItems();
            StatisticalAnalysisChartGraph chart = new StatisticalAnalysisChartGraph();
            List<string> events = new List<string>();
            chart.ItemSelected += delegate (object sender, ItemSelectionEventArgs e) { events.Add("selected " + e.ItemNo + " " + e.Exclusive); };
            chart.RightClicked += delegate (object sender, ItemSelectionEventArgs e) { events.Add("right " + e.ItemNo); };
            using (Form form = TestHost.Show(chart))
            {
                int empty = CountColored(chart);
                // The item number passed here, 7, is the ItemNo that every click event reports.
                chart.DrawChart(7, items[0], TestDataCollection.DUT_NO_TOTAL, items);
                TestHost.Click(chart, 1, null);
                TestHost.Click(chart, 1, "ctrl");
                TestHost.Click(chart, 3, null);
                // A plain click is reported as exclusive and a ctrl click as not exclusive. The
                // third click raises RightClicked.
                Assert.Equal(new string[] { "selected 7 True", "selected 7 False", "right 7" }, events.ToArray());

                // Each DUT's line adds coloured pixels; the selection adds a highlight frame.
                int drawn = CountColored(chart);
                Assert.True(drawn > empty);
                chart.RefreshSelection(true);
                Assert.True(CountColored(chart) > drawn);
                items.IsSelectedDUTMode = true;
                // With every DUT deselected in selected-DUT mode, no DUT lines are drawn, so fewer
                // pixels are coloured than with the plain drawing.
                items.SelectedDUTState = new bool[] { false, false, false };
                chart.RefreshSelection(false);
                Assert.True(CountColored(chart) < drawn);
            }
        }

        /// <summary>
        /// Pixels that are neither black, white nor grey.
        /// </summary>
        private static int CountColored(StatisticalAnalysisChartBase chart)
        {
            int count = 0;
            using (Bitmap bitmap = chart.GetBitmap())
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    for (int y = 0; y < bitmap.Height; y++)
                    {
                        Color color = bitmap.GetPixel(x, y);
                        // A pixel counts as coloured when its red, green and blue values are not
                        // all equal.
                        if (color.R != color.G || color.G != color.B) count++;
                    }
                }
            }
            return count;
        }
    }
}
