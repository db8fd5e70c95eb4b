using System.Collections.Generic;

namespace StatisticalAnalysisData
{
    /// <summary>
    /// The items of one data set, numbered from 0 in the order added, and the host's choice of
    /// DUTs to show.
    /// </summary>
    public class TestItemCollection
    {
        private List<TestDataCollection> m_Items = new List<TestDataCollection>();
        private bool[] m_SelectedDUTState = new bool[0];
        private bool m_IsSelectedDUTMode = false;

        public int ItemCount
        {
            get { return m_Items.Count; }
        }

        public TestDataCollection this[int item_no]
        {
            get { return m_Items[item_no]; }
        }

        /// <summary>
        /// The DUT numbers present in any item, ascending.
        /// </summary>
        public int[] DUTNoList
        {
            get
            {
                SortedSet<int> dut_set = new SortedSet<int>();
                foreach (TestDataCollection item in m_Items)
                {
                    foreach (int dut_no in item)
                    {
                        dut_set.Add(dut_no);
                    }
                }
                int[] result = new int[dut_set.Count];
                dut_set.CopyTo(result);
                return result;
            }
        }

        /// <summary>
        /// One flag for each DUT of DUTNoList; when the DUTs have changed since the flags were set,
        /// all of them are true again.
        /// </summary>
        public bool[] SelectedDUTState
        {
            get
            {
                int count = DUTNoList.Length;
                if (m_SelectedDUTState.Length != count)
                {
                    m_SelectedDUTState = new bool[count];
                    for (int i = 0; i < count; i++)
                    {
                        m_SelectedDUTState[i] = true;
                    }
                }
                return m_SelectedDUTState;
            }
            set
            {
                m_SelectedDUTState = value;
            }
        }

        /// <summary>
        /// In selected-DUT mode only the DUTs whose SelectedDUTState flag is true are shown and
        /// counted.
        /// </summary>
        public bool IsSelectedDUTMode
        {
            get { return m_IsSelectedDUTMode; }
            set { m_IsSelectedDUTMode = value; }
        }

        public void Add(TestDataCollection item)
        {
            m_Items.Add(item);
        }
    }
}
