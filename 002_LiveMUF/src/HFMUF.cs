/*
 * Estimates HF radio propagation between two points. MINIMUF walks control points along the
 * great-circle path to get a maximum usable frequency (MUF), and a hop model turns that MUF, sun
 * position, layer height and absorption into a received power and an S-unit reading for each
 * requested frequency. HF_MUF_ANALYSIS_DATA drives the main flow: path distance and bearings from
 * clsMUF_CALCS, hop count from HOPS_ETC, SFI turned into sunspot number by SFI_SN, MUF from
 * MINIMUF, per-hop values from ION and ZENITH, then power and flags from PATHLOSS. The constructor
 * fixes the station settings and the noise floor PATHLOSS compares against. A static table read
 * once from sfi.dat backs SFI_VALUE when the spots database has no nearby SFI announcement. Angles
 * are radians, distances are km or arc radians (km / 6371.2), and longitudes are sign-flipped
 * before MINIMUF and its helpers see them.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace Live_MUF
{
    public class HFMUF
    {
        /// <summary>
        /// Supplies distance and bearing, height-to-distance, decimal-year and destination-point
        /// helpers; clsERR logs the exceptions that most methods here catch before they return a
        /// neutral value.
        /// </summary>
        private readonly clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        private readonly ERROR_THINGS clsERR = new ERROR_THINGS();
        /// <summary>
        /// Sun position source; only ABSORB reads it.
        /// </summary>
        private readonly ASTRO_MAPPING clsASTRO_MAPPING = new ASTRO_MAPPING();
        private const double halfpi = Math.PI / 2.0;
        private const double pi2 = 2.0 * Math.PI;

        /// <summary>
        /// Speed of light in m/s; HOPS_ETC divides a slant length in km by it and multiplies by
        /// 1e6, so the delay comes out in milliseconds.
        /// </summary>
        private const double VOFL = 299792458.0;

        private const double GAMMA = 1.42;

        /// <summary>
        /// Boltzmann constant; the constructor repeats the same literal in its kTB noise
        /// calculation.
        /// </summary>
        private const double BOLTZ = 1.380622E-23;

        /// <summary>
        /// Natural log of 10, so Math.Exp(x * LN10) in PATHLOSS equals 10^x.
        /// </summary>
        private const double LN10 = 2.30258509;

        /// <summary>
        /// E-layer height in km; 6371.2 + 110 gives the 6481.2 used as the E-layer radius in ION
        /// and PATHLOSS.
        /// </summary>
        private const double hE = 110.0;

        /// <summary>
        /// Same value as the -123 literal that is passed to PATHLOSS as receiver sensitivity and
        /// used by TEXT_DB_DETAIL and DB_TO_RST as the S0 reference.
        /// </summary>
        private const double rxSens = -123.0;

        /// <summary>
        /// Same value as the hplus of 3 passed to PATHLOSS: three hop counts are tried for each
        /// path.
        /// </summary>
        private const double MPATH = 3.0;

        /// <summary>
        /// Noise floor in dBm, set once in the constructor; PATHLOSS starts its best-power search
        /// at this level, so a hop must beat it to be chosen.
        /// </summary>
        private double noise;

        /// <summary>
        /// Loss in dB charged per hop index in PATHLOSS, so a 4-hop path loses 12 dB to ground
        /// reflections.
        /// </summary>
        private double GLOSS = 3.0;

        /// <summary>
        /// Fixed loss in dB subtracted from every hop's power in PATHLOSS.
        /// </summary>
        private double SLOSS = 10.0;

        /// <summary>
        /// Minimum take-off elevation in radians; HOPS_ETC keeps adding hops until the elevation
        /// reaches it.
        /// </summary>
        internal double MIN_EL;

        /// <summary>
        /// Length of the per-hop arrays minus one in HF_MUF_ANALYSIS_DATA; hop indices from hops to
        /// hops+2 must stay within it.
        /// </summary>
        private int mxHops;

        /// <summary>
        /// Stored as a fraction of mufF; PATHLOSS treats a hop as open only while freq &lt; FOT_f *
        /// mufF.
        /// </summary>
        internal double FOT_f;

        /// <summary>
        /// Transmit power in dBW; PATHLOSS adds dBd and 30 to get dBm.
        /// </summary>
        internal double dBw;

        internal double dBd;

        /// <summary>
        /// Noise temperature in kelvin for the kTB noise term.
        /// </summary>
        internal double NTEMP;

        /// <summary>
        /// Receiver bandwidth in Hz for the kTB noise term.
        /// </summary>
        internal double DELTAF;

        /// <summary>
        /// F-layer height in km; the constructor replaces this default, and HF_MUF_ANALYSIS_DATA
        /// varies it per hop by sun elevation.
        /// </summary>
        internal double hF = 320.0;

        /// <summary>
        /// Arc length in radians reached from CALCULATE_QRB_FOR_HEIGHT at hF; the constructor
        /// replaces the default.
        /// </summary>
        internal double hF_qrb = 0.627825213;

        /// <summary>
        /// Year/month SFI table built once when the type is first used. Column 0 is the year and
        /// columns 1 to 12 are months, so SFI_VALUE can index by dDate.Month directly.
        /// </summary>
        private static readonly double[,] SFI_Pred = READ_IN_SFI();

        public HFMUF(double MIN_EL, double FOT_f, double dBw, double dBd, double NTEMP, double DELTAF, double hF)
        {
            // A zero minimum elevation is replaced with 0.1 degree (0.00174533 rad) and a fixed
            // 22-hop array size, so HOPS_ETC's loop still has a positive target to reach.
            if (MIN_EL == 0.0)
            {
                mxHops = 22;
                this.MIN_EL = 0.0017453292519943296;
            }
            else
            {
                // Array size grows with the elevation limit, e.g. MIN_EL = 3 degrees gives 3*2+20
                // = 26; the value is then stored in radians.
                mxHops = Convert.ToInt32(MIN_EL * 2.0 + 20.0);
                this.MIN_EL = MIN_EL * 0.017453292519943295;
            }

            // Given as a percentage, e.g. 85 becomes 0.85.
            this.FOT_f = FOT_f / 100.0;
            this.dBw = dBw;
            this.dBd = dBd;
            this.NTEMP = NTEMP;
            this.DELTAF = DELTAF;
            this.hF = hF;
            // kTB in dBW plus 30 gives dBm; e.g. NTEMP = 290 K and DELTAF = 3000 Hz give
            // 1.2011e-17 W, which is -169.2 dBW or -139.2 dBm.
            noise = 10.0 * Math.Log10(1.380622E-23 * NTEMP * DELTAF) + 30.0;
            hF_qrb = clsMUF_CALCS.CALCULATE_QRB_FOR_HEIGHT(hF, 7) / 6371.2;
        }

        /// <summary>
        /// Loads sfi.dat from the mapping folder into a rows x 13 table. Lines shorter than 2
        /// characters or starting with '#' are skipped, and only lines with exactly 13
        /// comma-separated fields are kept. A missing file, a file with no valid rows, or any
        /// exception (including more than 5001 rows) yields a one-row default table.
        /// </summary>
        private static double[,] READ_IN_SFI()
        {
            try
            {
                int count = 0;
                string[] fields = null;
                // Scratch buffer for up to 5001 rows; it is copied into an exactly sized array
                // below.
                double[,] values = new double[5001, 13];
                if (File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "sfi.dat"))
                {
                    string line = null;
                    StreamReader streamReader = new StreamReader(File.OpenRead(FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping + "sfi.dat"), Encoding.Default);
                    streamReader.BaseStream.Seek(0L, SeekOrigin.Begin);
                    // Peek returns -1 at end of stream, which ends the read loop.
                    while (streamReader.Peek() > -1)
                    {
                        line = Convert.ToString(streamReader.ReadLine()).Trim() ?? "";
                        if (line.Length > 1 && !line.StartsWith("#"))
                        {
                            fields = line.Split(Convert.ToChar(","));
                            // GetUpperBound(0) == 12 means exactly 13 fields: the year plus twelve
                            // months.
                            if (fields.GetUpperBound(0) == 12)
                            {
                                values[count, 0] = NUMBER_THINGS.STR_TO_NUM(fields[0]);
                                values[count, 1] = NUMBER_THINGS.STR_TO_NUM(fields[1]);
                                values[count, 2] = NUMBER_THINGS.STR_TO_NUM(fields[2]);
                                values[count, 3] = NUMBER_THINGS.STR_TO_NUM(fields[3]);
                                values[count, 4] = NUMBER_THINGS.STR_TO_NUM(fields[4]);
                                values[count, 5] = NUMBER_THINGS.STR_TO_NUM(fields[5]);
                                values[count, 6] = NUMBER_THINGS.STR_TO_NUM(fields[6]);
                                values[count, 7] = NUMBER_THINGS.STR_TO_NUM(fields[7]);
                                values[count, 8] = NUMBER_THINGS.STR_TO_NUM(fields[8]);
                                values[count, 9] = NUMBER_THINGS.STR_TO_NUM(fields[9]);
                                values[count, 10] = NUMBER_THINGS.STR_TO_NUM(fields[10]);
                                values[count, 11] = NUMBER_THINGS.STR_TO_NUM(fields[11]);
                                values[count, 12] = NUMBER_THINGS.STR_TO_NUM(fields[12]);
                                count++;
                            }
                        }
                    }

                    streamReader.Close();
                    streamReader = null;
                }

                // count becomes the last valid row index, so -1 means nothing was read and the
                // default row is used.
                count--;
                if (count >= 0)
                {
                    double[,] trimmed = new double[count + 1, 13];
                    for (int i = 0; i <= count; i++)
                    {
                        trimmed[i, 0] = values[i, 0];
                        trimmed[i, 1] = values[i, 1];
                        trimmed[i, 2] = values[i, 2];
                        trimmed[i, 3] = values[i, 3];
                        trimmed[i, 4] = values[i, 4];
                        trimmed[i, 5] = values[i, 5];
                        trimmed[i, 6] = values[i, 6];
                        trimmed[i, 7] = values[i, 7];
                        trimmed[i, 8] = values[i, 8];
                        trimmed[i, 9] = values[i, 9];
                        trimmed[i, 10] = values[i, 10];
                        trimmed[i, 11] = values[i, 11];
                        trimmed[i, 12] = values[i, 12];
                    }

                    values = trimmed;
                    trimmed = null;
                }
                else
                {
                    // Single fallback row: year 1962 followed by twelve monthly values.
                    values = new double[,]
                    {
                        {
                            1962.0, 98.0, 96.0, 94.0, 94.0, 94.0, 93.0, 92.0, 90.0, 88.0,
                            87.0, 86.0, 86.0
                        }
                    };
                }

                return values;
            }
            catch
            {
                return new double[,]
                {
                    {
                        1962.0, 98.0, 96.0, 94.0, 94.0, 94.0, 93.0, 92.0, 90.0, 88.0,
                        87.0, 86.0, 86.0
                    }
                };
            }
        }

        /// <summary>
        /// Returns the solar flux index for a date. It first looks for spots announcements within
        /// 35 days either side and takes the "sfi=" value from the one closest in decimal years. If
        /// no row is found, it falls back to the sfi.dat table for that year and month, and finally
        /// to 65. Errors are logged and return 0.
        /// </summary>
        public double SFI_VALUE(DateTime dDate)
        {
            try
            {
                ADO_SQL_STRING sqlBuilder = new ADO_SQL_STRING();
                string fromDate = null;
                string toDate = null;
                string strSQL = null;
                string annText = null;
                double sfi = 0.0;
                // Announcement dates are compared with this in decimal years, so "closest" is
                // measured on the same scale for every row.
                double targetYear = clsMUF_CALCS.DATE_TO_DEC_YEAR(dDate);
                bool found = false;
                double annYear = 0.0;
                double bestDiff = 10000.0;
                // Default when neither the database nor the table supplies a value.
                sfi = 65.0;
                DataTableReader dataTableReader = null;
                // Window bounds are formatted as "yyyy-MM-dd HH:mm:ss" strings, 35 days before and
                // after dDate, for the SQL builder.
                fromDate = dDate.AddDays(-35.0).Year + "-" + dDate.AddDays(-35.0).Month.ToString().PadLeft(2, Convert.ToChar("0")) + "-" + dDate.AddDays(-35.0).Day.ToString().PadLeft(2, Convert.ToChar("0")) + " " + dDate.AddDays(-35.0).Hour.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + dDate.AddDays(-35.0).Minute.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + dDate.AddDays(-35.0).Second.ToString().PadLeft(2, Convert.ToChar("0"));
                toDate = dDate.AddDays(35.0).Year + "-" + dDate.AddDays(35.0).Month.ToString().PadLeft(2, Convert.ToChar("0")) + "-" + dDate.AddDays(35.0).Day.ToString().PadLeft(2, Convert.ToChar("0")) + " " + dDate.AddDays(35.0).Hour.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + dDate.AddDays(35.0).Minute.ToString().PadLeft(2, Convert.ToChar("0")) + ":" + dDate.AddDays(35.0).Second.ToString().PadLeft(2, Convert.ToChar("0"));
                // The query id is "72" with the database type appended; the from/to strings fill
                // its first two parameters.
                strSQL = sqlBuilder.SET_SQL("72" + ADO_BASE.GetCon.strDatabaseType, fromDate, toDate, "", "", "", "", "", "", "", "");
                dataTableReader = ADO_BASE.EXECUTE_SQL(ADO_BASE.GetCon.strDatabaseType, strSQL, ADO_BASE.DataBaseType.spots);
                if (dataTableReader.HasRows)
                {
                    while (dataTableReader.Read())
                    {
                        annYear = clsMUF_CALCS.DATE_TO_DEC_YEAR(Convert.ToDateTime(dataTableReader["ann_date"]));
                        // A strictly closer announcement replaces the current best; on equal
                        // distance the first row read is kept.
                        if (Math.Abs(annYear - targetYear) < bestDiff)
                        {
                            bestDiff = Math.Abs(annYear - targetYear);
                            found = true;
                            // The text is lowercased and spaces become commas, so "SFI=142 A=5"
                            // becomes "sfi=142,a=5" and the value ends at the next comma.
                            annText = Convert.ToString(dataTableReader["ann_text"]).ToLower().Replace(" ", ",");
                            if (annText.IndexOf("sfi=") > -1)
                            {
                                annText = annText.Substring(annText.IndexOf("sfi="));
                                int valueEnd = annText.IndexOf(",");
                                if (valueEnd < 0)
                                {
                                    valueEnd = annText.Length;
                                }

                                // Skips the 4 characters of "sfi=" and parses up to the comma or
                                // the end, e.g. "sfi=142,a=5" gives "142".
                                sfi = NUMBER_THINGS.STR_TO_NUM(annText.Substring(4, valueEnd - 4));
                            }
                        }
                    }
                }

                dataTableReader.Close();
                dataTableReader = null;
                // found is set for the closest row even when its text has no "sfi=", so in that
                // case the table is not consulted and sfi stays at its previous value.
                if (!found)
                {
                    for (int i = 0; i <= SFI_Pred.GetUpperBound(0); i++)
                    {
                        if (dDate.Year == SFI_Pred[i, 0])
                        {
                            // Month 1 to 12 maps straight to table columns 1 to 12; if the year is
                            // not in the table, sfi stays 65.
                            sfi = SFI_Pred[i, dDate.Month];
                            break;
                        }
                    }
                }

                return sfi;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.SFI_VALUE(" + ex + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Returns only MINIMUF's short-path MUF for a sunspot number (not an SFI) between two
        /// points in radians. Longitudes are negated to match MINIMUF's sign convention, and the
        /// control-point count is discarded.
        /// </summary>
        public double HF_MUF_ANALYSIS_BASE(double ssn, double lat1, double lon1, double lat2, double lon2, DateTime dDate)
        {
            try
            {
                double cmuf = 0.0;
                int kkhop = 0;
                MINIMUF(ssn, dDate, lat1, 0.0 - lon1, lat2, 0.0 - lon2, LP: false, ref cmuf, ref kkhop);
                return cmuf;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.HF_MUF_ANALYSIS_ARR(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Fills aRet with one row per entry of aFreqs, or just returns the best received power in
        /// dRst when DoArr is false. Path geometry and the MUF are computed once. Then three hop
        /// counts starting at the hop count below are each given a layer height, elevation, slant
        /// length and ionospheric values. For each frequency, PATHLOSS scores those hops and the
        /// row takes the values of the hop it selects. aRet must already have at least 11 columns
        /// and one row per frequency index.
        /// </summary>
        public void HF_MUF_ANALYSIS_DATA(double sfi, double lat1, double lon1, double lat2, double lon2, double[] aFreqs, DateTime dDate, bool longpath, double[,] aRet, ref double dRst, bool DoArr)
        {
            try
            {
                int hops = 0;
                int hopLimit = 0;
                int hop = 0;
                double phiF = 0.0;
                double qrb = 0.0;
                double qtf1 = 0.0;
                double qtf2 = 0.0;
                double sunHourAngle = 0.0;
                double declination = 0.0;
                double work = 0.0;
                double refLat = 0.0;
                double refLon = 0.0;
                double fcF = 0.0;
                double ssn = 0.0;
                double maxMuf = 0.0;
                double bestPower = 0.0;
                double halfHop = 0.0;
                double[] beta = new double[(mxHops + 1)];
                double[] path = new double[(mxHops + 1)];
                double[] daynight = new double[(mxHops + 1)];
                double[] dB2 = new double[(mxHops + 1)];
                double[] mufE = new double[(mxHops + 1)];
                double[] absorp = new double[(mxHops + 1)];
                double[] zenithAngle = new double[(mxHops + 1)];
                double[] layerHeight = new double[(mxHops + 1)];
                double[] mufF = new double[(mxHops + 1)];
                int j = 0;
                double delay = 0.0;
                double lonDiff = 0.0;
                // Longitude difference wrapped into (-pi, pi); its sign later picks the reference
                // end for long paths and the side ZENITH steps to.
                lonDiff = 0.0 - lon1 - (0.0 - lon2);
                if (lonDiff <= 0.0 - Math.PI)
                {
                    lonDiff += Math.PI * 2.0;
                }

                if (lonDiff >= Math.PI)
                {
                    lonDiff -= Math.PI * 2.0;
                }

                // qrb comes back in km and both bearings in degrees; they are converted to radians
                // next.
                clsMUF_CALCS.WGS84_QRB_QTF(lat1, lon1, lat2, lon2, calc_qtf0: true, calc_qtf1: true, ref qrb, ref qtf1, ref qtf2);
                qtf1 *= 0.017453292519943295;
                qtf2 *= 0.017453292519943295;
                // Long path replaces the distance with the remainder of the great circle and
                // reverses both bearings.
                if (longpath)
                {
                    LONG_PATH(ref qrb, ref qtf1, ref qtf2);
                }

                // Sets hops, the F-layer incidence angle phiF and the delay for the short hop
                // geometry at layer height hF.
                HOPS_ETC(qrb, ref hops, ref phiF, ref delay, hF);
                ssn = SFI_SN(sfi);
                // hops is passed by ref, so MINIMUF overwrites it with its control-point count;
                // the hop loop below starts from that value.
                MINIMUF(ssn, dDate, lat1, 0.0 - lon1, lat2, 0.0 - lon2, longpath, ref maxMuf, ref hops);
                work = maxMuf;
                // Divides the path MUF back to a vertical-incidence critical frequency (MUF times
                // cos of incidence); ION scales it up again for each hop's own angle.
                fcF = work * Math.Cos(phiF);
                // Approximate day of year minus 80, e.g. 1 June gives 5 * 30.44 + 1 - 80 = 73.2
                // days.
                work = (double)(dDate.Month - 1) * 365.25 / 12.0 + (double)dDate.Day - 80.0;
                // Sun declination as a sine over the year with a peak of 0.41015 rad.
                declination = 0.41015237421866746 * Math.Sin(work / 365.25 * (Math.PI * 2.0));
                // UT hour angle in radians with noon UT at zero, e.g. 18:30 UT gives 277.5 degrees
                // = 4.843 rad, minus pi = 1.702 rad.
                sunHourAngle = ((double)dDate.Hour + (double)dDate.Minute / 60.0) * 15.0 * 0.017453292519943295 - Math.PI;
                hop = hops;
                // -10000 marks "no usable hop" for callers reading dRst.
                dRst = -10000.0;
                // For long paths with a negative longitude difference, station 2 becomes the
                // reference point and the difference is made positive; all other cases measure
                // from station 1.
                if (longpath)
                {
                    if (lonDiff < 0.0)
                    {
                        refLat = lat2;
                        refLon = 0.0 - lon2;
                        lonDiff = 0.0 - lonDiff;
                    }
                    else
                    {
                        refLat = lat1;
                        refLon = 0.0 - lon1;
                    }
                }
                else
                {
                    refLat = lat1;
                    refLon = 0.0 - lon1;
                }

                // Three consecutive hop counts are examined: hops, hops+1 and hops+2.
                hopLimit = hops + 3;
                try
                {
                    for (hop = hops; hop < hopLimit; hop++)
                    {
                        // Solar zenith angle at the path midpoint (half the arc); the subsolar
                        // point is passed as declination and hour angle.
                        zenithAngle[hop] = ZENITH(qrb / 6371.2 / 2.0, refLat, refLon, qtf1, lonDiff, declination, sunHourAngle);
                        // Raises the layer by up to 30 km when the sun is overhead and lowers it
                        // by up to 70 km at -90 degrees elevation; e.g. hF = 320 and 45 degrees
                        // elevation give 335 km.
                        layerHeight[hop] = ZENITH_LAYER_MOD(halfpi - zenithAngle[hop], hF, hF - 70.0, hF + 30.0);
                        if (layerHeight[hop] < 140.0)
                        {
                            layerHeight[hop] = 140.0;
                        }

                        // Half the ground arc of one hop when the path is split into hop equal
                        // hops.
                        halfHop = qrb / 6371.2 / ((double)hop * 2.0);
                        // Take-off elevation from the spherical triangle formed by Earth's centre,
                        // the ground point and the reflection point at layerHeight.
                        beta[hop] = Math.Atan((Math.Cos(halfHop) - 6371.2 / (6371.2 + layerHeight[hop])) / Math.Sin(halfHop));
                        // Total slant length in km of all hops: each hop is two legs of length
                        // sin(halfHop)*(R+h)/cos(beta).
                        path[hop] = (double)(2 * hop) * Math.Sin(halfHop) * (6371.2 + layerHeight[hop]) / Math.Cos(beta[hop]);
                        ION(hop, layerHeight[hop], qrb / 6371.2, fcF, ssn, refLat, refLon, qtf1, lonDiff, declination, sunHourAngle, ref daynight[hop], ref mufE[hop], ref mufF[hop], ref absorp[hop], maxMuf, longpath);

                        // Reset before PATHLOSS fills it; -10000 means the hop carried no usable
                        // power.
                        dB2[hop] = -10000.0;
                    }
                }
                catch (Exception ex)
                {
                    clsERR.ERR_HND("HF.HF_MUF_ANALYSIS_DATA-1(" + ex.ToString() + ")");
                }

                // Indices are walked as doubles and rounded to int whenever the arrays are
                // indexed.
                double firstFreq = aFreqs.GetLowerBound(0);
                double lastFreq = aFreqs.GetUpperBound(0);
                for (double freqIndex = firstFreq; freqIndex <= lastFreq; freqIndex++)
                {
                    try
                    {
                        // Clears the whole row and puts the frequency in column 1, so a frequency
                        // with no usable hop still shows up with a zero flag in column 0.
                        for (double column = 0.0; column <= aRet.GetUpperBound(1); column++)
                        {
                            aRet[(int)Math.Round(freqIndex), (int)Math.Round(column)] = 0.0;
                            if (column == 1.0)
                            {
                                aRet[(int)Math.Round(freqIndex), (int)Math.Round(column)] = aFreqs[(int)Math.Round(freqIndex)];
                            }
                        }
                    }
                    catch (Exception ex2)
                    {
                        clsERR.ERR_HND("HF.HF_MUF_ANALYSIS_DATA-2(" + ex2.ToString() + ")");
                    }

                    // Skips the power model when the coordinate sum difference is zero, leaving
                    // the cleared row in place.
                    if (lat1 - lat2 + lon1 - lon2 != 0.0)
                    {
                        // j comes back as the index of the strongest open hop, or -1 when no hop
                        // beats the noise floor.
                        PATHLOSS(ref j, hops, aFreqs[(int)Math.Round(freqIndex)], dBw, -123.0, dBd, ref daynight, ref beta, ref path, ref mufF, ref mufE, ref absorp, ref dB2, 3);
                        hop = hops;
                        int hopEnd = hops + 3;

                        bestPower = -10000.0;

                        try
                        {
                            while (hop < hopEnd)
                            {
                                // Only the hop PATHLOSS selected is reported; with j = -1 no hop
                                // matches and the row stays cleared.
                                if (hop == j && dB2[hop] > bestPower)
                                {
                                    if (DoArr)
                                    {
                                        bestPower = dB2[hop];
                                        aRet[(int)Math.Round(freqIndex), 0] = 1.0;
                                        aRet[(int)Math.Round(freqIndex), 1] = aFreqs[(int)Math.Round(freqIndex)];
                                        aRet[(int)Math.Round(freqIndex), 2] = 90.0 - zenithAngle[hop] * 57.29577951308232;
                                        // Column 3 receives the starting hop count hops, not the
                                        // selected hop index.
                                        aRet[(int)Math.Round(freqIndex), 3] = hops;
                                        aRet[(int)Math.Round(freqIndex), 4] = daynight[hop];
                                        aRet[(int)Math.Round(freqIndex), 5] = mufE[hop];
                                        aRet[(int)Math.Round(freqIndex), 6] = mufF[hop];
                                        aRet[(int)Math.Round(freqIndex), 7] = dB2[hop];
                                        aRet[(int)Math.Round(freqIndex), 8] = DB_TO_RST(dB2[hop]);
                                        aRet[(int)Math.Round(freqIndex), 9] = maxMuf;
                                        aRet[(int)Math.Round(freqIndex), 10] = layerHeight[hop];
                                    }
                                    else
                                    {
                                        // Without DoArr, dRst is overwritten for every frequency
                                        // that has a usable hop, so with several frequencies it
                                        // holds the last such frequency's power.
                                        if (dB2[hop] > bestPower)
                                        {
                                            bestPower = dB2[hop];
                                            dRst = dB2[hop];
                                        }
                                    }
                                }

                                hop++;
                            }
                        }
                        catch (Exception ex3)
                        {
                            clsERR.ERR_HND("HF.HF_MUF_ANALYSIS_DATA-3(" + ex3.ToString() + ")");
                        }
                    }
                }

                hops = 0;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.HF_MUF_ANALYSIS_DATA(" + ex.ToString() + ")");
                aRet = new double[10, 2];
                dRst = 0.0;
            }
        }

        /// <summary>
        /// Turns a power in dBm and a PATHLOSS flag into a short label: a flag letter, then "S"
        /// plus an S-unit number with 6 dB per unit above -123 dBm. dRst receives the truncated
        /// unit count. Examples: -90 dBm gives a 33 dB margin and 5.5 units, so "S5+"; -130 dBm
        /// gives "S-1"; -200 dBm gives "S-9"; -60 dBm gives 10.5 units, so "S9+".
        /// </summary>
        public void TEXT_DB_DETAIL(double db, double daynight, ref int dRst, ref string n_str)
        {
            try
            {
                double margin = 0.0;
                // Flag values match those set by PATHLOSS and ION: 16, 8, 4, 2 and 1 (and 3); any
                // other value gives no letter.
                if (daynight == 16.0)
                {
                    n_str = "m";
                }
                else if (daynight == 8.0)
                {
                    n_str = "e";
                }
                else if (daynight == 4.0)
                {
                    n_str = "s";
                }
                else if (daynight == 3.0)
                {
                    n_str = "x";
                }
                else if (daynight == 2.0)
                {
                    n_str = "n";
                }
                else if (daynight == 1.0)
                {
                    n_str = "j";
                }
                else
                {
                    n_str = "";
                }

                // Infinity is treated as the -10000 "no signal" marker, which blanks the label.
                if (double.IsInfinity(db))
                {
                    db = -10000.0;
                }

                // Margin in dB above the -123 dBm S0 reference.
                margin = db - -123.0;
                dRst = Convert.ToInt32(Math.Truncate(margin / 6.0));
                n_str = n_str + "S";
                // The checks run in order: no signal, below S-9, any negative margin, above S9,
                // then the "+" suffix when the fraction of a unit is at least one half.
                if (db == -10000.0)
                {
                    n_str = "";
                }
                else if (dRst < -9)
                {
                    n_str += "-9";
                }
                else if (margin < 0.0)
                {
                    n_str += dRst;
                }
                else if (margin / 6.0 > 9.0)
                {
                    n_str += "9+";
                }
                else if (margin / 6.0 >= (double)dRst + 0.5)
                {
                    n_str = n_str + dRst + "+";
                }
                else
                {
                    n_str += dRst;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.TEXT_DB_DETAIL(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Maps a power in dBm to a whole S-unit from 0 to 9 at 6 dB per unit above -123 dBm, or -1
        /// for the -10000 marker or infinity; e.g. -90 dBm gives trunc(33/6) = 5.
        /// </summary>
        public int DB_TO_RST(double db)
        {
            try
            {
                int result = 0;
                if (double.IsInfinity(db))
                {
                    db = -10000.0;
                }

                // Truncation rounds toward zero, so margins from -5.9 to +5.9 dB all give 0 before
                // clamping.
                result = Convert.ToInt32(Math.Truncate((db - -123.0) / 6.0));
                if (db == -10000.0)
                {
                    result = -1;
                }
                else if (result < 0)
                {
                    result = 0;
                }
                else if (result > 9)
                {
                    result = 9;
                }

                return result;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.DB_TO_RST(" + ex.ToString() + ")");
                return 0;
            }
        }

        /// <summary>
        /// Converts short-path values in place to long-path values: distance in km becomes the rest
        /// of the great circle, and each bearing in radians is turned by pi and wrapped into [0,
        /// 2pi).
        /// </summary>
        public void LONG_PATH(ref double qrb, ref double qtf1, ref double qtf2)
        {
            try
            {
                // 2pi * 6371.2 = 40031.6 km, so a 5000 km short path becomes 35031.6 km.
                qrb = (Math.PI * 2.0 - qrb / 6371.2) * 6371.2;
                qtf1 += Math.PI;
                if (qtf1 >= Math.PI * 2.0)
                {
                    qtf1 -= (Math.PI * 2.0);
                }

                qtf2 += Math.PI;
                if (qtf2 >= Math.PI * 2.0)
                {
                    qtf2 -= (Math.PI * 2.0);
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.LONG_PATH1(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// From a distance in km and a layer height in km, finds the fewest hops whose take-off
        /// elevation reaches MIN_EL. It returns that count, the incidence angle at the layer (phiF)
        /// and the propagation delay.
        /// </summary>
        public void HOPS_ETC(double D, ref int hhop, ref double phiF, ref double delay, double layer_ht)
        {
            try
            {
                D /= 6371.2;
                // Starting estimate: distance divided by the longest single-hop arc at zero
                // elevation, 2*acos(R/(R+h)), rounded to the nearest integer. The loop below adds
                // at least one hop.
                int hops = Convert.ToInt32(D / (2.0 * Math.Acos(Math.Min(Math.Max(6371.2 / (6371.2 + layer_ht), -1.0), 1.0))));
                double halfHop = 0.0;
                double elevation = 0.0;
                double ratio = 0.0;
                // elevation starts at 0 and MIN_EL is positive, so the loop runs at least once.
                // E.g. 3000 km at hF 320: the estimate rounds 0.76 to 1, then hops = 2 gives
                // halfHop 0.1177 rad and about 19 degrees elevation, which ends the loop for a 3
                // degree limit.
                while (elevation < MIN_EL)
                {
                    hops++;
                    halfHop = D / ((double)hops * 2.0);
                    elevation = Math.Atan((Math.Cos(halfHop) - 6371.2 / (6371.2 + layer_ht)) / Math.Sin(halfHop));
                }
                // Sine of the incidence angle at the layer; the next line is asin(ratio) written
                // with atan.
                ratio = 6371.2 * Math.Cos(elevation) / (6371.2 + layer_ht);
                phiF = Math.Atan(ratio / Math.Sqrt(1.0 - ratio * ratio));
                // Total slant length in km (as in HF_MUF_ANALYSIS_DATA) divided by the speed of
                // light; see VOFL for the unit.
                delay = (double)(2 * hops) * Math.Sin(halfHop) * (6371.2 + layer_ht) / Math.Cos(elevation) / VOFL * 1000000.0;
                hhop = hops;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.HOPS_ETC(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Returns the smallest MUF seen along the path: the whole-path MINIMUF value, then MINIMUF
        /// for each step of hopDist km walked along the initial bearing. Steps stop at the last
        /// whole multiple of hopDist that does not pass qrb, so a shorter final remainder is not
        /// evaluated separately.
        /// </summary>
        public double GET_MUF_PATH_MAX(double sfi, DateTime dDate, double lat1, double lon1, double lat2, double lon2, bool longpath)
        {
            try
            {
                double qrb = 0.0;
                double hopDist = 0.0;
                double curLat = 0.0;
                double curLon = 0.0;
                double nextLat = 0.0;
                double nextLon = 0.0;
                double qtf2 = 0.0;
                double qtfBack = 0.0;
                double minMuf = 0.0;
                double stepMuf = 0.0;
                double ssn = 0.0;
                double qtf = 0.0;
                int kkhop = 0;
                clsMUF_CALCS.WGS84_QRB_QTF(lat1, lon1, lat2, lon2, calc_qtf0: true, calc_qtf1: false, ref qrb, ref qtf, ref qtf2);
                // Step length in km for height hF, from the shared helper.
                hopDist = clsMUF_CALCS.CALCULATE_QRB_FOR_HEIGHT(hF, 7);
                qtf *= 0.017453292519943295;
                if (longpath)
                {
                    double qtfRad = qtf;
                    LONG_PATH(ref qrb, ref qtfRad, ref qtfBack);
                    qtf = qtfRad;
                }

                // Back to degrees because CALC_DEST_LATLON_FROM_QTF takes its bearing in degrees.
                qtf *= 57.29577951308232;
                ssn = SFI_SN(sfi);
                // Whole-path MUF; it starts the running minimum.
                MINIMUF(ssn, dDate, lat1, 0.0 - lon1, lat2, 0.0 - lon2, longpath, ref minMuf, ref kkhop);
                curLat = lat1;
                curLon = lon1;
                // E.g. qrb 5000 km and hopDist 2000 km give steps ending at 2000 and 4000 km.
                for (double dist = hopDist; dist <= qrb; dist += hopDist)
                {
                    clsMUF_CALCS.CALC_DEST_LATLON_FROM_QTF(curLat, curLon, qtf, hopDist, ref nextLat, ref nextLon);
                    MINIMUF(ssn, dDate, curLat, 0.0 - curLon, nextLat, 0.0 - nextLon, longpath, ref stepMuf, ref kkhop);
                    // Keeps the lowest segment MUF; each segment uses the same long-path flag as
                    // the whole path.
                    if (stepMuf < minMuf)
                    {
                        minMuf = stepMuf;
                    }

                    curLat = nextLat;
                    curLon = nextLon;
                }

                return minMuf;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.GET_MAX_MUF(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Converts UT to local mean time in hours [0, 24) for a longitude in radians that is
        /// positive to the west. E.g. lon = 1 rad is 57.3 degrees = 3.82 h, so 12:00 UT gives 8.18.
        /// </summary>
        private double LOCAL_MEAN_TIME(DateTime dDate, double lon)
        {
            try
            {
                double lmt = 0.0;
                if (lon >= 0.0)
                {
                    lmt = lon;
                }
                else
                {
                    lmt = lon + Math.PI * 2.0;
                }

                // Negative longitudes were first moved into [0, 2pi), so the subtraction can go
                // below zero; the wrap below brings it back into the day.
                lmt = (double)dDate.Hour + (double)dDate.Minute / 60.0 - lmt * 57.29577951308232 / 15.0;
                if (lmt < 0.0)
                {
                    lmt += 24.0;
                }
                else if (lmt >= 24.0)
                {
                    lmt -= 24.0;
                }

                return lmt;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.LOCAL_MEAN_TIME(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// High-latitude foF2 blend used by MINIMUF when the magnetic latitude MLAT is large. It
        /// mixes the incoming FF2 with a season- and local-time-dependent value foF2High, using a
        /// weight from MLAT and SSN. When highLatWeight is near 0, the result is about 2.85 /
        /// sqrt(8.12) = 1.0002 times FF2, so the input passes through almost unchanged.
        /// </summary>
        private double FOF2(double FF2, double LMT, DateTime ITIME, double LAT, double LON, double MLAT, double SSN)
        {
            try
            {
                double lmtAngle = LMT * Math.PI / 12.0;
                // Fractional month centred on mid-month, e.g. 16 March 00:00 gives 3 + 16/30 - 0.5
                // = 3.03.
                double monthValue = (double)ITIME.Month + ((double)ITIME.Day + (double)ITIME.Hour / 24.0 + (double)ITIME.Minute / 1440.0) / 30.0 - 0.5;
                double cosMlat = Math.Cos(MLAT);
                // The sine is clamped to [-1, 1] before Asin so rounding cannot produce NaN.
                double dipAngle = Math.Cos(LAT) * Math.Sin(LON - 1.2043) / cosMlat;
                dipAngle = Math.Max(Math.Min(dipAngle, 1.0), -1.0);
                dipAngle = Math.Asin(dipAngle);
                // Weight grows towards 1 as cos(MLAT) falls, and the sixth power makes the switch
                // steep.
                double highLatWeight = Math.Exp(0.0 - Math.Pow((2.2 + (0.2 + SSN / 1000.0) * Math.Sin(MLAT)) * cosMlat, 6.0));
                double lowLatWeight = 1.0 - highLatWeight;
                double seasonAngle = Math.PI * monthValue / 12.0;
                double sinSeason = Math.Sin(seasonAngle);
                double foF2High;
                // Non-negative and negative MLAT use different expressions for foF2High.
                if (MLAT >= 0.0)
                {
                    double expTerm = Math.Exp(-1.2 * (Math.Cos(MLAT - 0.41015 * Math.Cos(lmtAngle)) - cosMlat));
                    foF2High = (2.0 + 0.012 * SSN) * expTerm * (1.0 + 0.3 * sinSeason);
                }
                else
                {
                    double cosSeason2 = Math.Cos(seasonAngle + seasonAngle);
                    double sinHalfDip = Math.Sin(dipAngle / 2.0);
                    double cosShiftedDip = Math.Cos(dipAngle / 2.0 - 0.15707963267948966);
                    double sinDip = Math.Sin(dipAngle);
                    double sqrtSinDip = Math.Sqrt(Math.Abs(sinDip));
                    double seasonFactor = 1.0 + sinSeason;
                    double phaseShift = sinSeason * ((sinHalfDip - sinDip) / 2.0 - Math.Pow(sinHalfDip, 8.0)) - seasonFactor * cosSeason2 * (sinDip / sqrtSinDip) * Math.Exp(-4.0 * sinHalfDip * sinHalfDip);
                    double cosPow4 = Math.Pow(cosShiftedDip, 4.0);
                    foF2High = (2.5 + SSN / 50.0 + cosSeason2 * (0.5 + (1.3 + 0.002 * SSN) * cosPow4) + (1.3 + 0.005 * SSN) * Math.Cos(lmtAngle - Math.PI * (1.0 + phaseShift))) * (1.0 + 0.4 * (1.0 - sinSeason * sinSeason)) * Math.Exp(0.0 - sinSeason * cosPow4);
                }

                // Weighted combination under one square root; highLatWeight and lowLatWeight sum
                // to 1.
                return 2.85 * Math.Sqrt(lowLatWeight * FF2 * FF2 / 8.12 + 0.66 * highLatWeight * foF2High);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.FOF2(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Computes, for hop count h over an arc d in radians, the F-layer MUF (capped at the path
        /// MUF), the largest E-layer MUF over the control points, the summed absorption index and a
        /// day/night flag. Control points are placed as in MINIMUF. Values are written through the
        /// ref arguments, so callers pass array slots for hop h.
        /// </summary>
        private void ION(int h, double mHf, double d, double fcF, double ssn, double lat1, double lon1, double b1, double b2, double lats, double lons, ref double daynight, ref double mufE, ref double mufF, ref double absorp, double maxmuf, bool LP)
        {
            try
            {
                if (h < 0)
                {
                    h = 0;
                }

                double elevation = 0.0;
                double halfHop = 0.0;
                double fAngle = 0.0;
                double eAngle = 0.0;
                double foE = 0.0;
                double temp = 0.0;
                // Half of one hop's ground arc; with h forced to at least 0, the caller must pass
                // a positive hop count.
                halfHop = d / ((double)h * 2.0);
                elevation = Math.Atan((Math.Cos(halfHop) - 6371.2 / (6371.2 + mHf)) / Math.Sin(halfHop));
                // Incidence angle at the fixed 110 km E layer (radius 6481.2) for the same
                // take-off elevation.
                temp = 6371.2 * Math.Cos(elevation) / 6481.2;
                eAngle = Math.Atan(temp / Math.Sqrt(1.0 - temp * temp));
                temp = 6371.2 * Math.Cos(elevation) / (6371.2 + mHf);
                fAngle = Math.Atan(temp / Math.Sqrt(1.0 - temp * temp));
                absorp = 0.0;
                mufE = 0.0;
                daynight = 0.0;
                // Secant law: the vertical critical frequency divided by the cosine of the
                // incidence angle, then capped at the whole-path MUF.
                mufF = fcF / Math.Cos(fAngle);
                if (maxmuf < mufF)
                {
                    mufF = maxmuf;
                }

                double pointDist = 0.0;
                double pathFactor = 0.0;
                int hopCount = 0;
                int controlPoints = 0;
                // Control points match MINIMUF's: e.g. d = 0.3 gives one point at the midpoint,
                // and d = 1.5 gives floor(2.389)+1 = 3 and 5 points at 1/6 to 5/6 of d.
                pathFactor = 1.59 * d;
                if (pathFactor < 1.0)
                {
                    pathFactor = 1.0;
                }

                hopCount = Convert.ToInt32(Math.Floor(d / 0.62784) + 1.0);
                controlPoints = hopCount;
                if (d > 0.94174)
                {
                    controlPoints = 2 * hopCount - 1;
                }

                // Each point's sun zenith sets its E critical frequency, and its absorption adds
                // to the total.
                for (int i = 1; i <= controlPoints; i++)
                {
                    if (d > 0.94174)
                    {
                        pointDist = d * ((double)i / (2.0 * (double)hopCount));
                    }
                    else
                    {
                        pointDist = d * (1.0 / (2.0 * pathFactor) + (double)(i - 1) * (0.9999 - 1.0 / pathFactor));
                    }

                    foE = 0.0;
                    double zenith = ZENITH(pointDist, lat1, lon1, b1, b2, lats, lons);
                    temp = Math.Cos(zenith);
                    if (temp > 0.0)
                    {
                        // Daytime E critical frequency from the fourth root of the sun term; zero
                        // when the sun is below the horizon.
                        foE = 0.9 * Math.Pow((180.0 + 1.44 * ssn) * temp, 0.25);
                    }

                    // Floor of 0.005*ssn, e.g. 0.5 for ssn 100, so night points keep a small E
                    // value.
                    if (foE < 0.005 * ssn)
                    {
                        foE = 0.005 * ssn;
                    }

                    // E-layer MUF for this point; the largest over all points is kept.
                    temp = foE / Math.Cos(eAngle);
                    if (temp > mufE)
                    {
                        mufE = temp;
                    }

                    temp = zenith;
                    // Zenith angles above the cap are clamped and flagged 2; otherwise the flag is
                    // 1. The flag left is the last point's.
                    if (temp > 1.75929188601028)
                    {
                        temp = 1.75929188601028;
                        daynight = 2.0;
                    }
                    else
                    {
                        daynight = 1.0;
                    }

                    // 1.75929 * 0.892857 equals pi/2, so absorption reaches zero at the cap and
                    // below it is the 0.1 floor.
                    temp = Math.Cos(0.8928571428571429 * temp);
                    if (temp < 0.0)
                    {
                        temp = 0.0;
                    }

                    // Absorption grows with sunspot number, e.g. 1.37 times for ssn 100 with the
                    // sun overhead.
                    temp = (1.0 + 0.0037 * ssn) * Math.Pow(temp, 1.3);
                    if (temp < 0.1)
                    {
                        temp = 0.1;
                    }

                    absorp += temp;
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.ION(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Finds the point dist radians from (txlat, txlong) along txbearing, then returns the
        /// great-circle angle between that point and (lats, lons). Callers pass the subsolar point
        /// there, so the result is a solar zenith angle. Longitudes are positive to the west (the
        /// offset is subtracted from txlong), and only the sign of pathangle is used, to choose
        /// which side the point lies on.
        /// </summary>
        private double ZENITH(double dist, double txlat, double txlong, double txbearing, double pathangle, double lats, double lons)
        {
            try
            {
                double pointLat = 0.0;
                double pointLon = 0.0;
                double lonDiff = 0.0;
                double zenith = 0.0;
                // Spherical law of cosines for the point's colatitude, clamped before Acos; the
                // next step turns it into a latitude.
                pointLat = Math.Acos(Math.Min(Math.Max(Math.Cos(dist) * Math.Sin(txlat) + Math.Sin(dist) * Math.Cos(txlat) * Math.Cos(txbearing), -1.0), 1.0));
                if (pointLat < 0.0)
                {
                    pointLat += Math.PI;
                }

                pointLat = Math.PI / 2.0 - pointLat;
                // Longitude offset between the start and the point from the same triangle, also
                // clamped to [-1, 1].
                pointLon = Math.Acos(Math.Min(Math.Max((Math.Cos(dist) - Math.Sin(pointLat) * Math.Sin(txlat)) / (Math.Cos(pointLat) * Math.Cos(txlat)), -1.0), 1.0));
                if (pointLon < 0.0)
                {
                    pointLon += Math.PI;
                }

                if (pathangle < 0.0)
                {
                    pointLon = 0.0 - pointLon;
                }

                // Applies the offset to the start longitude and wraps it into (-pi, pi).
                pointLon = txlong - pointLon;
                if (pointLon >= Math.PI)
                {
                    pointLon -= Math.PI * 2.0;
                }

                if (pointLon <= 0.0 - Math.PI)
                {
                    pointLon += Math.PI * 2.0;
                }

                // Longitude difference to the reference point, brought back inside the circle
                // before the angle is taken.
                lonDiff = lons - pointLon;
                if (lonDiff > Math.PI)
                {
                    lonDiff = Math.PI * 2.0 - lonDiff;
                }

                if (lonDiff < 0.0 - Math.PI)
                {
                    lonDiff -= Math.PI * 2.0;
                }

                // Central angle between the point and the reference point: 0 with the sun
                // overhead, pi/2 on the terminator.
                zenith = Math.Acos(Math.Min(Math.Max(Math.Sin(pointLat) * Math.Sin(lats) + Math.Cos(pointLat) * Math.Cos(lats) * Math.Cos(lonDiff), -1.0), 1.0));
                if (zenith < 0.0)
                {
                    zenith += Math.PI;
                }

                return zenith;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.ZENITH(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Scores hop counts hop to hop+hplus-1 at one frequency and writes power in dBm to dB2 and
        /// a flag to daynight. j receives the strongest hop above the noise floor, or -1. Flags: 0
        /// open, 4 below rsens, 8 below the E-layer MUF, and 16 on every hop when other hops come
        /// within 3 dB of the best. Hops at or above FOT_f*mufF are left untouched.
        /// </summary>
        private void PATHLOSS(ref int j, int hop, double freq, double txpower, double rsens, double antgain, ref double[] daynight, ref double[] beta, ref double[] path, ref double[] mufF, ref double[] mufE, ref double[] absorp, ref double[] dB2, int hplus)
        {
            try
            {
                int hopIndex = 0;
                double bestPower = 0.0;
                double power = 0.0;
                double factor = 0.0;
                // Starting at the noise floor means a hop is only chosen if it beats the noise.
                bestPower = noise;
                j = -1;
                hopIndex = hop;
                for (; hopIndex < hop + hplus; hopIndex++)
                {
                    // A hop is open only below the optimum working fraction of its F-layer MUF.
                    if (freq < FOT_f * mufF[hopIndex])
                    {
                        daynight[hopIndex] = 0.0;
                        // +30 converts dBW to dBm.
                        power = txpower + antgain + 30.0;
                        // Free-space loss 32.44 + 20log10(d_km * f_MHz), e.g. 3000 km at 14 MHz
                        // gives 124.9 dB, plus the fixed SLOSS.
                        power -= 32.44 + 20.0 * Math.Log10(path[hopIndex] * freq) + SLOSS;
                        factor = 6371.2 * Math.Cos(beta[hopIndex]) / 6481.2;
                        factor = Math.Atan(factor / Math.Sqrt(1.0 - factor * factor));
                        // Absorption falls roughly with the square of (freq + 1.42) and rises with
                        // the E-layer secant and ION's summed index.
                        power -= 677.2 * absorp[hopIndex] / Math.Cos(factor) / (Math.Pow(freq + 1.42, 1.98) + 10.2);
                        // One GLOSS per hop index, so higher hop counts cost more.
                        power -= (double)hopIndex * GLOSS;
                        dB2[hopIndex] = power;
                        if (power < rsens)
                        {
                            // Flag 4: the hop is open but weaker than the receiver sensitivity.
                            daynight[hopIndex] = 4.0;
                        }

                        // Flag 8: the E layer reflects this frequency; the 3 dB penalty comes
                        // after dB2 is stored, so it only affects which hop is chosen.
                        if (freq < mufE[hopIndex])
                        {
                            daynight[hopIndex] = 8.0;
                            power -= 3.0;
                        }

                        // Strict comparison keeps the lower hop index on ties.
                        if (power > bestPower)
                        {
                            bestPower = power;
                            j = hopIndex;
                        }
                    }
                }

                // No hop beat the noise floor, so no multipath check is made.
                if (j <= -1)
                {
                    return;
                }

                factor = 0.0;
                for (hopIndex = hop; hopIndex < hop + hplus; hopIndex++)
                {
                    if (hopIndex != j)
                    {
                        // Adds 10^(dB2/5) for every other hop, including closed hops still at
                        // -10000, which add almost nothing.
                        factor += Math.Exp(0.2 * dB2[hopIndex] * LN10);
                    }
                }

                // 5*log10 reverses the 10^(dB/5) scaling, giving a combined level of the competing
                // hops in dB.
                factor = 5.0 * Math.Log10(factor);
                for (hopIndex = hop; hopIndex < hop + hplus; hopIndex++)
                {
                    // The test does not depend on hopIndex, so either every hop is flagged 16 or
                    // none is.
                    if (bestPower < factor + 3.0)
                    {
                        daynight[hopIndex] = 16.0;
                    }
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.PATHLOSS(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Converts solar flux to sunspot number by inverting SN_SFI's quadratic; e.g. SFI 150
        /// gives sqrt(261513.4) - 406.37 = 105.0, and SFI 65 gives about 1.7.
        /// </summary>
        public double SFI_SN(double SFI)
        {
            try
            {
                double ssn = Math.Pow(93918.4 + 1117.3 * SFI, 0.5) - 406.37;
                return ssn;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.SFI_SSN(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Converts sunspot number to solar flux; e.g. SN 100 gives 63.74 + 72.7 + 8.95 = 145.39,
        /// and SFI_SN(145.39) returns about 99.95, so the two are near inverses.
        /// </summary>
        public double SN_SFI(double SN)
        {
            try
            {
                double sfi = 63.74 + 0.727 * SN + 0.000895 * Math.Pow(SN, 2.0);
                return sfi;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.SSN_SFI(" + ex.ToString() + ")");
                return 64.0;
            }
        }

        /// <summary>
        /// Moves a mean layer height linearly with an angle in radians: at +pi/2 it reaches
        /// max_hgt, at -pi/2 min_hgt, and at 0 it stays at Mean_hgt. Bounds on the wrong side of
        /// the mean are pulled to the mean first, which makes that side flat.
        /// </summary>
        public double ZENITH_LAYER_MOD(double zenith, double Mean_hgt, double min_hgt, double max_hgt)
        {
            try
            {
                double lowerRange = 0.0;
                double upperRange = 0.0;
                double height = 0.0;
                // Keeps min_hgt <= Mean_hgt <= max_hgt so both ranges are non-negative.
                if (min_hgt > Mean_hgt)
                {
                    min_hgt = Mean_hgt;
                }

                if (max_hgt < Mean_hgt)
                {
                    max_hgt = Mean_hgt;
                }

                lowerRange = Math.Abs(Mean_hgt - min_hgt);
                upperRange = Math.Abs(max_hgt - Mean_hgt);
                // Beyond +-pi/2 the height keeps moving past the bound; the caller only supplies
                // pi/2 minus a zenith angle, which stays within range.
                if (zenith < 0.0)
                {
                    height = Mean_hgt - lowerRange * (1.0 * Math.Abs(zenith / (Math.PI / 2.0)));
                }
                else
                {
                    height = Mean_hgt + upperRange * (1.0 * Math.Abs(zenith / (Math.PI / 2.0)));
                }

                return height;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.ZENITH_LAYER_MOD(" + ex.ToString() + ")");
                return Mean_hgt;
            }
        }

        /// <summary>
        /// Destination point from a start in radians (longitude positive to the west), an arc RANGE
        /// in radians and an azimuth in radians. It converts to the km/degree helper and back,
        /// flipping the longitude sign on entry and exit. On error the start point is returned.
        /// </summary>
        private void RAZGC(double Lat1, double Lon1, double RANGE, double AZIM, ref double Lat2, ref double Lon2)
        {
            try
            {
                // RANGE * 6371.2 gives km and AZIM * 57.2958 gives degrees for
                // CALC_DEST_LATLON_FROM_QTF.
                clsMUF_CALCS.CALC_DEST_LATLON_FROM_QTF(Lat1, 0.0 - Lon1, AZIM * 57.29577951308232, RANGE * 6371.2, ref Lat2, ref Lon2);
                Lon2 = 0.0 - Lon2;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.RAZGC(" + ex.ToString() + ")");
                Lat2 = Lat1;
                Lon2 = Lon1;
            }
        }

        /// <summary>
        /// Distance and azimuth between (rlat, rlon) and (tlat, tlon), in radians. The spherical
        /// step works on latitudes with their tangents scaled by a fixed factor, and the length
        /// uses an ellipsoidal series with a 6378.137 km equatorial radius. RANGE is returned as
        /// arc radians (km / 6371.2) and AZIM in [0, 2pi).
        /// </summary>
        public void GCRAZ(double tlat, double tlon, ref double RANGE, ref double AZIM, double rlat, double rlon)
        {
            try
            {
                double azimuthBase = 0.0;
                double cosDist = 0.0;
                double ratio = 0.0;
                double eccTerm = 0.0;
                double dist = 0.0;
                double startArc = 0.0;
                double endArc = 0.0;
                double arcY = 0.0;
                double arcX = 0.0;
                double startLen = 0.0;
                double endLen = 0.0;
                // Identical points return 0/0 before any division by the zero distance.
                if (rlat == tlat && rlon == tlon)
                {
                    RANGE = 0.0;
                    AZIM = 0.0;
                    return;
                }

                // Both longitudes change sign before the spherical formulas; the azimuth numerator
                // below uses the difference of the flipped values.
                rlon = 0.0 - rlon;
                tlon = 0.0 - tlon;
                // Every latitude used below is the adjusted one.
                rlat = Math.Atan(0.9932831373311515 * Math.Tan(rlat));
                tlat = Math.Atan(0.9932831373311515 * Math.Tan(tlat));
                cosDist = Math.Sin(rlat) * Math.Sin(tlat) + Math.Cos(rlat) * Math.Cos(tlat) * Math.Cos(tlon - rlon);
                azimuthBase = Math.Sin(tlat) - cosDist * Math.Sin(rlat);
                dist = Math.Acos(Math.Min(Math.Max(cosDist, -1.0), 1.0));
                // The swap puts the lower latitude in rlat for the arc series. azimuthBase was
                // computed before it, and the azimuth numerator uses the symmetric product
                // cos(rlat)*cos(tlat), so the azimuth is unchanged.
                if (rlat > tlat)
                {
                    double swap = tlat;
                    tlat = rlat;
                    rlat = swap;
                }

                arcY = Math.Sin(rlat) * Math.Sin(dist);
                arcX = Math.Sin(tlat) - Math.Sin(rlat) * cosDist;
                if (dist == 0.0)
                {
                    startArc = 1.0;
                }
                else
                {
                    startArc = Math.Atan2(arcY, arcX);
                }

                endArc = startArc + dist;
                if (endArc == 0.0)
                {
                    RANGE = 0.0;
                }
                else
                {
                    ratio = Math.Sin(tlat) / Math.Sin(endArc);
                    eccTerm = 0.0066943799901413165 * ratio * ratio;
                    // Series length of each arc from the equator crossing; the difference of the
                    // two is the path length in km.
                    startLen = 6378.137 * (startArc - eccTerm * (startArc / 4.0) + eccTerm * (Math.Sin(2.0 * startArc) / 8.0));
                    endLen = 6378.137 * (endArc - eccTerm * (endArc / 4.0) + eccTerm * (Math.Sin(2.0 * endArc) / 8.0));
                    RANGE = endLen - startLen;
                    // A zero difference between distinct points is replaced with
                    // clsLiveMufCalcs.dblMaxQrb before the conversion to radians.
                    if (RANGE == 0.0)
                    {
                        RANGE = clsLiveMufCalcs.dblMaxQrb;
                    }
                }

                if (RANGE < 0.001)
                {
                    AZIM = 0.0;
                }
                else
                {
                    // atan gives a half-plane angle; the adjustments below bring it into the right
                    // quadrant and into [0, 2pi).
                    AZIM = Math.Atan(Math.Cos(rlat) * Math.Sin(tlon - rlon) * Math.Cos(tlat) / azimuthBase);
                    if (azimuthBase < 0.0)
                    {
                        AZIM -= Math.PI;
                    }

                    if (AZIM < 0.0)
                    {
                        AZIM += Math.PI * 2.0;
                    }

                    if (AZIM - (Math.PI * 2.0) >= 0.0)
                    {
                        AZIM -= Math.PI * 2.0;
                    }
                }

                // A NaN from 0/0 in the atan becomes azimuth 0.
                if (double.IsNaN(AZIM))
                {
                    AZIM = 0.0;
                }

                // Converts km to arc radians, matching what RAZGC and MINIMUF expect.
                RANGE /= 6371.2;
            }
            catch
            {
                clsERR.ERR_HND("HF.GCRAZ(" + rlat + ", " + rlon + ", " + tlat + ", " + tlon + ")");
            }
        }

        /// <summary>
        /// Returns an absorption value for a point in radians at a date from the subsolar position
        /// given by clsASTRO_MAPPING. The value scales with latitude and season and uses the
        /// Chapman-function ratio CH for the sun zenith. It is floored at 1e-11, set to 1e-13 when
        /// the latitude gap to the subsolar point reaches 1.57 rad, and reduced to 1% of the base
        /// value once the sun zenith passes 1.8 rad.
        /// </summary>
        public double ABSORB(double Lat, double Lon, DateTime dDate)
        {
            try
            {
                double sunLat = 0.0;
                double sunLon = 0.0;
                double solarZenith = 0.0;
                double latDiff = 0.0;
                double seasonFactor = 0.0;
                double absLatDeg = 0.0;
                double absLat = 0.0;
                double chExponent = 0.0;
                double cosPow = 0.0;
                double absorption = 0.0;
                double latExponent = 0.0;
                double result = 0.0;
                // Object 0 of ASTRO_MAPPING's lookup; its latitude and longitude are treated below
                // as the subsolar point.
                SOLAR.Astro_data sunDetail = clsASTRO_MAPPING.RETURN_OBJECT_DETAIL(0, dDate, Lat, Lon);
                sunLat = sunDetail.ObjLatitude;
                sunLon = sunDetail.ObjLongitude;
                if (sunLon < 0.0)
                {
                    sunLon += Math.PI * 2.0;
                }

                Lon = 0.0 - Lon;
                seasonFactor = 1.0;
                solarZenith = Math.Acos(Math.Min(Math.Max(Math.Sin(Lat) * Math.Sin(sunLat) + Math.Cos(Lat) * Math.Cos(sunLat) * Math.Cos(Lon - sunLon), -1.0), 1.0));
                latDiff = Math.Abs(sunLat - Lat);
                // Latitude gap of about pi/2 or more returns the tiny constant before any power is
                // taken.
                if (!(latDiff < 1.57))
                {
                    result = 1E-13;
                    return result;
                }

                absLatDeg = Math.Abs(Lat) * 57.29577951308232;
                // Winter/summer boost for |lat| >= 30 degrees in months 1, 6, 7 and 12: 1 at 30
                // degrees, 1.825 at 60 degrees, then falling again.
                if (!(absLatDeg < 30.0) && (dDate.Month == 1 || dDate.Month == 6 || dDate.Month == 7 || dDate.Month == 12) && Lat != 0.0)
                {
                    seasonFactor = 1.0 + 0.0275 * (30.0 - Math.Abs(60.0 - absLatDeg));
                }

                absLat = Math.Abs(Lat);
                // Piecewise exponent in |lat| radians: 1.4 at the equator, 0.3 from 0.45 to 1.0875
                // rad, then falling to about 0.0009 at 1.367 rad; above that it stays at its
                // initial 0.
                if (absLat < 0.45)
                {
                    latExponent = 1.4 - absLat * 2.44;
                }
                else if (absLat >= 0.45 && absLat < 1.0875)
                {
                    latExponent = 0.3;
                }
                else if (absLat >= 1.0875 && absLat < 1.367)
                {
                    latExponent = 0.0 - (absLat - 1.0875) * 1.07 + 0.3;
                }
                else if (absLat >= 1.387)
                {
                    latExponent = 0.0;
                }

                // The cosine of the latitude gap raised to that exponent gives the latitude shape
                // of the base value.
                cosPow = Math.Pow(Math.Cos(latDiff), latExponent);
                absorption = 286.0 * seasonFactor * (1.0 + 0.5 * absLat) * cosPow;
                if (absorption < 1E-11)
                {
                    absorption = 1E-11;
                }

                // Exponent for the CH ratio by |lat| in degrees: 0.29 at the equator rising to
                // 0.33 at 18, then 0.44 from 24 up, continuous at both joins.
                if (absLatDeg > 24.0)
                {
                    chExponent = 0.44;
                }
                else if (absLatDeg > 18.0)
                {
                    chExponent = 0.5 * (0.66 + 0.22 * (absLatDeg - 18.0) / 6.0);
                }
                else
                {
                    chExponent = 0.5 * (0.58 + absLatDeg / 18.0 * 0.08);
                }

                result = absorption * 0.01;
                // While the sun zenith is at most 1.8 rad, the base value is scaled by the CH
                // ratio raised to -2*chExponent; otherwise the 1% value is kept.
                if (!(solarZenith > 1.8))
                {
                    result = absorption * Math.Pow(CH(921.0, solarZenith) / CH(921.0, latDiff), (0.0 - 2.0) * chExponent);
                }

                return result;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.ABSORB(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Approximates a Chapman-type grazing-incidence function of X and angle Y (radians). Near
        /// overhead, where 350*Y &lt;= X*(cos Y - 0.0174533)^4, it is simply 1/cos Y. Otherwise it
        /// is a weighted sum of CHPINT values at fixed abscissas scaled by the step, using 8, 4 or
        /// 2 terms as the geometry gets closer to overhead.
        /// </summary>
        private double CH(double X, double Y)
        {
            try
            {
                double cosY = 0.0;
                double shifted = 0.0;
                double step = 0.0;
                cosY = Math.Cos(Y);
                shifted = cosY - 0.0174533;
                // Choose the plain secant unless the angle is large compared with X and the
                // shifted cosine.
                if (350.0 * Y > X * Math.Pow(shifted, 4.0))
                {
                    step = X * Math.Sin(Y) / (X + Math.Log(X) + 20.0);
                    step = Math.Atan(step / Math.Sqrt(1.0 - step * step));
                    step = (step - Y) / 20.0;
                    // cos Y below 0.0174533 uses the 8-term set.
                    if (shifted < 0.0)
                    {
                        return (0.0 - X) * Math.Sin(Y) * step * (4.249314E-07 * CHPINT(X, Y, step, 16.27926) + 2.825923E-05 * CHPINT(X, Y, step, 11.84379) + 0.0007530084 * CHPINT(X, Y, step, 8.330153) + 0.009501517 * CHPINT(X, Y, step, 5.552496) + 0.06208746 * CHPINT(X, Y, step, 3.401434) + 0.2180683 * CHPINT(X, Y, step, 1.808343) + 0.4011199 * CHPINT(X, Y, step, 0.7294545) + 0.3084411 * CHPINT(X, Y, step, 0.1377935));
                    }

                    if (X * shifted < 40.0 * Y)
                    {
                        return (0.0 - X) * Math.Sin(Y) * step * (0.0005392947 * CHPINT(X, Y, step, 9.395071) + 0.03888791 * CHPINT(X, Y, step, 4.53662) + 0.3574187 * CHPINT(X, Y, step, 1.745761) + 0.6031541 * CHPINT(X, Y, step, 0.3225477));
                    }

                    return (0.0 - X) * Math.Sin(Y) * step * (0.14644866 * CHPINT(X, Y, step, 3.414214) + 0.8535534 * CHPINT(X, Y, step, 0.5857864));
                }

                // Plain secant for small angles, e.g. Y = 0 gives 1.
                return 1.0 / cosY;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.CHPINT(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Integrand for CH at abscissa Z with step G: an exponential of a geometric term plus Z,
        /// divided by the square of sin(Z*G + Y).
        /// </summary>
        private double CHPINT(double X, double Y, double G, double Z)
        {
            try
            {
                double angle = Z * G;
                double sinTerm = Math.Sin(angle + Y);
                angle /= 2.0;
                return Math.Exp(2.0 * X * Math.Sin(angle) * Math.Cos(Y + angle) / sinTerm + Z) / sinTerm / sinTerm;
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.CHPINT(" + ex.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Fills cpnt with path data from GCRAZ: [1] arc range in radians and [8] azimuth in
        /// radians. [2],[3] get the midpoint, and for ranges of at least 0.156961231 rad, [4],[5]
        /// and [6],[7] get points that far from each end. All points are stepped from (rlat, rlon)
        /// along cpnt[8]; MINIMUF reads only [1] and [8].
        /// </summary>
        private void PATH(double tlat, double tlon, double rlat, double rlon, ref double[] cpnt, bool LP)
        {
            try
            {
                double range = 0.0;
                // Range and azimuth are written straight into the array slots by ref.
                GCRAZ(tlat, tlon, ref cpnt[1], ref cpnt[8], rlat, rlon);
                if (LP)
                {
                    double backBearing = 0.0;
                    cpnt[1] *= 6371.2;
                    LONG_PATH(ref cpnt[1], ref cpnt[8], ref backBearing);
                    cpnt[1] /= 6371.2;
                }

                range = cpnt[1] / 2.0;
                RAZGC(rlat, rlon, range, cpnt[8], ref cpnt[2], ref cpnt[3]);
                // Shorter paths leave slots 4 to 7 untouched.
                if (cpnt[1] >= 0.156961231)
                {
                    range = 0.156961231;
                    RAZGC(rlat, rlon, range, cpnt[8], ref cpnt[4], ref cpnt[5]);
                    range = cpnt[1] - 0.156961231;
                    RAZGC(rlat, rlon, range, cpnt[8], ref cpnt[6], ref cpnt[7]);
                }
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.PATH(" + ex.ToString() + ")");
            }
        }

        /// <summary>
        /// Estimates the path MUF from a sunspot number, a UT date and end points in radians
        /// (longitudes positive to the west). It places control points along the path, computes a
        /// model foF2 at each, scales it by distance, season, time-of-day and hemisphere factors,
        /// and keeps the minimum. cmuf ends clamped to [2, 60], and kkhop returns the number of
        /// control points.
        /// </summary>
        private void MINIMUF(double ssn, DateTime mydate, double tlat, double tlon, double rlat, double rlon, bool LP, ref double cmuf, ref int kkhop)
        {
            try
            {
                int hopCount = 0;
                double[] cpnt = new double[9];
                double[] sinMonth = new double[7];
                double[] cosMonth = new double[7];
                double pathFactor = 0.0;
                double cpLat = 0.0;
                double localTime = 0.0;
                double distFactor = 0.0;
                double magLat = 0.0;
                double dayLength = 0.0;
                double utHours = 0.0;
                double sunHour = 0.0;
                double harmonic = 0.0;
                double monthAngle = 0.0;
                double ssnFactor = 0.0;
                double ssnScale = 0.0;
                double seasonFactor = 0.0;
                double sinMagLat = 0.0;
                double foF2 = 0.0;
                double hopScale = 0.0;
                double cpLon = 0.0;
                double cpDist = 0.0;
                double diurnalFactor = 0.0;
                double solarTerm = 0.0;
                double sunrise = 0.0;
                double sunset = 0.0;
                double cosZenith = 0.0;
                double decayTime = 0.0;
                double hourNow = 0.0;
                double hoursSinceSunset = 0.0;
                double nightFraction = 0.0;
                double nightAngle = 0.0;
                double angle2 = 0.0;
                double harmonic4 = 0.0;
                double decayRatio = 0.0;
                double expArg1 = 0.0;
                double expArg2 = 0.0;
                double dayAngle = 0.0;
                double nightTerm = 0.0;
                double polarTerm = 0.0;
                double yearAngle = 0.0;
                double declination = 0.0;
                double angle4 = 0.0;
                double angle6 = 0.0;
                double angle8 = 0.0;
                double angle10 = 0.0;
                double harmonic2 = 0.0;
                double harmonic3 = 0.0;
                double angle12 = 0.0;
                utHours = (double)mydate.Hour + (double)mydate.Minute / 60.0;
                // Sines and cosines of six month harmonics, 2*i*pi*month/12, for the season series
                // below.
                for (int i = 1; i <= 6; i++)
                {
                    harmonic = (double)(2 * i);
                    monthAngle = Math.PI * harmonic * (double)mydate.Month / 12.0;
                    sinMonth[i] = Math.Sin(monthAngle);
                    cosMonth[i] = Math.Cos(monthAngle);
                }

                // Season multiplier around 0.9925 built from those harmonics.
                seasonFactor = 0.9925 + 0.011 * sinMonth[1] + 0.087 * cosMonth[1] - 0.043 * sinMonth[2] + 0.003 * cosMonth[2] - 0.013 * sinMonth[3] - 0.022 * cosMonth[3] + 0.003 * sinMonth[4] + 0.005 * sinMonth[5] + 0.018 * cosMonth[6];
                ssnFactor = 0.814 * ssn + 22.23;
                ssnScale = 1.3022 - 0.00156 * ssn;
                // Only the range cpnt[1] and azimuth cpnt[8] are used from PATH.
                PATH(tlat, tlon, rlat, rlon, ref cpnt, LP);
                cmuf = 100.0;
                // hopScale is 1.59 times the range, but at least 1.
                hopScale = 1.59 * cpnt[1];
                if (hopScale < 1.0)
                {
                    hopScale = 1.0;
                }

                // pathFactor is 1 only when hopScale was clamped to 1, i.e. a range up to about
                // 0.629 rad; any longer path uses 0.5 in distFactor.
                pathFactor = 1.0 / hopScale;
                if (pathFactor != 1.0)
                {
                    pathFactor = 0.5;
                }

                // At least one control point always exists, since floor of a non-negative range
                // plus 1 is at least 1. Long paths (over 0.94174 rad) use 2n-1 evenly spaced
                // points; shorter ones use 1 or 2.
                hopCount = Convert.ToInt32(Math.Floor(cpnt[1] / 0.62784) + 1.0);
                kkhop = hopCount;
                if (cpnt[1] > 0.94174)
                {
                    kkhop = 2 * hopCount - 1;
                }

                // E.g. range 0.8 rad gives two short-path points at 0.393 and 0.607 of the range;
                // range 0.5 gives a single midpoint.
                for (int j = 1; j <= kkhop; j++)
                {
                    if (cpnt[1] > 0.94174)
                    {
                        cpDist = cpnt[1] * ((double)j / (2.0 * (double)hopCount));
                    }
                    else
                    {
                        cpDist = cpnt[1] * (1.0 / (2.0 * hopScale) + (double)(j - 1) * (0.9999 - 1.0 / hopScale));
                    }

                    // Control points are stepped from the receiver end along the path azimuth.
                    RAZGC(rlat, rlon, cpDist, cpnt[8], ref cpLat, ref cpLon);
                    if (cpLon >= 0.0)
                    {
                        localTime = cpLon;
                    }
                    else
                    {
                        localTime = cpLon + Math.PI * 2.0;
                    }

                    // Local mean time at the point, as in LOCAL_MEAN_TIME: 3.82 h per radian of
                    // western longitude subtracted from UT.
                    localTime = utHours - localTime * 57.29577951308232 / 15.0;
                    if (localTime < 0.0)
                    {
                        localTime += 24.0;
                    }
                    else if (localTime >= 24.0)
                    {
                        localTime -= 24.0;
                    }

                    // Tilted-dipole magnetic latitude; 0.9792^2 + 0.2028^2 is about 1, so they act
                    // as the cosine and sine of one tilt angle. The sine is clamped before Asin.
                    sinMagLat = 0.9792 * Math.Sin(cpLat) + 0.2028 * Math.Cos(cpLat) * Math.Cos(cpLon - 1.2043);
                    sinMagLat = Math.Max(Math.Min(sinMagLat, 1.0), -1.0);
                    magLat = Math.Asin(sinMagLat);
                    // polarTerm is added only at |magLat| >= 0.95993 rad, the same limit that
                    // selects FOF2 below.
                    if (Math.Abs(magLat) < 0.95993)
                    {
                        polarTerm = 0.0;
                    }
                    else
                    {
                        polarTerm = 0.3789 * Math.Sqrt(1.0 + 3.0 * sinMagLat * sinMagLat) - 0.5;
                    }

                    // About 0.0172 rad per day (2pi/365.25), so declination follows a cosine over
                    // the year with a 0.409 rad peak.
                    yearAngle = 0.0172 * (10.0 + (double)(mydate.Month - 1) * 30.4 + (double)mydate.Day);
                    declination = 0.409 * Math.Cos(yearAngle);
                    // Local noon in UT hours: 3.82 h per radian (24/2pi) of western longitude plus
                    // a small seasonal term, e.g. cpLon = 1 rad gives about 15.8 h.
                    sunHour = 3.82 * cpLon + 12.0 + 0.13 * (Math.Sin(yearAngle) + 1.2 * Math.Sin(2.0 * yearAngle));
                    if (sunHour > 24.0)
                    {
                        sunHour -= 24.0;
                    }
                    else if (sunHour <= 0.0)
                    {
                        sunHour += 24.0;
                    }

                    // Distance multiplier 1 + 2.5*s*sqrt(s) with s = sin(min(2.5*range*pathFactor,
                    // pi/2)): 1 for a zero range, 3.5 at most, and about 2.41 for range 0.3 rad.
                    distFactor = Math.Min(2.5 * cpnt[1] * pathFactor, Math.PI / 2.0);
                    distFactor = Math.Sin(distFactor);
                    distFactor = 1.0 + 2.5 * distFactor * Math.Sqrt(distFactor);
                    // When cos(lat + declination) <= -0.26 the point is treated as in continuous
                    // darkness: no solar term and zero day length.
                    if (Math.Cos(cpLat + declination) <= -0.26)
                    {
                        solarTerm = 0.0;
                        dayLength = 0.0;
                        diurnalFactor = 1.0;
                    }
                    else
                    {
                        // Day length in hours from an arcsine clamped to [-1, 1]; 7.6394 is 24/pi,
                        // turning radians into hours.
                        dayLength = (-0.26 + Math.Sin(declination) * Math.Sin(cpLat)) / (Math.Cos(declination) * Math.Cos(cpLat) + 0.001);
                        dayLength = Math.Max(Math.Min(dayLength, 1.0), -1.0);
                        dayLength = 12.0 - Math.Asin(dayLength) * 7.6394;
                        sunrise = sunHour - dayLength / 2.0;
                        if (sunrise < 0.0)
                        {
                            sunrise += 24.0;
                        }

                        sunset = sunHour + dayLength / 2.0;
                        if (sunset > 24.0)
                        {
                            sunset -= 24.0;
                        }

                        cosZenith = Math.Abs(Math.Cos(cpLat + declination));
                        // Decay time constant from cosZenith^9.6, floored at 0.1 h.
                        decayTime = 9.7 * Math.Pow(Math.Max(cosZenith, 0.1), 9.6);
                        decayTime = Math.Max(decayTime, 0.1);
                        hourNow = utHours;
                        // Night when UT lies between sunset and a later sunrise for days that wrap
                        // past midnight, or outside [sunrise, sunset] otherwise.
                        if ((sunset < sunrise & (utHours - sunset) * (sunrise - utHours) > 0.0) || (sunset >= sunrise & (utHours - sunrise) * (sunset - utHours) <= 0.0))
                        {
                            // Adds a day so the hours since sunset come out positive, e.g. sunset
                            // 20 and UT 2 give 6 hours.
                            if (sunset > utHours)
                            {
                                hourNow += 24.0;
                            }

                            hoursSinceSunset = hourNow - sunset;
                            // Maps elapsed night onto 0 to 14, e.g. a 10 h day and 7 h after
                            // sunset give 14*7/14 = 7.
                            nightFraction = 14.0 * hoursSinceSunset / (24.0 - dayLength);
                            nightAngle = Math.PI * (nightFraction + 1.0) / 15.0;
                            angle2 = 2.0 * nightAngle;
                            angle4 = 4.0 * nightAngle;
                            angle6 = 6.0 * nightAngle;
                            angle8 = 8.0 * nightAngle;
                            angle10 = 10.0 * nightAngle;
                            angle12 = 12.0 * nightAngle;
                            diurnalFactor = 1.0195 - 0.06 * Math.Sin(angle2) - 0.037 * Math.Cos(angle2) + 0.018 * Math.Sin(angle4);
                            harmonic2 = -0.003 * Math.Cos(angle4) + 0.025 * Math.Sin(angle6) + 0.018 * Math.Cos(angle6);
                            harmonic3 = 0.007 * Math.Sin(angle8) - 0.005 * Math.Cos(angle8) + 0.006 * Math.Sin(angle10);
                            harmonic4 = 0.017 * Math.Cos(angle10) - 0.009 * Math.Sin(angle12) - 0.004 * Math.Cos(angle12);
                            diurnalFactor = diurnalFactor + harmonic2 + harmonic3 + harmonic4;
                            // The night solar term decays exponentially from sunset; both exponent
                            // arguments are clamped to +-75 first.
                            decayRatio = Math.PI * decayTime / dayLength;
                            expArg1 = (sunset - hourNow) / 2.0;
                            expArg1 = Math.Min(Math.Max(expArg1, -75.0), 75.0);
                            expArg2 = (0.0 - dayLength) / decayTime;
                            expArg2 = Math.Min(Math.Max(expArg2, -75.0), 75.0);
                            solarTerm = cosZenith * (decayRatio * (Math.Exp(expArg2) + 1.0)) * Math.Exp(expArg1) / (1.0 + decayRatio * decayRatio);
                        }
                        else
                        {
                            if (sunrise > utHours)
                            {
                                hourNow += 24.0;
                            }

                            // Daytime diurnal factor falls linearly with local time, e.g. 1.11 -
                            // 0.12 = 0.99 at 12:00.
                            diurnalFactor = 1.11 - 0.01 * localTime;
                            dayAngle = Math.PI * (hourNow - sunrise) / dayLength;
                            decayRatio = Math.PI * decayTime / dayLength;
                            expArg1 = (sunrise - hourNow) / decayTime;
                            expArg1 = Math.Min(Math.Max(expArg1, -87.0), 87.0);
                            expArg2 = (0.0 - dayLength) / decayTime;
                            expArg2 = Math.Min(Math.Max(expArg2, -87.0), 87.0);
                            solarTerm = cosZenith * (Math.Sin(dayAngle) + decayRatio * (Math.Exp(expArg1) - Math.Cos(dayAngle))) / (1.0 + decayRatio * decayRatio);
                            nightTerm = cosZenith * (decayRatio * (Math.Exp(expArg2) + 1.0)) * Math.Exp((dayLength - 24.0) / 2.0) / (1.0 + decayRatio * decayRatio);
                            // Daytime value is a sine over the day with a relaxation term, never
                            // below the night term at the same point.
                            solarTerm = Math.Max(solarTerm, nightTerm);
                        }
                    }

                    // Base critical frequency from the square root of the solar term, plus the
                    // polar correction.
                    foF2 = Math.Sqrt(6.0 + ssnFactor * Math.Sqrt(solarTerm)) + polarTerm;
                    foF2 *= 1.0 - 0.1 * Math.Exp((dayLength - 24.0) / 3.0);
                    // Hemisphere factor: 1.0 when both ends share a hemisphere, 1.2 when they are
                    // on opposite sides, and 1.1 when either latitude is exactly 0.
                    foF2 *= 1.0 + (1.0 - (double)Math.Sign(tlat) * (double)Math.Sign(rlat)) * 0.1;
                    // Latitude factor: 1.0 below 45 degrees, 0.9 at exactly 45 and 0.8 above, from
                    // the sign of |sin lat| - cos lat.
                    foF2 *= 1.0 - 0.1 * (1.0 + (double)Math.Sign((Math.Abs(Math.Sin(cpLat)) - Math.Cos(cpLat))));
                    // High magnetic latitudes hand the value to FOF2 for blending before the
                    // distance factor is applied.
                    if (Math.Abs(magLat) >= 0.95993)
                    {
                        foF2 = distFactor * FOF2(foF2, localTime, mydate, cpLat, cpLon, magLat, ssn);
                    }
                    else
                    {
                        foF2 *= distFactor;
                    }

                    foF2 *= ssnScale * seasonFactor * diurnalFactor;
                    // The path MUF is the lowest point value; cmuf starts at 100 so the first
                    // point always replaces it.
                    cmuf = Math.Min(cmuf, foF2);
                }

                // Final clamp to [2, 60] applies after all points, so even an empty or extreme
                // result stays within range.
                cmuf = Math.Min(Math.Max(cmuf, 2.0), 60.0);
            }
            catch (Exception ex)
            {
                clsERR.ERR_HND("HF.MUF85(" + ex.ToString() + ")");
            }
        }
    }
}
