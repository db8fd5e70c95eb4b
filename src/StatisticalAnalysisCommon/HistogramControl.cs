/*
 * A WinForms user control that shows the histogram of one test item at a time, together with its
 * statistics, axis and display settings and a table of cell counts. The host passes an ordered
 * list of item numbers to SetItemNumbers and answers the RequestTestData event with each item's
 * data. Every draw, search, selection change and edit fetches that data again through the event,
 * and the control keeps none of it between calls. The scroll bar and the current index into the
 * item list decide which item is shown: DrawAll refreshes the chart and every panel from the
 * returned data, and DrawNone blanks and hides them. Edits made in the panels are written back
 * into the item's HistogramData and followed by a redraw, and selection changes from the chart or
 * from SelectAll and DeselectAll are reported through SelectionChanged.
 */
namespace StatisticalAnalysisCommon
{
    using System.Collections;
    using StatisticalAnalysisData;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Windows.Forms;

    public class HistogramControl : UserControl
    {
        private SplitContainer splitContainerH;
        private SplitContainer splitContainerV;
        private VScrollBar vScrollBar;
        private StatisticalAnalysisChart.StatisticalAnalysisChartHistogram statisticalAnalysisChartHistogram;
        private GroupBox groupBoxCellInformation;
        private GroupBox groupBoxDataStatistics;
        private GroupBox groupBoxTestStatistics;
        private GroupBox groupBoxIdealDistribution;
        private GroupBox groupBoxStyle;
        private GroupBox groupBoxXAxis;
        private Label labelMaximum;
        private Label labelMinimum;
        private GroupBox groupBoxDisplayItem;
        private CheckBox checkBox3SigmaIdeal;
        private CheckBox checkBox2SigmaIdeal;
        private CheckBox checkBoxSigmaIdeal;
        private CheckBox checkBoxGaussCurveIdeal;
        private CheckBox checkBox3SigmaReal;
        private CheckBox checkBox2SigmaReal;
        private CheckBox checkBoxSigmaReal;
        private CheckBox checkBoxGaussReal;
        private CheckBox checkBoxLimitLine;
        private CheckBox checkBoxMean;
        private TextBox textBoxNumofCells;
        private TextBox textBoxCellWidth;
        private TextBox textBoxMaximum;
        private TextBox textBoxMinimum;
        private Label labelUnderflow;
        private Label labelOverflow;
        private Label labelCellWidth;
        private Label labelNumofCells;
        private ComboBox comboBoxStyle;
        private Label labelOverflowValue;
        private Label labelUnderflowValue;
        private TextBox textBoxIdealSigma;
        private TextBox textBoxIdealCenter;
        private Label labelIdealSigma;
        private Label labelIdealCenter;
        private Label labelUpperLimit;
        private Label labelLowerLimit;
        private Label labelUpperLimitValue;
        private Label labelLowerLimitValue;
        private Label labelFail;
        private Label labelPass;
        private Label labelFailValue;
        private Label labelPassValue;
        private Label labelFailRatio;
        private Label labelPassRatio;
        private Label labelMeanValue;
        private Label labelSamplesValue;
        private Label labelMean;
        private Label labelSamples;
        private Label labelCpkValue;
        private Label labelCpValue;
        private Label labelCpk;
        private Label labelCp;
        private Label labelMaxDataValue;
        private Label labelMinDataValue;
        private Label labelMaxData;
        private Label labelMinData;
        private Label label3SigmaValue;
        private Label label2SigmaValue;
        private Label label3Sigma;
        private Label label2Sigma;
        private Label labelSigmaValue;
        private Label labelMedianValue;
        private Label labelSigma;
        private Label labelMedian;
        private DataGridViewDB dgvCellInformation;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Delegate lists behind the two custom events. The accessors below add and remove handlers
        /// under a lock on this instance.
        /// </summary>
        private RequestTestDataEventHandler m_RequestTestDataHandler;
        private EventHandler m_SelectionChangedHandler;
        /// <summary>
        /// Public, static and settable, so a change alters what every instance shows for missing
        /// data from then on. NO_DATA_TEXT fills the editable text boxes and NO_DATA_LABEL fills
        /// the read-only value labels.
        /// </summary>
        public static string NO_DATA_TEXT = "";
        public static string NO_DATA_LABEL = "----";
        /// <summary>
        /// Private copy of the host's item numbers in display order, or null when there are none.
        /// Every method that indexes it tests for null first, and each scroll bar value maps to the
        /// index of the same number.
        /// </summary>
        private int[] m_ItemNumbers;
        /// <summary>
        /// Index into m_ItemNumbers of the item on screen. It is -1 after an empty list is set,
        /// which is harmless only because m_ItemNumbers is null at that point.
        /// </summary>
        private int m_CurrentItemIndex;
        /// <summary>
        /// Item number of the last right click on the chart, or 0 until the first right click.
        /// </summary>
        private int m_ContextMenuItemNo;
        /// <summary>
        /// Maps grid column names to CICellNo, so the sort handler can tell which column it is
        /// comparing.
        /// </summary>
        private Hashtable m_CellNameIndex;
        private DataGridViewColumn columnCellNo;
        private DataGridViewColumn columnCount;
        private DataGridViewColumn columnPercentage;
        private DataGridViewColumn columnPass;
        private DataGridViewColumn columnStart;
        private DataGridViewColumn columnEnd;
        /// <summary>
        /// Item collection passed with the last SetItemNumbers call. DrawAll reads its DUT list and
        /// DUT selection state from it.
        /// </summary>
        private TestItemCollection m_TestItem;

        /// <summary>
        /// Cell positions of the grid columns. Rows are filled by casting these values to ints, so
        /// their order must match the order in which InitializeComponent adds the columns.
        /// </summary>
        public enum CICellNo
        {
            CellNo,
            CellCount,
            CellPercent,
            CellPass,
            CellStart,
            CellEnd
        }

        public enum ItemSelectionMode
        {
            ModeAuto,
            ModeSelect,
            ModeDeselect
        }

        /// <summary>
        /// Stored in each display checkbox's Tag, so one shared CheckedChanged handler can tell
        /// which HistogramData flag to set.
        /// </summary>
        public enum displayItemID
        {
            ItemMean,
            ItemLimitLine,
            ItemGaussCurveReal,
            ItemSigmaReal,
            Item2SigmaReal,
            Item3SigmaReal,
            ItemGaussCurveIdeal,
            ItemSigmaIdeal,
            Item2SigmaIdeal,
            Item3SigmaIdeal
        }

        /// <summary>
        /// Tells ChangeHistogramData which control was edited, and so which setting to parse and
        /// write.
        /// </summary>
        public enum histogramControlID
        {
            XAxisMinimum,
            XAxisMaximum,
            XAxisCellWidth,
            XAxisNumofCells,
            Style,
            IdealSigma,
            IdealCenter
        }

        public HistogramControl()
        {
            this.m_ItemNumbers = null;
            this.m_CurrentItemIndex = 0;
            this.m_ContextMenuItemNo = 0;
            this.m_CellNameIndex = new Hashtable();
            // initialized stays false if any step below throws. In that case the finally block
            // disposes the partly built control instead of leaking its child controls.
            bool initialized = false;
            try
            {
                this.InitializeComponent();
                // Double buffering reduces flicker, because every scroll step repaints the whole
                // control.
                this.DoubleBuffered = true;
                // The chart reports clicks on its items back to this control through these two
                // handlers.
                this.statisticalAnalysisChartHistogram.ItemSelected += new ItemSelectionEventHandler(this.Chart_ItemSelected);
                this.statisticalAnalysisChartHistogram.RightClicked += new ItemSelectionEventHandler(this.Chart_RightClicked);
                // checkBoxDisplayItem_CheckedChanged unboxes Tag back to displayItemID, so every
                // display checkbox needs a tag here or its handler fails on the cast.
                this.checkBoxMean.Tag = displayItemID.ItemMean;
                this.checkBoxGaussReal.Tag = displayItemID.ItemGaussCurveReal;
                this.checkBoxLimitLine.Tag = displayItemID.ItemLimitLine;
                this.checkBoxSigmaReal.Tag = displayItemID.ItemSigmaReal;
                this.checkBox2SigmaReal.Tag = displayItemID.Item2SigmaReal;
                this.checkBox3SigmaReal.Tag = displayItemID.Item3SigmaReal;
                this.checkBoxGaussCurveIdeal.Tag = displayItemID.ItemGaussCurveIdeal;
                this.checkBoxSigmaIdeal.Tag = displayItemID.ItemSigmaIdeal;
                this.checkBox2SigmaIdeal.Tag = displayItemID.Item2SigmaIdeal;
                this.checkBox3SigmaIdeal.Tag = displayItemID.Item3SigmaIdeal;
                // These names are shown in the message ChangeHistogramData displays when an entry
                // is invalid.
                this.textBoxMinimum.Tag = "Minimum";
                this.textBoxMaximum.Tag = "Maximum";
                this.textBoxCellWidth.Tag = "Cell Width";
                this.textBoxNumofCells.Tag = "Num of Cells";
                this.textBoxIdealSigma.Tag = "Sigma";
                this.textBoxIdealCenter.Tag = "Center";
                // Keyed by column Name. Hashtable.Add throws on a duplicate key, so every column
                // needs a distinct name.
                this.m_CellNameIndex.Add(this.columnCellNo.Name, CICellNo.CellNo);
                this.m_CellNameIndex.Add(this.columnCount.Name, CICellNo.CellCount);
                this.m_CellNameIndex.Add(this.columnPercentage.Name, CICellNo.CellPercent);
                this.m_CellNameIndex.Add(this.columnPass.Name, CICellNo.CellPass);
                this.m_CellNameIndex.Add(this.columnStart.Name, CICellNo.CellStart);
                this.m_CellNameIndex.Add(this.columnEnd.Name, CICellNo.CellEnd);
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

        [Category("Histogram"), Description("Request test data")]
        public event RequestTestDataEventHandler RequestTestData
        {
            // MethodImplOptions.Synchronized runs the accessor under a lock on this instance.
            // Concurrent subscribers therefore cannot lose each other's delegates in the Combine
            // and Remove calls.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_RequestTestDataHandler = (RequestTestDataEventHandler) Delegate.Combine(this.m_RequestTestDataHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_RequestTestDataHandler = (RequestTestDataEventHandler) Delegate.Remove(this.m_RequestTestDataHandler, value);
            }
        }

        [Category("Histogram"), Description("Selection changed")]
        public event EventHandler SelectionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.m_SelectionChangedHandler = (EventHandler) Delegate.Combine(this.m_SelectionChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.m_SelectionChangedHandler = (EventHandler) Delegate.Remove(this.m_SelectionChangedHandler, value);
            }
        }

