// Stand-in for the DevExpress controls (DevExpress.LookAndFeel): the skin chosen for all controls.
// The stand-in's controls are drawn by Windows Forms; the chosen skin's name is kept.
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

        public string SkinName { get; set; }
    }

    /// <summary>
    /// Sets the look and feel of every control of the application.
    /// </summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container)
        {
            container?.Add(this);
        }

        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}
