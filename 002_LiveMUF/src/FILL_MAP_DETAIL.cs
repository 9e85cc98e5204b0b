/*
 * Fills the closed outlines of one map-detail layer onto a bitmap. Rows of arrayData are read in
 * order. Column 1 is a line id, column 2 a quality rank, and columns 3 and 4 a position.
 * Consecutive qualifying rows with the same line id are projected to pixels through XY_CONVERSIONS
 * and filled as one polygon, in a colour chosen by the layer code in filename.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Live_MUF;

public class FILL_MAP_DETAIL
{
	public void FILL_INTO_MAP_DETAIL_ARRAY_DATA(int picwidth, int picheight, Bitmap img, string filename, ref double[,] arrayData, double dblMidLat, double dblMidLong, clsMapping.MUF_MAPPING collMapStr, int distanceAdder = 0)
	{
		ERROR_THINGS errorThings = new ERROR_THINGS();
		try
		{
			clsLiveMufCalcs mufCalcs = new clsLiveMufCalcs();
			PointF[] points = null;
			double distance = 0.0;
			points = new PointF[1];
			int index = 0;
			int pointCount = 0;
			double currentLine = 0.0;
			Color color = Color.Black;
			XY_CONVERSIONS xyConversions = new XY_CONVERSIONS();
			new IMAGE_THINGS();
			// Layer codes 0 to 4 take their colour from the mapping settings; code 5 and any
			// unknown code fill in black.
			if (filename == "0")
			{
				color = ColorTranslator.FromHtml(collMapStr.lblMappingLineCoast);
			}
			else if (filename == "1")
			{
				color = ColorTranslator.FromHtml(collMapStr.lblMappingLineCountry);
			}
			else if (filename == "2")
			{
				color = ColorTranslator.FromHtml(collMapStr.lblMappingLineIsland);
			}
			else if (filename == "3")
			{
				color = ColorTranslator.FromHtml(collMapStr.lblMappingLineLake);
			}
			else if (filename == "4")
			{
				color = ColorTranslator.FromHtml(collMapStr.lblMappingLineRiver);
			}
			else if (filename == "5")
			{
				color = Color.Black;
			}
			using SolidBrush solidBrush = new SolidBrush(color);
			using Graphics graphics = Graphics.FromImage(img);
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			int upperBound = arrayData.GetUpperBound(0);
			double intMapQuality = collMapStr.intMapQuality;
			index = 0;
			while (index <= upperBound)
			{
				// Rows below the quality threshold are skipped entirely and neither open nor close
				// a line.
				if (arrayData[index, 2] >= intMapQuality)
				{
					// A change of line id closes the polygon collected so far. The last line in
					// the array is closed after the loop ends.
					if (currentLine != arrayData[index, 1] && currentLine != 0.0)
					{
						Array.Resize(ref points, pointCount);
						if (points.Length != 0)
						{
							graphics.FillPolygon(solidBrush, points);
						}
						currentLine = 0.0;
					}
					// A line id of 0.0 doubles as the no-open-line marker, so rows with id 0 start
					// no buffer and add no points. Each buffer holds up to 20001 points and is
					// trimmed to pointCount before filling.
					if (currentLine == 0.0)
					{
						currentLine = arrayData[index, 1];
						points = new PointF[20001];
						pointCount = 0;
					}
					if (currentLine != 0.0)
					{
						distance = mufCalcs.CALCULATE_QRB(dblMidLat, dblMidLong, arrayData[index, 3], arrayData[index, 4]);
						// With intDrawDistance 5000 and distanceAdder 1000, a point at 5800 is
						// kept and one at 6200 is dropped, so an outline crossing the limit is
						// filled from its near points only.
						if (distance < 19000.0 && distance <= (double)collMapStr.intDrawDistance + (double)distanceAdder)
						{
							points[pointCount] = xyConversions.LATLON_CONVERT_TO_XY_PT(arrayData[index, 3], arrayData[index, 4], dblMidLat, dblMidLong, collMapStr.intZoomLevel, picwidth, picheight);
							pointCount++;
						}
					}
				}
				checked
				{
					index++;
				}
			}
			if (currentLine != 0.0)
			{
				Array.Resize(ref points, pointCount);
				if (points.Length != 0)
				{
					graphics.FillPolygon(solidBrush, points);
				}
			}
			points = null;
			graphics.Dispose();
		}
		catch (Exception e)
		{
			errorThings.ERR_HND("FILL_MAP_DETAIL.FILL_INTO_MAP_DETAIL_ARRAY_DATA(" + e.ToString() + ")");
		}
		finally
		{
			// Memory flushing runs after success or failure, and anything it throws is ignored.
			try
			{
				MemoryManagement memoryManagement = new MemoryManagement();
				memoryManagement.FlushMemory(1);
			}
			catch
			{
			}
		}
	}
}
