/*
 * Converts between strings and doubles leniently and turns distances, angles and colour parameters
 * into clamped integers. Strings with an upper-case exponent marker go straight to invariant
 * double parsing. All other strings pass through CORRECT_DIGIT first, which rewrites commas,
 * trailing text and repeated dots; failures are logged through ERROR_THINGS and give 0 or false.
 * The integer helpers round with Convert.ToInt32 and clamp to fixed floors and ceilings. Parsing
 * and formatting are static; the other helpers need an instance, which carries its own Random.
 */
using System;

namespace Live_MUF
{

    public class NUMBER_THINGS
    {
        readonly Random objRandom = new Random();

        /// <summary>
        /// Static receiver for the parsed value in IS_NUMBER, where only the bool result is used.
        /// </summary>
        private static double dTpNm;
        private const string con_num = "0123456789";
        private readonly ERROR_THINGS clsERR = new ERROR_THINGS();
        /// <summary>
        /// Added to the denominators in AURORA_RGB_MOD so all-zero inputs do not divide by zero.
        /// </summary>
        private readonly double dblSmallNumber = 1E-09;
        private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        
        /// <summary>
        /// returns a "random" number between the two values
        /// </summary>
        /// <param name="Low">Low end of the spectrum: Number</param>
        /// <param name="High">Hig end of the spectrum: Number</param>
        /// <returns>returns a number from the Low to High</returns>
        public int GetRandomNumber(int Low = 1, int High = 23)
        {
            // Random.Next excludes its upper bound, so High + 1 makes High reachable; the defaults
            // give 1 to 23 inclusive.
            return objRandom.Next(Low, High + 1);
        }

        /// <summary>
        /// Normalises a numeric string for invariant parsing. Null or blank input gives errReturn;
        /// otherwise commas become dots, everything from the first space on is dropped, and when
        /// several dots remain only the last stays as the decimal point. For example, "1,234.56
        /// MHz" becomes "1.234.56", then "1234.56". A lone comma is read as a decimal point, so
        /// "3,5" becomes "3.5".
        /// </summary>
        private static string CORRECT_DIGIT(string strNumber, string errReturn)
        {
            try
            {
                if (strNumber == null)
                {
                    return errReturn;
                }
                else if (string.IsNullOrEmpty(strNumber.Trim()))
                {
                    return errReturn;
                }

                strNumber = strNumber.Replace(",", ".");
                if (strNumber.IndexOf(" ") > -1)
                {
                    strNumber = strNumber.Substring(0, strNumber.IndexOf(" ")).Trim();
                }

                // The left part keeps everything before the last dot, with its dots removed. The
                // right part starts at the last dot, which is stripped and re-added once.
                if (strNumber.IndexOf(".") > -1 && strNumber.IndexOf(".") != strNumber.LastIndexOf("."))
                {
                    string strLeft = strNumber.Substring(0, strNumber.LastIndexOf("."));
                    string strRight = strNumber.Substring(strNumber.LastIndexOf("."));
                    strNumber = strLeft.Replace(".", "") + "." + strRight.Replace(".", "");
                }

                return strNumber;
            }
            catch (Exception ex)
            {
                var clERR = new ERROR_THINGS();
                clERR.ERR_HND("NMB.CORRECT_DIGIT(" + strNumber + " Length " + strNumber.Length 
                        + ", error: " + ex.ToString() + ")");

                return errReturn;
            }
        }

