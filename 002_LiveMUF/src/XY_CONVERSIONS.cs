/*
 * Converts between latitude/longitude and flat map coordinates around a centre point. The LATLON_*
 * methods share one calculation. They get the great-circle angle and bearing from the centre by
 * spherical trigonometry, scale the angle by dMult, and lay the result out from the bearing. They
 * differ only in returning floats, writing through ref, or producing zoomed PointFs.
 * XY_CONVERT_TO_LATLON runs the other way: it turns a pixel into bearing and distance and calls
 * NEW_LAT_LON_POS to step from the centre.
 */
using System;
using System.Drawing;

namespace Live_MUF;

public class XY_CONVERSIONS
{
	public const double two_pi = Math.PI * 2.0;

	public const double dMult = 292.13272190183665;

	private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();

	public double[] XY_CONVERT_TO_LATLON(float x, float y, double dblMidLat, double dblMidLong, int picwidth, int picheight, float zoomlevel)
	{
		try
		{
			// The centre does not project to (0, 0), so its pixel is found first and the input is
			// measured from it.
			float[] centre = this.LATLON_CONVERT_TO_XY(dblMidLat, dblMidLong, dblMidLat, dblMidLong);
			float centreX = Convert.ToSingle((double)centre[1] * (double)zoomlevel + (double)(float)picwidth / 2.0);
			float centreY = Convert.ToSingle((double)centre[0] * (double)zoomlevel + (double)(float)picheight / 2.0);
			// At zoomlevel 1 this is 14.1 × 1.545 = 21.7845 per pixel, and at zoomlevel 2 half
			// that.
			double scale = 14.1 / Convert.ToDouble(zoomlevel) * 1.545;
			if (x + centreX != 0f && y + centreY != 0f)
			{
				x = Convert.ToSingle((double)x * scale - (double)centreX * scale);
				y = Convert.ToSingle((double)y * scale - (double)centreY * scale);
				// For a point straight left of the centre, x + distance would be 0 and y/(x +
				// distance) would be 0/0; the nudge keeps the angle defined.
				if (y == 0f)
				{
					y = Convert.ToSingle(1E-07);
				}
				double distance = Math.Sqrt((double)(x * x + y * y));
				// Traced: x 10, y 0 gives bearing about 90; x -10, y 0 gives about 270; x 0, y 10
				// gives 180. Distances of 20001 or more, or a zero sum in the test above, return
				// null.
				double angle = 114.59155902616465 * -Math.Atan(y / (x + distance));
				double bearing = 90.0 - angle;
				if (bearing < 0.0)
				{
					bearing += 360.0;
				}
				if (distance < 20001.0)
				{
					return this.NEW_LAT_LON_POS(dblMidLat, dblMidLong, bearing, distance);
				}
			}
			return null;
		}
		catch (Exception e)
		{
			ERROR_THINGS obj = new ERROR_THINGS();
			obj.ERR_HND("XY_CONVERSIONS.XY_CONVERT_TO_LATLON(" + e.ToString() + ")");
			return null;
		}
	}

	public float[] LATLON_CONVERT_TO_XY(double lat, double lng, double mlat, double mlong)
	{
		try
		{
			double deltaLong = mlong - lng;
			// Clamping stops rounding from pushing Math.Acos to NaN; all four inputs are used as
			// radians.
			double cosAngle = Math.Min(Math.Max(Math.Sin(mlat) * Math.Sin(lat) + Math.Cos(mlat) * Math.Cos(lat) * Math.Cos(deltaLong), -1.0), 1.0);
			double angle = Math.Acos(cosAngle);
			// A zero angle would make Math.Sin(angle) 0 in the bearing division below.
			if (angle == 0.0)
			{
				angle = 1E-08;
			}
			double distance = angle * dMult;
			double cosBearing = Math.Min(Math.Max((Math.Sin(lat) - Math.Sin(mlat) * cosAngle) / (Math.Cos(mlat) * Math.Sin(angle)), -1.0), 1.0);
			double bearing = Math.Acos(cosBearing);
			if (Math.Sin(deltaLong) < 0.0)
			{
				bearing = Math.PI * 2.0 - bearing;
			}
			// The centre itself gives angle 1E-08, cosBearing 0 and bearing π/2, so it lands at
			// about (-mlong, -mlat) rather than (0, 0). Callers read element 1 as x and element 0
			// as y.
			return new float[2]
			{
				-Convert.ToSingle(mlong + distance * cosBearing),
				-Convert.ToSingle(mlat + distance * Math.Sin(bearing))
			};
		}
		catch (Exception e)
		{
			ERROR_THINGS obj = new ERROR_THINGS();
			obj.ERR_HND("XY_CONVERSIONS.LATLON_CONVERT_TO_XY(" + e.ToString() + ")");
			return null;
		}
	}

