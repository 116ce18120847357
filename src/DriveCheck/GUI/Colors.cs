/*
 * Maps skin names to back, fore, hover and selected colors, and keeps the current skin name; the
 * static constructor fills all four tables once. Setting SkinName also passes the name to the
 * shared DefaultLookAndFeel, so InitializeDefaultLookandFeel must run first with a non-null
 * container. Each getter looks up the current skin in its own table and uses the Blue entry when
 * that skin has none.
 */
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.LookAndFeel;

namespace DriveCheck.GUI {
    public struct Colors {
        private static Dictionary<string, Color> backColors = new Dictionary<string, Color>();
        private static Dictionary<string, Color> foreColors = new Dictionary<string, Color>();
        private static Dictionary<string, Color> hoverColors = new Dictionary<string, Color>();
        private static Dictionary<string, Color> selectedColors = new Dictionary<string, Color>();
        private static DefaultLookAndFeel defaultLookAndFeel;
        private static string skinName;

        // lazy: no check for correct skin!
        public static string SkinName {
            get { return skinName; }
            set { 
                skinName = value; 
                // Writes through defaultLookAndFeel, which only InitializeDefaultLookandFeel
                // assigns; the name is not checked against the color tables.
                defaultLookAndFeel.LookAndFeel.SkinName = value; 
            }
        }

        /// <summary>
        /// Blue must stay in all four tables, since every getter falls back to it.
        /// </summary>
        static Colors() {
            backColors.Add("Blue", Color.FromArgb(0xFF, 0xE3, 0xEF, 0xFF));
            foreColors.Add("Blue", Color.FromArgb(0xFF, 0x15, 0x42, 0x8B));
            hoverColors.Add("Blue", Color.FromArgb(0xFF, 0xAA, 0xCE, 0xFF));
            selectedColors.Add("Blue", Color.FromArgb(0xFF, 0xCC, 0xE3, 0xFF));

            backColors.Add("Black", Color.FromArgb(0xFF, 0xE6, 0xE6, 0xE6));
            foreColors.Add("Black", Color.FromArgb(0xFF, 0x32, 0x32, 0x32));
            hoverColors.Add("Black", Color.FromArgb(0xFF, 0xD8, 0xD8, 0xD8));
            selectedColors.Add("Black", Color.FromArgb(0xFF, 0xCF, 0xCB, 0xC2));

            backColors.Add("Caramel", Color.FromArgb(0xFF, 0xF7, 0xF5, 0xF1));
            foreColors.Add("Caramel", Color.FromArgb(0xFF, 0x00, 0x00, 0x00));
            // Caramel and the skins added below have no hover entry, so GetHoverColor returns
            // Blue's hover color for them.
            selectedColors.Add("Caramel", Color.FromArgb(0xFF, 0xEC, 0xE7, 0xDD));

            backColors.Add("iMaginary", Color.FromArgb(0xFF, 0xFA, 0xFA, 0xFA));
            foreColors.Add("iMaginary", Color.FromArgb(0xFF, 0x00, 0x00, 0x00));
            selectedColors.Add("iMaginary", Color.FromArgb(0xFF, 0xE4, 0xE4, 0xE4));

            backColors.Add("Lilian", Color.FromArgb(0xFF, 0xF9, 0xF9, 0xFB));
            foreColors.Add("Lilian", Color.FromArgb(0xFF, 0x00, 0x00, 0x00));
            selectedColors.Add("Lilian", Color.FromArgb(0xFF, 0xDB, 0xDB, 0xE8));

            backColors.Add("The Asphalt World", Color.FromArgb(0xFF, 0xFD, 0xFD, 0xFD));
            foreColors.Add("The Asphalt World", Color.FromArgb(0xFF, 0x00, 0x00, 0x00));
            selectedColors.Add("The Asphalt World", Color.FromArgb(0xFF, 0xEF, 0xEF, 0xEF));
        }

        public static void InitializeDefaultLookandFeel(IContainer components) {
            // A null container leaves defaultLookAndFeel as it was.
            if (components != null)
                defaultLookAndFeel = new DefaultLookAndFeel(components);
        }

        public static Color GetBackColor() {
            string skin = SkinName;
            // Example: SkinName "Caramel" finds its own back color, while an unlisted name such as
            // "Office" gets Blue's. SkinName must be set before calling, as a null key makes
            // ContainsKey throw.
            if (!backColors.ContainsKey(SkinName))
                skin = "Blue";
            return backColors[skin];
        }

        public static Color GetForeColor() {
            string skin = SkinName;
            if (!foreColors.ContainsKey(SkinName))
                skin = "Blue";
            return foreColors[skin];
        }

        public static Color GetHoverColor() {
            string skin = SkinName;
            // Only Blue and Black have hover colors, so for "Lilian" this returns Blue's.
            if (!hoverColors.ContainsKey(SkinName))
                skin = "Blue";
            return hoverColors[skin];
        }

        public static Color GetSelectedColor() {
            string skin = SkinName;
            if (!selectedColors.ContainsKey(SkinName))
                skin = "Blue";
            return selectedColors[skin];
        }
    }
}
