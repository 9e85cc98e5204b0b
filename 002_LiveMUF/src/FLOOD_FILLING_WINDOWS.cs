/*
 * Produces filled copies of map bitmaps with the GDI flood fill, plus two small GDI+ helpers. Each
 * flood-fill method copies the source bitmap into a memory device context. That context has a
 * compatible bitmap and a solid brush of seaColor selected into it. The method then seeds
 * ExtFloodFill at pixel positions projected through LATLON_CONVERT_TO_XY and zoomlevel. Afterwards
 * it restores the original selections, so the filled GDI bitmap can be wrapped as a new Bitmap and
 * the GDI objects deleted. PAINT_BACKGROUND fills a rectangle with a colour parsed from text, and
 * CONVERT_A_COLOUR swaps one exact colour for another.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Live_MUF
{
    public class FLOOD_FILLING_WINDOWS
    {
        [DllImport("gdi32", EntryPoint = "CreateDCA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr CreateDC(string lpDriverName, string lpDeviceName, string lpOutput, string lpInitData);

        [DllImport("gdi32", EntryPoint = "CreateCompatibleDC", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32", EntryPoint = "CreateCompatibleBitmap", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int nWidth, int nHeight);

        [DllImport("gdi32", EntryPoint = "GetDeviceCaps", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        [DllImport("gdi32", EntryPoint = "SelectObject", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32", EntryPoint = "BitBlt", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int BitBlt(IntPtr srchDC, int srcX, int srcY, int srcW, int srcH, IntPtr desthDC, int destX, int destY, int op);

        [DllImport("gdi32", EntryPoint = "DeleteDC", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int DeleteDC(IntPtr hDC);

        [DllImport("gdi32", EntryPoint = "DeleteObject", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int DeleteObject(IntPtr hObj);

        /// <summary>
        /// The last argument is the Win32 fill type: 0 fills outward until pixels of crColor are
        /// met, and 1 repaints the connected area that has exactly crColor. Both paint with the
        /// brush selected into the DC.
        /// </summary>
        [DllImport("gdi32", EntryPoint = "ExtFloodFill", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern int ExtFloodFill(IntPtr hdc, int x, int y, int crColor, int wFillType);

        /// <summary>
        /// crColor is a Win32 COLORREF as produced by ColorTranslator.ToWin32. Once the brush is
        /// selected into the DC, ExtFloodFill paints with it.
        /// </summary>
        [DllImport("gdi32", EntryPoint = "CreateSolidBrush", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr CreateSolidBrush(int crColor);

        [DllImport("user32", EntryPoint = "GetDC", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        private static extern IntPtr GetDC(IntPtr hwnd);


        /// <summary>
        /// Flood-fills one region of a copy of myFloodImage with seaColor and returns the copy.
        /// When outerRing is 0, the seed is a projected lat/lon given in degrees. For 1 to 4 it is
        /// a point 15 pixels in from a corner. With floodfillTYPE 1 (the default) the connected
        /// coastcolor area is repainted, and with 0 the fill spreads until coastcolor pixels stop
        /// it. On any exception the error is logged and a 1x1 bitmap is returned.
        /// </summary>
        public Bitmap EXT_FLOOD_TYPE(Bitmap myFloodImage, double latpoint, double longpoint, Color seaColor, Color coastcolor, double dblMidLat, double dblMidLong, float zoomlevel, int picwidth, int picheight, int outerRing = 0, int floodfillTYPE = 1)
        {
            try
            {
                XY_CONVERSIONS clsXY = new XY_CONVERSIONS();
                clsLiveMufCalcs clsSUNCALC = new clsLiveMufCalcs();

                IntPtr hdcSrc = new IntPtr();
                IntPtr hbmpSrc = new IntPtr();
                IntPtr hdcDst = new IntPtr();
                IntPtr hbmpOld = new IntPtr();
                IntPtr hbmpNew = new IntPtr();
                IntPtr hbrOld = new IntPtr();

                int width = 0;
                int height = 0;

                Graphics grFx = Graphics.FromImage(myFloodImage);
                Graphics gr = null;
                int x = 0;
                int y = 0;

                // GetHdc exposes the source bitmap as a GDI device context. It has to be handed
                // back with ReleaseHdc before grFx is disposed.
                hdcSrc = grFx.GetHdc();
                IntPtr hdcSrcfx = CreateCompatibleDC(hdcSrc);

                width = myFloodImage.Width;
                height = myFloodImage.Height;
                // The compatible bitmap takes the source image's size. It is the surface that
                // actually gets filled and later returned.
                hbmpSrc = CreateCompatibleBitmap(hdcSrc, width, height);

                hbrOld = CreateSolidBrush(ColorTranslator.ToWin32(seaColor));

                // Selecting the bitmap makes it the memory DC's drawing surface. SelectObject
                // hands back whatever was selected before, and hbmpOld and hbmpNew keep those so
                // they can be put back before cleanup.
                hbmpOld = SelectObject(hdcSrcfx, hbmpSrc);
                hbmpNew = SelectObject(hdcSrcfx, hbrOld);

                // Copies the source pixels, unscaled and at the origin, into the memory bitmap so
                // the fill works on the same image content.
                gr = Graphics.FromHdc(hdcSrcfx);
                gr.DrawImageUnscaled(myFloodImage, 0, 0);

                float[] xy = new float[2];
                // Chooses the seed point. 0 projects the given coordinates, and 1 to 4 use fixed
                // corner offsets. Any other value leaves both at 0, which is the top-left pixel.
                if (outerRing == 0)
                {
                    // Coordinates arrive in degrees and are scaled to radians for the projection.
                    // y becomes the horizontal pixel (offset by half picwidth) and x the vertical
                    // one (offset by half picheight). For example, xy = [10, -50] at zoom 2 on an
                    // 800x600 map gives y = -50*2+400 = 300 and x = 10*2+300 = 320.
                    xy = clsXY.LATLON_CONVERT_TO_XY(((latpoint * clsLiveMufCalcs.DEGREES_TO_RADIANS)), ((longpoint * clsLiveMufCalcs.DEGREES_TO_RADIANS)), dblMidLat, dblMidLong);
                    y = Convert.ToInt32((xy[1] * zoomlevel) + (picwidth / 2.0));
                    x = Convert.ToInt32((xy[0] * zoomlevel) + (picheight / 2.0));
                }
                else if (outerRing == 1)
                {
                    // Corner seeds sit 15 pixels inside the image: 1 is top-left, 2 top-right, 3
                    // bottom-right and 4 bottom-left.
                    y = 15;
                    x = 15;
                }
                else if (outerRing == 2)
                {
                    y = picwidth - 15;
                    x = 15;
                }
                else if (outerRing == 3)
                {
                    y = picwidth - 15;
                    x = picheight - 15;
                }
                else if (outerRing == 4)
                {
                    y = 15;
                    x = picheight - 15;
                }

                // ExtFloodFill takes the horizontal coordinate first, so y is passed before x.
                ExtFloodFill(hdcSrcfx, y, x, ColorTranslator.ToWin32(coastcolor), floodfillTYPE);

                // Putting the original objects back deselects the filled bitmap and the brush. The
                // handles returned here are the bitmap and brush created above, which the
                // conversion and deletions below rely on.
                hbmpSrc = SelectObject(hdcSrcfx, hbmpOld);
                hbrOld = SelectObject(hdcSrcfx, hbmpNew);

                grFx.ReleaseHdc(hdcSrc);
                grFx.Dispose();
                gr.Dispose();

                DeleteDC(hdcSrc);
                DeleteDC(hdcSrcfx);

                hdcSrc = IntPtr.Zero;
                hdcDst = IntPtr.Zero;

                // Image.FromHbitmap builds a new GDI+ bitmap from the handle. After that the GDI
                // bitmap and the brush are deleted.
                myFloodImage = Image.FromHbitmap(hbmpSrc);
                DeleteObject(hbmpSrc);
                DeleteObject(hbrOld);
                return myFloodImage;
            }
            catch (Exception exeption)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("FLOOD_FILLING.EXT_FLOOD_TYPE(" + exeption.ToString() + ")");
                return new Bitmap(1, 1);
            }
        }
        /// <summary>
        /// Uses the same device-context setup as EXT_FLOOD_TYPE, but runs a surface fill (type 1)
        /// with seaColor for each usable seed in arrFF. All fills land on one memory bitmap, so
        /// they accumulate. Returns the filled copy. If anything throws, it returns the initial 1x1
        /// bitmap; that includes a null list or an element that is not a double[] of at least two
        /// values.
        /// </summary>
        public Bitmap EXT_FLOOD_ARRAY(Bitmap myFloodImage, Color seaColor, Color coastcolor, double dblMidLat, double dblMidLong, float zoomlevel, int picwidth, int picheight, ArrayList arrFF)
        {
            Bitmap bFF = new Bitmap(1, 1);
            try
            {
                XY_CONVERSIONS clsXY = new XY_CONVERSIONS();
                clsLiveMufCalcs clsSUNCALC = new clsLiveMufCalcs();

                IntPtr hdcSrc = new IntPtr();
                IntPtr hbmpSrc = new IntPtr();
                IntPtr hdcDst = new IntPtr();
                IntPtr hbmpOld = new IntPtr();
                IntPtr hbmpNew = new IntPtr();
                IntPtr hbrOld = new IntPtr();

                int width = 0;
                int height = 0;
                Graphics grFx = Graphics.FromImage(myFloodImage);
                Graphics gr = grFx;
                int x = 0;
                int y = 0;

                hdcSrc = grFx.GetHdc();
                hdcDst = CreateCompatibleDC(hdcSrc);


                width = myFloodImage.Width;
                height = myFloodImage.Height;
                hbmpSrc = CreateCompatibleBitmap(hdcSrc, width, height);
                hbrOld = CreateSolidBrush(ColorTranslator.ToWin32(seaColor));


                hbmpOld = SelectObject(hdcDst, hbmpSrc);
                hbmpNew = SelectObject(hdcDst, hbrOld);

                gr = Graphics.FromHdc(hdcDst);
                float[] xy = new float[2];
                gr.DrawImageUnscaled(myFloodImage, 0, 0);

                double[] arrLP = null;
                for (int i = 0; i <= arrFF.Count - 1; i++)
                {
                    // Each element holds latitude at index 0 and longitude at index 1. Unlike
                    // EXT_FLOOD_TYPE, no degree-to-radian scaling happens here, so values must
                    // already be in the units the projection receives.
                    arrLP = (double[])arrFF[i];
                    // A point with either coordinate exactly 0 is skipped.
                    if (!((arrLP[0] == 0) | (arrLP[1] == 0)))
                    {
                        xy = clsXY.LATLON_CONVERT_TO_XY(arrLP[0], arrLP[1], dblMidLat, dblMidLong);
                        // Same mapping as EXT_FLOOD_TYPE: y is the horizontal pixel, x the
                        // vertical one, and y goes first to ExtFloodFill.
                        y = Convert.ToInt32((xy[1] * zoomlevel) + (picwidth / 2.0));
                        x = Convert.ToInt32((xy[0] * zoomlevel) + (picheight / 2.0));
                        ExtFloodFill(hdcDst, y, x, ColorTranslator.ToWin32(coastcolor), 1);
                    }
                }

                hbmpSrc = SelectObject(hdcDst, hbmpOld);
                hbrOld = SelectObject(hdcDst, hbmpNew);

                grFx.ReleaseHdc(hdcSrc);
                grFx.Dispose();
                gr.Dispose();

                DeleteDC(hdcSrc);
                DeleteDC(hdcDst);
                hdcSrc = IntPtr.Zero;
                hdcDst = IntPtr.Zero;

                bFF = Image.FromHbitmap(hbmpSrc);
                DeleteObject(hbmpSrc);
                DeleteObject(hbrOld);
            }
            catch (Exception exeption)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("FLOOD_FILLING.EXT_FLOOD_ARRAY(" + exeption.ToString() + ")");
            }
            return bFF;
        }
        /// <summary>
        /// Fills the rectangle from (0,0) of size picwidth x picheight with a colour parsed by
        /// ColorTranslator.FromHtml, such as "#000080" or a colour name. A parse or drawing failure
        /// is logged, and the method returns true either way. It always ends by calling
        /// FlushMemory(0), and any failure of that call is ignored.
        /// </summary>
        public bool PAINT_BACKGROUND(int picwidth, int picheight, Graphics graphics_main, String lblMappingBackgroundColour)
        {
            try
            {
                SolidBrush sbrushBack = new SolidBrush(ColorTranslator.FromHtml(lblMappingBackgroundColour));
                graphics_main.FillRectangle(sbrushBack, 0, 0, picwidth, picheight);
            }
            catch (Exception exeption)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("PAINT_BACKGROUND(" + exeption.ToString() + ")");
            }
            finally
            {
                try
                {
                    MemoryManagement clsMM = new MemoryManagement();
                    clsMM.FlushMemory(0);
                }
                catch (Exception)
                {
                }
            }
            return true;
        }
        /// <summary>
        /// Returns a new bitmap of the same size in which every pixel exactly equal to oldcolour,
        /// alpha included, is drawn as newcolour through an ImageAttributes remap table. All other
        /// pixels are copied unchanged. Returns null after logging if anything fails.
        /// </summary>
        public Bitmap CONVERT_A_COLOUR(Bitmap myIMAGE, Color oldcolour, Color newcolour)
        {
            try
            {
                ColorMap map = new ColorMap();
                map.OldColor = oldcolour;
                map.NewColor = newcolour;
                ColorMap[] cmapArray = new ColorMap[] { map };
                ImageAttributes attrs = new ImageAttributes();
                attrs.SetRemapTable(cmapArray, ColorAdjustType.Bitmap);
                // Bitmap(width, height) uses the default 32-bit ARGB format, so the result can
                // differ in pixel format from myIMAGE.
                Bitmap bmpTransparent = new Bitmap(myIMAGE.Width, myIMAGE.Height);
                GraphicsUnit gru = GraphicsUnit.Pixel;
                Graphics gr = Graphics.FromImage(bmpTransparent);
                // In pixel units the bounds are (0, 0, Width, Height), so the whole source is
                // drawn one-to-one.
                Rectangle retangle = Rectangle.Round(bmpTransparent.GetBounds(ref gru));
                gr.DrawImage(myIMAGE, retangle, 0, 0, bmpTransparent.Width, bmpTransparent.Height, GraphicsUnit.Pixel, attrs);
                attrs.Dispose();
                gr.Dispose();

                return bmpTransparent;
            }
            catch (Exception exeption)
            {
                ERROR_THINGS clsERROR = new ERROR_THINGS();
                clsERROR.ERR_HND("CONVERT_A_COLOUR(" + exeption.ToString() + ")");
                return null;
            }
        }

    }
}
