/*
 * Message wrapping a list of drives; the list is held by reference, not copied.
 */
using System.Collections.Generic;
using Controller.SmartData;

namespace CheckDrive.Model.Messages
{
    public class DriveInitializationReady
    {
        public List<Drive> Drives { get; }

        public DriveInitializationReady(List<Drive> drives)
        {
            Drives = drives;
        }
    }
}
