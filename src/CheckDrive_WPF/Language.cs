/*
 * Keeps the program's interface texts in one bindable object, in step with the active language. A
 * Language fills its text properties through LanguageFactory.FillInstance and then raises one
 * PropertyChanged per public property. It does this first in its constructor and again on every
 * G.CurrentLanguageChanged. Bindings, the Lang markup extension and controls such as OkayButton
 * read the texts by property name through Instance. WriteLanguageFiles works the other way round:
 * it reads the German and DefaultValue attributes of each writable string property and merges them
 * into the two .lang files. The Get*Link and GetManualName methods build setting names from the
 * lowercased culture name and read them from Properties.Settings by reflection, falling back to an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using AbSettings;
using System.Diagnostics;
using CheckDrive_WPF.Properties;
using System.IO;
using CheckDrive_WPF.ViewModel;
using AbGui.Converters;
using System.ComponentModel;
using AbFlexTrans;
using AbSettingsKeeper;
using AbSettingsKeeper.Managers;

namespace CheckDrive_WPF
{
    /// <summary>
    /// Bindable holder of every interface text. Each public string property is filled by name from
    /// the active language, so a property name is also its key in the .lang files. The German
    /// attribute carries the German text and DefaultValue carries the English text.
    /// </summary>
    public class Language : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field of the singleton. Both the Instance getter and every constructor call
        /// write to it.
        /// </summary>
        private static Language _instance;
        /// <summary>
        /// Raised only by NotifyPropertyChanged. The text properties are auto-properties, so
        /// assigning one directly or through reflection raises nothing. That is why every path here
        /// that changes texts ends with allPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This is passed through from SettingsViewModel rather than translated. It is still in
        /// m_properties, so every language change raises a change notification for it.
        /// </summary>
        public string VersionInfo { get { return SettingsViewModel.VersionInfo; } }

        /// <summary>
        /// Lazily creates the shared instance on first access. Views bound to this object see new
        /// texts because the language-change handler refills the properties and then notifies.
        /// </summary>
        public static Language Instance
        {
            get
            {
                // False as soon as any Language has been constructed, because the constructor
                // stores itself in _instance. In that case this block and its handler are skipped,
                // and the constructed object is returned as it is.
                if (_instance == null)
                {
                    // The constructor has already written this object to _instance, so the
                    // assignment stores the same reference again.
                    _instance = new Language();
                    // Refill first and notify second. If the order were reversed, bindings would
                    // read the texts of the previous language.
                    G.CurrentLanguageChanged += delegate
                    {
                        // The empty string is passed through as the third argument unchanged.
                        LanguageFactory.FillInstance(typeof(Language), _instance, "");
                        _instance.allPropertyChanged();
                    };
                }
                // Never null here, because either this call or an earlier constructor call has set
                // the field.
                return _instance;
            }

            // Private, so outside code cannot replace the instance. Only this class can assign it.
            private set { _instance = value; }
        }

        /// <summary>
        /// Exposes the active language object from G itself, not a copy held by this class.
        /// </summary>
        public LanguageInfo LanguageInfo
        {
            get
            {
                // Not null-checked, unlike GetLanguageShortLettersLowercase, so this property
                // returns null whenever G.Language is null.
                return G.Language;
            }
        }

        /// <summary>
        /// Compares the whole lowercased culture name with "en". For example, "EN" gives true, but
        /// "en-US" becomes "en-us" and gives false. A missing language also gives false.
        /// </summary>
        public bool IsEnglish()
        {
            // Gives the same result as a plain comparison with "en", since neither null nor ""
            // equals it. The helper is called twice, and each call reads G.Language again.
            return !string.IsNullOrEmpty(GetLanguageShortLettersLowercase()) && (GetLanguageShortLettersLowercase() == "en");
        }

        /// <summary>
        /// Same rule with "de": "DE" gives true, "de-DE" gives false, and a missing language gives
        /// false.
        /// </summary>
        public bool IsGerman()
        {
            // Same two-call pattern as IsEnglish, compared with "de" instead.
            return !string.IsNullOrEmpty(GetLanguageShortLettersLowercase()) && (GetLanguageShortLettersLowercase() == "de");
        }

        /// <summary>
        /// Static form of IsGerman for callers without an instance. It goes through Instance, so it
        /// may create the singleton as a side effect.
        /// </summary>
        public static bool IsGermanStatic()
        {
            // The first Instance read may construct the singleton and hook its language-change
            // handler; the second read returns that same object. The result depends only on
            // G.Language, not on which instance is used.
            return !string.IsNullOrEmpty(Instance.GetLanguageShortLettersLowercase()) && (Instance.GetLanguageShortLettersLowercase() == "de");
        }

        /// <summary>
        /// Returns null when there is no active language or it has no culture name. Otherwise it
        /// returns the culture name lowercased, for example "DE" becomes "de". The Get*Link lookups
        /// below add this result to their setting names.
        /// </summary>
        public string GetLanguageShortLettersLowercase()
        {
            // An empty culture name passes this check and comes back as "" rather than null.
            // IsEnglish, IsGerman and IsGermanStatic treat both cases alike.
            if (AbSettings.G.Language == null || AbSettings.G.Language.LanguageCultureName == null)
            {
                return null;
            }
            else
            {
                // String.ToLower follows the current culture's casing rules, not the invariant
                // ones.
                return AbSettings.G.Language.LanguageCultureName.ToLower();
            }
        }

        /// <summary>
        /// Collects the names of all public instance properties, not only the strings. This
        /// includes VersionInfo, LanguageInfo and HasManual, so they are notified as well.
        /// WriteLanguageFiles filters out non-string and read-only properties itself.
        /// </summary>
        private string[] m_properties = typeof(Language).GetProperties(BindingFlags.Instance | BindingFlags.Public).Select(item => item.Name).ToArray();

        /// <summary>
        /// Fills all texts from the active language and notifies bindings. It then makes this
        /// object the shared instance, so the most recently constructed Language is what Instance
        /// returns.
        /// </summary>
        public Language()
        {
            // The object is passed along with its type, so FillInstance fills this new instance
            // with the texts of whatever language is active at construction time.
            LanguageFactory.FillInstance(typeof(Language), this, "");
            // Field initializers run before the constructor body, so m_properties is already
            // filled when this call walks it.
            allPropertyChanged();
            _instance = this;
            // Keeps this particular object up to date on language changes, even if it is not the
            // one Instance hands out.
            G.CurrentLanguageChanged += delegate
            {
                // Same fill-then-notify order as the Instance handler, applied to the object this
                // lambda captures.
                LanguageFactory.FillInstance(typeof(Language), this, "");
                allPropertyChanged();
            };
        }

        /// <summary>
        /// Runs once before any instance or static member is used. It tells the format converter to
        /// look up texts on this type by default.
        /// </summary>
        static Language()
        {
            // DefaultLanguageTypeToApplyToConversions is a static member of the converter type.
            // The setting is therefore shared by every use of that converter in the process, not
            // only by bindings to this class.
            StringToLocalizedStringFormatConverter.DefaultLanguageTypeToApplyToConversions = typeof(Language);
        }

        /// <summary>
        /// Checking for null keeps the call from failing when no view has subscribed yet.
        /// </summary>
        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                // Only the single property name goes into the event arguments, so subscribers
                // refresh that one property per call.
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Raises one notification per public property name rather than a single notification for
        /// all properties. Each bound text therefore re-reads its own value.
        /// </summary>
        private void allPropertyChanged()
        {
            // The notification order follows the array built by GetProperties, whose order .NET
            // does not guarantee. Nothing here depends on that order.
            foreach (string propertyName in m_properties)
            {
                NotifyPropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Rebuilds the .lang files from the attributes on this class. For each writable string
        /// property, it loads the entry of the active language, falls back to the English
        /// DefaultValue when that entry is empty, and collects the English and German attribute
        /// texts. The files are written once, after all properties have been collected. Any
        /// exception is logged and rethrown. In that case the final notification is skipped and
        /// properties updated so far keep their new values.
        /// </summary>
        public void WriteLanguageFiles(bool fromApplication = false)
        {
            // One try covers filling the properties, initializing the language manager and writing
            // both files. A failure at any of these steps skips every step after it.
            try
            {
                // Keyed by property name. Property names are unique, so Add cannot meet a
                // duplicate.
                Dictionary<string, string> englishEntries = new Dictionary<string, string>();
                // Filled independently of englishEntries. A property can land in either
                // dictionary, both or neither, depending on which attributes it carries.
                Dictionary<string, string> germanEntries = new Dictionary<string, string>();
                foreach (string propertyName in m_properties)
                {
                    // Looks the property up again by name. m_properties holds only names of public
                    // instance properties of this type, so the lookup finds the same property each
                    // name came from.
                    PropertyInfo property = typeof(Language).GetProperty(propertyName);
                    // Skips VersionInfo, LanguageInfo, HasManual and anything else that is not a
                    // settable string.
                    if (property.PropertyType != typeof(string) || !property.CanWrite)
                    {
                        continue;
                    }

                    // Requires an active language, because G.Language is used here without the
                    // null check that GetLanguageShortLettersLowercase makes. The value read here
                    // replaces whatever FillInstance put into the property earlier.
                    property.SetValue(this, G.Language.GetEntry(propertyName), null);
                    // When not called from the application, the language manager is initialized
                    // from the registry settings of G.S.AppName. This sits inside the loop, so it
                    // runs once for every writable string property, after that property has been
                    // set.
                    if (!fromApplication)
                    {
                        LanguageManager.InitializeLanguageManager(new SettingsKeeper(ManagerType.Registry, G.S.AppName, true));
                        LanguageManager.Instance.GetSupportedLanguages();
                    }

                    // Reads the value just set from the active language. This value decides
                    // whether the English default is applied.
                    string currentValue = (string)property.GetValue(this, null);
                    // GetCustomAttributes returns an empty array, not null, when no attribute of
                    // that type is present, so the Length tests below cover the absent case.
                    object[] defaultAttributes = property.GetCustomAttributes(typeof(DefaultValueAttribute), false);
                    object[] germanAttributes = property.GetCustomAttributes(typeof(GermanAttribute), false);

                    // A property needs exactly one DefaultValue attribute. Without it, the
                    // property gets no fallback text and is left out of the English file.
                    if (defaultAttributes.Length == 1)
                    {
                        // The cast expects DefaultValue to have been built from a string, and
                        // every DefaultValue in this class passes a string literal. Any other type
                        // would throw InvalidCastException and end the whole run through the catch
                        // below.
                        string defaultValue = (string)((DefaultValueAttribute)defaultAttributes[0]).Value;
                        // Null or empty counts as a missing translation. The property then shows
                        // the English default whatever the active language is.
                        if (string.IsNullOrEmpty(currentValue))
                        {
                            // One log line per property the active language leaves empty. For
                            // example, a language without a MsgBox_OK entry logs "PROPERTY
                            // MsgBox_OK NOT SET! Replacing with DefaultValue ", and the property
                            // becomes "OK".
                            G.log(string.Format("PROPERTY {0} NOT SET! Replacing with DefaultValue ", propertyName));
                            property.SetValue(this, defaultValue, null);
                        }
                        // The English dictionary always receives the attribute text, never the
                        // value loaded from the active language.
                        englishEntries.Add(propertyName, defaultValue);
                    }

                    // A property without a German attribute is only left out of the German file.
                    // It still appears in the English file.
                    if (germanAttributes.Length == 1)
                    {
                        // The German text is taken as it stands; an empty one would be added just
                        // the same. It never changes the property's current value, which only the
                        // active language and the English default decide.
                        germanEntries.Add(propertyName, ((GermanAttribute)germanAttributes[0]).Value);
                    }
                }

                writeAttributeValuesToLangFiles(englishEntries, germanEntries);
            }
            catch (Exception ex)
            {
                // Only the message text is logged, not the stack trace. The bare throw that
                // follows keeps the original stack for the caller.
                G.log(ex.Message);
                throw;
            }
            // Reached only when writing succeeded. It refreshes bindings because SetValue above
            // does not raise notifications.
            allPropertyChanged();
        }

        /// <summary>
        /// Merges the collected texts into lang\default.lang and lang\de.lang under the current
        /// working directory. A language is skipped entirely when its dictionary is empty or its
        /// file does not exist there. Keys ending in "immutable" or "nochange" (case-insensitive)
        /// are only added when the file has no text for them, so an existing translation is kept.
        /// Every other key is overwritten with the attribute text.
        /// </summary>
        private void writeAttributeValuesToLangFiles(Dictionary<string, string> EnglishAttributeEntries, Dictionary<string, string> GermanAttributeEntries)
        {
            // Path.Combine with a single argument returns it unchanged, so this is plain
            // concatenation. For example, a working directory of C:\App gives
            // C:\App\lang\default.lang.
            string englishFile = Path.Combine(Directory.GetCurrentDirectory() + "\\lang\\default.lang");
            // A missing default.lang skips the English side without any log entry, and no new file
            // is created for it.
            if (EnglishAttributeEntries.Count > 0 && File.Exists(englishFile))
            {
                // The file is loaded from the lang folder but saved two levels up. Repeated runs
                // therefore merge into the unchanged lang file each time, not into the previous
                // output.
                LanguageInfo englishInfo = AbFlexTrans.AbFlexTrans.LoadFromFile(englishFile);
                foreach (KeyValuePair<string, string> entry in EnglishAttributeEntries)
                {
                    // The suffix test is case-insensitive and applies only at the very end of the
                    // key. A key ending in "NoChange" or "IMMUTABLE" qualifies, while
                    // "NoChangeText" does not.
                    if (entry.Key.ToLower().EndsWith("immutable") || entry.Key.ToLower().EndsWith("nochange"))
                    {
                        if (string.IsNullOrEmpty(englishInfo.GetEntry(entry.Key)))
                        {
                            englishInfo.Entries.Add(entry.Key, entry.Value);
                        }
                    }
                    else
                    {
                        // Every other key takes the attribute text, whatever the file held for it
                        // before.
                        englishInfo.Entries[entry.Key] = entry.Value;
                    }
                }
                // The relative path resolves against the working directory, two levels above it.
                // For example, from C:\Src\Bin\Debug the file goes to C:\Src\default.lang, not
                // back into lang.
                AbFlexTrans.AbFlexTrans.WriteToFile(englishInfo, "../../default.lang");
            }

            // Same layout as the English file. For example, C:\App gives C:\App\lang\de.lang.
            string germanFile = Path.Combine(Directory.GetCurrentDirectory() + "\\lang\\de.lang");
            // Checked separately from the English side, so one file can be merged while the other
            // is skipped.
            if (GermanAttributeEntries.Count > 0 && File.Exists(germanFile))
            {
                // Builds the path again rather than reusing germanFile. The two strings are equal,
                // so the file loaded is the one just checked.
                LanguageInfo germanInfo = AbFlexTrans.AbFlexTrans.LoadFromFile(Directory.GetCurrentDirectory() + "\\lang\\de.lang");
                foreach (KeyValuePair<string, string> entry in GermanAttributeEntries)
                {
                    // Same suffix rule as for the English file: a key ending in "nochange" keeps
                    // an existing German translation.
                    if (entry.Key.ToLower().EndsWith("immutable") || entry.Key.ToLower().EndsWith("nochange"))
                    {
                        if (string.IsNullOrEmpty(germanInfo.GetEntry(entry.Key)))
                        {
                            germanInfo.Entries.Add(entry.Key, entry.Value);
                        }
                    }
                    else
                    {
                        // As in the English branch, every other key is overwritten with the German
                        // attribute text.
                        germanInfo.Entries[entry.Key] = entry.Value;
                    }
                }
                // Written two levels above the working directory, just like the English file.
                AbFlexTrans.AbFlexTrans.WriteToFile(germanInfo, "../../de.lang");
            }
        }

        #region shortcuts

        /// <summary>
        /// In every entry the German attribute holds the German text and DefaultValue the English
        /// text. The order of the two attributes does not matter.
        /// </summary>
        [German("Ich nutze CCFinder, um kostenlose und frei nutzbare Bilder herunterladen - und es funktioniert super :-)")]
        [DefaultValue("I use CCFinder to download pictures that are free to use - and it works great :-)")]
        public string SocialBallon_SocialMessage { get; set; }

        /// <summary>
        /// The key keeps the spelling SocialBallon. Since the key is the property name, both .lang
        /// files must use that exact spelling for the text to be found.
        /// </summary>
        [German("Frei nutzbare Bilder")]
        [DefaultValue("Free-to-use pictures")]
        public string SocialBallon_SocialTitle { get; set; }
        #endregion for section 'FreeToUse'

        #region shortcuts
        /// <summary>
        /// When the active language has no text for this key, WriteLanguageFiles sets it to "The
        /// Template" and logs the fallback. This happens in German too, since the fallback is
        /// always the DefaultValue text.
        /// </summary>
        [German("Die Vorlage")]
        [DefaultValue("The Template")]
        public string MainWindow_Title { get; set; }

        /// <summary>
        /// The 30 is fixed text in both languages. It is not a placeholder, and no format call
        /// fills it.
        /// </summary>
        [German("Die 30 Tage der Testversion sind abgelaufen. Bitte kaufe das Programm, wenn Du es weiter verwenden willst.")]
        [DefaultValue("Sorry, the 30 days test period is up. Please buy the full version if you would like to continue using it.")]
        public string Sorry30daysUp { get; set; }

        #region train DevTool
        /// <summary>
        /// Plain text with no placeholder; the leading dot is part of both texts.
        /// </summary>
        [German(".lang Dateien generieren")]
        [DefaultValue("Generate .lang files")]
        public string GenerateLanguageFiles { get; set; }

        /// <summary>
        /// The English text starts in lowercase and is stored exactly so, because
        /// WriteLanguageFiles does not change case.
        /// </summary>
        [German(".lang Datei-Änderungen in Language.cs kopieren")]
        [DefaultValue("copy .lang changes to Language.cs")]
        public string LanguageToLang { get; set; }
        #endregion train DevTool

        /// <summary>
        /// Unrelated to HasManual and GetManualName, which read Properties.Settings. This property
        /// only holds the word shown in each language.
        /// </summary>
        [German("Handbuch")]
        [DefaultValue("Manual")]
        public string MainWindow_Manual { get; set; }

        /// <summary>
        /// The same two texts also sit under SettingsView_Title, Main_Settings, Guard_Menu_Settings
        /// and Settings. Each key is filled and written on its own, so editing one leaves the
        /// others as they are.
        /// </summary>
        [German("Einstellungen")]
        [DefaultValue("Settings")]
        public string MainWindow_Settings { get; set; }

        [German("Schließen")]
        [DefaultValue("Close")]
        public string MainWindow_Close { get; set; }

        /// <summary>
        /// Yes and No exist twice, here and as the Yes and No properties further down. Each pair
        /// has its own keys and its own .lang entries.
        /// </summary>
        [German("Ja")]
        [DefaultValue("Yes")]
        public string MsgBox_Yes { get; set; }

        [German("Nein")]
        [DefaultValue("No")]
        public string MsgBox_No { get; set; }

        /// <summary>
        /// OkayButton binds its Content to this property through nameof, so a rename here carries
        /// over to that binding at compile time. A Lang extension given this name as a Key string
        /// would not follow a rename.
        /// </summary>
        [German("OK")]
        [DefaultValue("OK")]
        public string MsgBox_OK { get; set; }

        [German("Abbrechen")]
        [DefaultValue("Cancel")]
        public string MsgBox_Cancel { get; set; }



        [German("Einstellungen")]
        [DefaultValue("Settings")]
        public string SettingsView_Title { get; set; }

        /// <summary>
        /// The trailing space is part of the stored text and is written to both files as it is.
        /// Whatever follows this label on screen gets its gap from here.
        /// </summary>
        [German("Sprache: ")]
        [DefaultValue("Language: ")]
        public string SettingsView_Language { get; set; }

        [German("Sprache nicht vorhanden?")]
        [DefaultValue("Missing language?")]
        public string SettingsView_MissingLang { get; set; }

        /// <summary>
        /// The English text is a single word, while the German one asks to search for updates.
        /// SettingsView_CheckForUpdates below holds the longer English wording under its own key.
        /// </summary>
        [German("Nach Update suchen")]
        [DefaultValue("Update")]
        public string SettingsView_Update { get; set; }

        [German("Website besuchen")]
        [DefaultValue("Visit Website")]
        public string SettingsView_VisitWebsite { get; set; }

        /// <summary>
        /// The key says AddAbbo while the texts speak of a newsletter; lookups use only the key.
        /// </summary>
        [German("Newsletter abonnieren")]
        [DefaultValue("Subscribe to newsletter")]
        public string SettingsView_AddAbbo { get; set; }

        [German("Jetzt nach Updates suchen")]
        [DefaultValue("Search for update")]
        public string SettingsView_CheckForUpdates { get; set; }

        [German("Automatisch Updates suchen")]
        [DefaultValue("Automatically find updates")]
        public string SettingsView_AutomaticallyLookForUpdates { get; set; }

        /// <summary>
        /// Ends with a colon and a space in both languages, like SettingsView_Language.
        /// </summary>
        [German("Logdateien: ")]
        [DefaultValue("Log Files: ")]
        public string SettingsView_Logfiles { get; set; }

        [German("Logdateien enthalten Meldungen, die bei Fehlern auf die Fehlerquelle hinweisen können. Diese Dateien werden in einem Systemverzeichnis aufbewahrt, welches durch den Button angezeigt werden kann.")]
        [DefaultValue("Log files contain messages which can be helpful for solving software problems. These files are saved in a system folder, which can be showed, when pressing the button.")]
        public string SettingsView_Logfiles_Desc { get; set; }

        [German("Verzeichnis mit Logdateien anzeigen")]
        [DefaultValue("Show log files folder")]
        public string SettingsView_Logfiles_Button { get; set; }

        [German("E-Mail-Warnung:")]
        [DefaultValue("Email Warning:")]
        public string SettingsView_EmailWarning { get; set; }

        [German("Aktivieren Sie diese Funktion, damit der Hintergrundwächter Dir eine Warnung per E-Mail zusendet, falls ein Problem festgestellt wird.")]
        [DefaultValue("Activate this feature, so the Background Guard sends you an email, if a problem has been detected.")]
        public string SettingsView_EmailWarning_Desc { get; set; }

        /// <summary>
        /// The English text ends with a colon and the German one does not. Each file receives its
        /// own text exactly as written.
        /// </summary>
        [German("E-Mail-Warnung aktivieren")]
        [DefaultValue("Activate Email Warning:")]
        public string SettingsView_EmailWarning_Checkbox { get; set; }

        [German("E-Mail-Adresse:")]
        [DefaultValue("Email Address:")]
        public string SettingsView_EmailWarning_Address { get; set; }

        /// <summary>
        /// The \n escapes are real line breaks in the mail body. The text ends with the closing
        /// phrase and no name after it.
        /// </summary>
        [German("Sehr geehrte(r) Benutzer(in),\n\nder CheckDrive Hintergrundwächter hat ein Problem basierend auf den S.M.A.R.T.- Daten einer \nDeiner Festplatten festgestellt.Bitte starte CheckDrive und überprüfe Deine Festplatten.\n\nMit freundlichen Grüßen")]
        [DefaultValue("Dear customer,\n\nthe CheckDrive Background Guard detected an issue based on the S.M.A.R.T.data of one of \nyour hard drives.Please start CheckDrive and review the issue.\n\nYours sincerely")]
        public string Email_Message { get; set; }

        [German("Bitte gebe eine valide E-Mail-Adresse ein")]
        [DefaultValue("Please enter a valid email address")]
        public string SettingsView_EmailWarning_ValidationErrorMessage { get; set; }



        /// <summary>
        /// Buy_TheProgram, Buy_Is and Buy_Free read as one sentence when shown in that order, for
        /// example "Das Programm", "ist", "kostenfrei". Because they are separate keys, every
        /// language must split its sentence at the same points.
        /// </summary>
        [German("Das Programm")]
        [DefaultValue("The program")]
        public string Buy_TheProgram { get; set; }

        [German("ist")]
        [DefaultValue("is")]
        public string Buy_Is { get; set; }

        /// <summary>
        /// The English text carries an exclamation mark and the German one does not.
        /// </summary>
        [German("kostenfrei")]
        [DefaultValue("free of charge!")]
        public string Buy_Free { get; set; }

        /// <summary>
        /// The percentage is fixed text in both strings, not a placeholder. Changing it means
        /// editing both attributes and the .lang files they are merged into.
        /// </summary>
        [German("Wir bitten Dich bei dauerhafter Nutzung um ein kleines Trinkgeld, denn nur so kann die Weiterentwicklung qualitativer Software gesichert werden. Über 71% aller Nutzer lassen uns bereits ihre Wertschätzung in Form eines Trinkgeldes zukommen. Gehörst Du auch dazu?")]
        [DefaultValue("If you regularly use it, we would appreciate a small tip, so that we can continue developing quality software. Over 71% of regular users show their appreciation for our software by tipping us. Are you one of them?")]
        public string Buy_InfoText { get; set; }

        [German("Unser Dankeschön für Dich")]
        [DefaultValue("Benefits for you!")]
        public string Buy_ThankYou { get; set; }

        [German("Als Dankeschön erhälst Du die Plus-Version dieses Programms mit folgenden Vorteilen:")]
        [DefaultValue("As a thank you, you receive this program with the following advantages:")]
        public string Buy_PlusFeatures { get; set; }

        /// <summary>
        /// The features are four separate keys numbered 0 to 3. A fifth feature needs a new
        /// property with both attributes before WriteLanguageFiles will write it.
        /// </summary>
        [German("Aufgabenplaner - Plan Scans im Voraus")]
        [DefaultValue("Task Scheduler - Pre-plan your scans")]
        public string Buy_PlusFeatures0 { get; set; }

        [German("Hintergrundwächter - Immer alles im Blick")]
        [DefaultValue("Background Guard - Have everything under control")]
        public string Buy_PlusFeatures1 { get; set; }

        [German("Kostenloser E-Mail-Support direkt vom Entwickler")]
        [DefaultValue("Free e-mail support directly from the developer")]
        public string Buy_PlusFeatures2 { get; set; }

        [German("Einmal zahlen, beliebig lang nutzen")]
        [DefaultValue("Pay once, use for an unlimited time")]
        public string Buy_PlusFeatures3 { get; set; }

        [German("Wir freuen uns über Deine Unterstützung!")]
        [DefaultValue("We appreciate your support!")]
        public string Buy_Appreciate { get; set; }

        [German("Ja, ich gebe ein kleines Trinkgeld")]
        [DefaultValue("Yes, I want to tip")]
        public string Buy_YesTitle { get; set; }

        [German("Nein, ich gebe kein Trinkgeld")]
        [DefaultValue("No, I don't want to tip")]
        public string Buy_NoTitle { get; set; }

        /// <summary>
        /// The spelling Ballon is part of the lookup name, as with the SocialBallon keys.
        /// </summary>
        [German("Es wurde kein Update gefunden.")]
        [DefaultValue("No update was found.")]
        public string UpdateBallon_NoUpdateFound { get; set; }

        [DefaultValue("Settings")]
        [German("Einstellungen")]
        public string Main_Settings { get; set; }

        [DefaultValue("Task Scheduler")]
        [German("Aufgabenplaner")]
        public string Main_TaskSched { get; set; }

        [DefaultValue("Drive Information")]
        [German("Laufwerksinformationen")]
        public string Main_Drives { get; set; }

        /// <summary>
        /// The German text is the same as that of Dialog_ScanAtStart_Title, though the English
        /// texts differ.
        /// </summary>
        [DefaultValue("Drive Check")]
        [German("Laufwerksüberprüfung")]
        public string Main_DriveChecks { get; set; }

        /// <summary>
        /// The four dots are part of both texts.
        /// </summary>
        [DefaultValue("The application is busy....")]
        [German("Die Anwendung ist beschäftigt....")]
        public string Main_IsBusy { get; set; }

        #endregion for section 'MainView'


        #region TaskSchedule Tab
        [DefaultValue("Description")]
        [German("Beschreibung")]
        public string Tasks_Description { get; set; }

        /// <summary>
        /// The description is split over Tasks_Description_p1 and Tasks_Description_p2, and each
        /// part is filled, notified and written on its own.
        /// </summary>
        [DefaultValue("Here you can schedule tasks that do scan your drive(s) automatically.")]
        [German("In diesem Abschnitt kannst Du eine Aufgabe anlegen, die Deine Festplatte(n) automatisch überprüft.")]
        public string Tasks_Description_p1 { get; set; }
        

        [DefaultValue("Please consider that your system could slow down during scans.")]
        [German("Bitte beachte, dass Dein PC je nach Systemkonfiguration während der Überprüfung langsamer reagieren kann.")]
        public string Tasks_Description_p2 { get; set; }

        [DefaultValue("Status")]
        [German("Status")]
        public string Tasks_Status { get; set; }

        [DefaultValue("Background Guard")]
        [German("Hintergrundwächter")]
        public string Tasks_BackgroundGuard { get; set; }

        /// <summary>
        /// The key spells Backgroundguard and Descrp as written, and lookups need that exact
        /// spelling.
        /// </summary>
        [DefaultValue("The Background Guard checks your drives continuously for changes of the health data.")]
        [German("Der Hintergrundwächter überwacht Deine Festplatte(n) dauerhaft und überprüft ob Änderungen in den Gesundheitsdaten vorliegen.")]
        public string Tasks_BackgroundguardDescrp { get; set; }

        #region BackgroundService Start/Stop
        /// <summary>
        /// Lowercase in both languages, like Tasks_stopped and unlike most texts here.
        /// </summary>
        [DefaultValue("started")]
        [German("gestartet")]
        public string Tasks_started { get; set; }
        [DefaultValue("stopped")]
        [German("gestoppt")]
        public string Tasks_stopped { get; set; }
        #endregion BackgroundService Start/Stop

        /// <summary>
        /// Same German text as Dialog_Settings_StartWithWindows; the English texts differ only in
        /// the capital W.
        /// </summary>
        [DefaultValue("Start with Windows")]
        [German("Mit Windows starten")]
        public string Tasks_startWithWindows { get; set; }

        #region TaskScheduler Intervall Entries

        /// <summary>
        /// Tasks_NoScan and the three Tasks_Weekly keys cover no scan and intervals of one, three
        /// and six weeks. The digit in a key matches the week count in its text.
        /// </summary>
        [DefaultValue("Don't scan")]
        [German("Keine Überprüfung")]
        public string Tasks_NoScan { get; set; }

        [DefaultValue("Scan every week")]
        [German("Jede Woche prüfen")]
        public string Tasks_Weekly { get; set; }

        [DefaultValue("Scan every third week")]
        [German("Jede 3. Woche prüfen")]
        public string Tasks_Weekly3 { get; set; }


        [DefaultValue("Scan every sixth week")]
        [German("Jede 6. Woche prüfen")]
        public string Tasks_Weekly6 { get; set; }

        #endregion

        /// <summary>
        /// Ends with a colon and no space, unlike DriveCheck_NextScan, whose text ends in a space.
        /// </summary>
        [DefaultValue("Next scan:")]
        [German("Nächste Prüfung:")]
        public string Tasks_NextScan { get; set; }

        /// <summary>
        /// The English text is empty on purpose, so nothing follows the time. The German text
        /// appends "Uhr". Because the text is empty, WriteLanguageFiles treats a missing English
        /// translation as not set and applies this empty default again.
        /// </summary>
        [DefaultValue("")]
        [German("Uhr")]
        public string Tasks_NextScan_Postfix { get; set; }

        [DefaultValue("This feature is only available in the Plus-Version!")]
        [German("Diese Funktion ist nur in der Plus-Version verfügbar!")]
        public string Tasks_FreeVersion { get; set; }
        #endregion TaskSchedule Tab

        #region Drive Information Tab

        [DefaultValue("Manufacturer Logo:")]
        [German("Herstellerlogo:")]
        public string DriveInformation_ManufacturerImage { get; set; }

        /// <summary>
        /// The key says hard drive while the text says partition name. Lookups go only by key, so
        /// the texts can change without breaking bindings.
        /// </summary>
        [DefaultValue("Partition name:")]
        [German("Partitionskennung:")]
        public string DriveInformation_HardDriveName { get; set; }


        /// <summary>
        /// The key says partition size while the text says hard drive size. As with the key above,
        /// only the key links it to views and files.
        /// </summary>
        [DefaultValue("Hard drive size:")]
        [German("Festplattengröße:")]
        public string DriveInformation_PartiSize { get; set; }

        [DefaultValue("Drive name:")]
        [German("Name des Laufwerks:")]
        public string DriveInformation_DriveName { get; set; }

        [DefaultValue("Drive size:")]
        [German("Laufwerksgröße:")]
        public string DriveInformation_DriveSize { get; set; }

        [DefaultValue("Number of partitions:")]
        [German("Anzahl der Partitionen:")]
        public string DriveInformation_NumberOfParti { get; set; }

        [DefaultValue("File system:")]
        [German("Dateisystem:")]
        public string DriveInformation_FileSystem { get; set; }

        /// <summary>
        /// Has no colon, unlike the size and file system labels, and it differs from
        /// DriveInformation_Used, which holds a single word.
        /// </summary>
        [DefaultValue("Space used")]
        [German("Speicherverbrauch")]
        public string DriveInformation_SpaceUsed { get; set; }

        [DefaultValue("used")]
        [German("belegt")]
        public string DriveInformation_Used { get; set; }

        [DefaultValue("Free:")]
        [German("Frei:")]
        public string DriveInformation_Free { get; set; }

        /// <summary>
        /// Differs from DriveInformation_Used by the capital letter and the colon; the 2 only keeps
        /// the two keys apart.
        /// </summary>
        [DefaultValue("Used:")]
        [German("Belegt:")]
        public string DriveInformation_Used2 { get; set; }

        /// <summary>
        /// Uses a String.Format placeholder. Callers must supply one argument, for example "Show
        /// {0}" with "Details" gives "Show Details".
        /// </summary>
        [DefaultValue("Show {0}")]
        [German("{0} anzeigen")]
        public string Show { get; set; }

        /// <summary>
        /// The key is plural while the English text is singular; only the key is used for lookups.
        /// </summary>
        [DefaultValue("Information")]
        [German("Informationen")]
        public string Informations { get; set; }

        [DefaultValue("Notice")]
        [German("Hinweis")]
        public string Notice { get; set; }

        /// <summary>
        /// Ends in a space in both languages, like the other label texts that end in a colon.
        /// </summary>
        [DefaultValue("Drive: ")]
        [German("Laufwerk: ")]
        public string Drive { get; set; }

        #endregion Drive Information Tab



        #region PartiCheckerUC

        [DefaultValue("First Impression")]
        [German("Erster Eindruck")]
        public string DriveCheck_FirstImpression { get; set; }

        /// <summary>
        /// The only DriveCheck key here without an underscore after DriveCheck, and lookups need it
        /// exactly so.
        /// </summary>
        [DefaultValue("Finished")]
        [German("Fertig")]
        public string DriveCheckAlgorithmFinished { get; set; }

        [DefaultValue("Scan")]
        [German("Überprüfung")]
        public string DriveCheck_DetailCheck { get; set; }

        [DefaultValue("Status")]
        [German("Status")]
        public string DriveCheck_StatusHeader { get; set; }

        [DefaultValue("Drive")]
        [German("Laufwerk")]
        public string DriveCheck_Drive { get; set; }

        [DefaultValue("Drive is being scanned")]
        [German("Festplatte wird überprüft")]
        public string DriveCheck_Progress { get; set; }

        /// <summary>
        /// The German text means duration rather than estimate; both texts end in a space.
        /// </summary>
        [DefaultValue("ETA: ")]
        [German("Dauer: ")]
        public string DriveCheck_ETA { get; set; }

        /// <summary>
        /// Ends in a space, as DriveCheck_NextScan does.
        /// </summary>
        [DefaultValue("Last check: ")]
        [German("Letzte Prüfung: ")]
        public string DriveCheck_LastScan { get; set; }

        [DefaultValue("Scheduled check: ")]
        [German("Geplante Prüfung: ")]
        public string DriveCheck_NextScan { get; set; }

        [DefaultValue("Check all")]
        [German("Alle überprüfen")]
        public string DriveCheck_CheckAll { get; set; }


        [DefaultValue("Check again")]
        [German("Nochmal prüfen")]
        public string CheckAgain { get; set; }

        [DefaultValue("Check now")]
        [German("Jetzt prüfen")]
        public string CheckNow { get; set; }

        [DefaultValue("Results")]
        [German("Ergebnisse")]
        public string Results { get; set; }

        [DefaultValue("Fix problems")]
        [German("Fehler beheben")]
        public string FixProblems { get; set; }

        /// <summary>
        /// A one-word key whose text names the whole action, which the key alone does not.
        /// </summary>
        [DefaultValue("Check drive")]
        [German("Laufwerk prüfen")]
        public string Check { get; set; }

        [DefaultValue("Diagnosis")]
        [German("Diagnose")]
        public string Diagnosis { get; set; }

        /// <summary>
        /// A property named Error. It is a key like any other and has no link to exceptions or to
        /// G.log.
        /// </summary>
        [DefaultValue("Error")]
        [German("Fehler")]
        public string Error { get; set; }

        /// <summary>
        /// The key says not checked while the text says Ready. The Status_ keys and their texts are
        /// tied to each other only through the key.
        /// </summary>
        [DefaultValue("Ready")]
        [German("Bereit")]
        public string Status_NotChecked { get; set; }

        [DefaultValue("Scheduled")]
        [German("Geplant")]
        public string Status_Scheduled { get; set; }

        [DefaultValue("Running")]
        [German("Läuft")]
        public string Status_Checking { get; set; }

        [DefaultValue("Failed")]
        [German("Fehlerhaft")]
        public string Status_FoundProblems { get; set; }

        [DefaultValue("All's well")]
        [German("Alles gut")]
        public string Status_EverythingOK { get; set; }
                  
        #endregion


        /// <summary>
        /// Takes one String.Format argument, the drive, for example "Error on Drive: C:".
        /// </summary>
        [DefaultValue("Error on Drive: {0}")]
        [German("Fehler auf Laufwerk: {0}")]
        public string ErrorOnDrive { get; set; }




        /// <summary>
        /// Uses %1 rather than {0}. String.Format leaves %1 untouched, so callers must replace it
        /// themselves.
        /// </summary>
        [DefaultValue("No errors on drive %1 found.")]
        [German("Keine Fehler auf Laufwerk %1 gefunden.")]
        public string Check_NoErrorsFound { get; set; }
        #region Background Process (GuardProcess)
        [DefaultValue("Exit")]
        [German("Beenden")]
        public string Guard_Menu_Exit { get; set; }
        [DefaultValue("Settings")]
        [German("Einstellungen")]
        public string Guard_Menu_Settings { get; set; }
        [DefaultValue("Start CheckDrive")]
        [German("CheckDrive starten")]
        public string Guard_Menu_StartCheckDrive { get; set; }
        /// <summary>
        /// The English text says scan drives, while the German text says show drive status, which
        /// matches the key. Each file keeps its own wording.
        /// </summary>
        [DefaultValue("Scan drives")]
        [German("Festplattenstatus anzeigen")]
        public string Guard_Menu_ShowDriveStatus { get; set; }
          
        /// <summary>
        /// Covers the same subject as SmartData5, but as a warning message. The two keys are
        /// independent of each other.
        /// </summary>
        [DefaultValue("The number of used reserved sectors has been increased. This is an indicator for surface problems of your hard disk, because only then the normal sectors will be replaced automatically.")]
        [German("Die Anzahl der verbrauchten Reserve-Sektoren wurde erhöht. Dies deutet auf Oberflächenprobleme der Festplatte hin, da nur dann automatisch ein Reservesektor einen normalen ersetzt.")]
        public string Guard_Error_ReallocatedSectorCount { get; set; }
        [DefaultValue("The number of uncorrectable read/write errors has increased. A high value indicates a lack of the disk surface or a problems in mechanical system.")]
        [German("Die Anzahl der unkorrigierbaren Fehler beim Lesen bzw. Schreiben eines Sektors ist angestiegen. Ein hoher Wert deutet auf einen Mangel an der Oberfläche der Scheibe oder auf Probleme beim mechanischen System hin.")]
        public string Guard_Error_ReportedUncorrectableErrors { get; set; }
        /// <summary>
        /// Covers the subject of SmartDatac5, the sectors waiting to be remapped, as a warning
        /// text.
        /// </summary>
        [DefaultValue("The number of unstable sectors has increased. Unstable sectors will be replaced by reserve sectors, when repeated incorrect access occurs. If the following access will be successful the sector works good and the number will be reduced.")]
        [German("Die Anzahl der unstabilen Sektoren hat sich erhöht. Unstabile Sektoren werden bei wiederholt fehlerhaftem Zugriff durch Reservesektoren ersetzt. Sollte nach der Kennzeichnung ein Zugriff erfolgreich durchgeführt werden, wird die Kennzeichnung aufgehoben.")]
        public string Guard_Error_CurrentPendingSectorCount { get; set; }
        [DefaultValue("The number of read or write errors has increased. Frequent incorrect requests indicate a problem with the drive.")]
        [German("Die Anzahl der Lese- bzw. Schreibfehler hat sich erhöht. Häufige fehlerhafte Zugriffe deuten auf ein Problem mit dem Laufwerk hin.")]
        public string Guard_Error_ReadErrorRate { get; set; }
        [DefaultValue("An unknown error was sent. If this occurs more frequently, please contact our support.")]
        [German("Es wurde ein unbekannter Fehler übermittelt. Sollte dieses häufiger vorkommen, wende Dich bitte an unseren Support.")]
        public string Guard_Error_UnknownError { get; set; }
        /// <summary>
        /// The English text has two spaces after the first sentence, and it is stored and written
        /// as it stands.
        /// </summary>
        [DefaultValue("Sorry, no description of the error was sent.  If this occurs more frequently, please contact our support.")]
        [German("Leider wurde keine Bezeichnung für den Fehler übermittelt. Sollte dieses häufiger vorkommen, wende Dich bitte an unseren Support.")]
        public string Guard_Error_NoErrorName { get; set; }
        #endregion


        #region Popup Dialoge

        [DefaultValue("Success")]
        [German("Erfolgreich")]
        public string Dialog_Success_Title { get; set; }

        /// <summary>
        /// Uses %1 as well. It must be replaced by the caller and is not formatted with
        /// String.Format.
        /// </summary>
        [DefaultValue("Fixed Errors on %1")]
        [German("Fehler auf %1 wurden behoben")]
        public string Dialog_Success_MessageFixed { get; set; }

        [DefaultValue("All found errors have been successfully fixed.")]
        [German("Alle gefundenen Fehler wurden erfolgreich behoben.")]
        public string Dialog_Success_SubMessageFixed { get; set; }

        /// <summary>
        /// Paired with Dialog_Success_SubMessageNoErrors below, just as Dialog_Success_MessageFixed
        /// is paired with Dialog_Success_SubMessageFixed.
        /// </summary>
        [DefaultValue("Everything is all right")]
        [German("Es ist alles in Ordnung")]
        public string Dialog_Success_MessageNoErrors { get; set; }

        [DefaultValue("Currently no errors have occured.")]
        [German("Momentan sind keine Fehler aufgetreten.")]
        public string Dialog_Success_SubMessageNoErrors { get; set; }


        [DefaultValue("Errors found")]
        [German("Fehler gefunden")]
        public string Dialog_CheckFailure_Title { get; set; }

        /// <summary>
        /// The quoted button name inside this text must match Dialog_CheckFailure_FixOnStartTitle
        /// by hand in each language, because no code links the two.
        /// </summary>
        [DefaultValue("Errors have been found on your disk, click on 'Repair errors on system start' to fix them.")]
        [German("Auf diesem Laufwerk wurden Fehler gefunden. CheckDrive kann versuchen diese zu beheben, wenn Du auf 'Fehler bei Systemstart beheben' klickst.")]
        
        public string Dialog_CheckFailure_SubTitle { get; set; }

        /// <summary>
        /// Quoted inside Dialog_CheckFailure_SubTitle in both languages, so changing this text
        /// means changing that one too.
        /// </summary>
        [DefaultValue("Repair errors on system start")]
        [German("Fehler bei Systemstart beheben")]
        public string Dialog_CheckFailure_FixOnStartTitle { get; set; }

        [DefaultValue("Repair all errors on next system start.")]
        [German("Lasse die aufgetretenen Fehler beim nächsten Start von Windows beheben.")]
        public string Dialog_CheckFailure_FixOnStartText { get; set; }

        [DefaultValue("Ignore Error")]
        [German("Fehler ignorieren")]
        public string Dialog_CheckFailure_IgnoreTitle { get; set; }
        
        [DefaultValue("Ignore errors that cannot be repaired.")]
        [German("Lasse CheckDrive nicht behebbare Fehler ignorieren.")]
        public string Dialog_CheckFailure_IgnoreText { get; set; }

        [DefaultValue("Ask the Internet")]
        [German("Internet befragen")]
        public string Dialog_CheckFailure_AskInternetTitle { get; set; }

        [DefaultValue("Check the Internet for your error messages.")]
        [German("Gehe im Internet auf die Suche nach der Ursache der aufgetretenen Fehler.")]
        public string Dialog_CheckFailure_AskInternetText { get; set; }


        [DefaultValue("Error messages")]
        [German("Fehlermeldungen")]
        public string Dialog_CheckFailure_ErrorMsgTitle { get; set; }




        [DefaultValue("Reminder - Hard drive check")]
        [German("Erinnerung - Festplattenprüfung")]
        public string Dialog_Reminder_Title { get; set; }

        [DefaultValue("Drive check recommended")]
        [German("Prüfung empfohlen")]
        public string Dialog_Reminder_Subtitle { get; set; }

        [DefaultValue("We recommend a regular check with CheckDrive.")]
        [German("Wir empfehlen eine regelmäßige Prüfung mit CheckDrive.")]
        public string Dialog_Reminder_Text { get; set; }

        [DefaultValue("Start CheckDrive now")]
        [German("Jetzt CheckDrive starten")]
        public string Dialog_Reminder_StartCheckDrive { get; set; }




        /// <summary>
        /// The longer text for the dialog headed by Dialog_WrongWindowsVersion_Title below. Here
        /// the text comes before its title, which makes no difference to lookups.
        /// </summary>
        [DefaultValue("Due to a bug in the current Windows version, the check may damage the PC. Therefore, we are currently not running the check and will re-enable it as soon as Microsoft fixes the bug.")]
        [German("Durch einen Fehler in der aktuellen Windows Version kann es vorkommen, dass die Prüfung den PC beschädigt. Deshalb führen wir die Prüfung derzeit nicht durch und aktivieren sie wieder, sobald Microsoft den Fehler behoben hat.")]
        public string Dialog_WrongWindowsVersion_Text { get; set; }

        [DefaultValue("Defective windows version")]
        [German("Defekte Windows Version")]
        public string Dialog_WrongWindowsVersion_Title { get; set; }




        [DefaultValue("Start with windows")]
        [German("Mit Windows starten")]
        public string Dialog_Settings_StartWithWindows { get; set; }

        [DefaultValue("Refesh rate")]
        [German("Aktualisierungsintervall")]
        public string Dialog_Settings_RefreshRate { get; set; }




        /// <summary>
        /// Same texts as Dialog_SmartData_Title, but under a separate key.
        /// </summary>
        [DefaultValue("Healthdata")]
        [German("Gesundheitsdaten")]
        public string Dialog_SmartDataDetail_Title { get; set; }

        [DefaultValue("Description:")]
        [German("Beschreibung:")]
        public string Dialog_SmartDataDetail_Descr { get; set; }





        [DefaultValue("Healthdata")]
        [German("Gesundheitsdaten")]
        public string Dialog_SmartData_Title { get; set; }

        [DefaultValue("S.M.A.R.T. data are static numbers, which indicate the status of the disk.")]
        [German("S.M.A.R.T.-Daten sind statische Daten, welche den Status der Festplatte wiedergeben.")]
        public string Dialog_SmartData_SubTitle { get; set; }

        #endregion



        /// <summary>
        /// Diagnosis_NotAvailableUSB below is the variant for removable drives, and both are
        /// separate keys.
        /// </summary>
        [DefaultValue("S.M.A.R.T. data not available")]
        [German("S.M.A.R.T.-Daten nicht verfügbar")]
        public string Diagnosis_NotAvailable { get; set; }

        [DefaultValue("S.M.A.R.T. data for removable devices not available")]
        [German("S.M.A.R.T.-Daten für Wechseldatenträger nicht verfügbar")]
        public string Diagnosis_NotAvailableUSB { get; set; }
        



        /// <summary>
        /// A bare unit word. BackgroundGuard keeps its check interval in milliseconds, for example
        /// 1800000, which is 30 minutes. SettingsViewModel shows minutes and stores them as
        /// seconds, multiplied by 60.
        /// </summary>
        [DefaultValue("minutes")]
        [German("Minuten")]
        public string Minutes { get; set; }

        [DefaultValue("Warning if CheckDrive was not used")]
        [German("Warnen, falls CheckDrive noch nicht verwendet wurde")]
        public string Dialog_Settings_CheckDriveNotUsed { get; set; }

        [DefaultValue("Warning, if Smart data has deterioated")]
        [German("Warnen, falls die Gesundheitsdaten sich verschlechtert haben")]
        public string Dialog_Settings_SmartDataWarning { get; set; }





        [DefaultValue("Settings")]
        [German("Einstellungen")]
        public string Settings { get; set; }




        [DefaultValue("Check Mode")]
        [German("Check Modus")]
        public string Dialog_CheckMode_Title { get; set; }

        /// <summary>
        /// The \n splits the question from the explanation in both languages, so the text spans two
        /// lines wherever the line break is rendered.
        /// </summary>
        [DefaultValue("Do you wish to start a detailed check?\nBad sectors will be repaired and damaged data might be recovered.")]
        [German("Soll eine detaillierte Überprüfung stattfinden?\nDabei werden beschädigte Sektoren repariert und eventuell Daten wiederhergestellt.")]
        public string Dialog_CheckMode_Text { get; set; }

        [DefaultValue("A detailed check can take up to multiple hours. Cancelling a scan is not possible.")]
        [German("Eine detaillierte Überprüfung kann unter Umständen mehrere Stunden in Anspruch nehmen. Ein Abbruch des Scans ist nicht möglich.")]
        public string Dialog_CheckMode_TimeWarning { get; set; }




        [DefaultValue("Drive Scan")]
        [German("Laufwerksüberprüfung")]
        public string Dialog_ScanAtStart_Title { get; set; }

        [DefaultValue("The computer has to be restarted to scan this drive. Do you want to scan this drive at the next Windows start?")]
        [German("Der Computer muss neugestartet werden, um dieses Laufwerk zu überprüfen. Willst Du das Laufwerk beim nächsten Neustart prüfen?")]
        public string Dialog_ScanAtStart_Descr { get; set; }

        /// <summary>
        /// The German text uses the formal address in its last sentence, while most texts here use
        /// the informal one.
        /// </summary>
        [DefaultValue("Notice: Based on the drive size, the scan process can take up multiple hours to finish. Please do not turn off your PC while scanning.")]
        [German("Hinweis: Je nach Laufwerksgröße kann das Scannen mehrere Stunden dauernd. Bitte schalten Sie während des Scans den PC bitte nicht aus.")]
        public string Dialog_ScanAtStart_Warning { get; set; }

        #region Smart Explanations

        /// <summary>
        /// The Smart_Exp_ texts are short summaries, separate from the longer SmartData texts. This
        /// one and SmartData1 both concern read errors, yet each has its own key.
        /// </summary>
        [DefaultValue("The rate of failed disk operations")]
        [German("Die Rate der fehlgeschlagenen Festplattenzugriffe")]
        public string Smart_Exp_ReadErrorRate { get; set; }

        [DefaultValue("The overall performance of the disk")]
        [German("Der generelle Zustand der Festplatte")]
        public string Smart_Exp_OverallPerformance { get; set; }

        /// <summary>
        /// Short form of the subject that SmartData3 describes at length.
        /// </summary>
        [DefaultValue("The average time of spindle spin up (from 0 to max)")]
        [German("Die Zeitspanne die benötigt wird, um das maximale Rotationstempo zu erreichen")]
        public string Smart_Exp_SpinupTime { get; set; }

        /// <summary>
        /// Short form of the subject that SmartData5 describes at length.
        /// </summary>
        [DefaultValue("The count of reallocated sectors")]
        [German("Anzahl der umverteilten Sektoren")]
        public string Smart_Exp_ReallocatedSectorsCount { get; set; }

        /// <summary>
        /// Short form of the subject that SmartData7 describes at length.
        /// </summary>
        [DefaultValue("The rate of seek errors of the magnetic heads")]
        [German("Die Anzahl der fehlgeschlagenen Suchvorgängen des magnetischen Kopfes")]
        public string Smart_Exp_SeekErrorRate { get; set; }

        /// <summary>
        /// Short form of the subject of SmartDatac2, attribute 0xC2.
        /// </summary>
        [DefaultValue("The disks temperature")]
        [German("Die Temperatur der Festplatte")]
        public string Smart_Exp_Temperature { get; set; }

        [DefaultValue("More data")]
        [German("Weitere Daten")]
        public string Smart_Exp_More { get; set; }

        #endregion

        #region SmartDataDetailUC

        /// <summary>
        /// Column labels for one attribute: name, current value, worst value, threshold and raw
        /// data, each under its own key.
        /// </summary>
        [DefaultValue("Name")]
        [German("Bezeichnung")]
        public string SmartDetail_Name { get; set; }

        [DefaultValue("Current value")]
        [German("Aktueller Wert")]
        public string SmartDetail_CurrentVal { get; set; }

        [DefaultValue("Worst value")]
        [German("Schlechtester Wert")]
        public string SmartDetail_WorstVal { get; set; }

        /// <summary>
        /// The key says Limit while the texts say threshold.
        /// </summary>
        [DefaultValue("Threshold")]
        [German("Grenzwert")]
        public string SmartDetail_Limit { get; set; }

        [DefaultValue("Raw Data")]
        [German("Rohdaten")]
        public string SmartDetail_RawData { get; set; }
        #endregion


        /// <summary>
        /// A web address kept as a text, so each language can point to its own page. Unlike the
        /// Get*Link methods, it comes from the .lang files and not from Properties.Settings.
        /// </summary>
        [DefaultValue("https://www.obrotia.example/")]
        [German("https://de.obrotia.example/")]
        public string WebsiteLink { get; set; }


        [German("Ja")]
        [DefaultValue("Yes")]
        public string Yes { get; set; }

        [German("Nein")]
        [DefaultValue("No")]
        public string No { get; set; }


        [German("Jetzt kaufen")]
        [DefaultValue("Buy Now")]
        public string BuyNow { get; set; }






        /// <summary>
        /// The escaped quotes put the service name in quotation marks inside the text.
        /// </summary>
        [DefaultValue("CheckDrive noticed that the Windows service \"Task Scheduler\" is not active. Without this service CheckDrive cannot plan any tasks. Therefore these options have been deactivated.")]
        [German("CheckDrive hat festgestellt, dass der Windows-Dienst \"Aufgabenplanung\" deaktiviert ist. Ohne diesen Dienst können keine Aufgaben geplant werden. Daher sind diese Optionen deaktiviert.")]
        public string TaskSchedulerWarning { get; set; }

        /// <summary>
        /// A shorter form of TaskSchedulerWarning for a single option, under its own key.
        /// </summary>
        [DefaultValue("CheckDrive noticed that the Windows service \"Task Scheduler\" is not active. Therefore this option has been deactivated.")]
        [German("CheckDrive hat festgestellt, dass der Windows-Dienst \"Aufgabenplanung\" deaktiviert ist. Daher ist diese Option deaktiviert.")]
        public string TaskSchedulerWarning2 { get; set; }

        [DefaultValue("Start Time:")]
        [German("Startzeit:")]
        public string TaskSchedulerTime { get; set; }




        [DefaultValue("New!")]
        [German("Neu!")]
        public string PopupTitleNew { get; set; }

        [DefaultValue("From now on the Background Guard can send you an email, if a problem has been found.")]
        [German("Ab jetzt kannst Du Dir eine E-Mail zusenden lassen, wenn der Hintergrundwächter ein Problem erkannt hat!")]
        public string PopupDesc { get; set; }

        [DefaultValue("Setup now!")]
        [German("Jetzt konfigurieren")]
        public string PopupToTheSettings { get; set; }




        #region SMART IDs

        /// <summary>
        /// Fallback text for S.M.A.R.T. attributes that have no SmartData entry of their own.
        /// </summary>
        [German("Keine Beschreibung verfügbar.")]
        [DefaultValue("No description available.")]
        public string SmartDataNoDescription { get; set; }

        /// <summary>
        /// SmartData keys end in the attribute ID in lowercase hex without leading zeros. For
        /// example, 0x01 gives SmartData1, 0x0D gives SmartDatad, 0x16 gives SmartData16 and 0xC2
        /// (194) gives SmartDatac2. Renaming one breaks the match with both the ID and the .lang
        /// key.
        /// </summary>
        [German("Herstellerspezifischer Rohwert. Bezieht sich auf Lesefehler. Der Wert ist nicht standardisiert und bei jedem Hersteller unterschiedlich.")]
        [DefaultValue("(Vendor specific raw value.) Stores data related to the rate of hardware read errors that occurred when reading data from a disk surface.The raw value has different structure for different vendors and is often not meaningful as a decimal number.")]
        public string SmartData1 { get; set; }

        /// <summary>
        /// Attribute 0x02. For IDs 1 to 9, the hex digit and the decimal digit are the same.
        /// </summary>
        [German("Allgemeiner Datendurchsatz. Wenn sich diesert Wert deutlich verschlechtert, liegt mit hoher Wahrscheinlichkeit ein Defekt vor.")]
        [DefaultValue("Overall (general) throughput performance of a hard disk drive.If the value of this attribute is decreasing there is a high probability that there is a problem with the disk.")]
        public string SmartData2 { get; set; }

        /// <summary>
        /// Attribute 0x03; Smart_Exp_SpinupTime holds the short form of the same subject.
        /// </summary>
        [German("Durchschnittliche Startzeit für die Rotation von 0 Umdrehungen pro Minute bis zur Einsatzbereitschaft.")]
        [DefaultValue("Low Average time of spindle spin up(from zero RPM to fully operational[milliseconds]).")]
        public string SmartData3 { get; set; }

        [German("Anzahl der Start-Stop Zyklen. Es werden vollständige Starts und das Aufwachen aus dem Standby-Zustand gezählt.")]
        [DefaultValue("A tally of spindle start/stop cycles. The spindle turns on, and hence the count is increased, both when the hard disk is turned on after having before been turned entirely off (disconnected from power source) and when the hard disk returns from having previously been put to sleep mode.")]
        public string SmartData4 { get; set; }

        /// <summary>
        /// Attribute 0x05. Guard_Error_ReallocatedSectorCount and Smart_Exp_ReallocatedSectorsCount
        /// cover the same subject under other keys.
        /// </summary>
        [German("Anzahl der neu zugeteilten Sektoren. Wird ein defekter Sektor entdeckt, wird stattdessen ein Reservesektor verwendet. Dies ist ein klares Warnsignal für einen kurz bevorstehenden Ausfall der Festplatte.")]
        [DefaultValue("Count of reallocated sectors. The raw value represents a count of the bad sectors that have been found and remapped. Thus, the higher the attribute value, the more sectors the drive has had to reallocate.This value is primarily used as a metric of the life expectancy of the drive; a drive which has had any reallocations at all is significantly more likely to fail in the immediate months.")]
        public string SmartData5 { get; set; }

        [German("Messung des Kommunikationskanals. Dieses Attribut ist nicht näher spezifizierbar.")]
        [DefaultValue("Margin of a channel while reading data.The function of this attribute is not specified.")]
        public string SmartData6 { get; set; }

        /// <summary>
        /// Attribute 0x07; its short form is Smart_Exp_SeekErrorRate.
        /// </summary>
        [German("Herstellerspezifische Maßeinheit. Rate der Lesefehler der Magnetköpfe. Bei Teilversagen des mechanischen Positionierungssystems treten Lesefehler auf. Der Wert ist nicht dezimal.")]
        [DefaultValue("Varies(Vendor specific raw value.) Rate of seek errors of the magnetic heads.If there is a partial failure in the mechanical positioning system, then seek errors will arise.Such a failure may be due to numerous factors, such as damage to a servo, or thermal widening of the hard disk.The raw value has different structure for different vendors and is often not meaningful as a decimal number.")]
        public string SmartData7 { get; set; }

        [German("Durchschnittliche Leistung der Lese-Operationen der Magnetköpfe. Wenn sich dieser Wert verringert, deutet dies auf auf Probleme mit dem mechanischen Subsystem hin.")]
        [DefaultValue("Average performance of seek operations of the magnetic heads.If this attribute is decreasing, it is a sign of problems in the mechanical subsystem.")]
        public string SmartData8 { get; set; }

        /// <summary>
        /// Attribute 0x09, the ID that SmartDatae9's text names. The hour figure in the English
        /// text is 1825 days times 24, and 1825 is 5 times 365.
        /// </summary>
        [German("Anzahl der Betriebsstunden. Je nach Hersteller kann sich dieser Wert aber auch auf Sekunden oder Minuten beziehen.")]
        [DefaultValue("Count of hours in power - on state.The raw value of this attribute shows total count of hours (or minutes, or seconds, depending on manufacturer) in power - on state. By default, the total expected lifetime of a hard disk in perfect condition is defined as 5 years (running every day and night on all days). This is equal to 1825 days in 24/7 mode or 43800 hours.  On some pre - 2005 drives, this raw value may advance erratically and / or \"wrap around\" (reset to zero periodically).")]
        public string SmartData9 { get; set; }

        /// <summary>
        /// Attribute 0x0A, decimal 10. A single hex digit gives a single letter, so this key
        /// differs from SmartDataaa, which is 0xAA.
        /// </summary>
        [German("Anzahl der Versuche, die Spindel nach einem fehlgeschlagenen Start erneut zu starten. Wenn sich dieser Wert erhöht, deutet dies auf auf Probleme mit dem mechanischen Subsystem hin.")]
        [DefaultValue("Count of retry of spin start attempts.This attribute stores a total count of the spin start attempts to reach the fully operational speed(under the condition that the first attempt was unsuccessful).An increase of this attribute value is a sign of problems in the hard disk mechanical subsystem.")]
        public string SmartDataa { get; set; }

        /// <summary>
        /// Attribute 0x0B, decimal 11.
        /// </summary>
        [German("Dieses Attribut zählt die Rekalibrierungs-Anforderungen. Wenn sich dieser Wert erhöht, deutet dies auf auf Probleme mit dem mechanischen Subsystem hin.")]
        [DefaultValue("This attribute indicates the count that recalibration was requested(under the condition that the first attempt was unsuccessful). An increase of this attribute value is a sign of problems in the hard disk mechanical subsystem.")]
        public string SmartDatab { get; set; }

        /// <summary>
        /// Attribute 0x0C, decimal 12. It is distinct from SmartDatac0 to SmartDatac9, which stand
        /// for 0xC0 to 0xC9.
        /// </summary>
        [German("Anzahl der Ein-und Ausschaltvorgänge.")]
        [DefaultValue("This attribute indicates the count of full hard disk power on / off cycles.")]
        public string SmartDatac { get; set; }

        [German("Nicht behobene Lesefehler, die vom Betriebssystem gemeldet wurden.")]
        [DefaultValue("Low Uncorrected read errors reported to the operating system.")]
        public string SmartDatad { get; set; }

        /// <summary>
        /// 0x16 is decimal 22, not sixteen; the key keeps the hex digits.
        /// </summary>
        [German("Betrifft He8 Festplatten von HGST. Gibt die Menge an Helium in der Festplatte an.")]
        [DefaultValue("Specific to He8 drives from HGST.This value measures the helium inside of the drive specific to this manufacturer.It is a pre - fail attribute that trips once the drive detects that the internal environment is out of specification.")]
        public string SmartData16 { get; set; }

        /// <summary>
        /// Attribute 0xAA, decimal 170. Its English text matches the first sentence of
        /// SmartDatae8's English text.
        /// </summary>
        [German("Anzahl der physischen Löschzyklen einer SSD als Prozentzahl zur maximalen Anzahl.")]
        [DefaultValue("Number of physical erase cycles completed on the SSD as a percentage of the maximum physical erase cycles the drive is designed to endure.")]
        public string SmartDataaa { get; set; }

        /// <summary>
        /// Attribute 0xAB, decimal 171.
        /// </summary>
        [German("(Kingston) Gesamtanzahl der fehlgeschlagenen Flash-Operationen.")]
        [DefaultValue("(Kingston) The total number of flash program operation failures since the drive was deployed.")]
        public string SmartDataab { get; set; }

        [German("(Kingston) Gesamtanzahl der fehlgeschlagenen Flash-Lösch-Operationen.")]
        [DefaultValue("(Kingston) Counts the number of flash erase failures.This attribute returns the total number of Flash erase operation failures since the drive was deployed.")]
        public string SmartDataac { get; set; }

        [German("Die maximale Anzahl von fehlgeschlagenen Schreiboperationen aller Blöcke.")]
        [DefaultValue("Counts the maximum worst erase count on any block.")]
        public string SmartDataad { get; set; }

        [German("Auch bekannt als \"Power - off Retract Count\". Anzahl des abrupten Ausschaltvorgänge durch Unterbrechung der Stromversorgung.")]
        [DefaultValue("Also known as \"Power-off Retract Count\" per conventional HDD terminology. Raw value reports the number of unclean shutdowns, cumulative over the life of an SSD, where an \"unclean shutdown\" is the removal of power without STANDBY IMMEDIATE as the last command (regardless of PLI activity using capacitor power).Normalized value is always 100.")]
        public string SmartDataae { get; set; }

        /// <summary>
        /// Attribute 0xAF, decimal 175. The English text lists a raw-value layout and a range of 25
        /// to 5000000. These numbers are text only, and nothing in this class parses them.
        /// </summary>
        [German("Testergebis des Entladens der Transistoren, in Millisekunden.")]
        [DefaultValue("Last test result as microseconds to discharge cap, saturated at its maximum value.Also logs minutes since last test and lifetime number of tests.Raw value contains the following data: Bytes 0 - 1: Last test result as microseconds to discharge cap, saturates at max value. Test result expected in range 25 <= result <= 5000000, lower indicates specific error code. Bytes 2 - 3: Minutes since last test, saturates at max value. Bytes 4 - 5: Lifetime number of tests, not incremented on power cycle, saturates at max value. Normalized value is set to one on test failure or 11 if the capacitor has been tested in an excessive temperature condition, otherwise 100.")]
        public string SmartDataaf { get; set; }

        /// <summary>
        /// Attribute 0xB0, decimal 176.
        /// </summary>
        [German("Anzahl der fehlgeschlagenen Flash-Lösch-Befehle.")]
        [DefaultValue("This attribute indicates a number of flash erase command failures.")]
        public string SmartDatab0 { get; set; }

        [German("Verhältnis zwischen dem am wenigsten und am meisten wiederbeschriebenen Block einer SSD. Gibt einen Hinweis darauf, wie gut das wearleveling einer SSD funktioniert.")]
        [DefaultValue("Delta between most - worn and least-worn Flash blocks.It describes how good/ bad the wearleveling of the SSD works on a more technical way.")]
        public string SmartDatab1 { get; set; }

        /// <summary>
        /// Attribute 0xB3, decimal 179. There is no SmartDatab2, so 0xB2 has no key of its own.
        /// </summary>
        [German("\"Kurz - vor - Ausfall\"-Attribut, das mindestens in Samsung Geräten verwendet wird.")]
        [DefaultValue("\"Pre-Fail\" attribute used at least in Samsung devices.")]
        public string SmartDatab3 { get; set; }

        [German("\"Kurz - vor - Ausfall\"-Attribut, das mindestens in HP Geräten verwendet wird.")]
        [DefaultValue("\"Pre-Fail\" attribute used at least in HP devices.")]
        public string SmartDatab4 { get; set; }

        [German("Anzahl der Flash-Befehl Fehler.")]
        [DefaultValue("Total number of Flash program operation failures since the drive was deployed. Number of user data accesses(both reads and writes) where LBAs are not 4 KiB aligned (LBA % 8 != 0) or where size is not modulus 4 KiB(block count != 8), assuming logical block size(LBS) = 512 B.")]
        public string SmartDatab5 { get; set; }

        /// <summary>
        /// Attribute 0xB6, decimal 182. The German text is identical to SmartDatab3's, and the
        /// English one differs only in spacing and one capital letter.
        /// </summary>
        [German("\"Kurz - vor - Ausfall\"-Attribut, das mindestens in Samsung Geräten verwendet wird.")]
        [DefaultValue("\"Pre - Fail\" Attribute used at least in Samsung devices.")]
        public string SmartDatab6 { get; set; }

        [German("Western Digital, Samsung oder Seagate Attribut: Entweder die Anzahl des Herunterschaltens der Kanalgeschwindigkeit (z.B. von 6Gbps auf 3 Gbps) oder die Gesamtanzahl der Datenblöcke mit nicht behebbaren Fehlern. Muss nicht zwingend eine kritische Situation bedeuten.")]
        [DefaultValue("Low Western Digital, Samsung or Seagate attribute: Either the number of downshifts of link speed (e.g.from 6Gbps to 3Gbps) or the total number of data blocks with detected, uncorrectable errors encountered during normal operation. Although degradation of this parameter can be an indicator of drive aging and/or potential electromechanical problems, it does not directly indicate imminent drive failure.")]
        public string SmartDatab7 { get; set; }

        [German("Dieses Attribut ist Teil der Hewlett-Packard SMART IV Technologie als auch bei anderen Herstellern zu finden. Beschreibt die Anzahl an zu behebenden Paritätsfehlern vom Lesen der Platte zum RAM des Laufwerks.")]
        [DefaultValue("This attribute is a part ofHewlett-Packard's SMART IV technology, as well as part of other vendors' IO Error Detection and Correction schemas, and it contains a count of parity errors which occur in the data path to the media via the drive's cache RAM.")]
        public string SmartDatab8 { get; set; }

        /// <summary>
        /// Attribute 0xB9. SmartDataba, 0xBA, carries exactly the same texts.
        /// </summary>
        [German("Western Digital Attribut.")]
        [DefaultValue("Western Digital attribute.")]
        public string SmartDatab9 { get; set; }

        [German("Western Digital Attribut.")]
        [DefaultValue("Western Digital attribute.")]
        public string SmartDataba { get; set; }

        /// <summary>
        /// Attribute 0xBB, decimal 187. The English text points to attribute 195, which is 0xC3, so
        /// under the naming rule it is SmartDatac3.
        /// </summary>
        [German("Anzahl der Fehler, die nicht mit Hardware-ECC behoben werden konnten.")]
        [DefaultValue("The count of errors that could not be recovered using hardware ECC(see attribute 195).")]
        public string SmartDatabb { get; set; }

        [German("Anzahl der abgebrochenen Operationen durch einen HDD timeout. Dieser Wert sollte optimalerweise 0 sein.")]
        [DefaultValue("The count of aborted operations due to HDD timeout.Normally this attribute value should be equal to zero.")]
        public string SmartDatabc { get; set; }

        [German("Anzahl der Vorgänge, bei denen eine nicht optimale Flughöhe der Lese- oder Schreibköpfe festgestellt wurde.")]
        [DefaultValue("HDD manufacturers implement a flying height sensor that attempts to provide additional protections for write operations by detecting when a recording head is flying outside its normal operating range.If an unsafe fly height condition is encountered, the write process is stopped, and the information is rewritten or reallocated to a safe region of the hard drive.This attribute indicates the count of these errors detected over the lifetime of the drive. This feature is implemented in most modern Seagate drivesand some of Western Digital's drives, beginning with the WD Enterprise WDE18300 and WDE9180 Ultra2 SCSI hard drives, and will be included on all future WD Enterprise products.")]
        public string SmartDatabd { get; set; }

        /// <summary>
        /// Attribute 0xBE, decimal 190. The 0xC2 named in the English text is SmartDatac2. As a
        /// worked case of the text's own rule, 40 °C gives a value of 60.
        /// </summary>
        [German("Wert (100 - temp. °C)")]
        [DefaultValue("Value is equal to(100 - temp. °C), allowing manufacturer to set a minimum threshold which corresponds to a maximum temperature.This also follows the convention of 100 being a best -case value and lower values being undesirable.However, some older drives may instead report raw Temperature (identical to 0xC2) or Temperature minus 50 here.")]
        public string SmartDatabe { get; set; }

        /// <summary>
        /// Attribute 0xBF, decimal 191. SmartDatadd, 0xDD, has the same English text but a
        /// different German one.
        /// </summary>
        [German("Anzahl der Fehler, die durch Schock und Vibration verursacht wurden.")]
        [DefaultValue("The count of errors resulting from externally induced shock and vibration.")]
        public string SmartDatabf { get; set; }

        [German("Anzahl der Notfall-Park-Vorgänge durch Unterbrechung der Stromzufuhr.")]
        [DefaultValue("Number of power-off or emergency retract cycles.")]
        public string SmartDatac0 { get; set; }

        /// <summary>
        /// Attribute 0xC1, decimal 193. The 225 (0xE1) named in the English text is SmartDatae1,
        /// whose text refers back to 193, this entry.
        /// </summary>
        [German("Anzahl der Parkvorgänge der Köpfe.")]
        [DefaultValue("Count of load/ unload cycles into head landing zone position. Some drives use 225 (0xE1) for Load Cycle Count instead. Western Digital rates their VelociRaptor drives for 600,000 load/unload cycles, and WD Green drives for 300,000 cycles; the latter ones are designed to unload heads often to conserve power.On the other hand, the WD3000GLFS (a desktop drive) is specified for only 50,000 load/unload cycles. Some laptop drives and \"green power\" desktop drives are programmed to unload the heads whenever there has not been any activity for a short period, to save power. Operating systems often access the file system a few times a minute in the background, causing 100 or more load cycles per hour if the heads unload: the load cycle rating may be exceeded in less than a year. There are programs for most operating systems that disable theAdvanced Power Management(APM) and Automatic acoustic management(AAM) features causing frequent load cycles.")]
        public string SmartDatac1 { get; set; }

        /// <summary>
        /// Attribute 0xC2 is also named in the texts of SmartDatabe and SmartDatae7.
        /// </summary>
        [German("Aktuelle interne Temperatur.")]
        [DefaultValue("Current internal temperature.")]
        public string SmartDatac2 { get; set; }

        /// <summary>
        /// Attribute 0xC3, decimal 195, the attribute that SmartDatabb's text refers to.
        /// </summary>
        [German("Rohwert einer nicht bekannten Eigenschaft.")]
        [DefaultValue("(Vendor - specific raw value.) The raw value has different structure for different vendors and is often not meaningful as a decimal number.")]
        public string SmartDatac3 { get; set; }

        [German("Anzahl von erfolgreichen und erfolglosen Wiederzuweisungen von beschädigten Sektoren auf Reservesektoren.")]
        [DefaultValue("Count of remap operations. The raw value of this attribute shows the total count of attempts to transfer data from reallocated sectors to a spare area.Both successful and unsuccessful attempts are counted.")]
        public string SmartDatac4 { get; set; }

        /// <summary>
        /// Attribute 0xC5, decimal 197. The 0xC4 named in its text is SmartDatac4.
        /// </summary>
        [German("Anzahl an unstabilen Sektoren während des Versuchs der Wiederzuweisung.")]
        [DefaultValue("Count of \"unstable\" sectors(waiting to be remapped, because of unrecoverable read errors).If an unstable sector is subsequently read successfully, the sector is remapped and this value is decreased.Read errors on a sector will not remap the sector immediately(since the correct value cannot be read and so the value to remap is not known, and also it might become readable later); instead, the drive firmware remembers that the sector needs to be remapped, and will remap it the next time it's written. However, some drives will not immediately remap such sectors when written; instead the drive will first attempt to write to the problem sector and if the write operation is successful then the sector will be marked good(in this case, the \"Reallocation Event Count\" (0xC4) will not be increased). This is a serious shortcoming, for if such a drive contains marginal sectors that consistently fail only after some time has passed following a successful write operation, then the drive will never remap these problem sectors.")]
        public string SmartDatac5 { get; set; }

        [German("Anzahl an unkorrigierbaren Fehlern beim Lesen oder Schreiben eines Sektors.")]
        [DefaultValue("The total count of uncorrectable errors when reading / writing a sector.A rise in the value of this attribute indicates defects of the disk surface and/ or problems in the mechanical subsystem.")]
        public string SmartDatac6 { get; set; }

        [German("Anzahl der Fehler beim Transfer durch das Interface und Kabel.")]
        [DefaultValue("The count of errors in data transfer via the interface cable as determined by ICRC(Interface Cyclic Redundancy Check).")]
        public string SmartDatac7 { get; set; }

        [German("Anzahl der Fehler beim Schreiben. Je höher der Wert, desto schlechter ist der Zustand der Festplatte.")]
        [DefaultValue("The count of errors found when writing a sector.The higher the value, the worse the disk's mechanical condition is.")]
        public string SmartDatac8 { get; set; }

        [German("Anzahl der nicht behebbaren Lesefehler.")]
        [DefaultValue("Count indicates the number of uncorrectable software read errors.")]
        public string SmartDatac9 { get; set; }

        [German("Anzahl an Fehlern bei der Adresszuweiseung - Herstellerspezifisch.")]
        [DefaultValue("Count of Data Address Mark errors(or vendor - specific).")]
        public string SmartDataca { get; set; }

        [German("Anzahl an Fehlern durch nicht korrekte Checksummer bei der Fehlerkorrektur.")]
        [DefaultValue("The number of errors caused by incorrect checksum during the error correction.")]
        public string SmartDatacb { get; set; }

        [German("Anzahl an Fehlern, die von der Fehlerkorrektur-Software festgestellt wurden.")]
        [DefaultValue("Count of errors corrected by the internal error correction software.")]
        public string SmartDatacc { get; set; }

        [German("Anzahl an Fehlern durch Überhitzung.")]
        [DefaultValue("Count of errors due to high temperature.")]
        public string SmartDatacd { get; set; }

        [German("Höhe der Köpfe über der Plattenoberfläche. Bei zu geringer Höhe besteht die Gefahr eines Crashes, zu große Höhe kann zu Lese- und Schreibfehlern führen.")]
        [DefaultValue("Height of heads above the disk surface. If too low, head crash is more likely; if too high, read / write errors are more likely.")]
        public string SmartDatace { get; set; }

        [German("Menge an Überspannung, die zum Starten des Laufwerks bereitsteht.")]
        [DefaultValue("Amount of surge current used to spin up the drive.")]
        public string SmartDatacf { get; set; }

        [German("Anzahl an Wiederholversuchen aufgrund zu geringen Stroms zum Starten des Laufwerks.")]
        [DefaultValue("Count of buzz routines needed to spin up the drive due to insufficient power.")]
        public string SmartDatad0 { get; set; }

        [German("Leistung des Laufwerks im Hinblick auf die Zugriffszeiten, die beim internen Test ermittelt wurde.")]
        [DefaultValue("Drive’s seek performance during its internal tests.")]
        public string SmartDatad1 { get; set; }

        /// <summary>
        /// Attribute 0xD2, decimal 210.
        /// </summary>
        [German("Wert, der bei 6B200M0 200GB und 2R015H1 15GB Festplatten von Maxtor vorkommt.")]
        [DefaultValue("Found in Maxtor 6B200M0 200GB and Maxtor 2R015H1 15GB disks.")]
        public string SmartDatad2 { get; set; }

        [German("Anzahl an Vibrationen, die während Schreiboperationen gemessen wurden.")]
        [DefaultValue("A recording of a vibration encountered during write operations.")]
        public string SmartDatad3 { get; set; }

        [German("Anzahl an Erschütterungen, die während Schreiboperationen gemessen wurden.")]
        [DefaultValue("A recording of shock encountered during write operations.")]
        public string SmartDatad4 { get; set; }

        /// <summary>
        /// Attribute 0xDC, decimal 220. IDs 0xD5 to 0xDB have no keys here.
        /// </summary>
        [German("Entfernung der Verschiebung der Platte im Vergleich zur Spindel, meist verursacht durch Sturz oder thermische Belastung.")]
        [DefaultValue("Distance the disk has shifted relative to the spindle (usually due to shock or temperature). Unit of measure is unknown.")]
        public string SmartDatadc { get; set; }

        [German("Anzahl an Fehlern, die durch externe Erschütterungen oder Vibrationen verursacht wurden.")]
        [DefaultValue("The count of errors resulting from externally induced shock and vibration.")]
        public string SmartDatadd { get; set; }

        [German("Gesamtzeit der Operationen, bei denen die Lese- und Schreibköpfe in Bewegung waren.")]
        [DefaultValue("Time spent operating under data load (movement of magnetic head armature).")]
        public string SmartDatade { get; set; }

        [German("Anzahl der Bewegungen der Lese- und Schreibköpfe.")]
        [DefaultValue("Count of times head changes position.")]
        public string SmartDatadf { get; set; }

        [German("Wiederstand der durch Reibung der mechanischen Teile im Betrieb verursacht wurde.")]
        [DefaultValue("Resistance caused by friction in mechanical parts while operating.")]
        public string SmartDatae0 { get; set; }

        /// <summary>
        /// Attribute 0xE1, decimal 225. The 193 in its English text is 0xC1, which is SmartDatac1.
        /// </summary>
        [German("Anzahl der Ladezyklen.")]
        [DefaultValue("Total count of load cycles. Some drives use another value for Load Cycle Count instead.See Description for 193 for significance of this number.")]
        public string SmartDatae1 { get; set; }

        [German("Gesamtzeit, die die Schreib/Leseköpfe nicht in Parkposition verbracht haben.")]
        [DefaultValue("Total time of loading on the magnetic heads actuator(time not spent in parking area).")]
        public string SmartDatae2 { get; set; }

        [German("Anzahl der Vorgänge, um Geschwindigkeitsschwankungen der Spindel zu kompensieren.")]
        [DefaultValue("Low Count of attempts to compensate for platter speed variations.")]
        public string SmartDatae3 { get; set; }

        [German("Anzahl an Ausschaltvorgängen, bei denen der Lese/Schreiarm in die Parkposition gebracht wurde.")]
        [DefaultValue("The number of power - off cycles which are counted whenever there is a \"retract event\" and the heads are loaded off of the media such as when the machine is powered down, put to sleep, or is idle.")]
        public string SmartDatae4 { get; set; }

        /// <summary>
        /// Attribute 0xE6, decimal 230. There is no SmartDatae5.
        /// </summary>
        [German("Amplitude der wiederholten Hin-und Herbewegungen des Lese/Schreibarms. Bei SSDs zeigt dieser Wert eine Abweichung vom vorhergesehenen Alterungsprozess an.")]
        [DefaultValue("Amplitude of \"thrashing\"(repetitive head moving motions between operations). In solid-state drives, indicates whether usage trajectory is outpacing the expected life curve.")]
        public string SmartDatae6 { get; set; }

        /// <summary>
        /// Attribute 0xE7, decimal 231. The 0xC2 in its English text is SmartDatac2.
        /// </summary>
        [German("Zeigt die ungefähre Restlebenszeit einer SSD in Bezug auf die verbleibenden Schreibzyklen inklusive Reservesektoren. Ein normalisierter Wer von 100 ist ein neues Laufwerk, während bei 10 der Austausch nötig wird.")]
        [DefaultValue("Indicates the approximate SSD life left, in terms of program / erase cycles or available reserved blocks. A normalized value of 100 represents a new drive, with a threshold value at 10 indicating a need for replacement.A value of 0 may mean that the drive is operating in read - only mode to allow data recovery. Previously(pre - 2010) occasionally used for Drive Temperature (more typically reported at 0xC2).")]
        public string SmartDatae7 { get; set; }

        /// <summary>
        /// Attribute 0xE8, decimal 232.
        /// </summary>
        [German("Anzahl der physischen Löschzyklen als Prozentzahl in Bezug auf die maximal möglichen Löschungen.")]
        [DefaultValue("Number of physical erase cycles completed on the SSD as a percentage of the maximum physical erase cycles the drive is designed to endure. Intel SSDs report the available reserved space as a percentage of the initial reserved space.")]
        public string SmartDatae8 { get; set; }

        /// <summary>
        /// Attribute 0xE9, decimal 233. The 0x09 in its English text is SmartData9.
        /// </summary>
        [German("Intel SSDs berichten einen normalisierten Wert von 100, einem neuen Laufwerk, bis zu einem Minimum von 1 (Abnutzung der NAND Flashspeicher).")]
        [DefaultValue("Intel SSDs report a normalized value from 100, a new drive, to a minimum of 1.It decreases while the NAND erase cycles increase from 0 to the maximum - rated cycles. Previously (pre - 2010) occasionally used for Power - On Hours (more typically reported in 0x09).")]
        public string SmartDatae9 { get; set; }

        /// <summary>
        /// Attribute 0xEA, decimal 234. The byte layout in the text only describes the value;
        /// nothing in this class decodes raw values.
        /// </summary>
        [German("Durchschnittliche Löschungen.")]
        [DefaultValue("Decoded as: byte 0 - 1 - 2 = average erase count(big endian) and byte 3 - 4 - 5 = max erase count(big endian).")]
        public string SmartDataea { get; set; }

        [German("Funktionstüchtige Sektoren im Verhältnis zu freiene Sektoren.")]
        [DefaultValue("Decoded as: byte 0-1-2 = good block count (big endian) and byte 3-4 = system (free) block count.")]
        public string SmartDataeb { get; set; }

        /// <summary>
        /// Attribute 0xF0, decimal 240. IDs 0xEC to 0xEF have no keys.
        /// </summary>
        [German("Gesamtzeit, die die Schreib/Leseköpfe in Bewegung waren.")]
        [DefaultValue("Time spent during the positioning of the drive heads. Some Fujitsu drives report the count of link resets during a data transfer.")]
        public string SmartDataf0 { get; set; }

        [German("Gesamtanzahl der geschriebenen LBAs.")]
        [DefaultValue("Total count of LBAs written.")]
        public string SmartDataf1 { get; set; }

        /// <summary>
        /// Attribute 0xF2, decimal 242.
        /// </summary>
        [German("Gesamtanzahl der gelesenen LBAs.")]
        [DefaultValue("Total count of LBAs read. Some S.M.A.R.T.utilities will report a negative number for the raw value since in reality it has 48 bits rather than 32.")]
        public string SmartDataf2 { get; set; }

        /// <summary>
        /// Attribute 0xF3, decimal 243. Its upper 5 bytes and the lower 7 bytes in SmartDataf1,
        /// 0xF1, make up the 12 bytes the text names.
        /// </summary>
        [German("Teilwert ohne Gültigkeit.")]
        [DefaultValue("The upper 5 bytes of the 12 - byte total number of LBAs written to the device.The lower 7 byte value is located at attribute 0xF1.")]
        public string SmartDataf3 { get; set; }

        /// <summary>
        /// Attribute 0xF4, decimal 244. It pairs with SmartDataf2 the same way SmartDataf3 pairs
        /// with SmartDataf1.
        /// </summary>
        [German("Teilwert ohne Gültigkeit.")]
        [DefaultValue("The upper 5 bytes of the 12 - byte total number of LBAs read from the device.The lower 7 byte value is located at attribute 0xF2.")]
        public string SmartDataf4 { get; set; }

        /// <summary>
        /// Attribute 0xF9, decimal 249. IDs 0xF5 to 0xF8 have no keys.
        /// </summary>
        [German("Die Menge an NAND Schreibvorgängen, in 1 GB Inkrementen.")]
        [DefaultValue("Total NAND Writes.Raw value reports the number of writes to NAND in 1GB increments.")]
        public string SmartDataf9 { get; set; }

        [German("Anzahl an Lesefehlern.")]
        [DefaultValue("Count of errors while reading from a disk.")]
        public string SmartDatafa { get; set; }

        [German("Prozentualer Anteil an verbleibenden Reserveblöcken in Bezug auf die gesamte Menge der Reserve.")]
        [DefaultValue("The Minimum Spares Remaining attribute indicates the number of remaining spare blocks as a percentage of the total number of spare blocks available.")]
        public string SmartDatafb { get; set; }

        [German("Gesamtanzahl an defekten Blöcken.")]
        [DefaultValue("The Newly Added Bad Flash Block attribute indicates the total number of bad flash blocks the drive detected since it was first initialized in manufacturing.")]
        public string SmartDatafc { get; set; }

        /// <summary>
        /// Attribute 0xFE, decimal 254, the highest ID with a key here. 0xFD has no key.
        /// </summary>
        [German("Menge der gemessenen \"Freifall\"-Ereignisse.")]
        [DefaultValue("Count of \"Free Fall Events\" detected.")]
        public string SmartDatafe { get; set; }
        #endregion

        #region get attributes
        /// <summary>
        /// Reads the setting named "BuyLink_" plus the lowercased culture name. For example, "de"
        /// reads BuyLink_de. If that setting does not exist, GetProperty returns null, the call
        /// throws, and an empty string is returned. The same happens when there is no language,
        /// because the name then ends in "BuyLink_".
        /// </summary>
        public string GetBuyLink()
        {
            // Any exception, whether from a null GetProperty result or from casting a non-string
            // value, ends in the empty string. A caller therefore cannot tell a missing setting
            // from a failed read.
            try
            {
                // Reflection is needed because the setting name is known only at run time. C.S is
                // Properties.Settings.Default, so the value comes from that shared settings
                // object.
                var value   = typeof(Properties.Settings).GetProperty("BuyLink_" + GetLanguageShortLettersLowercase()).GetValue(C.S, null);
                // A setting that exists but holds null returns null, not the empty string; only
                // exceptions map to the empty string.
                return (string)value;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the CompanyUrl_ setting for the current language, the same setting as
        /// GetCompanyWebsiteLink. It returns an empty string when that setting is missing, and logs
        /// nothing.
        /// </summary>
        public string GetProgramWebsiteLink()
        {
            try
            {
                // For a culture name of "en", this reads CompanyUrl_en.
                var value = typeof(Properties.Settings).GetProperty("CompanyUrl_" + GetLanguageShortLettersLowercase()).GetValue(C.S, null);
                return (string)value;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same lookup as GetProgramWebsiteLink, but a failure is logged before the empty string is
        /// returned.
        /// </summary>
        public string GetCompanyWebsiteLink()
        {
            try
            {
                var value = typeof(Properties.Settings).GetProperty("CompanyUrl_" + GetLanguageShortLettersLowercase()).GetValue(C.S, null);
                return (string)value;
            }
            catch (Exception e)
            {
                // Passes the whole exception object to G.log, whereas WriteLanguageFiles logs only
                // ex.Message.
                G.log(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads "ManualName_" plus the culture name, for example ManualName_en. It returns an
        /// empty string when there is no such setting.
        /// </summary>
        public string GetManualName()
        {
            try
            {
                // With a culture name of "de", the name is ManualName_de.
                string propertyName="ManualName_" + GetLanguageShortLettersLowercase();
                // HasManual calls this on every read, so each read repeats both the reflection
                // lookup and the settings read.
                return (string)typeof(Properties.Settings).GetProperty(propertyName).GetValue(C.S, null);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Evaluated on every read, with no cached value. It is true only when the current language
        /// has a non-empty manual name. Bindings update it only through allPropertyChanged.
        /// </summary>
        public Boolean HasManual { get { return !string.IsNullOrEmpty(GetManualName()); } }
        #endregion
    }

}
