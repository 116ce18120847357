/*
 * Builds one CustomDayOfWeek for each DayOfWeek value, Sunday through Saturday, giving seven items
 * that each follow language changes on their own.
 */
using System;
using System.Collections.Generic;

namespace CheckDrive_WPF.Helper {
    public static class DayOfWeekHelper {
        public static List<CustomDayOfWeek> GenerateCustomDayOfWeeks() {
            List<CustomDayOfWeek> days = new List<CustomDayOfWeek>();
            foreach (DayOfWeek day in Enum.GetValues(typeof (DayOfWeek))) {
                days.Add(new CustomDayOfWeek(day));
            }

            return days;
        }
    }
}
