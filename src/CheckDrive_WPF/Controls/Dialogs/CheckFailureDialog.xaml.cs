/*
 * Turns the text output of a check run into entries in OutputListBox. A line counts as an error
 * when it starts with a digit, contains '(' and ')', and does not end with ')'. Each such line is
 * rewritten as the stringPosition prefix, the digits after '(' and the text after the last ')'. It
 * is listed unless it exactly matches an ignored error stored in the settings whose expiry day has
 * not passed. When no error line is found, every raw line and the return value are listed instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using AbSettingsKeeper;

namespace CheckDrive_WPF.Controls.Dialogs
{
    public partial class CheckFailureDialog : ShadowedDialog
    {
        private readonly int originHeight;
        /// <summary>
        /// Set only when error lines were found: true when every one of them matched a stored
        /// ignored error, so nothing new was listed.
        /// </summary>
        private bool dontShowThisForm;
        private List<string> errorMessages;
        private bool expanded;
        private string stringPosition;
        private int originalHeight;
        private bool collapsed;
        private string deOrCom;
        /// <summary>
        /// Holds the '+'-joined search words of the most recent error message; SetSearchWord
        /// rebuilds it for each error.
        /// </summary>
        private string words = "";
       

        /// <summary>
        /// InitializeComponent must run first because ExtractErrors fills OutputListBox, which it
        /// creates.
        /// </summary>
        public CheckFailureDialog(IEnumerable<string> output, int returnValue)
        {
            InitializeComponent();

            ExtractErrors(output, returnValue);
        }

        /// <summary>
        /// Example: "12 (34) disk error" passes isErrorPercentLine, gives position "34" and message
        /// " disk error", and becomes stringPosition + " 34 :  disk error".
        /// </summary>
        private void ExtractErrors(IEnumerable<string> output, int returnValue)
        {
            List<string> foundMessages = new List<string>();
            bool anyAdd = false;
            bool errorFound = false;
            foreach (string line in output)
            {
                if (line != null && isErrorPercentLine(line))
                {
                    errorFound = true;
                    string message = stringPosition;
                    message += " " + GetPositionFromMessage(line) + " : ";
                    message += GetErrorMessage(line);

                    // An ignored message is only kept out of the list box; it still goes into
                    // foundMessages and still sets the search words.
                    if (!ErrorMessageSaved(message))
                    {
                        OutputListBox.Items.Add(message);
                        anyAdd = true;
                    }

                    foundMessages.Add(message);
                    SetSearchWord(message);
                }
            }

            if (errorFound)
            {
                dontShowThisForm = !anyAdd;
            }
            else
            {
                // The fallback enumerates output a second time, so the sequence passed in must be
                // readable more than once.
                foreach (string line in output)
                {
                    if (line != null)
                    {
                        // Only "\r\n" pairs are removed; a lone '\r' or '\n' stays in the text.
                        string s = line.Replace("\r\n", "");
                        OutputListBox.Items.Add(s);
                    }
                }
                OutputListBox.Items.Add("RV: " + returnValue.ToString());
            }
        }

        /// <summary>
        /// Exact match against the '#'-separated IgnoredErrors setting. A missing setting splits
        /// into one empty piece, so nothing matches. With a count of 100 the 100th piece keeps the
        /// rest of the string, including any further '#'.
        /// </summary>
        private bool ErrorMessageSaved(string line)
        {
            // Once the ignore period has ended, no stored entry counts and every error is shown
            // again.
            if (IgnoreDateExpired())
                return false;

            string savedErrors = "";
            SettingEntry entry = AbSettings.G.Sk.GetEntry("IgnoredErrors");
            if (entry != null)
                savedErrors = entry.Value;

            return savedErrors.Split(new char[] { '#' }, 100) // max. 100 errors saved
            .Where(element => line != null)
            .Any(line.Equals);
        }

        /// <summary>
        /// Returns true (expired) when the IgnoredExpireDate setting is missing, unparsable or
        /// smaller than today's number. Year * 366 + day of year grows every day, because the day
        /// of year never exceeds 366. A stored value equal to today's number still counts as
        /// active.
        /// </summary>
        private bool IgnoreDateExpired()
        {
            int yearAndDay = DateTime.Now.Year * 366 + DateTime.Now.DayOfYear;

            try
            {
                SettingEntry entry = AbSettings.G.Sk.GetEntry("IgnoredExpireDate");
                if (entry == null)
                    return true;
                return int.Parse(entry.Value) < yearAndDay;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Takes the text after the first ':' and splits it on spaces into at most 10 parts. The
        /// non-empty trimmed parts are joined with '+': "x 34 :  disk read error" becomes
        /// "disk+read+error". With no ':', IndexOf gives -1 and the whole message is used.
        /// </summary>
        private void SetSearchWord(string message)
        {
            message = message.Substring(message.IndexOf(':') + 1, message.Length - message.IndexOf(':') - 1);
            words = "";
            string[] parts = message.Split(new char[] { ' ' }, 10);
            bool first = true;
            foreach (string part in parts)
            {
                if (part != null)
                {
                    string trim = part.Trim();
                    if (trim.Length >= 1)
                    {
                        if (!first)
                            words += "+";
                        first = false;
                        words += trim;
                    }
                }
            }
        }

        /// <summary>
        /// Returns everything after the last ')'. isErrorPercentLine ensures a ')' is present and
        /// is not the final character.
        /// </summary>
        private static string GetErrorMessage(string line)
        {
            int bracePos = line.LastIndexOf(')');
            return line.Substring(bracePos + 1, line.Length - bracePos - 1);
        }

        /// <summary>
        /// Collects the digits that directly follow the first '(' and stops at the first non-digit.
        /// "(34a)" gives "34"; "(x)" gives "".
        /// </summary>
        private static string GetPositionFromMessage(string line)
        {
            int braces = line.IndexOf('(');
            string position = "";
            for (int i = braces + 1; i < line.Length; i++)
            {
                if (!isNumber(line[i]))
                    break;
                position += line[i];
            }
            return position;
        }

        /// <summary>
        /// The text is trimmed before the checks, so leading whitespace does not stop a line that
        /// starts with a digit.
        /// </summary>
        private static bool isErrorPercentLine(string line)
        {
            if (line == null)
                return false;
            line = line.Trim();
            if (line.Length < 1)
                return false;
            if (!isNumber(line[0]))
                return false;

            return line.Contains("(") && line.Contains(")") && !line.EndsWith(")");
        }

        /// <summary>
        /// Accepts only ASCII '0' to '9', unlike char.IsDigit, which also accepts other Unicode
        /// decimal digits.
        /// </summary>
        public static bool isNumber(char ch)
        {
            return ch.Equals('0') ||
                ch.Equals('1') ||
                ch.Equals('2') ||
                ch.Equals('3') ||
                ch.Equals('4') ||
                ch.Equals('5') ||
                ch.Equals('6') ||
                ch.Equals('7') ||
                ch.Equals('8') ||
                ch.Equals('9');
        }

        /// <summary>
        /// The fix link closes the dialog with Accept, and the ignore link closes it with Cancel,
        /// so the caller reads the choice from the dialog result.
        /// </summary>
        private void FixOnStartLink_Click(object sender, MouseButtonEventArgs e)
        {
            Accept();
        }

        private void IgnoreErrorLink_OnClick(object sender, MouseButtonEventArgs e)
        {
            Cancel();
        }

        private void AskInternetLink_OnClick(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
