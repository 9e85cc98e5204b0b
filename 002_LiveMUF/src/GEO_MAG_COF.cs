/*
 * Evaluates a spherical-harmonic geomagnetic field model for a point, a decimal year and an
 * altitude, giving north, east and vertical components, horizontal and total intensity,
 * declination and dip. The first constructor that finds a coefficient file parses it into the
 * static WMM_COF table. InitBlock then allocates the tables, and InitModel fills c and cd through
 * setCoeff, scales them and builds k, fn and fm, all shared by later instances. Later constructors
 * only run Init_jobs. Each IGRF method and getDip runs calcGeoMag or calcGeoMag_deg and copies out
 * the fields it fills.
 */
using System;
using System.IO;
using System.Text;
using MySql.Data.MySqlClient;

namespace Live_MUF {
    public class GEO_MAG_COF {
        /* based on the wmm2004.f fortran code from the US NOAA
        * http://www.ngdc.noaa.gov/geomag/WMM/wmm2004.shtml
        * in WGS-84 */

        /* Set-up global variables */
        private static bool geo_base_loaded = false;

        /// <summary>
        /// Set in setCoeff from column 7 of the first coefficient row; dt in the calculations is
        /// the requested decimal year minus this.
        /// </summary>
        private static double epoch; /* Base time of geomagnetic model epoch (yrs) */
        private const double a = 6378.137; /* semi-major axis */
        private const double b = 6356.7523142; /* semi-minor axis */
        /// <summary>
        /// a2, b2, c2, a4 and c4 equal a², b², a²−b², a⁴ and a⁴−b⁴ of the two axes above, used in
        /// the geodetic-to-geocentric conversion; e.g. 6378.137² ≈ 4.0681e7 and a2 − b2 ≈ 272331.6.
        /// </summary>
        private double a2 = 4.068063159076899E7; /* not in fortran */
        private double b2 = 4.040829998408706E7; /* not in fortran */
        private double c2 = 272331.6066819355; /* not in fortran */
        private double a4 = 1.6549137866238725E+15; /* not in fortran */
        private double c4 = 2.20830790199025E+13; /* not in fortran */
        private const double re = 6371.2; /* Reference radisu of earth (km) */
        /// <summary>
        /// Highest degree and order evaluated; every per-degree array has maxord + 1 = 13 slots,
        /// and the flat snorm table uses 13 as its row stride.
        /// </summary>
        private const int maxord = 12;
        private double alt; /* always in km */
        private double glat;
        private double glon;
        private double time;
        private double _dec;
        private double _dip;
        private double _ti;
        /// <summary>
        /// n and m are the degree and order counters for every loop in this class, kept as fields,
        /// so each method sets them before use.
        /// </summary>
        private int m; /* used in geomag calc */
        private int n; /* used in geomag calc */
        private int j; /* not in fortran */
        /// <summary>
        /// D1/D2 and D3/D4 are step and remaining-count pairs for the order loops: m starts at 0
        /// with step 1 and the count is n + 1, so m runs 0..n.
        /// </summary>
        private int D1;
        private int D2;
        private int D3;
        private int D4;
        /// <summary>
        /// Inputs of the previous calculation; they start at −1000 so the first call fails every
        /// change test and computes everything, while later calls skip stages whose inputs did not
        /// change.
        /// </summary>
        private double otime;
        private double oalt;
        private double olat;
        private double olon;
        /// <summary>
        /// tc holds the time-adjusted coefficients in the same layout as c; dp holds the colatitude
        /// derivatives of the Legendre values, indexed dp[m][n].
        /// </summary>
        private double[][] tc = new double[13][];
        private double[][] dp = new double[13][];
        /// <summary>
        /// Flat 13×13 table indexed n + m*13; InitModel fills it with normalization factors, and
        /// calcGeoMag then overwrites the array it works in with Legendre values.
        /// </summary>
        private static double[] snorm_jb = new double[169];
        /// <summary>
        /// The first instance works in the static snorm_jb itself. Later instances take their own
        /// copy in Init_jobs, so the Legendre values of one instance never overwrite another's.
        /// </summary>
        private double[] snorm = snorm_jb;
        /// <summary>
        /// sp[m] and cp[m] hold sin(mλ) and cos(mλ) of the longitude; index 0 is fixed at 0 and 1.
        /// </summary>
        private double[] sp = new double[13];
        private double[] cp = new double[13];
        /// <summary>
        /// Static factors n + 1 and n for the radial and east sums; index 0 is never written and
        /// stays 0, so order-0 terms add nothing to the east sum.
        /// </summary>
        private static double[] fn = new double[13];
        private static double[] fm = new double[13];
        /// <summary>
        /// Order-1 Legendre values used only when the point lies on a pole (st == 0); pp[0] is 1.
        /// </summary>
        private double[] pp = new double[13];
        private double dt;
        private double rlon;
        private double rlat;
        private double srlon;
        private double srlat;
        private double crlon;
        private double crlat;
        private double srlat2;
        private double crlat2;
        /// <summary>
        /// Geometry of the last conversion: ct and st are cosine and sine of geocentric colatitude,
        /// r the geocentric radius in km, and ca, sa rotate back to geodetic axes; they persist
        /// between calls for reuse.
        /// </summary>
        private double q;
        private double q1;
        private double q2;
        private double ct;
        private double st;
        private double r2;
        private double r;
        private double d;
        private double ca;
        private double sa;
        private double aor;
        private double ar;
        /// <summary>
        /// br, bt and bp accumulate the radial, colatitude and east sums; bpp is the pole
        /// replacement for bp.
        /// </summary>
        private double br;
        private double bt;
        private double bp;
        private double bpp;
        private double par;
        private double temp1;
        private double temp2;
        private double parp;
        /// <summary>
        /// Final components and horizontal intensity in nT, read by the public methods after a
        /// calculation.
        /// </summary>
        private double bx;
        private double by;
        private double bz;
        private double bh;
        /// <summary>
        /// For m ≤ n, c[m][n] holds the cosine-term coefficient and c[n][m−1] the sine-term one, so
        /// both share one square array; cd holds their yearly changes the same way and k the
        /// Legendre recursion factors.
        /// </summary>
        private static double[][] c = new double[13][];
        private static double[][] cd = new double[13][];
        private static double[][] k = new double[13][];
        /// <summary>
        /// One row per six-token line of the coefficient file: columns 0–5 as read (degree, order,
        /// then four coefficient values), column 6 the row number and column 7 the header epoch.
        /// </summary>
        private static double[,] WMM_COF;

