/*
 * Message wrapping a list of drives, held by reference as passed in.
 */
using Controller.SmartData;
using System.Collections.Generic;

namespace CheckDrive.Model.Messages
{
    public class DriveUpdateReady
    {
        public List<Drive> Drives { get; }

        public DriveUpdateReady(List<Drive> drives)
        {
            Drives = drives;
        }
    }
}
