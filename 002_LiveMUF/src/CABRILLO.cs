/*
 * Builds a Cabrillo contest log, returned as one string, from the logged contacts of one contest.
 * EXPORT_CABRILLO first reads a comma-separated template file into USER_TEMPLATE entries, then
 * walks the contact rows that ADO_BASE returns for the contest id. The first row fills the header
 * values held in a CABRILLO_QSOS instance, and each row becomes a QSO_INFO whose QSO line is
 * assembled field by field in template order. Pipe-delimited key strings track duplicate calls and
 * first-seen multipliers per band as rows stream, and the totals feed the claimed score worked out
 * after the loop. Header lines, then QSO lines, then END-OF-LOG are joined and returned.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Collections;

using MySql.Data.MySqlClient;
using MySql.Data.Types;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace Live_MUF
{
	/// <summary>
	/// Carries no state between exports: each EXPORT_CABRILLO call builds its template list,
	/// counters and header values afresh, so only the two helper fields below persist.
	/// </summary>
	public class CABRILLO
	{
        /// <summary>
        /// Receives the text of any exception raised while reading the template or building the
        /// log.
        /// </summary>
        ERROR_THINGS clsERR = new ERROR_THINGS();
        /// <summary>
        /// Supplies the locator-to-latitude/longitude conversion and the distance between two
        /// points that give the QRB column and the distance-based score.
        /// </summary>
        clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();

        /// <summary>
        /// Holds one value per header line; a fresh instance per export starts with defaults and is
        /// filled from the first contact row.
        /// </summary>
        internal class CABRILLO_QSOS
        {
            /// <summary>
            /// strLookup is the exact prefix written before strData on output, colon and space
            /// included; strName is kept alongside it but never written.
            /// </summary>
            public struct CABRILLO_HEAD
            {
                public string strName;
                public string strLookup;
                public string strData;

                public CABRILLO_HEAD(string strName, string strLookup, string strData)
                {
                    this.strName = strName;
                    this.strLookup = strLookup;
                    this.strData = strData;
                }
            }

            /// <summary>
            /// The version written after START-OF-LOG is fixed here and never changed by the
            /// export.
            /// </summary>
            internal CABRILLO_HEAD hSOF = new CABRILLO_HEAD("START-OF-LOG", "START-OF-LOG: ", "3.0");
            internal CABRILLO_HEAD hCALL = new CABRILLO_HEAD("CALLSIGN", "CALLSIGN: ", "");
            internal CABRILLO_HEAD hLOCATION = new CABRILLO_HEAD("LOCATION", "LOCATION: ", "");
            internal CABRILLO_HEAD hBAND = new CABRILLO_HEAD("CATEGORY-BAND", "CATEGORY-BAND: ", "");
            internal CABRILLO_HEAD hMODE = new CABRILLO_HEAD("CATEGORY-MODE", "CATEGORY-MODE: ", "");
            internal CABRILLO_HEAD hPWR = new CABRILLO_HEAD("CATEGORY-POWER", "CATEGORY-POWER: ", "");
            internal CABRILLO_HEAD hCLUB = new CABRILLO_HEAD("CLUB", "CLUB: ", "");
            internal CABRILLO_HEAD hCONTEST = new CABRILLO_HEAD("CONTEST", "CONTEST: ", "");
            internal CABRILLO_HEAD hCAT = new CABRILLO_HEAD("CATEGORY", "CATEGORY: ", "");
            internal CABRILLO_HEAD hCLAIM = new CABRILLO_HEAD("CLAIMED-SCORE", "CLAIMED-SCORE: ", "");
            internal CABRILLO_HEAD hOPS = new CABRILLO_HEAD("OPERATORS", "OPERATORS: ", "");
            internal CABRILLO_HEAD hNAME = new CABRILLO_HEAD("NAME", "NAME: ", "");
            /// <summary>
            /// Both address entries share the same "ADDRESS: " prefix, so a second address is
            /// written as another ADDRESS line rather than a differently tagged one.
            /// </summary>
            internal CABRILLO_HEAD hADDR1 = new CABRILLO_HEAD("ADDRESS1", "ADDRESS: ", "");
            internal CABRILLO_HEAD hADDR2 = new CABRILLO_HEAD("ADDRESS2", "ADDRESS: ", "");
            internal CABRILLO_HEAD hADDRCI = new CABRILLO_HEAD("ADDRESS-CITY", "ADDRESS-CITY: ", "");
            internal CABRILLO_HEAD hADDRPV = new CABRILLO_HEAD("ADDRESS-STATE-PROVINCE", "ADDRESS-STATE-PROVINCE: ", "");
            internal CABRILLO_HEAD hADDRPC = new CABRILLO_HEAD("ADDRESS-POSTALCODE", "ADDRESS-POSTALCODE: ", "");
            internal CABRILLO_HEAD hADDRCN = new CABRILLO_HEAD("ADDRESS-COUNTRY", "ADDRESS-COUNTRY: ", "");
            internal CABRILLO_HEAD hCAT_STN = new CABRILLO_HEAD("CATEGORY-STATION", "CATEGORY-STATION: ", "");
            internal CABRILLO_HEAD hCAT_OP = new CABRILLO_HEAD("CATEGORY-OPERATOR", "CATEGORY-OPERATOR: ", "");
            internal CABRILLO_HEAD hCAT_Tx = new CABRILLO_HEAD("CATEGORY-TRANSMITTER", "CATEGORY-TRANSMITTER: ", "");
            internal CABRILLO_HEAD hCAT_AS = new CABRILLO_HEAD("CATEGORY-ASSISTED", "CATEGORY-ASSISTED: ", "");
            internal CABRILLO_HEAD hEMAIL = new CABRILLO_HEAD("EMAIL", "EMAIL: ", "");
            internal CABRILLO_HEAD hSOAP = new CABRILLO_HEAD("SOAPBOX", "SOAPBOX: ", "");
            /// <summary>
            /// This default is replaced on the first contact row by the application version
            /// details, so it only shows when the query returns no rows.
            /// </summary>
            internal CABRILLO_HEAD hCREA = new CABRILLO_HEAD("CREATED-BY", "CREATED-BY: ", "Live MUF V7 by Dave Selronex");
            /// <summary>
            /// Written with empty data after the last QSO line, giving a bare END-OF-LOG tag.
            /// </summary>
            internal CABRILLO_HEAD hEOF = new CABRILLO_HEAD("END-OF-LOG", "END-OF-LOG: ", "");

            private ERROR_THINGS clsERR = new ERROR_THINGS();
        }

        /// <summary>
        /// Each field holds one contact's value already formatted as text (H prefix for the home
        /// station, X for the worked station); only ctQSO_LINE is read when the log text is
        /// assembled.
        /// </summary>
        public struct QSO_INFO
        {
            public string ctFreq;
            public string ctMode;
            public string ctDate;
            public string ctTime;

            public string ctQrb;
            public string ctHCall;
            public string ctHLoc;
            public string ctHRst;
            public string ctHNum;
            public string ctXCall;
            public string ctXLoc;
            public string ctXRst;
            public string ctXNum;

            public string ctHIOTA;
            public string ctHCq;
            public string ctHItu;
            public string ctHOpname;
            public string ctHRoPoCo;

            public string ctXIOTA;
            public string ctXCq;
            public string ctXItu;
            public string ctXOpname;
            public string ctXRoPoCo;
            public string ctXState;
            public int ctQsoPoints;
            public string ctNewExch;
            public string ctNewWWL;

            public string ctXDxcc;
            public string ctHDxcc;

            public string ctNewDxcc;
            public string ctDupe;
            public string ctQSO_LINE;
        }

        /// <summary>
        /// One parsed template line: tType is the lowercased field name matched in the QSO loop,
        /// tLength the column width (0 leaves the field out), tHomeDetail 1 also writes the home
        /// station's value, and tMult 1 makes that field count toward the score.
        /// </summary>
        public struct USER_TEMPLATE
        {
            public string tType;
            public int tLength;
            public int tHomeDetail;
            public int tMult;
        }

        /// <summary>
        /// Builds the whole log in memory and returns it; returns an empty string when any
        /// exception escapes, after passing its text to ERR_HND.
        /// </summary>
        public string EXPORT_CABRILLO(int contestid, string template_path)
		{
		    try
			{

				// Template entries in file order; that order fixes the column order inside each
				// QSO line.
				ArrayList cbTEMPLATE = new ArrayList();
				USER_TEMPLATE cbUT = new USER_TEMPLATE();
				{
					try
					{
                        // A missing or unreadable template file throws into the inner catch, so
                        // the export still runs with an empty template and falls back to call, RST
                        // and number columns.
                        string[] fileLines = System.IO.File.ReadAllLines(template_path);
                        string[] lineDetails = null;

						for (int x = 0; x <= fileLines.GetUpperBound(0); x++)
						{
                            // Lowercasing here means template field names match the tType
                            // comparisons below regardless of case in the file.
                            fileLines[x] = fileLines[x].Replace(STRING_THINGS.GetVb_Cr, "").Replace(STRING_THINGS.GetVb_Lf, "").ToLower().Trim();

                            //no blanks and not a comment
                            if (fileLines[x].Length > 0 && fileLines[x].IndexOf("#") == -1)
							{
                                //Index:  0.main  1.length  2.homedata  3.multcount
                                lineDetails = fileLines[x].Split(Convert.ToChar(","));
								
                                // Needs at least four comma-separated values; shorter lines are
                                // skipped and values past the fourth are ignored. For example
                                // "nmbr,3,1,0" yields type nmbr, width 3, home side written, not a
                                // multiplier.
                                if (lineDetails.GetUpperBound(0) > 2)
								{
                                    cbUT = new USER_TEMPLATE();
									cbUT.tType = lineDetails[0].ToLower();
									// If a value fails to convert, the inner catch stops reading,
									// but entries already added before that line remain in use.
									cbUT.tLength = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(lineDetails[1]));
                                    cbUT.tHomeDetail = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(lineDetails[2]));
									cbUT.tMult = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(lineDetails[3]));
                                    cbTEMPLATE.Add(cbUT);
                                }
							}
						}
					}
					catch(Exception exc_) 
					{
						// Logs and carries on rather than aborting, so a bad template degrades the
						// log format instead of cancelling the export.
						clsERR.ERR_HND("CABRILLO_TEMPLATE(" + exc_.ToString() + ")");
					}
                }

				DataTableReader reader = null;
				ArrayList theCabrillo = new ArrayList();
				int lineCtr = 0;

				CABRILLO_QSOS Ccb = new CABRILLO_QSOS();
				Filters_And_Prop ProofFFIM = new Filters_And_Prop();
				APP_THINGS App_Things = new APP_THINGS();
                ADO_SQL_STRING clsSQL = new ADO_SQL_STRING();
                QSO_INFO qsoInfo = new QSO_INFO();

				string delimSpace = " ";

				int qsoCount = 0;

				// Each tracker starts as "|" and gains "key|" per new entry, so a lookup for "|" +
				// key + "|" matches whole keys only; keys join the value with the band string,
				// making duplicates and multipliers count per band.
				string checkDupeCall = "|";
				string checkDupeDxcc = "|";
				string checkDupeLoc = "|";
				string checkDupeIota = "|";
				string checkDupeCq = "|";
				string checkDupeItu = "|";
				string checkDupeRoPoCo = "|";
				// qrb is the distance for the current contact; total_qrb sums it over counted
				// contacts and becomes the base score when the qrb field is a multiplier.
				double qrb = 0;
				double total_qrb = 0;

				// Each *_m flag copies tMult from the matching template entry (1 means it counts),
				// and each unique_* counter holds how many distinct values of that field were
				// seen.
				int claimed_score = 1;
				int mult = 0;
				int unique_call_m = 0;
				int unique_loc_m = 0;
				int unique_dxcc_m = 0;
				int unique_cq_m = 0;
				int unique_itu_m = 0;
				int unique_nasg_m = 0;
				int unique_ropoco_m = 0;
				int mult_qrb = 0;

				int unique_loc = 0;
				int unique_dxcc = 0;
				int unique_cq = 0;
				int unique_itu = 0;
				int unique_iota = 0;
				int unique_ropoco = 0;

				// Set when the template's dupe entry has home detail 1; duplicates then get an
				// X-DUPE note and X-QSO prefix instead of an ordinary QSO line.
				bool HomeDupeInfo = false;

				string addrInfo = "";
				// Fill character for the home side of the other and state columns: dashes while
				// there is no ctest_other text, a space once there is.
				string cab_dash = "-";

				string qso_h = null;
				string qso_x = null;
				string mhzonly = null;

				string backstr = ADO_BASE.GetCon.strDatabaseType;
				// The query result drives everything below; rows are read forward once, so header
				// values come from whichever row arrives first.
				reader = ADO_BASE.RETURN_CONN_FOR_SQL(backstr, 1047, ADO_BASE.DataBaseType.logger, contestid.ToString(), "", "", "", "", "", "", "", "", "");

				if (reader.HasRows)
				{
					while (reader.Read())
					{
                        // The band string from CABRILLO_FREQ feeds the header band, the column for
                        // contacts at or above 30 MHz, and every duplicate and multiplier key.
                        mhzonly = ProofFFIM.CABRILLO_FREQ(Convert.ToDouble(reader["freq"]));

                        string mhzMorF = Convert.ToString(reader["ctMode2"]);

						// Header values are taken only once, from the first row; later rows do not
						// change them even if band, mode or power differ.
						if (lineCtr == 0)
						{
							Ccb.hCALL.strData = Convert.ToString(reader["HomeCall"]);

							cls_LogLookups clsLOG = new cls_LogLookups();

							// A home state lookup that returns NONE is shown as DX in the LOCATION
							// header.
							Ccb.hLOCATION.strData = clsLOG.LOOKUP_STATE_FROM_ID(Convert.ToInt32(reader["home_state"])).Replace("NONE", "DX");
							Ccb.hBAND.strData = mhzonly;

							// Emission codes are mapped to header mode names; a ctMode2 of PSK,
							// RTTY or RTTYM then overrides them, and an empty result falls back to
							// SSB.
							Ccb.hMODE.strData = Convert.ToString(reader["ctMode"]).Replace("A1A", "CW").Replace("J3E", "SSB").Replace("F1B", "RTTY").Replace("F2B", "RTTY");

							if (Convert.ToString(reader["HomeCall"]).IndexOf("/P") > -1)
								Ccb.hCAT_STN.strData = "PORTABLE";
							else
								Ccb.hCAT_STN.strData = "FIXED";

                            Ccb.hCAT_OP.strData = "SINGLE-OP";
                            Ccb.hCAT_Tx.strData = "ONE";
                            Ccb.hCAT_AS.strData = "ASSISTED";

                            // Only the first three characters are checked for PSK, so any ctMode2
                            // starting with PSK yields the PSK header mode.
                            if (mhzMorF.Length > 2)
							{
								if (mhzMorF.Substring(0, 3) == "PSK")
									Ccb.hMODE.strData = "PSK";
								else if (mhzMorF == "RTTY")
									Ccb.hMODE.strData = "RTTY";
                                else if (mhzMorF == "RTTYM")
									Ccb.hMODE.strData = "RTTY";
							}

							if (string.IsNullOrEmpty(Ccb.hMODE.strData))
								Ccb.hMODE.strData = "SSB";

							// Power bands: 5 gives QRP, 100 gives LOW (the limit is inclusive),
							// 150 gives HIGH; the same text is copied into the CATEGORY header.
							if (Convert.ToDouble(reader["PWR"]) <= 10)
								Ccb.hPWR.strData = "QRP";
							else if (Convert.ToDouble(reader["PWR"]) <= 100)
								Ccb.hPWR.strData = "LOW";
							else
								Ccb.hPWR.strData = "HIGH";

							// Index 1 of cls_mirenex.galterio_log supplies the club and the other
							// text; an empty club writes a placeholder line instead.
							if (cls_mirenex.galterio_log[1].ctest_club.Length > 0)
								Ccb.hCLUB.strData = cls_mirenex.galterio_log[1].ctest_club;
							else
								Ccb.hCLUB.strData = "add club detail here";

							// A non-empty ctest_other becomes the home value for the other and
							// state columns, and switches the padding character from dash to
							// space.
							if (cls_mirenex.galterio_log[1].ctest_other.Length > 0)
							{
								addrInfo = cls_mirenex.galterio_log[1].ctest_other;
								cab_dash = " ";
							}

								
							Ccb.hCONTEST.strData = Convert.ToString(reader["Mcontest_name"]);
							// CATEGORY repeats the power category chosen above.
							Ccb.hCAT.strData = Ccb.hPWR.strData;


							Ccb.hOPS.strData = Convert.ToString(reader["HomeCall"]);
							Ccb.hNAME.strData = Convert.ToString(reader["opname"]);
							Ccb.hADDR1.strData = Convert.ToString(reader["address1"]);
							Ccb.hADDR2.strData = Convert.ToString(reader["address2"]);
							Ccb.hADDRCI.strData = Convert.ToString(reader["city"]);
							Ccb.hADDRPC.strData = Convert.ToString(reader["postcode"]);
							Ccb.hADDRPV.strData = Convert.ToString(reader["home_county"]);
							Ccb.hADDRCN.strData = Convert.ToString(reader["home_country"]);
							Ccb.hEMAIL.strData = Convert.ToString(reader["email"]);
							// The embedded line break and second "SOAPBOX: " prefix make this
							// single header value print as two SOAPBOX lines, equipment then
							// remarks.
							Ccb.hSOAP.strData = "Equip- " + Convert.ToString(reader["rig"]) + ", " + Convert.ToString(reader["ant"]) + "." + STRING_THINGS.GetVb_CrLf + "SOAPBOX: Remarks- " + Convert.ToString(reader["Mremarks"]);
                            Ccb.hCREA.strData = App_Things.Version_Details() + " by Dave Selronex (PRIRARIX)";
						}

						lineCtr++;

                        qsoInfo = new QSO_INFO();

                        // Below 30 MHz the column is the frequency in kHz, for example 14.0253
                        // becomes 14025; at 30 MHz or above it is the band string instead. Both
                        // are padded to at least five characters.
                        if (Convert.ToDouble(reader["freq"]) < 30)
                            qsoInfo.ctFreq = Math.Round(Convert.ToDouble(reader["freq"]) * 1000, 0).ToString().PadRight(5);
                        else
                            qsoInfo.ctFreq = mhzonly.PadRight(5);


						// QSO line modes use the two-letter codes; ctMode2 then overrides with PS
						// or RY, and an empty result becomes PH.
						qsoInfo.ctMode = Convert.ToString(reader["ctMode"]).Replace("A1A", "CW").Replace("J3E", "PH").Replace("F1B", "RY").Replace("F2B", "RY");

						// Contains is used here, so any ctMode2 with PSK or RTTY anywhere in it
						// changes the column, slightly wider than the header test.
						if (mhzMorF.Length > 2)
						{
							if (mhzMorF.Contains("PSK"))
								qsoInfo.ctMode = "PS";
							else if (mhzMorF.Contains("RTTY"))
								qsoInfo.ctMode = "RY";
						}

						if (string.IsNullOrEmpty(qsoInfo.ctMode))
							qsoInfo.ctMode = "PH";


						// Date and time come from the same ctdate value; the time is hours and
						// minutes only, so 14:05:37 becomes 1405.
						qsoInfo.ctDate = clsSQL.CREATE_SQL_FRIENDLY_DATE(Convert.ToDateTime(reader["ctdate"]), "-", "", "", false);
                        qsoInfo.ctTime = STRING_THINGS.DATE_TO_STR(Convert.ToDateTime(reader["ctdate"]), "HHmm");

                        qsoInfo.ctQSO_LINE = "QSO: " + qsoInfo.ctFreq + delimSpace + qsoInfo.ctMode + delimSpace + qsoInfo.ctDate + delimSpace + qsoInfo.ctTime + delimSpace;

                        qsoInfo.ctHCall = Convert.ToString(reader["HomeCall"]);
						qsoInfo.ctHLoc = Convert.ToString(reader["Homeloc"]);

						// Locators are cut to six characters. The distance calculation uses the
						// home locator as it stands, so shorter locators also work.
						if (qsoInfo.ctHLoc.Length > 6)
							qsoInfo.ctHLoc = qsoInfo.ctHLoc.Substring(0, 6);

						qsoInfo.ctHRst = Convert.ToString(reader["ctRstOut"]);
						// Converting through an integer drops leading zeros from the stored
						// serial, so the template's nmbr width alone decides the zero padding.
						qsoInfo.ctHNum = Convert.ToString(Convert.ToInt32(reader["ctNumOut"]));

						qsoInfo.ctXCall = Convert.ToString(reader["ctCall"]);
						qsoInfo.ctXLoc = Convert.ToString(reader["ctLocIn"]);

						if (qsoInfo.ctXLoc.Length > 6)
							qsoInfo.ctXLoc = qsoInfo.ctXLoc.Substring(0, 6);

						qsoInfo.ctXRst = Convert.ToString(reader["ctRstIn"]);
						qsoInfo.ctXNum = Convert.ToString(Convert.ToInt32(reader["ctNumIn"]));

						qsoInfo.ctXDxcc = Convert.ToString(reader["dxcc_ref"]);



						//home details
						qsoInfo.ctHDxcc = Convert.ToString(reader["home_dxcc"]);
						qsoInfo.ctHIOTA = Convert.ToString(reader["home_iota"]).Replace("NONE", "").Trim();
						// CQ and ITU zones are zero-padded to two digits, so zone 5 is written and
						// keyed as 05.
						qsoInfo.ctHCq = Convert.ToString(Convert.ToInt32(reader["home_cq"])).Trim().PadLeft(2, Convert.ToChar("0"));
						qsoInfo.ctHItu = Convert.ToString(Convert.ToInt32(reader["home_itu"])).Trim().PadLeft(2, Convert.ToChar("0"));
						qsoInfo.ctHOpname = Convert.ToString(reader["opname"]).ToUpper();
						qsoInfo.ctHRoPoCo = Convert.ToString(reader["postcode"]).ToUpper().Replace(" ", "");

						//xdetails
						qsoInfo.ctXIOTA = Convert.ToString(reader["iota_id"]).Replace("NONE", "").Trim();
						qsoInfo.ctXCq = Convert.ToString(Convert.ToInt32(reader["dxcc_cq"])).Trim().PadLeft(2, Convert.ToChar("0"));
						qsoInfo.ctXItu = Convert.ToString(Convert.ToInt32(reader["dxcc_itu"])).Trim().PadLeft(2, Convert.ToChar("0"));
						qsoInfo.ctXOpname = Convert.ToString(reader["dx_opname"]).ToUpper().Trim();
						// The worked station's exchange feeds the ropoco and other columns and the
						// shared ropoco multiplier count.
						qsoInfo.ctXRoPoCo = Convert.ToString(reader["ctExchIn"]).ToUpper().Trim();
						qsoInfo.ctXState = Convert.ToString(reader["state_ref"]).ToUpper().Replace("NONE", "").Trim();

                        //loop for template

                        qsoInfo.ctQrb = "";
						// Reset per contact so the template loop builds this row's home and
						// worked-station parts from scratch.
						qso_h = "";
						qso_x = "";

						// Each template entry appends its home value to qso_h and its
						// worked-station value to qso_x, so the line holds all home fields first,
						// then all worked-station fields, each in template order, each followed by
						// one space.
						if (cbTEMPLATE.Count > 0)
						{
							for (int x_ = 0; x_ <= cbTEMPLATE.Count - 1; x_++)
							{
								cbUT = (CABRILLO.USER_TEMPLATE)cbTEMPLATE[x_];
								if (cbUT.tType == "call")
								{
									// A width of 0 leaves the field out of the line; its tMult is
									// still recorded below.
									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + qsoInfo.ctHCall.PadRight(cbUT.tLength) + delimSpace;

									if (cbUT.tLength > 0)
										qso_x = qso_x + qsoInfo.ctXCall.PadRight(cbUT.tLength) + delimSpace;

									unique_call_m = cbUT.tMult;
								}
								else if (cbUT.tType == "dupe")
								{
									// The dupe entry writes no column; it only switches duplicate
									// marking on.
									if (cbUT.tHomeDetail == 1)
										HomeDupeInfo = true;
								}
								else if (cbUT.tType == "qrb")
								{
									// With a worked locator of three characters or fewer the QRB
									// column is blank; identical locators count as 1, otherwise
									// the distance is rounded up, so 123.2 becomes 124.
									if (qsoInfo.ctXLoc.Length > 3)
									{
										qsoInfo.ctQrb = "0";

										if (qsoInfo.ctHLoc == qsoInfo.ctXLoc)
										{
											qsoInfo.ctQrb = "1";
										}
										else
										{
                                            // The home locator is not length-checked here, so its
                                            // handling depends on the helper methods.
                                            qsoInfo.ctQrb = Convert.ToInt32(Math.Ceiling(clsMUF_CALCS.CALCULATE_QRB(clsMUF_CALCS.CALCULATE_LATITUDE(qsoInfo.ctHLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(qsoInfo.ctHLoc), clsMUF_CALCS.CALCULATE_LATITUDE(qsoInfo.ctXLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(qsoInfo.ctXLoc)))).ToString();
										}
									}

									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + qsoInfo.ctQrb.PadRight(cbUT.tLength) + delimSpace;

									if (cbUT.tLength > 0)
										qso_x = qso_x + qsoInfo.ctQrb.PadRight(cbUT.tLength) + delimSpace;

									mult_qrb = cbUT.tMult;
								}
								else if (cbUT.tType == "loc")
								{
									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + qsoInfo.ctHLoc.PadRight(cbUT.tLength) + delimSpace;

									if (cbUT.tLength > 0)
										qso_x = qso_x + qsoInfo.ctXLoc.PadRight(cbUT.tLength) + delimSpace;

									unique_loc_m = cbUT.tMult;
								}
								else if (cbUT.tType == "rst")
								{
									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + qsoInfo.ctHRst.PadRight(cbUT.tLength) + delimSpace;

									if (cbUT.tLength > 0)
										qso_x = qso_x + qsoInfo.ctXRst.PadRight(cbUT.tLength) + delimSpace;
								}
								else if (cbUT.tType == "nmbr")
								{
									// Serial numbers are zero-padded on the left: 7 with width 3
									// becomes 007.
									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + qsoInfo.ctHNum.PadLeft(cbUT.tLength, Convert.ToChar("0")) + delimSpace;

									if (cbUT.tLength > 0)
										qso_x = qso_x + qsoInfo.ctXNum.PadLeft(cbUT.tLength, Convert.ToChar("0")) + delimSpace;
								}
								else if (cbUT.tType == "dxcc")
								{
									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + qsoInfo.ctHDxcc.PadRight(cbUT.tLength) + delimSpace;

									if (cbUT.tLength > 0)
									{
											qso_x = qso_x + qsoInfo.ctXDxcc.PadRight(cbUT.tLength) + delimSpace;

									}

									unique_dxcc_m = cbUT.tMult;
								}
								else if (cbUT.tType == "iota")
								{
									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + qsoInfo.ctHIOTA.PadRight(cbUT.tLength) + delimSpace;

									if (cbUT.tLength > 0)
										qso_x = qso_x + qsoInfo.ctXIOTA.PadRight(cbUT.tLength) + delimSpace;

									unique_nasg_m = cbUT.tMult;
								}
								else if (cbUT.tType == "cq")
								{
									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + qsoInfo.ctHCq.PadRight(cbUT.tLength) + delimSpace;

									if (cbUT.tLength > 0)
										qso_x = qso_x + qsoInfo.ctXCq.PadRight(cbUT.tLength) + delimSpace;

									unique_cq_m = cbUT.tMult;
								}
								else if (cbUT.tType == "itu")
								{
									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + qsoInfo.ctHItu.PadRight(cbUT.tLength) + delimSpace;

									if (cbUT.tLength > 0)
										qso_x = qso_x + qsoInfo.ctXItu.PadRight(cbUT.tLength) + delimSpace;

									unique_itu_m = cbUT.tMult;
								}
								else if (cbUT.tType == "opname")
								{
									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + qsoInfo.ctHOpname.PadRight(cbUT.tLength) + delimSpace;

									if (cbUT.tLength > 0)
										qso_x = qso_x + qsoInfo.ctXOpname.PadRight(cbUT.tLength) + delimSpace;
								}
								else if (cbUT.tType == "ropoco")
								{
									// PadRight then Substring forces exactly tLength characters:
									// AB12CD with width 4 gives AB12, AB gives "AB  ".
									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + qsoInfo.ctHRoPoCo.PadRight(cbUT.tLength).Substring(0, cbUT.tLength) + delimSpace;

									if (qsoInfo.ctXRoPoCo.Length > 0)
									{
										if (cbUT.tLength > 0)
											qso_x = qso_x + qsoInfo.ctXRoPoCo.PadRight(cbUT.tLength).Substring(0, cbUT.tLength) + delimSpace;
									}
									else
									{
										// An empty exchange becomes a run of dashes the width of
										// the column, so the column keeps its place in the line.
										if (cbUT.tLength > 0)
											qso_x = qso_x + qsoInfo.ctXRoPoCo.PadRight(cbUT.tLength, Convert.ToChar("-")).Substring(0, cbUT.tLength) + delimSpace;
									}

									unique_ropoco_m = cbUT.tMult;
								}
                                else if (cbUT.tType == "other")
								{
									// The home side writes addrInfo, not the home postcode; with
									// no ctest_other text and width 4 this gives four dashes.
									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + addrInfo.PadRight(cbUT.tLength, Convert.ToChar(cab_dash)).Substring(0, cbUT.tLength) + delimSpace;

									if (qsoInfo.ctXRoPoCo.Length > 0)
									{
										if (cbUT.tLength > 0)
											qso_x = qso_x + qsoInfo.ctXRoPoCo.PadRight(cbUT.tLength).Substring(0, cbUT.tLength) + delimSpace;
									}
									else
									{
										if (cbUT.tLength > 0)
											qso_x = qso_x + qsoInfo.ctXRoPoCo.PadRight(cbUT.tLength, Convert.ToChar("-")).Substring(0, cbUT.tLength) + delimSpace;
									}

									unique_ropoco_m = cbUT.tMult;
								}
								else if (cbUT.tType == "state")
								{
									if (cbUT.tHomeDetail == 1 && cbUT.tLength > 0)
										qso_h = qso_h + addrInfo.PadRight(cbUT.tLength, Convert.ToChar(cab_dash)).Substring(0, cbUT.tLength) + delimSpace;

									// The state column writes the worked station's state but
									// shares its home value with the other column.
									if (qsoInfo.ctXState.Length > 0)
									{
										if (cbUT.tLength > 0)
											qso_x = qso_x + qsoInfo.ctXState.PadRight(cbUT.tLength).Substring(0, cbUT.tLength) + delimSpace;
									}
                                    else
                                    {
                                        if (cbUT.tLength > 0)
                                            qso_x = qso_x + qsoInfo.ctXState.PadRight(cbUT.tLength, Convert.ToChar("-")).Substring(0, cbUT.tLength) + delimSpace;
                                    }

									// The ropoco, other and state entries all set the same flag,
									// so whichever comes last in the template decides whether
									// exchanges count as multipliers; the count itself always uses
									// the exchange, not the state.
									unique_ropoco_m = cbUT.tMult;
								}

							}
						}
						else
						{
							// Without template entries cbUT is still the default struct, so its
							// width is 0 and no padding happens: home call, RST and number, then
							// worked call, RST and number, each separated by a single space.
							qso_h = qso_h + qsoInfo.ctHCall.PadRight(cbUT.tLength) + delimSpace;
							qso_x = qso_x + qsoInfo.ctXCall.PadRight(cbUT.tLength) + delimSpace;
							qso_h = qso_h + qsoInfo.ctHRst.PadRight(cbUT.tLength) + delimSpace;
							qso_x = qso_x + qsoInfo.ctXRst.PadRight(cbUT.tLength) + delimSpace;
							qso_h = qso_h + qsoInfo.ctHNum.PadRight(cbUT.tLength) + delimSpace;
							qso_x = qso_x + qsoInfo.ctXNum.PadRight(cbUT.tLength) + delimSpace;
						}

						
						// Appended to the frequency, mode, date and time prefix built earlier.
						qsoInfo.ctQSO_LINE += qso_h + qso_x;
						// Removes the last character, which is the trailing space after the final
						// field; with no written fields it is the space after the time.
						qsoInfo.ctQSO_LINE = qsoInfo.ctQSO_LINE.Substring(0, qsoInfo.ctQSO_LINE.Length - 1);

						qsoInfo.ctNewExch = "";
						qsoInfo.ctNewWWL = "";
						qsoInfo.ctNewDxcc = "";
						qsoInfo.ctDupe = "";

						// Only contacts already marked qso_ok add to the call-and-band key, so an
						// incomplete contact never makes a later one on the same band a duplicate.
						if (checkDupeCall.IndexOf("|" + qsoInfo.ctXCall + mhzonly + "|") == -1)
						{
							// A valid first contact scores one QSO and, when the worked locator
							// has more than three characters, adds its unrounded distance to
							// total_qrb; identical locators add 1.
							if (Convert.ToInt32(reader["qso_ok"]) != 0)
							{
								qsoInfo.ctDupe = "";
								qsoInfo.ctQsoPoints = 1;
								qsoCount++;
								Ccb.hCLAIM.strData = qsoCount.ToString();

								if (qsoInfo.ctXLoc.Length > 3)
								{
                                    //calculate the QRB
                                    
                                    if (qsoInfo.ctHLoc == qsoInfo.ctXLoc)
									{
										qrb = 1;
									}
									else
									{
                                        qrb = clsMUF_CALCS.CALCULATE_QRB(clsMUF_CALCS.CALCULATE_LATITUDE(qsoInfo.ctHLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(qsoInfo.ctHLoc), clsMUF_CALCS.CALCULATE_LATITUDE(qsoInfo.ctXLoc), clsMUF_CALCS.CALCULATE_LONGITUDE(qsoInfo.ctXLoc));
                                    }

									total_qrb += qrb;
								}
							}
							else
							{
								// Incomplete contacts still appear in the log, preceded by a note
								// line and with QSO: renamed to X-QSO:, but earn no points.
								qsoInfo.ctQSO_LINE = "X-INCOMPLETE: Next line is an incomplete QSO" + STRING_THINGS.GetVb_CrLf + qsoInfo.ctQSO_LINE.Replace("QSO: ", "X-QSO: ");
							}
						}
						else
						{
							qsoInfo.ctDupe = "D";

							// Without the dupe template flag a duplicate keeps its ordinary QSO
							// line; it is only left out of the counts.
							if (HomeDupeInfo == true)
								qsoInfo.ctQSO_LINE = "X-DUPE: Next line is a duplicate QSO" + STRING_THINGS.GetVb_CrLf + qsoInfo.ctQSO_LINE.Replace("QSO: ", "X-QSO: ");
						}


						// Recorded after the test above so the first valid contact with a call on
						// a band is counted and any repeat is flagged.
						if (Convert.ToInt32(reader["qso_ok"]) != 0)
						{
							checkDupeCall += qsoInfo.ctXCall + mhzonly + "|";

						}

						// A multiplier counts only for a valid non-duplicate contact whose value
						// is new on this band and whose field has tMult 1; a ctXDxcc of Q is never
						// counted.
						if ((qsoInfo.ctDupe != "D" && Convert.ToInt32(reader["qso_ok"]) != 0) && qsoInfo.ctXDxcc != "Q" && checkDupeDxcc.IndexOf("|" + qsoInfo.ctXDxcc + mhzonly + "|") == -1 && unique_dxcc_m == 1)
						{
							qsoInfo.ctNewDxcc = "N";
							unique_dxcc++;
							checkDupeDxcc += qsoInfo.ctXDxcc + mhzonly + "|";
						}

						// IOTA, CQ, ITU and exchange values follow the same rule, and empty values
						// are skipped rather than counted.
						if (qsoInfo.ctDupe != "D" && Convert.ToInt32(reader["qso_ok"]) != 0 && (qsoInfo.ctXIOTA.Length > 0 && checkDupeIota.IndexOf("|" + qsoInfo.ctXIOTA + mhzonly + "|") == -1 && unique_nasg_m == 1))
						{
							unique_iota++;
							checkDupeIota += qsoInfo.ctXIOTA + mhzonly + "|";
						}

						if (qsoInfo.ctDupe != "D" && Convert.ToInt32(reader["qso_ok"]) != 0 && (qsoInfo.ctXCq.Length > 0 && checkDupeCq.IndexOf("|" + qsoInfo.ctXCq + mhzonly + "|") == -1 && unique_cq_m == 1))
						{
							unique_cq++;
							checkDupeCq += qsoInfo.ctXCq + mhzonly + "|";
						}

						if (qsoInfo.ctDupe != "D" && Convert.ToInt32(reader["qso_ok"]) != 0 && (qsoInfo.ctXItu.Length > 0 && checkDupeItu.IndexOf("|" + qsoInfo.ctXItu + mhzonly + "|") == -1 && unique_itu_m == 1))
						{
							unique_itu++;
							checkDupeItu += qsoInfo.ctXItu + mhzonly + "|";
						}

						if (qsoInfo.ctDupe != "D" && Convert.ToInt32(reader["qso_ok"]) != 0 && (qsoInfo.ctXRoPoCo.Length > 0 && checkDupeRoPoCo.IndexOf("|" + qsoInfo.ctXRoPoCo + mhzonly + "|") == -1 && unique_ropoco_m == 1))
						{
							unique_ropoco++;
							checkDupeRoPoCo += qsoInfo.ctXRoPoCo + mhzonly + "|";
						}

						// Locators count by their first four characters, so IO91WM and IO91AA on
						// one band give one multiplier between them.
						if (qsoInfo.ctDupe != "D" && Convert.ToInt32(reader["qso_ok"]) != 0 && (qsoInfo.ctXLoc.Trim().Length > 3 && checkDupeLoc.IndexOf("|" + qsoInfo.ctXLoc.Substring(0, 4) + mhzonly + "|") == -1 && unique_loc_m == 1))
						{
							unique_loc++;
							checkDupeLoc += qsoInfo.ctXLoc.Substring(0, 4) + mhzonly + "|";
						}

						

							// Every row is kept, including duplicates and incomplete contacts, so
							// the log lists all contacts in query order.
							theCabrillo.Add(qsoInfo);

					}
				}

				reader.Close();
                reader = null;

                StringBuilder cabHead = new StringBuilder();
                StringBuilder cabQSO = new StringBuilder();

                // QSO lines are built before the header because the claimed score depends on
                // totals from the whole loop.
                for (int x = 0; x <= theCabrillo.Count - 1; x++)
                    cabQSO.AppendLine(((QSO_INFO)theCabrillo[x]).ctQSO_LINE);


                cabHead.AppendLine(Ccb.hSOF.strLookup + Ccb.hSOF.strData);
                cabHead.AppendLine(Ccb.hCALL.strLookup + Ccb.hCALL.strData);
                cabHead.AppendLine(Ccb.hLOCATION.strLookup + Ccb.hLOCATION.strData);
                cabHead.AppendLine(Ccb.hBAND.strLookup + Ccb.hBAND.strData);
                cabHead.AppendLine(Ccb.hMODE.strLookup + Ccb.hMODE.strData);
                cabHead.AppendLine(Ccb.hCAT_STN.strLookup + Ccb.hCAT_STN.strData);
                cabHead.AppendLine(Ccb.hCAT_OP.strLookup + Ccb.hCAT_OP.strData);
                cabHead.AppendLine(Ccb.hCAT_Tx.strLookup + Ccb.hCAT_Tx.strData);
                cabHead.AppendLine(Ccb.hCAT_AS.strLookup + Ccb.hCAT_AS.strData);
                cabHead.AppendLine(Ccb.hPWR.strLookup + Ccb.hPWR.strData);
                cabHead.AppendLine(Ccb.hCLUB.strLookup + Ccb.hCLUB.strData);
                cabHead.AppendLine(Ccb.hCONTEST.strLookup + Ccb.hCONTEST.strData);
                cabHead.AppendLine(Ccb.hCAT.strLookup + Ccb.hCAT.strData);


				// With QRB as a multiplier the base is the total distance, multiplied by the valid
				// QSO count when call is also a multiplier; otherwise the base is the QSO count
				// when call counts, else 1.
				if (mult_qrb == 1)
				{
					// Convert.ToInt32 rounds the total to the nearest integer, so 1234.6 becomes
					// 1235; with call also counting and 10 QSOs the base becomes 12350.
					claimed_score = Convert.ToInt32(total_qrb);

					if (unique_call_m == 1)
						claimed_score = claimed_score * qsoCount;
				}
				else
				{
					if (unique_call_m == 1)
						claimed_score = qsoCount;
					else
						claimed_score = 1;
				}

				//no count no mult
				if (unique_ropoco_m == 0)
					unique_ropoco = 0;
				// A category whose field is not a multiplier is kept out of the sum.
				if (unique_dxcc_m == 0)
					unique_dxcc = 0;
				if (unique_cq_m == 0)
					unique_cq = 0;
				if (unique_itu_m == 0)
					unique_itu = 0;
				if (unique_nasg_m == 0)
					unique_iota = 0;
				if (unique_loc_m == 0)
					unique_loc = 0;

				// The multiplier is the sum of distinct values across all counted categories, for
				// example 3 locator squares plus 2 DXCC entries gives 5.
				mult = unique_ropoco + unique_dxcc + unique_cq + unique_itu + unique_iota + unique_loc;

				//base point value used for multipler
				if (mult == 0)
					mult = 1;

				// Continuing the example, a base of 12350 times 5 claims 61750; with no rows at
				// all the base and multiplier are both 1, so the claim is 1.
				claimed_score = claimed_score * mult;

				// Overwrites the running QSO count stored during the loop with the final score.
				Ccb.hCLAIM.strData = claimed_score.ToString();

				cabHead.AppendLine(Ccb.hCLAIM.strLookup + Ccb.hCLAIM.strData);

                cabHead.AppendLine(Ccb.hOPS.strLookup + Ccb.hOPS.strData);
                cabHead.AppendLine(Ccb.hNAME.strLookup + Ccb.hNAME.strData);
                cabHead.AppendLine(Ccb.hADDR1.strLookup + Ccb.hADDR1.strData);

				// A blank second address line is left out entirely rather than written as an empty
				// ADDRESS tag.
				if (Ccb.hADDR2.strData.Length > 0)
                    cabHead.AppendLine(Ccb.hADDR2.strLookup + Ccb.hADDR2.strData);

                cabHead.AppendLine(Ccb.hADDRCI.strLookup + Ccb.hADDRCI.strData);
                cabHead.AppendLine(Ccb.hADDRPV.strLookup + Ccb.hADDRPV.strData);
                cabHead.AppendLine(Ccb.hADDRPC.strLookup + Ccb.hADDRPC.strData);
                cabHead.AppendLine(Ccb.hADDRCN.strLookup + Ccb.hADDRCN.strData);
                cabHead.AppendLine(Ccb.hEMAIL.strLookup + Ccb.hEMAIL.strData);
                // The created-by line ends the header, right before the QSO lines.
                cabHead.AppendLine(Ccb.hSOAP.strLookup + Ccb.hSOAP.strData);
                cabHead.AppendLine(Ccb.hCREA.strLookup  + Ccb.hCREA.strData);      
                // Added to the QSO builder, not the header, so END-OF-LOG comes after the last QSO
                // line.
                cabQSO.AppendLine(Ccb.hEOF.strLookup + Ccb.hEOF.strData);


                // Header first, then contacts; each part ends with the line terminator AppendLine
                // uses.
                return cabHead.ToString() + cabQSO.ToString();
            }
			catch (Exception ex) {
                // The caller gets an empty string on failure, so a blank result means the export
                // did not complete.
                clsERR.ERR_HND("EXPORT_CABRILLO(" + ex.ToString() + ")");
                return "";
            }
		
		}
	}

}