        private ERROR_THINGS clsERR = new ERROR_THINGS();
        private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();
        /// <summary>
        /// Folder searched for the coefficient files.
        /// </summary>
        private string mappath = FILE_THINGS.clsFILE_PATHS.strBaseMufPathMapping;
        private STRING_THINGS strSTRING_THINGS = new STRING_THINGS();

        /// <summary>
        /// True once a coefficient file was parsed and the model built; stays false if no file was
        /// found or loading threw.
        /// </summary>
        public static bool Get_geo_up { get { return geo_base_loaded; } }

        /// <summary>
        /// Only the first successful construction reads a file; afterwards each new instance just
        /// prepares its own work arrays. If no file is found the flag stays false and the next
        /// construction searches again.
        /// </summary>
        public GEO_MAG_COF() {
            try {
                int x = 0;
                if (geo_base_loaded) {
                    Init_jobs();
                } else {
                    bool blnFILE = false;
                    string[] s = null;
                    // Epoch fallback, replaced by the first token of the file's first line.
                    double dbl_v_yr = DateTime.UtcNow.Year;
                    // Searches newest first in five-year steps from 2100 down to 1800, so with
                    // WMM2020.COF and WMM2015.COF both present the 2020 file is read.
                    for (x = 2100; x >= 1800; x += -5) {
                        if (File.Exists(mappath + "WMM" + x.ToString() + ".COF")) {
                            s = File.ReadAllLines(mappath + "WMM" + x.ToString() + ".COF");
                            blnFILE = true;
                            break;
                        }
                    }
                    // Falls back to the undated WMM.COF only when no dated file exists.
                    if (!blnFILE) {
                        // default
                        if (File.Exists(mappath + "WMM.COF"))
                        {
                            s = File.ReadAllLines(mappath + "WMM.COF");
                            blnFILE = true;
                        }
                    }
                    if (blnFILE) {
                        // Room for 1001 rows of eight columns; z is the index of the last row
                        // stored, −1 meaning none.
                        double[,] linearray = new double[1001, 8];
                        string[] sLineArr = null;
                        int z = -1;
                        // compressed spaces
                        for (x = 0; x <= s.GetUpperBound(0); x++) {
                            // Double spaces are replaced by the helper and the line trimmed before
                            // splitting on single spaces.
                            sLineArr = strSTRING_THINGS.REPLACE_STRING_WITH_ANOTHER(s[x], "  ", " ").Trim().Split(Convert.ToChar(" "));
                            // The first token of the first line is the model epoch; a value below
                            // 1 falls back to the current UTC year.
                            if (x == 0) {
                                dbl_v_yr = NUMBER_THINGS.STR_TO_NUM(sLineArr[x]);
                                if (dbl_v_yr < 1.0) {
                                    dbl_v_yr = Convert.ToDouble(DateTime.UtcNow.Year);
                                }
                            }
                            // Only lines with exactly six tokens become coefficient rows; other
                            // lines are skipped, and every row carries the same epoch.
                            if (sLineArr.GetUpperBound(0) == 5) {
                                z += 1;
                                linearray[z, 0] = NUMBER_THINGS.STR_TO_NUM(sLineArr[0]);
                                linearray[z, 1] = NUMBER_THINGS.STR_TO_NUM(sLineArr[1]);
                                linearray[z, 2] = NUMBER_THINGS.STR_TO_NUM(sLineArr[2]);
                                linearray[z, 3] = NUMBER_THINGS.STR_TO_NUM(sLineArr[3]);
                                linearray[z, 4] = NUMBER_THINGS.STR_TO_NUM(sLineArr[4]);
                                linearray[z, 5] = NUMBER_THINGS.STR_TO_NUM(sLineArr[5]);
                                linearray[z, 6] = z;
                                linearray[z, 7] = dbl_v_yr;
                            }
                        }
                        // A file without any six-token line leaves the model unloaded.
                        if (z > -1) {
                            WMM_COF = new double[z + 1, 8];
                            for (x = 0; x <= z; x++) {
                                WMM_COF[x, 0] = linearray[x, 0];
                                WMM_COF[x, 1] = linearray[x, 1];
                                WMM_COF[x, 2] = linearray[x, 2];
                                WMM_COF[x, 3] = linearray[x, 3];
                                WMM_COF[x, 4] = linearray[x, 4];
                                WMM_COF[x, 5] = linearray[x, 5];
                                WMM_COF[x, 6] = linearray[x, 6];
                                WMM_COF[x, 7] = linearray[x, 7];
                            }
                            linearray = null;
                            sLineArr = null;
                            s = null;
                            // InitBlock must run first because setCoeff and InitModel write into
                            // the arrays it allocates; the flag is set last so later constructors
                            // only see a built model.
                            InitBlock();
                            InitModel();
                            geo_base_loaded = true;
                        }
                    }
                }
            } catch (Exception ee) {
                clsERR.ERR_HND("GEO_COF.Sub New(" + ee.ToString() + ")");
            }
        }

