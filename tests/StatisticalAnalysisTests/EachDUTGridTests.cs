/*
 * Checks EachDUTGrid, whose item grid shows one item's statistics per DUT and whose value grid
 * shows one chosen statistic for every item. The grid gets its data only through RequestTestData,
 * so each test answers that event, and the last test does so by hand to hide an item. The row and
 * combo indexes below are positions in the grid's fixed layout.
 */
using System.Windows.Forms;
using StatisticalAnalysisCommon;
using StatisticalAnalysisData;
using Xunit;

namespace StatisticalAnalysisTests
{
    public class EachDUTGridTests
    {
        /// <summary>
        /// MEAN_ROW and FAIL_COUNT_ROW are row indexes of the item grid, and MEAN_KIND is the
        /// selector entry for the mean.
        /// </summary>
        const int MEAN_ROW = 7, FAIL_COUNT_ROW = 5, MEAN_KIND = 4;

        [Fact]
        public void GridsShowEachDUTOfTheItemAndTheStatisticOfEveryItem()
        {
            TestItemCollection items = TestHost.BuildItems();
            EachDUTGrid grid = new EachDUTGrid();
            grid.RequestTestData += TestHost.Handler(items);
            using (Form form = TestHost.Show(grid))
            {
                DataGridView item_view = TestHost.Find<DataGridView>(grid, "dataGridViewItem");
                DataGridView value_view = TestHost.Find<DataGridView>(grid, "dataGridViewValue");
                grid.SetItemNumbers(items, TestHost.AllNumbers(items));
                grid.Draw();
                Assert.Equal(new string[] { "", "DUT1", "DUT2", "DUT3" }, Headers(item_view));
                // Column 0 holds the row names, so column 2 is DUT2, whose samples 2.5 and 3.5
                // have mean 3.0.
                Assert.Equal(3.0.ToString("F4"), item_view.Rows[MEAN_ROW].Cells[2].FormattedValue);
                Assert.Equal(1, item_view.Rows[FAIL_COUNT_ROW].Cells[2].Value);
                // DUT3's only sample, 0.5, is below the lower limit.
                Assert.Equal("Fail", item_view.Rows[0].Cells[3].Value);

                TestHost.Find<ComboBox>(grid, "comboBoxValueSelector").SelectedIndex = MEAN_KIND;
                Assert.Equal(3, value_view.RowCount);
                Assert.Equal("IDD(IDD_Site3)", value_view.Rows[1].Cells[0].Value);
                // The value grid has four fixed columns before the DUTs, so cell 5 is DUT2, here
                // for IDD in row 1.
                Assert.Equal(6.5.ToString("F4"), value_view.Rows[1].Cells[5].FormattedValue);

                items.IsSelectedDUTMode = true;
                items.SelectedDUTState = new bool[] { true, false, true };
                grid.SetItemNumbers(items, TestHost.AllNumbers(items));
                grid.Draw();
                Assert.Equal(new string[] { "", "DUT1", "DUT3" }, Headers(item_view));
                // With DUT2 hidden, column 2 now holds DUT3, whose mean is 0.5.
                Assert.Equal(0.5.ToString("F4"), item_view.Rows[MEAN_ROW].Cells[2].FormattedValue);
                Assert.Equal(new string[] { "Test Item", "Unit", "Upper", "Lower", "DUT1", "DUT3" }, Headers(value_view));
            }
        }

