/*
 * Empty message; receivers react to its type alone.
 */
namespace CheckDrive.Model.Messages
{
    public class DriveUpdateFinished
    {
    }
}
