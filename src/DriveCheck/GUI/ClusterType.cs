/*
 * Enumerates five cluster states: used, free, fragmented, unmovable and contiguos.
 */
using System.Windows.Forms;
using log4net;
using DriveCheck.Check;

namespace DriveCheck.GUI
{
    public enum ClusterType { used, free, fragmented, unmovable, contiguos };
}
