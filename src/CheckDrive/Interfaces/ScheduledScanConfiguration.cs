/*
 * Immutable schedule for a recurring scan, made of a week interval, days of the week and a time of
 * day. System.Text.Json builds it through the annotated constructor, and the days sequence is kept
 * as the reference passed in.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CheckDrive.Interfaces
{
    public readonly struct ScheduledScanConfiguration
    {
        public byte WeekInterval { get; }
        public IEnumerable<DayOfWeek> DaysOfWeek { get; }
        public TimeSpan TimeOfDay { get; }

        [JsonConstructor]
        public ScheduledScanConfiguration(byte weekInterval, IEnumerable<DayOfWeek> daysOfWeek, TimeSpan timeOfDay)
        {
            WeekInterval = weekInterval;
            DaysOfWeek = daysOfWeek;
            TimeOfDay = timeOfDay;
        }
    }
}
