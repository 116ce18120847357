/*
 * Message carrying the ScanConfiguration, whose Id identifies the scan it refers to.
 */
using CheckDrive.Model.Scan;

namespace CheckDrive.Model.Messages
{
    public class ScanFinished
    {
        public ScanConfiguration ScanConfiguration { get; }
        public ScanFinished(ScanConfiguration scanConfiguration)
        {
            ScanConfiguration = scanConfiguration;
        }
    }
}