        /// <summary>
        /// Prepares a later instance: its own tc and dp rows, a private copy of the shared snorm
        /// table, the index-0 seeds and the −1000 sentinels; the static coefficient tables are left
        /// as they are.
        /// </summary>
        private void Init_jobs() {
            for (int x = 0; x <= maxord; x++) {
                tc[x] = new double[13];
                dp[x] = new double[13];
            }
            glat = 0.0;
            glon = 0.0;
            snorm = (double[])snorm_jb.Clone();
            sp[0] = 0.0;
            // Index 0 seeds the recursions: sin(0·λ) = 0, cos(0·λ) = 1, P(0,0) = 1 and pole value
            // 1.
            cp[0] = (snorm[0] = (pp[0] = 1.0));
            dp[0][0] = 0.0;
            otime = (oalt = (olat = (olon = -1000.0)));
        }

        /// <summary>
        /// Allocates the 13×13 static coefficient and recursion tables plus this instance's tc and
        /// dp; every row is new and zeroed.
        /// </summary>
        private void InitBlock() {
            for (int x = 0; x <= maxord; x++) {
                c[x] = new double[13];
                cd[x] = new double[13];
                k[x] = new double[13];
                tc[x] = new double[13];
                dp[x] = new double[13];
            }
        }

        /// <summary>
        /// Loads the raw coefficients through setCoeff, then computes Schmidt normalization factors
        /// into snorm and multiplies each stored coefficient and rate by its factor once, in place.
        /// </summary>
        private void InitModel() {
            try {
                double x = 0.0;

                glat = 0.0;
                glon = 0.0;

                sp[0] = 0.0;
                cp[0] = (snorm[0] = (pp[0] = 1.0));

                setCoeff();

                snorm[0] = 1.0;
                for (n = 1; n <= maxord; n++) {
                    // Order-0 factor snorm[n] = snorm[n−1]·(2n−1)/n, e.g. 1, 1.5 and 2.5 for n =
                    // 1, 2 and 3.
                    snorm[n] = snorm[n - 1] * (2.0 * n - 1.0) / Convert.ToDouble(n);
                    j = 2;
                    m = 0;
                    D1 = 1;

                    D2 = Convert.ToInt32((n - m + D1) / Convert.ToDouble(D1));
                    while (D2 > 0) {
                        // Recursion factor ((n−1)² − m²)/((2n−1)(2n−3)); e.g. n = 2, m = 0 gives
                        // 1/3.
                        k[m][n] = Convert.ToDouble((n - 1.0) * (n - 1.0) - m * m) / Convert.ToDouble((2.0 * n - 1.0) * (2.0 * n - 3.0));
                        if (m > 0) {
                            // Each order's factor grows from the order below by
                            // sqrt((n−m+1)·j/(n+m)), with j = 2 only for m = 1; e.g. n = 2, m = 1
                            // gives 1.5·sqrt(4/3) ≈ 1.732.
                            x = (n - m + 1) * j / Convert.ToDouble(n + m);
                            snorm[n + m * 13] = snorm[n + (m - 1) * 13] * Math.Sqrt(x);
                            j = 1;
                            // The sine-term coefficient and its rate get the same factor as the
                            // cosine term of that n and m.
                            c[n][m - 1] = snorm[n + m * 13] * c[n][m - 1];
                            cd[n][m - 1] = snorm[n + m * 13] * cd[n][m - 1];
                        }
                        c[m][n] = snorm[n + m * 13] * c[m][n];
                        cd[m][n] = snorm[n + m * 13] * cd[m][n];

                        D2 = D2 - 1;
                        m += D1;
                    }
                    fn[n] = Convert.ToDouble(n + 1);
                    fm[n] = Convert.ToDouble(n);
                }
                // The formula gives (0 − 1)/(1·−1) = 1 for n = 1, m = 1; it is forced to 0.
                k[1][1] = 0.0;
                // Publishes this table as the shared one that later instances clone in Init_jobs.
                snorm_jb = snorm;
                otime = (oalt = (olat = (olon = -1000.0)));
            } catch (Exception ee) {
                clsERR.ERR_HND("GEO_COF.InitModel(" + ee.ToString() + ")");
            }
        }

