/*
 * Turns one layer of map-detail rows into line segments, either drawing them on a bitmap or
 * collecting them in a list. Both public methods walk arrayData in order, with column 1 as line
 * id, column 2 as quality rank and columns 3 and 4 as position. They remember the last kept row
 * and emit a segment when the current row shares its line id and lies within the draw distance.
 * Distances and midpoints come from clsLiveMufCalcs, and drawing points come from
 * LINES_CIRCLES_AND_SQUARES.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Live_MUF;

public class READ_MAP_DETAIL
{
	/// <summary>
	/// One collected segment: pair 1 is the current row's position, pair 2 the midpoint of the two
	/// ends, pair 3 the previous kept row's position, plus the layer colour.
	/// </summary>
	internal class LINE_DATA_POINTS
	{
		internal double lat1;

		internal double lon1;

		internal double lat2;

		internal double lon2;

		internal double lat3;

		internal double lon3;

		internal Color linecolour;

		public LINE_DATA_POINTS(double lat1, double lon1, double lat2, double lon2, double lat3, double lon3, Color linecolour)
		{
			this.lat1 = lat1;
			this.lon1 = lon1;
			this.lat2 = lat2;
			this.lon2 = lon2;
			this.lat3 = lat3;
			this.lon3 = lon3;
			this.linecolour = linecolour;
		}
	}

	/// <summary>
	/// These helpers are created once per instance and shared by both methods.
	/// </summary>
	private LINES_CIRCLES_AND_SQUARES clsLINES_CIRCLES_AND_SQUARES = new LINES_CIRCLES_AND_SQUARES();

	private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();

	private NUMBER_THINGS clsNUMBER_THINGS = new NUMBER_THINGS();

	private ERROR_THINGS clsERR = new ERROR_THINGS();

	private MemoryManagement clsMM = new MemoryManagement();

	public void READ_INTO_MAP_DETAIL_ARRAY_DATA(int picwidth, int picheight, Bitmap img, string filename, ref double[,] arrayData, double dblMidLat, double dblMidLong, clsMapping.MUF_MAPPING collMapStr, int distanceAdder = 0)
	{
		try
		{
			int index = 0;
			double distance = 0.0;
			double lastLine = 0.0;
			double lastLat = 0.0;
			double lastLon = 0.0;
			int iqq = default(int);
			Color color = Color.Black;
			// Unlike the fill code, codes 5 and 99 reuse the coast colour here; unknown codes draw
			// in black.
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
				color = ColorTranslator.FromHtml(collMapStr.lblMappingLineCoast);
			}
			else if (filename == "99")
			{
				color = ColorTranslator.FromHtml(collMapStr.lblMappingLineCoast);
			}
			int upperBound = arrayData.GetUpperBound(0);
			using Pen pen = new Pen(color, 0.2f);
			using Graphics graphics = Graphics.FromImage(img);
			PointF[] points = null;
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			index = 0;
			while (index <= upperBound)
			{
				// Quality is rounded with Convert.ToInt32, which rounds halves to even. With
				// intMapQuality 3, a rank of 2.5 becomes 2 and is skipped, while 3.5 becomes 4 and
				// is kept. Skipped rows leave the last-row values untouched, so the next kept row
				// of that id joins the last kept one.
				if (Convert.ToInt32(arrayData[index, 2]) >= collMapStr.intMapQuality)
				{
					if (arrayData[index, 1] == lastLine)
					{
						// Only the current end is tested against the draw distance, so the
						// previous end may lie beyond it. The distance also feeds INTEGER_TAN,
						// whose result goes to DRAW_LINE_POINTS.
						distance = this.clsMUF_CALCS.CALCULATE_QRB(dblMidLat, dblMidLong, arrayData[index, 3], arrayData[index, 4]);
						if (distance <= (double)collMapStr.intDrawDistance + (double)distanceAdder)
						{
							iqq = this.clsNUMBER_THINGS.INTEGER_TAN(distance);
							points = this.clsLINES_CIRCLES_AND_SQUARES.DRAW_LINE_POINTS(arrayData[index, 3], arrayData[index, 4], lastLat, lastLon, picwidth, picheight, collMapStr.intZoomLevel, dblMidLong, dblMidLat, iqq);
							graphics.DrawCurve(pen, points, 0.4f);
						}
					}
					// Updated for every kept row, even when nothing was drawn, so a row past the
					// draw distance still starts the next segment.
					lastLon = arrayData[index, 4];
					lastLat = arrayData[index, 3];
					lastLine = arrayData[index, 1];
				}
				checked
				{
					index++;
				}
			}
			graphics.Dispose();
			points = null;
			this.clsMM.FlushMemory(0);
		}
		catch (Exception e)
		{
			this.clsERR.ERR_HND("READ_MAP_DETAIL.READ_INTO_MAP_DETAIL_ARRAY_DATA(" + e.ToString() + ")");
		}
	}

	public ArrayList CREATE_MAP_DETAIL_ARRAY_DATA(string filename, ref double[,] arrayData, double dblMidLat, double dblMidLong, clsMapping.MUF_MAPPING collMapStr, int distanceAdder)
	{
		try
		{
			int index = 0;
			double lastLine = 0.0;
			double lastLat = 0.0;
			double lastLon = 0.0;
			Color color = Color.Black;
			ArrayList arrayList = new ArrayList();
			string text = "";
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
				color = ColorTranslator.FromHtml(collMapStr.lblMappingLineCoast);
			}
			else if (filename == "99")
			{
				color = ColorTranslator.FromHtml(collMapStr.lblMappingLineCoast);
			}
			int upperBound = arrayData.GetUpperBound(0);
			index = 0;
			while (index <= upperBound)
			{
				if (Convert.ToInt32(arrayData[index, 2]) >= collMapStr.intMapQuality)
				{
					// Because of the && the distance is only computed when the line id matches the
					// previous kept row.
					if (arrayData[index, 1] == lastLine && this.clsMUF_CALCS.CALCULATE_QRB(dblMidLat, dblMidLong, arrayData[index, 3], arrayData[index, 4]) <= (double)collMapStr.intDrawDistance + (double)distanceAdder)
					{
						// The midpoint comes back as a locator string and is converted to latitude
						// and longitude by two further calls before being stored as pair 2.
						text = this.clsMUF_CALCS.CALCULATE_MIDLOCATOR(arrayData[index, 3], arrayData[index, 4], lastLat, lastLon);
						arrayList.Add(new LINE_DATA_POINTS(arrayData[index, 3], arrayData[index, 4], this.clsMUF_CALCS.CALCULATE_LATITUDE(text), this.clsMUF_CALCS.CALCULATE_LONGITUDE(text), lastLat, lastLon, color));
					}
					lastLon = arrayData[index, 4];
					lastLat = arrayData[index, 3];
					lastLine = arrayData[index, 1];
				}
				checked
				{
					index++;
				}
			}
			this.clsMM.FlushMemory(0);
			return arrayList;
		}
		catch (Exception e)
		{
			this.clsERR.ERR_HND("READ_MAP_DETAIL.READ_INTO_MAP_DETAIL_ARRAY_DATA(" + e.ToString() + ")");
			// On failure the error is logged and null is returned instead of a list.
			return null;
		}
	}
}
