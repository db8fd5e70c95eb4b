using System;

namespace StatisticalAnalysisData
{
    /// <summary>
    /// A control asks its host for the data of ItemNo; the host's handler fills ItemData and, if it
    /// wants one DUT shown, DUTNo.
    /// </summary>
    public class RequestTestDataEventArgs : EventArgs
    {
        private int m_ItemNo;
        private TestDataCollection m_ItemData = null;
        private int m_DUTNo = TestDataCollection.DUT_NO_TOTAL;

        public RequestTestDataEventArgs(int item_no)
        {
            m_ItemNo = item_no;
        }

        public int ItemNo
        {
            get { return m_ItemNo; }
        }

        public TestDataCollection ItemData
        {
            get { return m_ItemData; }
            set { m_ItemData = value; }
        }

        public int DUTNo
        {
            get { return m_DUTNo; }
            set { m_DUTNo = value; }
        }
    }
}
