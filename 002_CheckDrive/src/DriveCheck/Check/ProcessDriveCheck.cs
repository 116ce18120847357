using log4net;
using Obrotia.Win32.Controller;
using DriveCheck.Check;

namespace DriveCheck.Check
{
    public delegate void DriveCheckEventHandler(object sender, DriveCheckEventArgs e);
    /// <summary>
    /// Receives each new line through its event arguments.
    /// </summary>
    public delegate void NewLineReceivedEventHandler(NewLineReceivedEventArgs args);
}
