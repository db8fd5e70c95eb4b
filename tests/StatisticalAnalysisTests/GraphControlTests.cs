/*
 * Drives a GraphControl on a shown form with TestHost's three items. It checks that the wall shows
 * RowCount by ColumnCount charts and that DrawAll(n) scrolls item n to the first chart. It also
 * checks that real clicks map to item numbers and selection flags, and that FindNext moves
 * CurrentItemNo. Each test wires RequestTestData and calls SetItemNumbers before drawing or
 * selecting.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using StatisticalAnalysisChart;
using StatisticalAnalysisCommon;
using StatisticalAnalysisData;
using Xunit;

namespace StatisticalAnalysisTests
{
    public class GraphControlTests
    {
        [Fact]
        public void WallShowsRowsTimesColumnsGraphsAndScrollsToOthers()
        {
            TestItemCollection items = TestHost.BuildItems();
            GraphControl graph = new GraphControl();
            // One column by two rows gives two charts, so items 0 and 1 fill the wall and item 2
            // is off it.
            graph.ColumnCount = 1;
            graph.RowCount = 2;
            graph.RequestTestData += TestHost.Handler(items);
            using (Form form = TestHost.Show(graph))
            {
                graph.SetItemNumbers(items, TestHost.AllNumbers(items));
                graph.DrawAll();
                List<StatisticalAnalysisChartGraph> charts = Charts(graph);
                Assert.Equal(2, charts.Count);
                Assert.True(charts[0].Visible && charts[1].Visible);
                // Button 3 is the right button, and the second chart holds item 1.
                TestHost.Click(charts[1], 3, null);
                Assert.Equal(1, graph.ContextMenuItemNo);

                graph.DrawAll(2);
                Assert.Equal(2, graph.CurrentItemNo);
                // Item 2 now sits in the first chart and no item follows it, so the second chart
                // is hidden.
                Assert.False(charts[1].Visible);
                TestHost.Click(charts[0], 3, null);
                Assert.Equal(2, graph.ContextMenuItemNo);
            }
        }

        [Fact]
        public void ClicksSelectAndToggleAndFindMovesToTheItem()
        {
            TestItemCollection items = TestHost.BuildItems();
            GraphControl graph = new GraphControl();
            graph.RequestTestData += TestHost.Handler(items);
            // SelectAll, the plain click, two ctrl-clicks and DeselectAll each raise
            // SelectionChanged once, which gives the 5 checked below.
            int changes = 0;
            graph.SelectionChanged += delegate { changes++; };
            using (Form form = TestHost.Show(graph))
            {
                graph.SetItemNumbers(items, TestHost.AllNumbers(items));
                graph.DrawAll();
                List<StatisticalAnalysisChartGraph> charts = Charts(graph);
                graph.SelectAll();
                Assert.Equal(new bool[] { true, true, true }, TestHost.Flags(items, item => item.GraphData.Selected));
                // A plain click keeps only the clicked item selected, while a ctrl-click toggles
                // one item and leaves the rest as they were.
                TestHost.Click(charts[1], 1, null);
                Assert.Equal(new bool[] { false, true, false }, TestHost.Flags(items, item => item.GraphData.Selected));
                TestHost.Click(charts[2], 1, "ctrl");
                Assert.Equal(new bool[] { false, true, true }, TestHost.Flags(items, item => item.GraphData.Selected));
                TestHost.Click(charts[1], 1, "ctrl");
                Assert.Equal(new bool[] { false, false, true }, TestHost.Flags(items, item => item.GraphData.Selected));
                graph.DeselectAll();
                Assert.Equal(new bool[] { false, false, false }, TestHost.Flags(items, item => item.GraphData.Selected));
                Assert.Equal(5, changes);

                // With the second flag false, lower-case freq matches FREQ. A further forward
                // search from item 2 finds nothing, and the backward search returns to item 0.
                Assert.True(graph.FindNext("freq", false, true));
                Assert.Equal(2, graph.CurrentItemNo);
                Assert.False(graph.FindNext("freq", false, true));
                Assert.True(graph.FindNext("VDD", true, false));
                Assert.Equal(0, graph.CurrentItemNo);
            }
        }

        [Fact]
        public void FindStepsOnFromTheItemItScrolledToAndSelectAllNeedsNoDrawnCharts()
        {
            TestItemCollection items = TestHost.BuildItems();
            // A fourth name containing IDD gives FindNext two matches to step through.
            items.Add(TestHost.BuildItem("IDD2", "T4", 0.0, 10.0, new double[,] { { 1, 5.0 } }));
            GraphControl graph = new GraphControl();
            graph.RowCount = 1;
            graph.RequestTestData += TestHost.Handler(items);
            using (Form form = TestHost.Show(graph))
            {
                graph.SetItemNumbers(items, TestHost.AllNumbers(items));
                // Selection works on the item list, so it needs no drawn charts.
                graph.SelectAll();
                Assert.Equal(new bool[] { true, true, true, true }, TestHost.Flags(items, item => item.GraphData.Selected));
                graph.DrawAll();
                graph.ColumnCount = 3;
                graph.DeselectAll();
                Assert.Equal(new bool[] { false, false, false, false }, TestHost.Flags(items, item => item.GraphData.Selected));

                graph.ColumnCount = 2;
                graph.DrawAll();
                // Each find scrolls to its match and the next one starts after it: IDD at 1, IDD2
                // at 3, then none.
                Assert.True(graph.FindNext("IDD", true, true));
                Assert.Equal(1, graph.CurrentItemNo);
                Assert.True(graph.FindNext("IDD", true, true));
                Assert.Equal(3, graph.CurrentItemNo);
                Assert.False(graph.FindNext("IDD", true, true));
            }
        }

        /// <summary>
        /// Child order stands for wall position, and every child of tableLayoutPanel is cast to a
        /// chart.
        /// </summary>
        private static List<StatisticalAnalysisChartGraph> Charts(Control graph)
        {
            List<StatisticalAnalysisChartGraph> charts = new List<StatisticalAnalysisChartGraph>();
            foreach (Control control in TestHost.Find<Control>(graph, "tableLayoutPanel").Controls)
            {
                charts.Add((StatisticalAnalysisChartGraph)control);
            }
            return charts;
        }
    }
}
