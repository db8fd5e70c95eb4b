public class TableLayoutPanelDB : System.Windows.Forms.TableLayoutPanel
{
    public TableLayoutPanelDB() : base()
    {
        bool e = false;
        try
        {
            DoubleBuffered = true;
            // The flag is set only after every step succeeds, so a failure while enabling double
            // buffering disposes the half-built panel before the exception leaves the constructor.
            e = true;
        }
        finally
        {
            if (!e)
            {
                base.Dispose(true);
            }
        }
    }
}
