using System.Collections;
using System.Collections.Generic;

namespace StatisticalAnalysisData
{
    /// <summary>
    /// One test item: its measurements per DUT, their total, and the item's graph and histogram
    /// settings. Enumerating it yields its DUT numbers in ascending order.
    /// </summary>
    public class TestDataCollection : IEnumerable
    {
        /// <summary>
        /// The DUT key of the item's total over all DUTs.
        /// </summary>
        public const int DUT_NO_TOTAL = -1;

        private string m_TestItemName;
        private string m_TestID;
        private string m_PinNameDisplayString;
        private string m_Unit;
        private bool m_Selected = false;
        private GraphData m_GraphData = new GraphData();
        private HistogramData m_HistogramData = new HistogramData();
        private SortedDictionary<int, TestData> m_DUTData = new SortedDictionary<int, TestData>();
        private TestData m_TestDataTotal = new TestData(DUT_NO_TOTAL);

        public TestDataCollection(string test_item_name, string test_id, string pin_name, string unit)
        {
            m_TestItemName = test_item_name;
            m_TestID = test_id;
            m_PinNameDisplayString = pin_name;
            m_Unit = unit;
        }

        public string TestItemName
        {
            get { return m_TestItemName; }
        }

        public string TestID
        {
            get { return m_TestID; }
        }

        public string PinNameDisplayString
        {
            get { return m_PinNameDisplayString; }
        }

        public string Unit
        {
            get { return m_Unit; }
        }

        public bool Selected
        {
            get { return m_Selected; }
            set { m_Selected = value; }
        }

        public GraphData GraphData
        {
            get { return m_GraphData; }
        }

        public HistogramData HistogramData
        {
            get { return m_HistogramData; }
        }

        public TestData TestDataTotal
        {
            get { return m_TestDataTotal; }
        }

        /// <summary>
        /// The data of DUT dut_no, the total for DUT_NO_TOTAL, or an empty one for a DUT without
        /// measurements of this item.
        /// </summary>
        public TestData this[int dut_no]
        {
            get
            {
                TestData data;
                if (dut_no == DUT_NO_TOTAL) return m_TestDataTotal;
                if (!m_DUTData.TryGetValue(dut_no, out data)) data = new TestData(dut_no);
                return data;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return m_DUTData.Keys.GetEnumerator();
        }

        /// <summary>
        /// The index of dut_no in dut_list, or -1 when it is absent.
        /// </summary>
        public int getDUTNoIndex(int dut_no, int[] dut_list)
        {
            return System.Array.IndexOf(dut_list, dut_no);
        }

        public string get_TestDataTitle(int dut_no)
        {
            return string.Format("{0}({1})", m_TestItemName, this[dut_no].TestInstanceName);
        }

        /// <summary>
        /// Adds one measurement to its DUT and to the total. The first one also centres the ideal
        /// distribution between its limits, with a sixth of their span as sigma.
        /// </summary>
        public void AddMeasurement(int dut_no, string test_instance_name, double limit_lower, double limit_upper, double measured_value, string status)
        {
            TestData data;
            if (!m_DUTData.TryGetValue(dut_no, out data))
            {
                data = new TestData(dut_no);
                m_DUTData.Add(dut_no, data);
            }
            if (m_TestDataTotal.SampleCount == 0)
            {
                m_HistogramData.CenterIdeal = (limit_lower + limit_upper) / 2.0;
                m_HistogramData.SigmaIdeal = (limit_upper - limit_lower) / 6.0;
            }
            data.Add(test_instance_name, limit_lower, limit_upper, measured_value, status);
            m_TestDataTotal.Add(test_instance_name, limit_lower, limit_upper, measured_value, status);
        }

        /// <summary>
        /// Recounts the histogram cells of every DUT and of the total. In selected-DUT mode the
        /// total counts only the DUTs of dut_no_list whose dut_target_list flag is true.
        /// </summary>
        public void RebuildCellData(int[] dut_no_list, bool[] dut_target_list, bool sel_dut_mode)
        {
            m_HistogramData.FollowData(m_TestDataTotal.Minimum, m_TestDataTotal.Maximum);
            List<TestData> target_list = new List<TestData>();
            foreach (KeyValuePair<int, TestData> pair in m_DUTData)
            {
                pair.Value.CountCells(m_HistogramData);
                int index = getDUTNoIndex(pair.Key, dut_no_list);
                if (index >= 0 && dut_target_list[index]) target_list.Add(pair.Value);
            }
            if (sel_dut_mode)
            {
                m_TestDataTotal.SumCells(target_list, m_HistogramData.CellCount);
            }
            else
            {
                m_TestDataTotal.CountCells(m_HistogramData);
            }
        }

        /// <summary>
        /// The cell boundary k, for k from 0 to CellCount: cell k spans boundary k to k + 1.
        /// </summary>
        public double get_CellBoudary(int k)
        {
            return m_HistogramData.MinimumX + k * m_HistogramData.CellWidth;
        }
    }
}
