/*
 * Shows test items as a scrollable grid of charts, ColumnCount wide and RowCount tall, with a
 * vertical scroll bar that moves one row of items per step. The control stores only item numbers.
 * Whenever it draws, searches or changes selection, it raises RequestTestData and reads the host's
 * data back from the event args, and each item's selected flag lives in that data. SetItemNumbers
 * loads the list and the scroll range without drawing, so a DrawAll call has to follow it. The
 * chart grid is built lazily on the first draw after the counts change, and clicks on charts
 * change selection and raise SelectionChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using StatisticalAnalysisData;
using StatisticalAnalysisChart;

namespace StatisticalAnalysisCommon
{
    public class GraphControl : UserControl
    {
        private System.Windows.Forms.VScrollBar vScrollBar;
        private TableLayoutPanelDB tableLayoutPanel;
        private System.ComponentModel.Container components;
        /// <summary>
        /// True while the chart cells in m_ArrayChart match the current row and column counts. The
        /// count setters clear it, and SetChartGraph rebuilds the grid and sets it again.
        /// </summary>
        private bool m_IsInitialized;
        private int m_ColumnCount;
        private int m_RowCount;
        /// <summary>
        /// Item numbers in display order, read row by row. It is null when there are no items, and
        /// every method checks that before indexing.
        /// </summary>
        private int[] m_ItemNumbers;
        /// <summary>
        /// An index into m_ItemNumbers, not an item number. FindNext searches from here, and
        /// CurrentItemNo reads through it.
        /// </summary>
        private int m_CurrentItemIndex;
        /// <summary>
        /// Index into m_ItemNumbers of the item drawn in the top-left cell. It always equals the
        /// scroll value times the column count.
        /// </summary>
        private int m_BaseItemIndex;
        private int m_ContextMenuItemNo;
        private TestItemCollection m_TestItem;
        /// <summary>
        /// Chart cells in row-major order, so cell n sits at column n % ColumnCount and row n /
        /// ColumnCount.
        /// </summary>
        private StatisticalAnalysisChartGraph[] m_ArrayChart;

        public GraphControl()
        {
            m_IsInitialized = false;
            m_ColumnCount = 2;
            m_RowCount = 2;
            m_CurrentItemIndex = 0;
            m_BaseItemIndex = 0;
            m_ContextMenuItemNo = 0;
            bool initialized = false;
            try
            {
                // If the designer setup throws, the finally block disposes the base control before
                // the exception leaves the constructor.
                InitializeComponent();
                // Double buffering avoids flicker while many charts redraw.
                DoubleBuffered = true;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.vScrollBar = new System.Windows.Forms.VScrollBar();
            this.tableLayoutPanel = new TableLayoutPanelDB();
            this.SuspendLayout();
            this.vScrollBar.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar.Location = new System.Drawing.Point(624, 0);
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new System.Drawing.Size(16, 480);
            this.vScrollBar.TabIndex = 0;
            this.vScrollBar.ValueChanged += new System.EventHandler(this.vScrollBar_ValueChanged);
            this.tableLayoutPanel.ColumnCount = 4;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(624, 480);
            this.tableLayoutPanel.TabIndex = 1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.vScrollBar);
            this.Name = "GraphControl";
            this.Size = new System.Drawing.Size(640, 480);
            this.ResumeLayout(false);
        }

        [global::System.ComponentModel.Category("Graph")]
        [global::System.ComponentModel.DefaultValue(2)]
        [global::System.ComponentModel.Description("Column count")]
        public int ColumnCount
        {
            get
            {
                return m_ColumnCount;
            }
            set
            {
                // Changing the count only marks the grid stale; the next DrawAll or DrawNone
                // rebuilds it. The scroll range keeps the old column count until SetItemNumbers
                // runs again.
                if (m_ColumnCount != value)
                {
                    m_IsInitialized = false;
                    m_ColumnCount = value;
                }
            }
        }

        [global::System.ComponentModel.Category("Graph")]
        [global::System.ComponentModel.DefaultValue(2)]
        [global::System.ComponentModel.Description("Row count")]
        public int RowCount
        {
            get
            {
                return m_RowCount;
            }
            set
            {
                if (m_RowCount != value)
                {
                    m_IsInitialized = false;
                    m_RowCount = value;
                }
            }
        }

        public int CurrentItemNo
        {
            get
            {
                // int.MinValue means there is no item list.
                int no = int.MinValue;
                if (m_ItemNumbers != null)
                {
                    no = m_ItemNumbers[m_CurrentItemIndex];
                }
                return no;
            }
        }

        public int ContextMenuItemNo
        {
            get
            {
                return m_ContextMenuItemNo;
            }
        }

        [global::System.ComponentModel.Category("Graph")]
        [global::System.ComponentModel.Description("Request test data")]
        public event RequestTestDataEventHandler RequestTestData;

        [global::System.ComponentModel.Category("Graph")]
        [global::System.ComponentModel.Description("Selection changed")]
        public event EventHandler SelectionChanged;

        protected virtual void OnRequestTestData(RequestTestDataEventArgs e)
        {
            RequestTestDataEventHandler handler = RequestTestData;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            EventHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void SetItemNumbers(TestItemCollection items, int[] numbers)
        {
            m_TestItem = items;
            try
            {
                vScrollBar.ValueChanged -= new EventHandler(vScrollBar_ValueChanged);
                if (numbers.Length > 0)
                {
                    // Keeps the same item current across reloads. If the old current item is
                    // missing from the new list, IndexOf returns -1 and Math.Max turns that into
                    // index 0.
                    int no = m_ItemNumbers != null ? m_ItemNumbers[m_CurrentItemIndex] : 0;
                    m_CurrentItemIndex = Math.Max(Array.IndexOf<int>(numbers, no), 0);
                    m_ItemNumbers = (int[])numbers.Clone();
                    int current, max;
                    // Turns the current index into a top row, clamped to the last row the user can
                    // scroll to.
                    GetGraphScrollRange(m_CurrentItemIndex, out current, out max);
                    vScrollBar.LargeChange = m_RowCount;
                    vScrollBar.Minimum = 0;
                    // A user can only scroll to Maximum - LargeChange + 1, which here is max. For
                    // example, 2x2 with 9 items gives max 3 and Maximum 4, so the top row goes
                    // from 0 to 3.
                    vScrollBar.Maximum = m_RowCount + max - 1;
                    vScrollBar.Value = current;
                    // The scroll handler is detached here, so the first visible item index has to
                    // be set by hand.
                    m_BaseItemIndex = current * m_ColumnCount;
                }
                else
                {
                    m_ItemNumbers = null;
                    m_CurrentItemIndex = -1;
                    vScrollBar.Minimum = 0;
                    vScrollBar.Maximum = 0;
                    vScrollBar.Value = 0;
                }
            }
            finally
            {
                // The handler is reattached even if the update throws, so scrolling keeps
                // redrawing.
                vScrollBar.ValueChanged += new EventHandler(vScrollBar_ValueChanged);
            }
        }

        public void DrawAll(int item_no)
        {
            if (m_ItemNumbers != null)
            {
                int find_index = Array.IndexOf<int>(m_ItemNumbers, item_no);
                if (find_index >= 0)
                {
                    // When the row changes, the scroll handler redraws and makes the row's first
                    // item current. If the row equals the current scroll value, no ValueChanged
                    // fires and nothing is redrawn here. An item number not in the list leaves
                    // everything unchanged.
                    vScrollBar.Value = find_index / m_ColumnCount;
                    // Set after the scroll, whose handler makes the row's first item current.
                    m_CurrentItemIndex = find_index;
                }
            }
            else
            {
                DrawNone();
            }
        }

        /// <summary>
        /// Redraws every chart cell from m_BaseItemIndex onward, asking the host for each item's
        /// data. Cells past the end of the list, and cells whose item has no data, are hidden.
        /// </summary>
        public void DrawAll()
        {
            SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            int start;
            int column_count = m_ColumnCount;
            int row_count = m_RowCount;
            int max_count = column_count * row_count;
            RequestTestDataEventArgs e;
            if (m_ItemNumbers != null)
            {
                // Builds the chart grid first if the row or column count changed since the last
                // build.
                SetChartGraph();
                int count = m_ItemNumbers.Length;
                start = m_BaseItemIndex;
                // Cell n shows the item at m_BaseItemIndex + n. With 2x2, base 6 and 9 items,
                // cells 0 to 2 show indexes 6, 7 and 8, and cell 3 is hidden.
                for (int cell = 0; cell < max_count; ++cell)
                {
                    if(start < count)
                    {
                        e = new RequestTestDataEventArgs(m_ItemNumbers[start]);
                        OnRequestTestData(e);
                        if(e.ItemData != null)
                        {
                            m_ArrayChart[cell].Visible = true;
                            m_ArrayChart[cell].DrawChart(m_ItemNumbers[start], e.ItemData, e.DUTNo, m_TestItem);
                        }
                        else
                        {
                            m_ArrayChart[cell].Visible = false;
                        }
                    }
                    else
                    {
                        m_ArrayChart[cell].Visible = false;
                    }
                    ++start;
                }
            }
            else
            {
                DrawNone();
            }
            tableLayoutPanel.ResumeLayout();
            ResumeLayout();
        }

        public void SelectAll()
        {
            SelectAllItems(true);
        }

        public void DeselectAll()
        {
            SelectAllItems(false);
        }

        public bool FindNext(string find_what, bool is_match_case, bool is_direction_down)
        {
            // Case-insensitive matching upper-cases both the search text and each candidate name.
            string find_text = is_match_case ? find_what : find_what.ToUpper();
            if (m_ItemNumbers != null)
            {
                if (is_direction_down)
                {
                    // Searching down starts just after the current item and stops at the end of
                    // the list. It does not wrap around.
                    int start = m_CurrentItemIndex + 1;
                    int end = m_ItemNumbers.Length - 1;
                    if (start <= end)
                    {
                        do
                        {
                            RequestTestDataEventArgs e = new RequestTestDataEventArgs(m_ItemNumbers[start]);
                            OnRequestTestData(e);
                            if (e.ItemData != null)
                            {
                                // The candidate is the DUT entry's instance name joined directly
                                // to the test item name, so a match may span the join.
                                string test_item_name = e.ItemData[e.DUTNo].TestInstanceName + e.ItemData.TestItemName;
                                if (!is_match_case)
                                {
                                    test_item_name = test_item_name.ToUpper();
                                }
                                if (test_item_name.Contains(find_text))
                                {
                                    // Scrolls the match into view and makes it current, so the
                                    // next search continues from it.
                                    DrawAll(m_ItemNumbers[start]);
                                    return true;
                                }
                            }
                        } while (++start <= end);
                    }
                }
                else
                {
                    // Searching up starts just before the current item and stops at index 0. It
                    // does not wrap around.
                    int start = m_CurrentItemIndex - 1;
                    if (start >= 0)
                    {
                        do
                        {
                            RequestTestDataEventArgs e = new RequestTestDataEventArgs(m_ItemNumbers[start]);
                            OnRequestTestData(e);
                            if (e.ItemData != null)
                            {
                                string test_item_name = e.ItemData[e.DUTNo].TestInstanceName + e.ItemData.TestItemName;
                                if (!is_match_case)
                                {
                                    test_item_name = test_item_name.ToUpper();
                                }
                                if (test_item_name.Contains(find_text))
                                {
                                    DrawAll(m_ItemNumbers[start]);
                                    return true;
                                }
                            }
                        } while (--start >= 0);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Works out the scroll position in rows. With 2x2 and 9 items, draw_max is 4 and (9 - 4) /
        /// 2 = 2. The odd count adds one row, so scroll_max is 3. With 8 items, scroll_max is 2.
        /// </summary>
        private void GetGraphScrollRange(int current, out int scroll_current, out int scroll_max)
        {
            int draw_max = m_RowCount * m_ColumnCount;
            int count = m_ItemNumbers.Length;
            if (count > draw_max)
            {
                scroll_max = (count - draw_max) / m_ColumnCount;
                // A final partial row needs one more scroll step so it can reach the bottom of the
                // view.
                if ((count % m_ColumnCount) != 0)
                {
                    scroll_max++;
                }
            }
            else
            {
                scroll_max = 0;
            }
            // The row holding the current item, clamped so the view never starts past the last
            // full page. For example, index 8 with 2 columns gives row 4, which is clamped to 3.
            scroll_current = current / m_ColumnCount;
            if (scroll_current > scroll_max)
            {
                scroll_current = scroll_max;
            }
        }

        private void SetChartGraph()
        {
            int column_count = m_ColumnCount;
            int row_count = m_RowCount;
            int max_count = column_count * row_count;
            if (!m_IsInitialized)
            {
                // Old charts are removed and a new set is made at the new size.
                tableLayoutPanel.Controls.Clear();
                tableLayoutPanel.RowCount = row_count;
                tableLayoutPanel.ColumnCount = column_count;
                m_ArrayChart = new StatisticalAnalysisChartGraph[max_count];
                for (int no = 0; no < max_count; ++no)
                {
                    int column = no % column_count;
                    int row = no / column_count;
                    StatisticalAnalysisChartGraph chart = new StatisticalAnalysisChartGraph();
                    m_ArrayChart[no] = chart;
                    chart.Dock = System.Windows.Forms.DockStyle.Fill;
                    chart.Location = new System.Drawing.Point(0, 0);
                    chart.Margin = new System.Windows.Forms.Padding(0);
                    chart.Size = new System.Drawing.Size(156, 120);
                    chart.TabIndex = 0;
                    chart.ItemSelected += new ItemSelectionEventHandler(Chart_ItemSelected);
                    chart.RightClicked += new ItemSelectionEventHandler(Chart_RightClicked);
                    // Row-major placement matches the cell order used by DrawAll and
                    // RefreshSelection.
                    tableLayoutPanel.Controls.Add(chart, column, row);
                }
                m_IsInitialized = true;
            }
        }

        private void SelectAllItems(bool select)
        {
            if (m_ItemNumbers == null)
            {
                return;
            }
            // Every item in the list is changed, not just the visible ones. Items without data are
            // skipped.
            for (int cnt = 0; cnt < m_ItemNumbers.Length; ++cnt)
			{
                RequestTestDataEventArgs e = new RequestTestDataEventArgs(m_ItemNumbers[cnt]);
                OnRequestTestData(e);
                if (e.ItemData != null)
                {
                    e.ItemData.GraphData.Selected = select;
                }
            }
            RefreshSelection();
            // SelectionChanged is raised once for the whole batch.
            OnSelectionChanged(new EventArgs());
        }

        private void RefreshSelection()
        {
            if (!m_IsInitialized)
            {
                // No charts are built for the current size yet. The next DrawAll builds them and
                // draws each item's selection.
                return;
            }
            int column_count = m_ColumnCount;
            int row_count = m_RowCount;
            // Only visible cells are updated. A cell whose item has no data keeps its last
            // selection look.
            int max_count = column_count * row_count;
            int count = m_ItemNumbers.Length;
            int start = m_BaseItemIndex;
            for (int cell = 0; cell < max_count; ++cell)
            {
                if (start < count)
                {
                    RequestTestDataEventArgs e = new RequestTestDataEventArgs(m_ItemNumbers[start]);
                    OnRequestTestData(e);
                    if (e.ItemData != null)
                    {
                        m_ArrayChart[cell].RefreshSelection(e.ItemData.GraphData.Selected);
                    }
                }
                ++start;
            }
        }

        /// <summary>
        /// Hides every cell, building the grid first so the array matches the current counts.
        /// </summary>
        private void DrawNone()
        {
            SetChartGraph();
            int max_count = m_ColumnCount * m_RowCount;
            for (int cell = 0; cell < max_count; ++cell)
            {              
                m_ArrayChart[cell].Visible = false;
            }
        }

        private void vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (m_ItemNumbers != null)
            {
                // The scroll value is the top row, so the first visible item index is that row
                // times the column count.
                int index = vScrollBar.Value * m_ColumnCount;
                m_BaseItemIndex = index;
                m_CurrentItemIndex = index;
                // A row past the end of the list falls back to the first item as the current one.
                if (index < 0 || index >= m_ItemNumbers.Length)
                {
                    m_CurrentItemIndex = 0;
                }

                DrawAll();
            }
        }

        private void Chart_ItemSelected(object sender, ItemSelectionEventArgs e)
        {
            // An exclusive click selects only the clicked item and clears the selection of every
            // other item in the list. Otherwise the click toggles just the clicked item.
            if (e.Exclusive)
            {
                foreach (int item_no in m_ItemNumbers)
                {
                    RequestTestDataEventArgs f = new RequestTestDataEventArgs(item_no);
                    OnRequestTestData(f);
                    if (f.ItemData != null)
                    {
                        f.ItemData.GraphData.Selected = (item_no == e.ItemNo);
                    }
                }
            }
            else
            {
                RequestTestDataEventArgs f = new RequestTestDataEventArgs(e.ItemNo);
                OnRequestTestData(f);
                if (f.ItemData != null)
                {
                    f.ItemData.GraphData.Selected = !f.ItemData.GraphData.Selected;
                }
            }
            // Selection changes only redraw the selection look of the visible charts, not the
            // charts themselves.
            RefreshSelection();

            OnSelectionChanged(new EventArgs());
        }

        private void Chart_RightClicked(object sender, ItemSelectionEventArgs e)
        {
            // Records which item was right-clicked, and ContextMenuItemNo exposes it.
            m_ContextMenuItemNo = e.ItemNo;
        }
    }
}
