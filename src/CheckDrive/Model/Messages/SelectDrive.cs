/*
 * Message carrying one PnP device id string.
 */
namespace CheckDrive.Model.Messages
{
    public class SelectDrive
    {
        public string PnpDeviceId { get; }
        public SelectDrive(string id)
        {
            PnpDeviceId = id;
        }
    }
}