        /// <summary>
        /// Disposes the designer component container if one exists. Dispose calls it before
        /// disposing the base control.
        /// </summary>
        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Builds all child controls, lays them out and wires their handlers. On the left,
        /// splitContainerV puts the chart above a strip of setting panels: display items, X axis,
        /// style and ideal distribution. On the right, splitContainerH holds the cell grid above
        /// the test and data statistics. Both containers fix Panel2, so resizing the control
        /// changes only the chart area. The scroll bar docked on the right picks the item. Grid
        /// columns are added in CICellNo order, and the Percentage, Start and End columns show two
        /// decimals.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewColumn[] columns;
            object[] items;
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            this.splitContainerH = new SplitContainer();
            this.splitContainerV = new SplitContainer();
            this.statisticalAnalysisChartHistogram = new StatisticalAnalysisChart.StatisticalAnalysisChartHistogram();
            this.groupBoxIdealDistribution = new GroupBox();
            this.textBoxIdealSigma = new TextBox();
            this.textBoxIdealCenter = new TextBox();
            this.labelIdealSigma = new Label();
            this.labelIdealCenter = new Label();
            this.groupBoxStyle = new GroupBox();
            this.comboBoxStyle = new ComboBox();
            this.groupBoxXAxis = new GroupBox();
            this.labelOverflowValue = new Label();
            this.labelUnderflowValue = new Label();
            this.textBoxNumofCells = new TextBox();
            this.textBoxCellWidth = new TextBox();
            this.textBoxMaximum = new TextBox();
            this.textBoxMinimum = new TextBox();
            this.labelUnderflow = new Label();
            this.labelOverflow = new Label();
            this.labelCellWidth = new Label();
            this.labelNumofCells = new Label();
            this.labelMaximum = new Label();
            this.labelMinimum = new Label();
            this.groupBoxDisplayItem = new GroupBox();
            this.checkBox3SigmaIdeal = new CheckBox();
            this.checkBox2SigmaIdeal = new CheckBox();
            this.checkBoxSigmaIdeal = new CheckBox();
            this.checkBoxGaussCurveIdeal = new CheckBox();
            this.checkBox3SigmaReal = new CheckBox();
            this.checkBox2SigmaReal = new CheckBox();
            this.checkBoxSigmaReal = new CheckBox();
            this.checkBoxGaussReal = new CheckBox();
            this.checkBoxLimitLine = new CheckBox();
            this.checkBoxMean = new CheckBox();
            this.groupBoxTestStatistics = new GroupBox();
            this.labelFailRatio = new Label();
            this.labelPassRatio = new Label();
            this.labelUpperLimitValue = new Label();
            this.labelLowerLimitValue = new Label();
            this.labelFailValue = new Label();
            this.labelPassValue = new Label();
            this.labelFail = new Label();
            this.labelPass = new Label();
            this.labelUpperLimit = new Label();
            this.labelLowerLimit = new Label();
            this.groupBoxDataStatistics = new GroupBox();
            this.labelCpkValue = new Label();
            this.labelCpValue = new Label();
            this.labelMaxDataValue = new Label();
            this.labelMinDataValue = new Label();
            this.label3SigmaValue = new Label();
            this.label2SigmaValue = new Label();
            this.labelSigmaValue = new Label();
            this.labelMedianValue = new Label();
            this.labelMeanValue = new Label();
            this.labelSamplesValue = new Label();
            this.labelCpk = new Label();
            this.labelCp = new Label();
            this.labelMaxData = new Label();
            this.labelMinData = new Label();
            this.label3Sigma = new Label();
            this.label2Sigma = new Label();
            this.labelSigma = new Label();
            this.labelMedian = new Label();
            this.labelMean = new Label();
            this.labelSamples = new Label();
            this.groupBoxCellInformation = new GroupBox();
            this.dgvCellInformation = new DataGridViewDB();
            this.columnCellNo = new DataGridViewTextBoxColumn();
            this.columnCount = new DataGridViewTextBoxColumn();
            this.columnPercentage = new DataGridViewTextBoxColumn();
            this.columnPass = new DataGridViewTextBoxColumn();
            this.columnStart = new DataGridViewTextBoxColumn();
            this.columnEnd = new DataGridViewTextBoxColumn();
            this.vScrollBar = new VScrollBar();
            this.splitContainerH.Panel1.SuspendLayout();
            this.splitContainerH.Panel2.SuspendLayout();
            this.splitContainerH.SuspendLayout();
            this.splitContainerV.Panel1.SuspendLayout();
            this.splitContainerV.Panel2.SuspendLayout();
            this.splitContainerV.SuspendLayout();
            this.groupBoxIdealDistribution.SuspendLayout();
            this.groupBoxStyle.SuspendLayout();
            this.groupBoxXAxis.SuspendLayout();
            this.groupBoxDisplayItem.SuspendLayout();
            this.groupBoxTestStatistics.SuspendLayout();
            this.groupBoxDataStatistics.SuspendLayout();
            this.groupBoxCellInformation.SuspendLayout();
            ((ISupportInitialize) this.dgvCellInformation).BeginInit();
            base.SuspendLayout();
            this.splitContainerH.Dock = DockStyle.Fill;
            this.splitContainerH.FixedPanel = FixedPanel.Panel2;
            this.splitContainerH.Location = new Point(0, 0);
            this.splitContainerH.Name = "splitContainerH";
            this.splitContainerH.Panel1.Controls.Add(this.splitContainerV);
            this.splitContainerH.Panel2.Controls.Add(this.groupBoxTestStatistics);
            this.splitContainerH.Panel2.Controls.Add(this.groupBoxDataStatistics);
            this.splitContainerH.Panel2.Controls.Add(this.groupBoxCellInformation);
            this.splitContainerH.Size = new Size(670, 800);
            this.splitContainerH.SplitterDistance = 0x1e7;
            this.splitContainerH.TabIndex = 0;
            this.splitContainerV.Dock = DockStyle.Fill;
            this.splitContainerV.FixedPanel = FixedPanel.Panel2;
            this.splitContainerV.Location = new Point(0, 0);
            this.splitContainerV.Name = "splitContainerV";
            this.splitContainerV.Orientation = Orientation.Horizontal;
            this.splitContainerV.Panel1.Controls.Add(this.statisticalAnalysisChartHistogram);
            this.splitContainerV.Panel2.Controls.Add(this.groupBoxIdealDistribution);
            this.splitContainerV.Panel2.Controls.Add(this.groupBoxStyle);
            this.splitContainerV.Panel2.Controls.Add(this.groupBoxXAxis);
            this.splitContainerV.Panel2.Controls.Add(this.groupBoxDisplayItem);
            this.splitContainerV.Size = new Size(0x1e7, 800);
            this.splitContainerV.SplitterDistance = 0x214;
            this.splitContainerV.TabIndex = 0;
            this.statisticalAnalysisChartHistogram.BackColor = Color.Black;
            this.statisticalAnalysisChartHistogram.Dock = DockStyle.Fill;
            this.statisticalAnalysisChartHistogram.Location = new Point(0, 0);
            this.statisticalAnalysisChartHistogram.Name = "statisticalAnalysisChartHistogram";
            this.statisticalAnalysisChartHistogram.Size = new Size(0x1e7, 0x214);
            this.statisticalAnalysisChartHistogram.TabIndex = 0;
            this.groupBoxIdealDistribution.Controls.Add(this.textBoxIdealSigma);
            this.groupBoxIdealDistribution.Controls.Add(this.textBoxIdealCenter);
            this.groupBoxIdealDistribution.Controls.Add(this.labelIdealSigma);
            this.groupBoxIdealDistribution.Controls.Add(this.labelIdealCenter);
            this.groupBoxIdealDistribution.Location = new Point(0x155, 0x3b);
            this.groupBoxIdealDistribution.Name = "groupBoxIdealDistribution";
            this.groupBoxIdealDistribution.Size = new Size(0x8f, 0xb6);
            this.groupBoxIdealDistribution.TabIndex = 7;
            this.groupBoxIdealDistribution.TabStop = false;
            this.groupBoxIdealDistribution.Text = "Ideal Distribution";
            this.textBoxIdealSigma.Location = new Point(0x36, 0x2b);
            this.textBoxIdealSigma.Name = "textBoxIdealSigma";
            this.textBoxIdealSigma.Size = new Size(80, 0x13);
            this.textBoxIdealSigma.TabIndex = 11;
            this.textBoxIdealSigma.Leave += new EventHandler(this.textBoxIdealSigma_Leave);
            this.textBoxIdealSigma.KeyPress += new KeyPressEventHandler(this.textBoxIdealSigma_KeyPress);
            this.textBoxIdealCenter.Location = new Point(0x36, 0x12);
            this.textBoxIdealCenter.Name = "textBoxIdealCenter";
            this.textBoxIdealCenter.Size = new Size(80, 0x13);
            this.textBoxIdealCenter.TabIndex = 10;
            this.textBoxIdealCenter.Leave += new EventHandler(this.textBoxIdealCenter_Leave);
            this.textBoxIdealCenter.KeyPress += new KeyPressEventHandler(this.textBoxIdealCenter_KeyPress);
            this.labelIdealSigma.AutoSize = true;
            this.labelIdealSigma.Location = new Point(9, 0x2e);
            this.labelIdealSigma.Name = "labelIdealSigma";
            this.labelIdealSigma.Size = new Size(0x24, 12);
            this.labelIdealSigma.TabIndex = 9;
            this.labelIdealSigma.Text = "Sigma";
            this.labelIdealCenter.AutoSize = true;
            this.labelIdealCenter.Location = new Point(9, 0x15);
            this.labelIdealCenter.Name = "labelIdealCenter";
            this.labelIdealCenter.Size = new Size(0x27, 12);
            this.labelIdealCenter.TabIndex = 8;
            this.labelIdealCenter.Text = "Center";
            this.groupBoxStyle.Controls.Add(this.comboBoxStyle);
            this.groupBoxStyle.Location = new Point(0x155, 3);
            this.groupBoxStyle.Name = "groupBoxStyle";
            this.groupBoxStyle.Size = new Size(0x8f, 50);
            this.groupBoxStyle.TabIndex = 6;
            this.groupBoxStyle.TabStop = false;
            this.groupBoxStyle.Text = "Style";
            this.comboBoxStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxStyle.FormattingEnabled = true;
            items = new object[] { "Total", "Total(Stacking)", "Each DUT" };
            this.comboBoxStyle.Items.AddRange(items);
            this.comboBoxStyle.Location = new Point(6, 0x12);
            this.comboBoxStyle.Name = "comboBoxStyle";
            this.comboBoxStyle.Size = new Size(0x80, 20);
            this.comboBoxStyle.TabIndex = 0;
            this.comboBoxStyle.SelectionChangeCommitted += new EventHandler(this.comboBoxStyle_SelectionChangeCommitted);
            this.groupBoxXAxis.Controls.Add(this.labelOverflowValue);
            this.groupBoxXAxis.Controls.Add(this.labelUnderflowValue);
            this.groupBoxXAxis.Controls.Add(this.textBoxNumofCells);
            this.groupBoxXAxis.Controls.Add(this.textBoxCellWidth);
            this.groupBoxXAxis.Controls.Add(this.textBoxMaximum);
            this.groupBoxXAxis.Controls.Add(this.textBoxMinimum);
            this.groupBoxXAxis.Controls.Add(this.labelUnderflow);
            this.groupBoxXAxis.Controls.Add(this.labelOverflow);
            this.groupBoxXAxis.Controls.Add(this.labelCellWidth);
            this.groupBoxXAxis.Controls.Add(this.labelNumofCells);
            this.groupBoxXAxis.Controls.Add(this.labelMaximum);
            this.groupBoxXAxis.Controls.Add(this.labelMinimum);
            this.groupBoxXAxis.Location = new Point(0xa4, 3);
            this.groupBoxXAxis.Name = "groupBoxXAxis";
            this.groupBoxXAxis.Size = new Size(0xab, 0xee);
            this.groupBoxXAxis.TabIndex = 5;
            this.groupBoxXAxis.TabStop = false;
            this.groupBoxXAxis.Text = "X Axis";
            this.labelOverflowValue.AutoSize = true;
            this.labelOverflowValue.Location = new Point(0x52, 140);
            this.labelOverflowValue.Name = "labelOverflowValue";
            this.labelOverflowValue.Size = new Size(0x1d, 12);
            this.labelOverflowValue.TabIndex = 11;
            this.labelOverflowValue.Text = "----";
            this.labelUnderflowValue.AutoSize = true;
            this.labelUnderflowValue.Location = new Point(0x52, 0x73);
            this.labelUnderflowValue.Name = "labelUnderflowValue";
            this.labelUnderflowValue.Size = new Size(0x1d, 12);
            this.labelUnderflowValue.TabIndex = 9;
            this.labelUnderflowValue.Text = "----";
            this.textBoxNumofCells.Location = new Point(0x54, 0x3e);
            this.textBoxNumofCells.Name = "textBoxNumofCells";
            this.textBoxNumofCells.Size = new Size(80, 0x13);
            this.textBoxNumofCells.TabIndex = 2;
            this.textBoxNumofCells.Leave += new EventHandler(this.textBoxNumofCells_Leave);
            this.textBoxNumofCells.KeyPress += new KeyPressEventHandler(this.textBoxNumofCells_KeyPress);
            this.textBoxCellWidth.Location = new Point(0x54, 0x57);
            this.textBoxCellWidth.Name = "textBoxCellWidth";
            this.textBoxCellWidth.Size = new Size(80, 0x13);
            this.textBoxCellWidth.TabIndex = 3;
            this.textBoxCellWidth.Leave += new EventHandler(this.textBoxCellWidth_Leave);
            this.textBoxCellWidth.KeyPress += new KeyPressEventHandler(this.textBoxCellWidth_KeyPress);
            this.textBoxMaximum.Location = new Point(0x54, 0x25);
            this.textBoxMaximum.Name = "textBoxMaximum";
            this.textBoxMaximum.Size = new Size(80, 0x13);
            this.textBoxMaximum.TabIndex = 1;
            this.textBoxMaximum.Leave += new EventHandler(this.textBoxMaximum_Leave);
            this.textBoxMaximum.KeyPress += new KeyPressEventHandler(this.textBoxMaximum_KeyPress);
            this.textBoxMinimum.Location = new Point(0x54, 12);
            this.textBoxMinimum.Name = "textBoxMinimum";
            this.textBoxMinimum.Size = new Size(80, 0x13);
            this.textBoxMinimum.TabIndex = 0;
            this.textBoxMinimum.Leave += new EventHandler(this.textBoxMinimum_Leave);
            this.textBoxMinimum.KeyPress += new KeyPressEventHandler(this.textBoxMinimum_KeyPress);
            this.labelUnderflow.AutoSize = true;
            this.labelUnderflow.Location = new Point(6, 0x73);
            this.labelUnderflow.Name = "labelUnderflow";
            this.labelUnderflow.Size = new Size(0x38, 12);
            this.labelUnderflow.TabIndex = 8;
            this.labelUnderflow.Text = "Underflow";
            this.labelOverflow.AutoSize = true;
            this.labelOverflow.Location = new Point(6, 140);
            this.labelOverflow.Name = "labelOverflow";
            this.labelOverflow.Size = new Size(50, 12);
            this.labelOverflow.TabIndex = 10;
            this.labelOverflow.Text = "Overflow";
            this.labelCellWidth.AutoSize = true;
            this.labelCellWidth.Location = new Point(6, 90);
            this.labelCellWidth.Name = "labelCellWidth";
            this.labelCellWidth.Size = new Size(0x39, 12);
            this.labelCellWidth.TabIndex = 7;
            this.labelCellWidth.Text = "Cell Width";
            this.labelNumofCells.AutoSize = true;
            this.labelNumofCells.Location = new Point(6, 0x41);
            this.labelNumofCells.Name = "labelNumofCells";
            this.labelNumofCells.Size = new Size(0x48, 12);
            this.labelNumofCells.TabIndex = 6;
            this.labelNumofCells.Text = "Num of Cells";
            this.labelMaximum.AutoSize = true;
            this.labelMaximum.Location = new Point(6, 40);
            this.labelMaximum.Name = "labelMaximum";
            this.labelMaximum.Size = new Size(0x35, 12);
            this.labelMaximum.TabIndex = 5;
            this.labelMaximum.Text = "Maximum";
            this.labelMinimum.AutoSize = true;
            this.labelMinimum.Location = new Point(6, 15);
            this.labelMinimum.Name = "labelMinimum";
            this.labelMinimum.Size = new Size(50, 12);
            this.labelMinimum.TabIndex = 4;
            this.labelMinimum.Text = "Minimum";
            this.groupBoxDisplayItem.Controls.Add(this.checkBox3SigmaIdeal);
            this.groupBoxDisplayItem.Controls.Add(this.checkBox2SigmaIdeal);
            this.groupBoxDisplayItem.Controls.Add(this.checkBoxSigmaIdeal);
            this.groupBoxDisplayItem.Controls.Add(this.checkBoxGaussCurveIdeal);
            this.groupBoxDisplayItem.Controls.Add(this.checkBox3SigmaReal);
            this.groupBoxDisplayItem.Controls.Add(this.checkBox2SigmaReal);
            this.groupBoxDisplayItem.Controls.Add(this.checkBoxSigmaReal);
            this.groupBoxDisplayItem.Controls.Add(this.checkBoxGaussReal);
            this.groupBoxDisplayItem.Controls.Add(this.checkBoxLimitLine);
            this.groupBoxDisplayItem.Controls.Add(this.checkBoxMean);
            this.groupBoxDisplayItem.Location = new Point(3, 3);
            this.groupBoxDisplayItem.Name = "groupBoxDisplayItem";
            this.groupBoxDisplayItem.Size = new Size(0x9b, 0xee);
            this.groupBoxDisplayItem.TabIndex = 4;
            this.groupBoxDisplayItem.TabStop = false;
            this.groupBoxDisplayItem.Text = "Display Item";
            this.checkBox3SigmaIdeal.AutoSize = true;
            this.checkBox3SigmaIdeal.Location = new Point(6, 0xd8);
            this.checkBox3SigmaIdeal.Name = "checkBox3SigmaIdeal";
            this.checkBox3SigmaIdeal.Size = new Size(0x61, 0x10);
            this.checkBox3SigmaIdeal.TabIndex = 9;
            this.checkBox3SigmaIdeal.Text = "3 Sigma(Ideal)";
            this.checkBox3SigmaIdeal.UseVisualStyleBackColor = true;
            this.checkBox3SigmaIdeal.CheckedChanged += new EventHandler(this.checkBoxDisplayItem_CheckedChanged);
            this.checkBox2SigmaIdeal.AutoSize = true;
            this.checkBox2SigmaIdeal.Location = new Point(6, 0xc2);
            this.checkBox2SigmaIdeal.Name = "checkBox2SigmaIdeal";
            this.checkBox2SigmaIdeal.Size = new Size(0x61, 0x10);
            this.checkBox2SigmaIdeal.TabIndex = 8;
            this.checkBox2SigmaIdeal.Text = "2 Sigma(Ideal)";
            this.checkBox2SigmaIdeal.UseVisualStyleBackColor = true;
            this.checkBox2SigmaIdeal.CheckedChanged += new EventHandler(this.checkBoxDisplayItem_CheckedChanged);
            this.checkBoxSigmaIdeal.AutoSize = true;
            this.checkBoxSigmaIdeal.Location = new Point(6, 0xac);
            this.checkBoxSigmaIdeal.Name = "checkBoxSigmaIdeal";
            this.checkBoxSigmaIdeal.Size = new Size(0x57, 0x10);
            this.checkBoxSigmaIdeal.TabIndex = 7;
            this.checkBoxSigmaIdeal.Text = "Sigma(Ideal)";
            this.checkBoxSigmaIdeal.UseVisualStyleBackColor = true;
            this.checkBoxSigmaIdeal.CheckedChanged += new EventHandler(this.checkBoxDisplayItem_CheckedChanged);
            this.checkBoxGaussCurveIdeal.AutoSize = true;
            this.checkBoxGaussCurveIdeal.Location = new Point(6, 150);
            this.checkBoxGaussCurveIdeal.Name = "checkBoxGaussCurveIdeal";
            this.checkBoxGaussCurveIdeal.Size = new Size(0x7a, 0x10);
            this.checkBoxGaussCurveIdeal.TabIndex = 6;
            this.checkBoxGaussCurveIdeal.Text = "Gauss Curve(Ideal)";
            this.checkBoxGaussCurveIdeal.UseVisualStyleBackColor = true;
            this.checkBoxGaussCurveIdeal.CheckedChanged += new EventHandler(this.checkBoxDisplayItem_CheckedChanged);
            this.checkBox3SigmaReal.AutoSize = true;
            this.checkBox3SigmaReal.Location = new Point(6, 0x80);
            this.checkBox3SigmaReal.Name = "checkBox3SigmaReal";
            this.checkBox3SigmaReal.Size = new Size(0x60, 0x10);
            this.checkBox3SigmaReal.TabIndex = 5;
            this.checkBox3SigmaReal.Text = "3 Sigma(Real)";
            this.checkBox3SigmaReal.UseVisualStyleBackColor = true;
            this.checkBox3SigmaReal.CheckedChanged += new EventHandler(this.checkBoxDisplayItem_CheckedChanged);
            this.checkBox2SigmaReal.AutoSize = true;
            this.checkBox2SigmaReal.Location = new Point(6, 0x6a);
            this.checkBox2SigmaReal.Name = "checkBox2SigmaReal";
            this.checkBox2SigmaReal.Size = new Size(0x60, 0x10);
            this.checkBox2SigmaReal.TabIndex = 4;
            this.checkBox2SigmaReal.Text = "2 Sigma(Real)";
            this.checkBox2SigmaReal.UseVisualStyleBackColor = true;
            this.checkBox2SigmaReal.CheckedChanged += new EventHandler(this.checkBoxDisplayItem_CheckedChanged);
            this.checkBoxSigmaReal.AutoSize = true;
            this.checkBoxSigmaReal.Location = new Point(6, 0x54);
            this.checkBoxSigmaReal.Name = "checkBoxSigmaReal";
            this.checkBoxSigmaReal.Size = new Size(0x56, 0x10);
            this.checkBoxSigmaReal.TabIndex = 3;
            this.checkBoxSigmaReal.Text = "Sigma(Real)";
            this.checkBoxSigmaReal.UseVisualStyleBackColor = true;
            this.checkBoxSigmaReal.CheckedChanged += new EventHandler(this.checkBoxDisplayItem_CheckedChanged);
            this.checkBoxGaussReal.AutoSize = true;
            this.checkBoxGaussReal.Location = new Point(6, 0x3e);
            this.checkBoxGaussReal.Name = "checkBoxGaussReal";
            this.checkBoxGaussReal.Size = new Size(0x79, 0x10);
            this.checkBoxGaussReal.TabIndex = 2;
            this.checkBoxGaussReal.Text = "Gauss Curve(Real)";
            this.checkBoxGaussReal.UseVisualStyleBackColor = true;
            this.checkBoxGaussReal.CheckedChanged += new EventHandler(this.checkBoxDisplayItem_CheckedChanged);
            this.checkBoxLimitLine.AutoSize = true;
            this.checkBoxLimitLine.Location = new Point(6, 40);
            this.checkBoxLimitLine.Name = "checkBoxLimitLine";
            this.checkBoxLimitLine.Size = new Size(0x4a, 0x10);
            this.checkBoxLimitLine.TabIndex = 1;
            this.checkBoxLimitLine.Text = "Limit Line";
            this.checkBoxLimitLine.UseVisualStyleBackColor = true;
            this.checkBoxLimitLine.CheckedChanged += new EventHandler(this.checkBoxDisplayItem_CheckedChanged);
            this.checkBoxMean.AutoSize = true;
            this.checkBoxMean.Location = new Point(6, 0x12);
            this.checkBoxMean.Name = "checkBoxMean";
            this.checkBoxMean.Size = new Size(0x33, 0x10);
            this.checkBoxMean.TabIndex = 0;
            this.checkBoxMean.Text = "Mean";
            this.checkBoxMean.UseVisualStyleBackColor = true;
            this.checkBoxMean.CheckedChanged += new EventHandler(this.checkBoxDisplayItem_CheckedChanged);
            this.groupBoxTestStatistics.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxTestStatistics.Controls.Add(this.labelFailRatio);
            this.groupBoxTestStatistics.Controls.Add(this.labelPassRatio);
            this.groupBoxTestStatistics.Controls.Add(this.labelUpperLimitValue);
            this.groupBoxTestStatistics.Controls.Add(this.labelLowerLimitValue);
            this.groupBoxTestStatistics.Controls.Add(this.labelFailValue);
            this.groupBoxTestStatistics.Controls.Add(this.labelPassValue);
            this.groupBoxTestStatistics.Controls.Add(this.labelFail);
            this.groupBoxTestStatistics.Controls.Add(this.labelPass);
            this.groupBoxTestStatistics.Controls.Add(this.labelUpperLimit);
            this.groupBoxTestStatistics.Controls.Add(this.labelLowerLimit);
            this.groupBoxTestStatistics.Location = new Point(3, 0x1ba);
            this.groupBoxTestStatistics.Name = "groupBoxTestStatistics";
            this.groupBoxTestStatistics.Size = new Size(0x9d, 110);
            this.groupBoxTestStatistics.TabIndex = 2;
            this.groupBoxTestStatistics.TabStop = false;
            this.groupBoxTestStatistics.Text = "Test Statistics";
            this.labelFailRatio.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelFailRatio.Location = new Point(0x58, 0x54);
            this.labelFailRatio.Name = "labelFailRatio";
            this.labelFailRatio.Size = new Size(0x3f, 12);
            this.labelFailRatio.TabIndex = 9;
            this.labelFailRatio.Text = "----";
            this.labelPassRatio.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelPassRatio.Location = new Point(0x58, 0x3e);
            this.labelPassRatio.Name = "labelPassRatio";
            this.labelPassRatio.Size = new Size(0x3f, 12);
            this.labelPassRatio.TabIndex = 8;
            this.labelPassRatio.Text = "----";
            this.labelUpperLimitValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelUpperLimitValue.Location = new Point(0x4c, 40);
            this.labelUpperLimitValue.Name = "labelUpperLimitValue";
            this.labelUpperLimitValue.Size = new Size(0x4b, 12);
            this.labelUpperLimitValue.TabIndex = 5;
            this.labelUpperLimitValue.Text = "----";
            this.labelLowerLimitValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelLowerLimitValue.Location = new Point(0x4c, 0x12);
            this.labelLowerLimitValue.Name = "labelLowerLimitValue";
            this.labelLowerLimitValue.Size = new Size(0x4b, 12);
            this.labelLowerLimitValue.TabIndex = 4;
            this.labelLowerLimitValue.Text = "----";
            this.labelFailValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelFailValue.Location = new Point(0x27, 0x54);
            this.labelFailValue.Name = "labelFailValue";
            this.labelFailValue.Size = new Size(0x70, 12);
            this.labelFailValue.TabIndex = 7;
            this.labelFailValue.Text = "----";
            this.labelPassValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelPassValue.Location = new Point(0x27, 0x3e);
            this.labelPassValue.Name = "labelPassValue";
            this.labelPassValue.Size = new Size(0x70, 12);
            this.labelPassValue.TabIndex = 6;
            this.labelPassValue.Text = "----";
            this.labelFail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelFail.Location = new Point(6, 0x54);
            this.labelFail.Name = "labelFail";
            this.labelFail.Size = new Size(0x91, 12);
            this.labelFail.TabIndex = 3;
            this.labelFail.Text = "Fail";
            this.labelPass.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelPass.Location = new Point(6, 0x3e);
            this.labelPass.Name = "labelPass";
            this.labelPass.Size = new Size(0x91, 12);
            this.labelPass.TabIndex = 2;
            this.labelPass.Text = "Pass";
            this.labelUpperLimit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelUpperLimit.Location = new Point(6, 40);
            this.labelUpperLimit.Name = "labelUpperLimit";
            this.labelUpperLimit.Size = new Size(0x91, 12);
            this.labelUpperLimit.TabIndex = 1;
            this.labelUpperLimit.Text = "Upper Limit";
            this.labelLowerLimit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelLowerLimit.Location = new Point(6, 0x12);
            this.labelLowerLimit.Name = "labelLowerLimit";
            this.labelLowerLimit.Size = new Size(0x91, 12);
            this.labelLowerLimit.TabIndex = 0;
            this.labelLowerLimit.Text = "Lower Limit";
            this.groupBoxDataStatistics.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxDataStatistics.Controls.Add(this.labelCpkValue);
            this.groupBoxDataStatistics.Controls.Add(this.labelCpValue);
            this.groupBoxDataStatistics.Controls.Add(this.labelMaxDataValue);
            this.groupBoxDataStatistics.Controls.Add(this.labelMinDataValue);
            this.groupBoxDataStatistics.Controls.Add(this.label3SigmaValue);
            this.groupBoxDataStatistics.Controls.Add(this.label2SigmaValue);
            this.groupBoxDataStatistics.Controls.Add(this.labelSigmaValue);
            this.groupBoxDataStatistics.Controls.Add(this.labelMedianValue);
            this.groupBoxDataStatistics.Controls.Add(this.labelMeanValue);
            this.groupBoxDataStatistics.Controls.Add(this.labelSamplesValue);
            this.groupBoxDataStatistics.Controls.Add(this.labelCpk);
            this.groupBoxDataStatistics.Controls.Add(this.labelCp);
            this.groupBoxDataStatistics.Controls.Add(this.labelMaxData);
            this.groupBoxDataStatistics.Controls.Add(this.labelMinData);
            this.groupBoxDataStatistics.Controls.Add(this.label3Sigma);
            this.groupBoxDataStatistics.Controls.Add(this.label2Sigma);
            this.groupBoxDataStatistics.Controls.Add(this.labelSigma);
            this.groupBoxDataStatistics.Controls.Add(this.labelMedian);
            this.groupBoxDataStatistics.Controls.Add(this.labelMean);
            this.groupBoxDataStatistics.Controls.Add(this.labelSamples);
            this.groupBoxDataStatistics.Location = new Point(3, 0x22f);
            this.groupBoxDataStatistics.Name = "groupBoxDataStatistics";
            this.groupBoxDataStatistics.Size = new Size(0x9d, 0xee);
            this.groupBoxDataStatistics.TabIndex = 1;
            this.groupBoxDataStatistics.TabStop = false;
            this.groupBoxDataStatistics.Text = "Data Statistics";
            this.labelCpkValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelCpkValue.Location = new Point(0x4c, 0xd8);
            this.labelCpkValue.Name = "labelCpkValue";
            this.labelCpkValue.Size = new Size(0x4b, 12);
            this.labelCpkValue.TabIndex = 0x19;
            this.labelCpkValue.Text = "----";
            this.labelCpValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelCpValue.Location = new Point(0x4c, 0xc2);
            this.labelCpValue.Name = "labelCpValue";
            this.labelCpValue.Size = new Size(0x4b, 12);
            this.labelCpValue.TabIndex = 0x18;
            this.labelCpValue.Text = "----";
            this.labelMaxDataValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelMaxDataValue.Location = new Point(0x4c, 0xac);
            this.labelMaxDataValue.Name = "labelMaxDataValue";
            this.labelMaxDataValue.Size = new Size(0x4b, 12);
            this.labelMaxDataValue.TabIndex = 0x15;
            this.labelMaxDataValue.Text = "----";
            this.labelMinDataValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelMinDataValue.Location = new Point(0x4c, 150);
            this.labelMinDataValue.Name = "labelMinDataValue";
            this.labelMinDataValue.Size = new Size(0x4b, 12);
            this.labelMinDataValue.TabIndex = 20;
            this.labelMinDataValue.Text = "----";
            this.label3SigmaValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label3SigmaValue.Location = new Point(0x4c, 0x80);
            this.label3SigmaValue.Name = "label3SigmaValue";
            this.label3SigmaValue.Size = new Size(0x4b, 12);
            this.label3SigmaValue.TabIndex = 0x11;
            this.label3SigmaValue.Text = "----";
            this.label2SigmaValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label2SigmaValue.Location = new Point(0x4c, 0x6a);
            this.label2SigmaValue.Name = "label2SigmaValue";
            this.label2SigmaValue.Size = new Size(0x4b, 12);
            this.label2SigmaValue.TabIndex = 0x10;
            this.label2SigmaValue.Text = "----";
            this.labelSigmaValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelSigmaValue.Location = new Point(0x4c, 0x54);
            this.labelSigmaValue.Name = "labelSigmaValue";
            this.labelSigmaValue.Size = new Size(0x4b, 12);
            this.labelSigmaValue.TabIndex = 13;
            this.labelSigmaValue.Text = "----";
            this.labelMedianValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelMedianValue.Location = new Point(0x4c, 0x3e);
            this.labelMedianValue.Name = "labelMedianValue";
            this.labelMedianValue.Size = new Size(0x4b, 12);
            this.labelMedianValue.TabIndex = 12;
            this.labelMedianValue.Text = "----";
            this.labelMeanValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelMeanValue.Location = new Point(0x4c, 40);
            this.labelMeanValue.Name = "labelMeanValue";
            this.labelMeanValue.Size = new Size(0x4b, 12);
            this.labelMeanValue.TabIndex = 9;
            this.labelMeanValue.Text = "----";
            this.labelSamplesValue.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelSamplesValue.Location = new Point(0x4c, 0x12);
            this.labelSamplesValue.Name = "labelSamplesValue";
            this.labelSamplesValue.Size = new Size(0x4b, 12);
            this.labelSamplesValue.TabIndex = 8;
            this.labelSamplesValue.Text = "----";
            this.labelCpk.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelCpk.Location = new Point(6, 0xd8);
            this.labelCpk.Name = "labelCpk";
            this.labelCpk.Size = new Size(0x91, 12);
            this.labelCpk.TabIndex = 0x17;
            this.labelCpk.Text = "Cpk";
            this.labelCp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelCp.Location = new Point(6, 0xc2);
            this.labelCp.Name = "labelCp";
            this.labelCp.Size = new Size(0x91, 12);
            this.labelCp.TabIndex = 0x16;
            this.labelCp.Text = "Cp";
            this.labelMaxData.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelMaxData.Location = new Point(6, 0xac);
            this.labelMaxData.Name = "labelMaxData";
            this.labelMaxData.Size = new Size(0x91, 12);
            this.labelMaxData.TabIndex = 0x13;
            this.labelMaxData.Text = "Max Data";
            this.labelMinData.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelMinData.Location = new Point(6, 150);
            this.labelMinData.Name = "labelMinData";
            this.labelMinData.Size = new Size(0x91, 12);
            this.labelMinData.TabIndex = 0x12;
            this.labelMinData.Text = "Min Data";
            this.label3Sigma.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label3Sigma.Location = new Point(6, 0x80);
            this.label3Sigma.Name = "label3Sigma";
            this.label3Sigma.Size = new Size(0x91, 12);
            this.label3Sigma.TabIndex = 15;
            this.label3Sigma.Text = "3 Sigma";
            this.label2Sigma.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label2Sigma.Location = new Point(6, 0x6a);
            this.label2Sigma.Name = "label2Sigma";
            this.label2Sigma.Size = new Size(0x91, 12);
            this.label2Sigma.TabIndex = 14;
            this.label2Sigma.Text = "2 Sigma";
            this.labelSigma.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelSigma.Location = new Point(6, 0x54);
            this.labelSigma.Name = "labelSigma";
            this.labelSigma.Size = new Size(0x91, 12);
            this.labelSigma.TabIndex = 11;
            this.labelSigma.Text = "Sigma";
            this.labelMedian.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelMedian.Location = new Point(6, 0x3e);
            this.labelMedian.Name = "labelMedian";
            this.labelMedian.Size = new Size(0x91, 12);
            this.labelMedian.TabIndex = 10;
            this.labelMedian.Text = "Median";
            this.labelMean.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelMean.Location = new Point(6, 40);
            this.labelMean.Name = "labelMean";
            this.labelMean.Size = new Size(0x91, 12);
            this.labelMean.TabIndex = 7;
            this.labelMean.Text = "Mean";
            this.labelSamples.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.labelSamples.Location = new Point(6, 0x12);
            this.labelSamples.Name = "labelSamples";
            this.labelSamples.Size = new Size(0x91, 12);
            this.labelSamples.TabIndex = 6;
            this.labelSamples.Text = "Samples";
            this.groupBoxCellInformation.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            this.groupBoxCellInformation.Controls.Add(this.dgvCellInformation);
            this.groupBoxCellInformation.Location = new Point(3, 3);
            this.groupBoxCellInformation.Name = "groupBoxCellInformation";
            this.groupBoxCellInformation.Size = new Size(0x9d, 0x1b1);
            this.groupBoxCellInformation.TabIndex = 0;
            this.groupBoxCellInformation.TabStop = false;
            this.groupBoxCellInformation.Text = "Cell Information";
            this.dgvCellInformation.AllowUserToAddRows = false;
            this.dgvCellInformation.AllowUserToDeleteRows = false;
            this.dgvCellInformation.AllowUserToResizeRows = false;
            this.dgvCellInformation.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            columns = new DataGridViewColumn[] { this.columnCellNo, this.columnCount, this.columnPercentage, this.columnPass, this.columnStart, this.columnEnd };
            this.dgvCellInformation.Columns.AddRange(columns);
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dgvCellInformation.DefaultCellStyle = defaultCellStyle;
            this.dgvCellInformation.Dock = DockStyle.Fill;
            this.dgvCellInformation.Location = new Point(3, 15);
            this.dgvCellInformation.MultiSelect = false;
            this.dgvCellInformation.Name = "dgvCellInformation";
            this.dgvCellInformation.ReadOnly = true;
            this.dgvCellInformation.RowHeadersVisible = false;
            this.dgvCellInformation.RowTemplate.Height = 0x15;
            this.dgvCellInformation.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCellInformation.Size = new Size(0x97, 0x19f);
            this.dgvCellInformation.TabIndex = 0;
            this.dgvCellInformation.SortCompare += new DataGridViewSortCompareEventHandler(this.dgvCellInformation_SortCompare);
            style3.BackColor = SystemColors.Control;
            style3.ForeColor = SystemColors.WindowText;
            this.columnCellNo.DefaultCellStyle = style3;
            this.columnCellNo.HeaderText = "No.";
            this.columnCellNo.Name = "columnCellNo";
            this.columnCellNo.ReadOnly = true;
            this.columnCellNo.Width = 30;
            this.columnCount.HeaderText = "Count";
            this.columnCount.Name = "columnCount";
            this.columnCount.ReadOnly = true;
            this.columnCount.Width = 50;
            style2.Format = "F2";
            this.columnPercentage.DefaultCellStyle = style2;
            this.columnPercentage.HeaderText = "%";
            this.columnPercentage.Name = "columnPercentage";
            this.columnPercentage.ReadOnly = true;
            this.columnPercentage.Width = 70;
            this.columnPass.HeaderText = "Pass";
            this.columnPass.Name = "columnPass";
            this.columnPass.ReadOnly = true;
            this.columnPass.Width = 50;
            style5.Format = "F2";
            this.columnStart.DefaultCellStyle = style5;
            this.columnStart.HeaderText = "Start";
            this.columnStart.Name = "columnStart";
            this.columnStart.ReadOnly = true;
            this.columnStart.Width = 70;
            style4.Format = "F2";
            this.columnEnd.DefaultCellStyle = style4;
            this.columnEnd.HeaderText = "End";
            this.columnEnd.Name = "columnEnd";
            this.columnEnd.ReadOnly = true;
            this.columnEnd.Width = 70;
            this.vScrollBar.Dock = DockStyle.Right;
            this.vScrollBar.Location = new Point(0x28e, 0);
            this.vScrollBar.Name = "vScrollBar";
            this.vScrollBar.Size = new Size(0x10, 800);
            this.vScrollBar.TabIndex = 1;
            this.vScrollBar.ValueChanged += new EventHandler(this.vScrollBar_ValueChanged);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.vScrollBar);
            base.Controls.Add(this.splitContainerH);
            base.Name = "HistogramControl";
            base.Size = new Size(670, 800);
            base.Load += new EventHandler(this.HistogramControl_Load);
            this.splitContainerH.Panel1.ResumeLayout(false);
            this.splitContainerH.Panel2.ResumeLayout(false);
            this.splitContainerH.ResumeLayout(false);
            this.splitContainerV.Panel1.ResumeLayout(false);
            this.splitContainerV.Panel2.ResumeLayout(false);
            this.splitContainerV.ResumeLayout(false);
            this.groupBoxIdealDistribution.ResumeLayout(false);
            this.groupBoxIdealDistribution.PerformLayout();
            this.groupBoxStyle.ResumeLayout(false);
            this.groupBoxXAxis.ResumeLayout(false);
            this.groupBoxXAxis.PerformLayout();
            this.groupBoxDisplayItem.ResumeLayout(false);
            this.groupBoxDisplayItem.PerformLayout();
            this.groupBoxTestStatistics.ResumeLayout(false);
            this.groupBoxDataStatistics.ResumeLayout(false);
            this.groupBoxCellInformation.ResumeLayout(false);
            ((ISupportInitialize) this.dgvCellInformation).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Returns the number of the item on screen, or int.MinValue when no item list is set.
        /// checkBoxDisplayItem_CheckedChanged uses the same sentinel and treats any negative number
        /// as no item.
        /// </summary>
        public int CurrentItemNo
        {
            get
            {
                int itemNo = int.MinValue;
                if (this.m_ItemNumbers != null)
                {
                    itemNo = this.m_ItemNumbers[this.m_CurrentItemIndex];
                }
                return itemNo;
            }
        }

