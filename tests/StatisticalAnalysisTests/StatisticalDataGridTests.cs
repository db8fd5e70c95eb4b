/*
 * Tests StatisticalDataGrid on a shown form through its inner DataGridView, its first child
 * control. It covers the per-item statistics for one DUT or all DUTs and which items appear with
 * and without user selection. It also covers the select and deselect events, the SelectableNumMax
 * limit, sorting and find. Expected values are worked out from TestHost's three items, and rows
 * are addressed by row index, which after sorting differs from item number.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using StatisticalAnalysisCommon;
using StatisticalAnalysisData;
using Xunit;

namespace StatisticalAnalysisTests
{
    public class StatisticalDataGridTests
    {
        /// <summary>
        /// Column indexes in the inner DataGridView, used to read cells by position.
        /// </summary>
        const int NO = 0, CHECK = 1, NAME = 2, FAIL_COUNT = 12, PERCENT = 13, MEAN = 14, SIGMA = 16, CP = 20, CPK = 21;

        [Fact]
        public void TableShowsTheStatisticsOfTheDUTAskedFor()
        {
            TestItemCollection items = TestHost.BuildItems();
            StatisticalDataGrid grid = new StatisticalDataGrid();
            // With user selection allowed, every item gets a row even though none is marked
            // Selected.
            grid.AllowUserToSelectItems = true;
            using (Form form = TestHost.Show(grid))
            {
                DataGridView view = (DataGridView)grid.Controls[0];
                grid.SetStatisticalData(items, 2);
                Assert.Equal(3, view.RowCount);
                DataGridViewCellCollection cells = view.Rows[0].Cells;
                // DUT2 of VDD: 2.5 and 3.5 with limits 1..3.
                Assert.Equal("VDD", cells[NAME].Value);
                // DUT2 has one fail, 3.5 above 3, so 50 percent. The mean is 3.0 and sigma is 0.5,
                // since each sample is 0.5 from the mean. Cp = (3 - 1) / (6 times 0.5) = 2/3, and
                // Cpk = min(3 - 3, 3 - 1) / (3 times 0.5) = 0.
                Assert.Equal(1, cells[FAIL_COUNT].Value);
                Assert.Equal(50.0.ToString("F4"), cells[PERCENT].FormattedValue);
                Assert.Equal(3.0.ToString("F4"), cells[MEAN].FormattedValue);
                Assert.Equal(0.5.ToString("F4"), cells[SIGMA].FormattedValue);
                Assert.Equal((2.0 / 3.0).ToString("F4"), cells[CP].FormattedValue);
                Assert.Equal(0.0.ToString("F4"), cells[CPK].FormattedValue);
                // FREQ has no DUT2 statistics gap, but no DUT3 at all.
                grid.SetStatisticalData(items, 3);
                Assert.Equal("----", view.Rows[2].Cells[MEAN].FormattedValue);
            }

            // Without selection only the marked items, or the order given, are shown.
            StatisticalDataGrid plain = new StatisticalDataGrid();
            using (Form form = TestHost.Show(plain))
            {
                DataGridView view = (DataGridView)plain.Controls[0];
                // Without user selection the grid lists only the items marked Selected, here 1 and
                // 2, in item order.
                items[1].Selected = true;
                items[2].Selected = true;
                plain.SetStatisticalData(items, TestDataCollection.DUT_NO_TOTAL);
                Assert.Equal(new int[] { 1, 2 }, plain.OrderedItemNoList);
                // The NO column counts from 1, so item 1 shows as 2.
                Assert.Equal(2, view.Rows[0].Cells[NO].Value);
                plain.SetStatisticalData(items, TestDataCollection.DUT_NO_TOTAL, new int[] { 2, 0 });
                Assert.Equal(new int[] { 2, 0 }, plain.OrderedItemNoList);
                // Row 1 is item 0, VDD, whose two fails over all DUTs are 3.5 and 0.5.
                Assert.Equal(2, view.Rows[1].Cells[FAIL_COUNT].Value);
            }
        }

        [Fact]
        public void MarkingRaisesEventsAndStopsAtSelectableNumMax()
        {
            TestItemCollection items = TestHost.BuildItems();
            StatisticalDataGrid grid = new StatisticalDataGrid();
            grid.AllowUserToSelectItems = true;
            List<string> events = new List<string>();
            grid.ItemSelect += delegate (object sender, GridItemSelectionEventArgs e) { events.Add("select" + e.TargetRows.Length); };
            grid.ItemDeselect += delegate (object sender, GridItemSelectionEventArgs e) { events.Add("deselect" + e.TargetRows.Length); };
            grid.ItemTooManySelections += delegate { events.Add("too many"); };
            using (Form form = TestHost.Show(grid))
            {
                DataGridView view = (DataGridView)grid.Controls[0];
                grid.SetStatisticalData(items, TestDataCollection.DUT_NO_TOTAL);
                // Highlight picks rows and SelectItems marks them, reporting the two highlighted
                // rows, so select2 is logged.
                Highlight(view, 0, 2);
                grid.SelectItems();
                Assert.Equal(new int[] { 0, 2 }, grid.OrderedSelectedItemNoList);
                Highlight(view, 2);
                grid.DeselectItems();
                Assert.Equal(new int[] { 0 }, grid.OrderedSelectedItemNoList);
                grid.SelectAll();
                Assert.Equal(new int[] { 0, 1, 2 }, grid.OrderedSelectedItemNoList);
                grid.DeselectAll();
                Assert.Empty(grid.OrderedSelectedItemNoList);
                // The space key toggles the highlighted rows, as wired at Load.
                Highlight(view, 1);
                TestHost.Raise(view, "OnKeyPress", new KeyPressEventArgs(' '));
                Assert.Equal(new int[] { 1 }, grid.OrderedSelectedItemNoList);
                // TargetRows holds the rows acted on: two highlighted, one deselected, all three
                // for SelectAll and DeselectAll, and the one row toggled by the space key.
                Assert.Equal(new string[] { "select2", "deselect1", "select3", "deselect3", "select1" }, events.ToArray());

                grid.SelectableNumMax = 2;
                events.Clear();
                Highlight(view, 0);
                // With the limit at 2 and item 1 still marked, adding item 0 reaches the limit.
                // Adding item 2 would exceed it, so only too many is raised and nothing changes.
                grid.SelectItems();
                Highlight(view, 2);
                grid.SelectItems();
                Assert.Equal(new int[] { 0, 1 }, grid.OrderedSelectedItemNoList);
                grid.DeselectAll();
                // SelectAll of three rows exceeds the limit of 2 and marks none at all.
                grid.SelectAll();
                Assert.Empty(grid.OrderedSelectedItemNoList);
                Assert.Equal(new string[] { "select1", "too many", "deselect3", "too many" }, events.ToArray());
            }
        }

        [Fact]
        public void SortingOrdersByValueAndFindMovesTheCurrentItem()
        {
            TestItemCollection items = TestHost.BuildItems();
            StatisticalDataGrid grid = new StatisticalDataGrid();
            grid.AllowUserToSelectItems = true;
            using (Form form = TestHost.Show(grid))
            {
                DataGridView view = (DataGridView)grid.Controls[0];
                grid.SetStatisticalData(items, TestDataCollection.DUT_NO_TOTAL);
                // Lower limits 1, 0 and 10. Mono sorts by the shown text and does not raise
                // SortCompare, so the values are chosen to order alike either way.
                grid.SetSortCondition("columnLower", ListSortDirection.Descending);
                // Descending by lower limit gives FREQ 10, VDD 1, IDD 0.
                Assert.Equal(new int[] { 2, 0, 1 }, grid.OrderedItemNoList);
                grid.SetSortCondition("columnLower", ListSortDirection.Ascending);
                Assert.Equal(new int[] { 1, 0, 2 }, grid.OrderedItemNoList);
                // The grid's own comparison orders a ResultRealValue column by value, invalid last.
                DataGridViewSortCompareEventArgs compare = new DataGridViewSortCompareEventArgs(view.Columns["columnMean"], new ResultRealValue(double.NaN), new ResultRealValue(5.0), 0, 1);
                TestHost.Raise(view, "OnSortCompare", compare);
                Assert.True(compare.Handled);
                // A SortResult of 1 puts the NaN mean after 5.0.
                Assert.Equal(1, compare.SortResult);
                string column_name = null;
                SortOrder sort_order = SortOrder.None;
                // GetSortCondition reports the last condition set, with its direction as a
                // SortOrder.
                grid.GetSortCondition(ref column_name, ref sort_order);
                Assert.Equal("columnLower", column_name);
                Assert.Equal(SortOrder.Ascending, sort_order);

                view.CurrentCell = view.Rows[0].Cells[NAME];
                // After the ascending sort, row 0 is IDD, which is item 1.
                Assert.Equal(1, grid.CurrentItemNo);
                Assert.True(grid.FindNext("freq", false, true));
                Assert.Equal(2, grid.CurrentItemNo);
                // No item after FREQ matches, so this search fails, and the backward search for
                // VDD then lands on item 0.
                Assert.False(grid.FindNext("freq", true, true));
                Assert.True(grid.FindNext("VDD", true, false));
                Assert.Equal(0, grid.CurrentItemNo);
            }
        }

        /// <summary>
        /// Leaves exactly the given rows highlighted; these are row indexes, not item numbers.
        /// </summary>
        private static void Highlight(DataGridView view, params int[] rows)
        {
            view.ClearSelection();
            foreach (int row in rows) view.Rows[row].Selected = true;
        }
    }
}
