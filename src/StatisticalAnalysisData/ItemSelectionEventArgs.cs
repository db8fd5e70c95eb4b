using System;

namespace StatisticalAnalysisData
{
    /// <summary>
    /// Exclusive is true when the item is to be selected alone, false when it is to be toggled.
    /// </summary>
    public class ItemSelectionEventArgs : EventArgs
    {
        private int m_ItemNo;
        private bool m_Exclusive;

        public ItemSelectionEventArgs(int item_no, bool exclusive)
        {
            m_ItemNo = item_no;
            m_Exclusive = exclusive;
        }

        public int ItemNo
        {
            get { return m_ItemNo; }
        }

        public bool Exclusive
        {
            get { return m_Exclusive; }
        }
    }
}
