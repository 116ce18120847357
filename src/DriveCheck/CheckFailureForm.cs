/*
 * Shows the errors found in a disk check's output lines and lets the user schedule a repair at
 * restart, ignore the errors for about a week, or search the web for the last error. The
 * constructor runs Localize, then ExtractErrors, then SetSize, in that order. Localize supplies
 * the "Position" prefix that ExtractErrors writes into each message. ExtractErrors compares each
 * message with the ignore list that the ignore button saves in the SettingsKeeper under
 * "IgnoredErrors" and "IgnoredExpireDate". Its result decides whether the hiding ShowDialog shows
 * the form at all.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AbSettingsKeeper;
using AlbeLix.Internet;

namespace DriveCheck
{
    public partial class CheckFailureForm : DevExpress.XtraEditors.XtraForm
    {
        readonly int originHeight;
        readonly SettingsKeeper sk;
        private bool dontShowThisForm = false;
        private List<string> errorMessages = new List<string>();
        private bool expanded;
        private DialogResult result;
        private string stringPosition;
        /// <summary>
        /// Search query joined with '+', already URL-escaped. It is rebuilt for each error line, so
        /// it holds the terms of the last one.
        /// </summary>
        private string words = "";
        private int originalHeight;
        private bool collapsed;
        /// <summary>
        /// Google domain suffix. Any culture name containing "de" in any case gives "de"; every
        /// other name gives "com".
        /// </summary>
        private string deOrCom;

        public CheckFailureForm(AbFlexTrans.LanguageInfo language, IEnumerable<string> output, SettingsKeeper sk, int returnValue)
        {
            this.sk = sk;
            InitializeComponent();
            expanded = true;
            originHeight = Height;
            // Must run before ExtractErrors, because stringPosition is the prefix of every
            // message. Changing that translation changes the text of each message, so messages
            // ignored earlier would no longer match.
            Localize(language);
            ExtractErrors(output, returnValue);
            // Starts collapsed, which hides the error list below the buttons.
            SetSize(true);
            collapsed = true;

            deOrCom = language.LanguageCultureName.ToLower().Contains("de") ? "de" : "com";
        }

        private void ExtractErrors(IEnumerable<string> output, int returnValue)
        {
            bool hasUnignoredErrors = false;
            bool hasErrorLines = false;
            foreach (var line in output)
            {
                // Example: "18 (86412)   Index entry ..." becomes "<Position> 86412 :    Index
                // entry ...". This is the exact string that is stored and compared in the ignore
                // list.
                if (line != null && isErrorPercentLine(line))
                {
                    hasErrorLines = true;
                    string modifiedMessage = stringPosition;
                    modifiedMessage += " " + GetPositionFromMessage(line) + " : ";
                    modifiedMessage += GetErrorMessage(line);
                    if (!ErrorMessageSaved(modifiedMessage))
                    {
                        listBoxErrors.Items.Add(modifiedMessage);
                        hasUnignoredErrors = true;
                    }

                    // Every error line is collected, ignored or not, so that pressing Ignore
                    // stores all current errors again with a fresh expiry.
                    errorMessages.Add(modifiedMessage);

                    // Was wollen wir suchen? Nur den Text ab dem ersten :
                    SetSearchWord(modifiedMessage);
                }
            }

            if (hasErrorLines)
            {
                // The form is hidden only when there were error lines and every one of them is
                // still ignored.
                dontShowThisForm = !hasUnignoredErrors;
            }
            else
            {
                // If no line has the error shape, the raw output is listed with the return value
                // appended, and the form stays visible.
                foreach (string line in output)
                {
                    if (line != null)
                    {
                        String modifiedMessage = line.Replace("\r\n", "");
                        listBoxErrors.Items.Add(modifiedMessage);
                    }
                }
                listBoxErrors.Items.Add("RV: " + returnValue);
            }
        }

        /// <summary>
        /// Gibt zurück, ob eine Fehlermeldung bereits früher gespeichert wurde
        /// 
        /// Ignorierte Fehlermeldungen werden in den Settings als #-getrennter String gespeichert.
        /// Ist das Ablaufdatum des Ignorierens älter als das heutige Datum, sind alle gespeicherten Fehlermeldungen ungültig.
        /// </summary>
        /// <returns>Die Fehlermeldung wurde gespeichert, wenn true, sonst false</returns>
        private bool ErrorMessageSaved(string line)
        {
            // Once the expiry has passed, no stored message counts as ignored, even though the
            // list itself is kept.
            if (IgnoreDateExpired())
            {
                return false;
            }
            string errors = "";
            SettingEntry entry = sk.GetEntry("IgnoredErrors");
            if (entry != null)
            {
                errors = entry.Value;
            }
            string[] allErrors = errors.Split('#');
            foreach (string error in allErrors)
            {
                // Only an exact, case-sensitive match counts.
                if (line != null && line.Equals(error))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prüft, ob die bisher ignorierten Fehler noch gültig sind
        /// </summary>
        private bool IgnoreDateExpired()
        {
            // Tageszähler: Jahre*366 + Tag des Jahres
            int todayInt = DateTime.Now.Year * 366 + DateTime.Now.DayOfYear;
            // A missing or non-numeric expiry counts as expired, so nothing is ignored.
            try
            {
                SettingEntry entry = sk.GetEntry("IgnoredExpireDate");
                if (entry == null)
                {
                    return true;
                }

                string dateString = entry.Value;
                int i = int.Parse(dateString);
                // Uses the same counter as the ignore button. Because a day of year never exceeds
                // 366, the counter grows from day to day and across year ends.
                return i < todayInt;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Bildet aus dem Text nach dem ersten ':' der Fehlermeldung die Suchbegriffe,
        /// durch '+' verbunden.
        /// </summary>
        /// <param name="message">z.B. Position 86412 :   Index entry BG_ICONS_CACHE.LVDATA of index $I30 in directory 1576911 points to unused 1024 bytes buffer</param>
        private void SetSearchWord(string message)
        {
            // Alles bis einschließlich zum ersten ':' entfernen
            message = message.Substring(message.IndexOf(':') + 1, message.Length - message.IndexOf(':') - 1);
            // If there is no ':', IndexOf gives -1 and the whole message is used.
            words = "";
            // The split stops at 10 parts. The tenth part keeps the remaining text with its
            // spaces, so those inner spaces are escaped as %20. Empty parts from runs of spaces
            // are skipped. In the example, "$I30" becomes "%24I30".
            string[] parts = message.Split(new[] { ' ' }, 10);
            bool first = true;
            foreach (string word in parts)
            {
                if (word != null)
                {
                    string trimmed = word.Trim();
                    if (trimmed.Length >= 1)
                    {
                        if (!first)
                        {
                            this.words += "+";
                        }
                        first = false;
                        this.words += Uri.EscapeDataString(trimmed);
                    }
                }
            }
        }

        /// <summary>
        /// Extrahiert die Fehlermeldung aus einer Zeile (Text nach der letzten ')')
        /// </summary>
        /// <param name="line">z.B. 18 (86412)   Index entry BG_ICONS_CACHE.LVDATA of index $I30 in directory 1576911 points to unused 1024 bytes buffer</param>
        /// <returns>" Index entry BG_ICONS_CACHE.LVDATA of index $I30 in directory 1576911 points to unused 1024 bytes buffer" (z.B.)</returns>
        private static string GetErrorMessage(string line)
        {
            // If there is no ')', lastIndex is -1 and the whole line is returned.
            // isErrorPercentLine ensures a ')' that is not the last character.
            int lastIndex = line.LastIndexOf(')');
            return line.Substring(lastIndex + 1, line.Length - lastIndex - 1);
        }

        /// <param name="line">" (1921)"</param>
        private static string GetPositionFromMessage(string line)
        {
            // Reads the digits right after the first '(' up to the first non-digit. "18 (86412)
            // ..." gives "86412", and "( x" gives "".
            int index = line.IndexOf('(');
            string digits = "";
            for (int i = index + 1; i < line.Length; i++)
            {
                if (!isNumber(line[i]))
                {
                    break;
                }

                digits += line[i];
            }
            return digits;
        }

        private static bool isErrorPercentLine(String line)
        {
            if (line == null)
            {
                return false;
            }

            line = line.Trim();

            if (line.Length < 1)
            {
                return false;
            }

            if (!isNumber(line[0]))
            {
                return false;
            }

            // A trimmed line must start with a digit and contain '(' and ')' without ending in
            // ')'. A line such as "18 (86412) Index entry ..." qualifies, while "... (1921)" does
            // not.
            return line.Contains("(") && line.Contains(")") && !line.EndsWith(")");
        }

        public static bool isNumber(char ch)
        {
            // Accepts only the ASCII digits 0 to 9, unlike char.IsDigit, which also accepts other
            // Unicode digits.
            if (ch.Equals('0') || ch.Equals('1') || ch.Equals('2') || ch.Equals('3') || ch.Equals('4') || ch.Equals('5') ||
                ch.Equals('6') || ch.Equals('7') || ch.Equals('8') || ch.Equals('9'))
            {
                return true;
            }
            return false;
        }

        private void Localize(AbFlexTrans.LanguageInfo language)
        {
            lblMain.Text = language.GetEntry("DriveCheck.CheckFailure.Title");
            lblExplanation.Text = language.GetEntry("DriveCheck.CheckFailure.Explanation");
            Text = language.GetEntry("DriveCheck.CheckFailure.Title");
            stringPosition = language.GetEntry("DriveCheck.CheckFailure.Position");
            commandLinkRestart.Text = language.GetEntry("DriveCheck.CheckFailure.StartCheck.Title");
            commandLinkRestart.Description = language.GetEntry("DriveCheck.CheckFailure.StartCheck.SubTitle");
            commandLinkIgnore.Text = language.GetEntry("DriveCheck.CheckFailure.Ignore.Title");
            commandLinkIgnore.Description = language.GetEntry("DriveCheck.CheckFailure.Ignore.SubTitle");
            commandLinkInternet.Text = language.GetEntry("DriveCheck.CheckFailure.Internet.Title");
            commandLinkInternet.Description = language.GetEntry("DriveCheck.CheckFailure.Internet.SubTitle");
            commandLinkErros.Text = language.GetEntry("DriveCheck.CheckFailure.ErrorMessagesTitle");
        }
        private void SetSize(bool collapse)
        {
            if (collapse)
            {
                // Stores the designer height only once, so expanding returns to it.
                if (originalHeight == 0) originalHeight = this.Size.Height;
                // The new height is the bottom of the error-messages button plus 50, which is 341
                // + 46 + 50 = 437. That cuts off the error group that starts at 430.
                this.Size = new System.Drawing.Size(this.Size.Width, commandLinkErros.Location.Y + commandLinkErros.Height + 50);
                collapsed = true;
            }
            else
            {
                this.Size = new System.Drawing.Size(this.Size.Width, originalHeight);
                collapsed = false;
            }
        }
        /// <summary>
        /// Verdeckt die Methode ShowDialog - um nichts angezeigt zu bekommen, falls keine "Siehe-chkdsk.exe-Fehler" vorliegen
        /// </summary>
        public DialogResult ShowDialog(IWin32Window parent)
        {
            // This method hides the inherited one rather than overriding it, so a call through a
            // Form reference skips this check. The result is the value set by a button. Closing
            // the window by other means leaves it at DialogResult.None.
            if (!dontShowThisForm)
            {
                base.ShowDialog(parent);
                return result;
            }
            // The suppressed form reports No, the same as the ignore button does.
            return DialogResult.No;
        }

        private void commandLinkRestart_Click(object sender, System.EventArgs e)
        {
            result = DialogResult.Yes;
            Close();
        }

        private void commandLinkIgnore_Click(object sender, System.EventArgs e)
        {
            var allErrors = new List<string>();
            foreach (string err in errorMessages)
            {
                allErrors.Add(err);
            }

            string errors = "";
            SettingEntry entry = sk.GetEntry("IgnoredErrors");
            if (entry != null)
            {
                errors = entry.Value;
            }

            // The split stops at 100 parts. The last part keeps any further '#'-joined text as one
            // item, and rejoining with '#' gives that text back unchanged.
            string[] errorLines = errors.Split(new[] { '#' }, 100);
            foreach (string error in errorLines)
            {
                // Current messages come first, older stored ones follow. Duplicates and empty
                // strings are dropped.
                if (error != null && error.Length >= 1 && !allErrors.Contains(error))
                {
                    allErrors.Add(error);
                }
            }

            string saveErrors = "";
            bool first = true;
            foreach (string error in allErrors)
            {
                if (first)
                {
                    saveErrors += error;
                    first = false;
                }
                else
                {
                    saveErrors += "#" + error;
                }
            }

            sk.SetEntry("IgnoredErrors", saveErrors);
            // The expiry covers the whole merged list, so older ignored errors are renewed as
            // well.
            var julianDay = DateTime.Now.Year * 366 + DateTime.Now.DayOfYear + 7;

            // Gültig für die nächsten 7 Tage
            sk.SetEntry("IgnoredExpireDate", "" + julianDay);
            result = DialogResult.No;
            Close();
        }

        private void commandLinkInternet_Click(object sender, System.EventArgs e)
        {
            // words is already escaped and joined with '+'. With no parsed error lines it stays
            // empty, which gives an empty query.
            String link = "http://www.google." + deOrCom + "/search?q=" + words + "&meta=";
            InternetTools.OpenURL(link);
        }

        private void btnViewErrors_Click(object sender, EventArgs e)
        {
            // Toggles between the collapsed height and the height stored on the first collapse.
            SetSize(!collapsed);
        }
    }
}
