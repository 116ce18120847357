/*
 * Checks that the English language file has a text for every health state, a tooltip text under
 * the state's key with ".ToolTip" appended, and a text for every SMART attribute type under
 * "CheckDrive.SmartAttribute." followed by the enum member name.
 */
using System;
using System.IO;
using AbLanguage;
using CheckDrive.Helpers;
using Controller.SmartData;
using Xunit;

namespace CheckDrive.Tests
{
    public class LanguageTests
    {
        private static readonly Language English = new Language(
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", "en.json"), System.Globalization.CultureInfo.InvariantCulture);

        [Fact]
        public void EveryHealthStateAndAttributeHasItsTexts()
        {
            // Enum.GetValues walks every member, so a new state or attribute type fails here until
            // the file gets its key.
            foreach (State state in Enum.GetValues(typeof(State)))
            {
                Assert.Contains(HealthStateHelper.GetStateTranslationKey(state), English.Translations.Keys);
                Assert.Contains(HealthStateHelper.GetStateTranslationKey(state) + ".ToolTip", English.Translations.Keys);
            }

            foreach (SmartAttributeType type in Enum.GetValues(typeof(SmartAttributeType)))
            {
                Assert.Contains("CheckDrive.SmartAttribute." + type, English.Translations.Keys);
            }
        }
    }
}