        public static double STR_TO_NUM_DXC(string strNumber, string errorstuff)
        {
            try
            {
                // Only an upper-case "E-" or "E+" (the Replace turns the plus into a minus for
                // this test) takes the Float parse without CORRECT_DIGIT. Other strings are
                // normalised first, and blank input becomes "0.0", which parses to 0.
                if (strNumber.Replace("+", "-").IndexOf("E-") > -1)
                { // IT IS SCIENTIFIC NOTATION
                    return double.Parse(strNumber.Trim(), System.Globalization.NumberStyles.Float,
                        System.Globalization.NumberFormatInfo.InvariantInfo);
                }
                else
                {
                    return double.Parse(CORRECT_DIGIT(strNumber, "0.0"), System.Globalization.NumberStyles.Any,
                        System.Globalization.NumberFormatInfo.InvariantInfo);
                }
            }
            catch(Exception ex)
            {
                // On a parse failure, the text, its length and the caller's context string are
                // logged, and 0 is returned.
                var NUMBER_THINGS = new ERROR_THINGS();
                NUMBER_THINGS.ERR_HND("NMB.STR_TO_NUM_DXC(" + strNumber + " Length " + strNumber.Length 
                    + " - " + errorstuff + ", error: " + ex.ToString() + ")");

                return 0.0;
            }
        }

        /// <summary>
        /// Same parsing rules as STR_TO_NUM_DXC, but with no caller context in the log entry.
        /// </summary>
        public static double STR_TO_NUM(string strNumber)
        {
            try
            {
                if (strNumber.Replace("+", "-").IndexOf("E-") > -1)
                { // IT IS SCIENTIFIC NOTATION
                    return double.Parse(strNumber.Trim(), System.Globalization.NumberStyles.Float,
                        System.Globalization.NumberFormatInfo.InvariantInfo);
                }
                else
                {
                    return double.Parse(CORRECT_DIGIT(strNumber, "0.0"), System.Globalization.NumberStyles.Any,
                        System.Globalization.NumberFormatInfo.InvariantInfo);
                }
            }
            catch(Exception ex)
            {
                var NUMBER_THINGS = new ERROR_THINGS();
                NUMBER_THINGS.ERR_HND("NMB.STR_TO_NUM_RAW(" + strNumber + " Length " + strNumber.Length 
                    + ", error: " + ex.ToString() + ")");

                return 0.0;

            }
        }

        public static string NUM_TO_STR(string sFormat, double dNumber)
        {
            try
            {
                // sFormat is a .NET numeric format string such as "F2". A format the runtime
                // rejects is logged and gives "0.0".
                return dNumber.ToString(sFormat);
            }
            catch(Exception ex)
            {
                var NUMBER_THINGS = new ERROR_THINGS();
                NUMBER_THINGS.ERR_HND("NMB.NUM_TO_STR(" + ex.ToString() + ")");                    
                return "0.0";
            }
        }

