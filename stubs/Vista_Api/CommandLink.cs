// Stand-in for the maker's Vista_Api library: a command link, a button that shows its text with a
// description under it.
using System.Drawing;
using System.Windows.Forms;

namespace Vista_Api
{
    public class CommandLink : Button
    {
        private string _text;
        private string _description;

        public CommandLink()
        {
            TextAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Set: the text. Read: the text with the description under it, as shown.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                _text = value;
                ShowText();
            }
        }

        /// <summary>
        /// Shown on the lines under the text.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                ShowText();
            }
        }

        private void ShowText()
        {
            base.Text = string.IsNullOrEmpty(_description) ? _text : _text + "\n" + _description;
        }
    }
}
