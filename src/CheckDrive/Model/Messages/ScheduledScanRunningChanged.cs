/*
 * Message carrying a single boolean flag named State.
 */
namespace CheckDrive.Model.Messages
{
    public class ScheduledScanRunningChanged
    {
        public bool State { get; }

        public ScheduledScanRunningChanged(bool state)
        {
            State = state;
        }
    }
}
