/*
 * Seeds flood fills of a map bitmap and does related whole-image colour work. The two flood
 * methods turn a seed, either a projected position or a fixed corner, into a pixel. They pass it
 * with the sea colour to FLOOD_FILL_GDIPLUS, which repaints the bitmap by reference, and return
 * that bitmap. The other methods paint a solid background and copy an image with one colour
 * swapped. Failures go to ERROR_THINGS and yield a 1x1 bitmap, false or null instead of an
 * exception.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

namespace Live_MUF;

public class FLOOD_FILLING_LINUX
{
	public Bitmap EXT_FLOOD_TYPE(Bitmap myFloodImage, double latpoint, double longpoint, Color seaColor, Color coastcolor, double dblMidLat, double dblMidLong, float zoomlevel, int picwidth, int picheight, int outerRing = 0, int floodfillTYPE = 1)
	{
		checked
		{
			try
			{
				FLOOD_FILL_GDIPLUS floodFiller = new FLOOD_FILL_GDIPLUS();
				XY_CONVERSIONS xyConversions = new XY_CONVERSIONS();
				new clsLiveMufCalcs();
				Graphics graphics = Graphics.FromImage(myFloodImage);
				int x = 0;
				int y = 0;
				if (outerRing == 0)
				{
					// The seed is in degrees and is multiplied by π/180 first. Element 1 of the
					// projection becomes the horizontal pixel and element 0 the vertical, each
					// scaled by zoomlevel and shifted to the picture centre.
					float[] xy = xyConversions.LATLON_CONVERT_TO_XY(latpoint * 0.017453292519943295, longpoint * 0.017453292519943295, dblMidLat, dblMidLong);
					x = Convert.ToInt32((double)xy[1] * (double)zoomlevel + (double)picwidth / 2.0);
					y = Convert.ToInt32((double)xy[0] * (double)zoomlevel + (double)picheight / 2.0);
				}
				else if (outerRing == 1)
				{
					// Values 1 to 4 seed 15 pixels in from the top-left, top-right, bottom-right
					// and bottom-left corners; for an 800x600 picture, ring 3 gives (785, 585).
					// Any other value leaves the seed at (0, 0).
					x = 15;
					y = 15;
				}
				else if (outerRing == 2)
				{
					x = picwidth - 15;
					y = 15;
				}
				else if (outerRing == 3)
				{
					x = picwidth - 15;
					y = picheight - 15;
				}
				else if (outerRing == 4)
				{
					x = 15;
					y = picheight - 15;
				}
				floodFiller.FloodFill(ref myFloodImage, x, y, seaColor);
				graphics.Dispose();
				return myFloodImage;
			}
			catch (Exception e)
			{
				ERROR_THINGS obj = new ERROR_THINGS();
				obj.ERR_HND("FLOOD_FILLING.EXT_FLOOD_TYPE(" + e.ToString() + ")");
				return new Bitmap(1, 1);
			}
		}
	}

	public Bitmap EXT_FLOOD_ARRAY(Bitmap myFloodImage, Color seaColor, Color coastcolor, double dblMidLat, double dblMidLong, float zoomlevel, int picwidth, int picheight, ArrayList arrFF)
	{
		try
		{
			FLOOD_FILL_GDIPLUS floodFiller = new FLOOD_FILL_GDIPLUS();
			XY_CONVERSIONS xyConversions = new XY_CONVERSIONS();
			new clsLiveMufCalcs();
			int x = 0;
			int y = 0;
			double[] point = null;
			int lastIndex = checked(arrFF.Count - 1);
			for (int i = 0; i <= lastIndex; i = checked(i + 1))
			{
				point = (double[])arrFF[i];
				// Entries whose first or second value is exactly 0 are skipped. Others are
				// projected as stored, without the degree conversion used in EXT_FLOOD_TYPE. All
				// fills land on one bitmap, so later seeds see earlier fills.
				if (point[0] != 0.0 & point[1] != 0.0)
				{
					float[] xy = xyConversions.LATLON_CONVERT_TO_XY(point[0], point[1], dblMidLat, dblMidLong);
					x = Convert.ToInt32((double)xy[1] * (double)zoomlevel + (double)picwidth / 2.0);
					y = Convert.ToInt32((double)xy[0] * (double)zoomlevel + (double)picheight / 2.0);
					floodFiller.FloodFill(ref myFloodImage, x, y, seaColor);
				}
			}
			return myFloodImage;
		}
		catch (Exception e)
		{
			ERROR_THINGS obj = new ERROR_THINGS();
			obj.ERR_HND("FLOOD_FILLING.EXT_FLOOD_ARRAY(" + e.ToString() + ")");
			return new Bitmap(1, 1);
		}
	}

	public bool PAINT_BACKGROUND(int picwidth, int picheight, Graphics graphics_main, string lblMappingBackgroundColour)
	{
		try
		{
			// An HTML colour string that ColorTranslator cannot parse throws, and the method then
			// returns false.
			SolidBrush brush = new SolidBrush(ColorTranslator.FromHtml(lblMappingBackgroundColour));
			graphics_main.FillRectangle(brush, 0, 0, picwidth, picheight);
			return true;
		}
		catch (Exception e)
		{
			ERROR_THINGS obj = new ERROR_THINGS();
			obj.ERR_HND("PAINT_BACKGROUND(" + e.ToString() + ")");
			return false;
		}
		finally
		{
			try
			{
				MemoryManagement memoryManagement = new MemoryManagement();
				memoryManagement.FlushMemory(0);
			}
			catch
			{
			}
		}
	}

	public Bitmap CONVERT_A_COLOUR(Bitmap myIMAGE, Color oldcolour, Color newcolour)
	{
		try
		{
			ColorMap colorMap = new ColorMap();
			colorMap.OldColor = oldcolour;
			colorMap.NewColor = newcolour;
			ColorMap[] map = new ColorMap[1] { colorMap };
			ImageAttributes imageAttributes = new ImageAttributes();
			// Only pixels exactly equal to oldcolour are remapped while drawing into a new bitmap
			// of the same size. The input is left unchanged and the caller owns the result.
			imageAttributes.SetRemapTable(map, ColorAdjustType.Bitmap);
			Bitmap bitmap = new Bitmap(myIMAGE.Width, myIMAGE.Height);
			Graphics graphics = Graphics.FromImage(bitmap);
			GraphicsUnit pageUnit = GraphicsUnit.Pixel;
			Rectangle bounds = Rectangle.Round(bitmap.GetBounds(ref pageUnit));
			graphics.DrawImage(myIMAGE, bounds, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, imageAttributes);
			imageAttributes.Dispose();
			graphics.Dispose();
			return bitmap;
		}
		catch (Exception e)
		{
			ERROR_THINGS obj = new ERROR_THINGS();
			obj.ERR_HND("CONVERT_A_COLOUR(" + e.ToString() + ")");
			return null;
		}
	}
}