	public void LATLON_TO_XY(ref double lat, ref double lng, double mlat, double mlong)
	{
		try
		{
			double deltaLong = mlong - lng;
			double cosAngle = Math.Min(Math.Max(Math.Sin(mlat) * Math.Sin(lat) + Math.Cos(mlat) * Math.Cos(lat) * Math.Cos(deltaLong), -1.0), 1.0);
			double angle = Math.Acos(cosAngle);
			if (angle == 0.0)
			{
				angle = 1E-08;
			}
			double distance = angle * dMult;
			double cosBearing = Math.Min(Math.Max((Math.Sin(lat) - Math.Sin(mlat) * cosAngle) / (Math.Cos(mlat) * Math.Sin(angle)), -1.0), 1.0);
			double bearing = Math.Acos(cosBearing);
			if (Math.Sin(deltaLong) < 0.0)
			{
				bearing = Math.PI * 2.0 - bearing;
			}
			// Same values as LATLON_CONVERT_TO_XY kept as doubles: lat receives element 0 and lng
			// element 1.
			lat = -(mlong + distance * cosBearing);
			lng = -(mlat + distance * Math.Sin(bearing));
		}
		catch (Exception e)
		{
			ERROR_THINGS obj = new ERROR_THINGS();
			obj.ERR_HND("XY_CONVERSIONS.LATLON_TO_XY(" + e.ToString() + ")");
		}
	}

	public PointF LATLON_CONVERT_TO_XY_PT(double lat, double lng, double mlat, double mlong, float zoomlevel, int picwidth, int picheight)
	{
		try
		{
			double deltaLong = mlong - lng;
			double cosAngle = Math.Min(Math.Max(Math.Sin(mlat) * Math.Sin(lat) + Math.Cos(mlat) * Math.Cos(lat) * Math.Cos(deltaLong), -1.0), 1.0);
			double angle = Math.Acos(cosAngle);
			if (angle == 0.0)
			{
				angle = 1E-08;
			}
			double distance = angle * dMult;
			double cosBearing = Math.Min(Math.Max((Math.Sin(lat) - Math.Sin(mlat) * cosAngle) / (Math.Cos(mlat) * Math.Sin(angle)), -1.0), 1.0);
			double bearing = Math.Acos(cosBearing);
			if (Math.Sin(deltaLong) < 0.0)
			{
				bearing = Math.PI * 2.0 - bearing;
			}
			// X is built from the element-1 value and Y from the element-0 value. On failure (1,
			// 1) is returned, and callers such as the polygon fill use it as a real point.
			return new PointF(Convert.ToSingle((0.0 - (mlat + distance * Math.Sin(bearing))) * (double)zoomlevel + (double)(float)picheight / 2.0), Convert.ToSingle((0.0 - (mlong + distance * cosBearing)) * (double)zoomlevel + (double)(float)picwidth / 2.0));
		}
		catch (Exception e)
		{
			ERROR_THINGS obj = new ERROR_THINGS();
			obj.ERR_HND("XY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(" + e.ToString() + ")");
			return new PointF(1f, 1f);
		}
	}

	public PointF[] LATLON_CONVERT_TO_XY_PT(double[,] latlng, double mlat, double mlong, float zoomlevel, int picwidth, int picheight)
	{
		try
		{
			double bearing = 0.0;
			double cosBearing = 0.0;
			double cosAngle = 0.0;
			double angle = 0.0;
			double deltaLong = 0.0;
			double distance = 0.0;
			// Column 0 is latitude and column 1 longitude. An empty input, or a failure, returns
			// an empty array rather than null.
			PointF[] array = new PointF[latlng.GetUpperBound(0) + 1];
			int lowerBound = latlng.GetLowerBound(0);
			int upperBound = latlng.GetUpperBound(0);
			for (int i = lowerBound; i <= upperBound; i = checked(i + 1))
			{
				deltaLong = mlong - latlng[i, 1];
				cosAngle = Math.Min(Math.Max(Math.Sin(mlat) * Math.Sin(latlng[i, 0]) + Math.Cos(mlat) * Math.Cos(latlng[i, 0]) * Math.Cos(deltaLong), -1.0), 1.0);
				angle = Math.Acos(cosAngle);
				if (angle == 0.0)
				{
					angle = 1E-08;
				}
				distance = angle * dMult;
				cosBearing = Math.Min(Math.Max((Math.Sin(latlng[i, 0]) - Math.Sin(mlat) * cosAngle) / (Math.Cos(mlat) * Math.Sin(angle)), -1.0), 1.0);
				bearing = Math.Acos(cosBearing);
				if (Math.Sin(deltaLong) < 0.0)
				{
					bearing = Math.PI * 2.0 - bearing;
				}
				array[i] = new PointF(Convert.ToSingle((0.0 - (mlat + distance * Math.Sin(bearing))) * (double)zoomlevel + (double)(float)picheight / 2.0), Convert.ToSingle((0.0 - (mlong + distance * cosBearing)) * (double)zoomlevel + (double)(float)picwidth / 2.0));
			}
			return array;
		}
		catch (Exception e)
		{
			ERROR_THINGS obj = new ERROR_THINGS();
			obj.ERR_HND("XY_CONVERSIONS.LATLON_CONVERT_TO_XY_PT(" + e.ToString() + ")");
			return new PointF[0];
		}
	}

