// Stand-in for the DevExpress controls (DevExpress.XtraEditors): forms, labels, buttons, group
// boxes, panels and check boxes, drawn by their Windows Forms counterparts.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
    }

    /// <summary>
    /// This stub has only two modes, whereas DevExpress also offers None and Horizontal.
    /// </summary>
    public enum LabelAutoSizeMode
    {
        /// <summary>
        /// The label's width follows its text.
        /// </summary>
        Default,

        /// <summary>
        /// The label keeps its width, its text wraps and its height follows.
        /// </summary>
        Vertical
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode _autoSizeMode;

        public LabelControl()
        {
            Appearance = new AppearanceObject(this);
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set
            {
                _autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default;
                FitHeight();
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        protected override void OnFontChanged(System.EventArgs e)
        {
            base.OnFontChanged(e);
            FitHeight();
        }

        private void FitHeight()
        {
            if (_autoSizeMode == LabelAutoSizeMode.Vertical && Width > 0)
            {
                Height = TextRenderer.MeasureText(Text ?? "", Font, new Size(Width, int.MaxValue), TextFormatFlags.WordBreak).Height;
            }
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageAlign = ContentAlignment.MiddleLeft;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// A check box whose value (EditValue) is its checked state and whose caption is set through
    /// Properties.
    /// </summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }

        public object EditValue
        {
            get { return Checked; }
            // Any value but the boolean true unchecks the box in this stub, whereas DevExpress
            // compares the value with Properties.ValueChecked and ValueUnchecked, which this stub
            // lacks.
            set { Checked = value is bool check && check; }
        }
    }

    public class RepositoryItemCheckEdit : ISupportInitialize
    {
        private readonly CheckEdit _owner;

        internal RepositoryItemCheckEdit(CheckEdit owner)
        {
            _owner = owner;
        }

        public string Caption
        {
            get { return _owner.Text; }
            set { _owner.Text = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
