/// <summary>
/// A table layout panel that turns on double buffering when it is built and disposes itself if that
/// step throws.
/// </summary>
public class TableLayoutPanelDB : System.Windows.Forms.TableLayoutPanel
{
    public TableLayoutPanelDB() : base()
    {
        bool initialized = false;
        try
        {
            DoubleBuffered = true;
            initialized = true;
        }
        finally
        {
            if (!initialized)
            {
                base.Dispose(true);
            }
        }
    }
}
