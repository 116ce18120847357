/*
 * Maps an integer health value to a State band, then to a translation key and to translated texts
 * from AbstractApplication.Language. Tooltip texts use the same key with ".ToolTip" appended, so
 * both lookups always agree on the band.
 */
using AbDefault;

namespace CheckDrive.Helpers
{
    public static class HealthStateHelper
    {


        #region Methods

        public static string GetStateTranslation(int value)
        {
            return GetStateTranslation(GetState(value));
        }

        public static string GetStateTranslationKey(int value)
        {
            return GetStateTranslationKey(GetState(value));
        }

        public static string GetStateTranslationKey(State state)
        {
            // Any state without its own arm, including State.Ok, falls through to the Optimum key.
            // For example, 75 maps to Ok and so to "CheckDrive.HealthState.Optimum".
            return state switch
                   {
                           State.Unknown => "CheckDrive.HealthState.Unknown",
                           State.Critical => "CheckDrive.HealthState.Critical",
                           State.Bad => "CheckDrive.HealthState.Bad",
                           State.Medium => "CheckDrive.HealthState.Medium",
                           State.Good => "CheckDrive.HealthState.Good",
                           State.Excellent => "CheckDrive.HealthState.Excellent",
                           _ => "CheckDrive.HealthState.Optimum"
                   };
        }

        private static string GetStateTranslation(State state)
        {
            return AbstractApplication.Language.GetTranslation(GetStateTranslationKey(state));
        }

        /// <summary>
        /// Bands: 0 or below is Unknown, 1–19 Critical, 20–39 Bad, 40–59 Medium, 60–69 Good, 70–90
        /// Ok, and above 90 Excellent.
        /// </summary>
        public static State GetState(int value)
        {
            if (value <= 0)
            {
                return State.Unknown;
            }

            if (value < 20)
            {
                return State.Critical;
            }

            if (value < 40)
            {
                return State.Bad;
            }

            if (value < 60)
            {
                return State.Medium;
            }

            if (value < 70)
            {
                return State.Good;
            }

            // Values from 70 to 90 inclusive pass this test and end as Ok.
            if (value > 90)
            {
                return State.Excellent;
            }

            return State.Ok;
        }

        public static string GetToolTipTranslation(int value)
        {
            return GetToolTipTranslation(GetState(value));
        }

        private static string GetToolTipTranslation(State state)
        {
            return AbstractApplication.Language.GetTranslation(GetStateTranslationKey(state) + ".ToolTip");
        }

        #endregion
    }
}