        /// <summary>
        /// Lets the host read which item was right-clicked, for example from a context menu it
        /// opens over the chart.
        /// </summary>
        public int ContextMenuItemNo
        {
            get
            {
                return this.m_ContextMenuItemNo;
            }
        }

        [SpecialName]
        protected void raise_RequestTestData(object sender, RequestTestDataEventArgs e)
        {
            // The delegate is copied to a local before the null test. A handler removed on another
            // thread between the test and the call therefore cannot leave a null to invoke.
            RequestTestDataEventHandler handler = this.m_RequestTestDataHandler;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        [SpecialName]
        protected void raise_SelectionChanged(object sender, EventArgs e)
        {
            EventHandler handler = this.m_SelectionChangedHandler;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Raises the event with this control as sender. Every caller reads e.ItemData and e.DUTNo
        /// after the handlers return and treats a null ItemData as no data for that item.
        /// </summary>
        protected virtual void OnRequestTestData(RequestTestDataEventArgs e)
        {
            this.raise_RequestTestData(this,  e);
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            this.raise_SelectionChanged(this,  e);
        }

        /// <summary>
        /// Installs a new item list and positions the scroll bar on it. The item shown before stays
        /// current if its number is still in the list. Nothing is redrawn here, so callers follow
        /// with DrawAll. numbers must not be null, because its Length is read at once.
        /// </summary>
        public void SetItemNumbers(TestItemCollection items, int[] numbers)
        {
            this.m_TestItem = items;
            try
            {
                // Detaching the handler keeps the Value assignments below from running
                // vScrollBar_ValueChanged and redrawing half-updated state. The finally block
                // reattaches it even if an assignment throws.
                this.vScrollBar.ValueChanged -= new EventHandler(this.vScrollBar_ValueChanged);
                if (numbers.Length > 0)
                {
                    // For example, with the old list [5, 7, 9] and index 1 (item 7), a new list
                    // [3, 7] keeps item 7 at index 1, while [3, 4] falls back to index 0. With no
                    // old list, the item number 0 is looked up, so a new list that contains 0
                    // starts on that item.
                    int item = m_ItemNumbers != null ? m_ItemNumbers[m_CurrentItemIndex] : 0;
                    int index = Array.IndexOf<int>(numbers, item);
                    this.m_CurrentItemIndex = (index < 0 ? 0 : index);
                    // The array is cloned, so later changes to the caller's array do not change
                    // the items the control steps through.
                    this.m_ItemNumbers = (int[]) numbers.Clone();
                    this.vScrollBar.Minimum = 0;
                    // A user can scroll a WinForms scroll bar only up to Maximum − LargeChange +
                    // 1, so this makes the last reachable value numbers.Length − 1, the last
                    // index. For example, LargeChange 10 and 5 items give Maximum 13, and the
                    // highest reachable value is 4.
                    this.vScrollBar.Maximum = (this.vScrollBar.LargeChange - 2) + numbers.Length;
                    this.vScrollBar.Value = this.m_CurrentItemIndex;
                }
                else
                {
                    // An empty list clears all state. With m_ItemNumbers null, DrawAll draws
                    // nothing and the edit and scroll handlers return early.
                    this.m_ItemNumbers = null;
                    this.m_CurrentItemIndex = -1;
                    this.vScrollBar.Minimum = 0;
                    this.vScrollBar.Maximum = 0;
                    this.vScrollBar.Value = 0;
                }
            }
            finally
            {
                this.vScrollBar.ValueChanged += new EventHandler(this.vScrollBar_ValueChanged);
            }
        }

        /// <summary>
        /// Makes item_no current if it is in the list, then redraws. An unknown number leaves the
        /// current item unchanged and redraws it. Without a list, the control is blanked.
        /// </summary>
        public void DrawAll(int item_no)
        {
            int index;
            if (this.m_ItemNumbers != null)
            {
                index = Array.IndexOf<int>(this.m_ItemNumbers, item_no);
                if (index >= 0)
                {
                    this.m_CurrentItemIndex = index;
                    // Changing Value raises ValueChanged, and that handler also redraws. The
                    // DrawAll call below covers the case where Value was already equal and no
                    // event fires.
                    this.vScrollBar.Value = index;
                }
                this.DrawAll();
            }
            else
            {
                this.DrawNone();
            }
        }

        /// <summary>
        /// Redraws the current item. The data comes from RequestTestData, which also supplies the
        /// DUT number whose figures are shown. A null answer blanks and hides the control.
        /// </summary>
        public void DrawAll()
        {
            TestDataCollection itemData;
            if (this.m_ItemNumbers == null)
            {
                this.DrawNone();
            }
            else
            {
                int itemNo = this.m_ItemNumbers[this.m_CurrentItemIndex];
                RequestTestDataEventArgs e = new RequestTestDataEventArgs(itemNo);
                this.OnRequestTestData(e);
                itemData = e.ItemData;
                if (itemData != null)
                {
                    int[] dutNoList = this.m_TestItem.DUTNoList;
                    bool[] selectedDUTState = this.m_TestItem.SelectedDUTState;
                    bool isSelectedDUTMode = this.m_TestItem.IsSelectedDUTMode;
                    // Cell counts are rebuilt for the current DUT list and DUT selection before
                    // anything reads them. The chart and the cell table then count the same
                    // samples.
                    itemData.RebuildCellData(dutNoList, selectedDUTState, isSelectedDUTMode);
                    // The chart is drawn before the panels, and each panel reads the same itemData
                    // and DUT number, so they all show one consistent state.
                    this.statisticalAnalysisChartHistogram.DrawChart(this.m_ItemNumbers[this.m_CurrentItemIndex], itemData, e.DUTNo, this.m_TestItem);
                    this.DrawDataStatisticsPanel(itemData, e.DUTNo);
                    this.DrawTestStatisticsPanel(itemData, e.DUTNo);
                    this.DrawDisplayItemsPanel(itemData, e.DUTNo);
                    this.DrawXAxisPanel(itemData, e.DUTNo);
                    this.DrawStylePanel(itemData, e.DUTNo);
                    this.DrawIdealDistributionPanel(itemData, e.DUTNo);
                    this.DrawCellInformationPanel(itemData, e.DUTNo);
                    // Makes the control visible again after an earlier DrawNone hid it.
                    this.Visible = true;
                }
                else
                {
                    this.DrawNone();
                }
            }
        }

        /// <summary>
        /// Resets every panel to its no-data state and hides the whole control, chart included. The
        /// chart itself is not redrawn.
        /// </summary>
        public void DrawNone()
        {
            this.DrawDataStatisticsPanel(null, 0);
            this.DrawTestStatisticsPanel(null, 0);
            this.DrawDisplayItemsPanel(null, 0);
            this.DrawXAxisPanel(null, 0);
            this.DrawStylePanel(null, 0);
            this.DrawIdealDistributionPanel(null, 0);
            this.DrawCellInformationPanel(null, 0);
            this.Visible = false;
        }

        public void SelectAll()
        {
            this.SelectAllItems(true);
        }

        public void DeselectAll()
        {
            this.SelectAllItems(false);
        }

        /// <summary>
        /// Looks for the next item whose name text contains find_what and makes it current. It
        /// returns true on a match and false otherwise. Each candidate item is fetched through
        /// RequestTestData.
        /// </summary>
        public bool FindNext(string find_what, bool is_match_case, bool is_direction_down)
        {
            string key;
            if (is_match_case)
            {
                key = find_what;
            }
            else
            {
                // Upper-casing both the key and each candidate makes the match ignore case.
                // find_what must not be null.
                key = find_what.ToUpper();
            }
            if (this.m_ItemNumbers != null)
            {
                if (is_direction_down)
                {
                    // The search starts next to the current item and stops at the end of the list
                    // without wrapping, and the current item is never tested. For example, with
                    // five items and current index 2, searching down tests indexes 3 and 4, and
                    // searching up tests 1 and 0.
                    for (int index = this.m_CurrentItemIndex + 1; index < this.m_ItemNumbers.Length; index++)
                    {
                        RequestTestDataEventArgs e = new RequestTestDataEventArgs(this.m_ItemNumbers[index]);
                        this.OnRequestTestData(e);
                        if (e.ItemData != null)
                        {
                            // The candidate text is the DUT entry's test instance name followed
                            // directly by the item's test item name, so a key can match across the
                            // join between the two. An empty key matches the first candidate that
                            // has data.
                            string text = e.ItemData[e.DUTNo].TestInstanceName + e.ItemData.TestItemName;
                            if (!is_match_case)
                            {
                                text = text.ToUpper();
                            }
                            if (text.Contains(key))
                            {
                                // A match becomes the current item and is drawn, and the search
                                // stops there.
                                this.DrawAll(this.m_ItemNumbers[index]);
                                return true;
                            }
                        }
                    }
                }
                else
                {
                    for (int index = this.m_CurrentItemIndex - 1; index >= 0; index--)
                    {
                        RequestTestDataEventArgs e = new RequestTestDataEventArgs(this.m_ItemNumbers[index]);
                        this.OnRequestTestData(e);
                        if (e.ItemData != null)
                        {
                            string text = e.ItemData[e.DUTNo].TestInstanceName + e.ItemData.TestItemName;
                            if (!is_match_case)
                            {
                                text = text.ToUpper();
                            }
                            if (text.Contains(key))
                            {
                                this.DrawAll(this.m_ItemNumbers[index]);
                                return true;
                            }
                        }
                    }
                }
            }
            // Also reached when no item list is set.
            return false;
        }

        /// <summary>
        /// Fills the data statistics labels for one DUT of the item, or resets them and disables
        /// the group when item_data is null.
        /// </summary>
        private void DrawDataStatisticsPanel(TestDataCollection item_data, int dut_no)
        {
            if (item_data == null)
            {
                this.groupBoxDataStatistics.Enabled = false;
                this.labelSamplesValue.Text = NO_DATA_LABEL;
                this.labelMeanValue.Text = NO_DATA_LABEL;
                this.labelMedianValue.Text = NO_DATA_LABEL;
                this.labelSigmaValue.Text = NO_DATA_LABEL;
                this.label2SigmaValue.Text = NO_DATA_LABEL;
                this.label3SigmaValue.Text = NO_DATA_LABEL;
                this.labelMinDataValue.Text = NO_DATA_LABEL;
                this.labelMaxDataValue.Text = NO_DATA_LABEL;
                this.labelCpValue.Text = NO_DATA_LABEL;
                this.labelCpkValue.Text = NO_DATA_LABEL;
            }
            else
            {
                // The invalid-statistics flag is passed to every real-valued figure below but not
                // to the sample count, so the count is always shown as it is.
                bool isInvalidStatistics = item_data[dut_no].IsInvalidStatistics;
                this.groupBoxDataStatistics.Enabled = true;
                this.labelSamplesValue.Text = ResultIntegerValue.GetString(item_data[dut_no].SampleCount);
                this.labelMeanValue.Text = ResultRealValue.GetString(item_data[dut_no].Mean, isInvalidStatistics);
                this.labelMedianValue.Text = ResultRealValue.GetString(item_data[dut_no].Median, isInvalidStatistics);
                this.labelSigmaValue.Text = ResultRealValue.GetString(item_data[dut_no].Sigma, isInvalidStatistics);
                // The 2σ and 3σ values are derived here from Sigma rather than read from the data.
                // For example, a sigma of 0.5 shows 1.0 and 1.5.
                this.label2SigmaValue.Text = ResultRealValue.GetString(item_data[dut_no].Sigma * 2.0, isInvalidStatistics);
                this.label3SigmaValue.Text = ResultRealValue.GetString(item_data[dut_no].Sigma * 3.0, isInvalidStatistics);
                this.labelMinDataValue.Text = ResultRealValue.GetString(item_data[dut_no].Minimum, isInvalidStatistics);
                this.labelMaxDataValue.Text = ResultRealValue.GetString(item_data[dut_no].Maximum, isInvalidStatistics);
                this.labelCpValue.Text = ResultRealValue.GetString(item_data[dut_no].Cp, isInvalidStatistics);
                this.labelCpkValue.Text = ResultRealValue.GetString(item_data[dut_no].Cpk, isInvalidStatistics);
            }
        }

        /// <summary>
        /// Fills the limits, the pass and fail counts and their percentages of the sample count for
        /// one DUT, or resets them when item_data is null.
        /// </summary>
        private void DrawTestStatisticsPanel(TestDataCollection item_data, int dut_no)
        {
            if (item_data == null)
            {
                this.groupBoxTestStatistics.Enabled = false;
                this.labelLowerLimitValue.Text = NO_DATA_LABEL;
                this.labelUpperLimitValue.Text = NO_DATA_LABEL;
                this.labelPassValue.Text = NO_DATA_LABEL;
                this.labelFailValue.Text = NO_DATA_LABEL;
                this.labelPassRatio.Text = NO_DATA_LABEL;
                this.labelFailRatio.Text = NO_DATA_LABEL;
            }
            else
            {
                this.groupBoxTestStatistics.Enabled = true;
                this.labelLowerLimitValue.Text = ResultRealValue.GetString(item_data[dut_no].LimitLower);
                this.labelUpperLimitValue.Text = ResultRealValue.GetString(item_data[dut_no].LimitUpper);
                this.labelPassValue.Text = ResultIntegerValue.GetString(item_data[dut_no].PassCount);
                this.labelFailValue.Text = ResultIntegerValue.GetString(item_data[dut_no].FailCount);
                // For example, 45 passes and 5 fails out of 50 samples give 90 and 10 percent.
                if (item_data[dut_no].SampleCount > 0)
                {
                    this.labelPassRatio.Text = ResultRealValue.GetString(((double) item_data[dut_no].PassCount) / item_data[dut_no].SampleCount * 100.0) + " %";
                    this.labelFailRatio.Text = ResultRealValue.GetString(((double) item_data[dut_no].FailCount) / item_data[dut_no].SampleCount * 100.0) + " %";
                }
                else
                {
                    // With no samples the ratios are formatted from NaN rather than computed from
                    // a zero divisor.
                    this.labelPassRatio.Text = ResultRealValue.GetString(double.NaN) + " %";
                    this.labelFailRatio.Text = ResultRealValue.GetString(double.NaN) + " %";
                }
            }
        }

        /// <summary>
        /// Copies the item's display flags into the checkboxes. Setting Checked to a new value
        /// raises CheckedChanged, and that handler writes the same flag back and redraws. The
        /// nested redraw finds the checkboxes already matching the data, so the chain ends. With
        /// null data, unchecking them only reaches that handler, which returns when no data comes
        /// back.
        /// </summary>
        private void DrawDisplayItemsPanel(TestDataCollection item_data, int dut_no)
        {
            if (item_data == null)
            {
                this.groupBoxDisplayItem.Enabled = false;
                this.checkBoxMean.Checked = false;
                this.checkBoxLimitLine.Checked = false;
                this.checkBoxSigmaReal.Checked = false;
                this.checkBox2SigmaReal.Checked = false;
                this.checkBox3SigmaReal.Checked = false;
                this.checkBoxGaussReal.Checked = false;
                this.checkBoxSigmaIdeal.Checked = false;
                this.checkBox2SigmaIdeal.Checked = false;
                this.checkBox3SigmaIdeal.Checked = false;
                this.checkBoxGaussCurveIdeal.Checked = false;
            }
            else
            {
                this.groupBoxDisplayItem.Enabled = true;
                this.checkBoxMean.Checked = item_data.HistogramData.ShowMean;
                this.checkBoxLimitLine.Checked = item_data.HistogramData.ShowLimitLine;
                this.checkBoxGaussReal.Checked = item_data.HistogramData.ShowGaussCurveReal;
                this.checkBoxSigmaReal.Checked = item_data.HistogramData.ShowSigmaReal;
                this.checkBox2SigmaReal.Checked = item_data.HistogramData.Show2SigmaReal;
                this.checkBox3SigmaReal.Checked = item_data.HistogramData.Show3SigmaReal;
                this.checkBoxGaussCurveIdeal.Checked = item_data.HistogramData.ShowGaussCurveIdeal;
                this.checkBoxSigmaIdeal.Checked = item_data.HistogramData.ShowSigmaIdeal;
                this.checkBox2SigmaIdeal.Checked = item_data.HistogramData.Show2SigmaIdeal;
                this.checkBox3SigmaIdeal.Checked = item_data.HistogramData.Show3SigmaIdeal;
            }
        }

        /// <summary>
        /// Shows the X axis range, cell width and cell count shared by the item, with the underflow
        /// and overflow counts of one DUT. With null data, the boxes are cleared and the group is
        /// disabled.
        /// </summary>
        private void DrawXAxisPanel(TestDataCollection item_data, int dut_no)
        {
            if (item_data == null)
            {
                this.groupBoxXAxis.Enabled = false;
                this.textBoxMinimum.Text = NO_DATA_TEXT;
                this.textBoxMaximum.Text = NO_DATA_TEXT;
                this.textBoxCellWidth.Text = NO_DATA_TEXT;
                this.textBoxNumofCells.Text = NO_DATA_TEXT;
                this.labelUnderflowValue.Text = NO_DATA_LABEL;
                this.labelOverflowValue.Text = NO_DATA_LABEL;
            }
            else
            {
                this.groupBoxXAxis.Enabled = true;
                // Minimum and maximum can be edited only in manual scale mode, and their Leave
                // handlers skip the update while the boxes are read-only. Cell width and cell
                // count stay editable in every mode.
                bool readOnly = item_data.HistogramData.ScaleModeX != HistogramScaleModeX.Manual;
                this.textBoxMinimum.ReadOnly = readOnly;
                this.textBoxMinimum.Text = ResultRealValue.GetString(item_data.HistogramData.MinimumX);
                this.textBoxMaximum.ReadOnly = readOnly;
                this.textBoxMaximum.Text = ResultRealValue.GetString(item_data.HistogramData.MaximumX);
                this.textBoxCellWidth.Text = ResultRealValue.GetString(item_data.HistogramData.CellWidth);
                this.textBoxNumofCells.Text = ResultIntegerValue.GetString(item_data.HistogramData.CellCount);
                // Underflow and overflow are per DUT, while the axis settings above come from the
                // item's shared HistogramData.
                this.labelUnderflowValue.Text = ResultIntegerValue.GetString(item_data[dut_no].Underflow);
                this.labelOverflowValue.Text = ResultIntegerValue.GetString(item_data[dut_no].Overflow);
            }
        }

        /// <summary>
        /// The style can be chosen only when the total over all DUTs is shown. Otherwise the group
        /// is disabled and keeps its last selection.
        /// </summary>
        private void DrawStylePanel(TestDataCollection item_data, int dut_no)
        {
            if (item_data != null && dut_no == TestDataCollection.DUT_NO_TOTAL)
            {
                this.groupBoxStyle.Enabled = true;
                // Relies on HistogramStyle values matching the combo item order (Total,
                // Total(Stacking), Each DUT). Setting SelectedIndex from code does not raise
                // SelectionChangeCommitted, so this does not loop back into ChangeHistogramData.
                this.comboBoxStyle.SelectedIndex = (int) item_data.HistogramData.Style;
            }
            else
            {
                this.groupBoxStyle.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the center and sigma of the ideal curve from the item's HistogramData, or clears
        /// both boxes and disables the group without data.
        /// </summary>
        private void DrawIdealDistributionPanel(TestDataCollection item_data, int dut_no)
        {
            if (item_data == null)
            {
                this.groupBoxIdealDistribution.Enabled = false;
                this.textBoxIdealCenter.Text = NO_DATA_TEXT;
                this.textBoxIdealSigma.Text = NO_DATA_TEXT;
            }
            else
            {
                this.groupBoxIdealDistribution.Enabled = true;
                this.textBoxIdealCenter.Text = ResultRealValue.GetString(item_data.HistogramData.CenterIdeal);
                this.textBoxIdealSigma.Text = ResultRealValue.GetString(item_data.HistogramData.SigmaIdeal);
            }
        }

        /// <summary>
        /// Rebuilds the cell table for one DUT while keeping the user's sort column, sort direction
        /// and current cell position across redraws. Without data, every row is removed and the
        /// group is disabled.
        /// </summary>
        private void DrawCellInformationPanel(TestDataCollection item_data, int dut_no)
        {
            if (item_data == null)
            {
                this.groupBoxCellInformation.Enabled = false;
                // Rows are removed from the last one back, so the indexes still to be visited do
                // not shift.
                for (int i = this.dgvCellInformation.Rows.Count - 1; i >= 0; i--)
                {
                    this.dgvCellInformation.Rows.Remove(this.dgvCellInformation.Rows[i]);
                }
            }
            else
            {
                this.groupBoxCellInformation.Enabled = true;
                // The sort and the current cell are saved first, because resizing and refilling
                // the rows below would otherwise lose them.
                DataGridViewColumn sortedColumn = this.dgvCellInformation.SortedColumn;
                SortOrder sortOrder = this.dgvCellInformation.SortOrder;
                int columnIndex = (this.dgvCellInformation.CurrentRow != null) ? this.dgvCellInformation.CurrentCell.ColumnIndex : -1;
                int rowIndex = (this.dgvCellInformation.CurrentRow != null) ? this.dgvCellInformation.CurrentCell.RowIndex : -1;
                int cellCount = item_data.HistogramData.CellCount;
                int rowCount = this.dgvCellInformation.RowCount;
                // Only the difference in row count is added or removed from the end, so existing
                // rows are reused rather than rebuilt.
                if (rowCount < cellCount)
                {
                    this.dgvCellInformation.Rows.Add(cellCount - rowCount);
                }
                else
                {
                    for (int j = rowCount - 1; j >= cellCount; j--)
                    {
                        this.dgvCellInformation.Rows.Remove(this.dgvCellInformation.Rows[j]);
                    }
                }
                // Percentages are taken of the in-range samples only. For example, 100 samples
                // with 3 overflow and 2 underflow leave 95, so a cell holding 19 shows 20 percent.
                int inRangeCount = ((item_data[dut_no].SampleCount - item_data[dut_no].Overflow) - item_data[dut_no].Underflow);
                for (int k = 0; k < cellCount; k++)
                {
                    int count = item_data[dut_no].get_CellData(k);
                    DataGridViewRow row = this.dgvCellInformation.Rows[k];
                    // Rows are filled by display position k. The re-sort below then puts them back
                    // into the saved order.
                    row.Cells[(int)CICellNo.CellNo].Value = k + 1;
                    row.Cells[(int)CICellNo.CellCount].Value = count;
                    // The division is done in double, so zero in-range samples gives NaN or
                    // infinity rather than an exception. Percent, Start and End are wrapped in
                    // ResultRealValue so the SortCompare handler can order them.
                    row.Cells[(int)CICellNo.CellPercent].Value = new ResultRealValue(((double) count) / inRangeCount * 100.0);
                    row.Cells[(int)CICellNo.CellPass].Value = item_data[dut_no].get_CellPassData(k);
                    // Cell k spans boundaries k and k + 1, so an item with n cells has n + 1
                    // boundaries.
                    row.Cells[(int)CICellNo.CellStart].Value = new ResultRealValue(item_data.get_CellBoudary(k));
                    row.Cells[(int)CICellNo.CellEnd].Value = new ResultRealValue(item_data.get_CellBoudary(k + 1));
                }
                // A column the user sorted before the refresh is sorted again in the same
                // direction, and an unsorted grid keeps the fill order.
                if (sortedColumn != null)
                {
                    if (sortOrder == SortOrder.Ascending)
                    {
                        this.dgvCellInformation.Sort(sortedColumn, ListSortDirection.Ascending);
                    }
                    else if (sortOrder == SortOrder.Descending)
                    {
                        this.dgvCellInformation.Sort(sortedColumn, ListSortDirection.Descending);
                    }
                }
                // The current cell is restored by its old position, not by its content. After a
                // re-sort it may land on a different cell number. A row past the new last row is
                // not restored.
                if ((rowIndex >= 0) && (rowIndex < cellCount) && (columnIndex >= 0))
                {
                    this.dgvCellInformation.CurrentCell = this.dgvCellInformation.Rows[rowIndex].Cells[columnIndex];
                }
            }
        }

        /// <summary>
        /// Sets the Selected flag on every item that has data. Only the chart of the current item
        /// is refreshed, and SelectionChanged is raised once after the loop, even when no item had
        /// data.
        /// </summary>
        private void SelectAllItems(bool select)
        {
            if (this.m_ItemNumbers == null)
            {
                return;
            }
            for (int i = 0; i < this.m_ItemNumbers.Length; i++)
            {
                int itemNo = this.m_ItemNumbers[i];
                RequestTestDataEventArgs e = new RequestTestDataEventArgs(itemNo);
                this.OnRequestTestData(e);
                if (e.ItemData != null)
                {
                    e.ItemData.HistogramData.Selected = select;
                    if (itemNo == this.m_ItemNumbers[this.m_CurrentItemIndex])
                    {
                        this.statisticalAnalysisChartHistogram.RefreshSelection(select);
                    }
                }
            }
            this.OnSelectionChanged(new EventArgs());
        }

        /// <summary>
        /// Parses the edited control's value into the current item's HistogramData and redraws. A
        /// parse failure or an out-of-range value ends in a warning naming the field from its Tag,
        /// and the text is selected for re-entry with nothing stored and no redraw.
        /// </summary>
        private void ChangeHistogramData(histogramControlID id)
        {
            if (this.m_ItemNumbers != null)
            {
                int itemNo = this.m_ItemNumbers[this.m_CurrentItemIndex];
                // Negative item numbers are left alone.
                if (itemNo >= 0)
                {
                    TextBox textBox = null;
                    try
                    {
                        RequestTestDataEventArgs e = new RequestTestDataEventArgs(itemNo);
                        this.OnRequestTestData(e);
                        TestDataCollection itemData = e.ItemData;
                        // Minimum and maximum are set on a copy and then passed to Apply, while
                        // the other settings are written to the item's HistogramData directly.
                        HistogramData def = (HistogramData) itemData.HistogramData.Clone();
                        switch (id)
                        {
                            case histogramControlID.XAxisMinimum:
                            {
                                textBox = this.textBoxMinimum;
                                def.ManualMinimumX = Convert.ToDouble(textBox.Text);
                                itemData.HistogramData.Apply(def);
                                break;
                            }
                            case histogramControlID.XAxisMaximum:
                            {
                                textBox = this.textBoxMaximum;
                                def.ManualMaximumX = Convert.ToDouble(textBox.Text);
                                itemData.HistogramData.Apply(def);
                                break;
                            }
                            case histogramControlID.XAxisCellWidth:
                            {
                                textBox = this.textBoxCellWidth;
                                double cellWidth = Convert.ToDouble(textBox.Text);
                                // Non-positive widths are thrown into the catch below, the same
                                // path that Convert takes for text that does not parse.
                                if (cellWidth <= 0.0)
                                {
                                    throw new Exception();
                                }
                                itemData.HistogramData.SetCellWidthForce(cellWidth);
                                break;
                            }
                            case histogramControlID.XAxisNumofCells:
                            {
                                textBox = this.textBoxNumofCells;
                                int cellCount = Convert.ToInt32(textBox.Text);
                                // The cell count must lie within the range given by
                                // HistogramData's bounds, both inclusive.
                                if ((cellCount < HistogramData.NUMBER_OF_CELLS_MIN) || (cellCount > HistogramData.NUMBER_OF_CELLS_MAX))
                                {
                                    throw new Exception();
                                }
                                itemData.HistogramData.SetCellCountForce(cellCount);
                                break;
                            }
                            case histogramControlID.Style:
                            {
                                // The combo index is cast straight to HistogramStyle, using the
                                // same order DrawStylePanel relies on.
                                itemData.HistogramData.Style = (HistogramStyle) this.comboBoxStyle.SelectedIndex;
                                break;
                            }
                            case histogramControlID.IdealSigma:
                            {
                                textBox = this.textBoxIdealSigma;
                                double sigma = Convert.ToDouble(textBox.Text);
                                if (sigma <= 0.0)
                                {
                                    throw new Exception();
                                }
                                itemData.HistogramData.SigmaIdeal = sigma;
                                break;
                            }
                            case histogramControlID.IdealCenter:
                            {
                                textBox = this.textBoxIdealCenter;
                                itemData.HistogramData.CenterIdeal = Convert.ToDouble(textBox.Text);
                                break;
                            }
                        }
                        // The redraw rewrites every text box from the stored data, so an accepted
                        // entry is shown in its formatted form.
                        this.DrawAll();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(
                            string.Format("Invalid value specified({0}).", textBox.Tag),
                            "Statistical Analysis Tool",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                        textBox.SelectAll();
                    }
                }
            }
        }

        /// <summary>
        /// Resizes the chart area once on load, so that the settings strip below it is just tall
        /// enough for its group boxes.
        /// </summary>
        private void HistogramControl_Load(object sender, EventArgs e)
        {
            // Mono sizes the split panels lazily: a layout first brings their sizes up to date.
            splitContainerV.PerformLayout();
            int top = int.MaxValue;
            int bottom = -1;
            foreach (Control control in splitContainerV.Panel2.Controls)
            {
                int controlBottom = control.Top + control.Height;
                if (control.Top < top)
                {
                    top = control.Top;
                }
                if (controlBottom > bottom)
                {
                    bottom = controlBottom;
                }
            }
            // bottom + top reserves below the lowest box the same margin that the highest box has
            // above it. For example, top 3, bottom 241 and a strip 264 high give an excess of −20,
            // so the splitter moves down by 20 and the strip shrinks to 244.
            int excess = (bottom + top) - splitContainerV.Panel2.ClientSize.Height;
            int distance = splitContainerV.SplitterDistance - excess;
            // A move that would leave the chart area with no height is skipped.
            if (distance > 0)
            {
                splitContainerV.SplitterDistance = distance;
            }
        }

        /// <summary>
        /// Makes the scrolled-to position the current item and redraws it. A value outside the list
        /// falls back to the first item.
        /// </summary>
        private void vScrollBar_ValueChanged(object sender, EventArgs e)
        {
            if (this.m_ItemNumbers != null)
            {
                int index = this.vScrollBar.Value;
                this.m_CurrentItemIndex = index;
                if ((index < 0) || (index >= this.m_ItemNumbers.Length))
                {
                    this.m_CurrentItemIndex = 0;
                }
                this.DrawAll();
            }
        }

        /// <summary>
        /// An exclusive click selects only the clicked item and clears every other item's
        /// selection. A plain click toggles the clicked item alone. SelectionChanged is raised in
        /// both cases.
        /// </summary>
        private void Chart_ItemSelected(object sender, ItemSelectionEventArgs e)
        {
            if (e.Exclusive)
            {
                for (int i = 0; i < this.m_ItemNumbers.Length; i++)
                {
                    int itemNo = this.m_ItemNumbers[i];
                    RequestTestDataEventArgs args = new RequestTestDataEventArgs(itemNo);
                    this.OnRequestTestData(args);
                    if (args.ItemData != null)
                    {
                        if (itemNo == e.ItemNo)
                        {
                            args.ItemData.HistogramData.Selected = true;
                            // The chart refresh happens for the clicked item only, and only when
                            // its data was returned.
                            this.statisticalAnalysisChartHistogram.RefreshSelection(true);
                        }
                        else
                        {
                            args.ItemData.HistogramData.Selected = false;
                        }
                    }
                }
            }
            else
            {
                RequestTestDataEventArgs args = new RequestTestDataEventArgs(e.ItemNo);
                this.OnRequestTestData(args);
                if (args.ItemData != null)
                {
                    // The new state is the opposite of the stored one, and the chart is shown that
                    // same state.
                    bool selected = !args.ItemData.HistogramData.Selected;
                    args.ItemData.HistogramData.Selected = selected;
                    this.statisticalAnalysisChartHistogram.RefreshSelection(selected);
                }
            }
            this.OnSelectionChanged(new EventArgs());
        }

        /// <summary>
        /// Only records the item, for ContextMenuItemNo to report later.
        /// </summary>
        private void Chart_RightClicked(object sender, ItemSelectionEventArgs e)
        {
            this.m_ContextMenuItemNo = e.ItemNo;
        }

        /// <summary>
        /// Shared by all ten display checkboxes. The Tag tells which flag of the current item to
        /// set to the checkbox state, and the item is then redrawn. Without a current item or its
        /// data, nothing is stored.
        /// </summary>
        private void checkBoxDisplayItem_CheckedChanged(object sender, EventArgs e)
        {
            TestDataCollection itemData;
            int itemNo;
            if (this.m_ItemNumbers != null)
            {
                itemNo = this.m_ItemNumbers[this.m_CurrentItemIndex];
            }
            else
            {
                itemNo = int.MinValue;
            }
            CheckBox box = (CheckBox) sender;
            displayItemID tag = (displayItemID) box.Tag;
            bool show = box.Checked;
            if (itemNo >= 0)
            {
                RequestTestDataEventArgs args = new RequestTestDataEventArgs(itemNo);
                this.OnRequestTestData(args);
                itemData = args.ItemData;
                if (itemData == null)
                {
                    return;
                }
                HistogramData histogramData = itemData.HistogramData;
                switch (tag)
                {
                    case displayItemID.ItemMean:
                        histogramData.ShowMean = show;
                        break;

                    case displayItemID.ItemLimitLine:
                        histogramData.ShowLimitLine = show;
                        break;

                    case displayItemID.ItemGaussCurveReal:
                        histogramData.ShowGaussCurveReal = show;
                        break;

                    case displayItemID.ItemSigmaReal:
                        histogramData.ShowSigmaReal = show;
                        break;

                    case displayItemID.Item2SigmaReal:
                        histogramData.Show2SigmaReal = show;
                        break;

                    case displayItemID.Item3SigmaReal:
                        histogramData.Show3SigmaReal = show;
                        break;

                    case displayItemID.ItemGaussCurveIdeal:
                        histogramData.ShowGaussCurveIdeal = show;
                        break;

                    case displayItemID.ItemSigmaIdeal:
                        histogramData.ShowSigmaIdeal = show;
                        break;

                    case displayItemID.Item2SigmaIdeal:
                        histogramData.Show2SigmaIdeal = show;
                        break;

                    case displayItemID.Item3SigmaIdeal:
                        histogramData.Show3SigmaIdeal = show;
                        break;
                }
                // Redrawing also resets the checkboxes from the stored flags, which now match what
                // was clicked.
                this.DrawAll(itemNo);
            }
        }

        /// <summary>
        /// Enter applies the value without leaving the box. When focus later leaves, the Leave
        /// handler applies the redrawn text once more.
        /// </summary>
        private void textBoxMinimum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.textBoxMinimum_Leave(sender, e);
            }
        }

        /// <summary>
        /// Read-only boxes in an automatic scale mode are skipped, so redrawn values are not
        /// written back as manual ones.
        /// </summary>
        private void textBoxMinimum_Leave(object sender, EventArgs e)
        {
            if (!this.textBoxMinimum.ReadOnly)
            {
                this.ChangeHistogramData(histogramControlID.XAxisMinimum);
            }
        }

        private void textBoxMaximum_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.textBoxMaximum_Leave(sender, e);
            }
        }

        private void textBoxMaximum_Leave(object sender, EventArgs e)
        {
            if (!this.textBoxMaximum.ReadOnly)
            {
                this.ChangeHistogramData(histogramControlID.XAxisMaximum);
            }
        }

        private void textBoxCellWidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.textBoxCellWidth_Leave(sender, e);
            }
        }

        /// <summary>
        /// Cell width and cell count are applied on every Leave, whatever the scale mode.
        /// </summary>
        private void textBoxCellWidth_Leave(object sender, EventArgs e)
        {
            this.ChangeHistogramData(histogramControlID.XAxisCellWidth);
        }

        private void textBoxNumofCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.textBoxNumofCells_Leave(sender, e);
            }
        }

        private void textBoxNumofCells_Leave(object sender, EventArgs e)
        {
            this.ChangeHistogramData(histogramControlID.XAxisNumofCells);
        }

        /// <summary>
        /// Raised only for user choices, so a SelectedIndex set by DrawStylePanel does not reach
        /// this handler.
        /// </summary>
        private void comboBoxStyle_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.ChangeHistogramData(histogramControlID.Style);
        }

        private void textBoxIdealCenter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.textBoxIdealCenter_Leave(sender, e);
            }
        }

        private void textBoxIdealCenter_Leave(object sender, EventArgs e)
        {
            this.ChangeHistogramData(histogramControlID.IdealCenter);
        }

        private void textBoxIdealSigma_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                this.textBoxIdealSigma_Leave(sender, e);
            }
        }

        private void textBoxIdealSigma_Leave(object sender, EventArgs e)
        {
            this.ChangeHistogramData(histogramControlID.IdealSigma);
        }

        /// <summary>
        /// Orders the Percent, Start and End columns by comparing their ResultRealValue objects.
        /// Other columns, and names missing from m_CellNameIndex, keep the grid's default
        /// comparison.
        /// </summary>
        private void dgvCellInformation_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            object cellNo = this.m_CellNameIndex[e.Column.Name];
            if (cellNo != null)
            {
                switch ((CICellNo) cellNo)
                {
                    case CICellNo.CellPercent:
                    case CICellNo.CellStart:
                    case CICellNo.CellEnd:
                    {
                        ResultRealValue cellValue1 = (ResultRealValue) e.CellValue1;
                        ResultRealValue cellValue2 = (ResultRealValue) e.CellValue2;
                        // The casts hold because DrawCellInformationPanel puts a ResultRealValue
                        // into every cell of these three columns.
                        e.SortResult = cellValue1.CompareTo(cellValue2);
                        e.Handled = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container when called from Dispose(), then the base control. The
        /// finally block makes base.Dispose(true) run even if disposing the container throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                    // Returning inside try still runs the finally block, and it skips the
                    // base.Dispose(false) call below, which only finalization reaches.
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }
    }
}
