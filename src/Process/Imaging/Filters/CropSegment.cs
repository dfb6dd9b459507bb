/*
 * Crops a page bitmap to a rectangle built from a reference size and rectangles detected on the
 * page. Apply records the image width and builds a pageDetector on a clone of the image. It reads
 * the page area, the content area and the page side, and sets the alignment from that side. It
 * takes the crop rectangle from refCrop (Global) or from FindCrop, adds Pad and innerPad, and
 * passes both to a Crop filter. innerPad is written only by CenterContent and stays in the object
 * between calls, and the source bitmap is disposed once the crop is made.
 */
#region

using System;
using System.Drawing;
using System.Diagnostics;

#endregion

namespace Process.Imaging.Filters {
    public class CropSegment : IFilter {
        public enum CropOptional {
            Global = 0, // cắt sử dụng kích thước tham chiếu
            LocalBorder = 1, // cắt sử dụng kích thước tham chiếu và border
            LocalContent = 2// cắt sử dụng kích thước tham chiếu và content
        }

        /// <summary>
        /// Base padding added to every crop; Apply adds innerPad to a copy taken from this field.
        /// </summary>
        public Crop.Padding Pad;

        /// <summary>
        /// Replaced in each Apply call by a detector built on a clone of that call's image.
        /// </summary>
        private pageDetector pgDetect;
        private CropOptional cropOption;
        private Rectangle cropArea; // vùng cắt
        private Int32 difPercent; // phần trăm khác biệt về kích thước
        private Rectangle refCrop; // vùng tham chiếu
        private ContentAlignment refAlign;

        /// <summary>
        /// Filled by Apply from the detector before FindCrop and CenterContent read them.
        /// </summary>
        private Rectangle detBorder; // vùng border phát hiện trên trang ảnh
        private Rectangle detContent; // vùng content phát hiện trên trang ảnh

        /// <summary>
        /// Set at the start of Apply; CenterContent divides by it to turn a width difference into a
        /// percentage of the page.
        /// </summary>
        private Int32 imgWidth;
        /// <summary>
        /// Extra padding computed by CenterContent; its values carry over into later Apply calls
        /// until CenterContent overwrites them.
        /// </summary>
        private Crop.Padding innerPad;

        #region Properties

        public Rectangle CropArea {
            get {
                return cropArea;
            }
            set {
                cropArea = value;
            }
        }

        public CropOptional CropOption {
            get {
                return cropOption;
            }
            set {
                cropOption = value;
            }
        }

        public Int32 DiferentPercent {
            get {
                return difPercent;
            }
            set {
                difPercent = value;
            }
        }

        public Rectangle ReferentCrop {
            get {
                return refCrop;
            }
            set {
                refCrop = value;
            }
        }

        public ContentAlignment ReferentAlignment {
            get {
                return refAlign;
            }
            set {
                refAlign = value;
            }
        }

        #endregion

        #region Constructor

        public CropSegment() {
            Pad = new Crop.Padding();
            pgDetect = new pageDetector();
            cropArea = new Rectangle();
            difPercent = 5;
            refCrop = new Rectangle();
            refAlign = ContentAlignment.TopLeft;

            detBorder = new Rectangle();
            detContent = new Rectangle();
            innerPad = new Crop.Padding();
        }

        public CropSegment(CropOptional option) {
            Pad = new Crop.Padding();
            pgDetect = new pageDetector();
            cropArea = new Rectangle();
            difPercent = 5;
            refCrop = new Rectangle();
            refAlign = ContentAlignment.TopLeft;

            detBorder = new Rectangle();
            detContent = new Rectangle();
            innerPad = new Crop.Padding();
            cropOption = option;
        }

        /// <summary>
        /// refAlign is stored here, but Apply replaces it on every call from the detected page
        /// side.
        /// </summary>
        public CropSegment(CropOptional option, Crop.Padding padding, Rectangle ref_crop, ContentAlignment ref_align) {
            Pad = new Crop.Padding();
            pgDetect = new pageDetector();
            cropArea = new Rectangle();
            difPercent = 5;
            refCrop = new Rectangle();
            refAlign = ContentAlignment.TopLeft;

            detBorder = new Rectangle();
            detContent = new Rectangle();
            innerPad = new Crop.Padding();
            cropOption = option;
            Pad = padding;
            refCrop = ref_crop;
            refAlign = ref_align;
        }

        #endregion

