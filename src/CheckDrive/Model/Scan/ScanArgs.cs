/*
 * Declares the scan-start event delegate and the kinds of scan origin.
 */
namespace CheckDrive.Model.Scan
{
    public delegate void ScanConfigurationEventHandler(object sender, ScanConfiguration e);

    public enum ScanType
    {
        Unknown, Manual, Batch, Scheduled
    }
}
