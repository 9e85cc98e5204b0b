/*
 * Geodesy and radio-path helpers: the code turns grid locators into latitude and longitude and
 * back, and computes ellipsoid distances and bearings, great-circle midpoints and reflected
 * points, elevation angles toward a layer at a given height, frequency figures built on that
 * geometry, national grid references, and decimal-year dates. Latitude and longitude pass between
 * the methods in radians, while distances come out in kilometres and bearings in degrees. Locator
 * text goes through CHECK_LOCATOR_SYNTAX before CALCULATE_LATITUDE and CALCULATE_LONGITUDE read it
 * by fixed character positions, and CALCULATE_LOCATOR encodes radians back into text. Every method
 * wraps its body in try/catch and returns a fallback value (0, -1, an empty string, null, zeros or
 * unchanged ref arguments) instead of throwing, and most catches report through the one shared
 * ERROR_THINGS instance.
 */
using System;
using System.Linq;
using System.Text;

namespace Live_MUF
{
    /// <summary>
    /// Apart from the clsERR logger, instances hold no state, so results depend only on the
    /// arguments and the methods can be called in any order.
    /// </summary>
    public class clsLiveMufCalcs
    {
        /// <summary>
        /// Holder for a date split into parts. dYear is a double so that years DateTime cannot
        /// hold, such as negative years or years above 9999, can still be carried.
        /// DATE_TO_DATE_STRUCTURE and DATETEXT_TO_DATE_STRUCTURE fill it through ref.
        /// </summary>
        public struct date_parts
        {
            public double dYear;
            public int dMonth;
            public int dDay;
            public int dHour;
            public int dMinute;
            public int dSecond;
            public int dMillisecond;
        }

        /// <summary>
        /// Equals WGS84_a / 1000 in kilometres. The elevation, critical-frequency and MUF formulas
        /// and the distance estimate in CALCULATE_QTF_FAST all use it, so changing it moves every
        /// result from those methods.
        /// </summary>
        public const double dblEarthRadius = 6378.137;
        public const double Re = 6371.2;
        /// <summary>
        /// CALCULATE_QTF_FAST puts this value in place of a distance that comes out exactly zero.
        /// The destination methods compare an ellipsoid distance against half of it to decide which
        /// way to measure the longitude gap.
        /// </summary>
        public const double dblMaxQrb = 20037.508342789242;
        /// <summary>
        /// Locator cell sizes in degrees, from coarsest to finest. The widths go 20, 2, 1/12,
        /// 1/120, 1/2880 and 1/28800, so the levels divide by 10, 24, 10, 24 and 10 in turn. Each
        /// *_HEIGHT is exactly half of the matching *_WIDTH, which lets the longitude code add
        /// *_HEIGHT values to step half a cell in.
        /// </summary>
        private const double FIELD_WIDTH = 20.0;
        private const double FIELD_HEIGHT = 10.0;
        private const double SQUARE_WIDTH = 2.0;
        private const double SQUARE_HEIGHT = 1.0;
        private const double SUB_WIDTH = 0.083333333333333329;
        private const double SUB_HEIGHT = 0.041666666666666664;
        private const double DECI_WIDTH = 0.0083333333333333332;
        private const double DECI_HEIGHT = 0.0041666666666666666;
        private const double CENTI_WIDTH = 0.00034722222222222224;
        private const double CENTI_HEIGHT = 0.00017361111111111112;
        private const double MILLI_WIDTH = 0.000034722222222222222;
        private const double MILLI_HEIGHT = 0.000017361111111111112;

        /// <summary>
        /// WGS84_a and WGS84_b are semi-axes in metres. WGS84_e enters the formulas as a squared
        /// eccentricity, multiplied by sin² under a square root. fx and FLAT hold the same value as
        /// the literal used in the distance iteration.
        /// </summary>
        public const double WGS84_a = 6378137.0;
        public const double WGS84_b = 6356752.3142;
        public const double WGS84_e = 0.006694380379284580;
        public const double fx = 0.0033528106647474805;

        private const double FLAT = 0.0033528106647474805;

        private const double Pi2 = 2 * Math.PI;
        private const double halfpi = Math.PI / 2.0;
        public const double r2d = (180.0 / Math.PI);
        public const double d2r = (Math.PI / 180.0);
        public const double DEGREES_TO_RADIANS = d2r;
        /// <summary>
        /// CALCULATE_LOCATOR takes the letter at the cell index, so cell 0 maps to 'A' and cell 23
        /// to 'X'.
        /// </summary>
        private const string strAlphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>
        /// Shared logger. Most catch blocks hand it a text naming the method and its inputs.
        /// </summary>
        private ERROR_THINGS clsERR = new ERROR_THINGS();

        /// <summary>
        /// Upper-cases and trims a locator and pads it to twelve characters with a filler. It then
        /// tests the padded text against the letter/digit layout and returns the input at its own
        /// length, but never shorter than six characters. Invalid or short text returns "", which
        /// the *_FROM_LOCS methods read as no locator.
        /// </summary>
        public string CHECK_LOCATOR_SYNTAX(string qra_loc)
        {
            try
            {
                // Only the part of the filler beyond the input's length is appended, so the
                // caller's characters are kept and a four-character square gains a fixed pair of
                // subsquare letters.
                const string extended_loc = "MM45MM45MM45";

                qra_loc = qra_loc.Trim().ToUpper();

                // Fewer than four characters cannot name a square, so such input is rejected
                // before padding.
                if (qra_loc.Length < 4)
                    return "";

                // Example: "jo01" becomes "JO01" and is padded to "JO01MM45MM45". Input longer
                // than twelve characters makes Substring throw, which ends in the catch and
                // returns "".
                string full_loc = qra_loc + extended_loc.Substring(qra_loc.Length);

                // The pattern expects two letters A–R and two digits, then A–X letter pairs
                // alternating with digit pairs. The + quantifiers and the missing end anchor mean
                // it checks the overall layout rather than exact lengths.
                if (System.Text.RegularExpressions.Regex.IsMatch(full_loc, @"\b[A-R]+[A-R]+\d+\d+[A-X]+[A-X]+\d+\d+[A-X]+[A-X]+\d+\d"))
                {
                    // A four- or five-character input comes back as six characters with filler
                    // letters: "JO01" gives "JO01MM" and "JO01A" gives "JO01AM". Longer inputs
                    // come back at their own length.
                    if (qra_loc.Length < 6)
                        return full_loc.Substring(0, 6);
                    else
                        return full_loc.Substring(0, qra_loc.Length);
                }
                else
                    return "";
            }
            catch
            {
                clsERR.ERR_HND("lmc.CHECK_LOCATOR_SYNTAX(" + qra_loc + ")");
                return "";
            }
        }

