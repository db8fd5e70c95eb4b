namespace StatisticalAnalysisCommon
{
    partial class StatisticalDataGrid
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
                base.Dispose(disposing);
        }

        #region 
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGridView = new DataGridViewDB();
            this.columnNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnTestName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTestID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnPinName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnTestInstance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnJudge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMeasure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnUpper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnLower = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnFailCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnPercentage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMean = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMedian = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnSigma = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMinData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnMaxData = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDelta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnCp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnCpk = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnNo,
            this.columnCheck,
            this.columnTestName,
            this.columnTestID,
            this.columnPinName,
            this.columnTestInstance,
            this.columnJudge,
            this.columnMeasure,
            this.columnStatus,
            this.columnUpper,
            this.columnLower,
            this.columnUnit,
            this.columnFailCount,
            this.columnPercentage,
            this.columnMean,
            this.columnMedian,
            this.columnSigma,
            this.columnMinData,
            this.columnMaxData,
            this.columnDelta,
            this.columnCp,
            this.columnCpk});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridView.RowTemplate.Height = 21;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(750, 300);
            this.dataGridView.TabIndex = 1;
            this.dataGridView.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridView_SortCompare);
            this.dataGridView.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CellMouseDown);
            this.dataGridView.CurrentCellChanged += new System.EventHandler(this.dataGridView_CurrentCellChanged);
            // 
            // columnNo
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.columnNo.DefaultCellStyle = dataGridViewCellStyle4;
            this.columnNo.Frozen = true;
            this.columnNo.HeaderText = "No.";
            this.columnNo.Name = "columnNo";
            this.columnNo.ReadOnly = true;
            this.columnNo.Width = 49;
            // 
            // columnCheck
            // 
            this.columnCheck.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.columnCheck.FalseValue = "";
            this.columnCheck.Frozen = true;
            this.columnCheck.HeaderText = "";
            this.columnCheck.IndeterminateValue = "";
            this.columnCheck.MinimumWidth = 22;
            this.columnCheck.Name = "columnCheck";
            this.columnCheck.ReadOnly = true;
            this.columnCheck.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.columnCheck.TrueValue = "";
            this.columnCheck.Width = 22;
            // 
            // columnTestName
            // 
            this.columnTestName.Frozen = true;
            this.columnTestName.HeaderText = "Test Name";
            this.columnTestName.Name = "columnTestName";
            this.columnTestName.ReadOnly = true;
            this.columnTestName.Width = 84;
            // 
            // columnTestID
            // 
            this.columnTestID.Frozen = true;
            this.columnTestID.HeaderText = "Test ID";
            this.columnTestID.Name = "columnTestID";
            this.columnTestID.ReadOnly = true;
            this.columnTestID.Width = 67;
            // 
            // columnPinName
            // 
            this.columnPinName.Frozen = true;
            this.columnPinName.HeaderText = "Pin Name";
            this.columnPinName.Name = "columnPinName";
            this.columnPinName.ReadOnly = true;
            this.columnPinName.Width = 80;
            // 
            // columnTestInstance
            // 
            this.columnTestInstance.HeaderText = "Test Instance";
            this.columnTestInstance.Name = "columnTestInstance";
            this.columnTestInstance.ReadOnly = true;
            this.columnTestInstance.Width = 97;
            // 
            // columnJudge
            // 
            this.columnJudge.HeaderText = "Judge";
            this.columnJudge.Name = "columnJudge";
            this.columnJudge.ReadOnly = true;
            this.columnJudge.Width = 61;
            // 
            // columnMeasure
            // 
            dataGridViewCellStyle5.Format = "F4";
            this.columnMeasure.DefaultCellStyle = dataGridViewCellStyle5;
            this.columnMeasure.HeaderText = "Measure";
            this.columnMeasure.Name = "columnMeasure";
            this.columnMeasure.ReadOnly = true;
            this.columnMeasure.Width = 75;
            // 
            // columnStatus
            // 
            this.columnStatus.HeaderText = "Status";
            this.columnStatus.Name = "columnStatus";
            this.columnStatus.ReadOnly = true;
            this.columnStatus.Width = 75;
            // 
            // columnUpper
            // 
            dataGridViewCellStyle6.Format = "F4";
            this.columnUpper.DefaultCellStyle = dataGridViewCellStyle6;
            this.columnUpper.HeaderText = "Upper";
            this.columnUpper.Name = "columnUpper";
            this.columnUpper.ReadOnly = true;
            this.columnUpper.Width = 75;
            // 
            // columnLower
            // 
            dataGridViewCellStyle7.Format = "F4";
            this.columnLower.DefaultCellStyle = dataGridViewCellStyle7;
            this.columnLower.HeaderText = "Lower";
            this.columnLower.Name = "columnLower";
            this.columnLower.ReadOnly = true;
            this.columnLower.Width = 75;
            // 
            // columnUnit
            // 
            this.columnUnit.HeaderText = "Unit";
            this.columnUnit.Name = "columnUnit";
            this.columnUnit.ReadOnly = true;
            this.columnUnit.Width = 51;
            // 
            // columnFailCount
            // 
            this.columnFailCount.HeaderText = "Fail Count";
            this.columnFailCount.Name = "columnFailCount";
            this.columnFailCount.ReadOnly = true;
            this.columnFailCount.Width = 65;
            // 
            // columnPercentage
            // 
            dataGridViewCellStyle8.Format = "F4";
            this.columnPercentage.DefaultCellStyle = dataGridViewCellStyle8;
            this.columnPercentage.HeaderText = "%";
            this.columnPercentage.Name = "columnPercentage";
            this.columnPercentage.ReadOnly = true;
            this.columnPercentage.Width = 50;
            // 
            // columnMean
            // 
            dataGridViewCellStyle9.Format = "F4";
            this.columnMean.DefaultCellStyle = dataGridViewCellStyle9;
            this.columnMean.HeaderText = "Mean";
            this.columnMean.Name = "columnMean";
            this.columnMean.ReadOnly = true;
            this.columnMean.Width = 75;
            // 
            // columnMedian
            // 
            dataGridViewCellStyle10.Format = "F4";
            this.columnMedian.DefaultCellStyle = dataGridViewCellStyle10;
            this.columnMedian.HeaderText = "Median";
            this.columnMedian.Name = "columnMedian";
            this.columnMedian.ReadOnly = true;
            this.columnMedian.Width = 75;
            // 
            // columnSigma
            // 
            dataGridViewCellStyle11.Format = "F4";
            this.columnSigma.DefaultCellStyle = dataGridViewCellStyle11;
            this.columnSigma.HeaderText = "Sigma";
            this.columnSigma.Name = "columnSigma";
            this.columnSigma.ReadOnly = true;
            this.columnSigma.Width = 75;
            // 
            // columnMinData
            // 
            dataGridViewCellStyle12.Format = "F4";
            this.columnMinData.DefaultCellStyle = dataGridViewCellStyle12;
            this.columnMinData.HeaderText = "Min Data";
            this.columnMinData.Name = "columnMinData";
            this.columnMinData.ReadOnly = true;
            this.columnMinData.Width = 75;
            // 
            // columnMaxData
            // 
            dataGridViewCellStyle13.Format = "F4";
            this.columnMaxData.DefaultCellStyle = dataGridViewCellStyle13;
            this.columnMaxData.HeaderText = "Max Data";
            this.columnMaxData.Name = "columnMaxData";
            this.columnMaxData.ReadOnly = true;
            this.columnMaxData.Width = 75;
            // 
            // columnDelta
            // 
            dataGridViewCellStyle14.Format = "F4";
            this.columnDelta.DefaultCellStyle = dataGridViewCellStyle14;
            this.columnDelta.HeaderText = "Delta";
            this.columnDelta.Name = "columnDelta";
            this.columnDelta.ReadOnly = true;
            this.columnDelta.Width = 75;
            // 
            // columnCp
            // 
            dataGridViewCellStyle15.Format = "F4";
            this.columnCp.DefaultCellStyle = dataGridViewCellStyle15;
            this.columnCp.HeaderText = "Cp";
            this.columnCp.Name = "columnCp";
            this.columnCp.ReadOnly = true;
            this.columnCp.Width = 75;
            // 
            // columnCpk
            // 
            dataGridViewCellStyle16.Format = "F4";
            this.columnCpk.DefaultCellStyle = dataGridViewCellStyle16;
            this.columnCpk.HeaderText = "Cpk";
            this.columnCpk.Name = "columnCpk";
            this.columnCpk.ReadOnly = true;
            this.columnCpk.Width = 75;
            // 
            // StatisticalDataGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Name = "StatisticalDataGrid";
            this.Size = new System.Drawing.Size(750, 300);
            this.Load += new System.EventHandler(this.StatisticalDataGrid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DataGridViewDB dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnNo;
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnTestName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnTestID;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnPinName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnTestInstance;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnJudge;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnMeasure;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnUpper;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnLower;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnFailCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnPercentage;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnMean;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnMedian;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnSigma;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnMinData;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnMaxData;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDelta;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnCp;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnCpk;
    }
}
