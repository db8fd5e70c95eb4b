/*
 * Shows one row per test item in a read-only grid, filling each row from a TestItemCollection at a
 * given dut_no index, and lets the user mark rows through the check column when
 * AllowUserToSelectItems is on. SetStatisticalData resizes the grid and fills rows through
 * SetCellValue. SelectItems, DeselectItems, the Space key and check-column clicks all go through
 * SetSelection, which uses GetTargetRows to pick rows and keeps m_SelectedCount within
 * SelectableNumMax. Each row's CellItemNo cell holds a 1-based item number, which the item-number
 * properties turn back into a 0-based index, so sorting reorders rows without losing their items.
 * AllowUserToSelectItems must be set before Load, because the selection handlers are attached
 * there.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using StatisticalAnalysisData;


namespace StatisticalAnalysisCommon
{
    public partial class StatisticalDataGrid : UserControl
    {
        public static bool ALLOW_USER_TO_SELECT_ITEMS_DEFAULT = false;

        public static int SELECTABLE_NUM_MAX_DEFAULT = 64;

        private bool m_AllowUserToSelectItems = false;

        /// <summary>
        /// Upper bound on marked rows; SetSelection and SelectAll raise ItemTooManySelections
        /// instead of marking when a selection would pass it.
        /// </summary>
        private int m_SelectableNumMax = SELECTABLE_NUM_MAX_DEFAULT;

        /// <summary>
        /// Running count of marked rows. SetSelection adds or subtracts the changed rows, SelectAll
        /// and DeselectAll overwrite it, and both SetStatisticalData paths recount it from the
        /// items.
        /// </summary>
        private int m_SelectedCount = 0;

        private Color m_SelectedItemBGColor = Color.FromArgb(unchecked((int)0xFFA5A5D2));

        /// <summary>
        /// 0-based index of the item last right-clicked or made current, kept up to date by the
        /// mouse-down and current-cell handlers.
        /// </summary>
        int m_ContextMenuItemNo = 0;

        /// <summary>
        /// Maps a column's Name to its ItemCellNo so that dataGridView_SortCompare can tell which
        /// kind of value a column holds.
        /// </summary>
        Hashtable m_CellNameIndex = new Hashtable();

        /// <summary>
        /// Each value is also a column index into row.Cells, so the order must match the columns
        /// added in InitializeComponent, from columnNo through columnCpk.
        /// </summary>
        public enum ItemCellNo
        {
            CellItemNo,
            CellItemSelected,
            CellTestItemName,
            CellTestID,
            CellPinName,
            CellTestInstanceName,
            CellJudge,
            CellMeasuredValue,
            CellStatus,
            CellLimitUpper,
            CellLimitLower,
            CellUnit,
            CellFailCount,
            CellFailPercentage,
            CellMean,
            CellMedian,
            CellSigma,
            CellMinimum,
            CellMaximum,
            CellDelta,
            CellCp,
            CellCpk
        }

        /// <summary>
        /// ModeAuto lets GetTargetRows decide between select and deselect from the current marks;
        /// the other two force one direction.
        /// </summary>
        public enum ItemSelectionMode
        {
            ModeAuto = 0,
            ModeSelect,
            ModeDeselect
        }

        /// <summary>
        /// If InitializeComponent or any Add throws, for example on a duplicate column name, which
        /// Hashtable.Add rejects, the finally block disposes the half-built control before the
        /// exception propagates.
        /// </summary>
        public StatisticalDataGrid()
        {
            bool initialized = false;
            try
            {
                InitializeComponent();

                // columnPinName and columnStatus get no entry, so sorting on them falls through to
                // the grid's default comparison.
                m_CellNameIndex.Add(columnNo.Name, ItemCellNo.CellItemNo);
                m_CellNameIndex.Add(columnCheck.Name, ItemCellNo.CellItemSelected);
                m_CellNameIndex.Add(columnTestName.Name, ItemCellNo.CellTestItemName);
                m_CellNameIndex.Add(columnTestID.Name, ItemCellNo.CellTestID);
                m_CellNameIndex.Add(columnTestInstance.Name, ItemCellNo.CellTestInstanceName);
                m_CellNameIndex.Add(columnJudge.Name, ItemCellNo.CellJudge);
                m_CellNameIndex.Add(columnMeasure.Name, ItemCellNo.CellMeasuredValue);
                m_CellNameIndex.Add(columnUpper.Name, ItemCellNo.CellLimitUpper);
                m_CellNameIndex.Add(columnLower.Name, ItemCellNo.CellLimitLower);
                m_CellNameIndex.Add(columnUnit.Name, ItemCellNo.CellUnit);
                m_CellNameIndex.Add(columnFailCount.Name, ItemCellNo.CellFailCount);
                m_CellNameIndex.Add(columnPercentage.Name, ItemCellNo.CellFailPercentage);
                m_CellNameIndex.Add(columnMean.Name, ItemCellNo.CellMean);
                m_CellNameIndex.Add(columnMedian.Name, ItemCellNo.CellMedian);
                m_CellNameIndex.Add(columnSigma.Name, ItemCellNo.CellSigma);
                m_CellNameIndex.Add(columnMinData.Name, ItemCellNo.CellMinimum);
                m_CellNameIndex.Add(columnMaxData.Name, ItemCellNo.CellMaximum);
                m_CellNameIndex.Add(columnDelta.Name, ItemCellNo.CellDelta);
                m_CellNameIndex.Add(columnCp.Name, ItemCellNo.CellCp);
                m_CellNameIndex.Add(columnCpk.Name, ItemCellNo.CellCpk);

                initialized = true;
            }
            finally
            {
                if (!initialized)
                    base.Dispose(true);
            }
        }

        [System.ComponentModel.DefaultValue(false)]
        [System.ComponentModel.Category("Statistical Data")]
        [System.ComponentModel.Description("Indicates whether the control can select items.")]
        public bool AllowUserToSelectItems
        {
            get
            {
                return m_AllowUserToSelectItems;
            }
            set
            {
                m_AllowUserToSelectItems = value;
            }
        }

        [System.ComponentModel.Category("Statistical Data")]
        [System.ComponentModel.Description("Maximum number of the selectable items.")]
        [System.ComponentModel.DefaultValue(64)]
        public int SelectableNumMax
        {
            get
            {
                return m_SelectableNumMax;
            }
            set
            {
                m_SelectableNumMax = value;
            }
        }

        [System.ComponentModel.Category("Statistical Data")]
        [System.ComponentModel.Description("Background color of selected rows.")]
        public Color SelectedItemBGColor
        {
            get
            {
                return m_SelectedItemBGColor;
            }
            set
            {
                m_SelectedItemBGColor = value;
            }
        }

        /// <summary>
        /// Item indexes in current display order, for example rows showing No. 3, 1, 2 yield {2, 0,
        /// 1}.
        /// </summary>
        [System.ComponentModel.Category("Statistical Data")]
        [System.ComponentModel.Description("List of ordered item no.")]
        public int[] OrderedItemNoList
        {
            get
            {
                int rowCount = dataGridView.Rows.Count;
                int[] result_ary = new int[rowCount];

                for (int i = 0; i < rowCount; i ++)
                {
                    result_ary[i] = (int)dataGridView.Rows[i].Cells[(int)ItemCellNo.CellItemNo].Value - 1;
                }
                return result_ary;
            }
        }

        [System.ComponentModel.Category("Statistical Data")]
        [System.ComponentModel.Description("List of ordered selected item no.")]
        public int[] OrderedSelectedItemNoList
        {
            get
            {
                // The array is sized for every row, filled only with marked rows, and then trimmed
                // to the count found; for example, with rows No. 4, 2, 7 of which the first and
                // last are marked, the result is {3, 6}.
                int rowCount = dataGridView.Rows.Count;
                int selected = 0;
                int[] resultAry = new int[rowCount];

                for (int i = 0; i < rowCount; i++)
                {
                    DataGridViewCellCollection cells = dataGridView.Rows[i].Cells;

                    if ((bool)cells[(int)ItemCellNo.CellItemSelected].Value == true)
                    {
                        resultAry[selected] = (int)cells[(int)ItemCellNo.CellItemNo].Value - 1;
                        selected++;
                    }
                }

                System.Array.Resize(ref resultAry, selected);
                return resultAry;
            }
        }

        /// <summary>
        /// The getter returns int.MinValue when no row is current. The setter moves the current
        /// cell to the Test Name cell of the row whose item index equals value, which also fires
        /// CurrentCellChanged; if no row matches, the current cell is left as it was.
        /// </summary>
        public int CurrentItemNo
        {
            get
            {
                int result = int.MinValue;
                if (dataGridView.CurrentRow != null) result = (int)dataGridView.CurrentRow.Cells[(int)ItemCellNo.CellItemNo].Value - 1;
                return result;
            }
            set
            {
                foreach (DataGridViewRow row in dataGridView.Rows)
                {
                    if ((int)row.Cells[(int)ItemCellNo.CellItemNo].Value - 1 == value)
                    {
                        dataGridView.CurrentCell = row.Cells[(int)ItemCellNo.CellTestItemName];
                    }
                }
            }
        }

        public int ContextMenuItemNo
        {
            get
            {
                return m_ContextMenuItemNo;
            }
        }

        [System.ComponentModel.Description("Occurs when some items are selected.")]
        [System.ComponentModel.Category("Statistical Data")]
        public event GridItemSelectionEventHandler ItemSelect;

        /// <summary>
        /// Invokes the subscribers directly and does nothing when there are none; OnItemSelect
        /// calls it with this control as sender.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_ItemSelect(object sender, GridItemSelectionEventArgs e)
        {
            if (ItemSelect != null) ItemSelect(sender, e);
        }

        [System.ComponentModel.Description("Occurs when some items are deselected.")]
        [System.ComponentModel.Category("Statistical Data")]
        public event GridItemSelectionEventHandler ItemDeselect;

        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_ItemDeselect(object sender, GridItemSelectionEventArgs e)
        {
            if (ItemDeselect != null) ItemDeselect(sender, e);
        }

        [System.ComponentModel.Description("Occurs when too many selections.")]
        [System.ComponentModel.Category("Statistical Data")]
        public event System.EventHandler ItemTooManySelections;

        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_ItemTooManySelections(object sender, System.EventArgs e)
        {
            if (ItemTooManySelections != null) ItemTooManySelections(sender, e);
        }

        /// <summary>
        /// Protected virtual so a derived control can intercept the notification; each On method
        /// passes this as the sender.
        /// </summary>
        protected virtual void OnItemSelect(GridItemSelectionEventArgs e)
        {
            raise_ItemSelect(this, e);
        }

        protected virtual void OnItemDeselect(GridItemSelectionEventArgs e)
        {
            raise_ItemDeselect(this, e);
        }

        protected virtual void OnItemTooManySelections(System.EventArgs e)
        {
            raise_ItemTooManySelections(this, e);
        }

        public void Clear()
        {
            dataGridView.Rows.Clear();
        }

        public void SetStatisticalData(TestItemCollection items, int dut_no)
        {
            SetStatisticalData(items, dut_no, null);
        }

        /// <summary>
        /// order, when given, lists item indexes in the order rows should show them. With selection
        /// enabled all items are shown; otherwise only the ordered or Selected items are.
        /// </summary>
        public void SetStatisticalData(TestItemCollection items, int dut_no, int[] order)
        {
            if (m_AllowUserToSelectItems)
            {
                SetStatisticalDataAllItems(items, dut_no, order);
            }
            else
            {
                SetStatisticalDataOrderedItems(items, dut_no, order);
            }
        }

        public void SelectItems()
        {
            SetSelection(ItemSelectionMode.ModeSelect);
        }

        public void DeselectItems()
        {
            SetSelection(ItemSelectionMode.ModeDeselect);
        }

        /// <summary>
        /// This marks every row and sets the count to the row count; when that count passes
        /// SelectableNumMax it raises ItemTooManySelections instead and marks nothing. The event
        /// lists all rows, including ones already marked.
        /// </summary>
        public void SelectAll()
        {
            DataGridViewRow[] selected_rows;
            int size = 0;

            selected_rows = new DataGridViewRow[dataGridView.Rows.Count];
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                selected_rows[size++] = row;
            }
            // The check counts every row, already marked or not, against the limit.
            if (selected_rows.Length > m_SelectableNumMax)
            {
                OnItemTooManySelections(System.EventArgs.Empty);
                return;
            }
            OnItemSelect(new GridItemSelectionEventArgs(selected_rows));

            System.Drawing.Color row_header_color = SelectedItemBGColor;
            for (int i = 0; i < selected_rows.Length; i++)
            {
                DataGridViewRow row = selected_rows[i];
                row.DefaultCellStyle.BackColor = row_header_color;
                row.Cells[(int)ItemCellNo.CellItemNo].Style.BackColor = row_header_color;
                row.Cells[(int)ItemCellNo.CellItemSelected].Value = true;
            }
            // The count is replaced, not added to, since every row is now marked.
            m_SelectedCount = selected_rows.Length;
        }

        /// <summary>
        /// Every row is listed in the ItemDeselect event, marked or not, and no limit applies. The
        /// event fires before the rows are recoloured and unchecked, and the count is then reset to
        /// zero.
        /// </summary>
        public void DeselectAll()
        {
            DataGridViewRow[] selected_rows;
            int i = 0, cell_no, check_no;
            cell_no = (int)ItemCellNo.CellItemNo;
            check_no = (int)ItemCellNo.CellItemSelected;

            selected_rows = new DataGridViewRow[dataGridView.Rows.Count];
            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                selected_rows[i++] = row;
            }
            OnItemDeselect(new GridItemSelectionEventArgs(selected_rows));

            System.Drawing.Color row_bgcolor = dataGridView.DefaultCellStyle.BackColor;
            // The CellItemNo cell acts as the row header, so it is restored to the control default
            // colour rather than to the grid's cell colour.
            System.Drawing.Color row_header_color = Control.DefaultBackColor;
            for (i = 0; i < selected_rows.Length; i++)
            {
                DataGridViewRow row = selected_rows[i];
                row.DefaultCellStyle.BackColor = row_bgcolor;
                row.Cells[cell_no].Style.BackColor = row_header_color;
                row.Cells[check_no].Value = false;
            }
            m_SelectedCount = 0;
        }

        /// <summary>
        /// Searches from the cell after the current one, row by row across columns 0 to CellCpk,
        /// and stops at the grid edge without wrapping. It returns false when there is no current
        /// cell or no match. Matching is a substring test on Value.ToString(), not on the formatted
        /// text shown, and an empty find_what matches the next non-null cell.
        /// </summary>
        public bool FindNext(string find_what, bool is_match_case, bool is_direction_down)
        {
            int cell_no, cell_end_no, row_no, row_end_no;
            string match_str;

            if (is_match_case)
                match_str = find_what;
            else
                match_str = find_what.ToUpper();

            if (dataGridView.CurrentCell != null)
            {
                if (is_direction_down)
                {
                    int row_index = dataGridView.CurrentRow.Index;
                    row_end_no = dataGridView.Rows.Count - 1;
                    // Starting one column past the current cell skips the current match, so
                    // repeated calls advance. From the last column, 22 exceeds CellCpk, the inner
                    // loop is skipped, and the search continues at column 0 of the next row.
                    cell_no = dataGridView.CurrentCell.ColumnIndex + 1;
                    row_no = row_index;

                    for (; row_no <= row_end_no; row_no++)
                    {
                        for (; cell_no <= (int)ItemCellNo.CellCpk; cell_no++)
                        {
                            if (dataGridView.Rows[row_no].Cells[cell_no].Value != null)
                            {
                                string cell_text;
                                if (is_match_case)
                                    cell_text = dataGridView.Rows[row_no].Cells[cell_no].Value.ToString();
                                else
                                    cell_text = dataGridView.Rows[row_no].Cells[cell_no].Value.ToString().ToUpper();

                                if (cell_text.Contains(match_str))
                                {
                                    dataGridView.CurrentCell = dataGridView.Rows[row_no].Cells[cell_no];
                                    return true;
                                }
                            }
                        }
                        // Rows after the starting row are scanned from their first column.
                        cell_no = 0;
                    }
                }
                else
                {
                    int row_index = dataGridView.CurrentRow.Index;
                    cell_end_no = (int)ItemCellNo.CellItemNo;
                    // Moving backward, rows before the starting row are scanned from CellCpk down
                    // to column 0; from column 0 the start is -1, so the search goes straight to
                    // the previous row.
                    cell_no = dataGridView.CurrentCell.ColumnIndex - 1;
                    row_no = row_index;

                    for (; row_no >= 0; row_no--)
                    {
                        for (; cell_no >= cell_end_no; cell_no--)
                        {
                            if (dataGridView.Rows[row_no].Cells[cell_no].Value != null)
                            {
                                string cell_text;
                                if (is_match_case)
                                    cell_text = dataGridView.Rows[row_no].Cells[cell_no].Value.ToString();
                                else
                                    cell_text = dataGridView.Rows[row_no].Cells[cell_no].Value.ToString().ToUpper();

                                if (cell_text.Contains(match_str))
                                {
                                    dataGridView.CurrentCell = dataGridView.Rows[row_no].Cells[cell_no];
                                    return true;
                                }
                            }
                        }
                        cell_no = (int)ItemCellNo.CellCpk;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reports the sorted column's Name, such as "columnMean", or "None" when the grid is
        /// unsorted, together with the grid's current SortOrder.
        /// </summary>
        public void GetSortCondition(ref string column_name, ref SortOrder sort_order)
        {
            DataGridViewColumn dgv_column = dataGridView.SortedColumn;

            if (dgv_column != null)
                column_name = dgv_column.Name;
            else
                column_name = "None";
            sort_order = dataGridView.SortOrder;
        }

        /// <summary>
        /// column_name is a column Name as reported by GetSortCondition, not its header text.
        /// </summary>
        public void SetSortCondition(string column_name, System.ComponentModel.ListSortDirection sort_order)
        {
            DataGridViewColumn dgv_column = dataGridView.Columns[column_name];
            dataGridView.Sort(dgv_column, sort_order);
        }

        /// <summary>
        /// Fills one row from the per-DUT TestData at item_data[dut_no] and stores item_no + 1 in
        /// the number cell. The mark and the row colours follow item_data.Selected only when
        /// selection is enabled; otherwise the mark is null and default colours are used.
        /// </summary>
        private void SetCellValue(int row_index, int item_no, TestDataCollection item_data, int dut_no)
        {
            DataGridViewCellCollection cells;
            TestData data = item_data[dut_no];
            bool is_invalid = data.IsInvalidStatistics;

            System.Drawing.Color row_bgcolor, row_header_color;
            DataGridViewRow row = dataGridView.Rows[row_index];
            cells = row.Cells;
            if (m_AllowUserToSelectItems)
            {
                cells[(int)ItemCellNo.CellItemSelected].Value = item_data.Selected;
                if (item_data.Selected)
                {
                    row_bgcolor = SelectedItemBGColor;
                    row_header_color = row_bgcolor;
                }
                else
                {
                    row_header_color = Control.DefaultBackColor;
                    row_bgcolor = dataGridView.DefaultCellStyle.BackColor;
                }
            }
            else
            {
                cells[(int)ItemCellNo.CellItemSelected].Value = null;
                row_header_color = Control.DefaultBackColor;
                row_bgcolor = dataGridView.DefaultCellStyle.BackColor;
            }

            row.DefaultCellStyle.BackColor = row_bgcolor;
            cells[(int)ItemCellNo.CellItemNo].Style.BackColor = row_header_color;
            cells[(int)ItemCellNo.CellItemNo].Value = item_no + 1;
            cells[(int)ItemCellNo.CellTestItemName].Value = item_data.TestItemName;
            cells[(int)ItemCellNo.CellTestID].Value = item_data.TestID;
            cells[(int)ItemCellNo.CellPinName].Value = item_data.PinNameDisplayString;
            cells[(int)ItemCellNo.CellTestInstanceName].Value = item_data[dut_no].TestInstanceName;

            cells[(int)ItemCellNo.CellJudge].Value = data.LatestJudgeString;
            // Measured value and limits are wrapped without the invalid flag, so they display
            // regardless of IsInvalidStatistics.
            cells[(int)ItemCellNo.CellMeasuredValue].Value = new ResultRealValue(data.LatestMeasuredValue);
            cells[(int)ItemCellNo.CellStatus].Value = data.LatestStatusString;

            cells[(int)ItemCellNo.CellLimitUpper].Value = new ResultRealValue(item_data[dut_no].LimitUpper);
            cells[(int)ItemCellNo.CellLimitLower].Value = new ResultRealValue(item_data[dut_no].LimitLower);

            cells[(int)ItemCellNo.CellUnit].Value = item_data.Unit;
            cells[(int)ItemCellNo.CellFailCount].Value = data.FailCount;
            // FailRatio is a fraction, so 0.025 is stored as 2.5 for the % column.
            cells[(int)ItemCellNo.CellFailPercentage].Value = new ResultRealValue(data.FailRatio * 100);

            // The statistic columns carry is_invalid so that ResultRealValue can tell invalid
            // statistics from real numbers.
            cells[(int)ItemCellNo.CellMean].Value = new ResultRealValue(data.Mean, is_invalid);
            cells[(int)ItemCellNo.CellMedian].Value = new ResultRealValue(data.Median, is_invalid);
            cells[(int)ItemCellNo.CellSigma].Value = new ResultRealValue(data.Sigma, is_invalid);
            cells[(int)ItemCellNo.CellMinimum].Value = new ResultRealValue(data.Minimum, is_invalid);
            cells[(int)ItemCellNo.CellMaximum].Value = new ResultRealValue(data.Maximum, is_invalid);
            cells[(int)ItemCellNo.CellDelta].Value = new ResultRealValue(data.Delta, is_invalid);

            cells[(int)ItemCellNo.CellCp].Value = new ResultRealValue(data.Cp, is_invalid);
            cells[(int)ItemCellNo.CellCpk].Value = new ResultRealValue(data.Cpk, is_invalid);
        }

        /// <summary>
        /// Rows that already exist are refilled in place. They keep their current item numbers,
        /// which preserves a sorted order, unless order overrides them. The grid is then resized to
        /// the item count and any new rows take items in natural order. For example, with 3 rows
        /// and 5 items, rows 0 to 2 refill their own items and the added rows 3 and 4 get items 3
        /// and 4.
        /// </summary>
        private void SetStatisticalDataAllItems(TestItemCollection items, int dut_no, int[] order)
        {
            int count;
            int i, index, rowCount, itemCnt;

            rowCount = dataGridView.RowCount;
            itemCnt = items.ItemCount;
            count = 0;
            for (i = 0; i < rowCount && i < itemCnt; i++)
            {
                DataGridViewCellCollection cells = dataGridView.Rows[i].Cells;
                if (order != null)
                {
                    index = order[i];
                }
                else
                {
                    index = (int)cells[(int)ItemCellNo.CellItemNo].Value - 1;
                }

                SetCellValue(i, index, items[index], dut_no);
                if (items[index].Selected) count++;
            }
            // An intermediate value; the count keeps accumulating over the added rows and is
            // stored again below.
            m_SelectedCount = count;

            ResizeGrid(itemCnt);

            for (i = rowCount; i < itemCnt; ++i)
            {
                SetCellValue(i, i, items[i], dut_no);
                if (items[i].Selected) count++;
            }
            m_SelectedCount = count;
        }

        /// <summary>
        /// Shows only a subset. The row count is order.Length when order is given, otherwise the
        /// number of Selected items, and m_SelectedCount takes the same value. For example, with
        /// items 0 to 4 where 1 and 3 are Selected and order is null, two rows show No. 2 and No.
        /// 4.
        /// </summary>
        private void SetStatisticalDataOrderedItems(TestItemCollection items, int dut_no, int[] order)
        {
            int no, row_no, new_size;

            int all_size = items.ItemCount;
            if (order != null)
            {
                new_size = order.Length;
            }
            else
            {
                new_size = 0;
                for (int i = 0; i < all_size; i++)
                {
                    if (items[i].Selected) new_size++;
                }
            }
            m_SelectedCount = new_size;

            ResizeGrid(new_size);
            if (order == null)
            {
                row_no = 0;
                for (int i = 0; i < all_size; i++)
                {
                    if (items[i].Selected)
                    {
                        SetCellValue(row_no, i, items[i], dut_no);
                        row_no++;
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_SelectedCount; i++)
                {
                    no = order[i];
                    SetCellValue(i, no, items[no], dut_no);
                }
            }
        }

        /// <summary>
        /// From the highlighted rows, keeps those whose mark differs from the target state:
        /// unmarked rows for ModeSelect, marked rows for ModeDeselect. It returns whether the mode
        /// selects; rows already in the target state are dropped, so they do not change the count.
        /// </summary>
        private bool GetTargetRows(ref DataGridViewRow[] target_rows, ItemSelectionMode mode)
        {
            int no;

            DataGridViewSelectedRowCollection selected = dataGridView.SelectedRows;
            target_rows = new DataGridViewRow[selected.Count];
            no = 0;
            bool is_select = mode == ItemSelectionMode.ModeSelect;
            foreach (DataGridViewRow row in selected)
            {
                if ((bool)row.Cells[(int)ItemCellNo.CellItemSelected].Value)
                {
                    if (!is_select)
                    {
                        target_rows[no++] = row;
                    }
                }
                else
                {
                    if (is_select)
                    {
                        target_rows[no++] = row;
                    }
                }
            }
            System.Array.Resize(ref target_rows, no);
            return is_select;
        }

        /// <summary>
        /// Toggle rule for ModeAuto: if any highlighted row is unmarked, the unmarked rows
        /// (gathered in deselect_rows) become targets and the method returns true, meaning select.
        /// Only when all are marked are they all targeted for deselection. A mix of marked and
        /// unmarked rows therefore ends up all marked.
        /// </summary>
        private bool GetTargetRows(ref DataGridViewRow[] target_rows)
        {
            int select_size, deselect_size;
            DataGridViewRow[] deselect_rows = null;
            DataGridViewRow[] select_rows = null;

            DataGridViewSelectedRowCollection selected = dataGridView.SelectedRows;
            deselect_rows = new DataGridViewRow[selected.Count];
            select_rows = new DataGridViewRow[selected.Count];

            bool has_unmarked = false;
            deselect_size = 0;
            select_size = 0;
            foreach (DataGridViewRow row in selected)
            {
                if ((bool)row.Cells[(int)ItemCellNo.CellItemSelected].Value)
                {
                    select_rows[select_size++] = row;
                }
                else
                {
                    has_unmarked = true;
                    deselect_rows[deselect_size++] = row;
                }
            }

            if (has_unmarked)
            {
                System.Array.Resize(ref deselect_rows, deselect_size);
                target_rows = deselect_rows;
            }
            else
            {
                System.Array.Resize(ref select_rows, select_size);
                target_rows = select_rows;
            }
            return has_unmarked;
        }

        /// <summary>
        /// m_SelectedCount is adjusted by the number of rows that changed, and listeners are raised
        /// before the colours and marks are applied, so handlers still see the old check values.
        /// A selection that would bring the count above SelectableNumMax raises
        /// ItemTooManySelections instead and marks nothing.
        /// </summary>
        private void SetSelection(ItemSelectionMode mode)
        {
            DataGridViewRow[] rows = null;

            System.Drawing.Color row_bgcolor, row_header_color;

            bool is_select = false;
            if (mode == ItemSelectionMode.ModeAuto)
            {
                is_select = GetTargetRows(ref rows);
            }
            else
            {
                is_select = GetTargetRows(ref rows, mode);
            }

            int size = rows.Length;
            // Only selection is limited. For example, with 60 marked, a limit of 64 and 5 targets,
            // 65 > 64 raises the event and nothing changes. With no targets, size is 0 and the
            // select or deselect event still fires with an empty array.
            if (is_select && m_SelectedCount + size > m_SelectableNumMax)
            {
                OnItemTooManySelections(System.EventArgs.Empty);
                return;
            }
            if (is_select)
            {
                row_bgcolor = SelectedItemBGColor;
                row_header_color = row_bgcolor;
                m_SelectedCount += size;
                OnItemSelect(new GridItemSelectionEventArgs(rows));
            }
            else
            {
                row_header_color = Control.DefaultBackColor;
                row_bgcolor = dataGridView.DefaultCellStyle.BackColor;
                m_SelectedCount -= size;
                OnItemDeselect(new GridItemSelectionEventArgs(rows));
            }


            foreach (DataGridViewRow row in rows)
            {
                row.DefaultCellStyle.BackColor = row_bgcolor;
                row.Cells[(int)ItemCellNo.CellItemNo].Style.BackColor = row_header_color;
                row.Cells[(int)ItemCellNo.CellItemSelected].Value = is_select;
            }
        }

        /// <summary>
        /// The deficit is added in one call. Surplus rows are removed from the end backward so that
        /// the remaining indices stay valid, and callers refill every row afterward.
        /// </summary>
        private void ResizeGrid(int size)
        {
            int cnt = dataGridView.RowCount;
            if (cnt < size)
            {
                dataGridView.Rows.Add(size - cnt);
            }
            else
            {
                for (int i = cnt - 1; i >= size; i--)
                {
                    dataGridView.Rows.Remove(dataGridView.Rows[i]);
                }
            }
        }

        /// <summary>
        /// The handlers are wired only once, at load, so toggling AllowUserToSelectItems later does
        /// not add or remove click and Space-key selection.
        /// </summary>
        private void StatisticalDataGrid_Load(object sender, System.EventArgs e)
        {
            if (m_AllowUserToSelectItems)
            {
                dataGridView.CellMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseClick);
                dataGridView.KeyPress += new KeyPressEventHandler(this.dataGridView_KeyPress);
            }
            else
            {
                columnCheck.ThreeState = true;
            }
        }

        private void dataGridView_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the Space key toggles, acting on the highlighted rows through ModeAuto.
            if (e.KeyChar != ' ') return;
            SetSelection(ItemSelectionMode.ModeAuto);
        }

        private void dataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int column_index = e.ColumnIndex;
            // Clicks outside the check column are ignored here.
            if (column_index != (int)ItemCellNo.CellItemSelected) return;
            // A header click sorts by the check column. It goes descending only when some column
            // is already sorted ascending, and ascending otherwise, so the first click and any
            // click after a descending sort go ascending.
            if (e.RowIndex < 0)
            {
                System.ComponentModel.ListSortDirection direction;
                if (dataGridView.SortedColumn != null)
                {
                    direction = dataGridView.SortOrder == SortOrder.Ascending
                        ? System.ComponentModel.ListSortDirection.Descending
                        : System.ComponentModel.ListSortDirection.Ascending;
                }
                else
                {
                    direction = System.ComponentModel.ListSortDirection.Ascending;
                }

                dataGridView.Sort(dataGridView.Columns[column_index], direction);
                return;
            }
            // Toggles the highlighted rows (SelectedRows), not just the clicked cell's row.
            SetSelection(ItemSelectionMode.ModeAuto);
        }

        private void dataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Right-clicks on a data row record its item index; header right-clicks, where
            // RowIndex is -1, keep the previous value.
            if (e.Button != MouseButtons.Right) return;
            int row_index = e.RowIndex;
            if (row_index >= 0)
            {
                var value = dataGridView.Rows[row_index].Cells[(int)ItemCellNo.CellItemNo].Value;
                m_ContextMenuItemNo = (int)value - 1;
            }

        }

        private void dataGridView_CurrentCellChanged(object sender, System.EventArgs e)
        {
            var currentCell = dataGridView.CurrentCell;

            if (currentCell != null)
            {
                int row_index = currentCell.RowIndex;
                if (row_index >= 0)
                {
                    object value = dataGridView.Rows[row_index].Cells[(int)ItemCellNo.CellItemNo].Value;
                    // The null check skips rows whose number cell has not been filled yet, such as
                    // rows just added by ResizeGrid.
                    if (value != null)
                    {
                        m_ContextMenuItemNo = (int)value - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Only columns holding ResultRealValue cells are compared here: Measure, Upper, Lower, and
        /// the range from % through Cpk. Setting Handled makes the grid use SortResult. Text
        /// columns, Fail Count and unmapped columns return early and keep the default comparison.
        /// </summary>
        private void dataGridView_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            var value = m_CellNameIndex[e.Column.Name];
            if (value == null) return;
            int cell_no = (int)(ItemCellNo)value;
            if ((cell_no != (int)ItemCellNo.CellMeasuredValue)
            && (cell_no != (int)ItemCellNo.CellLimitUpper)
            && (cell_no != (int)ItemCellNo.CellLimitLower)
            && ((cell_no < (int)ItemCellNo.CellFailPercentage) || (cell_no > (int)ItemCellNo.CellCpk))) return;
            var cellValue1 = (ResultRealValue)e.CellValue1;
            var cellValue2 = (ResultRealValue)e.CellValue2;
            e.SortResult = cellValue1.CompareTo(cellValue2);
            e.Handled = true;
        }
    }
}
