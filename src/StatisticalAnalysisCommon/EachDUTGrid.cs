/*
 * Shows per-DUT test results in a two-pane control. The left grid lists every statistic for one
 * chosen test item, with one column per DUT. The right grid lists one chosen statistic for every
 * test item, with one row per item and one column per DUT. No result data is kept here: each draw
 * raises RequestTestData for each item number it needs and reads the TestDataCollection that the
 * handler puts into the event args. A caller first passes the item numbers and the DUT selection
 * to SetItemNumbers and then calls Draw, and the two selector combo boxes also call Draw when they
 * change. Both grids share the DUT filter, the DUT selection as of the last draw (used to decide
 * when DUT columns are rebuilt) and the last-focused grid, which steers FindNext and decides which
 * grid keeps a current cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using StatisticalAnalysisData;

namespace StatisticalAnalysisCommon
{
    /// <summary>
    /// Its entry points are SetItemNumbers, Draw, FindNext and CopyToClipboard, plus the
    /// RequestTestData event, through which it obtains all of its data.
    /// </summary>
    public class EachDUTGrid : UserControl
    {
        //Display SpecifiedItem's Data
        static int GRID_ITEM_DUT_START_COL = 1;
        ///<summary>Display DUT's Data</summary>
        static int GRID_VALUE_DUT_START_COL = 4;

        #region 定数
        ///<summary>アイテムグリッドの行番号</summary>
        private static class GridRowKind
        {
            /// <summary>
            /// Row indices of the item grid. Initialize adds the rows in this order and writes
            /// their labels, and m_ItemStyles is indexed by the same values, so the constants must
            /// stay 0 to 14 without gaps.
            /// </summary>
            public const int HANTEI = 0;
            public const int SOKUTEI = 1;
            public const int UPPER = 2;
            public const int LOWER = 3;
            public const int UNIT = 4;
            public const int FAILCOUNT = 5;
            public const int FAILPERCENT = 6;
            public const int MEAN = 7;
            public const int MEDIAN = 8;
            public const int SIGMA = 9;
            public const int MIN = 10;
            public const int MAX = 11;
            public const int DELTA = 12;
            public const int CP = 13;
            public const int CPK = 14;
            /// <summary>
            /// Number of row kinds. It sizes m_ItemStyles and is the count of rows Initialize adds,
            /// so it must equal the highest row index plus one.
            /// </summary>
            public const int NUM_OF_KIND = 15;
        }

        ///<summary>アイテムグリッドの列番号</summary>
        private static class GridItemColumn
        {
            /// <summary>
            /// The only fixed item-grid column, holding the row labels; DUT columns follow from
            /// column 1.
            /// </summary>
            public const int KIND = 0;
        }

        ///<summary>バリューグリッドの列番号</summary>
        private static class GridValueColumn
        {
            /// <summary>
            /// Fixed value-grid columns, in the same order as the designer's AddRange (name, unit,
            /// upper, lower); DUT columns start right after them, at index 4.
            /// </summary>
            public const int TEST_NAME = 0;
            public const int UNIT = 1;
            public const int UPPER = 2;
            public const int LOWER = 3;
        }

        ///<summary>バリューグリッドの表示種別</summary>
        private static class GridValueRowKind
        {
            /// <summary>
            /// Indices of the comboBoxValueSelector entries, from Judge at 0 to Cpk at 11.
            /// DrawValueSpecified switches on the selected index against these values and indexes
            /// m_ValueStyles with it.
            /// </summary>
            public const int HANTEI = 0;
            public const int SOKUTEI = 1;
            public const int FAILCOUNT = 2;
            public const int FAILPERCENT = 3;
            public const int MEAN = 4;
            public const int MEDIAN = 5;
            public const int SIGMA = 6;
            public const int MIN = 7;
            public const int MAX = 8;
            public const int DELTA = 9;
            public const int CP = 10;
            public const int CPK = 11;
        }

        /// <summary>
        /// Stored in each grid's Tag so that one Enter handler can tell which grid gained focus.
        /// </summary>
        private enum GridID : int
        {
            GridItem = 0,
            GridValue = 1,
        }
        #endregion

        #region コントロール
        private SplitContainer splitContainer;
        private ComboBox comboBoxItemSelector;
        private ComboBox comboBoxValueSelector;
        /// <summary>
        /// Item grid: its rows are statistic kinds and its columns are the DUTs for the one item
        /// chosen in comboBoxItemSelector.
        /// </summary>
        private DataGridViewDB dataGridViewItem;
        /// <summary>
        /// Value grid: its rows are test items, its columns are DUTs, and its cells show the
        /// statistic chosen in comboBoxValueSelector.
        /// </summary>
        private DataGridViewDB dataGridViewValue;
        private DataGridViewTextBoxColumn columnValueKind;
        private DataGridViewTextBoxColumn columnTestName;
        private DataGridViewTextBoxColumn columnUnit;
        private DataGridViewTextBoxColumn columnUpper;
        private DataGridViewTextBoxColumn columnLower;
        private System.ComponentModel.Container components = null;
        #endregion

        #region メンバ
        /// <summary>
        /// Set by Initialize, so the item grid's fixed rows are added only once, on the first
        /// SetItemNumbers call.
        /// </summary>
        private bool m_Initialized = false;
        /// <summary>
        /// Copy of the item numbers last passed to SetItemNumbers. It is null when that list was
        /// empty, and Draw then clears the grids.
        /// </summary>
        private int[] m_ItemNumbers = null;
        /// <summary>
        /// Index into both m_ItemNumbers and comboBoxItemSelector, which are kept in step; it is -1
        /// when m_ItemNumbers is null.
        /// </summary>
        private int m_CurrentItemIndex = -1;

        /// <summary>
        /// The grid that most recently received focus. It decides which grid FindNext searches
        /// first and whose current cell survives a redraw.
        /// </summary>
        private GridID m_LastFocus = GridID.GridItem;
        #endregion
        #region フィールド
        /// <summary>数値のセルスタイル</summary>
        DataGridViewCellStyle m_IntCellStyle = new DataGridViewCellStyle();
        ///<summary>実数値のセルスタイル</summary>
        DataGridViewCellStyle m_RealCellStyle = new DataGridViewCellStyle();
        ///<summary>文字列のセルスタイル</summary>
        DataGridViewCellStyle m_StrCellStyle = new DataGridViewCellStyle();
        ///<summary>判定結果がFailの時のセルスタイル</summary>
        DataGridViewCellStyle m_JudgeFailCellStyle = new DataGridViewCellStyle();
        ///<summary>アイテムグリッドの各行のセルスタイル</summary>
        DataGridViewCellStyle[] m_ItemStyles = new DataGridViewCellStyle[GridRowKind.NUM_OF_KIND];//判定結果,測定値,上限値,下限値,単位,FailCount,Fail%,平均値,中央値,σ,Min,Max,Delta,Cp,Cpk
        ///<summary>バリューグリッドの各行のセルスタイル</summary>
        DataGridViewCellStyle[] m_ValueStyles = new DataGridViewCellStyle[12];//判定結果,測定値,FailCount,Fail%,平均値,中央値,σ,Min,Max,Delta,Cp,Cpk

        /// <summary>
        /// DUT numbers of the whole collection. Each TestDataCollection receives this list in
        /// getDUTNoIndex to find a DUT's position in m_SelectedDUTState.
        /// </summary>
        private int[] m_dutList=new int[0];
        /// <summary>
        /// When true, only DUTs whose entry in m_SelectedDUTState is true get a column; when false,
        /// every DUT in the data is shown.
        /// </summary>
        private bool m_SelectedDUTMode=false;
        private bool[] m_SelectedDUTState=new bool[0];
        /// <summary>
        /// Mode and selection flags as of the last Draw that had items. They are compared with the
        /// current values to decide whether the DUT columns must be dropped and rebuilt.
        /// </summary>
        private bool m_LastTimeDUTMode;
        private bool[] m_LastTimeDUTState=new bool[0];
        #endregion

        /// <summary>
        /// Builds the controls, tags the grids for the Enter handler and fills both style tables.
        /// Rows and selector entries that depend on data are added later, by Initialize and
        /// SetItemNumbers.
        /// </summary>
        public EachDUTGrid()
        {
            try
            {
                //デザイナのサポートに必要なメソッド
                InitializeComponent();
                //強制的にグリッドタグ で関連付け
                dataGridViewItem.Tag = GridID.GridItem;
                dataGridViewValue.Tag = GridID.GridValue;

                //セルスタイルを設定する
                m_IntCellStyle.Format = "D";    //整数型の文字列
                // F4 is the standard fixed-point format with four decimal places.
                m_RealCellStyle.Format = "F4";  //実数型の文字列
                m_StrCellStyle.Format = "S";    //文字列型の文字列
                m_JudgeFailCellStyle.Format = "S";
                // A Fail judgement is shown white on red; in those cells this style replaces the
                // row's normal style.
                m_JudgeFailCellStyle.BackColor = Color.Red;
                m_JudgeFailCellStyle.ForeColor = Color.White;

                // Styles are looked up by row index, so each is stored at its GridRowKind row.
                m_ItemStyles[GridRowKind.HANTEI] = m_StrCellStyle; //判定結果
                m_ItemStyles[GridRowKind.SOKUTEI] = m_RealCellStyle; //測定値
                m_ItemStyles[GridRowKind.UPPER] = m_RealCellStyle; //上限値
                m_ItemStyles[GridRowKind.LOWER] = m_RealCellStyle; //下限値
                m_ItemStyles[GridRowKind.UNIT] = m_StrCellStyle; //単位
                m_ItemStyles[GridRowKind.FAILCOUNT] = m_IntCellStyle; //FailCount
                m_ItemStyles[GridRowKind.FAILPERCENT] = m_RealCellStyle; //Fail%
                m_ItemStyles[GridRowKind.MEAN] = m_RealCellStyle; //平均
                m_ItemStyles[GridRowKind.MEDIAN] = m_RealCellStyle; //中央値
                m_ItemStyles[GridRowKind.SIGMA] = m_RealCellStyle; //σ
                m_ItemStyles[GridRowKind.MIN] = m_RealCellStyle; //Min
                m_ItemStyles[GridRowKind.MAX] = m_RealCellStyle; //Max
                m_ItemStyles[GridRowKind.DELTA] = m_RealCellStyle; //Delta
                m_ItemStyles[GridRowKind.CP] = m_RealCellStyle; //Cp
                m_ItemStyles[GridRowKind.CPK] = m_RealCellStyle; //Cpk

                // Styles are looked up by the selector index, so the GridValueRowKind constants
                // must follow the order of the comboBoxValueSelector items.
                m_ValueStyles[GridValueRowKind.HANTEI] = m_StrCellStyle; //判定
                m_ValueStyles[GridValueRowKind.SOKUTEI] = m_RealCellStyle; //測定値
                m_ValueStyles[GridValueRowKind.FAILCOUNT] = m_IntCellStyle; //FailCout
                m_ValueStyles[GridValueRowKind.FAILPERCENT] = m_RealCellStyle; //Fail%
                m_ValueStyles[GridValueRowKind.MEAN] = m_RealCellStyle; //平均値
                m_ValueStyles[GridValueRowKind.MEDIAN] = m_RealCellStyle; //中央値
                m_ValueStyles[GridValueRowKind.SIGMA] = m_RealCellStyle; //σ
                m_ValueStyles[GridValueRowKind.MIN] = m_RealCellStyle; //Min
                m_ValueStyles[GridValueRowKind.MAX] = m_RealCellStyle; //Max
                m_ValueStyles[GridValueRowKind.DELTA] = m_RealCellStyle; //Delta
                m_ValueStyles[GridValueRowKind.CP] = m_RealCellStyle; //Cp
                m_ValueStyles[GridValueRowKind.CPK] = m_RealCellStyle; //Cpk
            }
            catch
            {
                // Releases whatever controls were already created, then passes the exception on
                // unchanged.
                Dispose();
                throw;
            }
        }

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it exists; base.Dispose still runs so that the
            // child controls are released.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// Builds the layout. A split container holds the item selector and item grid on the left
        /// and the value selector and value grid on the right. Both grids are read-only with no row
        /// headers, and the selector and Enter handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.splitContainer = new SplitContainer();
            this.dataGridViewItem = new DataGridViewDB();
            this.columnValueKind = new DataGridViewTextBoxColumn();
            this.comboBoxItemSelector = new ComboBox();
            this.dataGridViewValue = new DataGridViewDB();
            this.columnTestName = new DataGridViewTextBoxColumn();
            this.columnUnit = new DataGridViewTextBoxColumn();
            this.columnUpper = new DataGridViewTextBoxColumn();
            this.columnLower = new DataGridViewTextBoxColumn();
            this.comboBoxValueSelector = new ComboBox();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewItem)).BeginInit();
            ((ISupportInitialize)(this.dataGridViewValue)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = DockStyle.Fill;
            this.splitContainer.Location = new Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.dataGridViewItem);
            this.splitContainer.Panel1.Controls.Add(this.comboBoxItemSelector);
            this.splitContainer.Panel1.Padding = new Padding(4, 4, 2, 4);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.dataGridViewValue);
            this.splitContainer.Panel2.Controls.Add(this.comboBoxValueSelector);
            this.splitContainer.Panel2.Padding = new Padding(2, 4, 4, 4);
            this.splitContainer.Size = new Size(800, 200);
            this.splitContainer.SplitterDistance = 400;
            this.splitContainer.TabIndex = 0;
            // 
            // dataGridViewItem
            // 
            this.dataGridViewItem.AllowUserToAddRows = false;
            this.dataGridViewItem.AllowUserToDeleteRows = false;
            this.dataGridViewItem.AllowUserToResizeRows = false;
            this.dataGridViewItem.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewItem.Columns.AddRange(new DataGridViewColumn[] {
            this.columnValueKind});
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.dataGridViewItem.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewItem.Dock = DockStyle.Fill;
            this.dataGridViewItem.Location = new Point(4, 24);
            this.dataGridViewItem.Name = "dataGridViewItem";
            this.dataGridViewItem.ReadOnly = true;
            this.dataGridViewItem.RowHeadersVisible = false;
            this.dataGridViewItem.RowTemplate.Height = 21;
            this.dataGridViewItem.Size = new Size(394, 172);
            this.dataGridViewItem.TabIndex = 1;
            this.dataGridViewItem.Enter += new EventHandler(this.dataGridView_Enter);
            // 
            // columnValueKind
            // 
            this.columnValueKind.HeaderText = "";
            this.columnValueKind.Name = "columnValueKind";
            this.columnValueKind.ReadOnly = true;
            this.columnValueKind.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnValueKind.Frozen = true;
            // 
            // comboBoxItemSelector
            // 
            this.comboBoxItemSelector.Dock = DockStyle.Top;
            this.comboBoxItemSelector.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxItemSelector.FormattingEnabled = true;
            this.comboBoxItemSelector.Location = new Point(4, 4);
            this.comboBoxItemSelector.Name = "comboBoxItemSelector";
            this.comboBoxItemSelector.Size = new Size(394, 20);
            this.comboBoxItemSelector.TabIndex = 0;
            this.comboBoxItemSelector.SelectionChangeCommitted += new EventHandler(this.comboBoxItemSelector_SelectionChangeCommitted);
            // 
            // dataGridViewValue
            // 
            this.dataGridViewValue.AllowUserToAddRows = false;
            this.dataGridViewValue.AllowUserToDeleteRows = false;
            this.dataGridViewValue.AllowUserToResizeRows = false;
            this.dataGridViewValue.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewValue.Columns.AddRange(new DataGridViewColumn[] {
            this.columnTestName,
            this.columnUnit,
            this.columnUpper,
            this.columnLower});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridViewValue.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewValue.Dock = DockStyle.Fill;
            this.dataGridViewValue.Location = new Point(2, 24);
            this.dataGridViewValue.Name = "dataGridViewValue";
            this.dataGridViewValue.ReadOnly = true;
            this.dataGridViewValue.RowHeadersVisible = false;
            this.dataGridViewValue.RowTemplate.Height = 21;
            this.dataGridViewValue.Size = new Size(390, 172);
            this.dataGridViewValue.TabIndex = 1;
            this.dataGridViewValue.Enter += new EventHandler(this.dataGridView_Enter);
            // 
            // columnTestName
            // 
            this.columnTestName.HeaderText = "Test Item";
            this.columnTestName.Name = "columnTestName";
            this.columnTestName.ReadOnly = true;
            this.columnTestName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnTestName.Frozen = true;
            // 
            // columnUnit
            // 
            this.columnUnit.HeaderText = "Unit";
            this.columnUnit.Name = "columnUnit";
            this.columnUnit.ReadOnly = true;
            this.columnUnit.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnUnit.Width = 50;
            this.columnUnit.Frozen = true;
            // 
            // columnUpper
            // 
            dataGridViewCellStyle3.Format = "F4";
            this.columnUpper.DefaultCellStyle = dataGridViewCellStyle3;
            this.columnUpper.HeaderText = "Upper";
            this.columnUpper.Name = "columnUpper";
            this.columnUpper.ReadOnly = true;
            this.columnUpper.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnUpper.Frozen = true;
            // 
            // columnLower
            // 
            dataGridViewCellStyle4.Format = "F4";
            this.columnLower.DefaultCellStyle = dataGridViewCellStyle4;
            this.columnLower.HeaderText = "Lower";
            this.columnLower.Name = "columnLower";
            this.columnLower.ReadOnly = true;
            this.columnLower.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnLower.Frozen = true;
            // 
            // comboBoxValueSelector
            // 
            this.comboBoxValueSelector.Dock = DockStyle.Top;
            this.comboBoxValueSelector.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxValueSelector.FormattingEnabled = true;
            this.comboBoxValueSelector.Items.AddRange(new object[] {
            "Judge",
            "Measure",
            "Fail Count",
            "%",
            "Mean",
            "Median",
            "Sigma",
            "Min Data",
            "Max Data",
            "Delta",
            "Cp",
            "Cpk"});
            this.comboBoxValueSelector.Location = new Point(2, 4);
            this.comboBoxValueSelector.Name = "comboBoxValueSelector";
            this.comboBoxValueSelector.Size = new Size(390, 20);
            this.comboBoxValueSelector.TabIndex = 0;
            this.comboBoxValueSelector.SelectedIndexChanged += new EventHandler(this.comboBoxValueSelector_SelectedIndexChanged);
            // 
            // EachDUTGrid
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "EachDUTGrid";
            this.Size = new Size(800, 200);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewItem)).EndInit();
            ((ISupportInitialize)(this.dataGridViewValue)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region TestDataRequester のメンバ
        /// <summary>
        /// Raised whenever the control needs the data for one test item. The handler is expected to
        /// set ItemData on the args, and a null ItemData is treated as no data for that item.
        /// </summary>
        [Category("Histogram")]
        [Description("Request test data")]
        public event RequestTestDataEventHandler RequestTestData;

        /// <summary>
        /// Protected raiser so that a subclass can change how requests are dispatched; with no
        /// handler attached, nothing is raised.
        /// </summary>
        protected virtual void OnRequestTestData(RequestTestDataEventArgs e)
        {
            if (this.RequestTestData != null)
            {
                this.RequestTestData(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Stores the item list and the DUT filter and rebuilds the item selector, but does not
        /// redraw. Setting SelectedIndex in code does not raise SelectionChangeCommitted, so no
        /// Draw happens here.
        /// </summary>
        public void SetItemNumbers(TestItemCollection items, int[] numbers)
        {
            // The first call adds the fixed item-grid rows. Initialize also selects the first
            // value-selector entry, whose SelectedIndexChanged runs Draw while m_ItemNumbers is
            // still null, so that draw only clears the grids.
            if (!m_Initialized)
            {
                Initialize();
            }

            // The DUT filter is refreshed on every call, even when numbers is empty, and applies
            // to both grids on the next Draw.
            m_dutList=items.DUTNoList;
            m_SelectedDUTState = items.SelectedDUTState;
            m_SelectedDUTMode = items.IsSelectedDUTMode;

            if (numbers.Length > 0)
            {
                // Keeps the same test item selected across calls by looking up the previously
                // shown item number in the new list. For example, an old list {10,20,30} at index
                // 1 shows item 20, and a new list {5,20} gives index 1. If 20 is gone, IndexOf
                // returns -1 and the first item is chosen. With no earlier list, the lookup
                // searches for 0.
                int idx = System.Array.IndexOf(numbers, m_ItemNumbers != null ? m_ItemNumbers[m_CurrentItemIndex] : 0);
                m_CurrentItemIndex = idx < 0 ? 0 : idx;
                // Cloned so that later edits to the caller's array cannot change what the grids
                // show.
                m_ItemNumbers = (int[])numbers.Clone();
                comboBoxItemSelector.Items.Clear();
                for (int i = 0; i < numbers.Length; i++)
                {
                    // Each item's data is requested once to build its title. An item without data
                    // still gets an empty entry, so selector indices stay aligned with
                    // m_ItemNumbers.
                    RequestTestDataEventArgs e = new RequestTestDataEventArgs(numbers[i]);
                    OnRequestTestData(e);
                    TestDataCollection testData = e.ItemData;
                    string item_title = testData != null ? testData.get_TestDataTitle(TestDataCollection.DUT_NO_TOTAL) : "";
                    comboBoxItemSelector.Items.Add(item_title);
                }
                // A programmatic selection: SelectionChangeCommitted fires only for user changes,
                // so this does not trigger a draw.
                comboBoxItemSelector.SelectedIndex = m_CurrentItemIndex;
            }
            else
            {
                // An empty list makes the next Draw clear both grids.
                m_ItemNumbers = null;
                m_CurrentItemIndex = -1;
            }
        }

        /// <summary>
        /// Redraws both grids from the current item list and DUT filter, or clears them when there
        /// are no items.
        /// </summary>
        public void Draw()
        {
            if (m_ItemNumbers!=null)
            {
                // Both draws run before the last-drawn mode and state are updated. Each draw
                // therefore compares against the same previous state, and the two grids rebuild
                // their DUT columns together.
                DrawItemSpecified();
                DrawValueSpecified();
                m_LastTimeDUTMode=m_SelectedDUTMode;
                // Cloned so that a later in-place change to the selection array still shows up as
                // a change in CheckDUTState.
                m_LastTimeDUTState=(bool[])m_SelectedDUTState.Clone();
            }
            else
            {
                // With no items, the selector is emptied, every DUT column is removed from both
                // grids and all value rows are dropped. The item grid's label column and rows
                // stay, because Initialize adds them only once.
                comboBoxItemSelector.Items.Clear();
                //item_grid の不要なレイアウトを削除する
                for (int col = dataGridViewItem.ColumnCount - 1; col > GRID_ITEM_DUT_START_COL - 1; col--)
                {
                    dataGridViewItem.Columns.Remove(dataGridViewItem.Columns[col]);
                }

                //value_grid の不要なレイアウトを削除する
                for (int col = dataGridViewValue.ColumnCount - 1; col >= GRID_VALUE_DUT_START_COL; col--)
                {
                    dataGridViewValue.Columns.Remove(dataGridViewValue.Columns[col]);
                }

                for (int row = dataGridViewValue.RowCount - 1; row >= 0; row--)
                {
                    dataGridViewValue.Rows.Remove(dataGridViewValue.Rows[row]);
                }
            }
        }

        /// <summary>グリッド内の文字列検索
        /// </summary>
        /// <param name="find_what">検索文字列</param>
        /// <param name="is_match_case">大文字小文字を区別するか</param>
        /// <param name="is_direction_down">検索を下方向に行うか</param>
        /// <returns>検索結果</returns>
        public bool FindNext(string find_what, bool is_match_case, bool is_direction_down)
        {
            // Searches the last-focused grid from its current cell. Going down from the item grid
            // continues into the whole value grid, and going up from the value grid continues into
            // the whole item grid, following the left-to-right layout. Returns false when no
            // search finds a match.
            bool is_find = false;
            if (m_LastFocus == GridID.GridItem)
            {
                //アイテムグリッドから検索
                is_find = FindNextSingleView(this.dataGridViewItem, false, find_what, is_match_case, is_direction_down);
                if (!is_find && is_direction_down)
                {
                    //バリューグリッドから検索
                    //※上方向は全件検索しない（分かりづらいため）
                    is_find = FindNextSingleView(this.dataGridViewValue, true, find_what, is_match_case, is_direction_down);
                    // Focusing the grid raises its Enter handler, which records it as last focused
                    // and clears the item grid's current cell, so the next FindNext continues from
                    // the match.
                    if (is_find)
                    {
                        //バリューグリッドの上位行を表示
                        this.dataGridViewValue.Focus();
                    }
                }
            }
            else
            {
                //バリューグリッドから検索
                is_find = FindNextSingleView(this.dataGridViewValue, false, find_what, is_match_case, is_direction_down);
                if (!is_find && !is_direction_down)
                {
                    //アイテムグリッドから検索
                    //※下方向は全件検索しない（分かりづらいため）
                    is_find = FindNextSingleView(this.dataGridViewItem, true, find_what, is_match_case, is_direction_down);
                    // The mirror case: the Enter handler makes the item grid the last-focused one,
                    // so the search continues from the match there.
                    if (is_find)
                    {
                        //アイテムグリッドの上位行を表示
                        this.dataGridViewItem.Focus();
                    }
                }
            }
            return is_find;
        }

        /// <summary>グリッドをクリップボードにコピーします
        /// </summary>
        public void CopyToClipboard()
        {
            // Builds tab-separated text for both grids, item grid first. Each grid gives the
            // selector's text, a header line, one line per row and then an empty line. All lines
            // are joined with CRLF and placed on the clipboard as text, replacing its contents.
            List<string> clip_data_list = new List<string>();
            DataGridView[] grids = { this.dataGridViewItem, this.dataGridViewValue };
            ComboBox[] selectors = { this.comboBoxItemSelector, this.comboBoxValueSelector };

            for (int grid_idx = 0; grid_idx < grids.Length; grid_idx++)
            {
                // The selector text names what the grid shows: the chosen test item or the chosen
                // statistic.
                clip_data_list.Add(selectors[grid_idx].Text);
                string grid_title = "";
                bool has_prev_col = false;
                foreach (DataGridViewColumn column in grids[grid_idx].Columns)
                {
                    // Tabs go only between cells, never before the first one; for example, headers
                    // A, B and C give "A\tB\tC".
                    grid_title += has_prev_col ? "\t" + column.HeaderText : column.HeaderText;
                    has_prev_col = true;
                }
                clip_data_list.Add(grid_title);

                foreach (DataGridViewRow row in grids[grid_idx].Rows)
                {
                    string row_data = "";
                    bool has_prev_cell = false;
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        string cell_data;
                        object cell_val = cell.Value;
                        // ResultRealValue cells are written in exponent form. Other cells use
                        // ToString.
                        if (cell_val is ResultRealValue)
                        {
                            cell_data = ((ResultRealValue)cell_val).ToStringExponent();
                        }
                        else
                        {
                            // An empty cell becomes an empty string, so column positions stay
                            // aligned in the text.
                            cell_data = (cell_val ?? "").ToString();
                        }
                        row_data += has_prev_cell ? "\t" + cell_data : cell_data;
                        has_prev_cell = true;
                    }
                    clip_data_list.Add(row_data);
                }
                // A blank line separates the blocks of the two grids.
                clip_data_list.Add("");
            }
            // Clipboard access needs an STA thread, which the WinForms UI thread is.
            Clipboard.SetText(string.Join("\r\n", clip_data_list));
        }

        #region 私的メソッド

        ///<summary>グリッドの初期化を行うメソッドです</summary>
        private void Initialize()
        {
            // Setting the index raises SelectedIndexChanged, so Draw runs at this point.
            comboBoxValueSelector.SelectedIndex = 0;
            DataGridViewRowCollection item_grid_rows=this.dataGridViewItem.Rows;
            // Adds one row per statistic kind. Each row's index is its GridRowKind value, which
            // the label assignments below and every draw rely on.
            for (int i = 0; i < GridRowKind.NUM_OF_KIND; i++)
            {
                item_grid_rows.Add();
            }
            item_grid_rows[GridRowKind.HANTEI].Cells[GridItemColumn.KIND].Value = "Judge";
            item_grid_rows[GridRowKind.SOKUTEI].Cells[GridItemColumn.KIND].Value = "Measure";
            item_grid_rows[GridRowKind.UPPER].Cells[GridItemColumn.KIND].Value = "Upper";
            item_grid_rows[GridRowKind.LOWER].Cells[GridItemColumn.KIND].Value = "Lower";
            item_grid_rows[GridRowKind.UNIT].Cells[GridItemColumn.KIND].Value = "Unit";
            item_grid_rows[GridRowKind.FAILCOUNT].Cells[GridItemColumn.KIND].Value = "Fail Count";
            item_grid_rows[GridRowKind.FAILPERCENT].Cells[GridItemColumn.KIND].Value = "%";
            item_grid_rows[GridRowKind.MEAN].Cells[GridItemColumn.KIND].Value = "Mean";
            item_grid_rows[GridRowKind.MEDIAN].Cells[GridItemColumn.KIND].Value = "Median";
            item_grid_rows[GridRowKind.SIGMA].Cells[GridItemColumn.KIND].Value = "Sigma";
            item_grid_rows[GridRowKind.MIN].Cells[GridItemColumn.KIND].Value = "Min Data";
            item_grid_rows[GridRowKind.MAX].Cells[GridItemColumn.KIND].Value = "Max Data";
            item_grid_rows[GridRowKind.DELTA].Cells[GridItemColumn.KIND].Value = "Delta";
            item_grid_rows[GridRowKind.CP].Cells[GridItemColumn.KIND].Value = "Cp";
            item_grid_rows[GridRowKind.CPK].Cells[GridItemColumn.KIND].Value = "Cpk";

            // Marks the rows as built, so later SetItemNumbers calls do not add them again.
            this.m_Initialized = true;
        }

        /// <summary>
        /// Fills the item grid for the item chosen in comboBoxItemSelector: one column per shown
        /// DUT from column 1, with every statistic row filled for it. It needs m_ItemNumbers to be
        /// non-null, which Draw checks, and a valid selector index, which SetItemNumbers sets.
        /// </summary>
        private void DrawItemSpecified()
        {
            int selectedIndex = this.comboBoxItemSelector.SelectedIndex;
            RequestTestDataEventArgs e = new RequestTestDataEventArgs(m_ItemNumbers[selectedIndex]);
            OnRequestTestData(e);//データ取得
            TestDataCollection data = e.ItemData;
            TestData dut_data;
            int dut_index=-1;

            // When the filter mode or the selected DUTs differ from the last draw, all DUT columns
            // are removed so they are rebuilt in the new order. Otherwise, existing columns are
            // reused and only their cells are rewritten.
            if(m_LastTimeDUTMode!=m_SelectedDUTMode || CheckDUTState()){
                for (int col = dataGridViewItem.Columns.Count - 1; GRID_ITEM_DUT_START_COL <= col; col--)
                {
                    dataGridViewItem.Columns.Remove(dataGridViewItem.Columns[col]);
                }
            }

            if (data != null)
            {
                // Next DUT column to fill. It advances only for DUTs that pass the filter, so
                // shown DUTs are packed from column 1 without gaps.
                int item_col_num = GRID_ITEM_DUT_START_COL;
                DataGridViewRowCollection data_grid_rows = this.dataGridViewItem.Rows;

                // Iterating the collection yields DUT numbers, which then index the collection to
                // get each DUT's TestData.
                foreach (int dut_no in data)
                {
                    if (m_SelectedDUTMode)
                    {
                        // This DUT's position in m_dutList, used to look up its selection flag. A
                        // result of -1 means it was not found, and the DUT is skipped.
                        dut_index = data.getDUTNoIndex(dut_no, m_dutList);
                    }
                    if(!m_SelectedDUTMode || (dut_index!=-1 && m_SelectedDUTState[dut_index])){
                        dut_data = data[dut_no];
                        bool is_invalid_stat = dut_data.IsInvalidStatistics;
                        // A column is added only when none exists yet at this position; it is
                        // named DUT followed by the DUT's ID, for example DUT3.
                        if (this.dataGridViewItem.Columns.Count <= item_col_num)
                        {
                            //列未登録の場合、新規登録
                            string colname = String.Format("DUT{0}", dut_data.DutID);
                            this.dataGridViewItem.Columns.Add(colname, colname);
                            this.dataGridViewItem.Columns[this.dataGridViewItem.ColumnCount - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                        }
                        //セルのスタイルを設定
                        for (int i = 0; i < GridRowKind.NUM_OF_KIND; i++)
                        {
                            // The Judge cell of a failing DUT takes the red style; every other
                            // cell takes its row's style.
                            if (i == GridRowKind.HANTEI && dut_data.LatestJudgeString == "Fail")
                            {
                                data_grid_rows[GridRowKind.HANTEI].Cells[item_col_num].Style = m_JudgeFailCellStyle;
                            }
                            else
                            {
                                data_grid_rows[i].Cells[item_col_num].Style = m_ItemStyles[i];
                            }
                        }

                        data_grid_rows[GridRowKind.HANTEI].Cells[item_col_num].Value = dut_data.LatestJudgeString;
                        data_grid_rows[GridRowKind.SOKUTEI].Cells[item_col_num].Value = new ResultRealValue(dut_data.LatestMeasuredValue);
                        // Limits and unit come from the item's total data, so they are the same in
                        // every DUT column.
                        data_grid_rows[GridRowKind.UPPER].Cells[item_col_num].Value = new ResultRealValue(data.TestDataTotal.LimitUpper);
                        data_grid_rows[GridRowKind.LOWER].Cells[item_col_num].Value = new ResultRealValue(data.TestDataTotal.LimitLower);
                        data_grid_rows[GridRowKind.UNIT].Cells[item_col_num].Value = data.Unit;

                        data_grid_rows[GridRowKind.FAILCOUNT].Cells[item_col_num].Value = dut_data.FailCount;
                        // FailRatio is scaled to a percentage; for example, 0.025 becomes 2.5.
                        data_grid_rows[GridRowKind.FAILPERCENT].Cells[item_col_num].Value = new ResultRealValue(dut_data.FailRatio * 100);
                        // Statistic values carry the DUT's IsInvalidStatistics flag. The measured
                        // value, the limits and the fail percentage are built without it.
                        data_grid_rows[GridRowKind.MEAN].Cells[item_col_num].Value = new ResultRealValue(dut_data.Mean, is_invalid_stat);
                        data_grid_rows[GridRowKind.MEDIAN].Cells[item_col_num].Value = new ResultRealValue(dut_data.Median, is_invalid_stat);
                        data_grid_rows[GridRowKind.SIGMA].Cells[item_col_num].Value = new ResultRealValue(dut_data.Sigma, is_invalid_stat);
                        data_grid_rows[GridRowKind.MIN].Cells[item_col_num].Value = new ResultRealValue(dut_data.Minimum, is_invalid_stat);
                        data_grid_rows[GridRowKind.MAX].Cells[item_col_num].Value = new ResultRealValue(dut_data.Maximum, is_invalid_stat);
                        data_grid_rows[GridRowKind.DELTA].Cells[item_col_num].Value = new ResultRealValue(dut_data.Delta, is_invalid_stat);
                        data_grid_rows[GridRowKind.CP].Cells[item_col_num].Value = new ResultRealValue(dut_data.Cp, is_invalid_stat);
                        data_grid_rows[GridRowKind.CPK].Cells[item_col_num].Value = new ResultRealValue(dut_data.Cpk, is_invalid_stat);

                        item_col_num++;
                    }
                }
            }
            //CurrentCellが最終行に戻ってしまうため回避する処理
            if (this.m_LastFocus == GridID.GridValue)
            {
                this.dataGridViewItem.CurrentCell = null;
            }
        }

        /// <summary>バリューグリッドに表示を行うメソッドです</summary>
        private void DrawValueSpecified()
        {
            // Builds one row per item number that has data, in m_ItemNumbers order. Each row holds
            // the name, unit and limits, then the statistic chosen in comboBoxValueSelector for
            // every shown DUT from column 4.
            TestData dut_data;
            object val = null;

            DataGridViewRowCollection grid_rows = this.dataGridViewValue.Rows;
            int row_counter = 0;
            // dut_index keeps its value from one DUT to the next, but it is read only when
            // m_SelectedDUTMode is true, and in that case it is reassigned first.
            int dut_index=-1;

            // Same rebuild rule as the item grid; the shared last-drawn state is updated only
            // after both draws.
            if (m_LastTimeDUTMode != m_SelectedDUTMode || CheckDUTState())
            {
                for (int col = dataGridViewValue.Columns.Count - 1; GRID_VALUE_DUT_START_COL <= col; col--)
                {
                    dataGridViewValue.Columns.Remove(dataGridViewValue.Columns[col]);
                }
            }

            foreach (int value_item_num in m_ItemNumbers)
            {
                // Data is requested again for every item on each draw, so the grid follows
                // whatever the handler currently returns.
                RequestTestDataEventArgs e = new RequestTestDataEventArgs(value_item_num);
                OnRequestTestData(e);//データ取得
                TestDataCollection data = e.ItemData;

                if (data != null)
                {
                    // Rows from an earlier draw are reused, and a new row is added only when this
                    // item goes past the existing ones. Items without data get no row, so a row
                    // number can differ from the item's position in m_ItemNumbers.
                    if (grid_rows.Count <= row_counter)
                    {
                        //行未登録の場合、新規登録
                        grid_rows.Add();
                    }

                    // 全ての行にアイテムとユニットをセットしておく
                    grid_rows[row_counter].Cells[GridValueColumn.TEST_NAME].Value = String.Format("{0}({1})", data.TestItemName, data.TestDataTotal.TestInstanceName);
                    grid_rows[row_counter].Cells[GridValueColumn.UNIT].Value = data.Unit;
                    grid_rows[row_counter].Cells[GridValueColumn.LOWER].Value = new ResultRealValue(data.TestDataTotal.LimitLower);
                    grid_rows[row_counter].Cells[GridValueColumn.UPPER].Value = new ResultRealValue(data.TestDataTotal.LimitUpper);

                    // The column counter restarts for each item row, so DUT cells are packed from
                    // column 4 in the order the collection yields them.
                    int dut_col_num = GRID_VALUE_DUT_START_COL;
                    foreach (int dut_no in data)
                    {
                        //制御用変数
                        if (m_SelectedDUTMode)
                        {
                            dut_index = data.getDUTNoIndex(dut_no, m_dutList);
                        }
                        if (!m_SelectedDUTMode || (dut_index != -1 && m_SelectedDUTState[dut_index]))
                        {
                            dut_data = data[dut_no];
                            bool is_invalid_stat = dut_data.IsInvalidStatistics;

                            if (this.dataGridViewValue.Columns.Count <= dut_col_num)
                            {
                                //列未登録の場合、新規登録
                                string colname = String.Format("DUT{0}", dut_data.DutID);
                                this.dataGridViewValue.Columns.Add(colname, colname);
                            }

                            val = null;
                            // The selector index picks one value per DUT; an index outside 0 to 11
                            // leaves val null and the cell empty.
                            switch (this.comboBoxValueSelector.SelectedIndex)
                            {
                                case GridValueRowKind.HANTEI:
                                    val = dut_data.LatestJudgeString;
                                    break;
                                case GridValueRowKind.SOKUTEI:
                                    val = new ResultRealValue(dut_data.LatestMeasuredValue);
                                    break;
                                case GridValueRowKind.FAILCOUNT:
                                    val = dut_data.FailCount;
                                    break;
                                case GridValueRowKind.FAILPERCENT:
                                    val = new ResultRealValue(dut_data.FailRatio * 100);
                                    break;
                                case GridValueRowKind.MEAN:
                                    val = new ResultRealValue(dut_data.Mean, is_invalid_stat);
                                    break;
                                case GridValueRowKind.MEDIAN:
                                    val = new ResultRealValue(dut_data.Median, is_invalid_stat);
                                    break;
                                case GridValueRowKind.SIGMA:
                                    val = new ResultRealValue(dut_data.Sigma, is_invalid_stat);
                                    break;
                                case GridValueRowKind.MIN:
                                    val = new ResultRealValue(dut_data.Minimum, is_invalid_stat);
                                    break;
                                case GridValueRowKind.MAX:
                                    val = new ResultRealValue(dut_data.Maximum, is_invalid_stat);
                                    break;
                                case GridValueRowKind.DELTA:
                                    val = new ResultRealValue(dut_data.Delta, is_invalid_stat);
                                    break;
                                case GridValueRowKind.CP:
                                    val = new ResultRealValue(dut_data.Cp, is_invalid_stat);
                                    break;
                                case GridValueRowKind.CPK:
                                    val = new ResultRealValue(dut_data.Cpk, is_invalid_stat);
                                    break;
                            }
                            // Fail colouring applies only in the Judge and Measure views and
                            // depends on the DUT's latest judgement; other views use the style for
                            // the chosen statistic.
                            if ((this.comboBoxValueSelector.SelectedIndex == GridValueRowKind.HANTEI ||
                                this.comboBoxValueSelector.SelectedIndex == GridValueRowKind.SOKUTEI) &&
                                dut_data.LatestJudgeString == "Fail")
                            {
                                grid_rows[row_counter].Cells[dut_col_num].Style = m_JudgeFailCellStyle;
                            }
                            else
                            {
                                grid_rows[row_counter].Cells[dut_col_num].Style = m_ValueStyles[this.comboBoxValueSelector.SelectedIndex];
                            }
                            grid_rows[row_counter].Cells[dut_col_num].Value = val;

                            dut_col_num++;
                        }
                    }
                    row_counter++;
                }
            }
            // Rows past the last filled row are left from an earlier draw and are removed.
            for (int row = grid_rows.Count - 1; row >= row_counter; row--)
            {
                dataGridViewValue.Rows.Remove(dataGridViewValue.Rows[row]);
            }

            // Clears the value grid's current cell when the item grid had focus, matching how the
            // item grid is handled.
            if (this.m_LastFocus == GridID.GridItem)
            {
                this.dataGridViewValue.CurrentCell = null;
            }
        }

        /// <summary>単独のグリッドから文字列を検索
        /// </summary>
        /// <param name="grid">検索グリッド</param>
        /// <param name="is_all">現在位置を無視して、すべての範囲を検索するかどうか</param>
        /// <param name="find_what">検索文字列</param>
        /// <param name="is_match_case">大文字小文字を区別するか</param>
        /// <param name="is_direction_down">検索を下方向に行うか</param>
        /// <returns>検索結果</returns>
        private bool FindNextSingleView(DataGridView grid, bool is_all, string find_what, bool is_match_case,
                                        bool is_direction_down)
        {
            // Scans cells row by row, left to right going down and right to left going up,
            // starting next to the current cell, and makes the first match the current cell.
            // Without a current cell, the whole grid is scanned, from the top-left going down or
            // from the bottom-right going up.
            int r, c;
            int gridrow_count = grid.RowCount - 1;
            int gridcolumn_count = grid.ColumnCount - 1;
            // A case-insensitive search upper-cases both the search text and each cell's text. An
            // empty search text matches the first cell scanned, since every string contains it.
            string find_str = is_match_case ? find_what : find_what.ToUpper();

            if (grid.CurrentCell == null)
            {
                is_all = true;
            }
            if (is_direction_down)
            {//下方向へ検索
                int rows_num = grid.Rows.Count - 1;
                int rowstart, colstart;
                if (is_all)
                {
                    rowstart = 0;
                    colstart = 0;
                }
                else
                {
                    rowstart = grid.CurrentRow.Index;
                    // Starts one column to the right of the current cell, in the same row. For
                    // example, a current cell at row 2, column 3 starts the scan at row 2, column
                    // 4, and later rows start from column 0.
                    colstart = grid.CurrentCell.ColumnIndex + 1;
                }
                for (r = rowstart; r <= rows_num; r++)
                {
                    for (c = colstart; c <= gridcolumn_count; c++)
                    {
                        // A null cell is compared as an empty string; other values are compared
                        // through ToString.
                        string grid_str = is_match_case ? (grid.Rows[r].Cells[c].Value ?? "").ToString() : (grid.Rows[r].Cells[c].Value ?? "").ToString().ToUpper();
                        if (grid_str.Contains(find_str))
                        {
                            grid.CurrentCell = grid.Rows[r].Cells[c];
                            return true;
                        }
                    }
                    // Only the first row starts partway along; every later row starts at column 0.
                    colstart = 0;
                }
                return false;
            }
            else
            {//上方向へ検索
                int rowstart, colstart;
                if (is_all)
                {
                    rowstart = gridrow_count;
                    colstart = gridcolumn_count;
                }
                else
                {
                    rowstart = grid.CurrentRow.Index;
                    // Starts one column to the left of the current cell. At column 0 this gives
                    // -1, so that row is skipped and the scan continues on the previous row from
                    // its last column.
                    colstart = grid.CurrentCell.ColumnIndex - 1;
                }
                for (r = rowstart; r >= 0; r--)
                {
                    for (c = colstart; c >= 0; c--)
                    {
                        string grid_str = is_match_case ? (grid.Rows[r].Cells[c].Value ?? "").ToString() : (grid.Rows[r].Cells[c].Value ?? "").ToString().ToUpper();
                        if (grid_str.Contains(find_str))
                        {
                            grid.CurrentCell = grid.Rows[r].Cells[c];
                            return true;
                        }
                    }
                    // Every row after the first starts again from the last column.
                    colstart = gridcolumn_count;
                }
                return false;
            }
        }

        /// <summary>
        /// Reports whether the selected-DUT flags differ from the last draw. Arrays of different
        /// lengths count as changed, and so does an empty array on either side, so with no
        /// selection data the DUT columns are rebuilt on every draw. Otherwise, the first differing
        /// element decides: {true,false} against {true,true} is changed, while two equal non-empty
        /// arrays are not.
        /// </summary>
        private bool CheckDUTState(){
            int i,N,M;
            bool is_changed=false;
            bool[] current=this.m_SelectedDUTState;bool[] last=this.m_LastTimeDUTState;
            N=current.Length;M=last.Length;
            if((N==0) || (M==0) || (N!=M)){
                //配列長のチェック
                is_changed=true;
            }else{
                for(i=0;i<N;i++){
                    if(current[i]!=last[i]){
                        is_changed=true;
                        break;
                    }
                }
            }
            return is_changed;
        }
        #endregion

        #region フォームイベント
        /// <summary>
        /// Raised only for user changes. It remembers the new item so that SetItemNumbers can keep
        /// it selected, then redraws.
        /// </summary>
        private void comboBoxItemSelector_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.m_CurrentItemIndex = this.comboBoxItemSelector.SelectedIndex;
            Draw();
        }

        /// <summary>
        /// Also raised by changes made in code, including the first selection in Initialize.
        /// </summary>
        private void comboBoxValueSelector_SelectedIndexChanged(object sender, EventArgs e)
        {
            Draw();
        }
        /// <summary>
        /// Records which grid gained focus, using the Tag set in the constructor. It then clears
        /// the other grid's current cell, so only one grid shows a current cell, and a later search
        /// in the other grid scans it whole.
        /// </summary>
        private void dataGridView_Enter(object sender, EventArgs e)
        {
            this.m_LastFocus = (GridID)((DataGridView)sender).Tag;
            if (this.m_LastFocus == GridID.GridItem)
            {
                this.dataGridViewValue.CurrentCell = null;
            }
            else
            {
                this.dataGridViewItem.CurrentCell = null;
            }
        }
        #endregion

    }
}
