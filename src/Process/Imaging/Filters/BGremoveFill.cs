/*
 * Whitens bright background regions of an 8-bit indexed or 24-bit RGB bitmap and softens the edges
 * where they meet the foreground. Apply copies the source into three working buffers and fixes the
 * thresholds, from BackgroundThreshold when auto is set or from the constructor otherwise. It then
 * hands the buffers to Process8Bit or Process24Bit. These scan row by row, and each pixel above
 * threshold seeds a square-brush region fill that turns nearby background white, or to a 3×3
 * average next to foreground. Scanning continues until the filled count passes 30 % of the
 * background total from CountBackgroundPixel. The px/py fields hold the fill frontier and are
 * empty between fills.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace Process.Imaging.Filters
{
    /// <summary>
    /// 背景抽出補償フィルタ<br />
    /// 閾値をフィルタに適用して背景領域を特定し、周辺画素により背景抽出後の領域を自然に補う
    /// </summary>
    public sealed class BGremoveFill : IFilter
    {
        #region 自作メソッド
        /// <summary>背景画素を一括して処理するパーセンテージ</summary>
        private const float PERCENTACCEPT = 0.3f;
        /// <summary>閾値を決定する式に使う定数</summary>
        private const int SUB = 10;

        /// <summary>ユーザー設定する閾値の自動決定であるかのフラグ</summary>
        private bool auto;

        /// <summary>ユーザー設定するブラシサイズ</summary>
        private int brushSize;

        /// <summary>内部処理で適用する閾値</summary>
        private int tmaxGray;

        /// <summary>内部処理で適用する閾値</summary>
        private int tmaxRed;

        /// <summary>内部処理で適用する閾値</summary>
        private int tmaxGreen;

        /// <summary>内部処理で適用する閾値</summary>
        private int tmaxBlue;

        /// <summary>背景画素格納リスト</summary>
        private List<int> px;

        /// <summary>背景画素格納リスト</summary>
        private List<int> py;

        /// <summary>
        /// 自動決定閾値でブラシサイズが通常のインスタンスを生成<br />
        /// ブラシサイズ7
        /// </summary>
        public BGremoveFill()
        {
            // auto stays true, so Apply derives thresholds from each image; the tmax fields stay
            // at zero until then.
            auto = true;
            brushSize = 7; // 初期ブラシサイズ
            // px and py must start empty: each region fill appends one seed and loops until the
            // frontier is empty, which also leaves them empty again for the next seed and the next
            // Apply call.
            px = new List<int>();
            py = new List<int>();
            px.Clear();
            py.Clear();
        }

        /// <summary>
        /// 自動決定閾値でブラシサイズがユーザー設定指定のインスタンスを生成<br />
        /// </summary>
        /// <param name="sizeBrush">ブラシサイズ</param>
        public BGremoveFill(int sizeBrush)
        {
            auto = true;
            brushSize = 7;
            px = new List<int>();
            py = new List<int>();
            px.Clear();
            py.Clear();

            // sizeBrush is taken as given: 0 or less makes the brush loops run no times so nothing
            // is filled, and an even size such as 6 spans offsets -3 to 2, one more below the
            // centre than above.
            brushSize = sizeBrush;
        }

        /// <summary>
        /// ユーザー設定閾値でブラシサイズがユーザー設定指定のインスタンスを生成<br />
        /// グレー画像用
        /// </summary>
        /// <param name="thdG">閾値グレー</param>
        /// <param name="sBrush">ブラシサイズ</param>
        public BGremoveFill(int thdG, int sBrush)
        {
            auto = true;
            brushSize = 7;
            px = new List<int>();
            py = new List<int>();
            px.Clear();
            py.Clear();

            // The user value is lowered by SUB and clamped to 0–255; a pixel counts as background
            // only when strictly above the result. Example: thdG 200 gives 190, so 191–255 is
            // background; thdG 5 gives -5, clamped to 0, so every value above 0 is.
            thdG -= SUB;
            if (thdG < 0)
            {
                thdG = 0;
            }
            else if (thdG > 255)
            {
                thdG = 255;
            }

            tmaxGray = thdG;
            // Channel thresholds get the same value so a 24-bit image passed to this instance
            // tests each channel against it.
            tmaxRed = tmaxGray;
            tmaxGreen = tmaxGray;
            tmaxBlue = tmaxGray;
            this.brushSize = sBrush;
            // auto is cleared so Apply keeps these thresholds instead of computing them.
            auto = false;
        }

        /// <summary>
        /// ユーザー設定閾値でブラシサイズがユーザー設定指定のインスタンスを生成<br />
        /// RGB画像用
        /// </summary>
        /// <param name="thdR">閾値R</param>
        /// <param name="thdG">閾値G</param>
        /// <param name="thdB">閾値B</param>
        /// <param name="sBrush">ブラシサイズ</param>
        public BGremoveFill(int thdR, int thdG, int thdB, int sBrush)
        {
            auto = true;
            brushSize = 7;
            px = new List<int>();
            py = new List<int>();
            px.Clear();
            py.Clear();

            // Each channel follows the same lower-by-SUB-and-clamp rule as the gray constructor.
            tmaxRed = thdR - SUB;
            if (tmaxRed < 0)
            {
                tmaxRed = 0;
            }
            else if (tmaxRed > 255)
            {
                tmaxRed = 255;
            }
            tmaxGreen = thdG - SUB;
            if (tmaxGreen < 0)
            {
                tmaxGreen = 0;
            }
            else if (tmaxGreen > 255)
            {
                tmaxGreen = 255;
            }
            tmaxBlue = thdB - SUB;
            if (tmaxBlue < 0)
            {
                tmaxBlue = 0;
            }
            else if (tmaxBlue > 255)
            {
                tmaxBlue = 255;
            }
            // tmaxGray, the truncated mean of the three clamped channel values, is used only if an
            // 8-bit image is passed; example: 200, 180, 160 become 190, 170, 150 and give 170.
            tmaxGray = (tmaxRed + tmaxGreen + tmaxBlue) / 3;
            this.brushSize = sBrush;
            auto = false;
        }
        #endregion

        #region じっそうメソッド
        /// <summary>
        /// 背景抽出補償メイン処理
        /// </summary>
        /// <param name="srcImg">入力画像</param>
        /// <returns>処理済み画像</returns>
        public Bitmap Apply(Bitmap srcImg)
        {
            int width = srcImg.Width;
            int height = srcImg.Height;

            // グレースケール，RGB以外ならば処理終了
            if (srcImg.PixelFormat != PixelFormat.Format8bppIndexed && srcImg.PixelFormat != PixelFormat.Format24bppRgb)
            {
                // Any other format is reported with a message box and the same Bitmap object is
                // returned unchanged, not a copy.
                MessageBox.Show("Error!:input image was not gray/color!");
                return srcImg;
            }

            /* データロック */
            PixelFormat pixFmt = srcImg.PixelFormat;
            // The source stays locked read-only until the end, since all three working bitmaps are
            // filled from its buffer.
            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, pixFmt);

            // pixImg becomes the returned result, with filled background set to white or a 3×3
            // average.
            Bitmap pixImg = (pixFmt == PixelFormat.Format8bppIndexed) ? Image.CreateGrayscaleImage(width, height) : new Bitmap(width, height, pixFmt);
            BitmapData pixData = pixImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, pixFmt);
            // stride × height bytes cover every row including its padding; each working bitmap has
            // the source's size and format.
            Win32.memcpy(pixData.Scan0, srcData.Scan0, (srcData.Stride * height));

            // trgImg is scratch: filled pixels are zeroed in it so the threshold test skips them
            // afterwards.
            Bitmap trgImg = (pixFmt == PixelFormat.Format8bppIndexed) ? Image.CreateGrayscaleImage(width, height) : new Bitmap(width, height, pixFmt);
            BitmapData trgData = trgImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, pixFmt);
            Win32.memcpy(trgData.Scan0, srcData.Scan0, (srcData.Stride * height));

            // copyImg is scratch as well: it keeps the original values, with filled pixels set to
            // 0xFF, and is the only buffer the averaging reads.
            Bitmap copyImg = (pixFmt == PixelFormat.Format8bppIndexed) ? Image.CreateGrayscaleImage(width, height) : new Bitmap(width, height, pixFmt);
            BitmapData copyData = copyImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, pixFmt);
            Win32.memcpy(copyData.Scan0, srcData.Scan0, (srcData.Stride * height));

            if (pixFmt == PixelFormat.Format8bppIndexed)
            {
                // Thresholds are computed from pixData before anything changes and are stored in
                // the fields, so the Process call and its CountBackgroundPixel use them; the gray
                // path sets only tmaxGray.
                if (auto) // 自動決定閾値
                {
                    // 背景閾値決定・設定
                    BackgroundThreshold bt = new BackgroundThreshold(pixData);
                    tmaxGray = bt.ThresholdGray;
                }
                // Argument order matters: trgData is the src marked as filled, pixData the output,
                // copyData the averaging source.
                Process8Bit(trgData, pixData, copyData); 
            }
            if (pixFmt == PixelFormat.Format24bppRgb)
            {
                if (auto) // 自動決定閾値
                {
                    // 背景閾値決定・設定
                    BackgroundThreshold bt = new BackgroundThreshold(pixData);
                    tmaxRed = bt.ThresholdRed;
                    tmaxGreen = bt.ThresholdGreen;
                    // The RGB path sets only the three channel thresholds; tmaxGray is left as it
                    // was.
                    tmaxBlue = bt.ThresholdBlue;
                }
                Process24Bit(trgData, pixData, copyData);
            }
            /* ロック解除 */
            copyImg.UnlockBits(copyData);
            // Every locked bitmap is unlocked before returning; trgImg and copyImg are not
            // returned.
            trgImg.UnlockBits(trgData);
            pixImg.UnlockBits(pixData);
            srcImg.UnlockBits(srcData);  // これを忘れるとひどいことになる

            // Pixels never reached by a fill keep their original values in the returned image.
            return pixImg;
        }

        /// <summary>
        /// グレースケール画像処理メイン
        /// </summary>
        /// <param name="src">入力画像データ</param>
        /// <param name="data">処理対象画像データ</param>
        /// <param name="cpy">処理途中画像データ</param>
        private unsafe void Process8Bit(BitmapData src, BitmapData data, BitmapData cpy)
        {
            int width = data.Width;
            int height = data.Height;
            int stride = data.Stride;
            // Brush offsets run from minrange to minrange + brushSize - 1; brushSize 7 gives -3 to
            // 3, a 7×7 square centred on the frontier pixel.
            int minrange = -1 * (brushSize >> 1);
            
            // oldpx/oldpy collect the next frontier across one pass; newpx/newpy hold the hits of
            // a single frontier pixel's brush until they are thinned and moved into oldpx.
            List<int> oldpx = new List<int>();
            List<int> oldpy = new List<int>();
            List<int> newpx = new List<int>();
            List<int> newpy = new List<int>();
            
            /* 背景処理に回る画素の総数を設定 */
            int maxBGPixel = (int)(CountBackgroundPixel(data) * PERCENTACCEPT);

            // pSrc also records which pixels are done: a filled pixel is zeroed there, so for any
            // threshold of 0 or more it fails the strict test afterwards, which keeps it from
            // being filled twice and lets each fill end.
            byte* pSrc = (byte*)src.Scan0.ToPointer();  // 入力画像
            byte* pData = (byte*)data.Scan0.ToPointer();    // 処理済み入力画像
            byte* pCp = (byte*)cpy.Scan0.ToPointer();   // 処理済み画像の複製画像

            // The scan continues only while this is true. The fill below resets it for every pixel
            // it fills, and it is set true again after each fill, so only the limit check stops the scan.
            bool find = true;
            ulong pos;
            int yy, xx;
            int bg;

            // bg counts fills over the whole call, across every region, and is compared with
            // maxBGPixel after each seed pixel.
            for (yy = 0, bg = 0; yy < height && find != false; yy++)
            {
                for (xx = 0; xx < width && find != false; xx++)
                {
                    // One byte per pixel, so the offset is x plus the row start.
                    pos = (ulong)xx + (ulong)yy * (ulong)stride;
                    /* 背景画素ならば */
                    if (*(pSrc + pos) > tmaxGray)
                    {
                        // The seed is only pushed here; it is filled in the first pass because
                        // offset 0 lies inside the brush for any positive size.
                        px.Add(xx);
                        py.Add(yy);

                        // Each pass stamps the brush around every frontier pixel in px, and the
                        // filled pixels it records become the next frontier; the loop ends on the
                        // first pass that fills nothing.
                        while (px.Count > 0)
                        {
                            int len = px.Count;
                            for (int index = 0; index < len; index++)
                            {                   
                                for (int masky = minrange; masky < minrange + brushSize; masky++)
                                {
                                    // firstx/firsty end up holding the last hit of this brush row;
                                    // the first hit goes into newpx at once, so each row adds at
                                    // most two points, its leftmost and rightmost fill.
                                    int firstx = 0;
                                    int firsty = 0;
                                    bool first = true;
                                    bool doneFlag = false;

                                    for (int maskx = minrange; maskx < minrange + brushSize; maskx++)
                                    {
                                        /* ブラシの左上画素から順に画像の端までいったら処理を飛ばす */
                                        int x = px[index] + maskx;
                                        int y = py[index] + masky;

                                        if (x >= 0 && x < width && y >= 0 && y < height)
                                        {
                                            pos = (ulong)x + (ulong)y * (ulong)stride;
                                            // Pixels at or below threshold inside the brush are
                                            // left untouched, so the brush never paints over
                                            // foreground.
                                            if (*(pSrc + pos) > tmaxGray)
                                            {
                                                /* 処理中の画像上にあるコピー元画像の背景画素を削除 */
                                                *(pSrc + pos) = 0;
                                                /* 処理済み画像の背景画素を白にする */
                                                *(pData + pos) = 0xFF;
                                                /* 背景とした画素はマスクに保存 */
                                                *(pCp + pos) = 0xFF;                                               
                                                /* 背景処理で処理された画素数に加算 */
                                                bg++;
                                                /* 周辺画素への処理連鎖を行うフラグを立てる */
                                                find = false;

                                                /* 周辺9画素の平均値を算出 */
                                                float sum = 0;
                                                // The 3×3 window is read from pCp, which holds
                                                // original values plus 0xFF for filled pixels;
                                                // averages written to pData are never read back, so
                                                // they do not compound.
                                                for (int iy = -1; iy < 2; iy++)
                                                {
                                                    for (int ix = -1; ix < 2; ix++)
                                                    {
                                                        int kx = x + ix;
                                                        int ky = y + iy;

                                                        if (kx >= 0 && kx < width && ky >= 0 && ky < height)
                                                        {
                                                            ulong lin = (ulong)kx + (ulong)ky * (ulong)stride;
                                                            /* 背景画素は対象にしない */
                                                            if (*(pCp + lin) > tmaxGray)
                                                            {
                                                                // A neighbour above threshold in pCp, whether still
                                                                // unfilled background or already filled like the
                                                                // centre just set to 0xFF, counts as pure white.
                                                                sum += 255;
                                                            }
                                                            else
                                                            {
                                                                // find is reused here to mean at least one
                                                                // foreground neighbour.
                                                                find = true;
                                                                sum += *(pCp + lin);
                                                            }
                                                        }
                                                    }
                                                }

                                                // Only a pixel next to foreground gets the average;
                                                // the divisor stays 9 even when the window is
                                                // clipped at the image edge. Example: 5 white
                                                // neighbours and 4 of value 100 give (1275 + 400) /
                                                // 9 = 186.
                                                if (find)
                                                {
                                                    *(pData + pos) = (byte)(sum / 9);
                                                }
                                                
                                                /* 処理連鎖コードリストに加える処理 */
                                                /* 最初の１回のみ局所変数にのみ格納 */
                                                if (first == true)
                                                {
                                                    newpx.Add(x);
                                                    newpy.Add(y);
                                                    first = false;
                                                }
                                                else
                                                {  // すでに値が入っていたら
                                                    firstx = x;
                                                    firsty = y;
                                                    doneFlag = true;
                                                }
                                            }
                                        }
                                    }
                                    // The row's last hit is added after the row so it follows the
                                    // first one in newpx.
                                    if (doneFlag == true)
                                    {
                                        newpx.Add(firstx);
                                        newpy.Add(firsty);
                                    }
                                }

                                // パッキング (重複削除ルーチン)
                                                               
                                for (int i = 0; i < newpx.Count; i++)
                                {
                                    // The thinning matches entries by x only: for each x the first
                                    // entry stays, the second keeps its slot but takes the y of
                                    // the last entry with that x, and the rest are removed.
                                    // Example: a fully filled 7×7 brush at (20,20) yields 14 row
                                    // ends, reduced to (17,17), (23,17), (17,23) and (23,23).
                                    int j = i;
                                    int deleteIndex = 0;
                                    bool del1 = true;
                                    bool del2 = true;
                                    for (; j < newpx.Count; j++)
                                    {
                                        if (newpx[i] == newpx[j] && del1 == true)
                                        {
                                            del1 = false;
                                        }
                                        else if (newpx[i] == newpx[j] && del2 == true)
                                        {
                                            del2 = false;
                                            deleteIndex = j;
                                        }
                                        else if (newpx[i] == newpx[j])
                                        {
                                            newpy[deleteIndex] = newpy[j];
                                            newpx.RemoveAt(j);
                                            newpy.RemoveAt(j);
                                            // j is stepped back after RemoveAt so the element that
                                            // slid into slot j is still examined.
                                            j--;
                                        }

                                    }
                                }

                                // 属性情報変更ルーチン
                                for (int i = 0; i < newpx.Count; i++)
                                {
                                    // Thinning works only within one frontier pixel's hits, so
                                    // oldpx can repeat points from neighbouring frontier pixels; a
                                    // repeat just stamps a brush with nothing left to fill.
                                    oldpx.Add(newpx[i]);
                                    oldpy.Add(newpy[i]);
                                }
                                newpx.Clear();
                                newpy.Clear();
                            }
                            px.Clear();
                            py.Clear();

                            // px now refers to the next frontier; after the last pass it refers to
                            // an empty list, which keeps the fields empty between fills.
                            px = oldpx;
                            py = oldpy;

                            // Fresh lists are needed because the old ones are now px and py.
                            oldpx = new List<int>();
                            oldpy = new List<int>();
                        }
                        find = true;
                    }
                    /* 背景領域画素数中の検出画素数がmaxBGPixel以上になったら終了 */
                    if (bg > maxBGPixel)
                    {
                        // The limit is checked only after a whole region is filled, so one region
                        // can push bg far past it. Example: 10,000 background pixels give 3,000;
                        // because the test is strict, 3,000 fills do not stop the scan and 3,001
                        // do.
                        find = false;
                    }
                }
            }
        }

        /// <summary>
        /// RGB画像処理メイン
        /// </summary>
        /// <param name="src">入力画像データ</param>
        /// <param name="data">処理対象画像データ</param>
        /// <param name="cpy">処理途中画像データ</param>
        private unsafe void Process24Bit(BitmapData src, BitmapData data, BitmapData cpy)
        {
            int width = data.Width;
            int height = data.Height;
            int stride = data.Stride;
            // Same brush span as the gray path.
            int minrange = -1 * (brushSize >> 1);

            // Lists and frontier roles are the same as in Process8Bit.
            List<int> oldpx = new List<int>();
            List<int> oldpy = new List<int>();
            List<int> newpx = new List<int>();
            List<int> newpy = new List<int>();

            // The limit is 30 % of the background pixels counted on the unprocessed data,
            // truncated; for example 1,001 gives 300.
            int maxBGPixel = (int)(CountBackgroundPixel(data) * PERCENTACCEPT);

            byte* pSrc = (byte*)src.Scan0.ToPointer();
            byte* pData = (byte*)data.Scan0.ToPointer();
            byte* pCp = (byte*)cpy.Scan0.ToPointer();

            bool find = true;
            ulong pos;
            int yy, xx;
            int bg;

            for (yy = 0, bg = 0; yy < height && find != false; yy++)
            {
                for (xx = 0; xx < width && find != false; xx++)
                {
                    // Three bytes per pixel in blue, green, red order at +0, +1, +2; a pixel is
                    // background only when all three are strictly above their own thresholds, so
                    // one dark channel keeps it.
                    pos = (ulong)3 * (ulong)xx + (ulong)yy * (ulong)stride;

                    /* 背景画素であるならば処理 */
                    if (*(pSrc + pos + 2) > tmaxRed && *(pSrc + pos + 1) > tmaxGreen && *(pSrc + pos + 0) > tmaxBlue)
                    {
                        // The seed is filled in the first pass, like the gray path.
                        px.Add(xx);
                        py.Add(yy);

                        while (px.Count > 0)
                        {
                            int len = px.Count;
                            for (int index = 0; index < len; index++)
                            {                   
                                for (int masky = minrange; masky < minrange + brushSize; masky++)
                                {
                                    int firstx = 0;
                                    int firsty = 0;
                                    bool first = true;
                                    bool doneFlag = false;

                                    for (int maskx = minrange; maskx < minrange + brushSize; maskx++)
                                    {
                                        /* ブラシの左上画素から順に画像の端までいったら処理を飛ばす */
                                        int x = px[index] + maskx;
                                        int y = py[index] + masky;

                                        if (x >= 0 && x < width && y >= 0 && y < height)
                                        {
                                            pos = (ulong)3 * (ulong)x + (ulong)y * (ulong)stride;

                                            if (*(pSrc + pos + 2) > tmaxRed && *(pSrc + pos + 1) > tmaxGreen && *(pSrc + pos + 0) > tmaxBlue)
                                            {
                                                /* 処理中の画像上にあるコピー元画像の背景画素を削除 */
                                                *(pSrc + pos + 2) = 0;
                                                *(pSrc + pos + 1) = 0;
                                                *(pSrc + pos + 0) = 0;

                                                /* 処理済み画像の背景画素を白にする */
                                                *(pData + pos + 2) = 0xFF;
                                                *(pData + pos + 1) = 0xFF;
                                                *(pData + pos + 0) = 0xFF;

                                                /* 背景とした画素はマスクに保存 */
                                                *(pCp + pos + 2) = 0xFF;
                                                *(pCp + pos + 1) = 0xFF;
                                                *(pCp + pos + 0) = 0xFF;

                                                /* 背景処理で処理された画素数に加算 */
                                                bg++;

                                                /* 周辺画素への処理連鎖を行うフラグを立てる */
                                                find = false;

                                                /* 周辺9画素の平均値を算出 */
                                                float sumr = 0;
                                                float sumg = 0;
                                                float sumb = 0;
                                                for (int iy = -1; iy < 2; iy++)
                                                {
                                                    for (int ix = -1; ix < 2; ix++)
                                                    {
                                                        int kx = x + ix;
                                                        int ky = y + iy;

                                                        if (kx >= 0 && kx < width && ky >= 0 && ky < height)
                                                        {
                                                            // Same 3×3 window as the gray path, on 3-byte
                                                            // offsets, read from pCp.
                                                            ulong lin = (ulong)3 * (ulong)kx + (ulong)ky * (ulong)stride;

                                                            /* 背景画素でなければ加算 */
                                                            if (*(pCp + lin + 2) > tmaxRed && *(pCp + lin + 1) > tmaxGreen && *(pCp + lin + 0) > tmaxBlue)
                                                            {
                                                                // A neighbour counts as white on every channel only
                                                                // if all three channels are above threshold.
                                                                sumr += 255;
                                                                sumg += 255;
                                                                sumb += 255;
                                                            }
                                                            else
                                                            {
                                                                find = true;
                                                                sumr += *(pCp + lin + 2);
                                                                sumg += *(pCp + lin + 1);
                                                                sumb += *(pCp + lin + 0);
                                                            }
                                                        }
                                                    }
                                                }

                                                // Each channel is averaged separately, again divided
                                                // by 9 regardless of edge clipping.
                                                if (find)
                                                {
                                                    *(pData + pos + 2) = (byte)(sumr / 9);
                                                    *(pData + pos + 1) = (byte)(sumg / 9);
                                                    *(pData + pos + 0) = (byte)(sumb / 9);
                                                }
                                                
                                                /* 処理連鎖コードリストに加える処理 */
                                                /* 最初の１回のみ局所変数にのみ格納 */
                                                if (first == true)
                                                {
                                                    // Frontier bookkeeping, thinning by x and the pass
                                                    // swap below match Process8Bit.
                                                    newpx.Add(x);
                                                    newpy.Add(y);
                                                    first = false;
                                                }
                                                else
                                                {  // すでに値が入っていたら
                                                    firstx = x;
                                                    firsty = y;
                                                    doneFlag = true;
                                                }
                                            }
                                        }
                                    }
                                    if (doneFlag == true)
                                    {
                                        newpx.Add(firstx);
                                        newpy.Add(firsty);
                                    }
                                }

                                // パッキング (重複削除ルーチン)                                                               
                                for (int i = 0; i < newpx.Count; i++)
                                {
                                    int j = i;
                                    int deleteIndex = 0;
                                    bool del1 = true;
                                    bool del2 = true;
                                    for (; j < newpx.Count; j++)
                                    {
                                        if (newpx[i] == newpx[j] && del1 == true)
                                        {
                                            del1 = false;
                                        }
                                        else if (newpx[i] == newpx[j] && del2 == true)
                                        {
                                            del2 = false;
                                            deleteIndex = j;
                                        }
                                        else if (newpx[i] == newpx[j])
                                        {
                                            newpy[deleteIndex] = newpy[j];
                                            newpx.RemoveAt(j);
                                            newpy.RemoveAt(j);
                                            j--;
                                        }

                                    }
                                }
                                
                                // 属性情報変更ルーチン
                                for (int i = 0; i < newpx.Count; i++)
                                {
                                    oldpx.Add(newpx[i]);
                                    oldpy.Add(newpy[i]);
                                }
                                newpx.Clear();
                                newpy.Clear();
                            }
                            px.Clear();
                            py.Clear();

                            // Swap as in the gray path; px ends as an empty list.
                            px = oldpx;
                            py = oldpy;

                            oldpx = new List<int>();
                            oldpy = new List<int>();
                        }
                        find = true;
                    }
                    /* 背景領域画素数中の検出画素数がmaxBGPixel以上になったら終了 */
                    if (bg > maxBGPixel)
                    {
                        // Same strict limit test as the gray path, checked once per seed after its
                        // region is done.
                        find = false;
                    }
                }
            }
        }

        /// <summary>
        /// 背景領域の全画素数を取得
        /// </summary>
        /// <param name="data">入力画像データ</param>
        /// <returns>背景領域の全画素数</returns>
        private unsafe int CountBackgroundPixel(BitmapData data)
        {
            int width = data.Width;
            int height = data.Height;
            int stride = data.Stride;
            // Any format other than 8bpp indexed is read as 3 bytes per pixel.
            int pixel = (data.PixelFormat == PixelFormat.Format8bppIndexed) ? 1 : 3;

            int count = 0;
            ulong pos;

            byte* pData = (byte*)data.Scan0.ToPointer();
            for (int yy = 0; yy < height; yy++)
            {
                for (int xx = 0; xx < width; xx++)
                {
                    // Offset of the pixel's first byte; row padding beyond width × pixel is never
                    // read.
                    pos = (ulong)pixel * (ulong)xx + (ulong)yy * (ulong)stride;
                    if (pixel == 1)
                    {
                        /* 背景画素であるならば */
                        if (*(pData + pos) > tmaxGray)
                        {
                            // Uses the same strict test as the fill, so the count is the number of
                            // pixels the fill could ever take.
                            count++;
                        }
                    }
                    else
                    {
                        /* 背景画素であるならば */
                        if (*(pData + pos + 2) > tmaxRed && *(pData + pos + 1) > tmaxGreen && *(pData + pos + 0) > tmaxBlue)
                        {
                            // 24-bit pixels count only when blue, green and red all exceed their
                            // thresholds.
                            count++;
                        }
                    }
                }
            }
            // An image with no background gives 0, so maxBGPixel is 0 and the scan finds no seed
            // either.
            return count;
        }
        #endregion
    }
}
