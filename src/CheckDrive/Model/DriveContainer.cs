/*
 * Holds the baseline drive list that the guard service saves to and loads from JSON, and finds
 * entries by CompareTo rather than by reference.
 */
using Controller.SmartData;
using System;
using System.Collections.Generic;

namespace CheckDrive.Model
{
    public class DriveContainer
    {
        private List<Drive> _drives = new List<Drive>();
        public List<Drive> Drives
        {
            get
            {
                return _drives;
            }
        }

        /// <summary>
        /// Returns null for a null argument or when no stored drive compares equal.
        /// </summary>
        public Drive? GetDrive(Drive selectedDrive)
        {
            if (selectedDrive is null)
            {
                return null;
            }
            return _drives.Find(d => d.CompareTo(selectedDrive) == 0);
        }
    }
}
