/*
 * Labels the 8-connected groups of nonzero pixels in an 8bpp indexed image, then turns those
 * labels into bounding boxes or cropped images. ProcessImage makes one raster pass that hands out
 * provisional labels and records their equivalences in a table kept flattened to roots. It then
 * renumbers the roots 1..N and rewrites the per-pixel label array, with zero pixels keeping label
 * 0. ObjectsCount and ObjectLabels hold results only after ProcessImage has run.
 * GetObjectRectangles and GetObjects each run a new counter on the bitmap and scan its labels for
 * per-label min/max coordinates; GetObjects then copies each label's pixels into an image of its
 * own.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging
{
    public class BlobCounter
    {
        #region Variables
        /// <summary>
        /// Number of final objects; nonzero values in ObjectLabels run from 1 to this count.
        /// </summary>
        private int objectsCount;
        /// <summary>
        /// One entry per pixel in row-major order without stride padding, so pixel (x, y) is at
        /// index y*width+x; 0 marks a zero pixel, any other value is the pixel's object number.
        /// </summary>
        private int[] objectLabels;
        #endregion

        #region Properties
        public int ObjectsCount
        {
            get { return objectsCount; }
        }

        public int[] ObjectLabels
        {
            get { return objectLabels; }
        }
        #endregion

        #region Process Functions
        public unsafe void ProcessImage(Bitmap srcImg)
        {
            #region Normalized Code
            if (srcImg.PixelFormat != PixelFormat.Format8bppIndexed)
                throw new ArgumentException();

            int width = srcImg.Width;
            int height = srcImg.Height;

            // Each row advances past a first pixel and a separately handled last pixel, which
            // needs rows of at least two pixels.
            if (width == 1)
                throw new ArgumentException("Source image format is not supported. Source image width should be greater than 1.");

            // Initial State(УЪБт МГСЄ)
            objectLabels = new int[width * height];

            // current label count
            int curObjectsCount = 0;
            // Size of the equivalence table: room for (width/2+1)*(height/2+1) provisional labels
            // plus slot 0. For example, a 10x6 image gives 6*4+1 = 25 entries.
            int tsize = (width / 2 + 1) * (height / 2 + 1) + 1;

            // equivalence lists
            int[] lists = new int[tsize];
            int i;

            // Every label starts as its own root; after each merge below, lists[x] again holds the
            // root of x directly.
            for (i = 0; i < tsize; i++) lists[i] = i;

            // Lock Source Image
            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);

            int dstStride = srcData.Stride;
            // Padding bytes at the end of each source row (one byte per pixel), skipped so src
            // reaches the next row while p, which has no padding, just keeps counting.
            int dstOffset = dstStride - width;

            byte* src = (byte*)srcData.Scan0.ToPointer();
            // src walks the bitmap bytes and p the matching label index; both advance together for
            // every pixel, including the first one handled just below.
            int p = 0;

            // First
            if (*src != 0) objectLabels[p] = ++curObjectsCount;
            ++src;
            ++p;

            // Rest of the first row: only the left neighbour exists, so a nonzero pixel either
            // continues its left neighbour's label or opens a new one.
            for (int i1 = 1; i1 < width; i1++)
            {
                if (*src != 0)
                {
                    if (*(src - 1) != 0)
                        objectLabels[p] = objectLabels[p - 1];
                    else objectLabels[p] = ++curObjectsCount;
                }
                ++src;
                ++p;
            }
            src += dstOffset;
            //end the first

            for (int i1 = 1; i1 < height; i1++)
            {
                // First column of each later row: only the pixels above and above-right are
                // earlier neighbours, so the label comes from whichever is set first, or is new.
                if (*src != 0)
                {
                    if (*(src - dstStride) != 0)
                        objectLabels[p] = objectLabels[p - width];
                    else if (*(src - dstStride + 1) != 0)
                        objectLabels[p] = objectLabels[p + 1 - width];
                    else objectLabels[p] = ++curObjectsCount;
                }

                ++src;
                ++p;

                // Middle columns: any nonzero left, up-left and up neighbours are already
                // equivalent, because each of those pairs touched when the earlier one was
                // labelled, so the first one found gives the label. Only up-right can carry a
                // separate group, and it is the one that triggers a merge.
                for (int j = 1; j < width - 1; j++)
                {
                    if (*src != 0)
                    {
                        // checking the neighbouring pixels
                        if (*(src - 1) != 0)
                            objectLabels[p] = objectLabels[p - 1];
                        else
                        {
                            if (*(src - 1 - dstStride) != 0)
                                objectLabels[p] = objectLabels[p - 1 - width];
                            else if (*(src - dstStride) != 0)
                                objectLabels[p] = objectLabels[p - width];
                        }

                        if (*(src - dstStride + 1) != 0)
                        {
                            // No earlier neighbour supplied a label, so the pixel simply joins
                            // up-right's label and nothing needs merging.
                            if (objectLabels[p] == 0)
                            {
                                objectLabels[p] = objectLabels[p + 1 - width];
                            }
                            else
                            {
                                //merging
                                int label1 = objectLabels[p];
                                int label2 = objectLabels[p + 1 - width];

                                // Table entries are roots here, so differing entries mean two
                                // separate groups that this pixel now joins.
                                if ((label1 != label2) && (lists[label1] != lists[label2]))
                                {
                                    // Whichever side is itself a root is hung under the other's
                                    // root. For example, label1=7 as a root and label2=3 with
                                    // lists[3]=2 set lists[7]=2.
                                    if (lists[label1] == label1)
                                    {
                                        lists[label1] = lists[label2];
                                    }
                                    else if (lists[label2] == label2)
                                    {
                                        lists[label2] = lists[label1];
                                    }
                                    else
                                    {
                                        // Neither label is a root: label1's root is linked to
                                        // label2's root, and label1 is pointed there directly as
                                        // well.
                                        lists[lists[label1]] = lists[label2];
                                        lists[label1] = lists[label2];
                                    }

                                    // Re-calculate
                                    for (int i2 = 1; i2 <= curObjectsCount; i2++)
                                    {
                                        // Re-flatten: every non-root follows its chain to the root
                                        // and stores the root directly. This keeps the root
                                        // comparison above valid for the next merge, at the cost
                                        // of one pass over all labels per merge.
                                        if (lists[i2] != i2)
                                        {
                                            int j2 = lists[i2];

                                            while (j2 != lists[j2]) j2 = lists[j2];

                                            lists[i2] = j2;
                                        }
                                    }
                                    //end merging
                                }
                            }
                        }

                        // Still unlabelled after every neighbour check, so a new provisional label
                        // starts here.
                        if (objectLabels[p] == 0)
                        {
                            objectLabels[p] = ++curObjectsCount;
                        }
                    }

                    ++src;
                    ++p;
                }

                // Last column: there is no up-right neighbour, and left, up-left and up are
                // already equivalent, so no merge is needed.
                if (*src != 0)
                {

                    if (*(src - 1) != 0) // 8 connectivity
                        objectLabels[p] = objectLabels[p - 1];
                    else if (*(src - 1 - dstStride) != 0)
                        objectLabels[p] = objectLabels[p - 1 - width];
                    else if (*(src - dstStride) != 0)
                        objectLabels[p] = objectLabels[p - width];
                    else objectLabels[p] = ++curObjectsCount;
                }
                ++src;
                ++p;

                // Skip the row padding; on the next row, src - dstStride then addresses the pixel
                // directly above.
                src += dstOffset;
            }

            // unlock source image
            srcImg.UnlockBits(srcData);
            #endregion Code

            //last Image labeling(ААРЛЖЇ ЛѕЗЮПю ЗЙРЬКэИЕ)
            #region Relabeling algorithm
            // Ltemp КЏМі - count АГМіИИХ­ Л§МК
            int[] Ltemp = new int[lists.Length];
            // Roots are renumbered 1..objectsCount in ascending provisional order, then every
            // other label takes its root's number. For example, lists = [0,1,1,3,3] gives Ltemp =
            // [0,1,1,2,2] and 2 objects.
            objectsCount = 0;
            for (int i3 = 1; i3 <= curObjectsCount; i3++)
            {
                if (lists[i3] == i3)
                    Ltemp[i3] = ++objectsCount;
            }

            for (int i3 = 1; i3 <= curObjectsCount; i3++)
            {
                // Because lists is flat, lists[i3] is a root whose final number the loop above has
                // already set.
                if (lists[i3] != i3) Ltemp[i3] = Ltemp[lists[i3]];
            }

            for (int i3 = 0, n = objectLabels.Length; i3 < n; i3++)
            {
                // Ltemp[0] stays 0, so zero pixels keep label 0.
                objectLabels[i3] = Ltemp[objectLabels[i3]];
            }
            #endregion
        }

        /// <summary>
        /// Get objects rectangles
        /// </summary>
        public static Rectangle[] GetObjectRectangles(Bitmap srcImg)
        {
            // Each call runs a full labelling pass of its own on the bitmap.
            BlobCounter blobCounter = new BlobCounter();
            blobCounter.ProcessImage(srcImg);
            int[] labels = blobCounter.ObjectLabels;
            int objsCount = blobCounter.ObjectsCount;

            int width = srcImg.Width;
            int height = srcImg.Height;

            // objects info
            int l = 0, i;
            // Arrays are indexed by label, so slot 0 (background) is allocated but never filled.
            int[] x1 = new int[objsCount + 1];
            int[] y1 = new int[objsCount + 1];
            int[] x2 = new int[objsCount + 1];
            int[] y2 = new int[objsCount + 1];

            for (i = 1; i <= objsCount; i++)
            {
                // Minimums start above any valid coordinate and maximums at 0. Every final label
                // was created at some pixel, so each gets real bounds in the scan below.
                x1[i] = width;
                y1[i] = height;
            }

            // collect objects information
            for (int y = 0; y < height; y++)
            {
                // l tracks the label index y*width+x alongside the two loops.
                for (int x = 0; x < width; x++, l++)
                {
                    i = labels[l];

                    if (i != 0)
                    {
                        if (x < x1[i]) x1[i] = x;// the minimal x
                        if (x > x2[i]) x2[i] = x;// the maximal x
                        if (y < y1[i]) y1[i] = y;// the minimal y
                        if (y > y2[i]) y2[i] = y;// the maximal y
                    }

                }
            }

            // The rectangle in the object frame 
            Rectangle[] rects = new Rectangle[objsCount];
            for (int j = 1; j <= objsCount; j++)
            {
                // Bounds are inclusive, hence the +1; x from 3 to 5 gives width 3. Label j lands
                // at index j-1.
                rects[j - 1] = new Rectangle(x1[j], y1[j], x2[j] - x1[j] + 1, y2[j] - y1[j] + 1);
            }

            return rects;
        }

        /// <summary>
        /// Get specific objects
        /// </summary>
        public static unsafe Blob[] GetObjects(Bitmap srcImg)
        {
            // Same labelling and bounding-box scan as GetObjectRectangles.
            BlobCounter blobCounter = new BlobCounter();
            blobCounter.ProcessImage(srcImg);
            int[] labels = blobCounter.ObjectLabels;
            int objectsCount = blobCounter.ObjectsCount;

            int width = srcImg.Width;
            int height = srcImg.Height;

            // objects info
            int l = 0, i;
            int[] x1 = new int[objectsCount + 1];
            int[] y1 = new int[objectsCount + 1];
            int[] x2 = new int[objectsCount + 1];
            int[] y2 = new int[objectsCount + 1];

            for (i = 1; i <= objectsCount; i++)
            {
                x1[i] = width;
                y1[i] = height;
            }

            // collect objects information
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++, l++)
                {
                    i = labels[l];

                    if (i != 0)
                    {
                        if (x < x1[i]) x1[i] = x;// the minimal x
                        if (x > x2[i]) x2[i] = x;// the maximal x
                        if (y < y1[i]) y1[i] = y;// the minimal y
                        if (y > y2[i]) y2[i] = y;// the maximal y
                    }

                }
            }
            // create blobs
            Blob[] blobs = new Blob[objectsCount];

            // lock source image
            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            // The source is locked again after ProcessImage released it, and it stays locked until
            // every object has been cut.
            int dstStride = srcData.Stride;

            // extract objects
            for (int j = 1; j <= objectsCount; j++)
            {
                // crop the object from the specific position
                // to create subimage
                int left = x1[j];
                int right = x2[j];
                int top = y1[j];
                int bottom = y2[j];

                // Crop size from the inclusive bounds of object j.
                int width1 = right - left + 1;
                int height1 = bottom - top + 1;

                // One grayscale image per object, sized to its bounding box.
                Bitmap dstImg = Image.CreateGrayscaleImage(width1, height1); // Blob АГУМРЧ УГИЎСп
                BitmapData dstData = dstImg.LockBits(new Rectangle(0, 0, width1, height1), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);

                // Start at the box's top-left byte; the 8bpp source has one byte per pixel.
                byte* src = (byte*)srcData.Scan0.ToPointer() + top * dstStride + left;
                byte* dst = (byte*)dstData.Scan0.ToPointer();

                // Label index of the same top-left pixel, so src, dst and the label index move in
                // step.
                int srcLabelOffset = top * width + left;
                // Source-row step from just past the box's right edge to its left edge in the next
                // source row.
                int dstOffset = dstStride - width1;
                int imgLabelOffset = width - width1;

                // copy the object
                for (int y = top; y <= bottom; y++)
                {
                    for (int x = left; x <= right; x++)
                    {
                        // Only pixels carrying this object's label are copied, so parts of other
                        // objects inside the same box stay out of this crop.
                        if (labels[srcLabelOffset] == j)
                            *dst = *src;

                        ++src;
                        ++dst;
                        ++srcLabelOffset;
                    }
                    src += dstOffset;
                    // Destination rows advance by the crop's own stride.
                    dst += dstData.Stride - width1;
                    // The label index jumps from the box's right edge to its left edge in the next
                    // row.
                    srcLabelOffset += imgLabelOffset;
                }

                // Each Blob keeps its crop, its top-left position in the source and the source
                // bitmap.
                dstImg.UnlockBits(dstData);

                // create new blob
                blobs[j - 1] = new Blob(dstImg, new Point(left, top), srcImg);
            }

            // unlock source image
            srcImg.UnlockBits(srcData);

            return blobs;
        }
        #endregion
    }
}
