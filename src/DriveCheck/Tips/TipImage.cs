using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DriveCheck.Tips
{
    /// <summary>
    /// The traffic light of a tip box: a light in the colour of its status.
    /// </summary>
    public class TipImage : PictureBox
    {
        private const int LightSize = 32;
        private TipEnum tipImageStatus;

        public TipImage()
        {
            SizeMode = PictureBoxSizeMode.CenterImage;
            TipImageStatus = TipEnum.red;
        }

        public TipEnum TipImageStatus
        {
            get { return tipImageStatus; }
            set
            {
                tipImageStatus = value;
                Bitmap light = new Bitmap(LightSize, LightSize);
                using (Graphics graphics = Graphics.FromImage(light))
                using (Brush brush = new SolidBrush(TipControl.GetColorFromTipEnum(value)))
                {
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.FillEllipse(brush, 1, 1, LightSize - 2, LightSize - 2);
                }
                Image = light;
            }
        }

        /// <summary>
        /// The picture of the current status.
        /// </summary>
        public Image TipImg
        {
            get { return Image; }
        }
    }
}
