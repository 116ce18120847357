using System;
using System.Collections.Generic;

namespace CheckDrive_WPF.Helper {
    public static class DayOfWeekHelper {
        public static List<CustomDayOfWeek> GenerateCustomDayOfWeeks() {
            List<CustomDayOfWeek> weeks = new List<CustomDayOfWeek>();
            // Enum order starts at Sunday, so the list always begins with Sunday whatever the
            // culture.
            foreach (DayOfWeek item in Enum.GetValues(typeof (DayOfWeek))) {
                weeks.Add(new CustomDayOfWeek(item));
            }

            return weeks;
        }
    }
}
