/*
 * Declares two event delegate signatures, one taking a sender and check arguments, one taking only
 * line arguments.
 */
using log4net;
using DriveCheck.Check;

namespace DriveCheck.Logic.Check
{
    public delegate void DriveCheckEventHandler(object sender, DriveCheckEventArgs e);
    public delegate void NewLineReceivedEventHandler(NewLineReceivedEventArgs args);
}