        /// <summary>
        /// Uses the same routing as STR_TO_NUM but with TryParse. Blank input becomes "" and so
        /// returns false; any exception also returns false.
        /// </summary>
        public static bool IS_NUMBER(string strNumber)
        {
            try
            {
                if (strNumber.Replace("+", "-").IndexOf("E-") > -1)
                { // IT IS SCIENTIFIC NOTATION
	            return double.TryParse(strNumber.Trim(),
                        System.Globalization.NumberStyles.Float, System.Globalization.NumberFormatInfo.InvariantInfo,
		                out dTpNm);
                }
                else
                {
                    return double.TryParse(CORRECT_DIGIT(strNumber, ""),
                        System.Globalization.NumberStyles.Any, System.Globalization.NumberFormatInfo.InvariantInfo,
		                out dTpNm);
                }
            }
            catch
            {
                return false;
            }
        }
 /// <summary>
 /// Rounds myNumber / myDivisor with Convert.ToInt32, which rounds halves to even (10 / 4 = 2.5
 /// gives 2). Returns min_return when the result is below start_point or below min_return. A zero
 /// divisor gives a non-finite quotient, Convert throws, and min_return is returned.
 /// </summary>
 public int INTEGER_DIVIDED_BY(double myNumber, double myDivisor, int min_return, int start_point)
        {
            try
            {
                var tmpInt = Convert.ToInt32(myNumber / myDivisor);
                if (tmpInt < start_point | tmpInt < min_return)
                {
                    return min_return;
                }
                else
                {
                    return tmpInt;
                }
            }
            catch
            {
                return min_return;
            }
        }
        /// <summary>
        /// Caps myNumber at clsLiveMufCalcs.dblMaxQrb, then returns tan³(myNumber / 13400) / 3
        /// rounded, with a floor of 3. For example, 20000 gives tan(1.4925) ≈ 12.7 and so ≈ 688,
        /// while 10000 gives ≈ 0.26 and so 3. The tangent's pole lies near 21049; past it the value
        /// turns negative and becomes 3.
        /// </summary>
        public int INTEGER_TAN(double myNumber)
        {
            try
            {
                if(myNumber > clsLiveMufCalcs.dblMaxQrb)
                {
                    myNumber = clsLiveMufCalcs.dblMaxQrb;
                }
                myNumber = Convert.ToInt32(Math.Tan(myNumber / 13400) * Math.Tan(myNumber / 13400) * (Math.Tan(myNumber / 13400) / 6) * 2);

                if (myNumber < 3)
                {
                    return 3;
                }
                return Convert.ToInt32(myNumber);

            }
            catch
            {
                return 3;
            }
        }
        /// <summary>
        /// Returns a value between 3 and 150000 from a distance and an angle, and a qAng of 0 gives
        /// 3 directly. Below 10015, the value is (qrbMid / 20050 + 0.5) · 40 · tan²(qrbMid / 16000)
        /// · qAng. For example, qrbMid 8000 and qAng 1 give 0.899 · 11.94 ≈ 10.7, which rounds to
        /// 11.
        /// </summary>
        public int INTEGER_MAP_LINE(double qrbMid, double qAng, int intReturn, double full_angle)
        {
            try
            {

                if (qAng == 0)
                {
                    intReturn = 3;
                }
                else if (qrbMid < 10015)
                {
                    intReturn = Convert.ToInt32((qrbMid / 20050 + 0.5) * (Math.Tan(qrbMid / 16000) * Math.Tan(qrbMid / 16000) * 40) * qAng);
                    
                }
                else
                {
                    // From 10015 on, qrbMid is first capped at dblMaxQrb.
                    if (qrbMid > clsLiveMufCalcs.dblMaxQrb)
                    {
                        qrbMid = clsLiveMufCalcs.dblMaxQrb;
                    }
                    try
                    {
                        if (qrbMid < 19000)
                        {
                            // qrbMid · 0.017453292519943295 / π equals qrbMid / 180. This is
                            // scaled by qAng / √(π − full_angle) and by a factor that grows with
                            // distance: 1.5 below 19000, then 3, 5, 7 and 10 for the bands up to
                            // 19300, 19600, 19750 and beyond. For example, 18000 with qAng 0.5 and
                            // full_angle π − 1 gives 100 · 0.5 · 1.5 = 75.
                            intReturn = Convert.ToInt32(qrbMid * 0.017453292519943295 / Math.PI * (qAng / Math.Sqrt(Math.PI - full_angle)) * 1.5);
                        }
                        else if (qrbMid < 19300)
                        {
                            intReturn = Convert.ToInt32(qrbMid * 0.017453292519943295 / Math.PI * (qAng / Math.Sqrt(Math.PI - full_angle)) * 3);
                        }
                        else if (qrbMid < 19600)
                        {
                            intReturn = Convert.ToInt32(qrbMid * 0.017453292519943295 / Math.PI * (qAng / Math.Sqrt(Math.PI - full_angle)) * 5);
                        }
                        else if (qrbMid < 19750)
                        {
                            intReturn = Convert.ToInt32(qrbMid * 0.017453292519943295 / Math.PI * (qAng / Math.Sqrt(Math.PI - full_angle)) * 7);
                        }
                        else
                        {
                            intReturn = Convert.ToInt32(qrbMid * 0.017453292519943295 / Math.PI * (qAng / Math.Sqrt(Math.PI - full_angle)) * 10);
                        }
                    }
                    catch
                    {
                        // If full_angle is π or more, the root is zero or NaN, Convert.ToInt32
                        // throws on the non-finite value, and 5 is used instead.
                        intReturn = 5;
                    }
                }

                if (intReturn < 3)
                {
                    intReturn = 3;
                }
                else if (intReturn > 150000)
                {
                    intReturn = 150000;
                }
                return intReturn;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("NMB.INTEGER_LINE_CAL(" + ex.ToString() + ")");
                return 3;
            }
        }
        /// <summary>
        /// Interpolates linearly: the expression reduces to MinAngDiff + (MaxAngDiff − MinAngDiff)
        /// · stnsQrb / (2 · maxqrb), capped at MaxAngDiff. For example, 10, 30, 1000, 500 gives 15.
        /// The division is floating point, so a zero maxqrb gives an infinite or NaN value instead
        /// of reaching the catch.
        /// </summary>
        public void AURORA_MARGIN(double MinAngDiff, double MaxAngDiff, double maxqrb, double stnsQrb, ref double auMargin)
        {
            try
            {                
                auMargin = (MaxAngDiff - MinAngDiff) / (maxqrb * 2 + (maxqrb * 2)) * ((stnsQrb) + (stnsQrb)) + MinAngDiff;
                if(auMargin > MaxAngDiff)
                {
                    auMargin = MaxAngDiff;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("NMB.INTEGER_LINE_CAL(" + ex.ToString() + ")");
                auMargin = MinAngDiff;
            }

        }

        /// <summary>
        /// Only two flag combinations do anything. Red off with green and blue on sets green and
        /// blue to the same value; red and green off with blue on sets blue alone; any other
        /// combination leaves all three unchanged. The value is |maxval − minval| / (2·divMax +
        /// maxiso + ε) · |2·divider + iso + ε|, rounded and clamped to [minval, maxval]. For
        /// example, 50, 255, divider 5, divMax 10, iso 2, maxiso 5 gives 205 / 25 · 12 = 98.4,
        /// which rounds to 98.
        /// </summary>
        public void AURORA_RGB_MOD(double minval, double maxval, double divider, double
         divMax, double iso, double maxiso, ref int red, ref int green, ref int blue, 
         bool mod_red, bool mod_green, bool mod_blue)
        {
            try
            {
                if (!mod_red & mod_green & mod_blue)
                {
                    green = Convert.ToInt32((Math.Abs(maxval - minval) / (divMax + divMax + maxiso + dblSmallNumber) * (Math.Abs(divider + divider + iso + dblSmallNumber))));
                    if (green < minval)
                    {
                        green = Convert.ToInt32(minval);
                    }
                    else if (green > maxval)
                    {
                        green = Convert.ToInt32(maxval);
                    }
                    blue = green;
                }
                else if (!mod_red & !mod_green & mod_blue)
                {
                    blue = Convert.ToInt32((Math.Abs(maxval - minval) / (divMax + divMax + maxiso + dblSmallNumber) * (Math.Abs(divider + divider + iso + dblSmallNumber))));
                    if (blue < minval)
                    {
                        blue = Convert.ToInt32(minval);
                    }
                    else if (blue > maxval)
                    {
                        blue = Convert.ToInt32(maxval);
                    }
                }

               
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("NMB.AURORA_RGB_MOD(" + ex.ToString() + ")");
            }

        }

        /// <summary>
        /// Maps the gap max_muf − muf onto a 0–255 channel. It multiplies the gap by
        /// 2.0901639344262297 and rounds, or takes 255 minus that when reversed, then clamps. For
        /// example, max_muf 50 and muf 30 give 41.8, which rounds to 42, or 213 when reversed. A
        /// muf above max_muf gives 0, or 255 when reversed.
        /// </summary>
        public int MUF_RGB_MOD(double muf,bool reversed, int max_muf)
        {
            try
            {
                int retVal = 0;
                if (reversed)
                {
                    retVal = 255 - Convert.ToInt32((max_muf - muf) * 2.0901639344262297);
                }
                else
                {
                    retVal = Convert.ToInt32((max_muf - muf) * 2.0901639344262297);
                }
                if (retVal < 0)
                {
                    retVal = 0;
                }
                else if (retVal > 255)
                {
                    retVal = 255;
                }
                return retVal;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("NMB.MUF_RGB_MOD(" + ex.ToString() + ")");
                return 0;
            }
        }
    }

}
