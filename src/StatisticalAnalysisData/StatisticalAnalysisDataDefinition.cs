namespace StatisticalAnalysisData
{
    // The host answers this to hand a control the data of one item.
    public delegate void RequestTestDataEventHandler(object sender, RequestTestDataEventArgs e);

    // A chart raises this when its item is clicked.
    public delegate void ItemSelectionEventHandler(object sender, ItemSelectionEventArgs e);

    /// <summary>
    /// The order follows HistogramControl's style combo box, which casts its index to this type.
    /// </summary>
    public enum HistogramStyle
    {
        Total,
        TotalStacking,
        EachDUT
    }

    public enum HistogramScaleModeX
    {
        Auto,
        Manual
    }
}
