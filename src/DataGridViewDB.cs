using System.Reflection;
using System.Windows.Forms;

using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;

/// <summary>
///DataGridViewDB の概要の説明です
/// </summary>
[DefaultMember("Item")]
public class DataGridViewDB : DataGridView
{
    /// <summary>
    /// constructor of DataGridViewDB
    /// </summary>
	public DataGridViewDB ()
	{
        try
        {
            this.DoubleBuffered = true;
        }
        catch   
        {
            // If enabling double buffering throws, the partly built control is disposed here so
            // its resources are released before the error leaves the constructor.
            base.Dispose(true);
            // A bare throw keeps the original exception and stack trace.
            throw;
        }

	}

    /// <summary>
    /// Releases the resources used by the grid.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);

    }// end Dispose

}//  end DataGridViewDB
