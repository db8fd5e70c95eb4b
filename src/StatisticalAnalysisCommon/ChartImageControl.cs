/*
 * Hosts one chart control, either a graph or a histogram, and can place a panel of data and test
 * statistics to its right. It can also render the whole result as a single bitmap. Setting
 * ChartTargetType disposes any existing chart and creates the new one. ChartTargetType,
 * AddStatisticalData and ChartSize all re-run the layout, but layout only takes effect once a
 * chart exists; values set earlier are stored and applied when a chart type is chosen. DrawAll
 * fills both statistics panels for one dut_no and then asks the active chart to draw. GetBitmap
 * captures the control and paints the chart's own bitmap over it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using StatisticalAnalysisData;
using StatisticalAnalysisChart;

namespace StatisticalAnalysisCommon
{
	public class ChartImageControl : UserControl
	{
		public static string NO_DATA_TEXT = "";
		/// <summary>
		/// Text written into every value label when DrawAll receives null data; the designer uses
		/// the same text as the labels' starting value.
		/// </summary>
		public static string NO_DATA_LABEL = "----";

		/// <summary>
		/// With None no child chart is created, so DrawAll and GetBitmap handle only the statistics
		/// panel.
		/// </summary>
		public enum ChartType
		{
			Histogram = 0x2,
			Graph = 0x1,
			None = 0x0
		}


		private System.Windows.Forms.Panel panelStatisticalData;
		private System.Windows.Forms.GroupBox groupBoxTestStatistics;
		private System.Windows.Forms.Label labelFailRatio;
		private System.Windows.Forms.Label labelPassRatio;
		private System.Windows.Forms.Label labelUpperLimitValue;
		private System.Windows.Forms.Label labelLowerLimitValue;
		private System.Windows.Forms.Label labelFailValue;
		private System.Windows.Forms.Label labelPassValue;
		private System.Windows.Forms.Label labelFail;
		private System.Windows.Forms.Label labelPass;
		private System.Windows.Forms.Label labelUpperLimit;
		private System.Windows.Forms.Label labelLowerLimit;
		private System.Windows.Forms.GroupBox groupBoxDataStatistics;
		private System.Windows.Forms.Label labelCpkValue;
		private System.Windows.Forms.Label labelCpValue;
		private System.Windows.Forms.Label labelMaxDataValue;
		private System.Windows.Forms.Label labelMinDataValue;
		private System.Windows.Forms.Label label3SigmaValue;
		private System.Windows.Forms.Label label2SigmaValue;
		private System.Windows.Forms.Label labelSigmaValue;
		private System.Windows.Forms.Label labelMedianValue;
		private System.Windows.Forms.Label labelMeanValue;
		private System.Windows.Forms.Label labelSamplesValue;
		private System.Windows.Forms.Label labelCpk;
		private System.Windows.Forms.Label labelCp;
		private System.Windows.Forms.Label labelMaxData;
		private System.Windows.Forms.Label labelMinData;
		private System.Windows.Forms.Label label3Sigma;
		private System.Windows.Forms.Label label2Sigma;
		private System.Windows.Forms.Label labelSigma;
		private System.Windows.Forms.Label labelMedian;
		private System.Windows.Forms.Label labelMean;
		private System.Windows.Forms.Label labelSamples;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts as None, so no chart control exists until this is set to Graph or Histogram.
		/// </summary>
		private ChartType m_ChartTargetType = ChartType.None;
		private bool m_InverseBG = true;
		private bool m_AddStatisticalData = false;
		/// <summary>
		/// Size given to the chart control; with the statistics panel shown, the control grows to
		/// fit both side by side.
		/// </summary>
		private Size m_ChartSize = new Size(10, 10);
		/// <summary>
		/// Points at whichever typed chart below is current and is used only for layout; after
		/// RebuildChart at most one of the two typed fields is non-null.
		/// </summary>
		private UserControl m_Chart = null;
		private StatisticalAnalysisChartGraph m_ChartGraph = null;
		private StatisticalAnalysisChartHistogram m_ChartHistogram = null;


		public ChartImageControl()
		{
			InitializeComponent();
		}


		#region Dispose method

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected override void Dispose(bool disposing)
		{
			// The designer components are released inside try so that base.Dispose still runs if
			// that release throws.
			if (disposing) {
				try {
					DisposeComponents();
				}
				finally {
					base.Dispose(true);
				}
			}
			else {
				base.Dispose(false);
			}
		}

		private void DisposeComponents()
		{
			if (components != null) {
				components.Dispose();
			}
		}

		#endregion


		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.panelStatisticalData = new System.Windows.Forms.Panel();
			this.groupBoxTestStatistics = new System.Windows.Forms.GroupBox();
			this.labelFailRatio = new System.Windows.Forms.Label();
			this.labelPassRatio = new System.Windows.Forms.Label();
			this.labelUpperLimitValue = new System.Windows.Forms.Label();
			this.labelLowerLimitValue = new System.Windows.Forms.Label();
			this.labelFailValue = new System.Windows.Forms.Label();
			this.labelPassValue = new System.Windows.Forms.Label();
			this.labelFail = new System.Windows.Forms.Label();
			this.labelPass = new System.Windows.Forms.Label();
			this.labelUpperLimit = new System.Windows.Forms.Label();
			this.labelLowerLimit = new System.Windows.Forms.Label();
			this.groupBoxDataStatistics = new System.Windows.Forms.GroupBox();
			this.labelCpkValue = new System.Windows.Forms.Label();
			this.labelCpValue = new System.Windows.Forms.Label();
			this.labelMaxDataValue = new System.Windows.Forms.Label();
			this.labelMinDataValue = new System.Windows.Forms.Label();
			this.label3SigmaValue = new System.Windows.Forms.Label();
			this.label2SigmaValue = new System.Windows.Forms.Label();
			this.labelSigmaValue = new System.Windows.Forms.Label();
			this.labelMedianValue = new System.Windows.Forms.Label();
			this.labelMeanValue = new System.Windows.Forms.Label();
			this.labelSamplesValue = new System.Windows.Forms.Label();
			this.labelCpk = new System.Windows.Forms.Label();
			this.labelCp = new System.Windows.Forms.Label();
			this.labelMaxData = new System.Windows.Forms.Label();
			this.labelMinData = new System.Windows.Forms.Label();
			this.label3Sigma = new System.Windows.Forms.Label();
			this.label2Sigma = new System.Windows.Forms.Label();
			this.labelSigma = new System.Windows.Forms.Label();
			this.labelMedian = new System.Windows.Forms.Label();
			this.labelMean = new System.Windows.Forms.Label();
			this.labelSamples = new System.Windows.Forms.Label();
			this.panelStatisticalData.SuspendLayout();
			this.groupBoxTestStatistics.SuspendLayout();
			this.groupBoxDataStatistics.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelStatisticalData
			// 
			this.panelStatisticalData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.panelStatisticalData.Controls.Add(this.groupBoxTestStatistics);
			this.panelStatisticalData.Controls.Add(this.groupBoxDataStatistics);
			this.panelStatisticalData.Location = new System.Drawing.Point(71, 3);
			this.panelStatisticalData.Name = "panelStatisticalData";
			this.panelStatisticalData.Size = new System.Drawing.Size(326, 244);
			this.panelStatisticalData.TabIndex = 7;
			this.panelStatisticalData.Visible = false;
			// 
			// groupBoxTestStatistics
			// 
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
			this.groupBoxTestStatistics.Location = new System.Drawing.Point(166, 3);
			this.groupBoxTestStatistics.Name = "groupBoxTestStatistics";
			this.groupBoxTestStatistics.Size = new System.Drawing.Size(157, 110);
			this.groupBoxTestStatistics.TabIndex = 8;
			this.groupBoxTestStatistics.TabStop = false;
			this.groupBoxTestStatistics.Text = "Test Statistics";
			// 
			// labelFailRatio
			// 
			this.labelFailRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelFailRatio.AutoSize = true;
			this.labelFailRatio.Location = new System.Drawing.Point(88, 84);
			this.labelFailRatio.Name = "labelFailRatio";
			this.labelFailRatio.Size = new System.Drawing.Size(29, 12);
			this.labelFailRatio.TabIndex = 9;
			this.labelFailRatio.Text = "----";
			// 
			// labelPassRatio
			// 
			this.labelPassRatio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelPassRatio.AutoSize = true;
			this.labelPassRatio.Location = new System.Drawing.Point(88, 62);
			this.labelPassRatio.Name = "labelPassRatio";
			this.labelPassRatio.Size = new System.Drawing.Size(29, 12);
			this.labelPassRatio.TabIndex = 8;
			this.labelPassRatio.Text = "----";
			// 
			// labelUpperLimitValue
			// 
			this.labelUpperLimitValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelUpperLimitValue.AutoSize = true;
			this.labelUpperLimitValue.Location = new System.Drawing.Point(76, 40);
			this.labelUpperLimitValue.Name = "labelUpperLimitValue";
			this.labelUpperLimitValue.Size = new System.Drawing.Size(29, 12);
			this.labelUpperLimitValue.TabIndex = 5;
			this.labelUpperLimitValue.Text = "----";
			// 
			// labelLowerLimitValue
			// 
			this.labelLowerLimitValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLowerLimitValue.AutoSize = true;
			this.labelLowerLimitValue.Location = new System.Drawing.Point(76, 18);
			this.labelLowerLimitValue.Name = "labelLowerLimitValue";
			this.labelLowerLimitValue.Size = new System.Drawing.Size(29, 12);
			this.labelLowerLimitValue.TabIndex = 4;
			this.labelLowerLimitValue.Text = "----";
			// 
			// labelFailValue
			// 
			this.labelFailValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelFailValue.AutoSize = true;
			this.labelFailValue.Location = new System.Drawing.Point(39, 84);
			this.labelFailValue.Name = "labelFailValue";
			this.labelFailValue.Size = new System.Drawing.Size(29, 12);
			this.labelFailValue.TabIndex = 7;
			this.labelFailValue.Text = "----";
			// 
			// labelPassValue
			// 
			this.labelPassValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelPassValue.AutoSize = true;
			this.labelPassValue.Location = new System.Drawing.Point(39, 62);
			this.labelPassValue.Name = "labelPassValue";
			this.labelPassValue.Size = new System.Drawing.Size(29, 12);
			this.labelPassValue.TabIndex = 6;
			this.labelPassValue.Text = "----";
			// 
			// labelFail
			// 
			this.labelFail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelFail.AutoSize = true;
			this.labelFail.Location = new System.Drawing.Point(6, 84);
			this.labelFail.Name = "labelFail";
			this.labelFail.Size = new System.Drawing.Size(24, 12);
			this.labelFail.TabIndex = 3;
			this.labelFail.Text = "Fail";
			// 
			// labelPass
			// 
			this.labelPass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelPass.AutoSize = true;
			this.labelPass.Location = new System.Drawing.Point(6, 62);
			this.labelPass.Name = "labelPass";
			this.labelPass.Size = new System.Drawing.Size(30, 12);
			this.labelPass.TabIndex = 2;
			this.labelPass.Text = "Pass";
			// 
			// labelUpperLimit
			// 
			this.labelUpperLimit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelUpperLimit.AutoSize = true;
			this.labelUpperLimit.Location = new System.Drawing.Point(6, 40);
			this.labelUpperLimit.Name = "labelUpperLimit";
			this.labelUpperLimit.Size = new System.Drawing.Size(64, 12);
			this.labelUpperLimit.TabIndex = 1;
			this.labelUpperLimit.Text = "Upper Limit";
			// 
			// labelLowerLimit
			// 
			this.labelLowerLimit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelLowerLimit.AutoSize = true;
			this.labelLowerLimit.Location = new System.Drawing.Point(6, 18);
			this.labelLowerLimit.Name = "labelLowerLimit";
			this.labelLowerLimit.Size = new System.Drawing.Size(64, 12);
			this.labelLowerLimit.TabIndex = 0;
			this.labelLowerLimit.Text = "Lower Limit";
			// 
			// groupBoxDataStatistics
			// 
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
			this.groupBoxDataStatistics.Location = new System.Drawing.Point(3, 3);
			this.groupBoxDataStatistics.Name = "groupBoxDataStatistics";
			this.groupBoxDataStatistics.Size = new System.Drawing.Size(157, 238);
			this.groupBoxDataStatistics.TabIndex = 7;
			this.groupBoxDataStatistics.TabStop = false;
			this.groupBoxDataStatistics.Text = "Data Statistics";
			// 
			// labelCpkValue
			// 
			this.labelCpkValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCpkValue.Location = new System.Drawing.Point(76, 216);
			this.labelCpkValue.Name = "labelCpkValue";
			this.labelCpkValue.Size = new System.Drawing.Size(75, 12);
			this.labelCpkValue.TabIndex = 25;
			this.labelCpkValue.Text = "----";
			// 
			// labelCpValue
			// 
			this.labelCpValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCpValue.Location = new System.Drawing.Point(76, 194);
			this.labelCpValue.Name = "labelCpValue";
			this.labelCpValue.Size = new System.Drawing.Size(75, 12);
			this.labelCpValue.TabIndex = 24;
			this.labelCpValue.Text = "----";
			// 
			// labelMaxDataValue
			// 
			this.labelMaxDataValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMaxDataValue.Location = new System.Drawing.Point(76, 172);
			this.labelMaxDataValue.Name = "labelMaxDataValue";
			this.labelMaxDataValue.Size = new System.Drawing.Size(75, 12);
			this.labelMaxDataValue.TabIndex = 21;
			this.labelMaxDataValue.Text = "----";
			// 
			// labelMinDataValue
			// 
			this.labelMinDataValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMinDataValue.Location = new System.Drawing.Point(76, 150);
			this.labelMinDataValue.Name = "labelMinDataValue";
			this.labelMinDataValue.Size = new System.Drawing.Size(75, 12);
			this.labelMinDataValue.TabIndex = 20;
			this.labelMinDataValue.Text = "----";
			// 
			// label3SigmaValue
			// 
			this.label3SigmaValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.label3SigmaValue.Location = new System.Drawing.Point(76, 128);
			this.label3SigmaValue.Name = "label3SigmaValue";
			this.label3SigmaValue.Size = new System.Drawing.Size(75, 12);
			this.label3SigmaValue.TabIndex = 17;
			this.label3SigmaValue.Text = "----";
			// 
			// label2SigmaValue
			// 
			this.label2SigmaValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.label2SigmaValue.Location = new System.Drawing.Point(76, 106);
			this.label2SigmaValue.Name = "label2SigmaValue";
			this.label2SigmaValue.Size = new System.Drawing.Size(75, 12);
			this.label2SigmaValue.TabIndex = 16;
			this.label2SigmaValue.Text = "----";
			// 
			// labelSigmaValue
			// 
			this.labelSigmaValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSigmaValue.Location = new System.Drawing.Point(76, 84);
			this.labelSigmaValue.Name = "labelSigmaValue";
			this.labelSigmaValue.Size = new System.Drawing.Size(75, 12);
			this.labelSigmaValue.TabIndex = 13;
			this.labelSigmaValue.Text = "----";
			// 
			// labelMedianValue
			// 
			this.labelMedianValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMedianValue.Location = new System.Drawing.Point(76, 62);
			this.labelMedianValue.Name = "labelMedianValue";
			this.labelMedianValue.Size = new System.Drawing.Size(75, 12);
			this.labelMedianValue.TabIndex = 12;
			this.labelMedianValue.Text = "----";
			// 
			// labelMeanValue
			// 
			this.labelMeanValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMeanValue.Location = new System.Drawing.Point(76, 40);
			this.labelMeanValue.Name = "labelMeanValue";
			this.labelMeanValue.Size = new System.Drawing.Size(75, 12);
			this.labelMeanValue.TabIndex = 9;
			this.labelMeanValue.Text = "----";
			// 
			// labelSamplesValue
			// 
			this.labelSamplesValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSamplesValue.Location = new System.Drawing.Point(76, 18);
			this.labelSamplesValue.Name = "labelSamplesValue";
			this.labelSamplesValue.Size = new System.Drawing.Size(75, 12);
			this.labelSamplesValue.TabIndex = 8;
			this.labelSamplesValue.Text = "----";
			// 
			// labelCpk
			// 
			this.labelCpk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCpk.AutoSize = true;
			this.labelCpk.Location = new System.Drawing.Point(6, 216);
			this.labelCpk.Name = "labelCpk";
			this.labelCpk.Size = new System.Drawing.Size(25, 12);
			this.labelCpk.TabIndex = 23;
			this.labelCpk.Text = "Cpk";
			// 
			// labelCp
			// 
			this.labelCp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCp.AutoSize = true;
			this.labelCp.Location = new System.Drawing.Point(6, 194);
			this.labelCp.Name = "labelCp";
			this.labelCp.Size = new System.Drawing.Size(19, 12);
			this.labelCp.TabIndex = 22;
			this.labelCp.Text = "Cp";
			// 
			// labelMaxData
			// 
			this.labelMaxData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMaxData.AutoSize = true;
			this.labelMaxData.Location = new System.Drawing.Point(6, 172);
			this.labelMaxData.Name = "labelMaxData";
			this.labelMaxData.Size = new System.Drawing.Size(54, 12);
			this.labelMaxData.TabIndex = 19;
			this.labelMaxData.Text = "Max Data";
			// 
			// labelMinData
			// 
			this.labelMinData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMinData.AutoSize = true;
			this.labelMinData.Location = new System.Drawing.Point(6, 150);
			this.labelMinData.Name = "labelMinData";
			this.labelMinData.Size = new System.Drawing.Size(51, 12);
			this.labelMinData.TabIndex = 18;
			this.labelMinData.Text = "Min Data";
			// 
			// label3Sigma
			// 
			this.label3Sigma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.label3Sigma.AutoSize = true;
			this.label3Sigma.Location = new System.Drawing.Point(6, 128);
			this.label3Sigma.Name = "label3Sigma";
			this.label3Sigma.Size = new System.Drawing.Size(46, 12);
			this.label3Sigma.TabIndex = 15;
			this.label3Sigma.Text = "3 Sigma";
			// 
			// label2Sigma
			// 
			this.label2Sigma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.label2Sigma.AutoSize = true;
			this.label2Sigma.Location = new System.Drawing.Point(6, 106);
			this.label2Sigma.Name = "label2Sigma";
			this.label2Sigma.Size = new System.Drawing.Size(46, 12);
			this.label2Sigma.TabIndex = 14;
			this.label2Sigma.Text = "2 Sigma";
			// 
			// labelSigma
			// 
			this.labelSigma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSigma.AutoSize = true;
			this.labelSigma.Location = new System.Drawing.Point(6, 84);
			this.labelSigma.Name = "labelSigma";
			this.labelSigma.Size = new System.Drawing.Size(36, 12);
			this.labelSigma.TabIndex = 11;
			this.labelSigma.Text = "Sigma";
			// 
			// labelMedian
			// 
			this.labelMedian.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMedian.AutoSize = true;
			this.labelMedian.Location = new System.Drawing.Point(6, 62);
			this.labelMedian.Name = "labelMedian";
			this.labelMedian.Size = new System.Drawing.Size(41, 12);
			this.labelMedian.TabIndex = 10;
			this.labelMedian.Text = "Median";
			// 
			// labelMean
			// 
			this.labelMean.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelMean.AutoSize = true;
			this.labelMean.Location = new System.Drawing.Point(6, 40);
			this.labelMean.Name = "labelMean";
			this.labelMean.Size = new System.Drawing.Size(32, 12);
			this.labelMean.TabIndex = 7;
			this.labelMean.Text = "Mean";
			// 
			// labelSamples
			// 
			this.labelSamples.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.labelSamples.AutoSize = true;
			this.labelSamples.Location = new System.Drawing.Point(6, 18);
			this.labelSamples.Name = "labelSamples";
			this.labelSamples.Size = new System.Drawing.Size(48, 12);
			this.labelSamples.TabIndex = 6;
			this.labelSamples.Text = "Samples";
			// 
			// ChartImageControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.panelStatisticalData);
			this.Name = "ChartImageControl";
			this.Size = new System.Drawing.Size(400, 300);
			this.panelStatisticalData.ResumeLayout(false);
			this.groupBoxTestStatistics.ResumeLayout(false);
			this.groupBoxTestStatistics.PerformLayout();
			this.groupBoxDataStatistics.ResumeLayout(false);
			this.groupBoxDataStatistics.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion


		public ChartType ChartTargetType {
			get {
				return this.m_ChartTargetType;
			}

			set {
				// Only a real change rebuilds; assigning the current type keeps the existing chart
				// and its state. RebuildChart must run before SetPartsLocation, because layout
				// works on the newly created m_Chart.
				if ((value != this.m_ChartTargetType)) {
					this.m_ChartTargetType = value;
					RebuildChart();
					SetPartsLocation();
				}
			}
		}

		public bool InverseBG {
			get {
				return this.m_InverseBG;
			}

			set {
				if ((value != this.m_InverseBG)) {
					this.m_InverseBG = value;
					// Forwards the flag to the live chart; with None it is only stored, and
					// DrawAll re-applies it before every draw.
					switch (m_ChartTargetType) {
						case ChartType.Graph:
							this.m_ChartGraph.InverseBG = value;
							break;
						case ChartType.Histogram:
							this.m_ChartHistogram.InverseBG = value;
							break;
					}
				}
			}
		}

		public bool AddStatisticalData {
			get {
				return this.m_AddStatisticalData;
			}

			set {
				if ((value != this.m_AddStatisticalData)) {
					this.m_AddStatisticalData = value;
					// Shows or hides the statistics panel and resizes the control to match.
					SetPartsLocation();
				}
			}
		}

		public Size ChartSize {
			get {
				return this.m_ChartSize;
			}

			set {
				// Size is a struct compared by value, so only a real change in width or height
				// triggers a new layout.
				if ((value != this.m_ChartSize)) {
					this.m_ChartSize = value;
					SetPartsLocation();
				}
			}
		}


		public void DrawAll(TestDataCollection item_data, int dut_no, TestItemCollection items)
		{
			// Both panels are filled before the chart draws, and with null data they show
			// NO_DATA_LABEL.
			DrawDataStatisticsPanel(item_data, dut_no);
			DrawTestStatisticsPanel(item_data, dut_no);

			switch (m_ChartTargetType) {
				case ChartType.Graph:
					m_ChartGraph.InverseBG = m_InverseBG;
					m_ChartGraph.DrawChart(int.MinValue, item_data, dut_no, items);
					break;
				case ChartType.Histogram:
					// The histogram first has its cell data rebuilt from the item collection's DUT
					// list, selection states and selection mode. This step is skipped for null
					// data, but DrawChart still receives the null.
					int[] dut_no_list = items.DUTNoList;
					bool[] dut_target_list = items.SelectedDUTState;
					bool sel_dut_mode = items.IsSelectedDUTMode;
					if (item_data != null)
						item_data.RebuildCellData(dut_no_list, dut_target_list, sel_dut_mode);
					m_ChartHistogram.InverseBG = m_InverseBG;
					m_ChartHistogram.DrawChart(int.MinValue, item_data, dut_no, items);
					break;
			}
		}

		/// <summary>
		/// DrawToBitmap captures the control and its child controls at full size. The chart's own
		/// GetBitmap is then painted at the chart's location on top of it. Any failure along the
		/// way is rethrown as an Exception with a fixed message, and the caller owns the returned
		/// bitmap.
		/// </summary>
		public Bitmap GetBitmap()
		{
			Bitmap ret = null;

			try {
				ret = new Bitmap(this.Width, this.Height);
				this.DrawToBitmap(ret, new Rectangle(0, 0, this.Size.Width, this.Size.Height));

				Graphics g = Graphics.FromImage(ret);

				switch (m_ChartTargetType) {
					case ChartType.Graph:
						g.DrawImage(m_ChartGraph.GetBitmap(), m_ChartGraph.Location);
						break;
					case ChartType.Histogram:
						g.DrawImage(m_ChartHistogram.GetBitmap(), m_ChartHistogram.Location);
						break;
				}
				g.Dispose();
			}
			catch (Exception) {
				throw new Exception("It failed in creating the image data.");
			}

			return (ret);
		}



		/// <summary>
		/// Both old charts are removed from Controls and disposed whichever type was active, so at
		/// most one chart control is ever hosted.
		/// </summary>
		private void RebuildChart()
		{
			if ((this.m_ChartGraph != null)) {
				this.Controls.Remove(m_ChartGraph);
				m_ChartGraph.Dispose();
				m_ChartGraph = null;
			}
			if ((this.m_ChartHistogram != null)) {
				this.Controls.Remove(m_ChartHistogram);
				m_ChartHistogram.Dispose();
				m_ChartHistogram = null;
			}
			this.m_Chart = null;

			switch (m_ChartTargetType) {
				case ChartType.Graph:
					m_ChartGraph = new StatisticalAnalysisChartGraph();
					this.Controls.Add(m_ChartGraph);
					this.m_Chart = m_ChartGraph;
					break;
				case ChartType.Histogram:
					m_ChartHistogram = new StatisticalAnalysisChartHistogram();
					this.Controls.Add(m_ChartHistogram);
					this.m_Chart = m_ChartHistogram;
					break;
			}
		}

		/// <summary>
		/// Example: a 400x200 chart with the 326x244 panel gives a 726x244 control. The chart sits
		/// at (0,0) and the panel at (400,0), and the taller of the two sets the control's height.
		/// Without the panel, the control takes exactly the chart's size.
		/// </summary>
		private void SetPartsLocation()
		{
			if ((m_Chart != null)) {
				if (m_AddStatisticalData == true) {
					panelStatisticalData.Visible = true;
					int height = 0;

					if ((m_ChartSize.Height > panelStatisticalData.Height)) {
						height = m_ChartSize.Height;
					}
					else {
						height = panelStatisticalData.Height;
					}
					this.Size = new Size((m_ChartSize.Width + panelStatisticalData.Width), height);

					m_Chart.Location = new Point(0, 0);
					m_Chart.Size = m_ChartSize;

					panelStatisticalData.Location = new Point(m_ChartSize.Width, 0);
				}
				else {
					panelStatisticalData.Visible = false;

					this.Size = m_ChartSize;
					m_Chart.Size = m_ChartSize;
				}
			}
		}

		/// <summary>
		/// Sample count is formatted without the invalid flag. Every other value passes
		/// IsInvalidStatistics so ResultRealValue.GetString can format it accordingly.
		/// </summary>
		private void DrawDataStatisticsPanel(TestDataCollection item_data, int dut_no)
		{
			if ((item_data == null)) {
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
			else {
				bool inv_statistics = item_data[dut_no].IsInvalidStatistics;	// Whether statistical data is invalid or not

				this.groupBoxDataStatistics.Enabled = true;
				this.labelSamplesValue.Text = ResultIntegerValue.GetString(item_data[dut_no].SampleCount);
				this.labelMeanValue.Text = ResultRealValue.GetString(item_data[dut_no].Mean, inv_statistics);
				this.labelMedianValue.Text = ResultRealValue.GetString(item_data[dut_no].Median, inv_statistics);
				this.labelSigmaValue.Text = ResultRealValue.GetString(item_data[dut_no].Sigma, inv_statistics);
				// The 2 and 3 sigma values are derived here; for example a sigma of 0.5 gives 1.0
				// and 1.5.
				this.label2SigmaValue.Text = ResultRealValue.GetString(item_data[dut_no].Sigma * 2.0, inv_statistics);
				this.label3SigmaValue.Text = ResultRealValue.GetString(item_data[dut_no].Sigma * 3.0, inv_statistics);
				this.labelMinDataValue.Text = ResultRealValue.GetString(item_data[dut_no].Minimum, inv_statistics);
				this.labelMaxDataValue.Text = ResultRealValue.GetString(item_data[dut_no].Maximum, inv_statistics);
				this.labelCpValue.Text = ResultRealValue.GetString(item_data[dut_no].Cp, inv_statistics);
				this.labelCpkValue.Text = ResultRealValue.GetString(item_data[dut_no].Cpk, inv_statistics);
			}
		}

		private void DrawTestStatisticsPanel(TestDataCollection item_data, int dut_no)
		{
			if ((item_data == null)) {
				this.groupBoxTestStatistics.Enabled = false;
				this.labelLowerLimitValue.Text = NO_DATA_LABEL;
				this.labelUpperLimitValue.Text = NO_DATA_LABEL;
				this.labelPassValue.Text = NO_DATA_LABEL;
				this.labelFailValue.Text = NO_DATA_LABEL;
				this.labelPassRatio.Text = NO_DATA_LABEL;
				this.labelFailRatio.Text = NO_DATA_LABEL;
			}
			else {
				this.groupBoxTestStatistics.Enabled = true;
				// The limits are formatted without the invalid-statistics flag that the data panel
				// uses.
				this.labelLowerLimitValue.Text = ResultRealValue.GetString(item_data[dut_no].LimitLower);
				this.labelUpperLimitValue.Text = ResultRealValue.GetString(item_data[dut_no].LimitUpper);
				this.labelPassValue.Text = ResultIntegerValue.GetString(item_data[dut_no].PassCount);
				this.labelFailValue.Text = ResultIntegerValue.GetString(item_data[dut_no].FailCount);
				// Ratio is count divided by SampleCount times 100; for example 45 passes out of 50
				// samples gives 90 followed by " %". The cast makes the division a double, so a
				// SampleCount of 0 yields infinity or NaN instead of throwing.
				this.labelPassRatio.Text = ResultRealValue.GetString(((double)item_data[dut_no].PassCount) / item_data[dut_no].SampleCount * 100.0) + " %";
				this.labelFailRatio.Text = ResultRealValue.GetString(((double)item_data[dut_no].FailCount) / item_data[dut_no].SampleCount * 100.0) + " %";
			}
		}
	}
}