        /// <summary>
        /// For each row with order m ≤ degree n, columns 2 and 4 go to c[m][n] and cd[m][n], and
        /// for m &gt; 0 columns 3 and 5 go to c[n][m−1] and cd[n][m−1]; rows with m &gt; n are
        /// ignored and entries absent from the file stay 0.
        /// </summary>
        private void setCoeff() {
            try {
                double _c = 0.0;
                double _cd = 0.0;
                double _k = 0.0;
                double _snorm = 0.0;
                // There is no degree-0 term.
                c[0][0] = 0.0;
                cd[0][0] = 0.0;

                epoch = WMM_COF[0, 7];

                for (int _temp = 0; _temp <= WMM_COF.GetUpperBound(0); _temp++) {
                    n = Convert.ToInt32(WMM_COF[_temp, 0]);
                    m = Convert.ToInt32(WMM_COF[_temp, 1]);
                    _c = WMM_COF[_temp, 2];
                    _k = WMM_COF[_temp, 3];
                    _cd = WMM_COF[_temp, 4];
                    _snorm = WMM_COF[_temp, 5];
                    if (m <= n) {
                        c[m][n] = _c;
                        cd[m][n] = _cd;
                        if (m != 0) {
                            c[n][m - 1] = _k;
                            cd[n][m - 1] = _snorm;
                        }
                    }
                }
            } catch (Exception ee) {
                clsERR.ERR_HND("GEO_COF.setCoeff(" + ee.ToString() + ")");
            }
        }

