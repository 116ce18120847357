/*
 * Gathers the string constants for talking to the remote service at Api: the method names, the
 * API-function names and the parameter keys. AddStandardParameter fills a caller's dictionary with
 * parameters taken from the application settings. It validates the app id before adding anything.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using CheckDrive_WPF.Properties;
using System;

namespace CheckDrive_WPF.Helper
{
    public static class ObrotiaApi
    {
        public const string Api = "https://key.vendor.example/index.php";

        // Method? 'method'
        public const string MethodProductInfo = "productInfo";
        public const string MethodRegisterPrograms = "registerPrograms";
        public const string MethodCallProductApiFunction = "callProductAPIFunction";
        public const string MethodIsEnabled = "isEnabled";
        public const string MethodIsActivated = "isActivated";

        public const string MethodInsertActivationRequest = "insertActivationRequest";

        // APIMethod? 'apimethod'
        public const string ApiFunctionGetAdvertisement = "getAdvertisement";

        public const string ApiFunctionInformCutomer = "informCustomer";

        // Parameter
        public const string ParameterMethod = "method";

        public const string ParameterApiMethod = "apimethod";
        public const string ParameterEmail = "email";
        public const string ParameterPromoTag = "promoTag";
        public const string ParameterAppName = "appName";
        public const string ParameterAppId = "appId";
        public const string ParameterVersion = "version";
        public const string ParameterFirstName = "firstname";
        public const string ParameterLastName = "lastname";
        public const string ParameterLanguageCode = "lang";
        public const string ParameterBuildNumber = "buildNumber";
        public const string ParameterBuildId = "buildId";
        public const string ParameterFeatureAdvertisment = "feat_adv";
        public const string ParameterFeatureRegistration = "feat_reg";
        public const string ParameterFeatureTip = "feat_tip";
        public const string ParameterFeatureExpires = "feat_exp";
        public const string ParameterActivationDate = "activationDate";
        public const string ParameterRegister = "register";
        public const string ParameterVersions = "versions";
        public const string ParameterPrograms = "programs";
        public const string ParameterProgram = "program";
        public const string ParameterOsVersion = "osVersion";
        public const string ParameterOsVersionDetails = "osVersionDetails";
        public const string ParameterPlatformVersion = "platformVersion";
        public const string ParameterArchitecture = "architecture";
        public const string ParameterEdition = "edition";
        public const string ParameterOsLang = "osLang";
        public const string ParameterQuery = "query";
        public const string ParameterWidth = "width";
        public const string ParameterHeight = "height";
        public const string ParameterCode = "code";
        public const string ParameterText = "text";

        #region Standard Parameter

        /// <summary>
        ///   Checks settings for mandatory arguments and valid values and adds values to dictionary
        /// </summary>
        /// <param name="dictionary"> Dictionary to add parameters to </param>
        /// <exception cref="ArgumentException">
        ///   If appsettings-argument is missing or not valid
        /// </exception>
        public static void AddStandardParameter(ref Dictionary<string, string> dictionary)
        {

            // Only the exact value "0" is rejected here. Because the check runs before any Add, a
            // rejected call leaves the dictionary unchanged.
            if (Settings.Default.AppId == "0")
                throw new ArgumentException(
                    "parameter: appInformation.AppId not valid");

            // Dictionary.Add throws ArgumentException when the key is already present. The
            // dictionary must not yet hold any key this method adds, so calling it twice on the
            // same dictionary fails at this line.
            dictionary.Add(ParameterAppId, Settings.Default.AppId.ToString());

            // Formatted with the invariant culture so that any culture-sensitive formatting of the
            // version follows fixed rules rather than the user's regional settings.
            var versionString =
                Settings.Default.AppVersion.ToString(CultureInfo.InvariantCulture);

            // The version is optional: a blank result leaves the key out instead of adding an
            // empty value.
            if (!string.IsNullOrWhiteSpace(versionString))
                dictionary.Add(ParameterVersion, versionString);

            // The promo tag always produces an entry. It uses the override when that has visible
            // text, and otherwise the fixed fallback below.
            if (!string.IsNullOrWhiteSpace(Settings.Default.OverrideAffiliate))
            {
                dictionary.Add(ParameterPromoTag, Settings.Default.OverrideAffiliate);
            }
            else
            {
                dictionary.Add(ParameterPromoTag, "CHK-W");
            }

            // Build number and build id are checked separately, so either, both or neither may be
            // added.
            if (!string.IsNullOrWhiteSpace(Settings.Default.HudsonBuildNumber))
                dictionary.Add(ParameterBuildNumber, Settings.Default.HudsonBuildNumber);
            if (!string.IsNullOrWhiteSpace(Settings.Default.HudsonBuildID))
                dictionary.Add(ParameterBuildId, Settings.Default.HudsonBuildID);

            if (!string.IsNullOrWhiteSpace(Settings.Default.AppName))
                dictionary.Add(ParameterAppName, Settings.Default.AppName);

            // The language comes from a different settings source than Settings.Default, and a
            // blank id leaves the lang key out.
            if (!string.IsNullOrWhiteSpace(AbSettings.G.Language.LanguageId))
                dictionary.Add(ParameterLanguageCode, AbSettings.G.Language.LanguageId);
        }

        #endregion
    }
}
