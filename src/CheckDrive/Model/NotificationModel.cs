/*
 * Notification entry with a fixed type and settable id, time, read flag and drive references. The
 * constructor sets only the type, so the other members keep their defaults until assigned.
 */
using CheckDrive.Model.Enums;
using System;
using CheckDrive.ViewModel.ViewModels;

namespace CheckDrive.Model
{
    public class NotificationModel
    {
        public NotificationType NotificationType { get; }

        public Guid Guid { get; set; }
        public DateTime DateTime { get; set; }
        public bool IsRead { get; set; }

        public DrivePartitionViewModel DrivePartitionViewModel { get; set; }
        public string DriveName { get; set; }


        public NotificationModel(NotificationType notificationType)
        {
            NotificationType = notificationType;
        }
    }
}