        /// <summary>
        /// Takes latitude and longitude in radians, a decimal year and an altitude in km. Geometry
        /// and Legendre values are redone only when altitude or latitude changed, longitude
        /// harmonics only when longitude changed, and coefficients only when time changed.
        /// </summary>
        private void calcGeoMag(double fLat, double fLon, double myYear, double altitude) {
            try {
                // glat and glon are kept in degrees only for the change tests against olat and
                // olon.
                glat = fLat * 57.29577951308232;
                glon = fLon * 57.29577951308232;

                rlon = fLon;
                rlat = fLat;
                alt = altitude;
                time = myYear;
                // Years from the model epoch, e.g. 2022.5 − 2020.0 = 2.5.
                dt = time - epoch;

                srlon = Math.Sin(rlon);
                srlat = Math.Sin(rlat);
                crlon = Math.Cos(rlon);
                crlat = Math.Cos(rlat);

                srlat2 = srlat * srlat;
                crlat2 = crlat * crlat;

                sp[1] = srlon;
                cp[1] = crlon;

                // // convert from geodetic to geocentric coordinates
                if ((alt != oalt) | (glat != olat)) {
                    // At the equator with altitude 0: ct = 0, st = 1, r = d = a = 6378.137 km, ca
                    // = 1 and sa = 0.
                    q = Math.Sqrt(a2 - c2 * srlat2);
                    q1 = alt * q;
                    q2 = ((q1 + a2) / (q1 + b2)) * ((q1 + a2) / (q1 + b2));
                    ct = srlat / Math.Sqrt(q2 * crlat2 + srlat2);
                    st = Math.Sqrt(1.0 - (ct * ct));
                    r2 = (alt * alt) + 2.0 * q1 + (a4 - c4 * srlat2) / (q * q);
                    r = Math.Sqrt(r2);
                    d = Math.Sqrt(a2 * crlat2 + b2 * srlat2);
                    ca = (alt + d) / r;
                    sa = c2 * crlat * srlat / (r * d);
                }
                if (glon != olon) {
                    // Builds sin(mλ) and cos(mλ) for m = 2..12 by the angle-addition rules from
                    // index 1.
                    m = 2;
                    while (m <= maxord) {
                        sp[m] = sp[1] * cp[m - 1] + cp[1] * sp[m - 1];
                        cp[m] = cp[1] * cp[m - 1] - sp[1] * sp[m - 1];
                        m = m + 1;
                    }
                }
                // ar starts at (re/r)² and gains one factor per degree, so degree n uses
                // (re/r)^(n+2).
                aor = re / r;
                ar = aor * aor;
                br = (bt = (bp = (bpp = 0.0)));
                n = 1;
                while (n <= maxord) {
                    ar = ar * aor;
                    m = 0;
                    D3 = 1;
                    D4 = Convert.ToInt32((n + m + D3) / Convert.ToDouble(D3));
                    // //COMPUTE UNNORMALIZED ASSOCIATED LEGENDRE POLYNOMIALS
                    // //AND DERIVATIVES VIA RECURSION RELATIONS
                    while (D4 > 0) {
                        if ((alt != oalt) | (glat != olat)) {
                            // Diagonal terms come from the previous diagonal, P(n,n) =
                            // st·P(n−1,n−1); the normalization factors are already folded into c,
                            // so snorm now holds Legendre values.
                            if (n == m) {
                                snorm[n + m * 13] = (st * (snorm[n - 1 + (m - 1) * 13]));
                                dp[m][n] = (st * dp[m - 1][n - 1] + ct * snorm[n - 1 + (m - 1) * 13]);
                            }
                            if (n == 1 && m == 0) {
                                snorm[n + m * 13] = (ct * snorm[n - 1 + m * 13]);
                                dp[m][n] = (ct * dp[m][n - 1] - st * snorm[n - 1 + m * 13]);
                            }
                            // Other terms use the three-term recursion with k[m][n]; when m = n −
                            // 1 the term P(n−2,m) lies outside the triangle and is zeroed first so
                            // it adds nothing.
                            if (n > 1 && n != m) {
                                if (m > n - 2) {
                                    snorm[n - 2 + m * 13] = 0.0;
                                }
                                if (m > n - 2) {
                                    dp[m][n - 2] = 0.0;
                                }
                                snorm[n + m * 13] = (ct * snorm[n - 1 + m * 13] - k[m][n] * snorm[n - 2 + m * 13]);
                                dp[m][n] = (ct * dp[m][n - 1] - st * snorm[n - 1 + m * 13] - k[m][n] * dp[m][n - 2]);
                            }
                        }
                        //time adjust the gauss coefficients
                        if (time != otime) {
                            // Linear drift, e.g. c = −100 with cd = 4 per year and dt = 2.5 gives
                            // −90.
                            tc[m][n] = c[m][n] + dt * cd[m][n];
                            if (m != 0) {
                                tc[n][m - 1] = c[n][m - 1] + dt * cd[n][m - 1];
                            }
                        }
                        // temp1 pairs the coefficients with cos and sin(mλ) for the radial and
                        // colatitude sums; temp2 uses the swapped pairing for the east sum.
                        par = ar * snorm[n + m * 13];
                        if (m == 0) {
                            temp1 = tc[m][n] * cp[m];
                            temp2 = tc[m][n] * sp[m];
                        } else {
                            temp1 = tc[m][n] * cp[m] + tc[n][m - 1] * sp[m];
                            temp2 = tc[m][n] * sp[m] - tc[n][m - 1] * cp[m];
                        }
                        bt = bt - ar * temp1 * dp[m][n];
                        bp = bp + fm[m] * temp2 * par;
                        br = br + fn[n] * temp1 * par;

                        // //special case:  north/south geographic poles
                        if (st == 0.0 && m == 1) {
                            if (n == 1) {
                                pp[n] = pp[n - 1];
                            } else {
                                pp[n] = ct * pp[n - 1] - k[m][n] * pp[n - 2];
                            }
                            parp = ar * pp[n];
                            bpp = bpp + fm[m] * temp2 * parp;
                        }
                        D4 = D4 - 1;
                        m += D3;
                    }
                    n = n + 1;
                }
                // //special case:  north/south geographic poles
                if (st == 0.0) {
                    bp = bpp;
                } else {
                    bp = bp / st;
                }

                // Rotates the geocentric components onto geodetic axes; the east component needs
                // no rotation.
                bx = -bt * ca - br * sa;
                by = bp;
                bz = bt * sa - br * ca;

                // Example: bx = 20000, by = 0 and bz = 40000 nT give bh = 20000, total ≈ 44721,
                // declination 0 and dip ≈ 63.4 degrees.
                bh = Math.Sqrt((bx * bx) + (by * by));
                _ti = Math.Sqrt((bh * bh) + (bz * bz));
                _dec = Math.Atan2(by, bx) / 0.017453292519943295;
                _dip = Math.Atan2(bz, bh) / 0.017453292519943295;

                // Stores these inputs for the next call's change tests.
                otime = time;
                oalt = alt;
                olat = glat;
                olon = glon;
            } catch (Exception ee) {
                clsERR.ERR_HND("GEO_COF.CalcGeoMag(" + ee.ToString() + ")");
            }
        }