        [Fact]
        public void FindGoesOnIntoTheValueGridAndCopyWritesBothGrids()
        {
            TestItemCollection items = TestHost.BuildItems();
            EachDUTGrid grid = new EachDUTGrid();
            grid.RequestTestData += TestHost.Handler(items);
            using (Form form = TestHost.Show(grid))
            {
                DataGridView item_view = TestHost.Find<DataGridView>(grid, "dataGridViewItem");
                DataGridView value_view = TestHost.Find<DataGridView>(grid, "dataGridViewValue");
                // Every item shown was measured on every DUT, so no cell of the grids is empty.
                grid.SetItemNumbers(items, new int[] { 0, 1 });
                grid.Draw();
                // The search runs through the item grid first and then goes on into the value
                // grid.
                Assert.True(grid.FindNext("fail", false, true));
                Assert.Equal(2, item_view.CurrentCell.ColumnIndex);
                Assert.True(grid.FindNext("IDD", true, true));
                Assert.Equal(1, value_view.CurrentCell.RowIndex);
                Assert.False(grid.FindNext("nothing", false, true));

                grid.CopyToClipboard();
                string[] lines = Clipboard.GetText().Split(new string[] { "\r\n" }, System.StringSplitOptions.None);
                Assert.Equal("VDD(VDD_Site3)", lines[0]);
                Assert.Equal("\tDUT1\tDUT2\tDUT3", lines[1]);
                // The copy starts with the item's title and the DUT header line, so statistic row
                // r lands at line r + 2, written in exponent format.
                Assert.Equal("Mean\t" + 2.0.ToString("E") + "\t" + 3.0.ToString("E") + "\t" + 0.5.ToString("E"), lines[2 + MEAN_ROW]);
                // The 15 rows of the item grid and one more line come before the value grid's
                // block, which starts with the chosen value's name.
                Assert.Equal("Judge", lines[2 + 15 + 1]);
                Assert.Equal("Test Item\tUnit\tUpper\tLower\tDUT1\tDUT2\tDUT3", lines[2 + 15 + 2]);
                Assert.Equal("IDD(IDD_Site3)\tV\t" + 10.0.ToString("E") + "\t" + 0.0.ToString("E") + "\tPass\tPass\tPass", lines[2 + 15 + 4]);
            }
        }

        [Fact]
        public void RedrawDropsTheRowsOfItemsWithoutDataAndFindAndCopyPassEmptyCells()
        {
            TestItemCollection items = TestHost.BuildItems();
            bool[] has_data = { true, true, true };
            EachDUTGrid grid = new EachDUTGrid();
            grid.RequestTestData += delegate (object sender, RequestTestDataEventArgs e)
            {
                // Answering null marks an item as having no data, and the next Draw leaves its row
                // out.
                e.ItemData = has_data[e.ItemNo] ? items[e.ItemNo] : null;
                e.DUTNo = TestDataCollection.DUT_NO_TOTAL;
            };
            using (Form form = TestHost.Show(grid))
            {
                DataGridView value_view = TestHost.Find<DataGridView>(grid, "dataGridViewValue");
                // Rows follow the given order: FREQ, VDD, IDD.
                grid.SetItemNumbers(items, new int[] { 2, 0, 1 });
                grid.Draw();
                Assert.Equal(3, value_view.RowCount);
                has_data[1] = false;
                grid.Draw();
                Assert.Equal(2, value_view.RowCount);
                // With IDD dropped, VDD moves up to row 1.
                Assert.Equal("VDD(VDD_Site3)", value_view.Rows[1].Cells[0].Value);

                // FREQ was not measured on DUT3, so its DUT3 cell in the value grid stays empty.
                Assert.True(grid.FindNext("VDD(", true, true));
                Assert.Equal(1, value_view.CurrentCell.RowIndex);
                Assert.False(grid.FindNext("nothing", false, false));
                grid.CopyToClipboard();
                string[] lines = Clipboard.GetText().Split(new string[] { "\r\n" }, System.StringSplitOptions.None);
                // FREQ's DUT3 cell is empty, so the line ends with a tab and nothing after it.
                Assert.Equal("FREQ(FREQ_Site2)\tV\t" + 20.0.ToString("E") + "\t" + 10.0.ToString("E") + "\tPass\tPass\t", lines[2 + 15 + 3]);
            }
        }

        /// <summary>
        /// Column 0 of the item grid has an empty header, which is why the expected lists start
        /// with "".
        /// </summary>
        private static string[] Headers(DataGridView view)
        {
            string[] headers = new string[view.ColumnCount];
            for (int i = 0; i < headers.Length; i++) headers[i] = view.Columns[i].HeaderText;
            return headers;
        }
    }
}