        /// <summary>
        /// Returns the latitude in radians of a locator read by fixed positions: indices 1, 3, 5,
        /// 7, 9 and 11 carry the latitude. No validation happens here, so input is expected to have
        /// passed CHECK_LOCATOR_SYNTAX. An empty string gives 0, and null ends in the catch, which
        /// also returns 0.
        /// </summary>
        public double CALCULATE_LATITUDE(string qra_loc)
        {
            try
            {
                double lat = 0.0d;

                // This is the index of the last character, and it picks the deepest level present.
                // Odd lengths fall to the level below, so five characters (last index 4) use the
                // square branch.
                int strLen = qra_loc.Length - 1;

                if (strLen >= 11)
                {
                    // Each level adds its cell height times the character's offset from 'A' or
                    // '0'. The deepest level then adds half of its own height and half of every
                    // finer height, which places the result inside the cell. In this
                    // twelve-character branch only half a milli cell is added.
                    lat = -90
                        + FIELD_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(1, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + 1 * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(3, 1)) - STRING_THINGS.STR_TO_ASC("0"))
                        + SUB_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(5, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + DECI_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(7, 1)) - STRING_THINGS.STR_TO_ASC("0"))
                        + CENTI_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(9, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + MILLI_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(11, 1)) - STRING_THINGS.STR_TO_ASC("0")) + 0.5 * MILLI_HEIGHT;
                }
                else if (strLen >= 9)
                {
                    lat = -90
                        + FIELD_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(1, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + 1 * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(3, 1)) - STRING_THINGS.STR_TO_ASC("0"))
                        + SUB_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(5, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + DECI_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(7, 1)) - STRING_THINGS.STR_TO_ASC("0"))
                        + CENTI_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(9, 1)) - STRING_THINGS.STR_TO_ASC("A")) + 0.5 * CENTI_HEIGHT + 0.5 * MILLI_HEIGHT;
                }
                else if (strLen >= 7)
                {
                    lat = -90
                        + FIELD_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(1, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + 1 * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(3, 1)) - STRING_THINGS.STR_TO_ASC("0"))
                        + SUB_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(5, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + DECI_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(7, 1)) - STRING_THINGS.STR_TO_ASC("0")) + 0.5 * DECI_HEIGHT + 0.5 * CENTI_HEIGHT + 0.5 * MILLI_HEIGHT;
                }
                else if (strLen >= 5)
                {
                    lat = -90
                        + FIELD_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(1, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + 1 * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(3, 1)) - STRING_THINGS.STR_TO_ASC("0"))
                        + SUB_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(5, 1)) - STRING_THINGS.STR_TO_ASC("A")) + 0.5 * SUB_HEIGHT + 0.5 * DECI_HEIGHT + 0.5 * CENTI_HEIGHT + 0.5 * MILLI_HEIGHT;
                }
                else if (strLen >= 3)
                {
                    // Example "JO01", taking 'O' as 14 places after 'A': -90 + 14×10 + 1×1 + 0.5
                    // gives 51.5. The halves of the SUB to MILLI heights add about 0.023, so the
                    // result is about 51.523 degrees before conversion.
                    lat = -90
                        + FIELD_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(1, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + 1 * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(3, 1)) - STRING_THINGS.STR_TO_ASC("0")) + 0.5 + 0.5 * SUB_HEIGHT + 0.5 * DECI_HEIGHT + 0.5 * CENTI_HEIGHT + 0.5 * MILLI_HEIGHT;
                }
                else if (strLen >= 1)
                {
                    // For two or three characters only the field letter counts, plus half a field
                    // (5), half a square and the smaller half-cells.
                    lat = -90
                        + FIELD_HEIGHT * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(1, 1)) - STRING_THINGS.STR_TO_ASC("A")) + 5 + 0.5 + 0.5 * SUB_HEIGHT + 0.5 * DECI_HEIGHT + 0.5 * CENTI_HEIGHT + 0.5 * MILLI_HEIGHT;
                }

                // The value is built in degrees and converted once here, because CALCULATE_QRB and
                // the other geometry methods take radians.
                return lat * d2r;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.CALCULATE_LATITUDE(" + qra_loc + ": " + ex.ToString() + ")");
                return 0f;
            }
        }

        /// <summary>
        /// Longitude counterpart of CALCULATE_LATITUDE. It reads indices 0, 2, 4, 6, 8 and 10, uses
        /// squares two degrees wide and returns radians. An empty string gives 0.
        /// </summary>
        public double CALCULATE_LONGITUDE(string qra_loc)
        {
            try
            {
                double lon = 0f;

                int strLen = qra_loc.Length - 1;

                // The thresholds are one lower than in CALCULATE_LATITUDE because each longitude
                // character sits one position earlier. A twelve-character locator has last index
                // 11 and takes this first branch.
                if (strLen >= 10)
                {
                    // The centring terms use the *_HEIGHT constants, and each of those is half the
                    // matching *_WIDTH, so this adds half a milli cell width.
                    lon = -180
                        + FIELD_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(0, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + 2 * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(2, 1)) - STRING_THINGS.STR_TO_ASC("0"))
                        + SUB_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(4, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + DECI_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(6, 1)) - STRING_THINGS.STR_TO_ASC("0"))
                        + CENTI_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(8, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + MILLI_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(10, 1)) - STRING_THINGS.STR_TO_ASC("0")) + MILLI_HEIGHT;
                }
                else if (strLen >= 8)
                {
                    lon = -180
                        + FIELD_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(0, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + 2 * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(2, 1)) - STRING_THINGS.STR_TO_ASC("0"))
                        + SUB_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(4, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + DECI_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(6, 1)) - STRING_THINGS.STR_TO_ASC("0"))
                        + CENTI_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(8, 1)) - STRING_THINGS.STR_TO_ASC("A")) + CENTI_HEIGHT + MILLI_HEIGHT;
                }
                else if (strLen >= 6)
                {
                    lon = -180
                        + FIELD_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(0, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + 2 * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(2, 1)) - STRING_THINGS.STR_TO_ASC("0"))
                        + SUB_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(4, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + DECI_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(6, 1)) - STRING_THINGS.STR_TO_ASC("0")) + DECI_HEIGHT + CENTI_HEIGHT + MILLI_HEIGHT;
                }
                else if (strLen >= 4)
                {
                    lon = -180
                        + FIELD_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(0, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + 2 * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(2, 1)) - STRING_THINGS.STR_TO_ASC("0"))
                        + SUB_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(4, 1)) - STRING_THINGS.STR_TO_ASC("A")) + SUB_HEIGHT + DECI_HEIGHT + CENTI_HEIGHT + MILLI_HEIGHT;
                }
                else if (strLen >= 2)
                {
                    // Example "JO01" (last index 3): -180 + 9×20 + 0×2 gives 0. Adding
                    // SQUARE_HEIGHT (1) plus the finer half-widths of about 0.046 gives about
                    // 1.046 degrees.
                    lon = -180
                        + FIELD_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(0, 1)) - STRING_THINGS.STR_TO_ASC("A"))
                        + 2 * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(2, 1)) - STRING_THINGS.STR_TO_ASC("0")) + SQUARE_HEIGHT + SUB_HEIGHT + DECI_HEIGHT + CENTI_HEIGHT + MILLI_HEIGHT;
                }
                else if (strLen >= 0)
                {
                    // For a single character only the field letter counts, plus FIELD_HEIGHT (10,
                    // half a field width) and the finer half-widths.
                    lon = -180 + FIELD_WIDTH * (STRING_THINGS.STR_TO_ASC(qra_loc.Substring(0, 1)) - STRING_THINGS.STR_TO_ASC("A")) + FIELD_HEIGHT + SQUARE_HEIGHT + SUB_HEIGHT + DECI_HEIGHT + CENTI_HEIGHT + MILLI_HEIGHT;
                }

                return lon * d2r;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.CALCULATE_LONGITUDE(" + qra_loc + ": " + ex.ToString() + ")");
                return 0f;
            }
        }

        /// <summary>
        /// Formats the magnitude of an angle as degrees, minutes and seconds; the sign is dropped.
        /// The seconds format forces no integer digit, so half a second prints as ".5000" and zero
        /// seconds as ".0000".
        /// </summary>
        private string DEGREES_TEXT(double DecimalDegrees)
        {
            try
            {
                double workDegrees = Math.Abs(DecimalDegrees);
                string DegreeSymbol = Convert.ToChar(186).ToString();
                string MinutesSymbol = "’";
                string SecondsSymbol = "\"";
                string dPart = Math.Truncate(workDegrees).ToString() + DegreeSymbol;
                // mins carries the fractional degrees as minutes. secs is the fractional part of
                // that, still in minutes, which is why it is multiplied by 60 when printed.
                double mins = ((workDegrees - Math.Truncate(workDegrees)) * 60);
                double secs = mins - Math.Truncate(mins);
                string mPart = Math.Truncate(mins).ToString() + MinutesSymbol;
                string sPart = string.Format("{0:##.0000}", secs * 60) + SecondsSymbol;
                return (dPart + " " + mPart + " " + sPart);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.DEGREES_TEXT(" + ex.ToString() + ")");
                return "";
            }
        }

        /// <summary>
        /// Same split as DEGREES_TEXT, but with caller-chosen symbols, spacer and seconds
        /// precision, an optional sign, and a guard against seconds rounding up to 60. Example:
        /// 12.5 with defaults and symbols "d", "m", "s" gives "12d 30m 0.00s".
        /// </summary>
        public string DEGREES_HOURS(double DecimalDegrees, string DegreeSymbol, string MinutesSymbol, string SecondsSymbol, string spacer = " ", bool incSign = false, bool fixSec60 = true, int SecDec = 2)
        {
            try
            {
                double workDegrees = Math.Abs(DecimalDegrees);
                string returnV = "";
                string dPart = Math.Truncate(workDegrees).ToString() + DegreeSymbol;
                double dmins = ((workDegrees - Math.Truncate(workDegrees)) * 60.0);
                double secs = dmins - Math.Truncate(dmins);
                string mPart = Math.Truncate(dmins).ToString() + MinutesSymbol;
                // For SecDec 2 the format becomes "#0.00". The 0 before the point keeps one
                // integer digit, so a quarter second prints as "0.25".
                string sPart = string.Format("{0:#0." + "".PadRight(SecDec, Convert.ToChar("0")) + "}", secs * 60) + SecondsSymbol;
                if (fixSec60)
                {
                    // When the raw seconds are below 60 but would print as 60 at this precision,
                    // the text becomes 59 followed by SecDec nines. Example: 59.9996 with SecDec 2
                    // prints "59.99". Minutes are not carried, so the printed value stays just
                    // under the next minute.
                    if (Math.Round((secs * 60), SecDec) == 60 && ((secs * 60) < 60))
                        sPart = "59.".PadRight(SecDec + 3, Convert.ToChar("9")) + SecondsSymbol;
                }
                returnV = dPart + spacer + mPart + spacer + sPart;
                // The sign comes from the original argument, because every part above uses its
                // magnitude. Zero gets "+".
                if (incSign)
                {
                    if (DecimalDegrees < 0.0d)
                        returnV = "-" + returnV;
                    else
                        returnV = "+" + returnV;
                }

                return returnV;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.DEGREES_HOURS(" + ex.ToString() + ")");
                return "";
            }
        }

        /// <summary>
        /// Combines hours or degrees, minutes, seconds and a count in ss divided by 36000, so each
        /// ss unit is a tenth of a second. Example: 1, 30, 0, 5 gives 1.5 + 5/36000 ≈ 1.500139.
        /// positive = false negates the whole sum, so the parts are expected unsigned.
        /// </summary>
        public double HOURS_DEGREES(double h, double m, double s, double ss, bool positive)
        {
            try
            {
                if (positive)
                    return h + m / 60 + s / 3600 + ss / 36000;
                else
                    return -(h + m / 60 + s / 3600 + ss / 36000);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.HOURS_DEGREES(" + ex.ToString() + ")");
                return 0;
            }
        }

        public double RADIAN_DEGREES(double value)
        {
            try
            {
                return value * r2d;
            }
            catch
            {
                return 0d;
            }
        }

        public double DEGREES_RADIAN(double value)
        {
            try
            {
                return value * d2r;
            }
            catch
            {
                return 0d;
            }
        }

        /// <summary>
        /// Angle in radians between the directions from a middle point to each end.
        /// CALCULATE_QTF_FAST gives both bearings in degrees, ANGULAR_DIFFERENCE folds their gap
        /// into 0–180, and the result is converted. Example: bearings 350 and 10 give 20 degrees,
        /// about 0.349 rad.
        /// </summary>
        public double CALCULATE_ANGLE(double Lat0, double Lon0, double Lat1, double Lon1, double latMid, double lonMid)
        {
            try
            {
                double qtf0 = 0f;
                double qtf1 = 0f;

                qtf0 = CALCULATE_QTF_FAST(latMid, lonMid, Lat0, Lon0);
                qtf1 = CALCULATE_QTF_FAST(latMid, lonMid, Lat1, Lon1);

                return ANGULAR_DIFFERENCE(qtf0, qtf1) * d2r;
            }
            catch
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Smallest gap between two bearings in degrees, from 0 to 180, for inputs in 0–360.
        /// Example: 10 and 350 first give 340, which is above 180, so 20 is returned.
        /// </summary>
        public double ANGULAR_DIFFERENCE(double angle1, double angle2)
        {
            try
            {
                if (angle1 > angle2)
                    angle1 = angle1 - angle2;
                else
                    angle1 = angle2 - angle1;

                if (angle1 > 180f)
                    return 360.0 - angle1;
                else
                    return angle1;
            }
            catch
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Distance in km between two locators. Both are normalised and checked, turned into
        /// radians and passed to CALCULATE_QRB. If either fails the check the result stays 0, the
        /// same value two identical locators give.
        /// </summary>
        public double CALCULATE_QRB_FROM_LOCS(string Loc1, string Loc2)
        {
            double dblRet = 0f;

            try
            {
                Loc1 = CHECK_LOCATOR_SYNTAX(Loc1);
                Loc2 = CHECK_LOCATOR_SYNTAX(Loc2);

                // CHECK_LOCATOR_SYNTAX returns either "" or at least six characters, so this test
                // only separates valid locators from invalid ones.
                if ((Loc1.Length > 3) && (Loc2.Length > 3))
                {
                    dblRet = CALCULATE_QRB(CALCULATE_LATITUDE(Loc1), CALCULATE_LONGITUDE(Loc1), CALCULATE_LATITUDE(Loc2), CALCULATE_LONGITUDE(Loc2));
                }

                return dblRet;
            }
            catch
            {
                clsERR.ERR_HND("lmc.CALCULATE_QRB_FROM_LOCS(" + Loc1 + ", " + Loc2 + ")");
                return dblRet;
            }
        }

        public double CALCULATE_QTF_FROM_LOCS(string Loc1, string Loc2)
        {
            // -1 marks an invalid locator. CALCULATE_QTF_FAST only returns values from 0 up to
            // 360, so the marker cannot be mistaken for a bearing.
            double dblRet = -1f;

            try
            {
                Loc1 = CHECK_LOCATOR_SYNTAX(Loc1);
                Loc2 = CHECK_LOCATOR_SYNTAX(Loc2);

                if ((Loc1.Length > 3) && (Loc2.Length > 3))
                {
                    dblRet = CALCULATE_QTF_FAST(CALCULATE_LATITUDE(Loc1), CALCULATE_LONGITUDE(Loc1), CALCULATE_LATITUDE(Loc2), CALCULATE_LONGITUDE(Loc2));
                }

                return dblRet;
            }
            catch
            {
                clsERR.ERR_HND("lmc.CALCULATE_QTF_FROM_LOCS(" + Loc1 + ", " + Loc2 + ")");
                return dblRet;
            }
        }

        /// <summary>
        /// Initial bearing in degrees, from 0 up to but not including 360, from point 0 to point 1,
        /// with both points given in radians. Latitudes are first rescaled through their tangent,
        /// and the bearing then comes from a spherical formula on the rescaled values. The
        /// ellipsoid distance estimate computed alongside only decides whether the points are close
        /// enough to report 0.
        /// </summary>
        public double CALCULATE_QTF_FAST(double Lat0, double Lon0, double Lat1, double Lon1)
        {
            try
            {
                if (Lat0 == Lat1 && Lon0 == Lon1)
                {
                    return 0;
                }

                double a = 0.0;
                double b = 0.0;
                double e = 0.0;
                double a1 = 0.0;
                double A1 = 0.0;
                double sin_theta = 0.0;
                double ecc = 0.0;
                double P1 = 0.0;
                double P2 = 0.0;
                double dist0 = 0.0;
                double dist = 0.0;
                double alpha2 = 0.0;

                // Both latitudes get the same tangent rescaling before any other use. The factor
                // is below 1, so the adjusted latitudes lie slightly nearer the equator, while 0
                // and ±90 degrees stay put.
                Lat0 = Math.Atan(0.9932831373311515 * Math.Tan(Lat0));
                Lat1 = Math.Atan(0.9932831373311515 * Math.Tan(Lat1));

                // b is the cosine of the central angle by the spherical law of cosines. a =
                // sin(Lat1) − b·sin(Lat0) works out to cos(Lat0) × (cos(Lat0)·sin(Lat1) −
                // sin(Lat0)·cos(Lat1)·cos(ΔLon)), which is cos(Lat0) times the usual bearing
                // denominator.
                b = Math.Sin(Lat0) * Math.Sin(Lat1) + Math.Cos(Lat0) * Math.Cos(Lat1) * Math.Cos(Lon1 - Lon0);
                a = Math.Sin(Lat1) - b * Math.Sin(Lat0);

                // Clamping stops rounding from pushing b just past ±1, where Acos returns NaN. e
                // is the central angle in radians.
                e = Math.Acos(Math.Min(Math.Max(b, -1), 1));

                double TempRad = 0.0;
                // Latitudes are ordered south to north only for the distance estimate. a and b
                // were computed before the swap, and the bearing numerator uses
                // cos(Lat0)·cos(Lat1), which the swap leaves unchanged, so the bearing keeps the
                // caller's direction.
                if (Lat0 > Lat1)
                {
                    TempRad = Lat1;
                    Lat1 = Lat0;
                    Lat0 = TempRad;
                }

                // P1 and P2 give an angle a1, and A1 adds the central angle to it. The same short
                // series turns each of a1 and A1 into a length, and the two lengths are
                // subtracted.
                P1 = Math.Sin(Lat0) * Math.Sin(e);
                P2 = Math.Sin(Lat1) - Math.Sin(Lat0) * b;

                if (e == 0.0)
                    a1 = 1.0; // Don't use Atan2 as this could be 0,0 and that's an error
                else
                    a1 = Math.Atan2(P1, P2);

                A1 = a1 + e;

                // A1 of zero would make the Sin(A1) divisor zero, so the distance is set to 0
                // directly.
                if (A1 == 0.0)
                {
                    dist = 0.0;
                }
                else
                {
                    sin_theta = Math.Sin(Lat1) / Math.Sin(A1);
                    ecc = 0.0066943799901413165 * sin_theta * sin_theta;

                    dist0 = dblEarthRadius * (a1 - ecc * a1 / 4 + ecc * Math.Sin(2 * a1) / 8);
                    dist = dblEarthRadius * (A1 - ecc * A1 / 4 + ecc * Math.Sin(2 * A1) / 8) - dist0;

                    // An exactly zero difference is replaced with dblMaxQrb, so only A1 == 0 or a
                    // result below 0.001 km reaches the near-point branch.
                    if (dist == 0.0)
                        dist = dblMaxQrb;
                }

                // Below 0.001 km the points count as one place and the bearing is 0.
                if (dist < 0.001)
                    alpha2 = 0;
                else
                {
                    // a carries the same cos(Lat0) factor as the numerator, so the quotient is the
                    // ordinary tangent of the bearing. Atan only returns −π/2..π/2, so a negative
                    // a shifts the angle by −π and negatives then wrap by 2π. Due south: 0 − π =
                    // −π, plus 2π gives 180°. On the equator a = 0, so dLon +0.1 gives +∞ and 90°,
                    // while −0.1 gives −π/2 and 270°.
                    alpha2 = Math.Atan(Math.Cos(Lat0) * Math.Sin(Lon1 - Lon0) * Math.Cos(Lat1) / a);
                    if (a < 0.0)
                        alpha2 = alpha2 - Math.PI;
                    if (alpha2 < 0.0)
                        alpha2 = alpha2 + Pi2;
                }

                // When both the numerator and a are 0 the quotient is NaN, and such pairs get
                // bearing 0.
                if (double.IsNaN(alpha2) == true)
                    return 0.0;

                // Keeps the result below 360; a value of exactly 2π becomes 0.
                if ((alpha2 - (Pi2)) >= 0.0)
                    alpha2 = alpha2 - (Pi2);

                return alpha2 * r2d;
            }
            catch
            {
                clsERR.ERR_HND("lmc.CALCULATE_QTF(" + Lat0.ToString() + ", " + Lon0.ToString() + ", " + Lat1.ToString() + ", " + Lon1.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Ellipsoid distance in km between two radian points. Lambda, the longitude on an
        /// auxiliary sphere, is iterated until it settles, and series corrections are applied
        /// afterwards. Latitudes are rescaled through their tangent by a fixed factor, and the
        /// longitude difference is used as given, without wrapping.
        /// </summary>
        public double CALCULATE_QRB(double lat0, double Lon0, double Lat1, double Lon1)
        {
            // QRB Quick Method. Bearing and distance
            try
            {
                double dLon = Lon1 - Lon0;

                // Identical inputs return 0 at once. Other coincident cases are caught inside the
                // loop when sinSigma is 0.
                if (Lat1 == lat0 && dLon == 0.0)
                    return 0.0;

                // Differences below 1e-10 rad, including 0 for two points on one meridian, become
                // ±1e-10 with their sign kept, and 0 becomes +1e-10. The loop therefore never
                // starts from a zero longitude difference.
                if (Math.Abs(dLon) < 0.0000000001)
                {
                    if (dLon < 0.0)
                        dLon = -0.0000000001;
                    else
                        dLon = 0.0000000001;
                }

                double U1 = Math.Atan(0.9966471893352525 * Math.Tan(lat0));
                double U2 = Math.Atan(0.9966471893352525 * Math.Tan(Lat1));

                double sinU1 = Math.Sin(U1);
                double cosU1 = Math.Cos(U1);
                double sinU2 = Math.Sin(U2);
                double cosU2 = Math.Cos(U2);

                double L = dLon;

                double lambda = L;
                double lambdaP = 0.0;
                double iterLimit = 100.0;

                double dist = 0.0;
                double sinSigma = 0.0;
                double cosSigma = 0.0;
                double sigma = 0.0;
                double sinAlpha = 0.0;
                double cosSqAlpha = 0.0;
                double cos2SigmaM = 0.0;
                double C = 0.0;

                double uSq = 0.0;
                double A = 0.0;
                double B = 0.0;
                double deltaSigma = 0.0;

                // Stops once lambda changes by no more than 1e-12 rad, or after 100 passes.
                // lambdaP starts at 0 and lambda is at least 1e-10 in size, so the body always
                // runs at least once. & on two bools evaluates both sides but gives the same
                // result as &&. If all 100 passes are used, the latest values are taken as they
                // stand.
                while (Math.Abs(lambda - lambdaP) > 0.000000000001 & iterLimit > 0)
                {
                    double sinLambda = Math.Sin(lambda);
                    double cosLambda = Math.Cos(lambda);
                    sinSigma = Math.Sqrt((cosU2 * sinLambda) * (cosU2 * sinLambda) + (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda) * (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda));

                    if (sinSigma == 0.0)
                        return 0.0; // Co-incident points

                    cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
                    sigma = Math.Atan2(sinSigma, cosSigma);

                    // sinAlpha and cosSqAlpha come from the current lambda. cosSqAlpha is 0 when
                    // both points lie on the equator, which is why the next division can give NaN.
                    sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
                    cosSqAlpha = 1 - sinAlpha * sinAlpha;

                    cos2SigmaM = cosSigma - 2 * sinU1 * sinU2 / cosSqAlpha;

                    if (double.IsNaN(cos2SigmaM))
                        cos2SigmaM = 0.0; // equatorial line: cosSqAlpha=0 (§6)

                    // C and the lambda update use the same value as fx and FLAT. Each pass
                    // recomputes lambda from the sigma, alpha and midpoint terms of the pass
                    // before.
                    C = 0.00020955066654671753 * cosSqAlpha * (4 + 0.0033528106647474805 * (4 - 3 * cosSqAlpha));

                    lambdaP = lambda;
                    lambda = L + (1 - C) * 0.0033528106647474805 * sinAlpha * (sigma + C * sinSigma * (cos2SigmaM + C * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
                    iterLimit--;
                }

                // After the loop, uSq, A and B come from the final cosSqAlpha and deltaSigma
                // corrects sigma. The distance is WGS84_b in metres times A·(sigma − deltaSigma),
                // then times 0.001 for kilometres.
                uSq = cosSqAlpha * 2.723316066819453E+11 / 4.0408299984087055E+13;
                A = 1 + uSq * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq))) / 16384;
                B = uSq * (256 + uSq * (-128 + uSq * (74 - 47 * uSq))) / 1024;
                deltaSigma = B * sinSigma * (cos2SigmaM + B / 4 *
                        (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM) - B / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));

                dist = WGS84_b * A * (sigma - deltaSigma) * 0.001;

                return dist;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.CALCULATE_QRB_EXACT(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Adds diff degrees to a bearing and wraps past 360. Example: qtf 100 with diff 180 gives
        /// 280, while qtf 270 with diff 180 reaches 450 and returns |360 − 450| = 90.
        /// </summary>
        public double CALCULATE_QTF_LP(double qtf, double diff)
        {
            try
            {
                if (qtf < (360 - diff))
                    return diff + qtf;

                return Math.Abs(360 - (diff + qtf));
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.CALCULATE_QTF_LP(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Runs CALCULATE_QRB's iteration and takes the bearings at both ends from the terms of the
        /// last pass, so one loop serves distance and bearings. Results go out through ref: qrb in
        /// km, qtf0 as the bearing from point 0 toward point 1, and qtf1 as the bearing from point
        /// 1 back toward point 0, in degrees. A bearing whose calc flag is false keeps the caller's
        /// value.
        /// </summary>
        public void WGS84_QRB_QTF(double lat0, double Lon0, double Lat1, double Lon1, bool calc_qtf0, bool calc_qtf1, ref double qrb, ref double qtf0, ref double qtf1)
        {
            // QRB Quick Method. Bearing and distance. Includes QTF, but calculated to not waste time.....
            try
            {
                double dLon = Lon1 - Lon0;

                // Identical points, a zero sinSigma and any exception all report distance 0, with
                // bearings 0 and 180.
                if (Lat1 == lat0 && dLon == 0.0)
                {
                    qrb = 0;
                    qtf0 = 0;
                    qtf1 = 180;
                    return;
                }

                if (Math.Abs(dLon) < 0.0000000001)
                {
                    if (dLon < 0.0)
                        dLon = -0.0000000001;
                    else
                        dLon = 0.0000000001;
                }

                double U1 = Math.Atan(0.9966471893352525 * Math.Tan(lat0));
                double U2 = Math.Atan(0.9966471893352525 * Math.Tan(Lat1));

                double sinU1 = Math.Sin(U1);
                double cosU1 = Math.Cos(U1);
                double sinU2 = Math.Sin(U2);
                double cosU2 = Math.Cos(U2);

                double L = dLon;

                double lambda = L;
                double lambdaP = 0.0;
                double iterLimit = 100.0;

                double dist = 0.0;
                double sinSigma = 0.0;
                double cosSigma = 0.0;
                double sigma = 0.0;
                double sinAlpha = 0.0;
                double cosSqAlpha = 0.0;
                double cos2SigmaM = 0.0;
                double C = 0.0;

                double uSq = 0.0;
                double A = 0.0;
                double B = 0.0;
                double deltaSigma = 0.0;
                bool continueCalcs = true;

                double q0_1 = 0.0;
                double q0_2 = 0.0;
                double q1_1 = 0.0;
                double q1_2 = 0.0;

                while (Math.Abs(lambda - lambdaP) > 0.000000000001 && iterLimit > 0)
                {
                    double sinLambda = Math.Sin(lambda);
                    double cosLambda = Math.Cos(lambda);

                    // These are the Atan2 arguments for the forward bearing at point 0 and the
                    // reverse bearing at point 1. They are overwritten on every pass, so after the
                    // loop they hold the values from the last pass.
                    q0_1 = cosU2 * sinLambda;
                    q0_2 = cosU1 * sinU2 - sinU1 * cosU2 * cosLambda;
                    q1_1 = cosU1 * sinLambda;
                    q1_2 = cosU1 * sinU2 * cosLambda - sinU1 * cosU2;

                    sinSigma = Math.Sqrt(cosU2 * sinLambda * (cosU2 * sinLambda) + (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda) * (cosU1 * sinU2 - sinU1 * cosU2 * cosLambda));

                    // Coincident points: the outputs are set here, and continueCalcs stops the
                    // code after the loop from overwriting them.
                    if (sinSigma == 0.0)
                    {
                        qrb = 0;
                        qtf0 = 0;
                        qtf1 = 180;
                        continueCalcs = false;
                        break;
                    }

                    cosSigma = sinU1 * sinU2 + cosU1 * cosU2 * cosLambda;
                    sigma = Math.Atan2(sinSigma, cosSigma);

                    sinAlpha = cosU1 * cosU2 * sinLambda / sinSigma;
                    cosSqAlpha = 1 - sinAlpha * sinAlpha;

                    cos2SigmaM = cosSigma - 2 * sinU1 * sinU2 / cosSqAlpha;

                    if (double.IsNaN(cos2SigmaM))
                        cos2SigmaM = 0.0; // equatorial line: cosSqAlpha=0 (§6)

                    C = 0.00020955066654671753 * cosSqAlpha * (4 + 0.0033528106647474805 * (4 - 3 * cosSqAlpha));

                    lambdaP = lambda;
                    lambda = L + (1 - C) * 0.0033528106647474805 * sinAlpha * (sigma + C * sinSigma * (cos2SigmaM + C * cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM)));
                    iterLimit--;
                }

                if (continueCalcs == true)
                {
                    uSq = cosSqAlpha * 2.723316066819453E+11 / 4.0408299984087055E+13;
                    A = 1 + uSq * (4096 + uSq * (-768 + uSq * (320 - 175 * uSq))) / 16384;
                    B = uSq * (256 + uSq * (-128 + uSq * (74 - 47 * uSq))) / 1024;
                    deltaSigma = B * sinSigma * (cos2SigmaM + B / 4 *
                            (cosSigma * (-1 + 2 * cos2SigmaM * cos2SigmaM) - B / 6 * cos2SigmaM * (-3 + 4 * sinSigma * sinSigma) * (-3 + 4 * cos2SigmaM * cos2SigmaM)));

                    qrb = WGS84_b * A * (sigma - deltaSigma) * 0.001;

                    if (calc_qtf0)
                    {
                        // iterLimit reaches 0 when all 100 passes run. The bearings then come from
                        // CALCULATE_QTF_FAST instead, with the point order swapped for the reverse
                        // bearing.
                        if (iterLimit == 0)
                            qtf0 = CALCULATE_QTF_FAST(lat0, Lon0, Lat1, Lon1);
                        else
                        {
                            // Worked case on the equator with a positive longitude difference:
                            // q0_1 = sin λ and q0_2 = 0, so Atan2 gives π/2 and qtf0 is 90°.
                            qtf0 = Math.Atan2(q0_1, q0_2);

                            if (qtf0 < 0.0)
                                qtf0 = qtf0 + Pi2;

                            qtf0 = qtf0 * r2d;
                        }
                    }

                    if (calc_qtf1)
                    {
                        if (iterLimit == 0)
                            qtf1 = CALCULATE_QTF_FAST(Lat1, Lon1, lat0, Lon0);
                        else
                        {
                            // Adding π turns the direction of travel at point 1 into the bearing
                            // back toward point 0. In the same equator case Atan2(sin λ, 0) = π/2,
                            // and adding π gives 270°, due west.
                            qtf1 = Math.Atan2(q1_1, q1_2) + Math.PI;
                            if (qtf1 < 0.0)
                                qtf1 = qtf1 + Pi2;

                            qtf1 = qtf1 * r2d;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.WGS84_QRB_QTF(" + ex.ToString() + ")");
                qrb = 0;
                qtf0 = 0;
                qtf1 = 180;
            }
        }
        /// <summary>
        /// Elevation angle - including solve for Auroral Transition Zone
        /// </summary>
        public double CALCULATE_AU_ELEVATION(double esHeightKM, double Lat0, double Lon0, double Lat1, double Lon1)
        {
            try
            {
                // The layer height is raised by a fixed 3.12 km before use, so this method and
                // CALCULATE_ELEVATION use different heights even for the same path.
                esHeightKM = esHeightKM + 3.12;

                if (Lat0 == Lat1 && Lon0 == Lon1)
                    return 90;

                double psi = 0.0;
                double t1 = 0.0;
                double elevation = 0.0;
                double qrb = 0.0;
                double projectedOnto_lon0 = 0.0;
                double projectedOnto_lat0 = 0.0;

                // The far point is replaced by the point CALCULATE_DESTINATION_LATLON returns,
                // which lies at twice the angular distance along the same great circle. The
                // elevation below is therefore that of a path twice as long. Raw latitudes go into
                // that call, and the tangent rescaling comes afterwards.
                CALCULATE_DESTINATION_LATLON(Lat0, Lon0, Lat1, Lon1, ref projectedOnto_lat0, ref projectedOnto_lon0);

                Lat0 = Math.Atan(0.9932831373311515 * Math.Tan(Lat0));
                projectedOnto_lat0 = Math.Atan(0.9932831373311515 * Math.Tan(projectedOnto_lat0));

                psi = Math.Acos(Math.Min(Math.Max(Math.Sin(Lat0) * Math.Sin(projectedOnto_lat0) + Math.Cos(Lat0) * Math.Cos(projectedOnto_lat0) * Math.Cos(projectedOnto_lon0 - Lon0), -1.0), 1.0));

                double TempRad = 0.0;
                if (Lat0 > projectedOnto_lat0)
                {
                    TempRad = projectedOnto_lat0;
                    projectedOnto_lat0 = Lat0;
                    Lat0 = TempRad;
                }

                // Same elevation formula as CALCULATE_ELEVATION, with psi taken over the doubled
                // path.
                t1 = (dblEarthRadius) * Math.Cos(psi) - ((dblEarthRadius) + esHeightKM) + esHeightKM * Math.Cos(psi) + (dblEarthRadius) * Math.Sin(psi / 2) * Math.Sin(psi);
                qrb = (Math.Cos(psi) - 1) * ((dblEarthRadius) * Math.Sin(psi / 2));
                elevation = Math.Atan(t1 / qrb) - Math.Atan(Math.Sin(psi) / (Math.Cos(psi) + 1));

                // NaN from the trigonometry is reported as -90, below every band in
                // get_es_possibility.
                if (double.IsNaN(elevation))
                    return -90;

                return elevation * r2d;

            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.CALCULATE_AU_ELEVATION(" + ex.ToString() + ")");
                return 0;
            }
        }

        /// <summary>
        /// Elevation in degrees at point 0 toward a reflection at esHeightKM km on the path to
        /// point 1. It uses a sphere of radius dblEarthRadius, after the same latitude rescaling as
        /// CALCULATE_QTF_FAST. psi is the central angle of the whole path, and the variable qrb
        /// below is an intermediate term, not a distance.
        /// </summary>
        public double CALCULATE_ELEVATION(double esHeightKM, double Lat0, double Lon0, double Lat1, double Lon1)
        {
            try
            {
                double psi = 0.0;
                double t1 = 0.0;
                double elevation = 0.0;
                double qrb = 0.0;

                if (Lat0 == Lat1 && Lon0 == Lon1)
                    return 90;

                Lat0 = Math.Atan(0.9932831373311515 * Math.Tan(Lat0));
                Lat1 = Math.Atan(0.9932831373311515 * Math.Tan(Lat1));

                psi = Math.Acos(Math.Min(Math.Max(Math.Sin(Lat0) * Math.Sin(Lat1) + Math.Cos(Lat0) * Math.Cos(Lat1) * Math.Cos(Lon1 - Lon0), -1.0), 1.0));

                double TempRad = 0.0;
                if (Lat0 > Lat1)
                {
                    TempRad = Lat1;
                    Lat1 = Lat0;
                    Lat0 = TempRad;
                }

                // Atan(sin ψ / (cos ψ + 1)) equals ψ/2 for ψ below π. Worked example with both
                // points on the equator 0.1 rad apart and esHeightKM 100: t1 ≈ −0.539 and qrb ≈
                // −1.593. Atan of their ratio is ≈ 0.327 rad, and minus 0.05 that gives ≈ 0.277
                // rad, about 15.85 degrees.
                t1 = (dblEarthRadius) * Math.Cos(psi) - ((dblEarthRadius) + esHeightKM) + esHeightKM * Math.Cos(psi) + (dblEarthRadius) * Math.Sin(psi / 2) * Math.Sin(psi);
                qrb = (Math.Cos(psi) - 1) * ((dblEarthRadius) * Math.Sin(psi / 2));
                elevation = Math.Atan(t1 / qrb) - Math.Atan(Math.Sin(psi) / (Math.Cos(psi) + 1));

                // When ψ comes out 0 for inputs that failed the equality test, such as longitudes
                // a full turn apart, t1 and qrb are both 0. The quotient is then NaN and -90 is
                // returned.
                if (double.IsNaN(elevation))
                    return -90;

                return elevation * r2d;

            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.CALCULATE_ELEVATION(" + ex.ToString() + ")");
                return 0;
            }
        }

        /// <summary>
        /// Elevation in degrees from a ground distance in km, a layer height in km and the station
        /// height Masl in metres. No coordinates are used, and Masl is converted to km first. The
        /// station height is subtracted from the vertical part of the slant path in the last step,
        /// so a higher station gets a lower angle.
        /// </summary>
        public double CALCULATE_ELEVATION_FAST(double distance, double esHeightKM, double Masl)
        {
            try
            {
                Masl = Masl * 0.001;

                double R = 0.0f;
                double theta = 0.0;
                double h1 = 0.0f;
                double beta = 0.0;

                double d = 0.0;

                // theta is an angle in radians taken from distance by a fixed divisor. R equals
                // dblEarthRadius·(sec θ − 1), h1 is the layer height less R, and d is the slant
                // length built from them.
                theta = distance / 12756.274;
                R = (dblEarthRadius) * (Math.Sqrt(1 + Math.Pow(Math.Tan(theta), 2)) - 1);
                h1 = esHeightKM - R;
                d = Math.Sqrt(4.068063159076899E+07 * Math.Pow(Math.Tan(theta), 2) + 12756.274 * h1 * Math.Tan(theta) * Math.Sin(theta) + Math.Pow(h1, 2));

                // Atan(x / √(1 − x²)) is the arcsine of x = h1·cos θ / d. If x exceeds 1 in size
                // the square root is NaN, and that NaN reaches the return value because double
                // arithmetic does not throw.
                beta = Math.Atan(h1 * Math.Cos(theta) / d / Math.Sqrt(-(h1 * Math.Cos(theta) / d) * (h1 * Math.Cos(theta) / d) + 1));

                return Math.Atan((d * Math.Sin(beta) - Masl) / (d * Math.Cos(beta))) * r2d;
            }
            catch
            {
                clsERR.ERR_HND("CALCULATE_ELEVATION_FAST(" + distance.ToString() + ", " + esHeightKM.ToString() + ", " + Masl.ToString() + ")");
                return 0;
            }
        }

        /// <summary>
        /// Maps an elevation in degrees to a note. Below −8, from −8 up to −3, and from −3 up to 0
        /// each get their own text, and 0 or above gives "". The tests run in order, so −5 lands in
        /// the middle band.
        /// </summary>
        public string get_es_possibility(double elevationto)
        {
            try
            {
                if (elevationto < -8.0)
                    return " (Below horizon, multi/chordal?)";
                else if (elevationto < -3.0)
                    return " (Below horizon....)";
                else if (elevationto < 0.0f)
                    return "(Below horizon.. chordal?)";
                else
                    return "";
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Great-circle midpoint of two radian points, one coordinate per call: latitude when
        /// Ret_LatLon is 0 and longitude for any other value, both in radians. dist is the
        /// haversine central angle, R and g weight the two end vectors, h, j and k are their
        /// Cartesian sum, and Atan2 turns that back into angles.
        /// </summary>
        public double CALCULATE_MIDLOCATOR_XY(double lat0, double Lon0, double lat1, double Lon1, int Ret_LatLon)
        {
            try
            {
                if (lat0 == lat1 && Lon0 == Lon1)
                {
                    return Ret_LatLon == 0 ? lat0 : Lon0;
                }

                double R = 0.0;
                double dist = 0.0;
                double f = 0.0;
                double g = 0.0;
                double h = 0.0;
                double j = 0.0;
                double k = 0.0;

                dist = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin((lat0 - lat1) / 2), 2) + Math.Cos(lat0) * Math.Cos(lat1) * Math.Pow(Math.Sin((Lon0 - Lon1) / 2), 2)));

                f = 0.5;

                // With f = 0.5 both weights are sin(dist/2)/sin(dist). For antipodal points
                // sin(dist) is 0 and the weights are not finite.
                R = Math.Sin((1 - f) * dist) / Math.Sin(dist);
                g = Math.Sin(f * dist) / Math.Sin(dist);

                h = R * Math.Cos(lat0) * Math.Cos(Lon0) + g * Math.Cos(lat1) * Math.Cos(Lon1);
                j = R * Math.Cos(lat0) * Math.Sin(Lon0) + g * Math.Cos(lat1) * Math.Sin(Lon1);
                k = R * Math.Sin(lat0) + g * Math.Sin(lat1);

                // Example on the equator from longitude 0 to π/2: dist is π/2 and both weights are
                // ≈ 0.7071, giving h ≈ j ≈ 0.7071 and k = 0, so latitude 0 and longitude π/4.
                if (Ret_LatLon == 0)
                    return Math.Atan2(k, Math.Sqrt(Math.Pow(h, 2) + Math.Pow(j, 2)));
                else
                    return Math.Atan2(j, h);
            }
            catch
            {
                clsERR.ERR_HND("lmc.CALCULATE_MIDLOCATOR_XY(" + lat0.ToString() + ", " + Lon0.ToString() + ", " + lat1.ToString() + ", " + Lon1.ToString() + ")");
                return 0;
            }
        }

        /// <summary>
        /// Same interpolation, with squew as the fraction of the way from point 0 (0 gives point 0,
        /// 1 gives point 1). Returns {lat, lon} in radians, or null after an exception. Example
        /// along the equator from 0 to π/2 with squew 0.25: the weights sin 67.5° ≈ 0.924 and sin
        /// 22.5° ≈ 0.383 give longitude π/8.
        /// </summary>
        public double[] CALCULATE_MIDLOCATOR_DRAW_LINE(double lat0, double Lon0, double lat1, double Lon1, double squew = 0.5)
        {
            try
            {
                if (lat0 == lat1 && Lon0 == Lon1)
                {
                    double[] ret2 = new double[2];
                    ret2[0] = lat0;
                    ret2[1] = Lon0;
                    return ret2;
                }

                double dist = 0.0;
                double g = 0.0;
                double h = 0.0;
                double j = 0.0;
                double k = 0.0;

                dist = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin((lat0 - lat1) / 2), 2) + Math.Cos(lat0) * Math.Cos(lat1) * Math.Pow(Math.Sin((Lon0 - Lon1) / 2), 2)));


                double R = Math.Sin((1 - squew) * dist) / Math.Sin(dist);
                g = Math.Sin(squew * dist) / Math.Sin(dist);

                h = R * Math.Cos(lat0) * Math.Cos(Lon0) + g * Math.Cos(lat1) * Math.Cos(Lon1);
                j = R * Math.Cos(lat0) * Math.Sin(Lon0) + g * Math.Cos(lat1) * Math.Sin(Lon1);
                k = R * Math.Sin(lat0) + g * Math.Sin(lat1);

                double[] ret = new double[2];
                ret[0] = Math.Atan2(k, Math.Sqrt(Math.Pow(h, 2) + Math.Pow(j, 2)));
                ret[1] = Math.Atan2(j, h);
                return ret;
            }
            catch
            {
                clsERR.ERR_HND("lmc.CALCULATE_MIDLOCATOR_DRAW_LINE(" + lat0.ToString() + ", " + Lon0.ToString() + ", " + lat1.ToString() + ", " + Lon1.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Midpoint as a twelve-character locator. Identical points return the point's locator at
        /// the default six characters, so the result length depends on the input.
        /// </summary>
        public string CALCULATE_MIDLOCATOR(double lat0, double Lon0, double lat1, double Lon1)
        {
            try
            {
                if (lat0 == lat1 && Lon0 == Lon1)
                {
                    return CALCULATE_LOCATOR(lat0, Lon1);
                }

                double R = 0.0;
                double dist = 0.0;
                double f = 0.0;
                double g = 0.0;
                double h = 0.0;
                double j = 0.0;
                double k = 0.0;

                dist = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin((lat0 - lat1) / 2), 2) + Math.Cos(lat0) * Math.Cos(lat1) * Math.Pow(Math.Sin((Lon0 - Lon1) / 2), 2)));

                f = 0.5;

                R = Math.Sin((1 - f) * dist) / Math.Sin(dist);
                g = Math.Sin(f * dist) / Math.Sin(dist);

                h = R * Math.Cos(lat0) * Math.Cos(Lon0) + g * Math.Cos(lat1) * Math.Cos(Lon1);
                j = R * Math.Cos(lat0) * Math.Sin(Lon0) + g * Math.Cos(lat1) * Math.Sin(Lon1);
                k = R * Math.Sin(lat0) + g * Math.Sin(lat1);

                return CALCULATE_LOCATOR(Math.Atan2(k, Math.Sqrt(Math.Pow(h, 2) + Math.Pow(j, 2))), Math.Atan2(j, h), 12);
            }
            catch
            {
                clsERR.ERR_HND("lmc.CALCULATE_MIDLOCATOR(" + lat0.ToString() + ", " + Lon0.ToString() + ", " + lat1.ToString() + ", " + Lon1.ToString() + ")");
                return "";
            }
        }

        /// <summary>
        /// Midpoint packed as a 1×2 array, with [0,0] the latitude and [0,1] the longitude in
        /// radians; returns null after an exception.
        /// </summary>
        public double[,] CALCULATE_MIDPOINT_EXACT_FNC(double lat0, double Lon0, double lat1, double Lon1)
        {
            try
            {
                double[,] ret = new double[1, 2];

                if (lat0 == lat1 && Lon0 == Lon1)
                {
                    ret[0, 0] = lat0;
                    ret[0, 1] = Lon0;
                    return ret;
                }

                double dist = 0.0;
                double f = 0.0;
                double g = 0.0;
                double h = 0.0;
                double j = 0.0;
                double k = 0.0;

                dist = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin((lat0 - lat1) / 2), 2) + Math.Cos(lat0) * Math.Cos(lat1) * Math.Pow(Math.Sin((Lon0 - Lon1) / 2), 2)));

                f = 0.5;

                double R = Math.Sin((1 - f) * dist) / Math.Sin(dist);
                g = Math.Sin(f * dist) / Math.Sin(dist);

                h = R * Math.Cos(lat0) * Math.Cos(Lon0) + g * Math.Cos(lat1) * Math.Cos(Lon1);
                j = R * Math.Cos(lat0) * Math.Sin(Lon0) + g * Math.Cos(lat1) * Math.Sin(Lon1);
                k = R * Math.Sin(lat0) + g * Math.Sin(lat1);

                ret[0, 0] = Math.Atan2(k, Math.Sqrt(Math.Pow(h, 2) + Math.Pow(j, 2)));
                ret[0, 1] = Math.Atan2(j, h);
                return ret;
            }
            catch
            {
                clsERR.ERR_HND("lmc.CALCULATE_MIDPOINT_EXACT_FNC(" + lat0.ToString() + ", " + Lon0.ToString() + ", " + lat1.ToString() + ", " + Lon1.ToString() + ")");
                return null;
            }
        }

        /// <summary>
        /// Writes the squew-weighted point through lat2 and Lon2. After an exception both keep
        /// whatever the caller passed in.
        /// </summary>
        public void CALCULATE_MIDPOINT_EXACT_SUB(double lat0, double Lon0, double lat1, double Lon1, ref double lat2, ref double Lon2, double squew)
        {
            try
            {
                if (lat0 == lat1 && Lon0 == Lon1)
                {
                    lat2 = lat0;
                    Lon2 = Lon0;
                    return;
                }

                double dist = 0.0;
                double g = 0.0;
                double h = 0.0;
                double j = 0.0;
                double k = 0.0;

                dist = 2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin((lat0 - lat1) / 2), 2) + Math.Cos(lat0) * Math.Cos(lat1) * Math.Pow(Math.Sin((Lon0 - Lon1) / 2), 2)));

                double Rfx = Math.Sin((1 - squew) * dist) / Math.Sin(dist);
                g = Math.Sin(squew * dist) / Math.Sin(dist);

                h = Rfx * Math.Cos(lat0) * Math.Cos(Lon0) + g * Math.Cos(lat1) * Math.Cos(Lon1);
                j = Rfx * Math.Cos(lat0) * Math.Sin(Lon0) + g * Math.Cos(lat1) * Math.Sin(Lon1);
                k = Rfx * Math.Sin(lat0) + g * Math.Sin(lat1);

                lat2 = Math.Atan2(k, Math.Sqrt(Math.Pow(h, 2) + Math.Pow(j, 2)));
                Lon2 = Math.Atan2(j, h);
            }
            catch
            {
                clsERR.ERR_HND("lmc.CALCULATE_MIDPOINT_EXACT_SUB(" + lat0.ToString() + ", " + Lon0.ToString() + ", " + lat1.ToString() + ", " + Lon1.ToString() + ")");
            }
        }

        /// <summary>
        /// Walks east along a fixed latitude from a fixed start point, in steps of 0.00005 rad from
        /// 0.17455 to 1.22175 rad, up to about 20,944 steps. MaxAuQRB keeps the ellipsoid distance
        /// of the last end point whose CALCULATE_AU_ELEVATION is still above 0. If the first step
        /// already fails, MaxAuQRB is left as passed in.
        /// </summary>
        public void GET_MAX_AU_QRB(double cboLayerHeight, ref double MaxAuQRB)
        {
            try
            {
                double lat0 = 0.8853909851262959;
                double Lon0 = -0.022543836171599243;
                for (double lon1 = 0.17455; lon1 <= 1.22175; lon1 = lon1 + 0.05e-3)
                {
                    // The negated test also stops on NaN, although CALCULATE_AU_ELEVATION already
                    // reports NaN as −90. Each successful step runs CALCULATE_QRB twice, once
                    // inside CALCULATE_DESTINATION_LATLON and once on the next line.
                    if (!(CALCULATE_AU_ELEVATION(cboLayerHeight, lat0, Lon0, lat0, lon1) > 0))
                        break;
                    MaxAuQRB = CALCULATE_QRB(lat0, Lon0, lat0, lon1);
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.GET_MAX_AU_QRB(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Coarse-to-fine search along latitude EQ_lat for the longest path whose
        /// CALCULATE_ELEVATION at cboLayerHeight is still positive. Returns that path's ellipsoid
        /// distance in km.
        /// </summary>
        public double CALCULATE_QRB_FOR_HEIGHT(double cboLayerHeight, int dAccuracy)
        {
            // Calculate maximum QRB - to draw the AU line (it varies with the height of the layer)
            // This was a fun one to write. This was done after figuring the other stuff out.

            try
            {
                double EQ_lat = 0.8726646259971648; // 50 degrees
                double MyLong = 0;
                double StartLon = 0;
                double LongToEW = 0;
                double DEG_INC = 0.17453292519943295; // 10 degrees
                double LonPosLine = 1.7453292519943295; // 100 degrees

                double BestLon = LonPosLine;
                double MaxDist = 0.0;

                // Radians...
                while (dAccuracy > 0)
                {
                    // Each pass scans from StartLon toward LonPosLine and stops at the first
                    // elevation that is not positive. The first point of the first pass is the
                    // start itself, which CALCULATE_ELEVATION reports as 90, so BestLon begins at
                    // 0 with distance 0.
                    for (LongToEW = StartLon; LongToEW <= LonPosLine; LongToEW = LongToEW + DEG_INC)
                    {
                        if (CALCULATE_ELEVATION(cboLayerHeight, EQ_lat, MyLong, EQ_lat, LongToEW) > 0.0f)
                        {
                            MaxDist = CALCULATE_QRB(EQ_lat, MyLong, EQ_lat, LongToEW);
                            BestLon = LongToEW;
                        }
                        else
                        {
                            break;
                        }
                    }
                    dAccuracy -= 1;
                    // The step shrinks tenfold (FIELD_HEIGHT is 10) and the next pass restarts at
                    // the last good longitude. With dAccuracy 3 the steps are 10, 1 and 0.1
                    // degrees: if 20° passes and 30° fails, the second pass scans 20°, 21° and
                    // onward. A dAccuracy of 0 or less skips the loop and returns 0.
                    DEG_INC = DEG_INC / FIELD_HEIGHT;
                    StartLon = BestLon;
                }
                return MaxDist;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.GET_QRB_FOR_HEIGHT(" + ex.ToString() + ")");
                return 0;
            }
        }

        /// <summary>
        /// Encodes a radian position as a locator of up to 12 characters. Longitude is wrapped once
        /// into ±π and both axes are shifted to positive degrees and clamped just inside their
        /// range. Each level then takes the floor of the remainder over its cell size as a letter
        /// or digit and passes what is left to the next level.
        /// </summary>
        public string CALCULATE_LOCATOR(double lat, double lon, int locLength = 6)
        {
            try
            {
                const double halfpimy = halfpi;
                System.Text.StringBuilder retStr = new System.Text.StringBuilder();
                int i = 0;
                int j = 0;

                // One wrap is applied, so 3π/2 becomes −π/2.
                if (lon > Math.PI)
                    lon = -(Pi2 - lon);
                else if (lon < -Math.PI)
                    lon = Math.PI - (Math.Abs(lon) - Math.PI);

                lat = (lat + halfpimy) * r2d; // measure latitude from 0 to 180 degrees, going from 
                                                    // south pole to north pole (to speed up calculations)
                lon = (lon + Math.PI) * r2d;   // measure longitude from 0 to 360 degrees

                // The 1e-12 clamps keep both field indices at 17 or less: exactly 180/10 or 360/20
                // would give 18, past 'R'.
                if (lat <= 0)
                    lat = 1e-12;
                else if (lat >= 180)
                    lat = (180.0 - 1e-12);

                if (lon <= 0)
                    lon = 1e-12;
                else if (lon >= 360)
                    lon = (360.0 - 1e-12);

                // Longer requests are capped at 12. A negative length makes Substring throw, and
                // the catch returns "".
                if (locLength > 12)
                    locLength = 12;

                // Example: lat 51.5° and lon −0.1°, given in radians, become 141.5 and 179.9.
                // Fields 8 and 14 give "IO", the remainders 19.9 and 1.5 give "91", and the
                // remainders 1.9 and 0.5 give subsquare indices 22 and 12, "WM", so six characters
                // read "IO91WM".
                j = Convert.ToInt32(Math.Floor(lon / FIELD_WIDTH));
                retStr.Append(strAlphabet.Substring(j, 1));
                lon = lon - j * FIELD_WIDTH;
                i = Convert.ToInt32(Math.Floor(lat / FIELD_HEIGHT));
                retStr.Append(strAlphabet.Substring(i, 1));

                lat = lat - i * FIELD_HEIGHT;

                j = Convert.ToInt32(Math.Floor(lon / SQUARE_WIDTH));
                // Appending the int writes its digits, so each digit level needs an index from 0
                // to 9 to stay one character long.
                retStr.Append(j);
                lon = lon - j * SQUARE_WIDTH;
                i = Convert.ToInt32(Math.Floor(lat / SQUARE_HEIGHT));
                retStr.Append(i);
                lat = lat - i * SQUARE_HEIGHT;

                j = Convert.ToInt32(Math.Floor(lon / SUB_WIDTH));
                retStr.Append(strAlphabet.Substring(j, 1));
                lon = lon - j * SUB_WIDTH;
                i = Convert.ToInt32(Math.Floor(lat / SUB_HEIGHT));
                retStr.Append(strAlphabet.Substring(i, 1));

                lat = lat - i * SUB_HEIGHT;

                j = Convert.ToInt32(Math.Floor(lon / DECI_WIDTH));
                retStr.Append(j);
                lon = lon - j * DECI_WIDTH;
                i = Convert.ToInt32(Math.Floor(lat / DECI_HEIGHT));
                retStr.Append(i);
                lat = lat - i * DECI_HEIGHT;

                j = Convert.ToInt32(Math.Floor(lon / CENTI_WIDTH));
                retStr.Append(strAlphabet.Substring(j, 1));
                lon = lon - j * CENTI_WIDTH;
                i = Convert.ToInt32(Math.Floor(lat / CENTI_HEIGHT));
                retStr.Append(strAlphabet.Substring(i, 1));

                lat = lat - i * CENTI_HEIGHT;

                retStr.Append(Math.Floor(lon / MILLI_WIDTH).ToString());
                retStr.Append(Math.Floor(lat / MILLI_HEIGHT).ToString());

                // The built string normally has twelve characters, so any locLength from 0 to 12
                // can be cut from it.
                return retStr.ToString().Substring(0, locLength);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.CALCULATE_LOCATOR12(" + lat.ToString() + ", " + lon.ToString() + ": " + ex.StackTrace + "+++" + ex.ToString() + ")");
                return "";
            }
        }

        /// <summary>
        /// Inputs are radians, esHeightKM in km and Masl in metres. distance and elevation appear
        /// only in the error text. The longitude gap is wrapped into ±π and then replaced by the
        /// path's central angle from the spherical law of cosines.
        /// </summary>
        public double CALCULATE_CRITFREQ(double lat0, double Lon0, double lat1, double Lon1, double distance, double elevation, double freq, double esHeightKM, double Masl)
        {
            try
            {
                double delta_lon = 0;

                delta_lon = Lon0 - Lon1;

                if (delta_lon < -Math.PI)
                    delta_lon = delta_lon + Pi2;

                if (delta_lon > Math.PI)
                    delta_lon = delta_lon - Pi2;

                delta_lon = Math.Acos(Math.Min(Math.Max(Math.Sin(lat0) * Math.Sin(lat1) + Math.Cos(lat0) * Math.Cos(lat1) * Math.Cos(delta_lon), -1d), 1d));

                double x = 0.0;
                double crit_x = 0;

                // Half the station height, in km, is taken off the layer height in both terms. π/2
                // − acos(u) is asin(u), so x = 1/√(1 − u²) with u = dblEarthRadius /
                // (dblEarthRadius + height). For an effective height of 100 km, u ≈ 0.98456 and x
                // ≈ 5.71.
                x = 1 / Math.Cos(halfpi - Math.Acos(Math.Min(Math.Max((dblEarthRadius) / ((dblEarthRadius) + (esHeightKM - Masl * 0.001 / 2)), -1), 1)));

                // crit_x is the secant of the angle whose tangent is R·sin(Δ/2) over the height
                // term above it. At zero path length the Atan argument is 0 and crit_x is 1.
                crit_x = 1 / Math.Cos(Math.Atan((dblEarthRadius) * (Math.Sin(delta_lon / 2) / ((dblEarthRadius) - (dblEarthRadius) * Math.Cos(delta_lon / 2) + (esHeightKM - Masl * 0.001 / 2)))));

                // x appears once above and once below the line, so the result equals freq /
                // crit_x. At zero path length it returns freq.
                return freq * x / crit_x / x;

            }
            catch
            {
                clsERR.ERR_HND("lmc.CALCULATE_CRITFREQ(" + distance.ToString() + ", " + elevation.ToString() + ", " + freq.ToString() + ", " + esHeightKM.ToString() + ", " + Masl.ToString() + ")");
                return 0;
            }
        }

        /// <summary>
        /// Same geometry as CALCULATE_CRITFREQ, but returns freq·x/crit_angle, and distance appears
        /// only in the error text. At zero path length crit_angle is 1, so an effective height of
        /// 100 km gives about 5.71 × freq. An exception returns freq itself.
        /// </summary>
        public double CALCULATE_MUF(double lat0, double Lon0, double lat1, double Lon1, double distance, double esHeightKM, double freq, double Masl)
        {
            try
            {
                double delta_lon = 0;

                delta_lon = Lon0 - Lon1;

                if (delta_lon < -Math.PI)
                    delta_lon = delta_lon + Pi2;

                if (delta_lon > Math.PI)
                    delta_lon = delta_lon - Pi2;

                delta_lon = Math.Acos(Math.Min(Math.Max(Math.Sin(lat0) * Math.Sin(lat1) + Math.Cos(lat0) * Math.Cos(lat1) * Math.Cos(delta_lon), -1d), 1d));

                double x = 0.0;
                double crit_angle = 0.0;
                x = 1 / Math.Cos(halfpi - Math.Acos(Math.Min(Math.Max((dblEarthRadius) / ((dblEarthRadius) + (esHeightKM - Masl * 0.001 / 2)), -1), 1)));

                crit_angle = 1 / Math.Cos(Math.Atan((dblEarthRadius) * (Math.Sin(delta_lon / 2) / ((dblEarthRadius) - (dblEarthRadius) * Math.Cos(delta_lon / 2) + (esHeightKM - Masl * 0.001 / 2)))));

                return freq * x / crit_angle;

            }
            catch
            {
                clsERR.ERR_HND("lmc.CALCULATE_MUF(" + distance.ToString() + ", " + esHeightKM.ToString() + ", " + freq.ToString() + ")");
                return freq;
            }
        }

        public double CALCULATE_FOT(double distance, double OrigDistance, double elevation, double esHeightKM, double MUF, double freq, double Masl, double critE)
        {
            try
            {
                double Fots = 0.0;

                // elevation is in degrees and converted inline. cos(el + π/2) is −sin el, so the
                // weight is (1 − sin el)². Example: critE 5, MUF 25 and elevation 30° give 5 +
                // 0.25 × 20 = 10, times 1.047 ≈ 10.47. esHeightKM and Masl appear only in the
                // error text.
                Fots = (critE + Math.Pow((1 + Math.Cos(elevation / 360 * 2 * Math.PI + halfpi)), 2) * (MUF - critE)) * 1.047;

                // Within 40 km of OrigDistance the result is raised to at least freq.
                if (Math.Abs(distance - OrigDistance) < 40f && Fots < freq)
                {
                    Fots = freq;
                }

                // The clamps run in order, first capping at MUF and then raising to critE, so
                // critE wins if it exceeds MUF. At elevation 0 the weight is 1, and 1.047 × MUF is
                // capped back to MUF.
                if (Fots > MUF)
                {
                    Fots = MUF;
                }

                if (Fots < critE)
                {
                    Fots = critE;
                }

                return Fots;
            }
            catch
            {
                clsERR.ERR_HND("lmc.CALCULATE_FOT(" + distance.ToString() + ", " + elevation.ToString() + ", " + esHeightKM.ToString() + ", " + MUF.ToString() + ", " + freq.ToString() + ", " + Masl.ToString() + ")");
                return 0;
            }
        }

        /// <summary>
        /// Writes through ref the point at twice the angular distance from point 0 past point 1 on
        /// their great circle, all in radians. Identical points return point 0, and an exception
        /// leaves the refs unchanged.
        /// </summary>
        public void CALCULATE_DESTINATION_LATLON(double lat0, double Lon0, double lat1, double Lon1, ref double Destlat, ref double Destlong)
        {
            try
            {
                if (lat0 == lat1 && Lon0 == Lon1)
                {
                    Destlat = lat0;
                    Destlong = Lon1;
                    return;
                }

                double dist = 0.0;
                double angle = 0.0;
                double A1 = 0.0;
                double A2 = 0.0;

                A2 = 0;

                // angle is the signed longitude gap. When the ellipsoid distance exceeds half of
                // dblMaxQrb its sign is flipped, which reverses the east/west choice made below.
                angle = Lon0 - Lon1;
                if (CALCULATE_QRB(lat0, Lon0, lat1, Lon1) > dblMaxQrb / 2)
                {
                    angle = Lon1 - Lon0;
                }

                if (angle < -Math.PI)
                    angle = angle + Pi2;
                if (angle > Math.PI)
                    angle = angle - Pi2;

                dist = Math.Acos(Math.Min(Math.Max(Math.Sin(lat0) * Math.Sin(lat1) + Math.Cos(lat0) * Math.Cos(lat1) * Math.Cos(angle), -1d), 1d));

                // dist is the spherical central angle. A1 is the angle at point 0 between north
                // and the path, from 0 to π and without sign.
                A1 = Math.Acos(Math.Min(Math.Max((Math.Sin(lat1) - Math.Sin(lat0) * Math.Cos(dist)) / (Math.Cos(lat0) * Math.Sin(dist)), -1d), 1d));

                // Destination latitude for angular distance 2·dist along A1. Worked example, both
                // points on the equator with Lon0 0 and Lon1 0.1: dist is 0.1, A1 is π/2 and
                // Destlat is 0. A2 = cos 0.2 ≈ 0.980 gives −acos = −0.2, and since angle is −0.1,
                // Destlong = 0.2.
                Destlat = Math.Asin(Math.Cos(A1) * Math.Cos(lat0) * Math.Sin(2 * dist) + Math.Sin(lat0) * Math.Cos(2 * dist));

                // A2 is the cosine of the longitude change. Exactly 1 means no change and skips
                // Acos; otherwise the clamped Acos gives the change, negated, and the sign of
                // angle then picks east or west.
                A2 = (Math.Cos(2 * dist) - Math.Sin(lat0) * Math.Sin(Destlat)) / (Math.Cos(lat0) * Math.Cos(Destlat));

                if (A2 == 1)
                    A2 = 0;
                else
                    A2 = -Math.Acos(Math.Min(Math.Max((Math.Cos(2 * dist) - Math.Sin(lat0) * Math.Sin(Destlat)) / (Math.Cos(lat0) * Math.Cos(Destlat)), -1d), 1d));

                if (double.IsNaN(A2))
                    A2 = 0.0;

                if (angle > 0)
                    Destlong = A2 + Lon0;
                else
                    Destlong = -A2 + Lon0;

                if (angle == 0.0)
                    Destlong = Lon0;

                // Latitudes past a pole are folded back, so 100° would become 80°, and longitudes
                // are wrapped into ±π.
                if (Destlat > halfpi)
                    Destlat = Destlat - 2 * (Destlat - halfpi);

                if (Destlat < -halfpi)
                    Destlat = -(-Destlat - 2 * (-Destlat - halfpi));

                if (Destlong > Math.PI)
                    Destlong = Destlong - Pi2;

                if (Destlong < -Math.PI)
                    Destlong = Destlong + Pi2;
            }
            catch
            {
                clsERR.ERR_HND("lmc.CALCULATE_DESTINATION_LATLON(" + lat0.ToString() + ", " + Lon0.ToString() + ", " + lat1.ToString() + ", " + Lon1.ToString() + ")");
            }
        }

        /// <summary>
        /// Point reached from (Lat1, Lon1) in radians along bearing degrees for dist km on a
        /// sphere. Results go out through LatR and LonR in radians. After an exception they stay
        /// unchanged, and the error goes through a new ERROR_THINGS rather than clsERR.
        /// </summary>
        public void CALC_DEST_LATLON_FROM_QTF(double Lat1, double Lon1, double bearing, double dist, ref double LatR, ref double LonR)
        {
            try
            {

                double angDist = 0.0f;
                double Qtf12 = bearing * d2r;
                // angDist is in radians and feeds the spherical destination formula below.
                angDist = dist / 1.852 * Math.PI / 10800;

                double lat2 = Math.Sin(Lat1) * Math.Cos(angDist) + Math.Cos(Lat1) * Math.Sin(angDist) * Math.Cos(Qtf12);

                // Rounding can push the sine just past ±1, where Asin would give NaN, so it is
                // clamped first.
                if (Math.Abs(lat2) > 1)
                {
                    if (lat2 > 1)
                        lat2 = 1;
                    if (lat2 < -1)
                        lat2 = -1;
                }

                double lat21 = Math.Asin(lat2);

                double dLon = Math.Sin(Qtf12) * Math.Sin(angDist) * Math.Cos(Lat1);
                double dLat = Math.Cos(angDist) - Math.Sin(Lat1) * Math.Sin(lat21);

                // dLon0 is the negated longitude change, so subtracting it adds the change. The +π
                // before and −π after the floor arithmetic wrap the result into [−π, π). Example:
                // a sum of −π − 0.5 gives Lon22 = −0.5, and then −0.5 + 2π − π = π − 0.5.
                double dLon0 = -Math.Atan2(dLon, dLat);

                double Lon22 = Lon1 - dLon0 + Math.PI;
                double nLon = 0.0f;

                if (Lon22 >= 0)
                    nLon = Lon22 - Pi2 * Math.Floor(Lon22 / Pi2) - Math.PI;
                else
                    nLon = Lon22 + Pi2 * (Math.Floor(-Lon22 / Pi2) + 1) - Math.PI;

                LatR = lat21;
                LonR = nLon;
            }
            catch (Exception ex)
            {
                ERROR_THINGS cls = new ERROR_THINGS();
                cls.ERR_HND("lmc.CALC_DEST_LATLON_FROM_QTF(" + ex.ToString() + ")");
            }
        }


        /// <summary>
        /// Same reflected point as CALCULATE_DESTINATION_LATLON, computed inline with d reused for
        /// several values, then encoded at loclength characters. Identical points return the
        /// six-character locator of point 0 whatever loclength is.
        /// </summary>
        public string CALCULATE_DESTINATION_LOCATOR(double lat0, double Lon0, double lat1, double Lon1, int loclength = 6)
        {
            try
            {
                if (lat0 == lat1 && Lon0 == Lon1)
                {
                    return CALCULATE_LOCATOR(lat0, Lon1);
                }

                double d = 0.0;
                double e = 0.0;
                double f = 0.0;
                double Destlat = 0.0;
                double Destlong = 0.0;

                d = 0.0;

                e = Lon0 - Lon1;
                if (CALCULATE_QRB(lat0, Lon0, lat1, Lon1) > dblMaxQrb / 2)
                {
                    e = Lon1 - Lon0;
                }

                if (e < -Math.PI)
                    e = e + Pi2;
                if (e > Math.PI)
                    e = e - Pi2;

                d = Math.Acos(Math.Min(Math.Max((Math.Sin(lat0) * Math.Sin(lat1) + Math.Cos(lat0) * Math.Cos(lat1) * Math.Cos(e)), -1d), 1d));

                // f is the destination latitude. Cos(Acos(x)) here is just the clamped x, the
                // cosine of the azimuth at point 0, and the angular distance is doubled.
                f = Math.Asin(Math.Cos(Math.Acos(Math.Min(Math.Max((Math.Sin(lat1) - Math.Sin(lat0) * Math.Cos(d)) / (Math.Cos(lat0) * Math.Sin(d)), -1), 1))) * Math.Cos(lat0) * Math.Sin(2 * d) + Math.Sin(lat0) * Math.Cos(2 * d));

                Destlat = f;

                double dist = d;

                // From here d holds the cosine of the longitude change, then the change itself as
                // a negated Acos. As in CALCULATE_DESTINATION_LATLON, the sign of e picks east or
                // west.
                d = (Math.Cos(2 * dist) - Math.Sin(lat0) * Math.Sin(f)) / (Math.Cos(lat0) * Math.Cos(f));

                if (d == 1)
                    d = 0.0;
                else
                {
                    d = (Math.Cos(2 * dist) - Math.Sin(lat0) * Math.Sin(f)) / (Math.Cos(lat0) * Math.Cos(f));

                    if (d > 1)
                        d = 1;
                    else if (d < -1)
                        d = -1;

                    d = -Math.Acos(Math.Min(Math.Max(d, -1), 1));
                }

                if (double.IsNaN(d))
                    d = 0.0;

                if (e > 0)
                    Destlong = d + Lon0;
                else
                    Destlong = -d + Lon0;

                if (e == 0.0)
                    Destlong = Lon0;

                if (Destlat > halfpi)
                    Destlat = Destlat - 2 * (Destlat - halfpi);

                if (Destlat < -halfpi)
                    Destlat = -(-Destlat - 2 * (-Destlat - halfpi));

                if (Destlong > Math.PI)
                    Destlong = Destlong - Pi2;

                if (Destlong < -Math.PI)
                    Destlong = Destlong + Pi2;

                return CALCULATE_LOCATOR(Destlat, Destlong, loclength);
            }
            catch
            {
                clsERR.ERR_HND("lmc.DESTINATION_LOCATOR(" + lat0.ToString() + ", " + Lon0.ToString() + ", " + lat1.ToString() + ", " + Lon1.ToString() + ")");
                return "";
            }
        }

        public double[] LATLON_TO_ECEF_CARTESIAN(double lat, double lon, double alt) // radians to ECEF x,y,z
        {
            try
            {
                double v = 0.0;
                double x = 0.0;
                double y = 0.0;
                double z = 0.0;

                // v is the prime-vertical radius of curvature in metres, alt is metres above the
                // ellipsoid, and the result {x, y, z} is in metres. Example: lat 0, lon 0 and alt
                // 0 give v = WGS84_a and {6378137, 0, 0}. An exception yields three zeros.
                v = (WGS84_a) / Math.Sqrt(1 - (WGS84_e) * Math.Pow(Math.Sin(lat), 2));
                x = (v + alt) * Math.Cos(lat) * Math.Cos(lon);
                y = (v + alt) * Math.Cos(lat) * Math.Sin(lon);
                z = ((1 - (WGS84_e)) * v + alt) * Math.Sin(lat);

                return new double[] { x, y, z };
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.LATLON_TO_ECEF_CARTESIAN(" + ex.ToString() + ")");
                return new double[3];
            }
        }

        public void CARTESIAN_TO_LATLON(double x, double y, double z, double T, ref double lat, ref double lon)
        {
            try
            {
                // T is taken as the squared radius, so z/√T is the sine of latitude. Latitude and
                // longitude are returned in degrees, longitude over 0..360.
                lat = Math.Asin(z / Math.Sqrt(T)) * r2d;
                lon = FNrange(Math.Atan2(y, x)) * r2d;
            }
            catch (Exception ex)
            {
                // After an exception, lat and lon keep the caller's values.
                clsERR.ERR_HND("lmc.CARTESIAN_TO_LATLON(" + ex.ToString() + ")");
            }
        }

        public double[] ECEF_CARTESIAN_TO_LATLON(double x, double y, double z) // ECEF x,y,z to radians
        {
            try
            {
                double a = 0.0;
                double b = 0.0;
                double theta = 0.0;
                double lat = 0.0;
                double lon = 0.0;
                double n = 0.0;
                double alt = 0.0;

                // Closed-form inverse with no iteration. Here a is the semi-minor axis, b the
                // second eccentricity and theta an auxiliary angle, and latitude comes from one
                // Atan2 with cubic sin/cos terms. Longitude is moved to 0–2π by FNrange, and the
                // result is {lat, lon, alt} in radians and metres.
                a = Math.Sqrt(WGS84_a * WGS84_a * (1 - WGS84_e));
                b = Math.Sqrt((WGS84_a * WGS84_a - a * a) / (a * a));
                double p = Math.Sqrt(x * x + y * y);
                theta = Math.Atan2(WGS84_a * z, a * p);

                lon = Math.Atan2(y, x);
                lat = Math.Atan2((z + b * b * a * Math.Pow(Math.Sin(theta), 3)), p - WGS84_a * WGS84_e * Math.Pow(Math.Cos(theta), 3));

                n = WGS84_a / Math.Sqrt(1 - WGS84_e * Math.Pow(Math.Sin(lat), 2));
                alt = p / Math.Cos(lat) - n;
                lon = FNrange(lon);

                return new double[] { lat, lon, alt };
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.ECEF_CARTESIAN_TO_LATLON(" + ex.ToString() + ")");
                return new double[3];
            }
        }

        /// <summary>
        /// Grid reference for a radian point using one of three parameter sets, checked in order:
        /// is_EI, then any point whose six-character locator starts with "IN89", then the default.
        /// Each path shifts WGS84 coordinates onto the target ellipsoid, projects them to easting
        /// and northing and formats the text. FIELD_HEIGHT is passed as the height, so the height
        /// used is 10 metres.
        /// </summary>
        public string LATLON_TO_NGR(double lat, double Lon, bool is_EI = false)
        {
            try
            {
                double[] xyz = null;
                double[] en = null;
                string locator = CALCULATE_LOCATOR(lat, Lon);
 
                if (is_EI)
                {
                    // After the height come the semi-major axis, the squared eccentricity, three
                    // translations in metres, three rotations in arcseconds and a scale in parts
                    // per million. LATLON_TO_NE then takes both semi-axes, the easting and
                    // northing offsets, the scale factor, the squared eccentricity and the origin
                    // longitude and latitude in radians.
                    xyz = LATLON_DEC_TO_LATLON_CARTESIAN(lat, Lon, FIELD_HEIGHT, 6377340.189, 0.00667054015, -482.530, 130.596, -564.557, 1.042, 0.214, 0.631, -8.15);
                    en = LATLON_TO_NE(xyz[0], xyz[1], 6377340.189, 6356034.447, 200000.0, 250000.0, 1.000035, 0.00667054015, -0.139626340159546, 0.933751149816966);
                    return NE_TO_NGR(en[0], en[1], false, true);
                }
                // CALCULATE_LOCATOR returns "" on failure, and then Substring(0, 4) throws and the
                // catch returns "".
                if (locator.Substring(0,4) == "IN89")
                {
                    xyz = LATLON_DEC_TO_LATLON_CARTESIAN(lat, Lon, FIELD_HEIGHT, 6378388.0, 0.0067226700223333, 83.901, 98.127, 118.635,0,0,0,0);
                    en = LATLON_TO_NE(xyz[0], xyz[1], 6378388.0, 6356911.946, 500000.0, 0.0, 0.9996, 0.0067226700223333, -0.0523598775598, 0);
                    return NE_TO_NGR(en[0], en[1],true, false);
                }
                //Convert the geographic (lat-lon) input coordinates to ETRS89 Cartesian (x, y, z) ones.
                xyz = LATLON_DEC_TO_LATLON_CARTESIAN(lat, Lon, FIELD_HEIGHT,6377563.396, 0.0066705397616, -446.448,  125.157, -542.06,-0.1502, -0.247, -0.8421, 20.4894);
                en = LATLON_TO_NE(xyz[0], xyz[1], 6377563.396, 6356256.91, 400000.0, -100000.0, 0.9996012717, 0.0066705397616, -0.0349065850398866, 0.855211333477221);

                return NE_TO_NGR(en[0], en[1],false,false);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.LATLON_TO_NGR(" + ex.ToString() + ")");
                return "";
            }
        }
        
        /// <summary>
        /// Moves a WGS84 point in radians to another datum. It goes to ECEF metres through
        /// LATLON_TO_ECEF_CARTESIAN, applies a small-angle seven-parameter shift, and comes back to
        /// latitude and longitude on the ellipsoid given by a2 and e2. Returns {lat, lon} in
        /// radians, or zeros after an exception.
        /// </summary>
        private double[] LATLON_DEC_TO_LATLON_CARTESIAN(double lat, double lon, double h, double a2, double e2, double xp, double yp, double zp, double xr, double yr, double zr, double s)
        {
           //Clarke1880w84.psm File
		   //a 6378388.000 6378137.000 : semi-major axis of ellipsoid, metres
		   // b 6356911.946 6356752.3142 : semi-minor axis of ellipsoid, metres
		   // e2 0.00672267002233330 0.00669437999013450

            try
            {
                //Convert the geographic (lat-lon) input coordinates to ETRS89 Cartesian(x, y, z) ones.
                double[] xyz = LATLON_TO_ECEF_CARTESIAN(lat, lon, h);
                double x = xyz[0];
                double y = xyz[1];
                double z = xyz[2];

                // s is in parts per million and the rotations are in arcseconds; they become a
                // factor and radians here. The three shift lines below add the translation, a
                // linearised rotation and the scale.
                double s1 = s * 0.000001;
                double xr1 = (xr / 3600) * d2r;
                double yr1 = (yr / 3600) * d2r;
                double zr1 = (zr / 3600) * d2r;

                //Apply the appropriate shifts.
                double xx = x + x * s1 - y * zr1 + z * yr1 + xp;
                double xy = x * zr1 + y + y * s1 - z * xr1 + yp;
                double xz = -1 * x * yr1 + y * xr1 + z + z * s1 + zp;

                //Convert the shifted ETRS89 Cartesian(x, y, z) coordinates to (lat-lon)
                double longitude = Math.Atan(xy / xx);
                double p = Math.Sqrt((xx) * (xx) + (xy) * (xy));
                double latitude1 = Math.Atan(xz / (p * (1 - e2)));

                //For the latitude calculation, iterate around until the difference of the outputs(nlat and nlat2) is
                //sufficiently small.
                double vv = a2 / (Math.Sqrt(1 - e2 * (Math.Sin(latitude1) * Math.Sin(latitude1))));
                // nlat starts at 1, so the loop runs at least once. Latitude is refined until one
                // pass changes it by no more than 1e-3 rad, with vv taken from the first estimate.
                double nlat = 1f;

                while (nlat > 1E-03)
                {
                    double newlat = Math.Atan((xz + e2 * vv * Math.Sin(latitude1)) / p);
                    nlat = Math.Abs(newlat - latitude1);
                    latitude1 = newlat;
                }

                return new double[] { latitude1, longitude };
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.LATLON_DEC_TO_LATLON_CARTESIAN(" + ex.ToString() + ")");
                return new double[2];
            }
        }

        /// <summary>
        /// Transverse Mercator series projection. Inputs are in radians and axes in metres; e0 and
        /// n0 are added to easting and to the meridional arc, f0 scales both axes, and lam0 and
        /// phi0 are the origin. Easting is a series in odd powers of the longitude offset, and
        /// northing is the arc from NGR_MARC plus even powers.
        /// </summary>
        private double[] LATLON_TO_NE(double lat, double Lon, double a, double b, double e0, double n0, double f0, double e2, double lam0, double phi0)
        {
           //Clarke1880w84.psm File
		   //a 6378388.000 6378137.000 : semi-major axis of ellipsoid, metres
		   // b 6356911.946 6356752.3142 : semi-minor axis of ellipsoid, metres
		   // e2 0.00672267002233330 0.00669437999013450

            try
            {
                double phi = lat;//Lat-Lon to North-East Conversion - 01
                double lambda2 = Lon;
                double a1glat = a * f0;
                double b1glon = b * f0;
                double sinSqLat1 = Math.Sin(phi) * Math.Sin(phi);
                double v1glat = a1glat / Math.Sqrt(1 - e2 * sinSqLat1);
                double ro1glat = v1glat * (1 - e2) / (1 - e2 * sinSqLat1);
                double nu = v1glat / ro1glat - 1; //Lat-Lon to North-East Conversion - 02
                double lambdaDelt = lambda2 - lam0; //Lat-Lon to North-East Conversion - 03
                double vCosPhi_1 = v1glat * Math.Cos(phi); //Lat-Lon to North-East Conversion - 04
                double cosCubedPhid = Math.Cos(phi) * Math.Cos(phi) * Math.Cos(phi); //Lat-Lon to North-East Conversion - 05
                double tanSqPhid = Math.Tan(phi) * Math.Tan(phi); //Lat-Lon to North-East Conversion - 06
                double n4 = v1glat / 6 * cosCubedPhid * (v1glat / ro1glat - tanSqPhid); //Lat-Lon to North-East Conversion - 07
                double cosNintPhId = Math.Pow(Math.Cos(phi), 5) ; //Lat-Lon to North-East Conversion - 08
                double tanFrthPhid = Math.Pow(Math.Tan(phi), 4) ; //Lat-Lon to North-East Conversion - 09
                double n5 = v1glat / 120 * cosNintPhId * (5 - 18 * tanSqPhid + tanFrthPhid + 14 * nu - 58 * tanSqPhid * nu); //Lat-Lon to North-East Conversion - 10
                double E = e0 + lambdaDelt * vCosPhi_1 + Math.Pow(lambdaDelt, 3) * n4 + Math.Pow(lambdaDelt, 5) * n5; //Calculate easting
                // n_ uses the axes already scaled by f0, and that scale cancels in the ratio.
                double n_ = (a1glat - b1glon) / (a1glat + b1glon); //Lat-Lon to North-East Conversion - 15
                double M = NGR_MARC(b1glon, n_, phi0, phi) + n0; //Lat-Lon to North-East Conversion - 16
                double n2 = v1glat / 2 * Math.Sin(phi) * Math.Cos(phi); //Lat-Lon to North-East Conversion - 17
                double n3 = v1glat / 24 * Math.Sin(phi) * cosCubedPhid * (5 - tanSqPhid + 9 * nu); //Lat-Lon to North-East Conversion - 18
                double n6 = v1glat / 720 * Math.Sin(phi) * cosNintPhId * (61 - 58 * tanSqPhid + tanFrthPhid); //Lat-Lon to North-East Conversion - 19
                double N = M + lambdaDelt * lambdaDelt * n2 + Math.Pow(lambdaDelt, 4) * n3 + Math.Pow(lambdaDelt, 6) * n6; //Lat-Lon to North-East Conversion - 20
                
                // Rounds to centimetres and then to whole metres, and returns {E, N}. Math.Round
                // defaults to round-half-to-even, so an exact .5 goes to the even neighbour, e.g.
                // 2.5 becomes 2.
                N = Math.Round(N * 100) / 100;
                E = Math.Round(E * 100) / 100;
                
                E = Math.Round(E);
                N = Math.Round(N);
                
                return new double[] { E, N };
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.LATLON_TO_NE(" + ex.ToString() + ")");
                return new double[2];
            }
        }

        /// <summary>
        /// Formats whole-metre easting and northing as letters plus five-digit references. With
        /// in89 set, a fixed two-letter prefix is chosen by northing. Letters outside A–Z give "",
        /// and is_EI keeps only the second letter.
        /// </summary>
        private string NE_TO_NGR(double east, double north, bool in89 = false, bool is_EI = false)
        {
 
            ///<summary>
            ///North-Easting to GR AND simple imperfect check to see if it is outside the OSGB grid
            /// </summary>
            string gridRef;
            try
            {
                if (in89)
                {
                   
                    // Example with in89: east 612345 and north 5512345 give "WA 12345 12345",
                    // dropping the first digit of the easting and the first two of the northing. A
                    // northing of 5500000 or less picks "WV".
                    string EE = east.ToString();
                    string ER = north.ToString();
                    if (EE.Length < 6)
                    {
                        EE = EE.PadLeft(6,Convert.ToChar("0"));
                    }
                    if (ER.Length < 6)
                    {
                        ER = ER.PadLeft(6, Convert.ToChar("0"));
                    }
                    if(north > 5500000)
                    {
                        gridRef = "WA " + EE.Substring(1) + " " + ER.Substring(2);
                    }
                    else
                    {
                        gridRef = "WV " + EE.Substring(1) + " " + ER.Substring(2);
                    }
                    return gridRef;
                }
                // 500 km squares pick the first letter and 100 km squares the second, counted from
                // 17 and 20. Indices above 7 get 1 added so that 'I' is skipped. Example: east
                // 530000 and north 180000 give a first index of 1 − 0 + 17 = 18, which becomes 19,
                // 'T'. letterN is 1.8, so the second index is 20 − 5 + 0 = 15, which becomes 16,
                // 'Q'.
                double letterE = east / 500000;
                double letterN = north / 500000;
                double char1 = Math.Floor(letterE) - 5 * Math.Floor(letterN) +17;
                letterN = 5 * (letterN - Math.Floor(letterN));
                letterE = 20 - 5 * Math.Floor(letterN) + Math.Floor(5 * (letterE - Math.Floor(letterE)));
                if (letterE > 7.5)
                {
                    letterE = letterE + 1;
                }
                if(char1 > 7.5)
                {
                    char1 = char1 + 1;
                }
                // Only the last five digits of each coordinate are kept, with shorter ones
                // zero-padded. For example 530000 becomes "30000" and 4500 becomes "04500", so the
                // example above reads "TQ 30000 80000".
                string eastRef = Convert.ToString(east);
                string northRef = Convert.ToString(north);
                int pLen = eastRef.Length;
                if (pLen < 5)
                {
                    eastRef = eastRef.PadLeft(5, Convert.ToChar("0"));
                    pLen = 5;
                }
                eastRef = eastRef.Substring(pLen - 5);
                pLen = northRef.Length;
                if (pLen < 5)
                {
                    northRef = northRef.PadLeft(5, Convert.ToChar("0"));
                    pLen = 5;
                }
                northRef = northRef.Substring(pLen - 5);
                // Convert.ToChar on a negative value throws, which also ends in the catch and
                // returns "".
                string bigLetter = Convert.ToChar(Convert.ToInt32(char1 + 65)).ToString();
                string smallLetter = Convert.ToChar(Convert.ToInt32(letterE + 65)).ToString();
                //TESTING OUTSIDE BOUNDS
                if (STRING_THINGS.STR_TO_ASC(bigLetter) < 65 || STRING_THINGS.STR_TO_ASC(bigLetter) > 90 ||
                    STRING_THINGS.STR_TO_ASC(smallLetter) < 65 || STRING_THINGS.STR_TO_ASC(smallLetter) > 90)
                {
                    return "";
                }

                if(is_EI)
                    gridRef = smallLetter + " " + eastRef + " " + northRef;
                else
                    gridRef = bigLetter + smallLetter + " " + eastRef + " " + northRef;
                
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.NE_TO_NGR(east: " + east.ToString() + ", north: " + north.ToString() + ".   " + ex.ToString() + ")");
                gridRef = "";
            }

            return gridRef;
        }
        
        private double NGR_MARC(double bf0, double n, double phi0, double phi)
        {
            try
            {
                // Meridional arc length from phi0 to phi as a series in n, scaled by bf0, the
                // semi-minor axis times the scale factor. At phi = phi0 every term is 0.
                return bf0 * ((1 + n + 1.25 * (n * n) + 1.25 * (n * n * n)) * (phi - phi0) -
                    (3 * n + 3 * (n * n) + 2.625 * (n * n * n)) * Math.Sin(phi - phi0) * Math.Cos(phi + phi0) +
                    (1.875 * (n * n) + 1.875 * (n * n * n)) * Math.Sin(2 * (phi - phi0)) * Math.Cos(2 * (phi + phi0)) -
                    1.4583333333333333 * (n * n * n) * Math.Sin(3 * (phi - phi0)) * Math.Cos(3 * (phi + phi0)));
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.NGR_MARC(" + ex.ToString() + ")");
                return 0;
            }
        }

        public bool TEP_CHECK( double lat1, double lat2)
        {
            // Transequatorial quick calc
            try
            {
                // Compares Math.Sign values. A latitude of exactly 0 has sign 0, so 0 against any
                // nonzero latitude returns true, and 0 against 0 returns false. NaN makes
                // Math.Sign throw, and the catch returns false.
                if (Math.Sign(lat1) != Math.Sign(lat2))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.TEP_CHECK(" + ex.ToString() + ")");
                return false;
            }
        }

        public double DATE_TO_DEC_YEAR(DateTime d)
        {
            try
            {
                // DayOfYear starts at 1, so midnight on 1 January already adds 1/365 (or 1/366).
                // Example: 1 January 2023 at 12:00 gives 2023 + 1.5/365 ≈ 2023.00411.
                // DEC_YEAR_TO_DATE subtracts the same extra day.
                if (DateTime.IsLeapYear(d.Year))
                    return Convert.ToDouble(d.Year) + (Convert.ToDouble(d.DayOfYear) + (Convert.ToDouble(d.Millisecond) / 3600000 + Convert.ToDouble(d.Second) / 3600 + Convert.ToDouble(d.Minute) / 60 + Convert.ToDouble(d.Hour)) / 24) / 366;
                else
                    return Convert.ToDouble(d.Year) + (Convert.ToDouble(d.DayOfYear) + (Convert.ToDouble(d.Millisecond) / 3600000 + Convert.ToDouble(d.Second) / 3600 + Convert.ToDouble(d.Minute) / 60 + Convert.ToDouble(d.Hour)) / 24) / 365;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.DATE_TO_DEC_YEAR(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Decimal year from separate parts, including years DateTime cannot hold. Leap status
        /// follows the rule for the year's range. The day of year is then read from a date in 2008
        /// (leap) or 2009 (common) with the same month, day and time.
        /// </summary>
        public double DATEPART_TO_DEC_YEAR(double kYear, int kMonth, int kDay, int kHour, int kMin, int kSec, int kMilli)
        {
            try
            {
                double dYear = 0.0;

                DateTime tempD = default(DateTime);
                bool leap = false;

                // Years before 15 October 1582, including negative years, stay non-leap because no
                // branch sets leap for them.
                if (kYear > 9999)
                {
                    // This year is definitely a leap year, because
                    // that's when the astronomical definition of year
                    // was arbitrarily adopted to be an integer multiple
                    // of 4.  This works in conjunction with the
                    // definition of when to add the leap year, rather
                    // than trying to figure out if Feb. 29 was actually
                    // also in the date... so we can remember leap years
                    // correctly even if our calendar changes or
                    // disappears all together, both current concerns.
                    if (kYear % 4 == 0)
                        leap = true;
                }
                else if (kYear > 1582)
                {
                    // Convert.ToInt32 rounds the double year, so 2024.6 is tested as 2025.
                    leap = DateTime.IsLeapYear(Convert.ToInt32(kYear));
                }
                else if (kYear == 1582 && kMonth > 10)
                {
                    leap = DateTime.IsLeapYear(Convert.ToInt32(kYear));
                }
                else if (kYear == 1582 && kMonth == 10 && kDay > 14)
                {
                    leap = DateTime.IsLeapYear(Convert.ToInt32(kYear));
                }

                if (leap)
                {
                    // Convert.ToDateTime parses the text, so an impossible month, day or hour
                    // throws and the method returns 0. Milliseconds are added numerically, not
                    // parsed. Example: 2024-03-01 00:00 is day 61 in 2008, giving 2024 + 61/366 ≈
                    // 2024.1667.
                    tempD = Convert.ToDateTime("2008-" + kMonth.ToString().PadLeft(2, Convert.ToChar("0")) + "-" + kDay.ToString().PadLeft(2, Convert.ToChar("0")) + " " + kHour.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + kMin.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + kSec.ToString().PadLeft(2, Convert.ToChar("0")));
                    dYear = Math.Abs(kYear) + (Convert.ToDouble(tempD.DayOfYear) + (kMilli / 3600000.0 + kSec / 3600.0 + kMin / 60.0 + kHour) / 24) / 366;
                }
                else
                {
                    // If we have 29th Feb but in a non-leap year, force demotion
                    if (kMonth == 2 && kDay == 29)
                        kDay = 28;

                    tempD = Convert.ToDateTime("2009-" + kMonth.ToString().PadLeft(2, Convert.ToChar("0")) + "-" + kDay.ToString().PadLeft(2, Convert.ToChar("0")) + " " + kHour.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + kMin.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + kSec.ToString().PadLeft(2, Convert.ToChar("0")));
                    dYear = Math.Abs(kYear) + (Convert.ToDouble(tempD.DayOfYear) + (kMilli / 3600000.0 + kSec / 3600.0 + kMin / 60.0 + kHour) / 24) / 365;
                }

                // Negative years are computed on their magnitude and negated here.
                if (kYear < 0)
                    return -dYear;

                return dYear;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.DATEPART_TO_DEC_YEAR(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        public DateTime DEC_YEAR_TO_DATE(double d)
        {
            DateTime ret = default(DateTime);

            try
            {
                // Inverse of DATE_TO_DEC_YEAR: the fraction times the year length, less the extra
                // day that method adds, goes onto 1 January. Example: 2023.00411 gives about 1.5 −
                // 1 = 0.5 day, i.e. 1 January 2023 at 12:00. A fraction of 0 lands on 31 December
                // of the year before.
                if (DateTime.IsLeapYear(Convert.ToInt32(Math.Floor(d))))
                {
                    ret = new DateTime(Convert.ToInt32(Math.Floor(d)), 1, 1);
                    ret = (ret.AddDays((366 * (d - Math.Floor(d)) - 1)));
                }
                else
                {
                    ret = new DateTime(Convert.ToInt32(Math.Floor(d)), 1, 1).AddDays((365 * (d - Math.Floor(d)) - 1f));
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.DEC_YEAR_TO_DATE(" + ex.ToString() + ")");
                // A failure, such as a year outside 1–9999, returns the current UTC time rather
                // than a marker value.
                ret = DateTime.UtcNow;
            }

            return ret;
        }

        public void DATE_TO_DATE_STRUCTURE(DateTime dDate, ref date_parts AD)
        {
            try
            {
                AD.dYear = dDate.Year;
                AD.dMonth = dDate.Month;
                AD.dDay = dDate.Day;
                AD.dHour = dDate.Hour;
                AD.dMinute = dDate.Minute;
                AD.dSecond = dDate.Second;
                AD.dMillisecond = dDate.Millisecond;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.DATE_TO_DATE_STRUCTURE(" + ex.ToString() + ")");
            }
        }

        public void DATE_STRUCTURE_TO_DATE_TEXT(date_parts AD, ref string sDate)
        {
            try
            {
                // Produces yyyy-MM-dd HH:mm:ss text. dYear prints through double.ToString, so a
                // whole year has no decimals. Milliseconds are not included.
                sDate = AD.dYear.ToString() + "-" + AD.dMonth.ToString().PadLeft(2, Convert.ToChar("0")) + "-" + AD.dDay.ToString().PadLeft(2, Convert.ToChar("0")) + " " + AD.dHour.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + AD.dMinute.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + AD.dSecond.ToString().PadLeft(2, Convert.ToChar("0"));
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("lmc.DATE_STRUCTURE_TO_DATE_TEXT(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Fills AD from text. When STRING_THINGS.IS_DATE accepts the combined date and time, both
        /// are parsed directly. Otherwise the date is split into year, month and day at its last
        /// two '-' signs, which keeps a leading minus on the year, and only the time is parsed,
        /// against a 2008 date. With split_date the time is the part after the last space of sDate.
        /// </summary>
        public void DATETEXT_TO_DATE_STRUCTURE(string sDate, string sTime, bool split_date, ref date_parts AD)
        {
            try
            {
                DateTime d = default(DateTime);

                if (split_date)
                {
                    sTime = sDate.Substring(sDate.Trim().LastIndexOf(Convert.ToChar(" ")) + 1).Trim();
                    sDate = sDate.Substring(0, sDate.Trim().LastIndexOf(Convert.ToChar(" "))).Trim();
                }

                // String can be iso date or 23-feb-1872 and 08:00:00 - .

                if (STRING_THINGS.IS_DATE(sDate + " " + sTime))
                {
                    d = Convert.ToDateTime(sDate + " " + sTime);
                    AD.dYear = d.Year;
                    AD.dMonth = d.Month;
                    AD.dDay = d.Day;
                    AD.dHour = d.Hour;
                    AD.dMinute = d.Minute;
                    AD.dSecond = d.Second;
                    AD.dMillisecond = d.Millisecond;
                }
                else
                {
                    string strD = sDate;
                    // Example: "-500-03-15" gives day 15, month 3 and the year text "-500", which
                    // goes to STR_TO_NUM.
                    AD.dDay = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(strD.Substring(strD.LastIndexOf(Convert.ToChar("-")) + 1)));
                    strD = strD.Substring(0, strD.LastIndexOf(Convert.ToChar("-")));
                    AD.dMonth = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(strD.Substring(strD.LastIndexOf(Convert.ToChar("-")) + 1)));
                    strD = strD.Substring(0, strD.LastIndexOf(Convert.ToChar("-")));
                    AD.dYear = NUMBER_THINGS.STR_TO_NUM(strD);
                    d = Convert.ToDateTime("2008-" + AD.dMonth.ToString().PadLeft(2, Convert.ToChar("0")) + "-" + AD.dDay.ToString().PadLeft(2, Convert.ToChar("0")) + " " + sTime);
                    AD.dHour = d.Hour;
                    AD.dMinute = d.Minute;
                    AD.dSecond = d.Second;
                    AD.dMillisecond = d.Millisecond;
                }
            }
            catch (Exception ex)
            {
                // If parsing fails part way, the fields already written keep their new values.
                clsERR.ERR_HND("lmc.DATETEXT_TO_DATE_STRUCTURE(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Four-quadrant arctangent from 0 to 2π, built from Atan(y/x). Examples: (−1, 1) gives
        /// −π/4 + 2π = 7π/4, and (1, −1) gives −π/4 + π = 3π/4.
        /// </summary>
        public double FNatn2(double y, double x)
        {
            try
            {
                double Ab = 0.0;

                Ab = Math.Atan(y / x);
                if (x < 0) { Ab = Ab + Math.PI; }
                if (y < 0 && x > 0) { Ab = Ab + Pi2; }
                return Ab;
            }
            catch
            {
                return 0.0;
            }
        }

        public double MOD_RET(double n, double d)
        {
            try
            {
                // Floored modulo, so the result takes the sign of d. Example: n −1 and d 360 give
                // −1 − 360·(−1) = 359.
                return n - d * Math.Floor(n / d);
            }
            catch
            {
            }

            return 0.0;
        }

        public double FNrange(double x)
        {
            // Return an angle in the range 0 to Pi2
            try
            {
                double temp = 0.0;
                temp = x / Pi2;
                // Example: −π/2 gives temp −0.25 with whole part 0, so Ret is −π/2 and becomes
                // 3π/2 after adding 2π. For 5π, temp is 2.5 with whole part 2, so Ret is π.
                double Ret = Pi2 * (temp - FNipart(temp));
                if (Ret < 0)
                { Ret = Pi2 + Ret; }
                return Ret;
            }
            catch
            {
                return 0.0;
            }
        }

        public double FNipart(double x)
        {
            try
            {
                // Truncation toward zero: −2.7 gives −2 and 2.7 gives 2. NaN makes Math.Sign
                // throw, and the catch returns 0.
                return Math.Sign(x) * Math.Floor(Math.Abs(x));
            }
            catch
            {
                return 0.0;
            }
        }
    }
}
