/*
 * Builds a window with one tab for each analysis control, all fed from the same item collection.
 * The constructor first creates and wires the controls, then hands them the full list of item
 * numbers and draws them. The grid and the two chart controls fetch an item's data later by
 * raising RequestTestData, and this form always answers with the item's total data. Selection
 * changes in the statistics grid are written straight back onto the shared items.
 */
using System.Drawing;
using System.Windows.Forms;
using StatisticalAnalysisCommon;
using StatisticalAnalysisData;

namespace StatisticalAnalysisExample
{
    /// <summary>
    /// The host's part: one tab for each control, filled from one item collection, and the answer
    /// to their requests for an item's data.
    /// </summary>
    public class ExampleForm : Form
    {
        private TestItemCollection m_Items;
        private TabControl tabControl;
        private StatisticalDataGrid statisticalDataGrid;
        private EachDUTGrid eachDUTGrid;
        private GraphControl graphControl;
        private HistogramControl histogramControl;
        private ChartImageControl chartImageControl;

        public ExampleForm(TestItemCollection items)
        {
            m_Items = items;
            InitializeComponent();

            // Item numbers are positions in the collection, so 0 to ItemCount - 1 shows every
            // item; for example, three items give { 0, 1, 2 }.
            int[] numbers = new int[items.ItemCount];
            for (int i = 0; i < numbers.Length; i++)
            {
                numbers[i] = i;
            }
            // InitializeComponent must run before these calls, because the controls are only
            // created there.
            statisticalDataGrid.SetStatisticalData(items, TestDataCollection.DUT_NO_TOTAL);
            eachDUTGrid.SetItemNumbers(items, numbers);
            eachDUTGrid.Draw();
            graphControl.SetItemNumbers(items, numbers);
            graphControl.DrawAll();
            histogramControl.SetItemNumbers(items, numbers);
            histogramControl.DrawAll();
            // The chart image shows only the first item, as its total.
            chartImageControl.DrawAll(items[0], TestDataCollection.DUT_NO_TOTAL, items);
        }

        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.statisticalDataGrid = new StatisticalDataGrid();
            this.eachDUTGrid = new EachDUTGrid();
            this.graphControl = new GraphControl();
            this.histogramControl = new HistogramControl();
            this.chartImageControl = new ChartImageControl();
            this.SuspendLayout();
            // 
            // statisticalDataGrid
            // 
            this.statisticalDataGrid.AllowUserToSelectItems = true;
            this.statisticalDataGrid.Dock = DockStyle.Fill;
            this.statisticalDataGrid.ItemSelect += new GridItemSelectionEventHandler(this.statisticalDataGrid_ItemSelect);
            this.statisticalDataGrid.ItemDeselect += new GridItemSelectionEventHandler(this.statisticalDataGrid_ItemDeselect);
            // 
            // eachDUTGrid, graphControl, histogramControl
            // 
            this.eachDUTGrid.Dock = DockStyle.Fill;
            this.eachDUTGrid.RequestTestData += new RequestTestDataEventHandler(this.control_RequestTestData);
            this.graphControl.Dock = DockStyle.Fill;
            this.graphControl.RequestTestData += new RequestTestDataEventHandler(this.control_RequestTestData);
            this.histogramControl.Dock = DockStyle.Fill;
            this.histogramControl.RequestTestData += new RequestTestDataEventHandler(this.control_RequestTestData);
            // 
            // chartImageControl: it sizes itself from ChartSize and its statistics panel
            // 
            this.chartImageControl.ChartTargetType = ChartImageControl.ChartType.Histogram;
            this.chartImageControl.AddStatisticalData = true;
            this.chartImageControl.ChartSize = new Size(480, 320);
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            AddTab("Statistical Data", this.statisticalDataGrid);
            AddTab("Each DUT", this.eachDUTGrid);
            AddTab("Graph", this.graphControl);
            AddTab("Histogram", this.histogramControl);
            AddTab("Chart Image", this.chartImageControl);
            // 
            // ExampleForm
            // 
            this.ClientSize = new Size(1024, 720);
            this.Controls.Add(this.tabControl);
            this.Name = "ExampleForm";
            this.Text = "Statistical Analysis Example";
            this.ResumeLayout(false);
        }

        private void AddTab(string text, Control control)
        {
            TabPage page = new TabPage(text);
            page.AutoScroll = true;
            page.Controls.Add(control);
            this.tabControl.TabPages.Add(page);
        }

        /// <summary>
        /// Shared by all three controls. An item is always shown as its total, never as one DUT.
        /// </summary>
        private void control_RequestTestData(object sender, RequestTestDataEventArgs e)
        {
            e.ItemData = m_Items[e.ItemNo];
            e.DUTNo = TestDataCollection.DUT_NO_TOTAL;
        }

        /// <summary>
        /// The No. cell of a row holds its item number + 1.
        /// </summary>
        private void statisticalDataGrid_ItemSelect(object sender, GridItemSelectionEventArgs e)
        {
            foreach (DataGridViewRow row in e.TargetRows)
            {
                // The cell's value is unboxed straight to int, so the No. column has to hold int
                // values.
                m_Items[(int)row.Cells[0].Value - 1].Selected = true;
            }
        }

        private void statisticalDataGrid_ItemDeselect(object sender, GridItemSelectionEventArgs e)
        {
            foreach (DataGridViewRow row in e.TargetRows)
            {
                m_Items[(int)row.Cells[0].Value - 1].Selected = false;
            }
        }
    }
}