	public double[] NEW_LAT_LON_POS(double Lat1, double Lon1, double bearing, double dist)
	{
		try
		{
			double[] array = new double[2];
			double bearingRad = bearing / (180.0 / Math.PI);
			double angle = dist / 1.852 * Math.PI / 10800.0;
			double sinLat = Math.Sin(Lat1) * Math.Cos(angle) + Math.Cos(Lat1) * Math.Sin(angle) * Math.Cos(bearingRad);
			// Rounding can push the sine just past ±1, where Math.Asin would return NaN.
			if (Math.Abs(sinLat) > 1.0)
			{
				if (sinLat > 1.0)
				{
					sinLat = 1.0;
				}
				if (sinLat < -1.0)
				{
					sinLat = -1.0;
				}
			}
			array[0] = Math.Asin(sinLat);
			double y = Math.Sin(bearingRad) * Math.Sin(angle) * Math.Cos(Lat1);
			double x = Math.Cos(angle) - Math.Sin(Lat1) * Math.Sin(array[0]);
			double deltaLong = -Math.Atan2(y, x);
			double lon = Lon1 - deltaLong + Math.PI;
			// Wraps into -π to π: 3.5 gives lon 6.6416 and result 3.5 - 2π = -2.7832, while -3.5
			// gives 2.7832.
			array[1] = ((lon >= 0.0) ? (lon - Math.PI * 2.0 * Math.Floor(lon / (Math.PI * 2.0)) - Math.PI) : (lon + Math.PI * 2.0 * (Math.Floor(0.0 - lon / (Math.PI * 2.0)) + 1.0) - Math.PI));
			return array;
		}
		catch (Exception e)
		{
			ERROR_THINGS obj = new ERROR_THINGS();
			obj.ERR_HND("XY_CONVERSIONS.NEW_LAT_POS(" + e.ToString() + ")");
			return null;
		}
	}

	/// <summary>
	/// Same destination calculation as NEW_LAT_LON_POS with the bearing in degrees; on failure
	/// newLat and newLon keep their earlier values.
	/// </summary>
	public void LAT_LON_FROM_QRB_QTF(double Lat1, double Lon1, double bearing, double dist, ref double newLat, ref double newLon)
	{
		try
		{
			double bearingRad = bearing / (180.0 / Math.PI);
			double angle = dist / 1.852 * Math.PI / 10800.0;
			double sinLat = Math.Sin(Lat1) * Math.Cos(angle) + Math.Cos(Lat1) * Math.Sin(angle) * Math.Cos(bearingRad);
			if (Math.Abs(sinLat) > 1.0)
			{
				if (sinLat > 1.0)
				{
					sinLat = 1.0;
				}
				if (sinLat < -1.0)
				{
					sinLat = -1.0;
				}
			}
			newLat = Math.Asin(sinLat);
			double y = Math.Sin(bearingRad) * Math.Sin(angle) * Math.Cos(Lat1);
			double x = Math.Cos(angle) - Math.Sin(Lat1) * Math.Sin(newLat);
			double deltaLong = -Math.Atan2(y, x);
			double lon = Lon1 - deltaLong + Math.PI;
			newLon = ((lon >= 0.0) ? (lon - Math.PI * 2.0 * Math.Floor(lon / (Math.PI * 2.0)) - Math.PI) : (lon + Math.PI * 2.0 * (Math.Floor(0.0 - lon / (Math.PI * 2.0)) + 1.0) - Math.PI));
		}
		catch (Exception e)
		{
			ERROR_THINGS obj = new ERROR_THINGS();
			obj.ERR_HND("XY_CONVERSIONS.LAT_LON_FROM_QRB_QTF(" + e.ToString() + ")");
		}
	}
}
