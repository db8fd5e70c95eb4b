/*
 * Exercises HistogramControl on a shown form, starting with the labels and cell table that DrawAll
 * fills from an item's HistogramData and the hidden state when no item data is given. It checks
 * that setting boxes write back into HistogramData or refuse bad values with a message box. It
 * also covers clicks, the context menu and find, and the expected numbers follow from TestHost's
 * VDD, IDD and FREQ samples.
 */
using System;
using System.Windows.Forms;
using StatisticalAnalysisChart;
using StatisticalAnalysisCommon;
using StatisticalAnalysisData;
using Xunit;

namespace StatisticalAnalysisTests
{
    public class HistogramControlTests
    {
        [Fact]
        public void DrawAllFillsThePanelsAndTheCellTableOrShowsNothing()
        {
            TestItemCollection items = TestHost.BuildItems();
            // VDD's six samples run from 0.5 to 3.5, and forcing three cells fixes its table at
            // three rows.
            items[0].HistogramData.SetCellCountForce(3);
            HistogramControl histogram = new HistogramControl();
            histogram.RequestTestData += delegate (object sender, RequestTestDataEventArgs e)
            {
                // Item 1 is answered with no data, for the empty case drawn below.
                e.ItemData = e.ItemNo == 1 ? null : items[e.ItemNo];
            };
            using (Form form = TestHost.Show(histogram))
            {
                histogram.SetItemNumbers(items, TestHost.AllNumbers(items));
                histogram.DrawAll();
                // VDD over all DUTs has 6 samples and a mean of 12.5 / 6 = 2.0833. It has 2 fails:
                // 3.5 above the upper limit 3 and 0.5 below the lower limit 1.
                Assert.Equal("6", TestHost.Find<Label>(histogram, "labelSamplesValue").Text);
                Assert.Equal(ResultRealValue.GetString(2.0833333333), TestHost.Find<Label>(histogram, "labelMeanValue").Text);
                Assert.Equal("2", TestHost.Find<Label>(histogram, "labelFailValue").Text);
                Assert.Equal("3", TestHost.Find<TextBox>(histogram, "textBoxNumofCells").Text);
                DataGridView cells = TestHost.Find<DataGridView>(histogram, "dgvCellInformation");
                Assert.Equal(3, cells.RowCount);
                // The first cell spans 0.5 to 1.5 and holds 0.5 and 1.0, so its share is 2 of 6,
                // or 33.33 percent.
                Assert.Equal(new object[] { 1, 2, (200.0 / 6).ToString("F2"), 1, 0.5.ToString("F2"), 1.5.ToString("F2") }, Row(cells, 0));
                Assert.Equal(3, cells.Rows[2].Cells[1].Value);
                Assert.Equal(2, cells.Rows[2].Cells[3].Value);

                // A current cell on a row that the next item's table lacks is not restored.
                histogram.DrawAll(2);
                // FREQ's table has a row 9, which VDD's three-row table lacks.
                cells.CurrentCell = cells.Rows[9].Cells[1];
                histogram.DrawAll(0);
                Assert.Equal(3, cells.RowCount);

                histogram.DrawAll(1);
                // With no item data the control hides itself, shows ---- in the labels and empties
                // the table.
                Assert.False(histogram.Visible);
                Assert.Equal("----", TestHost.Find<Label>(histogram, "labelSamplesValue").Text);
                Assert.Equal(0, cells.RowCount);

                histogram.SetItemNumbers(items, new int[0]);
                // SelectAll over an empty item number list must simply not throw.
                histogram.SelectAll();
            }
        }