        /// <summary>
        /// Same computation as calcGeoMag but with latitude and longitude in degrees; the stored
        /// inputs are degrees in both methods, so either can reuse the other's results.
        /// </summary>
        private void calcGeoMag_deg(double fLat, double fLon, double myYear, double altitude) {
            try {
                glat = fLat;
                glon = fLon;

                rlon = glon * 0.017453292519943295;
                rlat = glat * 0.017453292519943295;
                alt = altitude;
                time = myYear;
                dt = time - epoch;

                srlon = Math.Sin(rlon);
                srlat = Math.Sin(rlat);
                crlon = Math.Cos(rlon);
                crlat = Math.Cos(rlat);

                srlat2 = srlat * srlat;
                crlat2 = crlat * crlat;
                sp[1] = srlon;
                cp[1] = crlon;

                // //CONVERT FROM GEODETIC COORDS. TO SPHERICAL COORDS.
                if ((alt != oalt) | (glat != olat)) {
                    q = Math.Sqrt(a2 - c2 * srlat2);
                    q1 = alt * q;
                    q2 = ((q1 + a2) / (q1 + b2)) * ((q1 + a2) / (q1 + b2));
                    ct = srlat / Math.Sqrt(q2 * crlat2 + srlat2);
                    st = Math.Sqrt(1.0 - ct * ct);
                    r2 = alt * alt + 2.0 * q1 + (a4 - c4 * srlat2) / (q * q);
                    r = Math.Sqrt(r2);
                    d = Math.Sqrt(a2 * crlat2 + b2 * srlat2);
                    ca = (alt + d) / r;
                    sa = c2 * crlat * srlat / (r * d);
                }
                if (glon != olon) {
                    m = 2;
                    while (m <= maxord) {
                        sp[m] = sp[1] * cp[m - 1] + cp[1] * sp[m - 1];
                        cp[m] = cp[1] * cp[m - 1] - sp[1] * sp[m - 1];
                        m = m + 1;
                    }
                }
                aor = re / r;
                ar = aor * aor;
                br = (bt = (bp = (bpp = 0.0)));
                n = 1;
                while (n <= maxord) {
                    ar = ar * aor;
                    m = 0;
                    D3 = 1;
                    D4 = Convert.ToInt32((n + m + D3) / Convert.ToDouble(D3));

                    //COMPUTE UNNORMALIZED ASSOCIATED LEGENDRE POLYNOMIALS
                    //AND DERIVATIVES VIA RECURSION RELATIONS
                    while (D4 > 0) {
                        if ((alt != oalt) | (glat != olat)) {
                            if (n == m) {
                                snorm[n + m * 13] = st * snorm[n - 1 + (m - 1) * 13];
                                dp[m][n] = st * dp[m - 1][n - 1] + ct * snorm[n - 1 + (m - 1) * 13];
                            }
                            if (n == 1 && m == 0) {
                                snorm[n + m * 13] = ct * snorm[n - 1 + m * 13];
                                dp[m][n] = ct * dp[m][n - 1] - st * snorm[n - 1 + m * 13];
                            }
                            if (n > 1 && n != m) {
                                if (m > n - 2) {
                                    snorm[n - 2 + m * 13] = 0.0;
                                }
                                if (m > n - 2) {
                                    dp[m][n - 2] = 0.0;
                                }
                                snorm[n + m * 13] = ct * snorm[n - 1 + m * 13] - k[m][n] * snorm[n - 2 + m * 13];
                                dp[m][n] = ct * dp[m][n - 1] - st * snorm[n - 1 + m * 13] - k[m][n] * dp[m][n - 2];
                            }
                        }

                        //  TIME ADJUST THE GAUSS COEFFICIENTS
                        if (time != otime) {
                            tc[m][n] = c[m][n] + dt * cd[m][n];
                            if (m != 0) {
                                tc[n][m - 1] = c[n][m - 1] + dt * cd[n][m - 1];
                            }
                        }
                        par = ar * snorm[n + m * 13];

                        if (m == 0) {
                            temp1 = tc[m][n] * cp[m];
                            temp2 = tc[m][n] * sp[m];
                        } else {
                            temp1 = tc[m][n] * cp[m] + tc[n][m - 1] * sp[m];
                            temp2 = tc[m][n] * sp[m] - tc[n][m - 1] * cp[m];
                        }

                        bt = bt - ar * temp1 * dp[m][n];
                        bp = bp + fm[m] * temp2 * par;
                        br = br + fn[n] * temp1 * par;

                        // //special case:  north/south geographic poles
                        if (st == 0.0 && m == 1) {
                            if (n == 1) {
                                pp[n] = pp[n - 1];
                            } else {
                                pp[n] = ct * pp[n - 1] - k[m][n] * pp[n - 2];
                            }
                            parp = ar * pp[n];
                            bpp = bpp + fm[m] * temp2 * parp;
                        }
                        D4 = D4 - 1;
                        m += D3;
                    }
                    n = n + 1;
                }

                // //special case:  north/south geographic poles
                if (st == 0.0) {
                    bp = bpp;
                } else {
                    bp = bp / st;
                }

                bx = -bt * ca - br * sa;
                by = bp;
                bz = bt * sa - br * ca;

                bh = Math.Sqrt(bx * bx + by * by);
                _ti = Math.Sqrt(bh * bh + bz * bz);
                _dec = Math.Atan2(by, bx) / 0.017453292519943295;
                _dip = Math.Atan2(bz, bh) / 0.017453292519943295;

                otime = time;
                oalt = alt;
                olat = glat;
                olon = glon;
            } catch (Exception ee) {
                clsERR.ERR_HND("GEO_COF.CalcGeoMag-deg(" + ee.ToString() + ")");
            }
        }

