namespace StatisticalAnalysisData
{
    /// <summary>
    /// The trend graph's state of one item.
    /// </summary>
    public class GraphData
    {
        private bool m_Selected = false;

        public bool Selected
        {
            get { return m_Selected; }
            set { m_Selected = value; }
        }
    }
}
