namespace StatisticalAnalysisCommon
{
    // A delegate type for hooking up change notifications.
    public delegate void GridItemSelectionEventHandler(object sender, GridItemSelectionEventArgs e);
}
