using System;
using System.Windows.Forms;

namespace StatisticalAnalysisCommon
{
    /// <summary>
    /// Object for GridItemSelectionEventArgs
    /// </summary>
    public class GridItemSelectionEventArgs : EventArgs
    {
        /// <summary>
        /// A field of DataGridViewRow
        /// </summary>
        private DataGridViewRow[] m_TargetRows;

        /// <summary>
        /// constractor
        /// </summary>
        /// <param name="rows">line it does for event</param>
        public GridItemSelectionEventArgs(DataGridViewRow[] rows)
        {
            // The array reference is kept as given, not copied, and null is accepted, so later
            // changes to the caller's array show through here.
            m_TargetRows = rows;
        }

        /// <summary>
        /// Property of DataGridViewRow
        /// </summary>
        public DataGridViewRow[] TargetRows
        {
            // Returns the same stored array, so handlers share one instance and may see each
            // other's element changes.
            get { return m_TargetRows; }
        }

    }

}