        public Bitmap Apply(Bitmap srcImg) {
            imgWidth = srcImg.Width;

            Crop crop = new Crop();

            // The detector works on a clone, and srcImg itself is passed to crop.Apply below.
            pgDetect = new pageDetector(Image.Clone(srcImg));
            detBorder = pgDetect.getPageArea();
            detContent = pgDetect.getContent();

            // A left page aligns the reference rectangle to the top-left of the border; any other
            // side aligns it to the top-right.
            if (pgDetect.getPageType() == pageDetector.PageSide.Left)
                refAlign = System.Drawing.ContentAlignment.TopLeft;
            else
                refAlign = System.Drawing.ContentAlignment.TopRight;

            // Global uses the reference rectangle unchanged; the local options place it relative
            // to the detected rectangles.
            if (cropOption == CropOptional.Global)
                cropArea = refCrop;
            else
                cropArea = FindCrop();

            // The crop is padded by Pad plus innerPad; Pad itself is left as it is for the next
            // page. innerPad is only recomputed for LocalContent.
            Crop.Padding padding = Pad;
            padding.Left += innerPad.Left;
            padding.Right += innerPad.Right;
            padding.Top += innerPad.Top;
            padding.Bottom += innerPad.Bottom;

            crop = new Crop(cropArea, padding);

            Bitmap result = crop.Apply(srcImg);
            // The caller's bitmap is disposed here, so it cannot be used after Apply returns.
            srcImg.Dispose();

            return result;
        }

        /// <summary>
        /// Builds the local crop rectangle; any option besides LocalBorder and LocalContent yields
        /// an empty rectangle.
        /// </summary>
        private Rectangle FindCrop() {
            Rectangle CropArea = new Rectangle();

            switch (cropOption) {
                case CropOptional.LocalBorder:
                    // LocalBorder keeps the reference size and starts at the detected border's
                    // corner.
                    CropArea.X = detBorder.X;
                    CropArea.Y = detBorder.Y;
                    CropArea.Width = refCrop.Width;
                    CropArea.Height = refCrop.Height;
                    if (refAlign == ContentAlignment.TopRight) {
                        // For a right page the rectangle is pinned to the border's bottom-right
                        // corner, e.g. border X 100, width 1200, reference width 1000 gives X 300.
                        CropArea.X = detBorder.X + (detBorder.Width - refCrop.Width);
                        CropArea.Y = detBorder.Y + (detBorder.Height - refCrop.Height);
                    }
                    break;
                case CropOptional.LocalContent:
                    CropArea = CenterContent(refCrop, detBorder, detContent);
                    break;
                default:
                    break;
            }
            return CropArea;
        }

        public Crop.Padding InnerPad {
            get {
                return innerPad;
            }
        }

        /// <summary>
        /// Centers a reference-width frame on the detected content, limited by the detected border;
        /// any width that does not fit inside the border goes into innerPad rather than the
        /// rectangle.
        /// </summary>
        private Rectangle CenterContent(Rectangle rectRef, Rectangle rectBorder, Rectangle rectContent) {
            float maxDifPercent = 7;
            bool ignoreContent = false;

            // Example: reference width 1000, border width 1040, image width 2000 gives 40 / 2000 *
            // 100 = 2 percent, under the 7 percent limit, so the content is used.
            float difPercent = (float)System.Math.Abs(rectRef.Width - rectBorder.Width) / imgWidth * 100;
            ignoreContent = System.Math.Abs(difPercent) > maxDifPercent ? true : false;

            Rectangle newRegion = new Rectangle();
            // Half the spare width left when the content sits centered in a reference-wide frame,
            // e.g. (1000 - 800) >> 1 = 100.
            Int32 pad = (rectRef.Width - rectContent.Width) >> 1; // Gioi han tinh toan dua vao noi dung trang
            Int32 padLeft = 0;
            Int32 padRight = 0;

            if (!ignoreContent) {
                // tinh khoang cach tu vung content den vung border
                padLeft = System.Math.Abs(rectContent.X - rectBorder.X);
                padRight = System.Math.Abs(rectBorder.Right - rectContent.Right);

                // If the border leaves room for the full margin, the rectangle starts pad pixels
                // left of the content. Otherwise it starts at the border edge, and the shortfall
                // (pad 100, padLeft 60 gives 40) goes into innerPad.Left.
                if (pad <= padLeft) {
                    innerPad.Left = 0;
                    newRegion.X = rectContent.X - pad;
                } else {
                    innerPad.Left = (pad - padLeft);
                    newRegion.X = rectContent.X - padLeft;
                }

                if (pad <= padRight) {
                    innerPad.Right = 0;
                } else {
                    innerPad.Right = (pad - padRight);
                }
            } else {
                // Here innerPad.Left and Right are not reassigned, so values from an earlier call
                // still shrink the width below.
                newRegion.X = rectRef.X;
            }

            // The top edge always comes from the detected border.
            newRegion.Y = rectBorder.Y;
            // Width shrinks by the shortfall on each side; Apply adds the same amounts back as
            // padding.
            newRegion.Width = rectRef.Width - innerPad.Left - innerPad.Right;

            // If the reference reaches past the border bottom, e.g. reference Bottom 1500 and
            // border Bottom 1450, the 50-pixel overshoot is cut from the height and recorded in
            // innerPad.Bottom.
            if (rectRef.Bottom < rectBorder.Bottom) {
                innerPad.Bottom = 0;
                newRegion.Height = rectRef.Height;
            } else {
                innerPad.Bottom = (rectRef.Bottom - rectBorder.Bottom);
                newRegion.Height = rectRef.Height - innerPad.Bottom;
            }
            return newRegion;
        }
    }
}
