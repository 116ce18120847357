// Stand-in for the DevExpress controls (DevExpress.Utils): appearance settings of a control and
// super tooltips, shown as the text of a Windows Forms ToolTip.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default
    }

    public class AppearanceOptions
    {
        private readonly AppearanceObject _owner;
        private bool _useBackColor;
        private bool _useFont;
        private bool _useImage;

        internal AppearanceOptions(AppearanceObject owner)
        {
            _owner = owner;
        }

        public bool UseBackColor
        {
            get { return _useBackColor; }
            set { _useBackColor = value; _owner.Apply(); }
        }

        public bool UseFont
        {
            get { return _useFont; }
            set { _useFont = value; _owner.Apply(); }
        }

        public bool UseImage
        {
            get { return _useImage; }
            set { _useImage = value; _owner.Apply(); }
        }
    }

    /// <summary>
    /// The colour, font and image of a control, each given to the control once its Use option is
    /// on.
    /// </summary>
    public class AppearanceObject
    {
        private readonly Control _control;
        private Color _backColor;
        private Font _font;
        private Image _image;

        public AppearanceObject(Control control = null)
        {
            _control = control;
            Options = new AppearanceOptions(this);
        }

        public AppearanceOptions Options { get; }

        public Color BackColor
        {
            get { return _backColor; }
            set { _backColor = value; Apply(); }
        }

        public Font Font
        {
            get { return _font; }
            set { _font = value; Apply(); }
        }

        public Image Image
        {
            get { return _image; }
            set { _image = value; Apply(); }
        }

        internal void Apply()
        {
            if (_control == null)
            {
                return;
            }

            if (Options.UseBackColor)
            {
                _control.BackColor = _backColor;
            }

            if (Options.UseFont && _font != null)
            {
                _control.Font = _font;
            }
        }
    }

    public abstract class BaseToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipTitleItem : BaseToolTipItem
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Image Image { get; set; }
    }

    public class ToolTipItem : BaseToolTipItem
    {
        /// <summary>
        /// Kept only: the plain tooltip shows its lines without indent.
        /// </summary>
        public int LeftIndent { get; set; }
    }

    public class ToolTipItemCollection : List<BaseToolTipItem>
    {
    }

    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();

        /// <summary>
        /// Whether the owner's text may hold HTML tags, where its controller leaves it open.
        /// </summary>
        public bool OwnerAllowHtmlText { get; set; }

        /// <summary>
        /// The items' texts, one a line; with HTML allowed, tags are left out (the plain tooltip
        /// shows no markup).
        /// </summary>
        internal string GetText(bool allowHtmlText)
        {
            var lines = new List<string>();
            foreach (var item in Items)
            {
                var text = item.Text ?? "";
                if (allowHtmlText)
                {
                    text = Regex.Replace(text, "<[^>]*>", "");
                }
                lines.Add(text);
            }
            return string.Join("\n", lines);
        }
    }

    /// <summary>
    /// Shows the super tooltips set for controls when the pointer rests on them (their texts; the
    /// plain tooltip shows no images).
    /// </summary>
    public class DefaultToolTipController : Component
    {
        private readonly ToolTip _toolTip;
        private readonly Dictionary<Control, DefaultBoolean> _allowHtmlText = new Dictionary<Control, DefaultBoolean>();

        public DefaultToolTipController(IContainer container)
        {
            container?.Add(this);
            _toolTip = new ToolTip(container ?? new Container());
        }

        public void SetAllowHtmlText(Control control, DefaultBoolean allow)
        {
            _allowHtmlText[control] = allow;
        }

        public void SetSuperTip(Control control, SuperToolTip superTip)
        {
            if (!_allowHtmlText.TryGetValue(control, out var allow))
            {
                allow = DefaultBoolean.Default;
            }
            var allowHtmlText = allow == DefaultBoolean.True || allow == DefaultBoolean.Default && superTip.OwnerAllowHtmlText;
            _toolTip.SetToolTip(control, superTip.GetText(allowHtmlText));
        }
    }
}