        /// <summary>
        /// Latitude and longitude in radians, as for calcGeoMag; the results are formatted as lines
        /// rounded to one decimal place.
        /// </summary>
        public string IGRF_TEXT(double gDATE, double gALT, double LAT, double LON) {
            // This renders the number in the long way.... only used for final maps
            try {
                calcGeoMag(LAT, LON, gDATE, gALT);
                StringBuilder STRd = new StringBuilder();
                STRd.AppendLine(" Based on a height of " + gALT.ToString() + "km above the earth surface.");
                STRd.AppendLine(" The declination is: " + Math.Round(_dec, 1).ToString() + " degrees.");
                STRd.AppendLine(" The total intensity (T) is: " + Math.Round(_ti, 1).ToString() + " nT.");
                STRd.AppendLine(" The Inclination (dip angle) is: " + Math.Round(_dip, 1).ToString() + " degrees.");
                STRd.AppendLine(" The horizontal (Bh) intensity is: " + Math.Round(bh, 1).ToString() + " nT.");
                STRd.AppendLine(" The north (Bx) intensity is: " + Math.Round(bx, 1).ToString() + " nT.");
                STRd.AppendLine(" The east (By) intensity is: " + Math.Round(by, 1).ToString() + " nT.");
                STRd.AppendLine(" The vertical (Bz) intensity is: " + Math.Round(bz, 1).ToString() + " nT.");
                return STRd.ToString();
            } catch (Exception ee) {
                clsERR.ERR_HND("GEO_COF.IGRF_TEXT(" + ee.ToString() + ")");
                return "";
            }
        }

