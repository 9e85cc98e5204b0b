/*
 * Bitmap helpers that create blank ARGB bitmaps, copy an image into a new pixel format, render a
 * text string onto a bitmap sized to fit, and crop a centred region. Each method returns a new
 * Bitmap that the caller owns. On failure, each returns a 1×1 bitmap instead of throwing; all but
 * CUT_MAP log the error through ERROR_THINGS.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Live_MUF
{
	public class IMAGE_THINGS
	{
		private ERROR_THINGS clsERR = new ERROR_THINGS();
		/// <summary>
		/// A zero width or height yields a 1×1 bitmap. A failing MakeTransparent is ignored, so the
		/// blank 32bpp ARGB bitmap is still returned.
		/// </summary>
		public Bitmap TRANSPARENT_BITMAP(int wdt, int hgt)
		{
			try
			{
				if (wdt==0 | hgt==0)
				{
					wdt = 1;
					hgt = 1;
				}
				Bitmap img = new Bitmap(wdt, hgt, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				try { img.MakeTransparent(); }
				catch { }
				return img;
			}
			catch (Exception ex) { clsERR.ERR_HND("IMAGE_THINGS.TRANSPARENT_BITMAP(" + ex.ToString() + ")"); return new Bitmap(1, 1); }
		}

		/// <summary>
		/// Draws to_img unscaled at the origin into a new bitmap of format itype. to_img itself is
		/// not disposed and remains the caller's to release.
		/// </summary>
		public Bitmap CONVERT_PNG(ref Bitmap to_img, System.Drawing.Imaging.PixelFormat itype)
		{ //To fix problem with 'First graphics pixel problem0

			try
			{
				Bitmap bmp  = new Bitmap(to_img.Width, to_img.Height, itype);
				Graphics gfx = Graphics.FromImage(bmp);
				gfx.SmoothingMode = SmoothingMode.AntiAlias;
				gfx.DrawImageUnscaled(to_img, 0, 0);
				// Graphics.FromImage throws on indexed pixel formats, so this probe on to_img is
				// wrapped to keep the copy from failing.
				try { Graphics.FromImage(to_img).Dispose(); }
				catch { }
				GC.Collect();
				return bmp;
			}
			catch (Exception ex) { clsERR.ERR_HND("IMAGE_THINGS.CONVERT_PNG(" + ex.ToString() + ")"); return new Bitmap(1, 1); }
		}

		/// <summary>
		/// Font sizes below 5 become 10, and null or blank text, font name or colours fall back to
		/// the defaults shown in the signature.
		/// </summary>
		public Bitmap TEXT_IMAGE(string strEmail, int intFonsize = 10, string strFontType = "Arial", string clrText = "#000000", string clrBg = "#FFFFFF")
		{
			try
			{
				if (intFonsize < 1)
				{
					intFonsize = 10;
				}
				if (intFonsize < 5)
				{
					intFonsize = 10;
				}
				if (strEmail == null)
				{
					strEmail = "info@" + ERROR_THINGS.NEW_WEB_ADDR;
				}
				if (strEmail.Trim().Length < 1)
				{
					strEmail = "info@" + ERROR_THINGS.NEW_WEB_ADDR;
				}
				if (strFontType == null)
				{
					strFontType = FontFamily.GenericSansSerif.ToString();
				}
				if (strFontType.Trim().Length < 1)
				{
					strFontType = FontFamily.GenericSansSerif.ToString();
				}
				if (clrText == null)
				{
					clrText = "#000000";
				}
				if (clrText.Trim().Length < 1)
				{
					clrText = "#000000";
				}
				if (clrBg == null)
				{
					clrBg = "#FFFFFF";
				}
				if (clrBg.Trim().Length < 1)
				{
					clrBg = "#FFFFFF";
				}

				// The output size comes from MeasureString run on a throwaway 1×1 bitmap with the
				// same bold font that is later used to draw.
				Bitmap im_t = new Bitmap(1, 1);
				Font fnt = new Font(strFontType, intFonsize, FontStyle.Bold, GraphicsUnit.Point);
				Graphics gfx = Graphics.FromImage(im_t);
				Bitmap imgTemp1 = new Bitmap(Convert.ToInt32(gfx.MeasureString(strEmail, fnt).Width), Convert.ToInt32(gfx.MeasureString(strEmail, fnt).Height));

				gfx = Graphics.FromImage(imgTemp1);
				gfx.Clear(System.Drawing.ColorTranslator.FromHtml(clrBg));
				gfx.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;//AntiAlias
				gfx.DrawString(strEmail, fnt, new SolidBrush(System.Drawing.ColorTranslator.FromHtml(clrText)), (float)(0.0F), (float)(0.0F));
				gfx.Flush();
				gfx.Dispose();

				fnt.Dispose();
				return imgTemp1;
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERR = new ERROR_THINGS();
				clsERR.ERR_HND("clsImages.TEXT_IMAGE(" + ex.ToString() + ")");
				return new Bitmap(1, 1);
			}

		}

		/// <summary>
		/// Crops imgWidth×imgHeight from the centre of bgImage: for an 800×600 source and a 400×300
		/// cut, copying starts at (200,150). Sizes of 1 or less return a 1×1 bitmap.
		/// </summary>
		public Bitmap CUT_MAP(ref Bitmap bgImage, int imgWidth, int imgHeight)
		{
			try
			{
				//Draws a cut-out of the BgIMAGEGE - 'bgImage'
				if (imgWidth > 1 & imgHeight > 1)
				{
					int intStartX = Convert.ToInt32(bgImage.Width / 2) - Convert.ToInt32(imgWidth / 2);
					int intStartY = Convert.ToInt32(bgImage.Height / 2) - Convert.ToInt32(imgHeight / 2);
					Rectangle rect = new Rectangle(0, 0, imgWidth, imgHeight);
					Bitmap imgTemp = new Bitmap(imgWidth, imgHeight);
					Graphics gfx = Graphics.FromImage(imgTemp);
					gfx.DrawImage(bgImage, rect, intStartX, intStartY, imgWidth, imgHeight, System.Drawing.GraphicsUnit.Pixel);
					gfx.Dispose();
					return imgTemp;
				}
				else
				{
					return new Bitmap(1, 1);
				}
			}
			catch { return new Bitmap(1, 1); }
		}
	}
}
