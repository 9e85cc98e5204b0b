/*
 * Searches a geomagnetic field model, reached through clsGEO_MAG_COF, for dip features and for
 * scatter geometry around one or two stations. FIND_POLE finds the ±90 dip point with a coarse
 * degree grid (POLE_NARROW) and then shrinking distance rings (POLE_NARROW_QRB). GEO_EQUATOR and
 * GEO_EQUATOR_DIP trace a line of chosen dip with stepped latitude or bearing scans that bracket
 * the crossing. The aurora routines place stations on a sphere of radius R, bound a scan with
 * DIFF_LON and DIFF_LAT, call INTSEC for each candidate, and keep passing points in arrays or
 * DataTable rows. Most methods log errors through clsERR instead of throwing.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using static System.Math;

namespace Live_MUF
{
    public class GEO_MAG
    {
        /// <summary>
        /// Source of every field value below. POLE_NARROW, IGRF_NARROW and IGRF_VAR_DEG pass
        /// positions in degrees to IGRF_DEG. The ring and bearing walks pass the positions produced
        /// by the conversion helpers to IGRF2. INTSEC reads component values and a total from
        /// IGRF1. The searches read only the value returned in the dip slot; the other ref
        /// arguments are scratch.
        /// </summary>
        GEO_MAG_COF clsGEO_MAG_COF = new GEO_MAG_COF();
        /// <summary>
        /// All methods except DEBUG_DATA catch their own exceptions, and most pass the method name
        /// and exception text to ERR_HND. A failure therefore shows up as unchanged or partial ref
        /// results rather than as a throw.
        /// </summary>
        ERROR_THINGS clsERR = new ERROR_THINGS();
        STRING_THINGS strSTRING_THINGS = new STRING_THINGS();
        clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        XY_CONVERSIONS clsXY_CONVERSIONS = new XY_CONVERSIONS();

        /// <summary>
        /// Sphere radius for every Cartesian station position. RO = AuHgt + R puts the sample shell
        /// AuHgt above that sphere, so AuHgt must use the same unit as R.
        /// </summary>
        private const double R = 6362;
        /// <summary>
        /// Subtracting a latitude from π/2 gives the colatitude that INTSEC and the Cartesian
        /// formulas expect. Subtracting a colatitude gives the latitude back.
        /// </summary>
        private const double deg90rad = PI * 0.5;
        /// <summary>
        /// Weight on the two absolute angles in the ranking score written to column 5: score =
        /// TOTVAL + (|a1|·A_B + |a2|·A_B) / 2.
        /// </summary>
        private const double A_B = 3.222222;
        private const double PI_TO_DEG = 180 / PI;
        private const double PI_TO_RAD = PI / 180;

        /// <summary>
        /// DIFF_LON adds this to the distance limit as padding. AURORA_CALCS_POINT_ANG uses it as
        /// the distance step of its bearing walk.
        /// </summary>
        public const double Max_iso = 20;
        /// <summary>
        /// Debug text that AURORA_CALCS appends to and DEBUG_DATA writes out. Nothing in this class
        /// clears it, so it grows across calls.
        /// </summary>
        StringBuilder strTest = new StringBuilder();
        /// <summary>
        /// Last DataTable row built. Each writer assigns it from dt.NewRow() before filling and
        /// adding it, so its value between calls has no meaning.
        /// </summary>
        DataRow dr;
        /// <summary>
        /// Finds the point where the dip reaches +90 (North_pole true) or -90. It returns lat and
        /// lon in radians and the best dip in dpfindingDip. A 5° whole-globe grid gives a start,
        /// then up to 46 ring passes each shrink by a factor of 5. If the dip still is not ±90, a
        /// 0.25° grid and a second set of ring passes run, and a final failure is only logged. The
        /// incoming dpfindingDip is the bar the first grid must beat.
        /// </summary>
        public void FIND_POLE(double mDate, double AuHgt, bool North_pole, int precision, ref double lat, ref double lon, ref double dpfindingDip)
        {
            try
            {
                // Ring radius and its decrement. Each pass tries radii myStep, myStep - d_Small,
                // and so on down to just above zero, so 1000 with 200 gives the five rings 1000,
                // 800, 600, 400, 200. Both values shrink by d_Big (0.2) per pass, giving 200 with
                // 40, then 40 with 8, and so on.
                double myStep = 1000;
                int I = 0;
                double d_Big = 0.2;
                double d_Small = myStep * d_Big;
                bool FoundIt = false;

                // Coarse 5° grid over the whole globe. The result comes back in degrees, so it is
                // converted to radians before the ring search uses it.
                POLE_NARROW(-90, 90, -180, 180, North_pole, 5, ref lat, ref lon, mDate, AuHgt, ref FoundIt, ref dpfindingDip);

                lat *= PI / 180;
                lon *= PI / 180;
                for (I = 0; I <= 45; I++)
                {
                    POLE_NARROW_QRB(myStep, d_Small, North_pole, ref lat, ref lon, mDate, AuHgt, ref FoundIt, ref dpfindingDip);
                    if (FoundIt) break;
                    if (Abs(Math.Round(dpfindingDip, precision)) == 90)
                    {
                        FoundIt = true;
                        break;
                    }
                    myStep *= d_Big;
                    d_Small *= d_Big;
                }
                // This check uses a fixed 5 decimals, whatever precision says, and it decides
                // whether the slower fallback runs.
                if (Abs(Math.Round(dpfindingDip, 5)) == 90) FoundIt = true;
                // Fallback grid at 0.25° over latitude -90..90 and longitude -180..180: 721 ×
                // 1441, about 1.04 million field evaluations. It is seeded with the best dip so
                // far, so it moves lat and lon only on a strictly better dip.
                if (!FoundIt)
                {
                    // Against the odds need to be very accurate
                    double myStep1 = 0.25;
                    double myStep2 = 90;
                    double myStep3 = 180;
                    double bestLat = lat;
                    double bestLon = lon;
                    double bestDip = dpfindingDip;
                    // Zeroed so the grid bounds below are centred on 0,0. If the grid never beats
                    // bestDip, lat and lon stay 0 here and are restored from the saved best a few
                    // lines on.
                    lat = 0; lon = 0;
                    POLE_NARROW(lat - myStep2, lat + myStep2, lon - myStep3, lon + myStep3, North_pole, myStep1, ref lat, ref lon, mDate, AuHgt, ref FoundIt, ref dpfindingDip);
                    lat *= PI / 180;
                    lon *= PI / 180;
                    // An unchanged dip means the grid found nothing better. Without this restore,
                    // the ring passes below would start from 0,0 instead of from the best point.
                    if (dpfindingDip == bestDip)
                    {
                        lat = bestLat;
                        lon = bestLon;
                    }
                    if (!FoundIt)
                    {
                        // The ring passes restart at full size around whichever point the grid or
                        // the restore left.
                        myStep = 1000;
                        d_Small = myStep * d_Big;
                        for (I = 0; I <= 45; I++)
                        {
                            POLE_NARROW_QRB(myStep, d_Small, North_pole, ref lat, ref lon, mDate, AuHgt, ref FoundIt, ref dpfindingDip);
                            if (FoundIt) break;
                            if (Abs(Math.Round(dpfindingDip, precision)) == 90)
                            {
                                FoundIt = true;
                                break;
                            }
                            myStep *= d_Big;
                            d_Small *= d_Big;
                        }
                    }
                    if (Abs(Math.Round(dpfindingDip, precision)) == 90) FoundIt = true;
                    // Still not at ±90: the method only logs. lat, lon and dpfindingDip keep the
                    // best found, so callers get an approximate pole with no other signal. An
                    // mDate below 1 is printed raw; otherwise it is treated as a decimal year and
                    // formatted as a date for the message.
                    if (!FoundIt)
                    {
                        if (mDate < 1) clsERR.ERR_HND("GEO_MAG.FIND_POLE-!!!NOT_FOUND!!!(Date: " + mDate.ToString() + ", dip found: " + Math.Round(dpfindingDip, 5).ToString() + ")");
                        else
                        {
                            ADO_SQL_STRING clsSQLString = new ADO_SQL_STRING();
                            clsERR.ERR_HND("GEO_MAG.FIND_POLE-!!!NOT_FOUND!!!(Date: " + clsSQLString.CREATE_SQL_FRIENDLY_DATE(clsMUF_CALCS.DEC_YEAR_TO_DATE(mDate), "-", " ", ":", true) + ", dip found: " + Math.Round(dpfindingDip, 5).ToString() + ")");
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.FIND_POLE(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Ring search around lat/lon in radians. For each radius from Start_step down toward zero
        /// in steps of stepper, it samples 360 bearings at 1° through LAT_LON_FROM_QRB_QTF. It
        /// keeps the sample with the highest dip (North_pole) or the lowest dip (south). lat and
        /// lon are ref and are replaced as soon as a better sample appears, so later bearings of
        /// the same ring, and all smaller rings, are laid out around the new best. The centre can
        /// therefore drift within one call.
        /// </summary>
        private void POLE_NARROW_QRB(double Start_step, double stepper, bool North_pole, ref double lat, ref double lon, double mDate, double AuHgt, ref bool FoundIt, ref double findingDip)
        {
            try
            {
                double dpFound = 0;
                double decFound = 0;
                double latm = lat;
                double lonm = lon;
                double latS = 0;
                double lonS = 0;
                double latF = 0;
                double lonF = 0;
                double dp1 = 0;
                for (double m = Start_step; m >= 0.000000000000001; m += -stepper)
                {
                    for (int i = 0; i <= 359; i++)
                    {
                        clsXY_CONVERSIONS.LAT_LON_FROM_QRB_QTF(lat, lon, i, m, ref latm, ref lonm);
                        clsGEO_MAG_COF.IGRF2(mDate, AuHgt, latm, lonm, ref latS, ref lonS, ref latF, ref lonF, ref dp1, ref dpFound, ref decFound);
                        if (North_pole)
                        {
                            // Only exact equality counts; any other value falls through to the
                            // improvement test. Setting m to -1 and i to 360 ends both loops after
                            // this iteration, and FoundIt tells FIND_POLE to stop its passes.
                            if (dpFound == 90)
                            {
                                lat = latm;
                                lon = lonm;
                                findingDip = dpFound;
                                FoundIt = true;
                                m = -1;
                                i = 360;
                            }
                            else if (dpFound > findingDip)
                            {
                                // Only a strict improvement replaces the point; a tie keeps the
                                // earlier one.
                                lat = latm;
                                lon = lonm;
                                findingDip = dpFound;
                            }

                        }
                        else
                        {
                            // The south case mirrors the north case: exactly -90 ends the search,
                            // and a lower dip replaces the best.
                            if (dpFound == -90)
                            {
                                lat = latm;
                                lon = lonm;
                                findingDip = dpFound;
                                FoundIt = true;
                                m = -1;
                                i = 360;
                            }
                            else if (dpFound < findingDip)
                            {
                                lat = latm;
                                lon = lonm;
                                findingDip = dpFound;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.POLE_NARROW_QRB(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Brute-force grid in degrees over [lat1, lat2] × [lon1, lon2] with step stepper. Bounds
        /// given high-to-low are swapped. It keeps the point with the highest (North_pole) or
        /// lowest dip from IGRF_DEG. Both ends are inclusive, so -90..90 by 5 gives 37 latitudes
        /// and -180..180 by 5 gives 73 longitudes, 2701 evaluations. lat and lon come back in
        /// degrees and change only on a dip strictly better than the incoming findingDip.
        /// </summary>
        private void POLE_NARROW(double lat1, double lat2, double lon1, double lon2, bool North_pole, double stepper, ref double lat, ref double lon, double mDate, double AuHgt, ref bool FoundIt, ref double findingDip)
        {
            try
            {
                double latS = lat1;
                double latF = lat2;
                double lonS = lon1;
                double lonF = lon2;
                double decFound = 0;
                double latt = 0;
                double lont = 0;
                double dip2 = 0;
                double latS1 = 0;
                double lonS1 = 0;
                double latF1 = 0;
                double lonF1 = 0;
                double dp1 = 0;
                if (lat1 > lat2)
                {
                    latS = lat2;
                    latF = lat1;
                }
                if (lon1 > lon2)
                {
                    lonS = lon2;
                    lonF = lon1;
                }
                for (double K1 = lonS; K1 <= lonF; K1 += stepper)
                {
                    for (double K2 = latS; K2 <= latF; K2 += stepper)
                    {
                        latt = K2;
                        lont = K1;
                        // Latitudes past a pole fold back by reflection: 92 becomes 88 and -93
                        // becomes -87. With the bounds FIND_POLE passes, latitude stays within ±90
                        // and this branch does not trigger.
                        if (latt > 90)
                        {
                            latt = 90 - (latt - 90);
                        }
                        else if (latt < -90)
                        {
                            latt = -90 + Abs(latt + 90);
                        }
                        // Longitudes past ±180 wrap by 360: 185 becomes -175 and -190 becomes 170.
                        if (lont > 180)
                        {
                            lont = -180 + (lont - 180);
                        }
                        else if (lont < -180)
                        {
                            lont = 180 - Abs(lont + 180);
                        }
                        clsGEO_MAG_COF.IGRF_DEG(mDate, AuHgt, latt, lont, ref latS1, ref lonS1, ref latF1, ref lonF1, ref dp1, ref dip2, ref decFound);
                        if (North_pole)
                        {
                            if (dip2 == 90)
                            {
                                lat = latt;
                                lon = lont;
                                findingDip = dip2;
                                FoundIt = true;
                                // Pushing both counters to their upper bounds makes the next
                                // increments exceed them. The inner loop exits first, then the
                                // outer one.
                                K1 = lonF; K2 = latF;
                            }
                            else if (dip2 > findingDip)
                            {
                                lat = latt;
                                lon = lont;
                                findingDip = dip2;
                            }
                        }
                        else
                        {
                            if (dip2 == -90)
                            {
                                lat = latt;
                                lon = lont;
                                findingDip = dip2;
                                FoundIt = true;
                                K1 = lonF; K2 = latF;
                            }
                            else if (dip2 < findingDip)
                            {
                                lat = latt;
                                lon = lont;
                                findingDip = dip2;
                            }
                        }

                    }
                }

            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.POLE_NARROW(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Estimates a latitude step for GEO_EQUATOR. It samples pGap+1 longitudes spaced 360/pGap
        /// degrees apart; pGap 5 gives -180, -108, -36, 36, 108, 180. At each it finds the first
        /// latitude from -90 upward whose dip is within 5° of mySearch. VAR_DEG is the largest
        /// latitude gap between neighbouring samples divided by pGap, or 1 when no usable pair
        /// exists.
        /// </summary>
        private void LAT_DIP_DIFF(double mDate, double AuHgt, double mySearch, int pGap, ref double VAR_DEG)
        {
            try
            {
                double[] VAR_STORE = new double[pGap + 1];
                int I = 0;
                int pGapL = pGap;
                double dec1 = 0;
                // From here pGap is a spacing in degrees, not a sample count. The original count
                // stays in pGapL for the pairing bounds and the divisor.
                pGap = Convert.ToInt32(360 / Convert.ToDouble(pGap));
                double latS1 = 0;
                double latF1 = 0;
                bool blnFound = false;
                for (int L = -180; L <= 180; L += pGap)
                {
                    latS1 = 90;
                    latF1 = -90;
                    IGRF_VAR_DEG(ref latS1, ref latF1, L, mDate, AuHgt, 5, mySearch, ref blnFound, ref dec1);
                    blnFound = false;
                    // IGRF_VAR_DEG leaves latS1 at its starting 90 when no latitude is within
                    // tolerance. Such a slot keeps its default 0, and the pairing below treats 0
                    // as missing, as it does a latitude that is exactly 0.
                    if (latS1 != 90)
                    {
                        VAR_STORE[I] = latS1;
                    }
                    I += 1;
                }
                I = 0;
                double[] var_var = new double[201];
                // Each sample is paired with its next neighbour, and the last sample with its
                // previous one. A pair is used only when both latitudes are non-zero. Example with
                // pGapL 5: stored latitudes 12 and 2 give |12 - 2| / 5 = 2.
                for (int L = 0; L <= pGapL; L++)
                {
                    if (L == pGapL)
                    {
                        if (Abs(VAR_STORE[L - 1]) > 0 & Abs(VAR_STORE[L]) > 0)
                        {
                            var_var[I] = Abs(VAR_STORE[L - 1] - VAR_STORE[L]);
                            if (var_var[I] != 0)
                                var_var[I] /= Convert.ToDouble(pGapL);
                            I += 1;
                        }
                    }
                    else
                    {
                        if (Abs(VAR_STORE[L + 1]) > 0 & Abs(VAR_STORE[L]) > 0)
                        {
                            var_var[I] = Abs(VAR_STORE[L + 1] - VAR_STORE[L]);
                            if (var_var[I] != 0)
                                var_var[I] /= Convert.ToDouble(pGapL);
                            I += 1;
                        }
                    }
                }
                // Sorting ascending and then reversing puts the largest gap first. Unused slots
                // are 0 and sink to the end, so var_var[0] is 0 only when no pair qualified. That
                // case falls back to a step of 1.
                Array.Sort(var_var);
                Array.Reverse(var_var);
                if (var_var[0] <= 0)
                {
                    VAR_DEG = 1;
                }
                else
                {
                    VAR_DEG = Abs(var_var[0]);
                }
                I = 0;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.LAT_DIP_DIFF(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Returns true when the dips at the two points have different signs, so the points lie on
        /// opposite sides of zero dip. Both dips use height 250 at the middle of the current UTC
        /// year (year + 0.5). Math.Sign returns -1, 0 or 1, so a dip of exactly 0 at one end and a
        /// non-zero dip at the other also counts as different. Any exception returns false.
        /// </summary>
        public bool TEP_CHECK_GEO(double lat1, double lon1, double lat2, double lon2)
        {
            try
            {
                double dep = 0;
                double tmpd2 = 0;
                double dec = 0;
                double latS = 0;
                double lonS = 0;
                double latF = 0;
                double lonF = 0;
                double dp1 = 0;

                clsGEO_MAG_COF.IGRF2(System.DateTime.UtcNow.Year + 0.5, 250, lat1, lon1, ref latS, ref lonS, ref latF, ref lonF, ref dp1, ref dep, ref dec);
                // Resets the scratch ref outputs so the second call starts from the same values as
                // the first.
                latS = 0; lonS = 0;
                latF = 0; lonF = 0;
                dp1 = 0;
                clsGEO_MAG_COF.IGRF2(System.DateTime.UtcNow.Year + 0.5, 250, lat2, lon2, ref latS, ref lonS, ref latF, ref lonF, ref dp1, ref tmpd2, ref dec);
                if (Math.Sign(dep) != Math.Sign(tmpd2))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.TEP_CHECK_GEO(" + ex.ToString() + ")");
                return false;
            }
        }

        /// <summary>
        /// Moves each of the 360 input points toward where the dip first exceeds mySearch. Row k is
        /// walked along bearing k for its distance to (poleLat, poleLon), with DIP_NARROW sampling
        /// in 1% steps. Each pass shrinks the span to the bracket found and walks it again, up to
        /// five passes. latlon must have at least 360 rows on entry. It is replaced by a new
        /// 361-row array, and myCount ends at 360.
        /// </summary>
        public void GEO_EQUATOR_DIP(double mDate, double AuHgt, double mySearch, ref double[,] latlon, ref int myCount, double poleLat, double poleLon)
        {
            try
            {
                double myStep1 = 0;
                const double dubMass = 0.01;
                double myStep2 = 0;
                bool b_Found = false;
                double latlon_start = 0.0;
                double latlong_start = 0.0;
                double latlon_east = 0.0;
                double latlong_east = 0.0;
                double latS2 = 1;
                double lonS2 = 0;
                myCount = 0;
                double[,] latlon1 = new double[361, 2];
                for (int k = 0; k <= 359; k++)
                {
                    myStep1 = clsMUF_CALCS.CALCULATE_QRB(latlon[k, 0], latlon[k, 1], poleLat, poleLon);
                    // End of the walk: the point the same distance away along bearing k. It
                    // becomes the far side of the bracket that DIP_NARROW narrows.
                    clsMUF_CALCS.CALC_DEST_LATLON_FROM_QTF(latlon[k, 0], latlon[k, 1], k, myStep1, ref latlon_east, ref latlong_east);
                    latlon_start = latlon[k, 0];
                    latlong_start = latlon[k, 1];
                    // The step is 1% of the span, so each DIP_NARROW pass takes about 100 samples;
                    // a span of 2000 gives a step of 20.
                    myStep2 = dubMass * myStep1;
                    b_Found = false;
                    // Up to five passes. Setting i to 666 ends the loop when a sample hit mySearch
                    // exactly, or when start and end coincide and nothing is left to narrow.
                    // Otherwise the new span is the distance between the bracket ends, again
                    // stepped at 1%.
                    for (float i = 1; i <= 5; i++)
                    {
                        DIP_NARROW(ref latlon_start, ref latlong_start, ref latlon_east, ref latlong_east, mDate, AuHgt, myStep1, mySearch, ref b_Found, ref latS2, ref lonS2, k, myStep2);
                        if (b_Found)
                        {
                            i = 666;
                        }
                        else if ((latlon_start == latlon_east) & (latlong_start == latlong_east))
                        {
                            i = 666;
                        }
                        else
                        {
                            myStep1 = clsMUF_CALCS.CALCULATE_QRB(latlon_start, latlong_start, latlon_east, latlong_east);
                            myStep2 = dubMass * myStep1;
                        }
                    }
                    // Whatever latlon_east holds is kept. A row whose walk never exceeded mySearch
                    // therefore gets the last point sampled in the final pass, not a marker.
                    latlon1[k, 0] = latlon_east;
                    latlon1[k, 1] = latlong_east;
                    myCount += 1;
                }
                // Row 360 repeats row 0, so drawing rows 0..360 closes the ring.
                latlon1[360, 0] = latlon1[0, 0];
                latlon1[360, 1] = latlon1[0, 1];
                latlon = latlon1;
                latlon1 = null;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.GEO_EQUATOR_DIP(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Walks from (latS, lonS) along bearing qtf in steps of stepper up to MyStep, reading the
        /// dip at each sample through IGRF2. At the first sample above mySearch it stops. latS/lonS
        /// move to the last sample at or below the target, and latF/lonF stay on the sample above,
        /// so the two bracket the crossing. An exact hit sets blnFound with latF/lonF on that
        /// sample. If no sample exceeds the target, latS/lonS stay put and latF/lonF end on the
        /// last sample.
        /// </summary>
        private void DIP_NARROW(ref double latS, ref double lonS, ref double latF, ref double lonF, double mDate, double AuHgt, double MyStep, double mySearch, ref bool blnFound, ref double dp, ref double dec, double qtf, double stepper)
        {
            try
            {
                blnFound = false;
                double tmpLat = latS;
                double tmpLon = lonS;
                double latS1 = 0;
                double lonS1 = 0;
                double latF1 = 0;
                double lonF1 = 0;
                double dp1 = 0;
                for (double i = 0.0; i <= MyStep; i += stepper)
                {
                    clsMUF_CALCS.CALC_DEST_LATLON_FROM_QTF(latS, lonS, qtf, i, ref latF, ref lonF);
                    clsGEO_MAG_COF.IGRF2(mDate, AuHgt, latF, lonF, ref latS1, ref lonS1, ref latF1, ref lonF1, ref dp1, ref dp, ref dec);
                    if (dp > mySearch)
                    {
                        // If the very first sample already exceeds the target, tmpLat and tmpLon
                        // still hold the start, so the start stays where it is.
                        latS = tmpLat;
                        lonS = tmpLon;
                        break;
                    }
                    else if (dp == mySearch)
                    {
                        blnFound = true;
                        break;
                    }
                    else
                    {
                        // Tracks the last sample still at or below the target, which becomes the
                        // near end of the bracket.
                        tmpLat = latF;
                        tmpLon = lonF;
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.DIP_NARROW(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Traces, at each whole longitude from -180 to 180, the latitude where dip equals
        /// mySearch. LAT_DIP_DIFF supplies a coarse step h. IGRF_VAR_DEG finds a latitude whose dip
        /// is within h of the target. Five IGRF_NARROW passes then cut the step by ten each time
        /// around the bracket. Kept points are stored in radians and copied into a new latlon array
        /// sized to myCount.
        /// </summary>
        public void GEO_EQUATOR(double mDate, double AuHgt, double mySearch, ref double[,] latlon, ref int myCount, double poleLat, double poleLon)
        {
            try
            {
                double VAR_DEG = 10;
                const double dubMass = 0.1;
                bool blnFound = false;
                double latS1 = -90;
                double latF1 = 90;
                double DP = 1;
                double dec1 = 1;
                myCount = 0;
                double h = 1;
                double[,] latlon1 = new double[361, 2];
                LAT_DIP_DIFF(mDate, AuHgt, mySearch, 5, ref h);
                for (int i = -180; i <= 180; i++)
                {
                    // Below -75 the coarse scan is reset to the southern half, -90..0, at every
                    // longitude. Otherwise latS1 and latF1 carry over from the previous longitude.
                    // After the first longitude, the coarse scan therefore runs inside the small
                    // window left by the last narrowing pass, not over the full range.
                    if (mySearch < -75)
                    {
                        latS1 = -90;
                        latF1 = 0;
                    }
                    IGRF_VAR_DEG(ref latS1, ref latF1, i, mDate, AuHgt, h, mySearch, ref blnFound, ref DP);
                    // Opens a window of ±h around the coarse hit. With h 2 and a hit at 10, the
                    // first narrowing scans 8..12 at step 0.2.
                    latF1 = latS1 - h;
                    latS1 += h;
                    VAR_DEG = h * dubMass;
                    blnFound = false;
                    // know exactly which lat it is
                    for (int k=1; k<=5; k++)
                    {
                        // Each pass brackets the crossing at the current step. If there is no
                        // exact hit, the next window is ± the step just used around the bracket's
                        // lower end, and the step drops by ten. For h 2 the steps run 0.2, 0.02,
                        // 0.002, 0.0002, 0.00002. Setting k to 6 ends the loop on an exact hit.
                        IGRF_NARROW(ref latS1, ref latF1, i, mDate, AuHgt, VAR_DEG, mySearch, ref blnFound, ref DP, ref dec1);
                        if (blnFound)
                        {
                            k = 6;
                        }
                        else
                        {
                            latF1 = latS1 - VAR_DEG;
                            latS1 += VAR_DEG;
                            VAR_DEG *= dubMass;
                        }
                    }
                    // A point is kept only if its latitude is inside ±90 and non-zero and its
                    // longitude is non-zero, so the 0° meridian never appears in the output. A
                    // latitude of 0 is also what the compaction below treats as an empty slot.
                    if ((Math.Abs(latS1) < 90) && (latS1 != 0) && (i != 0))
                    {
                        latlon1[myCount, 0] = latS1 * PI / 180;
                        latlon1[myCount, 1] = i * PI / 180;
                        // A point whose radian latitude and longitude sum to zero is written but
                        // not counted, so the next kept point overwrites that slot.
                        if ((latlon1[myCount, 0] + latlon1[myCount, 1]) != 0)
                        {
                            myCount = myCount + 1;
                        }
                    }

                }
                // The output has myCount rows, with a minimum of one, so an empty result is a
                // one-row zero array with myCount 0.
                int bla = 1;
                if (myCount > 0) { bla = myCount; }
                double[,] latlon2 = new double[bla, 2];
                latlon = latlon2;
                latlon2 = null;
                if (myCount != 0)
                {
                    myCount = 0;
                    // Copies, in order, the rows whose coordinates are both non-zero into the
                    // sized array and recounts myCount.
                    for (int i = 0; i <= 360; i++)
                    {
                        if (((latlon1[i, 0] != 0) & (latlon1[i, 1] != 0)))
                        {
                            latlon[myCount, 0] = latlon1[i, 0];
                            latlon[myCount, 1] = latlon1[i, 1];
                            myCount = myCount + 1;
                        }
                    }
                }
                latlon1 = null;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.GEO_EQUATOR(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Scans latitude in degrees from the lower to the higher of lat1 and lat2 at MyStep along
        /// longitude lon. It stops at the first sample whose dip exceeds mySearch. lat1 becomes the
        /// last sample at or below the target and lat2 that sample; with 8..12 at 0.2 and the dip
        /// first above at 10.6, the result is 10.4 and 10.6. If the first sample already exceeds,
        /// both become the start. An exact match sets both and blnFound. If no sample exceeds, both
        /// come back unchanged.
        /// </summary>
        private void IGRF_NARROW(ref double lat1, ref double lat2, double lon, double mDate, double AuHgt, double MyStep, double mySearch, ref bool blnFound, ref double dp, ref double dec)
        {
            try
            {
                double latS = lat1;
                double latF = lat2;
                blnFound = false;
                if (lat1 > lat2)
                {
                    latS = lat2;
                    latF = lat1;
                }
                double tmpLat = latS;
                double latS1 = 0;
                double lonS1 = 0;
                double latF1 = 0;
                double lonF1 = 0;
                double dp1 = 0;
                for (double i = latS; i <= latF; i += MyStep)
                {
                    clsGEO_MAG_COF.IGRF_DEG(mDate, AuHgt, i, lon, ref latS1, ref lonS1, ref latF1, ref lonF1, ref dp1, ref dp, ref dec);
                    if (dp > mySearch)
                    {
                        lat1 = tmpLat;
                        lat2 = i;
                        break;
                    }
                    else if (dp == mySearch)
                    {
                        lat1 = i;
                        lat2 = i;
                        blnFound = true;
                        break;
                    }
                    else
                    {
                        tmpLat = i;
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.IGRF_NARROW(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Coarse scan in degrees from the lower bound upward at MyStep. It stops at the first
        /// latitude whose dip is within MyStep degrees of mySearch and returns that latitude in
        /// both lat1 and lat2. MyStep is both the latitude step and the dip tolerance, so step 5
        /// accepts any dip within ±5° of the target. With no match, lat1 and lat2 keep their
        /// incoming values, which LAT_DIP_DIFF relies on to detect a miss.
        /// </summary>
        private void IGRF_VAR_DEG(ref double lat1, ref double lat2, double lon, double mDate, double AuHgt, double MyStep, double mySearch, ref bool blnFound, ref double dp)
        {
            try
            {
                double latS = lat1;
                double latF = lat2;
                blnFound = false;
                double dec1 = 0;
                double latS1 = 0;
                double lonS1 = 0;
                double latF1 = 0;
                double lonF1 = 0;
                double dip1 = 0;
                if (lat1 > lat2)
                {
                    latS = lat2;
                    latF = lat1;
                }
                for (double i = latS; i <= latF; i += MyStep)
                {
                    clsGEO_MAG_COF.IGRF_DEG(mDate, AuHgt, i, lon, ref latS1, ref lonS1, ref latF1, ref lonF1, ref dip1, ref dp, ref dec1);
                    if (Math.Abs(dp - mySearch) < MyStep)
                    {
                        lat1 = i;
                        lat2 = i;
                        break;
                    }
                    else if (dp == mySearch)
                    {
                        lat1 = i;
                        lat2 = i;
                        blnFound = true;
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.IGRF_VAR_DEG(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Writes strTest to muf_errors.log in the folder from
        /// FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors. keepfiledata is StreamWriter's append
        /// flag, so false replaces the file. There is no try block, so IO errors reach the caller,
        /// and strTest is not cleared.
        /// </summary>
        private void DEBUG_DATA(bool keepfiledata)
        {
            StreamWriter output;
            output = new StreamWriter(FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "muf_errors.log", keepfiledata);
            output.Write(strTest.ToString());
            output.Close();
            output.Dispose();
        }

        /// <summary>
        /// Returns start_lon plus the difference start_lon - end_lon, after folding that difference
        /// when it is beyond ±π. A difference above π becomes 2π minus it, and one below -π becomes
        /// 2π plus it. Example: start 3.0 and end -0.5 give 3.5, folded to about 2.78, so the
        /// result is about 5.78.
        /// </summary>
        private double LONG_ANG_SWAP(double start_lon, double end_lon)
        {
            try
            {
                double ang = 0;
                ang = start_lon - end_lon;
                if (ang > PI)
                {
                    ang = 2 * PI - ang;
                }
                else if (ang < -PI)
                {
                    ang = 2 * PI + ang;
                }
                return start_lon + ang;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.LONG_ANG_SWAP(" + ex.ToString() + ")");
                return 0;
            }
        }

        /// <summary>
        /// Reflects end_lon through start_lon, because |(π + start) - (π + end)| is just |start -
        /// end|. Start 1.0 with end 0.4 gives 1.6; start 0.4 with end 1.0 gives -0.2. The result is
        /// then folded by the same rule as LONG_ANG_SWAP. When bSouth is true, end_lon is returned
        /// as given.
        /// </summary>
        private double LONG_ANG_INVERT(double start_lon, double end_lon, bool bSouth)
        {
            try
            {
                if (bSouth == true) return end_lon;
                double ang = 0;
                if (start_lon > end_lon)
                {
                    ang = start_lon + System.Math.Abs(PI + start_lon - (PI + end_lon));
                }
                else
                {
                    ang = start_lon - System.Math.Abs(PI + start_lon - (PI + end_lon));
                }
                if (ang > PI)
                {
                    ang = 2 * PI - ang;
                }
                else if (ang < -PI)
                {
                    ang = 2 * PI + ang;
                }
                return ang;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.LONG_ANG_INVERT(" + ex.ToString() + ")");
                return 0;
            }

        }

        /// <summary>
        /// Projects from (lat, lon), in radians, along bearing ang for distance qrb with
        /// NEW_LAT_LON_POS. eastlat receives the destination latitude, and intDIFFLon the longitude
        /// gap to the destination in whole degrees, rounded up. If anything throws, intDIFFLon
        /// falls back to 15.
        /// </summary>
        private void DIFF_LON(double lat, double lon, double ang, double qrb, ref float intDIFFLon, ref double eastlat)
        {
            try
            {
                double[] latlongs = clsXY_CONVERSIONS.NEW_LAT_LON_POS(lat, lon, ang, qrb);
                eastlat = latlongs[0];
                // get west and east coords extents for center coords
                if (latlongs[1] < lon)
                {
                    // The destination is numerically smaller but lies across the antimeridian, so
                    // the gap is measured through 180. Example: a start at 170° and a destination
                    // at -170° give 10° + 10° = 20°.
                    if (latlongs[1] < 0 & lon >= 0)
                    {
                        intDIFFLon = Convert.ToSingle(Math.Ceiling(((PI - lon) + (PI - Math.Abs(latlongs[1]))) * PI_TO_DEG));
                    }
                    else
                    {
                        // Adding 2π to both sides cancels, so this is a plain difference rounded
                        // up: 0.30 rad is 17.19° and becomes 18.
                        intDIFFLon = Convert.ToSingle(Math.Ceiling(((lon + 2 * PI) - ((latlongs[1] + 2 * PI))) * PI_TO_DEG));
                    }
                }
                else
                {
                    intDIFFLon = Convert.ToSingle(Math.Ceiling(((latlongs[1] + 2 * PI) - ((lon + 2 * PI))) * PI_TO_DEG));
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.DIFF_LON(" + ex.ToString() + ")");
                intDIFFLon = 15;
            }
        }

        /// <summary>
        /// Finds the half-width and centre of the part of an east-west line, through the station
        /// with the larger |lat|, that lies within the padded qrb of the other station. The
        /// reference latitude is taken as absolute. Offsets are tried along bearing 90 when
        /// positive and 270 when negative. The first hit scanning from each end gives one edge
        /// longitude. intDIFFLon is half the edge gap, and deglon is the midpoint in degrees from
        /// CALCULATE_MIDLOCATOR_XY.
        /// </summary>
        private void DIFF_LON(double lat1, double lon1, double lat2, double lon2, double qrb, ref float intDIFFLon, ref double deglon)
        {
            try
            {
                double w_lon = 0;
                double e_lon = 0;
                double myLat = 0;
                double myLon = 0;
                double lat_min = 0;
                double lon_min = 0;
                bool blnWest = false;
                bool blnEast = false;
                double[] latlongs = null;
                if (Math.Abs(lat2) > Math.Abs(lat1))
                {
                    myLat = Math.Abs(lat2);
                    myLon = lon2;
                    lat_min = Math.Abs(lat1);
                    lon_min = lon1;
                }
                else
                {
                    myLat = Math.Abs(lat1);
                    myLon = lon1;
                    lat_min = Math.Abs(lat2);
                    lon_min = lon2;
                }
                // qrb is a value copy, so adding Max_iso (20) affects only this call. The padded
                // value is both the scan length and the distance limit tested below; the scan
                // steps by 20 from +qrb down to -qrb.
                qrb += Max_iso;
                for (int i = Convert.ToInt32(qrb); i >= Convert.ToInt32(-qrb); i += -20)
                {
                    if (i >= 0)
                    {
                        latlongs = clsXY_CONVERSIONS.NEW_LAT_LON_POS(myLat, myLon, 90, Math.Abs(i));
                    }
                    else
                    {
                        latlongs = clsXY_CONVERSIONS.NEW_LAT_LON_POS(myLat, myLon, 270, Math.Abs(i));
                    }
                    if (clsMUF_CALCS.CALCULATE_QRB(latlongs[0], latlongs[1], lat_min, lon_min) <= qrb & blnWest == false)
                    {
                        w_lon = latlongs[1];
                        blnWest = true;
                        break;
                    }
                }
                if (blnWest == true)
                {
                    for (int i = Convert.ToInt32(-qrb); i <= Convert.ToInt32(qrb); i += 20)
                    {
                        if (i >= 0)
                        {
                            latlongs = clsXY_CONVERSIONS.NEW_LAT_LON_POS(myLat, myLon, 90, Math.Abs(i));
                        }
                        else
                        {
                            latlongs = clsXY_CONVERSIONS.NEW_LAT_LON_POS(myLat, myLon, 270, Math.Abs(i));
                        }
                        if (clsMUF_CALCS.CALCULATE_QRB(latlongs[0], latlongs[1], lat_min, lon_min) <= qrb & blnEast == false)
                        {
                            e_lon = latlongs[1];
                            blnEast = true;
                            break;
                        }
                    }
                }
                // Without both edges no band exists: the half-width is zero and the centre is the
                // reference longitude in degrees.
                if (blnWest == false | blnEast == false)
                {
                    intDIFFLon = 0;
                    deglon = myLon * PI_TO_DEG;
                }
                else
                {
                    // Half the edge gap in degrees, rounded up: edges at 10° and 30° give 20 / 2 =
                    // 10, so callers scan ±10° around the midpoint. The inner first branch
                    // measures through ±180 when the edges have opposite signs.
                    if (w_lon < e_lon)
                    {
                        if (w_lon < 0 & e_lon >= 0)
                        {
                            intDIFFLon = Convert.ToSingle(Math.Ceiling(((PI - e_lon) + (PI - Math.Abs(w_lon))) * PI_TO_DEG / 2));
                        }
                        else
                        {
                            intDIFFLon = Convert.ToSingle(Math.Ceiling(((e_lon + 2 * PI) - ((w_lon + 2 * PI))) * PI_TO_DEG / 2));
                        }
                    }
                    else
                    {
                        intDIFFLon = Convert.ToSingle(Math.Ceiling(((w_lon + 2 * PI) - ((e_lon + 2 * PI))) * PI_TO_DEG / 2));
                    }
                    deglon = (clsMUF_CALCS.CALCULATE_MIDLOCATOR_XY(myLat, e_lon, myLat, w_lon, 1) * PI_TO_DEG);
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.DIFF_LON(" + ex.ToString() + ")");
                intDIFFLon = 15;
            }
        }


        /// <summary>
        /// Gives colatitude bounds, in half-degree units, for scans from a station at |lat|.
        /// intDIFFLat1 comes from the point qrb due north (bearing 0), and intDIFFLat2 from the
        /// station itself. Example: a station at 50° and a destination at 60° give intDIFFLat1 =
        /// floor(30) × 2 = 60 and intDIFFLat2 = ceil(40) × 2 = 80. Callers halve these back into
        /// 30°..40° colatitude. eastlat is output only; its incoming value is ignored.
        /// </summary>
        private void DIFF_LAT(double lat, double lon, double qrb, ref int intDIFFLat1, ref int intDIFFLat2, ref double eastlat)
        {
            try
            {
                double[] latlongs = null;
                double myLat = Math.Abs(lat);
                double myLon = Math.Abs(lon);
                latlongs = clsXY_CONVERSIONS.NEW_LAT_LON_POS(myLat, myLon, 0, qrb);
                // limit
                if (myLat > Math.Abs(latlongs[0]))
                {
                    latlongs[0] = deg90rad;
                    eastlat = 1.3788101090755203;
                }
                else
                {
                    eastlat = myLat;
                }
                intDIFFLat2 = Convert.ToInt32(Math.Ceiling((deg90rad - Math.Abs(eastlat)) * PI_TO_DEG) * 2);
                intDIFFLat1 = Convert.ToInt32(Math.Floor((deg90rad - Math.Abs(latlongs[0])) * PI_TO_DEG) * 2);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.DIFF_LAT(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Two-station version of the same bounds. The reference is the station with the larger
        /// |lat|. The northward projection uses qrb minus the distance from (lat1, lon1) to (lat2,
        /// lon1), which is their separation along lon1. For example, qrb 1500 with stations 400
        /// apart in latitude projects 1100. In the pole case intDIFFLat1 is 0 and the reference
        /// latitude is replaced by the fixed value before intDIFFLat2 is taken.
        /// </summary>
        private void DIFF_LAT(double lat1, double lon1, double lat2, double lon2, double qrb, ref int intDIFFLat1, ref int intDIFFLat2)
        {
            try
            {
                double[] latlongs = null;
                double myLat = 0;
                double myLon = 0;
                double minp_qrb = 0;
                if (Math.Abs(lat2) > Math.Abs(lat1))
                {
                    myLat = Math.Abs(lat2);
                    myLon = Math.Abs(lon2);
                }
                else
                {
                    myLat = Math.Abs(lat1);
                    myLon = Math.Abs(lon1);
                }
                minp_qrb = qrb - clsMUF_CALCS.CALCULATE_QRB(lat1, lon1, lat2, lon1);
                latlongs = clsXY_CONVERSIONS.NEW_LAT_LON_POS(myLat, myLon, 0, minp_qrb);

                // limit
                if (myLat > Math.Abs(latlongs[0]))
                {
                    latlongs[0] = deg90rad;
                    myLat = 1.3788101090755203;
                }
                intDIFFLat2 = Convert.ToInt32(Math.Ceiling((deg90rad - Math.Abs(myLat)) * PI_TO_DEG) * 2);
                intDIFFLat1 = Convert.ToInt32(Math.Floor((deg90rad - Math.Abs(latlongs[0])) * PI_TO_DEG) * 2);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.DIFF_LAT(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// True when the bearing from point 1 to point 2 points toward the pole of their shared
        /// hemisphere. Both southern needs 90..270 inclusive; both northern needs 270 and up or 90
        /// and below. Points in different hemispheres, or either exactly on latitude 0, give false,
        /// as does any exception.
        /// </summary>
        private bool CHECK_AURORA_QTF(double lat1, double lon1, double lat2, double lon2)
        {
            try
            {
                double ang = 0;
                if (lat1 < 0 & lat2 < 0)
                {
                    ang = clsMUF_CALCS.CALCULATE_QTF_FAST(lat1, lon1, lat2, lon2);
                    if (ang <= 270 & ang >= 90)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (lat1 > 0 & lat2 > 0)
                {
                    ang = clsMUF_CALCS.CALCULATE_QTF_FAST(lat1, lon1, lat2, lon2);
                    if (ang >= 270 | ang <= 90)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.CALCULATE_AU_QTF(" + ex.ToString() + ")");
                return false;
            }
        }

        /// <summary>
        /// Single-station scan. For each longitude column and each half-degree of colatitude within
        /// DIFF_LAT's bounds, INTSEC gives COSANG as cosangcnd. When that value crosses sin(V1)
        /// between neighbouring samples for a target angle V1, a false-position search refines the
        /// crossing. Accepted crossings are appended to arrAu as V1 with its hemisphere sign,
        /// latitude and longitude in radians. aCnt is incremented before each write, so it ends on
        /// the last row written, and arrAu must hold every hit.
        /// </summary>
        public void AURORA_CALCS(double dblLAT, double dblLONG, double gDate, double AuHgt, double max_qrb, bool debug, int I2, int I3, ref double[,] arrAu, ref int aCnt, float scan_step)
        {
            try
            {
                double alt_cnd = 0;
                double cosangcnd = 0;
                double beamcnd = 0;
                double deglatcnd = 0;
                double sval = 0;
                double slantcnd = 0;
                double dip = 0;
                double RO = 0;
                double ZS1 = 0;
                double Z1 = 0;
                double X1 = 0;
                double Y2 = 0;
                double FOUND_LAT = 0;
                double SINLAT = 0;
                double SINLAT_V = 0;
                double QUERYLAT = 0;
                double OPTIMISER_Z = 0;
                double ZS = 0;
                double ZN = 0;
                double lon_east = 0;
                double YS1 = 0;
                double YN = 0;
                double XN = 0;
                double X = 0;
                double start_lon = 0;
                int V1 = 0;
                int G2 = 0;
                int OPTIMISER_A = 0;
                bool blnSouth = false;
                int direction = 1;

                RO = AuHgt + R;
                // Colatitude spacing between samples, 0.5° in radians. It is negated in the south
                // because colatitude there decreases as lat_sc rises, so FOUND_LAT -
                // Windowstepper5 is the previous sample in both hemispheres.
                double Windowstepper5 = (0.5 * PI) / 180;
                // Convergence tolerance for the refinement: 0.01° in radians.
                double zWindowstepper = 0.01 * PI / 180.0;
                int FSearch = 5;
                float scanner_step = scan_step;
                // calculate the location of transmitter 1 on the coordinate system
                // of earth centre = 0
                SINLAT = deg90rad - dblLAT;
                QUERYLAT = dblLONG;
                // Places the station on the sphere of radius R in an Earth-centred frame, from
                // colatitude SINLAT and longitude QUERYLAT; latitude 0 and longitude 0 give (R, 0,
                // 0). SINLAT and QUERYLAT are also passed to INTSEC for its BEAM term.
                X1 = R * Sin(SINLAT) * Cos(QUERYLAT);
                Y2 = R * Sin(SINLAT) * Sin(QUERYLAT);
                Z1 = R * Cos(SINLAT);
                double offset_lon = dblLONG * PI_TO_DEG;
                float intDIFFLon = 0;
                int intDIFFLat1 = 0;
                int intDIFFLat2 = 0;
                double eastlat = 0;
                // The half-width comes from the point max_qrb due east. DIFF_LAT then overwrites
                // eastlat, so only intDIFFLon is kept from this call.
                DIFF_LON(dblLAT, dblLONG, 90, max_qrb, ref intDIFFLon, ref eastlat);
                DIFF_LAT(dblLAT, dblLONG, max_qrb, ref intDIFFLat1, ref intDIFFLat2, ref eastlat);
                // South: direction -1 flips the sign of the stored angles, and Windowstepper5
                // flips to match the direction of colatitude.
                if (dblLAT < 0)
                {
                    blnSouth = true;
                    Windowstepper5 = -Windowstepper5;
                    direction = -1;
                }
                else
                {
                    blnSouth = false;
                }
                for (float lon_sc = -intDIFFLon; lon_sc <= intDIFFLon; lon_sc += scanner_step)
                {
                    G2 = 0;
                    // Wraps the column longitude into ±180: 175 plus 10 gives 185, stored as -175,
                    // and -170 minus 15 gives -185, stored as 175.
                    if (offset_lon + Convert.ToDouble(lon_sc) < -180)
                    {
                        start_lon = 180 - Abs(180 + (offset_lon + Convert.ToDouble(lon_sc)));
                    }
                    else if (offset_lon + Convert.ToDouble(lon_sc) > 180)
                    {
                        start_lon = -(180 - Abs(180 - (offset_lon + Convert.ToDouble(lon_sc))));
                    }
                    else
                    {
                        start_lon = offset_lon + Convert.ToDouble(lon_sc);
                    }
                    lon_east = start_lon * PI_TO_RAD;
                    for (int lat_sc = intDIFFLat1; lat_sc <= intDIFFLat2; lat_sc++)
                    {
                        // lat_sc counts half-degrees of colatitude. 60 gives 30° in the north,
                        // which is latitude 60°, and (360 - 60) / 2 = 150° in the south, which is
                        // latitude -60°.
                        if (blnSouth == true)
                        {
                            FOUND_LAT = ((360 - Convert.ToDouble(lat_sc)) * PI_TO_RAD) * 0.5;
                        }
                        else
                        {
                            FOUND_LAT = (Convert.ToDouble(lat_sc) * PI_TO_RAD * 0.5);
                        }
                        INTSEC(FOUND_LAT, lon_east, gDate, true, false, RO, AuHgt, ref cosangcnd, ref beamcnd, X1, Y2, Z1, ref SINLAT, ref QUERYLAT, ref deglatcnd, ref sval, ref slantcnd, ref alt_cnd, ref dip);
                        // The first sample of each column has no predecessor. It only primes ZS1,
                        // which is set after the target loop, and tests nothing.
                        if (G2 == 0)
                        {
                            G2 = 1;
                        }
                        else
                        {
                            // cosine for 1 degree steps
                            for (int K1 = 1; K1 <= I2; K1++)
                            {
                                // Target angles V1 = 2·K1 - I3 for K1 = 1..I2. With I2 = 5 and I3
                                // = 6 they are -4, -2, 0, 2 and 4 degrees.
                                V1 = 2 * K1 - I3;
                                double _QUERYLAT = V1 * PI_TO_RAD;
                                SINLAT_V = Sin(_QUERYLAT);
                                // INTSEC's ANG is the arcsine of COSANG. So when COSANG crosses
                                // sin(V1) between the previous sample ZS1 and this one, ANG passes
                                // V1 there. A negative product flags that sign change.
                                ZN = (ZS1 - SINLAT_V) * (cosangcnd - SINLAT_V);
                                if (ZN < 0)
                                {
                                    OPTIMISER_A = 0;
                                    // Sets up the false-position bracket: X and XN are the
                                    // previous colatitude and its value, and YS1 and YN are the
                                    // current ones.
                                    X = FOUND_LAT - Windowstepper5;
                                    XN = ZS1;
                                    YS1 = FOUND_LAT;
                                    YN = cosangcnd;
                                    while (OPTIMISER_A < FSearch + 1)
                                    {
                                        OPTIMISER_A++;
                                        // False-position step: the colatitude where the straight
                                        // line between the two bracket values reaches sin(V1).
                                        // Values 0.10 at X and -0.10 at YS1 with target 0 land
                                        // halfway between them.
                                        OPTIMISER_Z = YS1 - (YS1 - X) * (YN - SINLAT_V) / (YN - XN);
                                        INTSEC(OPTIMISER_Z, lon_east, gDate, true, false, RO, AuHgt, ref ZS, ref beamcnd, X1, Y2, Z1, ref SINLAT, ref QUERYLAT, ref deglatcnd, ref sval, ref slantcnd, ref alt_cnd, ref dip);
                                        // Compares _QUERYLAT with sval, INTSEC's ANG output,
                                        // against zWindowstepper. A converged point is stored only
                                        // if alt_cnd, the elevation from the station, is not
                                        // negative and CHECK_AURORA_QTF passes. Either way,
                                        // OPTIMISER_A is pushed past FSearch to end the search.
                                        if (Abs(_QUERYLAT - sval) < zWindowstepper)
                                        {
                                            if ((alt_cnd >= 0) && (CHECK_AURORA_QTF(dblLAT, dblLONG, deglatcnd * PI_TO_RAD, start_lon * PI_TO_RAD)))
                                            {
                                                aCnt = aCnt + 1;
                                                arrAu[aCnt, 0] = V1 * direction;
                                                arrAu[aCnt, 1] = deglatcnd * PI_TO_RAD;
                                                arrAu[aCnt, 2] = start_lon * PI_TO_RAD;
                                            }
                                            OPTIMISER_A = FSearch + 1;
                                        }
                                        else if (OPTIMISER_A > FSearch)
                                        {
                                            // After FSearch + 1 = 6 steps without convergence, the
                                            // latest estimate is accepted under the same elevation
                                            // and bearing tests. In debug mode a tab-separated
                                            // line is appended to strTest first.
                                            if ((alt_cnd >= 0) && (CHECK_AURORA_QTF(dblLAT, dblLONG, deglatcnd * PI_TO_RAD, start_lon * PI_TO_RAD)))
                                            {
                                                if (debug)
                                                {
                                                    strTest.AppendLine(clsMUF_CALCS.CALCULATE_LOCATOR(dblLAT, dblLONG, 6) + STRING_THINGS.GetVb_Tab + V1.ToString() + STRING_THINGS.GetVb_Tab + Round(sval, 0).ToString() + STRING_THINGS.GetVb_Tab + deglatcnd.ToString() + STRING_THINGS.GetVb_Tab + start_lon.ToString() + STRING_THINGS.GetVb_Tab + clsMUF_CALCS.CALCULATE_LOCATOR(deglatcnd * PI_TO_RAD, start_lon * PI_TO_RAD, 6) + STRING_THINGS.GetVb_Tab + sval.ToString() + STRING_THINGS.GetVb_Tab + Round(slantcnd, 1).ToString() + STRING_THINGS.GetVb_Tab + Round(alt_cnd, 1).ToString() + STRING_THINGS.GetVb_Tab + Round(dip, 1).ToString());
                                                }
                                                aCnt = aCnt + 1;
                                                arrAu[aCnt, 0] = V1 * direction;
                                                arrAu[aCnt, 1] = deglatcnd * PI_TO_RAD;
                                                arrAu[aCnt, 2] = start_lon * PI_TO_RAD;
                                            }
                                            OPTIMISER_A = FSearch + 1;
                                        }
                                        else
                                        {
                                            // Keeps the half of the bracket that still holds the
                                            // sign change. A negative product puts the crossing
                                            // between the new point and YS1, so X moves; a
                                            // positive product moves YS1. A product of exactly
                                            // zero is an exact hit and is accepted.
                                            ZN = (YN - SINLAT_V) * (ZS - SINLAT_V);
                                            if (ZN == 0)
                                            {
                                                if ((alt_cnd >= 0) && (CHECK_AURORA_QTF(dblLAT, dblLONG, deglatcnd * PI_TO_RAD, start_lon * PI_TO_RAD)))
                                                {
                                                    aCnt = aCnt + 1;
                                                    arrAu[aCnt, 0] = V1 * direction;
                                                    arrAu[aCnt, 1] = deglatcnd * PI_TO_RAD;
                                                    arrAu[aCnt, 2] = start_lon * PI_TO_RAD;
                                                }
                                                OPTIMISER_A = FSearch + 1;
                                            }
                                            else if (ZN < 0)
                                            {
                                                X = OPTIMISER_Z;
                                                XN = ZS;
                                            }
                                            else if (ZN > 0)
                                            {
                                                YS1 = OPTIMISER_Z;
                                                YN = ZS;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Saved after the targets are tested, so the next latitude compares
                        // against this sample.
                        ZS1 = cosangcnd;
                    }
                }

            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.AURORA_CALCS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// True when QTF_FOUND lies within LEEWAY of QTF_LOOK according to ANGULAR_DIFFERENCE. A
        /// QTF_LOOK of 1000 returns false. AURORA_CALCS_STATIONS also ORs in StnQtf == 1000, so
        /// that value switches its bearing filter off.
        /// </summary>
        private bool AU_QTF_DIFF(double QTF_LOOK, double QTF_FOUND, double LEEWAY)
        {
            try
            {
                if (QTF_LOOK == 1000)
                {
                    return false;
                }
                else
                {
                    if (clsMUF_CALCS.ANGULAR_DIFFERENCE(QTF_LOOK, QTF_FOUND) <= LEEWAY)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.AU_QTF_CHECK(" + ex.ToString() + ")");
                return false;
            }
        }

        /// <summary>
        /// Two-station scan for points where the INTSEC angles at the two stations nearly cancel.
        /// The band is centred on DIFF_LON's midpoint, with bounds from DIFF_LAT. A candidate must
        /// be within max_qrb of both stations and pass CHECK_AURORA_QTF for both. Unless StnQtf is
        /// 1000, it must also lie within 10° of bearing StnQtf from station 1. Rows hold: [0] the
        /// smaller-magnitude angle, [1] |a1 + a2|, [2] latitude, [3] longitude, [5] score. Column 4
        /// is not set.
        /// </summary>
        public void AURORA_CALCS_STATIONS(double dblLat1, double dblLon1, double dblLat2, double dblLon2, double gDate, double AuHgt, double max_qrb, int ISOS, ref DataTable dt, ref int aCnt, double max_diff, float scan_step, double StnQtf)
        {
            try
            {
                double alt_cnd = 0;
                double cosangcnd = 0;
                double beamcnd = 0;
                double deglatcnd = 0;
                double slantcnd = 0;
                double elevcnd = 0;
                double dip = 0;
                double RO = 0;
                double Z1 = 0;
                double X1 = 0;
                double Y1 = 0;
                double X2 = 0;
                double Y2 = 0;
                double Z2 = 0;
                double FOUND_LAT = 0;
                double SINLAT = 0;
                double QUERYLAT = 0;
                double lon_east = 0;
                double d_lon1 = 0;
                double TOTVAL = 0;
                RO = AuHgt + R;
                float intDIFFLon = 0;
                int intDIFFLat1 = 0;
                int intDIFFLat2 = 0;
                bool blnSouth = false;
                bool blnFoundOne = false;
                float scanner_step = scan_step;
                //    calculate the location of transmitter 1 on the coordinate system
                // of earth centre = 0
                SINLAT = deg90rad - dblLat1;
                QUERYLAT = dblLon1;
                double SINLAT2 = deg90rad - dblLat2;
                double QUERYLAT2 = dblLon2;
                X1 = R * Sin(SINLAT) * Cos(QUERYLAT);
                Y1 = R * Sin(SINLAT) * Sin(QUERYLAT);
                Z1 = R * Cos(SINLAT);
                X2 = R * Sin(SINLAT2) * Cos(QUERYLAT2);
                Y2 = R * Sin(SINLAT2) * Sin(QUERYLAT2);
                Z2 = R * Cos(SINLAT2);
                double offset_lon = dblLon1 * PI_TO_DEG;
                // offset_lon is ref here and is replaced by the band midpoint in degrees, so the
                // columns below are centred between the stations rather than on station 1.
                DIFF_LON(dblLat1, dblLon1, dblLat2, dblLon2, max_qrb, ref intDIFFLon, ref offset_lon);
                DIFF_LAT(dblLat1, dblLon1, dblLat2, dblLon2, max_qrb, ref intDIFFLat1, ref intDIFFLat2);
                if (dblLat1 < 0) { blnSouth = true; } else { blnSouth = false; }
                for(float lon_sc=-intDIFFLon;lon_sc<=intDIFFLon;lon_sc+=scanner_step)
                {
                    if (offset_lon + Convert.ToDouble(lon_sc) < -180)
                    {
                        lon_east = (180 - Abs(180 + (offset_lon + Convert.ToDouble(lon_sc)))) * PI_TO_RAD;
                    }
                    else if (offset_lon + Convert.ToDouble(lon_sc) > 180)
                    {
                        lon_east = -(180 - Abs(180 - (offset_lon + Convert.ToDouble(lon_sc)))) * PI_TO_RAD;
                    }
                    else
                    {
                        lon_east = (offset_lon + Convert.ToDouble(lon_sc)) * PI_TO_RAD;
                    }
                    blnFoundOne = false;
                    // Skips a whole column unless a point on it at each station's own latitude is
                    // within max_qrb. This is a cheap test done before any field call.
                    if (clsMUF_CALCS.CALCULATE_QRB(dblLat1, dblLon1, dblLat1, lon_east) <= max_qrb && clsMUF_CALCS.CALCULATE_QRB(dblLat2, dblLon2, dblLat2, lon_east) <= max_qrb)
                    {
                        // lat_sc steps by scan_step in half-degree units, so a scan_step of 1
                        // samples every 0.5° of colatitude.
                        for (float lat_sc = intDIFFLat1; lat_sc <= intDIFFLat2; lat_sc += scanner_step)
                        {
                            if (blnSouth == true)
                            {
                                FOUND_LAT = ((360 - Convert.ToDouble(lat_sc)) * PI_TO_RAD) * 0.5;
                            }
                            else
                            {
                                FOUND_LAT = (Convert.ToDouble(lat_sc) * PI_TO_RAD * 0.5);
                            }
                            if (AU_QTF_DIFF(StnQtf, clsMUF_CALCS.CALCULATE_QTF_FAST(dblLat1, dblLon1, deg90rad - FOUND_LAT, lon_east), 10) | StnQtf == 1000)
                                if ((clsMUF_CALCS.CALCULATE_QRB(dblLat1, dblLon1, deg90rad - FOUND_LAT, lon_east) <= max_qrb) && (clsMUF_CALCS.CALCULATE_QRB(dblLat2, dblLon2, deg90rad - FOUND_LAT, lon_east) <= max_qrb))
                                    if (CHECK_AURORA_QTF(dblLat1, dblLon1, deg90rad - FOUND_LAT, lon_east) && CHECK_AURORA_QTF(dblLat2, dblLon2, deg90rad - FOUND_LAT, lon_east))
                                    {
                                        // alt_cnd receives INTSEC's ANG for station 1, and d_lon1
                                        // receives it for station 2. The cosangcnd and beamcnd
                                        // slots are swapped between the two calls but only hold
                                        // scratch here.
                                        INTSEC(FOUND_LAT, lon_east, gDate, true, false, RO, AuHgt, ref cosangcnd, ref beamcnd, X1, Y1, Z1, ref SINLAT, ref QUERYLAT, ref deglatcnd, ref alt_cnd, ref slantcnd, ref elevcnd, ref dip);
                                        INTSEC(FOUND_LAT, lon_east, gDate, true, false, RO, AuHgt, ref beamcnd, ref cosangcnd, X2, Y2, Z2, ref SINLAT2, ref QUERYLAT2, ref deglatcnd, ref d_lon1, ref slantcnd, ref elevcnd, ref dip);
                                        // Cancelling angles score low: a1 = 3 and a2 = -2 give
                                        // TOTVAL 1, and offset_TOTVAL = 1 + (2 + 3)·A_B / 2 = 1 +
                                        // 2.5·A_B.
                                        TOTVAL = Abs(alt_cnd + d_lon1);
                                        if (TOTVAL <= max_diff)
                                            if (Abs(alt_cnd) <= Convert.ToDouble(ISOS) && Abs(d_lon1) <= Convert.ToDouble(ISOS))
                                            {
                                                double offset_TOTVAL = TOTVAL + (Abs(d_lon1 * A_B) + Abs(alt_cnd * A_B)) / 2;
                                                // Column 0 keeps the smaller-magnitude angle. The
                                                // score was already computed from the original
                                                // values, so the order of these steps matters.
                                                if (Abs(alt_cnd) > Abs(d_lon1))
                                                {
                                                    alt_cnd = d_lon1;
                                                }
                                                aCnt++;
                                                dr = dt.NewRow();
                                                dr[0] = alt_cnd;
                                                dr[1] = TOTVAL;
                                                dr[2] = deg90rad - FOUND_LAT;
                                                dr[3] = lon_east;
                                                dr[5] = offset_TOTVAL;
                                                dt.Rows.Add(dr);
                                                blnFoundOne = true;
                                                // Hard cap: after more than 30000 rows the method
                                                // returns at once, and later columns are not
                                                // scanned.
                                                if (aCnt > 30000) { return; }
                                            }
                                        // Once a column has produced a row, the first later sample
                                        // that passes the filters but exceeds max_diff ends the
                                        // column. Setting lat_sc to intDIFFLat2 makes the next
                                        // increment leave the loop.
                                        if (blnFoundOne && TOTVAL > max_diff) lat_sc = intDIFFLat2;
                                    }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.AURORA_CALCS_STATIONS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Looser two-station scan with no bearing filter. The longitude band is DIFF_LON's width
        /// around station 1 alone. The colatitude range runs exactly between the two stations'
        /// latitudes. Rows match AURORA_CALCS_STATIONS, except that column 0 keeps station 1's
        /// angle and column 4 holds station 2's angle.
        /// </summary>
        public void AURORA_CALCS_STN_MAX_POINT(double dblLat1, double dblLon1, double dblLat2, double dblLon2, double gDate, double AuHgt, double max_qrb, int ISOS, ref DataTable dt, ref int aCnt, double max_diff, float scan_step)
        {
            try
            {
                double alt_cnd = 0;
                double cosangcnd = 0;
                double beamcnd = 0;
                double deglatcnd = 0;
                double slantcnd = 0;
                double elevcnd = 0;
                double dip = 0;
                double Z1 = 0;
                double X1 = 0;
                double Y1 = 0;
                double X2 = 0;
                double Y2 = 0;
                double Z2 = 0;
                double SINLAT = 0;
                double SINLAT2 = 0;
                double QUERYLAT = 0;
                double QUERYLAT2 = 0;
                double lon_east = 0;
                double lat_east = 0;
                double d_lon1 = 0;
                double TOTVAL = 0;

                double RO = AuHgt + R;
                float intDIFFLon = 0;
                int intDIFFLat1 = 0;
                int intDIFFLat2 = 0;
                bool blnSouth = false;
                bool blnFoundOne = false;
                float scanner_step = scan_step;
                SINLAT = deg90rad - dblLat1;
                QUERYLAT = dblLon1;
                SINLAT2 = deg90rad - dblLat2;
                QUERYLAT2 = dblLon2;
                X1 = R * Sin(SINLAT) * Cos(QUERYLAT);
                Y1 = R * Sin(SINLAT) * Sin(QUERYLAT);
                Z1 = R * Cos(SINLAT);
                X2 = R * Sin(SINLAT2) * Cos(QUERYLAT2);
                Y2 = R * Sin(SINLAT2) * Sin(QUERYLAT2);
                Z2 = R * Cos(SINLAT2);
                double offset_lon = dblLon1 * PI_TO_DEG;
                // Both are value copies, so the widening affects only this call: max_diff 2
                // becomes 20, and ISOS 10 becomes 20.
                max_diff *= 10;
                ISOS *= 2;
                lat_east = 0; 
                // The east-bearing overload supplies the half-width. lat_east only takes its
                // scratch latitude output here and is reassigned for each sample below.
                DIFF_LON(dblLat1, dblLon1, 90, max_qrb, ref intDIFFLon, ref lat_east); 
                // Colatitude bounds in half degrees between the two stations: latitudes 60° and
                // 50° give 60 and 80, that is 30°..40° colatitude.
                if (Abs(dblLat1) > Abs(dblLat2))
                {
                    intDIFFLat2 = Convert.ToInt32(Math.Ceiling((deg90rad - Abs(dblLat2)) * PI_TO_DEG) * 2);
                    intDIFFLat1 = Convert.ToInt32(Math.Floor((deg90rad - Abs(dblLat1)) * PI_TO_DEG) * 2);
                }
                else
                {
                    intDIFFLat2 = Convert.ToInt32(Math.Ceiling((deg90rad - Abs(dblLat1)) * PI_TO_DEG) * 2);
                    intDIFFLat1 = Convert.ToInt32(Math.Floor((deg90rad - Abs(dblLat2)) * PI_TO_DEG) * 2);
                }
                if (dblLat1 < 0) { blnSouth = true; } else { blnSouth = false; }
                for (float lon_sc = -intDIFFLon; lon_sc <= intDIFFLon; lon_sc += scanner_step)
                {
                    if (offset_lon + Convert.ToDouble(lon_sc) < -180)
                    {
                        lon_east = (180 - Abs(180 + (offset_lon + Convert.ToDouble(lon_sc)))) * PI_TO_RAD;
                    }
                    else if (offset_lon + Convert.ToDouble(lon_sc) > 180)
                    {
                        lon_east = -(180 - Abs(180 - (offset_lon + Convert.ToDouble(lon_sc)))) * PI_TO_RAD;
                    }
                    else
                    {
                        lon_east = (offset_lon + Convert.ToDouble(lon_sc)) * PI_TO_RAD;
                    }
                    blnFoundOne = false;
                    for (float lat_sc = intDIFFLat1; lat_sc <= intDIFFLat2; lat_sc += scanner_step)
                    {
                        if (blnSouth == true)
                        {
                            lat_east = ((360 - Convert.ToDouble(lat_sc)) * PI_TO_RAD) * 0.5;
                        }
                        else
                        {
                            lat_east = (Convert.ToDouble(lat_sc) * PI_TO_RAD * 0.5);
                        }
                        if ((clsMUF_CALCS.CALCULATE_QRB(dblLat1, dblLon1, deg90rad - lat_east, lon_east) <= max_qrb) && (clsMUF_CALCS.CALCULATE_QRB(dblLat2, dblLon2, deg90rad - lat_east, lon_east) <= max_qrb))
                        {
                            INTSEC(lat_east, lon_east, gDate, true, false, RO, AuHgt, ref cosangcnd, ref beamcnd, X1, Y1, Z1, ref SINLAT, ref QUERYLAT, ref deglatcnd, ref alt_cnd, ref slantcnd, ref elevcnd, ref dip);
                            INTSEC(lat_east, lon_east, gDate, true, false, RO, AuHgt, ref beamcnd, ref cosangcnd, X2, Y2, Z2, ref SINLAT2, ref QUERYLAT2, ref deglatcnd, ref d_lon1, ref slantcnd, ref elevcnd, ref dip);
                            TOTVAL = Abs(alt_cnd + d_lon1);
                            // The test here is strictly below max_diff, where
                            // AURORA_CALCS_STATIONS uses at-or-below.
                            if (TOTVAL < max_diff)
                            {
                                if (Abs(alt_cnd) <= Convert.ToDouble(ISOS) && Abs(d_lon1) <= Convert.ToDouble(ISOS))
                                {
                                    aCnt++;
                                    dr = dt.NewRow();
                                    dr[0] = alt_cnd;
                                    dr[1] = TOTVAL;
                                    dr[2] = deg90rad - lat_east;
                                    dr[3] = lon_east;
                                    dr[4] = d_lon1;
                                    dr[5] = TOTVAL + (Abs(d_lon1 * A_B) + Abs(alt_cnd * A_B)) / 2;
                                    dt.Rows.Add(dr);
                                    blnFoundOne = true;
                                    if (aCnt > 30000) { return; }
                                }
                            }
                            if (blnFoundOne && TOTVAL > max_diff) lat_sc = intDIFFLat2;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.AURORA_CALCS_STN_MAX_POINT(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Searches along bearing StnQtf from station 1, then around the best point found. Phase
        /// one walks distances from 100 to max_qrb in steps of Max_iso. Among samples within
        /// max_qrb of station 2, it keeps the lowest-scoring one in arrAu and sets aCnt to 0. Phase
        /// two adds that row to dt, then samples a 41 × 41 grid at 10-unit spacing out to 200 on
        /// each side. It adds the samples that pass the distance, 2° bearing, max_diff and ISOS
        /// tests.
        /// </summary>
        public void AURORA_CALCS_POINT_ANG(double dblLat1, double dblLon1, double dblLat2, double dblLon2, double gDate, double AuHgt, double max_qrb, int ISOS, ref DataTable dt, ref int aCnt, double max_diff, float scan_step, double StnQtf)
        {
            try
            {
                double[,] arrAu = new double[1, 6];
                double alt_cnd = 0;
                double cosangcnd = 0;
                double beamcnd = 0;
                double deglatcnd = 0;
                double slantcnd = 0;
                double elevcnd = 0;
                double dip = 0;
                double RO = 0;
                double Z1 = 0;
                double X1 = 0;
                double Y1 = 0;
                double X2 = 0;
                double Y2 = 0;
                double Z2 = 0;
                double SINLAT = 0;
                double SINLAT2 = 0;
                double QUERYLAT = 0;
                double QUERYLAT2 = 0;
                double lon_east = 0;
                double lat_east = 0;
                double d_lon1 = 0;
                // Starting bar for the best score: a sample must score under 1000 to be kept.
                double minDif = 1000;
                double minDif_lat = 0;
                double minDif_lon = 0;
                bool blnSouth = false;
                RO = AuHgt + R;
                double eastlat = 0;
                double eastlon = 0;
                double scale = 10;
                double scale2 = 200;
                int start_lon = 0;
                SINLAT = deg90rad - dblLat1;
                QUERYLAT = dblLon1;
                SINLAT2 = deg90rad - dblLat2;
                QUERYLAT2 = dblLon2;
                X1 = R * Sin(SINLAT) * Cos(QUERYLAT);
                Y1 = R * Sin(SINLAT) * Sin(QUERYLAT);
                Z1 = R * Cos(SINLAT);
                X2 = R * Sin(SINLAT2) * Cos(QUERYLAT2);
                Y2 = R * Sin(SINLAT2) * Sin(QUERYLAT2);
                Z2 = R * Cos(SINLAT2);
                if (dblLat1 < 0) { blnSouth = true; } else { blnSouth = false; }
                for (double k = 100; k <= max_qrb; k += Max_iso)
                {
                    clsXY_CONVERSIONS.LAT_LON_FROM_QRB_QTF(dblLat1, dblLon1, StnQtf, k, ref eastlat, ref eastlon);
                    if (clsMUF_CALCS.CALCULATE_QRB(dblLat2, dblLon2, eastlat, eastlon) < max_qrb)
                    {
                        minDif_lon = eastlon;
                        // Converts latitude to colatitude in the half-degree form the scans use.
                        // 60° gives 30 × 2 = 60, which is then 30° colatitude in the north. For
                        // -60° the south branch gives (360 - 60) / 2 = 150°, and deg90rad minus
                        // that recovers -60° in arrAu[0, 2].
                        minDif_lat = (deg90rad - Abs(eastlat)) * PI_TO_DEG * 2;
                        if (blnSouth == true)
                        {
                            minDif_lat = ((360 - minDif_lat) * PI_TO_RAD) * 0.5;
                        }
                        else
                        {
                            minDif_lat = (minDif_lat * PI_TO_RAD * 0.5);
                        }
                        INTSEC(minDif_lat, minDif_lon, gDate, true, false, RO, AuHgt, ref cosangcnd, ref beamcnd, X1, Y1, Z1, ref SINLAT, ref QUERYLAT, ref deglatcnd, ref alt_cnd, ref slantcnd, ref elevcnd, ref dip);
                        INTSEC(minDif_lat, minDif_lon, gDate, true, false, RO, AuHgt, ref beamcnd, ref cosangcnd, X2, Y2, Z2, ref SINLAT2, ref QUERYLAT2, ref deglatcnd, ref d_lon1, ref slantcnd, ref elevcnd, ref dip);
                        double TOTVAL = Abs(alt_cnd + d_lon1);
                        double offset_TOTVAL = TOTVAL + (Abs(d_lon1 * A_B) + Abs(alt_cnd * A_B)) / 2;
                        if (offset_TOTVAL < minDif)
                        {
                            minDif = offset_TOTVAL;
                            arrAu[0, 0] = alt_cnd;
                            arrAu[0, 1] = TOTVAL;
                            arrAu[0, 2] = deg90rad - minDif_lat;
                            arrAu[0, 3] = minDif_lon;
                            arrAu[0, 4] = d_lon1;
                            arrAu[0, 5] = offset_TOTVAL;
                            aCnt = 0;
                        }
                    }
                }
                // aCnt is set to 0 only by a phase-one hit. Without one, aCnt becomes -1 and dt is
                // untouched, but an aCnt of 0 on entry runs phase two anyway.
                if (aCnt == 0)
                {
                    int ang_qtf = 0;
                    dr = dt.NewRow();
                    dr[0] = arrAu[0, 0];
                    dr[1] = arrAu[0, 1];
                    dr[2] = arrAu[0, 2];
                    dr[3] = arrAu[0, 3];
                    dr[4] = arrAu[0, 4];
                    dr[5] = arrAu[0, 5];
                    dt.Rows.Add(dr);
                    // start_lon rotates the grid bearings by 180 in the south. In the north,
                    // negative outer offsets use 270 and positive ones 90; in the south these are
                    // swapped. The inner arm uses 0 and 180, likewise swapped.
                    if (blnSouth == true) { start_lon = -180; } else { start_lon = 0; }
                    for (double k = -scale2; k <= scale2; k += scale)
                    {
                        if (k < 0)
                        {
                            ang_qtf = 270 + start_lon;
                        }
                        else
                        {
                            ang_qtf = 90 - start_lon;
                        }
                        clsXY_CONVERSIONS.LAT_LON_FROM_QRB_QTF(arrAu[0, 2], arrAu[0, 3], ang_qtf, Abs(k), ref eastlat, ref eastlon);
                        if (clsMUF_CALCS.CALCULATE_QRB(dblLat1, dblLon1, eastlat, eastlon) <= max_qrb && clsMUF_CALCS.CALCULATE_QRB(dblLat2, dblLon2, eastlat, eastlon) <= max_qrb)
                        {
                            for (double k2 = -scale2; k2 <= scale2; k2 += scale)
                            {
                                if (k2 < 0)
                                {
                                    ang_qtf = 0 - start_lon;
                                }
                                else
                                {
                                    ang_qtf = 180 + start_lon;
                                }
                                clsXY_CONVERSIONS.LAT_LON_FROM_QRB_QTF(eastlat, eastlon, ang_qtf, Abs(k2), ref lat_east, ref lon_east);
                                if (clsMUF_CALCS.CALCULATE_QRB(dblLat1, dblLon1, lat_east, lon_east) <= max_qrb && clsMUF_CALCS.CALCULATE_QRB(dblLat2, dblLon2, lat_east, lon_east) <= max_qrb)
                                    if (AU_QTF_DIFF(clsMUF_CALCS.CALCULATE_QTF_FAST(dblLat1, dblLon1, lat_east, lon_east), StnQtf, 2))
                                    {
                                        minDif_lon = lon_east;
                                        minDif_lat = (deg90rad - Abs(lat_east)) * PI_TO_DEG * 2;
                                        if (blnSouth == true)
                                        {
                                            minDif_lat = ((360 - minDif_lat) * PI_TO_RAD) * 0.5;
                                        }
                                        else
                                        {
                                            minDif_lat = (minDif_lat * PI_TO_RAD * 0.5);
                                        }
                                        INTSEC(minDif_lat, minDif_lon, gDate, true, false, RO, AuHgt, ref cosangcnd, ref beamcnd, X1, Y1, Z1, ref SINLAT, ref QUERYLAT, ref deglatcnd, ref alt_cnd, ref slantcnd, ref elevcnd, ref dip);
                                        INTSEC(minDif_lat, minDif_lon, gDate, true, false, RO, AuHgt, ref beamcnd, ref cosangcnd, X2, Y2, Z2, ref SINLAT2, ref QUERYLAT2, ref deglatcnd, ref d_lon1, ref slantcnd, ref elevcnd, ref dip);
                                        double offset_totval = Abs(alt_cnd + d_lon1);
                                        // Column 1 here holds the plain |a1 + a2|, and column 5
                                        // adds the A_B-weighted angles, as in the other writers.
                                        if ((offset_totval < max_diff) && (Abs(alt_cnd) <= Convert.ToDouble(ISOS) && Abs(d_lon1) <= Convert.ToDouble(ISOS)))
                                        {
                                            aCnt++;
                                            dr = dt.NewRow();
                                            dr[0] = alt_cnd;
                                            dr[1] = offset_totval;
                                            dr[2] = deg90rad - minDif_lat;
                                            dr[3] = minDif_lon;
                                            dr[4] = d_lon1;
                                            dr[5] = offset_totval + (Abs(d_lon1 * A_B) + Abs(alt_cnd * A_B)) / 2;
                                            dt.Rows.Add(dr);
                                            if (aCnt > 30000) { return; }
                                        }
                                    }
                            }
                        }
                    }
                }
                else
                {
                    aCnt = -1;
                    return;
                }
              }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.AURORA_CALCS_POINT_ANG" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Finds where the line along StnQtf1 from station 1 comes closest to bearing StnQtf2 as
        /// seen from station 2. It walks distances from 100 to max_qrb in steps of 5. Among samples
        /// within max_qrb of station 2, it tracks the smallest ANGULAR_DIFFERENCE from StnQtf2,
        /// stopping at the first qualifying sample that does not improve after a hit. The winner
        /// gets one dt row and aCnt is set to 0; with no candidate, dt and aCnt are untouched.
        /// </summary>
        public void AURORA_CALCS_POINT_TWO_ANG(double dblLat1, double dblLon1, double dblLat2, double dblLon2, double gDate, double AuHgt, double max_qrb, int ISOS, ref DataTable dt, ref int aCnt, double max_diff, float scan_step, double StnQtf1, double StnQtf2)
        {
            try
            {
                double alt_cnd = 0;
                double cosangcnd = 0;
                double beamcnd = 0;
                double deglatcnd = 0;
                double slantcnd = 0;
                double elevcnd = 0;
                double dip = 0;
                double RO = 0;
                double Z1 = 0;
                double X1 = 0;
                double Y1 = 0;
                double X2 = 0;
                double Y2 = 0;
                double Z2 = 0;
                double SINLAT = 0;
                double SINLAT2 = 0;
                double QUERYLAT = 0;
                double QUERYLAT2 = 0;
                double d_lon1 = 0;
                double minDif_lat = 0;
                double minDif_lon = 0;
                double angfound_min_dif = 180;
                double angfound_east = 0;
                bool blnSouth = false;
                bool blnFoundAng = false;
                RO = AuHgt + R;
                double eastlat = 0;
                double eastlon = 0;
                double ang1 = 0;
                SINLAT = deg90rad - dblLat1;
                QUERYLAT = dblLon1;
                SINLAT2 = deg90rad - dblLat2;
                QUERYLAT2 = dblLon2;
                X1 = R * Sin(SINLAT) * Cos(QUERYLAT);
                Y1 = R * Sin(SINLAT) * Sin(QUERYLAT);
                Z1 = R * Cos(SINLAT);
                X2 = R * Sin(SINLAT2) * Cos(QUERYLAT2);
                Y2 = R * Sin(SINLAT2) * Sin(QUERYLAT2);
                Z2 = R * Cos(SINLAT2);
                if (dblLat1 < 0) { blnSouth = true; } else { blnSouth = false; }
                for (int k = 100; k <= Convert.ToInt32(max_qrb); k += 5)
                {
                    clsXY_CONVERSIONS.LAT_LON_FROM_QRB_QTF(dblLat1, dblLon1, StnQtf1, k, ref eastlat, ref eastlon);
                    if (clsMUF_CALCS.CALCULATE_QRB(dblLat2, dblLon2, eastlat, eastlon) < max_qrb)
                    {
                        ang1 = clsMUF_CALCS.CALCULATE_QTF_FAST(dblLat2, dblLon2, eastlat, eastlon);
                        if (clsMUF_CALCS.ANGULAR_DIFFERENCE(StnQtf2, ang1) < angfound_min_dif)
                        {
                            blnFoundAng = true;
                            angfound_min_dif = clsMUF_CALCS.ANGULAR_DIFFERENCE(StnQtf2, ang1);
                            minDif_lon = eastlon;
                            minDif_lat = eastlat;
                        }
                        else if (blnFoundAng == true)
                        {
                            break;
                        }
                    }
                }
                if (angfound_min_dif < 180)
                {
                    angfound_east = minDif_lon;
                    // Same latitude-to-colatitude conversion as in AURORA_CALCS_POINT_ANG. Column
                    // 2 gets the latitude back with its sign.
                    minDif_lat = (deg90rad - Abs(minDif_lat)) * PI_TO_DEG * 2;
                    if (blnSouth == true)
                    {
                        minDif_lat = ((360 - minDif_lat) * PI_TO_RAD) * 0.5;
                    }
                    else
                    {
                        minDif_lat = (minDif_lat * PI_TO_RAD * 0.5);
                    }
                    INTSEC(minDif_lat, minDif_lon, gDate, true, false, RO, AuHgt, ref cosangcnd, ref beamcnd, X1, Y1, Z1, ref SINLAT, ref QUERYLAT, ref deglatcnd, ref alt_cnd, ref slantcnd, ref elevcnd, ref dip);
                    INTSEC(minDif_lat, minDif_lon, gDate, true, false, RO, AuHgt, ref beamcnd, ref cosangcnd, X2, Y2, Z2, ref SINLAT2, ref QUERYLAT2, ref deglatcnd, ref d_lon1, ref slantcnd, ref elevcnd, ref dip);
                    double TOTVAL = Abs(alt_cnd + d_lon1);
                    aCnt = 0;
                    dr = dt.NewRow();
                    dr[0] = alt_cnd;
                    dr[1] = TOTVAL;
                    dr[2] = deg90rad - minDif_lat;
                    dr[3] = angfound_east;
                    dr[4] = d_lon1;
                    dr[5] = TOTVAL + (Abs(d_lon1 * A_B) + Abs(alt_cnd * A_B)) / 2;
                    dt.Rows.Add(dr);
                    return;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.AURORA_CALCS_POINT_TWO_ANG" + ex.ToString() + ")");
                return;
            }
        }

        /// <summary>
        /// Evaluates one point, (dblLatPt, dblLonPt) in radians, for two stations. If |a1 + a2|
        /// &lt; max_diff and both angles are within ISOS, it writes the point to row aCnt + 1 of a
        /// new one-row array that replaces arrAu. The columns are station 1's angle, |a1 + a2|,
        /// latitude, longitude and station 2's angle.
        /// </summary>
        public void AURORA_CALCS_POINT(double dblLat1, double dblLon1, double dblLat2, double dblLon2, double dblLatPt, double dblLonPt, double gDate, double AuHgt, double max_qrb, int ISOS, ref double[,] arrAu, ref int aCnt, double max_diff, float scan_step)
        {
            double[,] tmpaArray = new double[1, 5];
            try
            {
                double alt_cnd = 0;
                double cosangcnd = 0;
                double beamcnd = 0;
                double deglatcnd = 0;
                double slantcnd = 0;
                double elevcnd = 0;
                double dip = 0;
                double RO = 0;
                double Z1 = 0;
                double X1 = 0;
                double Y1 = 0;
                double X2 = 0;
                double Y2 = 0;
                double Z2 = 0;
                double SINLAT = 0;
                double QUERYLAT = 0;
                double lon_east = 0;
                double lat_east = 0;
                double d_lon1 = 0;
                double TOTVAL = 0;
                RO = AuHgt + R;
                //    calculate the location of transmitter 1 on the coordinate system
                // of earth centre = 0
                SINLAT = deg90rad - dblLat1;
                QUERYLAT = dblLon1;
                double SINLAT2 = deg90rad - dblLat2;
                double QUERYLAT2 = dblLon2;
                X1 = R * Sin(SINLAT) * Cos(QUERYLAT);
                Y1 = R * Sin(SINLAT) * Sin(QUERYLAT);
                Z1 = R * Cos(SINLAT);
                X2 = R * Sin(SINLAT2) * Cos(QUERYLAT2);
                Y2 = R * Sin(SINLAT2) * Sin(QUERYLAT2);
                Z2 = R * Cos(SINLAT2);
                lon_east = dblLonPt;
                double offset_lon = lon_east;
                lat_east = (deg90rad - Abs(dblLatPt)) * PI_TO_DEG * 2;
                if (dblLat1 < 0)
                {
                    lat_east = ((360 - lat_east) * PI_TO_RAD) * 0.5;
                }
                else
                {
                    lat_east = (lat_east * PI_TO_RAD * 0.5);
                }
                INTSEC(lat_east, offset_lon, gDate, true, false, RO, AuHgt, ref cosangcnd, ref beamcnd, X1, Y1, Z1, ref SINLAT, ref QUERYLAT, ref deglatcnd, ref alt_cnd, ref slantcnd, ref elevcnd, ref dip);
                INTSEC(lat_east, offset_lon, gDate, true, false, RO, AuHgt, ref beamcnd, ref cosangcnd, X2, Y2, Z2, ref SINLAT2, ref QUERYLAT2, ref deglatcnd, ref d_lon1, ref slantcnd, ref elevcnd, ref dip);
                TOTVAL = Abs(alt_cnd + d_lon1);
                if (TOTVAL < max_diff)
                {
                    if (Abs(alt_cnd) <= Convert.ToDouble(ISOS) && Abs(d_lon1) <= Convert.ToDouble(ISOS))
                    {
                        // Only row 0 exists, so the write succeeds when aCnt enters as -1. From a
                        // higher value it throws; the catch block then steps aCnt back and still
                        // hands over the new array with no row written.
                        aCnt = aCnt + 1;
                        tmpaArray[aCnt, 0] = alt_cnd;
                        tmpaArray[aCnt, 1] = TOTVAL;
                        tmpaArray[aCnt, 2] = deg90rad - lat_east;
                        tmpaArray[aCnt, 3] = offset_lon;
                        tmpaArray[aCnt, 4] = d_lon1;
                    }
                }
                // If aCnt is still -1, meaning nothing was accepted from a start of -1, arrAu is
                // left as the caller passed it.
                if (aCnt > -1)
                {
                    arrAu = tmpaArray;
                    tmpaArray = null;
                }
            }
            catch (Exception ex)
            {
                if (aCnt > tmpaArray.GetUpperBound(0))
                {
                    aCnt = aCnt - 1;
                    arrAu = tmpaArray;
                    tmpaArray = null;
                }
                else
                {
                    clsERR.ERR_HND("GEO_MAG.AURORA_CALCS_POINT" + ex.ToString() + ")");
                }
            }
        }

        /// <summary>
        /// Holds the point (hotLat1, hotLon1) fixed and searches around it for second-station
        /// positions. Bearings run 90..270 from the point, or 270..450 wrapped to 270..359 and
        /// 0..90 for a southern station 1. Distances run from max_qrb down to 300 in steps of 10. A
        /// candidate must be more than minqrb and at most 2·max_qrb from station 1, and more than
        /// 300 and at most max_qrb from the point. Both angles are taken at the point, and passing
        /// candidates become rows.
        /// </summary>
        public void AURORA_CALCS_REFL_POINT_POTENTIAL(double dblLat1, double dblLon1, double hotLat1, double hotLon1, double gDate, double AuHgt, double max_qrb, int ISOS, ref DataTable dt, ref int aCnt, double max_diff, double minqrb)
        {
            try
            {
                double alt_cnd = 0;
                double cosangcnd = 0;
                double beamcnd = 0;
                double deglatcnd = 0;
                double slantcnd = 0;
                double elevcnd = 0;
                double dip = 0;
                double RO = 0;
                double Z1 = 0;
                double X1 = 0;
                double Y1 = 0;
                double X2 = 0;
                double Y2 = 0;
                double Z2 = 0;
                double SINLAT = 0;
                double SINLAT2 = 0;
                double QUERYLAT = 0;
                double QUERYLAT2 = 0;
                double lon_east = 0;
                double lat_east = 0;
                double d_lon1 = 0;
                double TOTVAL = 0;
                RO = AuHgt + R;
                //    calculate the location of transmitter 1 on the coordinate system
                // of earth centre = 0
                SINLAT = deg90rad - dblLat1;
                QUERYLAT = dblLon1;
                X1 = R * Sin(SINLAT) * Cos(QUERYLAT);
                Y1 = R * Sin(SINLAT) * Sin(QUERYLAT);
                Z1 = R * Cos(SINLAT);
                double lat_east1 = 0;
                double lon_east1 = 0;
                int my_min = 90;
                int my_max = 270;
                int scan_qtf = 0;
                if (dblLat1 < 0)
                {
                    my_min = 270; my_max = 450;
                }
                double dif_qrb = 0;
                double dif_qrb_rev = 0;
                for (int i_ang = my_min; i_ang <= my_max; i_ang++)
                {
                    if (i_ang > 359)
                    {
                        scan_qtf = i_ang - 360;
                    }
                    else
                    {
                        scan_qtf = i_ang;
                    }
                    for (int i_qrb = Convert.ToInt32(max_qrb); i_qrb >= 300; i_qrb += -10)
                    {
                        clsXY_CONVERSIONS.LAT_LON_FROM_QRB_QTF(hotLat1, hotLon1, scan_qtf, i_qrb, ref lat_east1, ref lon_east1);
                        dif_qrb = clsMUF_CALCS.CALCULATE_QRB(dblLat1, dblLon1, lat_east1, lon_east1);
                        dif_qrb_rev = clsMUF_CALCS.CALCULATE_QRB(hotLat1, hotLon1, lat_east1, lon_east1);
                        // Station 1's distance to the fixed point does not change inside the
                        // loops. When it exceeds max_qrb, every candidate is computed and then
                        // rejected here.
                        if (clsMUF_CALCS.CALCULATE_QRB(dblLat1, dblLon1, hotLat1, hotLon1) <= max_qrb)
                        {
                            if (dif_qrb > minqrb && dif_qrb <= max_qrb * 2)
                            {
                                if (dif_qrb_rev > 300 && dif_qrb_rev <= max_qrb)
                                {
                                    lon_east = hotLon1;
                                    // The fixed point is converted to colatitude for INTSEC.
                                    // Station 2's Cartesian position is rebuilt from each
                                    // candidate. Columns 2 and 3 receive the candidate position,
                                    // and column 4 its distance from station 1.
                                    lat_east = (deg90rad - Abs(hotLat1)) * PI_TO_DEG * 2;
                                    if (dblLat1 < 0)
                                    {
                                        lat_east = ((360 - lat_east) * PI_TO_RAD) * 0.5;
                                    }
                                    else
                                    {
                                        lat_east = (lat_east * PI_TO_RAD * 0.5);
                                    }
                                    SINLAT2 = deg90rad - lat_east1;
                                    QUERYLAT2 = lon_east1;
                                    X2 = R * Sin(SINLAT2) * Cos(QUERYLAT2);
                                    Y2 = R * Sin(SINLAT2) * Sin(QUERYLAT2);
                                    Z2 = R * Cos(SINLAT2);
                                    INTSEC(lat_east, lon_east, gDate, true, false, RO, AuHgt, ref cosangcnd, ref beamcnd, X1, Y1, Z1, ref SINLAT, ref QUERYLAT, ref deglatcnd, ref alt_cnd, ref slantcnd, ref elevcnd, ref dip);
                                    INTSEC(lat_east, lon_east, gDate, true, false, RO, AuHgt, ref beamcnd, ref cosangcnd, X2, Y2, Z2, ref SINLAT2, ref QUERYLAT2, ref deglatcnd, ref d_lon1, ref slantcnd, ref elevcnd, ref dip);
                                    TOTVAL = Abs(alt_cnd + d_lon1);
                                    if (TOTVAL < max_diff)
                                    {
                                        if (Abs(alt_cnd) <= Convert.ToDouble(ISOS) && Abs(d_lon1) <= Convert.ToDouble(ISOS))
                                        {
                                            double tmpVal = TOTVAL + (Abs(d_lon1 * A_B) + Abs(alt_cnd * A_B)) / 2;
                                            if (TOTVAL <= max_diff)
                                            {
                                                aCnt++;
                                                dr = dt.NewRow();
                                                dr[0] = alt_cnd;
                                                dr[1] = TOTVAL;
                                                dr[2] = lat_east1;
                                                dr[3] = lon_east1;
                                                dr[4] = dif_qrb;
                                                dr[5] = tmpVal;
                                                dt.Rows.Add(dr);
                                                if (aCnt > 30000) { return; }
                                            }
                                            else
                                            {
                                                i_qrb = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                aCnt -= 1;
                clsERR.ERR_HND("GEO_MAG.AURORA_CALCS_STATIONS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Re-scores existing rows for a home station at (dblLat1, dblLon1). It reads
        /// custRows[0..aCnt], so aCnt must be the last valid index. For each row within max_qrb
        /// that passes CHECK_AURORA_QTF, it computes the home angle at the row's latitude (column
        /// 2) and longitude (column 3). The row is rewritten if |home + column 0| &lt; max_diff and
        /// the home angle is within ISOS. aCnt returns the last rewritten index, or -1; failing
        /// rows keep their old values.
        /// </summary>
        public void AURORA_CALCS_HOME(double dblLat1, double dblLon1, double gDate, double AuHgt, double max_qrb, int ISOS, DataRow[] custRows, ref int aCnt, double max_diff)
        {
            try
            {
                double alt_cnd = 0;
                double cosangcnd = 0;
                double beamcnd = 0;
                double deglatcnd = 0;
                double slantcnd = 0;
                double elevcnd = 0;
                double dip = 0;
                double RO = 0;
                double Z1 = 0;
                double X1 = 0;
                double Y2 = 0;
                double FOUND_LAT = 0;
                double SINLAT = 0;
                double QUERYLAT = 0;
                double CNT = 0;
                double lon_east = 0;
                RO = AuHgt + R;
                //    calculate the location of transmitter 1 on the coordinate system
                // of earth centre = 0
                int foundCounter = -1;
                SINLAT = deg90rad - dblLat1;
                QUERYLAT = dblLon1;
                X1 = R * Sin(SINLAT) * Cos(QUERYLAT);
                Y2 = R * Sin(SINLAT) * Sin(QUERYLAT);
                Z1 = R * Cos(SINLAT);
                for (int iux = 0; iux <= aCnt; iux++)
                {
                    if (clsMUF_CALCS.CALCULATE_QRB(dblLat1, dblLon1, Convert.ToDouble(custRows[iux][2]), Convert.ToDouble(custRows[iux][3])) <= max_qrb)
                        if (CHECK_AURORA_QTF(dblLat1, dblLon1, Convert.ToDouble(custRows[iux][2]), Convert.ToDouble(custRows[iux][3])))
                        {
                            lon_east = Convert.ToDouble(custRows[iux][3]);
                            FOUND_LAT = deg90rad - Convert.ToDouble(custRows[iux][2]);
                            INTSEC(FOUND_LAT, lon_east, gDate, true, false, RO, AuHgt, ref cosangcnd, ref beamcnd, X1, Y2, Z1, ref SINLAT, ref QUERYLAT, ref deglatcnd, ref alt_cnd, ref slantcnd, ref elevcnd, ref dip);
                            CNT = Abs(alt_cnd + Convert.ToDouble(custRows[iux][0]));
                            if (Abs(CNT) < max_diff)
                            {
                                if (Abs(alt_cnd) <= Convert.ToDouble(ISOS))
                                {
                                    foundCounter += 1;
                                    // Column 5 is computed before column 0 is overwritten because
                                    // it uses the row's old angle. Convert.ToInt32 rounds half to
                                    // even, so 2.5 and 3.5 contribute 2 and 4. For example, home
                                    // 2.5, old -3.5 and CNT 1.0 give 2 + 4 + 1 = 7.
                                    custRows[iux][5] = Convert.ToInt32(Abs(alt_cnd)) + Convert.ToInt32(Abs(Convert.ToDouble(custRows[iux][0]))) + CNT;
                                    custRows[iux][0] = alt_cnd;
                                    custRows[iux][1] = CNT;
                                    // Column 4 receives a running 0-based index that counts only
                                    // the rewritten rows.
                                    custRows[iux][4] = foundCounter;
                                }
                            }
                        }
                }
                aCnt = foundCounter;
            }
            catch (Exception ex)
            {
                aCnt -= 1;
                clsERR.ERR_HND("GEO_MAG.AURORA_CALCS_STATIONS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Geometry for one sample at colatitude ALAT and longitude ALONG on the shell of radius
        /// RA, seen from the station at (XS, YS, ZS) on radius R. S is the straight-line distance,
        /// DIP the field dip, ANG the angle between the line of sight and the field, and ALT the
        /// station's elevation toward the point. BEAM is formed from the station's SLAT and SLONG,
        /// and DEGLAT is the point's latitude in degrees. COSANG is the dot product behind ANG.
        /// </summary>
        public void INTSEC(double ALAT, double ALONG, double gDATE, bool blnCOLAT, bool debug, double RA, double AuHgt, ref double COSANG, ref double BEAM, double XS, double YS, double ZS, ref double SLAT, ref double SLONG, ref double DEGLAT, ref double ANG, ref double S, ref double ALT, ref double DIP)
        {
            try
            {
                double XN = RA * Sin(ALAT) * Cos(ALONG);
                double YN = RA * Sin(ALAT) * Sin(ALONG);
                double ZN = RA * Cos(ALAT);
                // S is the Euclidean distance from station to point. The unit direction Q divides
                // by it, so station and point must not coincide.
                S = Sqrt(Math.Pow(XN - XS, 2) + Math.Pow(YN - YS, 2) + Math.Pow(ZN - ZS, 2));
                double QX = (XN - XS) / S;
                double QY = (YN - YS) / S;
                double QZ = (ZN - ZS) / S;
                double X = 0;
                double Y = 0;
                double Z = 0;
                double F = 0;
                // Every call in this class passes blnCOLAT true, so IGRF1 receives the latitude
                // π/2 - ALAT.
                if (blnCOLAT)
                {
                    clsGEO_MAG_COF.IGRF1(gDATE, 2, AuHgt, deg90rad - ALAT, ALONG, blnCOLAT, ref X, ref Y, ref Z, ref F, debug);
                }
                else
                {
                    clsGEO_MAG_COF.IGRF1(gDATE, 2, AuHgt, ALAT, ALONG, blnCOLAT, ref X, ref Y, ref Z, ref F, debug);
                }
                // Dip in degrees from the vertical component against the horizontal magnitude;
                // 57.29577951308232 is 180/π.
                DIP = Atan(Z / Sqrt(X * X + Y * Y)) * 57.29577951308232;
                // Treats X, Y and Z as north, east and down at colatitude θ = ALAT and rotates
                // them into the Earth-centred axes the positions use. North is (-cos θ cos φ, -cos
                // θ sin φ, sin θ), east is (-sin φ, cos φ, 0), and down is (-sin θ cos φ, -sin θ
                // sin φ, -cos θ).
                double BX = -X * Cos(ALAT) * Cos(ALONG) - Y * Sin(ALONG) - Z * Sin(ALAT) * Cos(ALONG);
                double BY = -X * Cos(ALAT) * Sin(ALONG) + Y * Cos(ALONG) - Z * Sin(ALAT) * Sin(ALONG);
                double BZ = X * Sin(ALAT) - Z * Cos(ALAT);
                double DX = BX / F;
                double DY = BY / F;
                double DZ = BZ / F;
                // Dot product of the field direction and the unit line of sight. ANG, its arcsine,
                // is 0° when the two are perpendicular.
                COSANG = DX * QX + DY * QY + DZ * QZ;
                ANG = Math.Asin(COSANG) * 57.29577951308232;
                // (Q · station) / R is the cosine of the angle between the line of sight and the
                // station's vertical, so its arcsine is the elevation above the station's horizon;
                // a negative value means the point is below that horizon. This relies on callers
                // building (XS, YS, ZS) with radius R.
                ALT = Math.Asin((QX * XS + QY * YS + QZ * ZS) / R) * 57.29577951308232;
                // calculate electron density beam azimuth
                BEAM = Abs(Cos(ALONG - SLONG) - Tan(SLAT) / Tan(ALAT));
                // When the first expression is within 1e-6 of zero, BEAM is set to 90. Otherwise
                // it is the arctangent form in degrees, which lies strictly between -90 and 90.
                if (Abs(BEAM) < 0.000001)
                {
                    BEAM = 90;
                }
                else
                {
                    BEAM = Atan(Sin(ALAT) * Sin(ALAT - SLAT) / (Sin(ALAT) * Cos(ALAT) * Cos(ALONG - SLONG) - Sin(SLAT) * Cos(ALAT))) * 57.29577951308232;

                }
                // Converts the colatitude back to latitude in degrees: an ALAT of 0.5236 (30°)
                // gives 60.
                DEGLAT = ((PI / 2) - ALAT) * PI_TO_DEG;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("GEO_MAG.INTSEC(" + ex.ToString() + ")");
            }
        }
    }
}
