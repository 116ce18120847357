/*
 * A dialog window type whose Cancel and Accept methods set the inherited DialogResult to false and
 * true.
 */
using AbGui;

namespace CheckDrive_WPF.Controls
{
    public class ShadowedDialog : ShadowedWindow
    {
        #region Constructor

        public ShadowedDialog() : base()
        {
        }

        #endregion

        public void Cancel()
        {
            this.DialogResult = false;
        }

        public void Accept()
        {
            this.DialogResult = true;
        }
    }
}
