/*
 * Builds SmartAttributeViewModel rows from hand-made SmartAttribute records and checks the texts
 * one row of the health data shows: name, value, raw value, optimum and description, all taken
 * from the English language file. Every row is made through Row, which derives Id and HexId from
 * the attribute type, so a test picks only type, value, raw value and optimum. The last test
 * checks that UpdateSmartAttribute replaces the shown values and raises PropertyChanged for them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AbLanguage;
using CheckDrive.ViewModel.ViewModels;
using Controller.SmartData;
using Xunit;

namespace CheckDrive.Tests
{
    /// <summary>
    /// The rows of the health data dialogs come from SmartAttributeViewModel; its temperature
    /// conversion and the value converters read App statics, which do not load under Mono.
    /// </summary>
    public class HealthDataTests
    {
        /// <summary>
        /// Shared by all tests here and read from the Languages folder beside the test binaries
        /// with the invariant culture, so each expected text is the English file's entry.
        /// </summary>
        private static readonly Language English = new Language(
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", "en.json"), System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// HexId is the type's byte as two uppercase hex digits, e.g. a byte of 12 gives "0C", so
        /// it always agrees with Id.
        /// </summary>
        private static SmartAttributeViewModel Row(SmartAttributeType type, byte value, string rawValue, OptimumSetting optimum) =>
            new SmartAttributeViewModel(null, English, new SmartAttribute
            {
                Id = (byte)type,
                HexId = ((byte)type).ToString("X2"),
                Type = type,
                Value = value,
                RawValue = rawValue,
                OptimumSetting = optimum
            });

        [Fact]
        public void ShownAttributeHasItsNameValueOptimumAndDescription()
        {
            // Value 97, raw value 1520 and a lower-is-better optimum: value and raw value are
            // shown as given, the optimum reads "Low", and the description gets the optimum
            // sentence appended.
            var row = Row(SmartAttributeType.PowerCycleCount, 97, "1520", OptimumSetting.AsLowAsPossible);

            Assert.Equal("Power cycles", row.Name);
            Assert.Equal("97", row.ValueString);
            Assert.Equal("1520", row.RawValue);
            Assert.Equal("Low", row.OptimalValue);
            Assert.Equal("Count of full power on and off cycles. The value should be as low as possible.", row.Description);
        }

        [Fact]
        public void ValueOfZeroShowsTheRawValue()
        {
            // A value of 0 is not shown as "0": ValueString falls back to the raw value, here
            // "61".
            Assert.Equal("61", Row(SmartAttributeType.TotalLbasWritten, 0, "61", OptimumSetting.None).ValueString);
        }

        [Fact]
        public void OnlyADirectionalOptimumAddsAHint()
        {
            var high = Row(SmartAttributeType.RemainingLife, 88, "0", OptimumSetting.AsHighAsPossible);
            var none = Row(SmartAttributeType.TotalLbasRead, 100, "40", OptimumSetting.None);

            Assert.Equal("High", high.OptimalValue);
            Assert.Equal("Remaining life of the drive in percent. The value should be as high as possible.", high.Description);
            // With OptimumSetting.None the optimum shows "-" and the description ends without any
            // sentence about the optimum.
            Assert.Equal("-", none.OptimalValue);
            Assert.Equal("Total amount of data read from the drive.", none.Description);
        }

        [Fact]
        public void FreshReadingsReplaceTheShownValues()
        {
            var row = Row(SmartAttributeType.PowerOnHoursCount, 99, "120", OptimumSetting.None);
            var raised = new List<string>();
            // Collects every raised property name, so the test checks that the view is told of the
            // change and not only that the stored values change.
            row.PropertyChanged += (sender, args) => raised.Add(args.PropertyName);

            // Same attribute with the value going from 99 to 98 and the raw value from "120" to
            // "130".
            row.UpdateSmartAttribute(new SmartAttribute
            {
                Id = 0x09, HexId = "09", Type = SmartAttributeType.PowerOnHoursCount, Value = 98, RawValue = "130", OptimumSetting = OptimumSetting.None
            });

            Assert.Equal("98", row.ValueString);
            Assert.Equal("130", row.RawValue);
            Assert.Contains(nameof(SmartAttributeViewModel.ValueString), raised);
            Assert.Contains(nameof(SmartAttributeViewModel.RawValue), raised);
        }
    }
}
