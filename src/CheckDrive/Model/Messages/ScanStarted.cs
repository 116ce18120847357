/*
 * Message carrying the ScanConfiguration, whose Id identifies the scan it refers to.
 */
using CheckDrive.Model.Scan;

namespace CheckDrive.Model.Messages
{
    public class ScanStarted
    {
        public ScanConfiguration ScanConfiguration { get; }
        public ScanStarted(ScanConfiguration scanConfiguration)
        {
            ScanConfiguration = scanConfiguration;
        }
    }
}
