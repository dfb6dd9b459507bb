/*
 * Places a small cursor over a scale background to show an exposure value. A fixed table maps each
 * exposure code to a pixel x position relative to the zero mark. Setting ExposureValue,
 * ScaleValue, Scaler or ImageBackGround calls SetImage. SetImage picks the background from the
 * image list and moves the cursor to the looked-up position.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenteRo.Parts
{
    public partial class ExposureCompensation : UserControl
    {
        /// <summary>
        /// X pixel of the zero mark on the scale; every table position is an offset from it.
        /// </summary>
        const int zero = 58;
        struct mapping
        {
            public uint ExVal;
            public float ExCom;
            public Int32 Xpos;
            public mapping(uint exval, float excom, Int32 xpos)
            {
                this.ExVal = exval;
                this.ExCom = excom;
                this.Xpos = xpos;
            }

        }
        public enum ScaleLength { Scale2, Scale3 }
        private ScaleLength scaleLenght = ScaleLength.Scale2;

        private float scaleval = 0.0f;
        private uint exposval = 0;

        private int imgShift = 0;
        private int curentimg = -1;

        public ExposureCompensation()
        {
            // Each negative entry's code is 256 minus its positive counterpart, e.g. 253 for -0.33
            // against 3 for +0.33. Positions step about 15 px per whole stop.
            mapping[] _exval = {
                new mapping(24, 3.00f, zero+45),
                new mapping(21, 2.67f, zero+40),
                new mapping(20, 2.50f, zero+38),
                new mapping(19, 2.33f, zero+35),
                new mapping(16, 2.00f, zero+30),
                new mapping(13, 1.67f, zero+25),
                new mapping(12, 1.50f, zero+23),
                new mapping(11, 1.33f, zero+20),
                new mapping( 8, 1.00f, zero+15),
                new mapping( 5, 0.67f, zero+10),
                new mapping( 4, 0.50f, zero+8),
                new mapping( 3, 0.33f, zero+5),
                new mapping( 0, 0.00f, zero+0),
                new mapping(253, -0.33f, zero-5),
                new mapping(252,- 0.50f, zero-8),
                new mapping(251,- 0.67f, zero-10),
                new mapping(248,- 1.00f, zero-15),
                new mapping(245,-1.33f, zero-20),
                new mapping(244,-1.50f, zero-23),
                new mapping(243,-1.67f, zero-25),
                new mapping(240,-2.00f, zero-30),
                new mapping(237,-2.33f, zero-35),
                new mapping(236,-2.50f, zero-38),
                new mapping(235,-2.67f, zero-40),
                new mapping(232,-3.00f, zero-45),
            };
            // Assigned before InitializeComponent so the table exists before any property setter
            // can run SetImage.
            this.map = _exval;
            InitializeComponent();
        }
        public ScaleLength Scaler
        {
            get { return scaleLenght; }
            set { scaleLenght = value; SetImage(); }
        }
        public float ScaleValue
        {
            get { return scaleval; }
            set { scaleval = value; SetImage(); }
        }
        public uint ExposureValue
        {
            get { return exposval; }
            set { exposval = value; SetImage(); }
        }
        public bool EnablePoint
        {
            get { return picPoint.Visible; }
            set { picPoint.Visible = value; }
        }
        public Int32 ImageBackGround
        {
            get { return imgShift; }
            set { imgShift = value; SetImage(); }
        }

        private void SetImage()
        {
            int x = GetPosition(exposval);
            if (scaleLenght == ScaleLength.Scale2)
            {
                // Scale2 swaps the background only when the image shown changes. curentimg starts at -1,
                // so the first call always sets the image here.
                if (curentimg != imgShift)
                {
                    this.BackgroundImage = imgScale.Images[imgShift];
                    curentimg = imgShift;
                }
                // Puts the cursor's left edge 2 px left of the mapped position; for code 16 the
                // position is 58+30 = 88, so x is 86.
                picPoint.Location = new Point(x - 2, 9);
            }
            else
            {
                // Scale3 uses images offset by 3, so ImageBackGround must be 0 to 2 with the six
                // images in the list. This branch reassigns the background on every call.
                this.BackgroundImage = imgScale.Images[3 + imgShift];
                curentimg = 3 + imgShift;
                picPoint.Location = new Point(x - 2, 9);
            }
        }

        private mapping[] map;
        private int GetPosition(uint exval)
        {
            for (int i = 0; i < map.Length; i++)
            {
                if (map[i].ExVal == exval)
                {
                    return map[i].Xpos;
                }
            }
            // A code not in the table gives 0, which puts the cursor at x = -2, left of the scale.
            return 0;
        }
    }
}
