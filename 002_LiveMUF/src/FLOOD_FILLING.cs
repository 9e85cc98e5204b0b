/*
 * Fills and recolours regions of map bitmaps using GDI and GDI+. EXT_FLOOD_TYPE copies a bitmap
 * into a GDI memory device context, runs a Win32 flood fill from a seed point and returns a new
 * image built from the filled copy. PAINT_BACKGROUND paints a surface in one HTML colour, and
 * CONVERT_A_COLOUR redraws a bitmap with one exact colour swapped for another. Each of the three
 * working methods catches its own exceptions, reports them through ERROR_HANDLING and returns a
 * fallback value rather than throwing.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Live_MUF
{
	public class FLOOD_FILLING
	{
		[DllImport("gdi32", EntryPoint = "CreateDCA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern IntPtr CreateDC([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpDriverName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpDeviceName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpOutput, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpInitData);
		[DllImport("GDI32", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern IntPtr CreateCompatibleDC(IntPtr hDC);


		[DllImport("GDI32", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int nWidth, int nHeight);
		[DllImport("gdi32", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);
		[DllImport("GDI32", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);
		[DllImport("GDI32", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int BitBlt(IntPtr srchDC, int srcX, int srcY, int srcW, int srcH, IntPtr desthDC, int destX, int destY, int op);
		[DllImport("GDI32", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int DeleteDC(IntPtr hDC);
		[DllImport("GDI32", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int DeleteObject(IntPtr hObj);


		/// <summary>
		/// ExtFloodFill takes a COLORREF, built here with ColorTranslator.ToWin32, and a fill type:
		/// 0 fills up to a border of that colour and 1 fills the connected area that has that
		/// colour. Both use the brush selected into the DC.
		/// </summary>
		[DllImport("gdi32", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern int ExtFloodFill(IntPtr hdc, int x, int y, int crColor, int wFillType);
		[DllImport("gdi32", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern IntPtr CreateSolidBrush(int crColor);
		[DllImport("user32", CharSet = CharSet.Ansi, SetLastError = true)]
		private static extern IntPtr GetDC(IntPtr hwnd);

		public FLOOD_FILLING()
		{
		}

		/// <summary>
		/// The fill runs on a compatible bitmap inside a memory DC that holds a solid seaColor
		/// brush, so myFloodImage's pixels are never changed. On any failure the 1x1 placeholder
		/// bitmap is returned.
		/// </summary>
		public System.Drawing.Image EXT_FLOOD_TYPE(System.Drawing.Bitmap myFloodImage, double latpoint, double longpoint, System.Drawing.Color seaColor, System.Drawing.Color coastcolor, double dblMidLat, double dblMidLong, float zoomlevel, int picwidth, int picheight, int outerRing = 0, int floodfillTYPE = 1)
		{
			System.Drawing.Bitmap myBitmap = new System.Drawing.Bitmap(1, 1);
			try
			{
				XY_CONVERSIONS clsXY;
				clsLiveMufCalcs clsLiveMufCalcs;
				System.Drawing.Graphics graphics;
				System.Drawing.Graphics graphics2;
				IntPtr hDC, hMemDC, hBitmap, hBrush;
				IntPtr hBmpOld;
				IntPtr hBrushOld;
				int lngRet;
				float X=default, Y=default;
				clsXY = new XY_CONVERSIONS();
				clsLiveMufCalcs = new clsLiveMufCalcs();
				graphics = (System.Drawing.Graphics)System.Drawing.Graphics.FromImage(myFloodImage);
				hDC = graphics.GetHdc();
				hMemDC = CreateCompatibleDC(hDC);
				int lngWidth = myFloodImage.Width;
				int lngHeight = myFloodImage.Height;
				hBitmap = CreateCompatibleBitmap(hDC, lngWidth, lngHeight);
				hBrush = CreateSolidBrush(System.Drawing.ColorTranslator.ToWin32(seaColor));
				// SelectObject returns the objects that were selected before, and these are kept
				// so they can be swapped back after the fill.
				hBmpOld = SelectObject(hMemDC, hBitmap);
				hBrushOld = SelectObject(hMemDC, hBrush);
				graphics2 = (System.Drawing.Graphics)System.Drawing.Graphics.FromHdc(hMemDC);
				graphics2.DrawImageUnscaled(myFloodImage, 0, 0);
				// outerRing 0 projects the given point onto the picture. Values 1 to 4 seed 15
				// pixels in from the top-left, top-right, bottom-right and bottom-left corners in
				// turn, and any other value leaves the seed at (0,0).
				if (outerRing == 0)
				{
					//OK we wil flood the edge from our y/x positio
					var tmpXY = clsXY.LATLON_CONVERT_TO_XY(clsLiveMufCalcs.DEGREES_RADIAN(latpoint), clsLiveMufCalcs.DEGREES_RADIAN(longpoint), dblMidLat, dblMidLong);
					// Offsets are scaled by zoom around the picture centre; e.g. tmpXY = [0.1,
					// -0.2], zoom 100 and width 800 give X = -20 + 400 = 380.
					X = (float)(tmpXY[1] * zoomlevel + picwidth / 2d);
					Y = (float)(tmpXY[0] * zoomlevel + picheight / 2d);
				}
				else if (outerRing == 1)
				{
					X = 15f;
					Y = 15f;
				}
				else if (outerRing == 2)
				{
					X = picwidth - 15;
					Y = 15f;
				}
				else if (outerRing == 3)
				{
					X = picwidth - 15;
					Y = picheight - 15;
				}
				else if (outerRing == 4)
				{
					X = 15f;
					Y = picheight - 15;
				}

				//TYPE1 is flood Till replace same - TYPE1 is for types of colour we are not replacing the out line
				checked
				{
					// Under checked, a seed coordinate outside the int range throws
					// OverflowException here, which the catch turns into the placeholder result.
					ExtFloodFill(hMemDC, (int)Math.Round((double)X), (int)Math.Round((double)Y), System.Drawing.ColorTranslator.ToWin32(coastcolor), floodfillTYPE);
				}

				// Reselecting the saved objects hands back the filled bitmap and the brush, which
				// are needed for FromHbitmap and for deletion below.
				hBitmap = SelectObject(hMemDC, hBmpOld);
				hBrush = SelectObject(hMemDC, hBrushOld);


				// The GDI+ graphics stays locked while its HDC is checked out, so the HDC is
				// released before the graphics is disposed.
				graphics.ReleaseHdc(hDC);


				graphics.Dispose();
				graphics2.Dispose();
				lngRet = DeleteDC(hDC);
				lngRet = DeleteDC(hMemDC);
				hMemDC = default;
				hDC = default;
				hBmpOld = default;
				hBrushOld = default;
				lngRet = 0;




				// FromHbitmap builds a GDI+ image from the filled GDI bitmap, and the GDI bitmap
				// and brush are then deleted.
				myFloodImage = System.Drawing.Image.FromHbitmap(hBitmap);

				DeleteObject(hBitmap);
				DeleteObject(hBrush);
				myBitmap = myFloodImage;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				var clsError = new ERROR_THINGS();
				clsError.ERROR_HANDLING(Information.Err().Number, $"FLOOD_FILLING.EXT_FLOOD_TYPE({ex})", EventLogEntryType.Error);
				Information.Err().Clear();
			}
			return myBitmap;
		}


		/// <summary>
		/// ColorTranslator.FromHtml accepts colour names such as "White" as well as "#RRGGBB". An
		/// unparsable string lands in the catch and nothing is painted.
		/// </summary>
		public bool PAINT_BACKGROUND(int picwidth, int picheight, System.Drawing.Graphics graphics_main, string lblMappingBackgroundColour)
		{
			bool PAINT_BACKGROUND = default;
			try
			{
				var myBrush = new System.Drawing.SolidBrush(System.Drawing.ColorTranslator.FromHtml(lblMappingBackgroundColour));
				graphics_main.FillRectangle(myBrush, 0,0, picwidth, picheight);
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				var clsError = new ERROR_THINGS();
				clsError.ERROR_HANDLING(Information.Err().Number, $"PAINT_BACKGROUND({Information.Err().Source}, {Information.Err().Description})", EventLogEntryType.Error);
				Information.Err().Clear();
			}
			finally
			{
				// FlushMemory runs after every call, and its own errors are cleared so they cannot
				// escape.
				try
				{
					var clsMemoryManagement = new MemoryManagement();
					clsMemoryManagement.FlushMemory(0);
				}
				catch (Exception ex)
				{
					Information.Err().Clear();
				}
			}
			return PAINT_BACKGROUND;
		}


		/// <summary>
		/// Returns a new bitmap of the same size in which pixels matching oldcolour are drawn as
		/// newcolour, or null if anything throws. myIMAGE is not disposed here.
		/// </summary>
		public System.Drawing.Bitmap CONVERT_A_COLOUR(System.Drawing.Bitmap myIMAGE, System.Drawing.Color oldcolour, System.Drawing.Color newcolour)
		{
			System.Drawing.Bitmap CONVERT_A_COLOUR;
			try
			{
				var map = new System.Drawing.Imaging.ColorMap();
				map.OldColor = oldcolour;
				map.NewColor = newcolour;
				System.Drawing.Imaging.ColorMap[] maps = new System.Drawing.Imaging.ColorMap[] { map };
				var attr = new System.Drawing.Imaging.ImageAttributes();
				// The one-entry remap table applies to bitmap drawing, and DrawImage uses it while
				// copying the source across bounds of (0,0,width,height), so no other pixel
				// changes and nothing is scaled.
				attr.SetRemapTable(maps, System.Drawing.Imaging.ColorAdjustType.Bitmap);
				var bmp = new System.Drawing.Bitmap(myIMAGE.Width, myIMAGE.Height);
				var gFred = System.Drawing.Graphics.FromImage(bmp);
				var pageUnit = System.Drawing.GraphicsUnit.Pixel;
				var bounds = System.Drawing.Rectangle.Round(bmp.GetBounds(ref pageUnit));
				gFred.DrawImage(myIMAGE, bounds, 0, 0, bmp.Width, bmp.Height, System.Drawing.GraphicsUnit.Pixel, attr);
				attr.Dispose();
				gFred.Dispose();
				CONVERT_A_COLOUR = bmp;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				var clsError = new ERROR_THINGS();
				clsError.ERROR_HANDLING(Information.Err().Number, $"CONVERT_A_COLOUR({Information.Err().Source}, {Information.Err().Description})", EventLogEntryType.Error);
				Information.Err().Clear();
				CONVERT_A_COLOUR = null;
			}
			return CONVERT_A_COLOUR;
		}
	}
}