        [Fact]
        public void SettingsChangeTheItemsHistogramAndInvalidEntriesAreRefused()
        {
            TestItemCollection items = TestHost.BuildItems();
            HistogramData data = items[0].HistogramData;
            HistogramControl histogram = new HistogramControl();
            histogram.RequestTestData += TestHost.Handler(items);
            using (Form form = TestHost.Show(histogram))
            {
                histogram.SetItemNumbers(items, TestHost.AllNumbers(items));
                histogram.DrawAll();
                TestHost.Find<CheckBox>(histogram, "checkBoxMean").Checked = true;
                TestHost.Find<CheckBox>(histogram, "checkBox3SigmaIdeal").Checked = true;
                // The check boxes write into the item's HistogramData, and the untouched limit
                // line stays off.
                Assert.True(data.ShowMean && data.Show3SigmaIdeal && !data.ShowLimitLine);

                TextBox count = TestHost.Find<TextBox>(histogram, "textBoxNumofCells");
                TextBox width = TestHost.Find<TextBox>(histogram, "textBoxCellWidth");
                TextBox minimum = TestHost.Find<TextBox>(histogram, "textBoxMinimum");
                TextBox maximum = TestHost.Find<TextBox>(histogram, "textBoxMaximum");
                Enter(count, "4");
                Assert.Equal(4, data.CellCount);
                Assert.Equal(4, TestHost.Find<DataGridView>(histogram, "dgvCellInformation").RowCount);
                Enter(width, 0.5.ToString());
                Assert.Equal(0.5, data.CellWidth);
                // VDD's span of 3.0 at a width of 0.5 gives 6 cells.
                Assert.Equal(6, data.CellCount);
                // The range boxes stay read-only until ScaleModeX is Manual and the control is
                // redrawn.
                Assert.True(minimum.ReadOnly);

                data.ScaleModeX = HistogramScaleModeX.Manual;
                histogram.DrawAll();
                Assert.False(minimum.ReadOnly);
                Enter(minimum, "1");
                Enter(maximum, "3");
                Assert.Equal(1.0, data.MinimumX);
                Assert.Equal(3.0, data.MaximumX);
                // A range of 1 to 3 at width 0.5 gives 4 cells, with 0.5 as the one underflow and
                // 3.5 as the one overflow.
                Assert.Equal(4, data.CellCount);
                Assert.Equal("1", TestHost.Find<Label>(histogram, "labelUnderflowValue").Text);
                Assert.Equal("1", TestHost.Find<Label>(histogram, "labelOverflowValue").Text);

                // The box text is the caption and the message joined by a bar. Counts of 0 and
                // 101, a negative width, non-numeric text and a maximum of 0 below the minimum of
                // 1 are each refused.
                Assert.Equal("Statistical Analysis Tool|Invalid value specified(Num of Cells).", TestHost.CloseMessageBox(() => Enter(count, "0")));
                Assert.Equal("Statistical Analysis Tool|Invalid value specified(Num of Cells).", TestHost.CloseMessageBox(() => Enter(count, "101")));
                Assert.Equal("Statistical Analysis Tool|Invalid value specified(Cell Width).", TestHost.CloseMessageBox(() => Enter(width, "-1")));
                Assert.Equal("Statistical Analysis Tool|Invalid value specified(Minimum).", TestHost.CloseMessageBox(() => Enter(minimum, "abc")));
                Assert.Equal("Statistical Analysis Tool|Invalid value specified(Maximum).", TestHost.CloseMessageBox(() => Enter(maximum, "0")));
                // Refused entries leave every setting at its last accepted value.
                Assert.Equal(4, data.CellCount);
                Assert.Equal(0.5, data.CellWidth);
                Assert.Equal(1.0, data.MinimumX);
                Assert.Equal(3.0, data.MaximumX);
            }
        }

        [Fact]
        public void ClickSelectsTheItemAndFindMovesToTheNextByName()
        {
            TestItemCollection items = TestHost.BuildItems();
            HistogramControl histogram = new HistogramControl();
            histogram.RequestTestData += TestHost.Handler(items);
            int changes = 0;
            histogram.SelectionChanged += delegate { changes++; };
            using (Form form = TestHost.Show(histogram))
            {
                histogram.SetItemNumbers(items, TestHost.AllNumbers(items));
                histogram.DrawAll();
                StatisticalAnalysisChartHistogram chart = TestHost.Find<StatisticalAnalysisChartHistogram>(histogram, "statisticalAnalysisChartHistogram");
                histogram.SelectAll();
                Assert.Equal(new bool[] { true, true, true }, TestHost.Flags(items, item => item.HistogramData.Selected));
                // The chart shows only item 0, so a plain click leaves item 0 alone selected and a
                // ctrl-click toggles it off.
                TestHost.Click(chart, 1, null);
                Assert.Equal(new bool[] { true, false, false }, TestHost.Flags(items, item => item.HistogramData.Selected));
                TestHost.Click(chart, 1, "ctrl");
                Assert.Equal(new bool[] { false, false, false }, TestHost.Flags(items, item => item.HistogramData.Selected));
                histogram.SelectAll();
                histogram.DeselectAll();
                Assert.Equal(new bool[] { false, false, false }, TestHost.Flags(items, item => item.HistogramData.Selected));
                // SelectAll, click, ctrl-click, SelectAll and DeselectAll each raise
                // SelectionChanged once.
                Assert.Equal(5, changes);
                TestHost.Click(chart, 3, null);
                Assert.Equal(0, histogram.ContextMenuItemNo);

                Assert.True(histogram.FindNext("freq", false, true));
                Assert.Equal(2, histogram.CurrentItemNo);
                // Going forward from FREQ, which is item 2, no IDD remains, and searching back
                // finds it at item 1.
                Assert.False(histogram.FindNext("IDD", false, true));
                Assert.True(histogram.FindNext("IDD", false, false));
                Assert.Equal(1, histogram.CurrentItemNo);
            }
        }

        /// <summary>
        /// Types text into a box and leaves it, as a user moving on does.
        /// </summary>
        private static void Enter(TextBox box, string text)
        {
            box.Text = text;
            // Calling OnLeave runs the control's leave handling, where the tests see the text
            // applied or refused, without moving focus.
            TestHost.Raise(box, "OnLeave", EventArgs.Empty);
        }

        /// <summary>
        /// ResultRealValue cells are read as formatted text so they compare with strings, and other
        /// cells give their raw value.
        /// </summary>
        private static object[] Row(DataGridView view, int row)
        {
            object[] values = new object[view.ColumnCount];
            for (int i = 0; i < values.Length; i++)
            {
                object value = view.Rows[row].Cells[i].Value;
                values[i] = value is ResultRealValue ? view.Rows[row].Cells[i].FormattedValue : value;
            }
            return values;
        }
    }
}