        /// <summary>
        /// Returns north, east, vertical and total intensity through the ref arguments. blnCOLAT
        /// only changes the latitude printed in the debug text, shown as 90 minus degrees; the
        /// field is computed from LAT as given. With debug set the report is appended to the error
        /// log.
        /// </summary>
        public void IGRF1(double gDATE, double ITYPE, double gALT, double LAT, double ELONG, bool blnCOLAT, ref double X, ref double Y, ref double Z, ref double T, bool debug) {
            try {
                calcGeoMag(LAT, ELONG, gDATE, gALT);

                X = bx;
                Y = by;
                Z = bz;
                T = _ti;

                if (debug) {
                    StringBuilder STRd = new StringBuilder();
                    if (blnCOLAT)
                    {
                        STRd.AppendLine("GEO_MAG.IGRF LOC " + clsMUF_CALCS.CALCULATE_LOCATOR(LAT, ELONG, 6) + " lat: " + Math.Round(90.0 - (LAT * 57.29577951308232), 4).ToString() + ", lon: " + Math.Round(ELONG * 57.29577951308232, 4).ToString());
                    }
                    else
                    {
                        STRd.AppendLine("GEO_MAG.IGRF LOC " + clsMUF_CALCS.CALCULATE_LOCATOR(LAT, ELONG, 6) + " lat: " + Math.Round(LAT * 57.29577951308232, 4).ToString() + ", lon: " + Math.Round(ELONG * 57.29577951308232, 4).ToString());
                    }
                    STRd.AppendLine(" The declination is: " + Math.Round(_dec, 1).ToString() + " degrees.");
                    STRd.AppendLine(" The total intensity (T) is: " + Math.Round(_ti, 1).ToString() + " nT.");
                    STRd.AppendLine(" The Inclination (dip angle) is: " + Math.Round(_dip, 1).ToString() + " degrees.");
                    STRd.AppendLine(" The horizontal (Bh) intensity is: " + Math.Round(bh, 1).ToString() + " nT.");
                    STRd.AppendLine(" The north (Bx) intensity is: " + Math.Round(bx, 1).ToString() + " nT.");
                    STRd.AppendLine(" The east (By) intensity is: " + Math.Round(by, 1).ToString() + " nT.");
                    STRd.AppendLine(" The vertical (Bz) intensity is: " + Math.Round(bz, 1).ToString() + " nT.");
                    DEBUG_DATA(true, STRd);
                }
            } catch (Exception ee) {
                clsERR.ERR_HND("GEO_COF.IGRF1(" + ee.ToString() + ")");
            }
        }

        /// <summary>
        /// Radian inputs; copies every result, angles in degrees and intensities in nT.
        /// </summary>
        public void IGRF2(double gDATE, double gALT, double LAT, double LON, ref double X, ref double Y, ref double Z, ref double T, ref double H, ref double Di, ref double decli) {
            try {
                calcGeoMag(LAT, LON, gDATE, gALT);
                H = bh;
                X = bx;
                Y = by;
                Z = bz;
                T = _ti;
                Di = _dip;
                decli = _dec;
            } catch (Exception ee) {
                clsERR.ERR_HND("GEO_COF.IGRF-full(" + ee.ToString() + ")");
            }
        }

        /// <summary>
        /// Degree-input counterpart of IGRF2, through calcGeoMag_deg.
        /// </summary>
        public void IGRF_DEG(double gDATE, double gALT, double LAT, double LON, ref double X, ref double Y, ref double Z, ref double T, ref double H, ref double Di, ref double decli) {
            try {
                calcGeoMag_deg(LAT, LON, gDATE, gALT);
                H = bh;
                X = bx;
                Y = by;
                Z = bz;
                T = _ti;
                Di = _dip;
                decli = _dec;
            } catch (Exception ee) {
                clsERR.ERR_HND("GEO_COF.IGRF_DEG(" + ee.ToString() + ")");
            }
        }

        /// <summary>
        /// Radian inputs; returns the last stored dip in degrees, since calcGeoMag logs its own
        /// errors instead of throwing.
        /// </summary>
        public double getDip(double dlat, double dlong, double myYear, double altitude) {
            // v2 - low level routine float based on lat long
            try {
                calcGeoMag(dlat, dlong, myYear, altitude);
                return _dip;
            } catch (Exception ee) {
                clsERR.ERR_HND("GEO_COF.getDip2(" + ee.ToString() + ")");
                return 0.0;
            }
        }

        /// <summary>
        /// Writes the text to muf_errors.log in the error folder, appending when keepfiledata is
        /// true and overwriting otherwise.
        /// </summary>
        private void DEBUG_DATA(bool keepfiledata, StringBuilder STRd) {
            StreamWriter textout = new StreamWriter(FILE_THINGS.clsFILE_PATHS.strBaseMufPathErrors + "muf_errors.log", keepfiledata);
            textout.Write(STRd.ToString());
            textout.Close();
            textout.Dispose();
        }
    }
}
