/*
 * Imports amateur-radio QSO logs from ADIF text files into the logger database, and exports logger
 * records back to ADIF text, each job running on a background thread. On import, the file is split
 * at the <EOH> and <EOR> tags, each record is parsed into an ADI_RECORD by tag lookup, and
 * ADI_RECORD_IMPORT fills defaults, runs lookups and saves, updates or skips the QSO through
 * ADD_DATA. On export, the requested date range is clamped to the logged range and queried one day
 * at a time, and each row is turned into tagged text. Import and export share one thread field and
 * the option fields, which the starters set before Start and the thread reads. Progress and
 * results go out through publish_data events carrying the caller's handle.
 */
namespace Live_MUF
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Text;

	/// <summary>
	/// Holds the import and export options as instance fields so the public starter methods can
	/// hand them to the parameterless thread methods.
	/// </summary>
	public class ADIF
	{
		private ERROR_THINGS clsERR = new ERROR_THINGS();
		/// <summary>
		/// Shared by import and export: while the thread it holds is alive, a new ADI_IMPORT or
		/// ADI_EXPORT call returns without doing anything.
		/// </summary>
		private System.Threading.Thread thrLooper;
		private ADD_DATA clsADD_DATA = new ADD_DATA();
		private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
		private FILE_THINGS clsFILE_THINGS = new FILE_THINGS();
		/// <summary>
		/// Handle supplied by the caller and sent back unchanged with every progress and completion
		/// event.
		/// </summary>
		private IntPtr loggerpointer = new IntPtr();
		private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
		/// <summary>
		/// Number of records in the current import that matched an existing QSO; reset by
		/// ADI_IMPORT and shown as updated or ignored depending on chkDoUpdate.
		/// </summary>
		private int intDupes;
		private string filepath = "";
		private string savefilepath = "";
		private DXCC_ETC clsDXCC_ETC = new DXCC_ETC();
		/// <summary>
		/// Prefix-based country data for the record being imported; set once per record and read
		/// later in the same call for zones, first prefix and fallback locator.
		/// </summary>
		private DXCC_ETC.DXCC_INFO dxcc_info;
		private CALL_LOCS clsCALL_LOCS = new CALL_LOCS();
		/// <summary>
		/// Last three characters of the current callsign, used only for the /MM and /AM test.
		/// </summary>
		private string marimobile = "";
		/// <summary>
		/// Home locator used for distance: the record's own grid when it has six or more
		/// characters, otherwise the user's locator.
		/// </summary>
		private string strLoc;
		private bool chkRst;
		private bool chkDoUpdate;
		private bool chkLookupLoc;
		/// <summary>
		/// Id of an existing QSO matching the current record by callsign, time and frequency; 0 or
		/// less means no match.
		/// </summary>
		private int intDoUpdate;
		/// <summary>
		/// The export options from here to ad_qsl_mode are set by ADI_EXPORT and read by
		/// ADI_EXPORT_THREAD.
		/// </summary>
		private DateTime date_from;
		private DateTime date_to;
		private int min_qrb;
		private string prop_mode = "";
		private string exp_band = "";
		private bool only_valid;
		private bool chkLookupUsa;
		private bool chkMyRig;
		private bool chkDanger;
		private int ad_contest;
		/// <summary>
		/// Numeric home-call id taken from the text before the first colon of ad_strhomecall; 0
		/// disables that filter.
		/// </summary>
		private int ad_homecall;
		private bool ad_Force6Loc;
		private string ad_strhomecall = "";
		/// <summary>
		/// Contest id written on every imported QSO; starts at 1 and is replaced by each ADI_IMPORT
		/// call.
		/// </summary>
		private int ad_ctest_id = 1;
		private bool ad_export_eqsl;
		private bool ad_EqslInBox;
		private bool ad_EqslOutBox;
		private bool ad_qsl_mode;

		/// <summary>
		/// Stores the import options and starts ADI_IMPORT_THREAD in the background. When the
		/// shared thread is still running the call is silently ignored, so the options of the
		/// running job are not changed under it. Exceptions are only logged; nothing is returned to
		/// the caller.
		/// </summary>
		public void ADI_IMPORT(string file_path, IntPtr logger_pointer, bool rstnull, bool doUpdate, bool LookupLoc, bool LookupUsa, bool MyRig, bool bDanger, int ctest_id, bool EqslInBox, bool EqslOutBox)
		{
			try
			{
				// A thread already exists: start a new one only once the old import or export has
				// finished.
				if (this.thrLooper != null)
				{
					if (!this.thrLooper.IsAlive)
					{
						this.ad_ctest_id = ctest_id;
						this.filepath = file_path;
						this.loggerpointer = logger_pointer;
						this.intDupes = 0;
						this.chkDoUpdate = doUpdate;
						this.chkRst = rstnull;
						this.chkLookupLoc = LookupLoc;
						this.chkLookupUsa = LookupUsa;
						this.chkMyRig = MyRig;
						this.ad_EqslInBox = EqslInBox;
						this.ad_EqslOutBox = EqslOutBox;
						this.chkDanger = bDanger;
						// Fields above must be set before Start, because the thread reads them as
						// soon as it runs.
						this.thrLooper = new System.Threading.Thread(this.ADI_IMPORT_THREAD);
						// A background thread does not keep the process alive when the application
						// closes.
						this.thrLooper.IsBackground = true;
						this.thrLooper.Priority = APP_THINGS.GetPriority("CALC", System.Threading.ThreadPriority.Normal, true);
						this.thrLooper.Start();
					}
				}
				else
				{
					this.ad_ctest_id = ctest_id;
					this.filepath = file_path;
					this.loggerpointer = logger_pointer;
					this.intDupes = 0;
					this.chkDoUpdate = doUpdate;
					this.chkRst = rstnull;
					this.chkLookupLoc = LookupLoc;
					this.chkLookupUsa = LookupUsa;
					this.chkMyRig = MyRig;
					this.ad_EqslInBox = EqslInBox;
					this.ad_EqslOutBox = EqslOutBox;
					this.chkDanger = bDanger;
					this.thrLooper = new System.Threading.Thread(this.ADI_IMPORT_THREAD);
					this.thrLooper.IsBackground = true;
					this.thrLooper.Priority = APP_THINGS.GetPriority("CALC", System.Threading.ThreadPriority.Normal, true);
					this.thrLooper.Start();
				}
			}
			catch (Exception exception)
			{
				this.clsERR.ERR_HND("ADIF.ADI_IMPORT(" + exception.ToString() + ")");
			}
		}

		/// <summary>
		/// Reads the whole file into memory, splits it into a header and a list of record strings,
		/// then parses and imports each record in file order while publishing running counts. At
		/// the end it publishes a summary with elapsed time, rate and the header text. A missing
		/// file or any exception is logged and reported through the same completion event.
		/// </summary>
		private void ADI_IMPORT_THREAD()
		{
			try
			{
				ArrayList arrFileLines = new ArrayList();
				string strHeader = "";
				int intProcessed = 0;
				int intRecordCount = 0;
				DateTime timeStart = DateTime.UtcNow;
				DateTime timeEnd = DateTime.UtcNow;
				int intLine = 0;
				int intImported = 0;
				MemoryManagement mmemory = new MemoryManagement();
				// A missing path skips all parsing and goes to the error report at the bottom.
				if (File.Exists(this.filepath))
				{
					string[] strArrFileRead = File.ReadAllLines(this.filepath);
					string strRecord = "";
					int intPos = 0;
					double dblRate = 0.0;
					bool blnInHeader = true;
					double dblMinutes = 0.0;
					// The check matches only lines that are exactly <EOH> or <eoh>; when none
					// matches, header mode is turned off and every line is scanned for <EOR> from
					// the start.
					if (Array.Exists<string>(strArrFileRead, new Predicate<string>(this.IfEOHExists)) == false)
					{
						blnInHeader = false;
						strHeader = "NO HEADER ROW FOUND IN FILE............!";
					}
					// Lines are joined with CRLF so a record spread over several lines stays one
					// string until its <EOR>.
					intLine = 0;
					while (intLine <= strArrFileRead.GetUpperBound(0))
					{
						if (blnInHeader == true)
						{
							// Upper-casing makes the tag search case-insensitive while the
							// original text is kept for the values.
							intPos = strArrFileRead[intLine].ToUpper().IndexOf("<EOH>");
							if (intPos == -1)
							{
								strRecord = strRecord + strArrFileRead[intLine] + STRING_THINGS.GetVb_CrLf;
							}
							else
							{
								// Text before <EOH> ends the header and text after it starts the
								// first record; for "abc<EOH><MODE:2>CW", intPos is 3, the header
								// gets "abc" and the record starts with "<MODE:2>CW".
								strRecord = strRecord + strArrFileRead[intLine].Substring(0, intPos).Trim();
								strHeader = strRecord;
								strRecord = strArrFileRead[intLine].Substring(intPos + 5);
								blnInHeader = false;
							}
						}
						else
						{
							intPos = strArrFileRead[intLine].ToUpper().IndexOf("<EOR>");
							if (intPos == -1)
							{
								strRecord = strRecord + strArrFileRead[intLine] + STRING_THINGS.GetVb_CrLf;
							}
							else
							{
								// intPos + 5 keeps the five-character <EOR> tag in the stored
								// record; any text after it on the same line begins the next
								// record.
								strRecord = strRecord + strArrFileRead[intLine].Substring(0, intPos + 5);
								arrFileLines.Add(strRecord);
								strRecord = strArrFileRead[intLine].Substring(intPos + 5);
							}
						}
						intLine++;
					}
					// Text left over after the last <EOR> is discarded, so an unterminated final
					// record is not imported.
					strRecord = "";
					intRecordCount = Convert.ToInt32(arrFileLines.Count);
					if (intRecordCount > 0)
					{
						// dblRate holds the record count for now and becomes records per second
						// after timing.
						dblRate = Convert.ToDouble(arrFileLines.Count);
						// The estimate assumes two records per second: 600 records gives 600 / 2 /
						// 60 = 5.0 minutes.
						publish_data.Raise_LOGGER_ADIF_IMPORT_NUMBER(arrFileLines.Count.ToString() + " records to process." + STRING_THINGS.GetVb_CrLf + "This will take around " + Math.Round((double)((Convert.ToDouble(arrFileLines.Count) / 2.0) / 60.0), 1).ToString() + " minutes on a slow PC...", this.loggerpointer);
					}
					mmemory.FlushMemory(0);
					// Waits 2000 ms (two seconds) after the estimate before processing begins.
					System.Threading.Thread.Sleep(0x7d0);
					if (intRecordCount > 0)
					{
						intLine = 0;
						while (intLine <= (arrFileLines.Count - 1))
						{
							intProcessed++;
							// ADI_RECORD_IMPORT returns 1 for a newly saved QSO or a matched eQSL
							// update and 0 otherwise, so intImported counts only those.
							intImported += this.ADI_RECORD_IMPORT(this.ADI_RECORD_READ(arrFileLines[intLine].ToString()));
							// The same intDupes count is labelled as updated QSOs when updates are
							// enabled and as ignored dupes when they are not.
							if (this.chkDoUpdate)
							{
								publish_data.Raise_LOGGER_ADIF_IMPORT_NUMBER(intProcessed.ToString() + " records processed (of " + intRecordCount.ToString() + ")" + STRING_THINGS.GetVb_CrLf + intImported.ToString() + " QSOs imported (" + this.intDupes.ToString() + " QSOs updated)", this.loggerpointer);
							}
							else
							{
								publish_data.Raise_LOGGER_ADIF_IMPORT_NUMBER(intProcessed.ToString() + " records processed (of " + intRecordCount.ToString() + ")" + STRING_THINGS.GetVb_CrLf + intImported.ToString() + " QSOs imported (" + this.intDupes.ToString() + " Dupes ignored)", this.loggerpointer);
							}
							intLine++;
						}
						arrFileLines.Clear();
						arrFileLines = null;
					}
					timeEnd = DateTime.UtcNow;
					// The 1E-06 guards against a zero divisor; 600 records in 300 seconds gives
					// 5.0 minutes and 2.0 QSOs per second.
					dblMinutes = Math.Round(((timeEnd - timeStart).TotalSeconds + 1E-06) / 60.0, 2);
					dblRate /= (timeEnd - timeStart).TotalSeconds + 1E-06;
					if (this.chkDoUpdate == true)
					{
						publish_data.Raise_LOGGER_ADIF_IMPORT("Import started at " + timeStart.ToLongTimeString() + ", import completed at " + timeEnd.ToLongTimeString() + ". Time taken = " + dblMinutes.ToString() + " minutes. QSOs per second = " + Math.Round(dblRate, 2).ToString() + STRING_THINGS.GetVb_CrLf + "File " + this.filepath + " read and " + intProcessed.ToString() + " records processed, " + intImported.ToString() + " QSOs were imported into the Logger (" + this.intDupes.ToString() + " QSOs updated)." + STRING_THINGS.GetVb_CrLf + "Check error log in case import errors occurred." + STRING_THINGS.GetVb_CrLf + "HEADER ROW:" + STRING_THINGS.GetVb_CrLf + strHeader, this.loggerpointer);
					}
					else
					{
						publish_data.Raise_LOGGER_ADIF_IMPORT("Import started at " + timeStart.ToLongTimeString() + ", import completed at " + timeEnd.ToLongTimeString() + ". Time taken = " + dblMinutes.ToString() + " minutes. QSOs per second = " + Math.Round(dblRate, 2).ToString() + STRING_THINGS.GetVb_CrLf + "File " + this.filepath + " read and " + intProcessed.ToString() + " records processed, " + intImported.ToString() + " QSOs were imported into the Logger (" + this.intDupes.ToString() + " Dupes ignored)." + STRING_THINGS.GetVb_CrLf + "Check error log in case import errors occurred." + STRING_THINGS.GetVb_CrLf + "HEADER ROW:" + STRING_THINGS.GetVb_CrLf + strHeader, this.loggerpointer);
					}
					// A single new-QSO event is raised after the whole import rather than one per
					// record.
					if (publish_data.blnRaise == true)
					{
						publish_data.Raise_LOGGER_NEW_QSO(IntPtr.Zero);
					}
					mmemory.FlushMemory(1);
				}
				else
				{
					// The missing-file message goes both to the error log and to the caller's
					// completion event.
					this.clsERR.ERR_HND("ADIF.ADI_IMPORT(file " + this.filepath + " does not exist..)");
					publish_data.Raise_LOGGER_ADIF_IMPORT("file " + this.filepath + " does not exist..)", this.loggerpointer);
				}
			}
			catch (Exception exception)
			{
				this.clsERR.ERR_HND("ADIF.ADI_IMPORT_THREAD(" + exception.ToString() + ")");
				publish_data.Raise_LOGGER_ADIF_IMPORT(exception.ToString(), this.loggerpointer);
			}
		}

		/// <summary>
		/// Imports one parsed record and returns 1 when a QSO was added or an eQSL match was
		/// updated, else 0. In eQSL inbox or outbox mode it only updates QSL-extra data on an
		/// existing QSO found by callsign, time and band range. Otherwise it resolves the operator
		/// and home station, creates a home record if needed, fills a log_settings record from file
		/// values, lookups and defaults, checks for a duplicate, then inserts or updates it and
		/// merges the file's QSL fields. Failures inside the record build are logged and return 0.
		/// </summary>
		private int ADI_RECORD_IMPORT(ADI_RECORD ADI)
		{
			int intReturn;
			try
			{
				cls_mirenex.log_settings saveRecord = null;
				// Local copy, because it is narrowed per record below by the country prefix
				// without changing the import-wide option.
				bool chkLookupUsa = this.chkLookupUsa;
				bool rXTEP = false;
				bool blnSkipQsoNo = false;
				double qrb = 0.0;
				cls_LogLookups logLookups = new cls_LogLookups();
				Filters_And_Prop filters_And_Prop = new Filters_And_Prop();
				// Only chkMissingHfLocs from these filters is used, when the propagation mode is
				// derived.
				DXC_FILTER_OPTIONS.DXC_PROP_FILTERS prop_filters = DXC_FILTER_OPTIONS.GetDXC_PROP_FILTERS("DXC", DXC_FILTER_OPTIONS.mDXpf1, true);
				clsLiveMufCalcs liveMuf_Calcs = new clsLiveMufCalcs();
				// Starts at 1; the eQSL path drops it to 0 and sets it back only when a matching
				// QSO is updated.
				int intResult = 1;
				double dblLatHome = 0.0;
				double dblLonHome = 0.0;
				double dblLatDx = 0.0;
				double dblLonDx = 0.0;
				DateTime timeStart = DateTime.UtcNow;
				DateTime timeFinish = DateTime.UtcNow;
				// Fields of the record not assigned below keep these constructor values.
				cls_mirenex.log_settings record = new cls_mirenex.log_settings(0, timeStart, timeFinish.AddMinutes(1.0), "", "", "", "Q", "NO DXCC", "NONE", "NONE", 1, "", 0, "", 0, 144.3, 14, "TR", "J3E", 0, 1, 400, "", 0, 0, 0, 0, 0, 0, 1, "", 1, 1, "", "", 0, "", 0.0, "NONE", "NONE", "NONE", "NONE", "NONE", "NONE", "NONE", "NONE", "NONE", "NONE", 0, 0, 122, false, false, false, false, false, false, false, false, false, false, false, false, false, "", false, true, true, true, true, false, false, false, Color.White, Color.Black, false, false, false, false, "FT847", 1500, 1, 57600, 1.0, false, false, false, false, false, "", false, false, false, "", false, true);
				// These six values are passed through REPLACE_BAD_ZERO before any of them is
				// compared or looked up.
				ADI.sOPERATOR.strData = clsSTRING_THINGS.REPLACE_BAD_ZERO(ADI.sOPERATOR.strData);
				ADI.sGRIDSQUARE.strData = clsSTRING_THINGS.REPLACE_BAD_ZERO(ADI.sGRIDSQUARE.strData);
				ADI.sCALL.strData = clsSTRING_THINGS.REPLACE_BAD_ZERO(ADI.sCALL.strData);
				ADI.sOWN_GRIDSQ.strData = clsSTRING_THINGS.REPLACE_BAD_ZERO(ADI.sOWN_GRIDSQ.strData);
				ADI.sFREQ.strData = clsSTRING_THINGS.REPLACE_BAD_ZERO(ADI.sFREQ.strData);
				ADI.sBAND.strData = clsSTRING_THINGS.REPLACE_BAD_ZERO(ADI.sBAND.strData);
				// eQSL inbox or outbox files never add QSOs; they only mark existing ones as
				// confirmed or sent.
				if ((this.ad_EqslInBox == true) || (this.ad_EqslOutBox == true))
				{
					intResult = 0;
					// A four-digit HHMM time becomes HHMMSS, so "1234" becomes "123400".
					if (ADI.sTIME_ON.strData.Length == 4)
					{
						ADI.sTIME_ON.strData = ADI.sTIME_ON.strData + "00";
					}
					// The eight-digit date and six-digit time are joined and converted to a
					// date-time string with "-", " " and ":" separators.
					ADI.sTIME_ON.strData = clsADO_SQL_STRING.CONVERT_WEB_SQL_FRIENDLY_DATE(ADI.sQSO_DATE.strData + ADI.sTIME_ON.strData, false, "-", " ", ":");
					// Band-wide minimum and maximum frequency, used as the window for the first
					// match attempt.
					double[] dblFreqRange = logLookups.LOOKUP_MIN_MAX_FREQ_BY_BAND(ADI.sBAND.strData);
					// Needs a callsign of at least two characters and a parsable time; otherwise
					// no lookup happens and the record is logged as not found.
					if ((ADI.sCALL.strData.Length > 1) && STRING_THINGS.IS_DATE(ADI.sTIME_ON.strData))
					{
						// A first search uses tolerance argument 5 inside the band range; when it
						// finds nothing (id 0 or less), a second search uses 62 over 0 to 1000000.
						int intQsoId = logLookups.LOOKUP_QSO_ID(ADI.sCALL.strData, Convert.ToDateTime(ADI.sTIME_ON.strData), 5, dblFreqRange[0], dblFreqRange[1]);
						if (intQsoId <= 0)
						{
							intQsoId = logLookups.LOOKUP_QSO_ID(ADI.sCALL.strData, Convert.ToDateTime(ADI.sTIME_ON.strData), 62, 0.0, 1000000.0);
						}
						if (intQsoId > 0)
						{
							// Existing extras are loaded first so that every value not changed
							// here is written back as it was.
							cls_LogLookups.QSL_EXTRA extra = logLookups.LOOKUP_QSL_EXTRA(intQsoId);
							extra.QSO_ID = intQsoId;
							// Inbox marks received; outbox marks sent. An existing valid date is
							// kept and only a missing or invalid one is set to the current UTC
							// time.
							if (this.ad_EqslInBox == true)
							{
								extra.sQSL_RCVD_VIA = "E";
								if (STRING_THINGS.IS_DATE(extra.sEQSL_QSLRDATE) == false)
								{
									extra.sEQSL_QSLRDATE = this.clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
								}
								extra.sEQSL_QSL_RCVD = "Y";
							}
							else
							{
								extra.sQSL_SENT_VIA = "E";
								if (STRING_THINGS.IS_DATE(extra.sEQSL_QSLSDATE) == false)
								{
									extra.sEQSL_QSLSDATE = this.clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true);
								}
								extra.sEQSL_QSL_SENT = "Y";
								// An empty QSLMSG in the file leaves the stored message untouched.
								if (ADI.sQSLMSG.strData.Length > 0)
								{
									extra.sQSLMSG = ADI.sQSLMSG.strData;
								}
							}
							new ADD_DATA().UPDATE_QSL_EXTRA(extra.QSO_ID, extra.sEQSL_QSLRDATE, extra.sEQSL_QSLSDATE, extra.sLOTW_QSLRDATE, extra.sLOTW_QSLSDATE, extra.sEQSL_QSL_RCVD, extra.sEQSL_QSL_SENT, extra.sLOTW_QSL_RCVD, extra.sLOTW_QSL_SENT, extra.sQSLRDATE, extra.sQSLSDATE, extra.sQSL_RCVD_VIA, extra.sQSL_SENT_VIA, extra.sQSLMSG, extra.sCREDIT_SUBMITTED, extra.sCREDIT_GRANTED);
							intResult = 1;
						}
					}
					// No match: the callsign, time and frequency window are logged so the user can
					// trace the record.
					if (intResult == 0)
					{
						if (this.ad_EqslInBox == true)
						{
							this.clsERR.ERR_HND("ADIF.ADI_IMPORT(eQSL inbox: " + ADI.sCALL.strData + " does not exist for date " + ADI.sTIME_ON.strData + " between freqs " + dblFreqRange[0].ToString() + " and " + dblFreqRange[1].ToString() + ")");
						}
						else
						{
							this.clsERR.ERR_HND("ADIF.ADI_IMPORT(eQSL outbox: " + ADI.sCALL.strData + " does not exist for date " + ADI.sTIME_ON.strData + " between freqs " + dblFreqRange[0].ToString() + " and " + dblFreqRange[1].ToString() + ")");
						}
					}
				}
				else
				{
					// Operator fallback order: OPERATOR, then STATION_CALLSIGN, then
					// OWNER_CALLSIGN, then the user's own callsign.
					if (((ADI.sOPERATOR.strData.Length == 0) && (ADI.sSTATION_CALLSIGN.strData.Length > 0)))
					{
						ADI.sOPERATOR.strData = ADI.sSTATION_CALLSIGN.strData;
					}
					if (((ADI.sOPERATOR.strData.Length == 0) && (ADI.sSTATION_CALLSIGN.strData.Length == 0)) && (ADI.sOWNER_CALLSIGN.strData.Length > 0))
					{
						ADI.sOPERATOR.strData = ADI.sOWNER_CALLSIGN.strData;
					}
					// OWN_GRIDSQ takes MY_GRIDSQUARE when it is empty.
					if (((ADI.sOWN_GRIDSQ.strData.Length == 0) && (ADI.sMY_GRIDSQUARE.strData.Length > 0)))
					{
						ADI.sOWN_GRIDSQ.strData = ADI.sMY_GRIDSQUARE.strData;
					}
					if (ADI.sOPERATOR.strData.Length == 0)
					{
						ADI.sOPERATOR.strData = USER_THINGS.GetUserDetail.strCallsign;
					}
					// CHECK_LOCATOR_SYNTAX returns empty for an invalid grid; in that case the
					// user's own locator is used for the user's own callsign.
					if (((ADI.sOPERATOR.strData == USER_THINGS.GetUserDetail.strCallsign) && string.IsNullOrEmpty(liveMuf_Calcs.CHECK_LOCATOR_SYNTAX(ADI.sOWN_GRIDSQ.strData))))
					{
						ADI.sOWN_GRIDSQ.strData = USER_THINGS.GetUserDetail.strLocator;
					}
					// A return of 0 means no home record exists for this operator and locator, so
					// one is created before the QSO is linked to it.
					if (logLookups.LOOKUP_HOME_RECORD(ADI.sOPERATOR.strData, ADI.sOWN_GRIDSQ.strData) == 0)
					{
						// Locator fallback for the new home record: the operator's looked-up
						// locator, then the user's locator.
						if (string.IsNullOrEmpty(liveMuf_Calcs.CHECK_LOCATOR_SYNTAX(ADI.sOWN_GRIDSQ.strData)))
						{
							ADI.sOWN_GRIDSQ.strData = logLookups.LOOKUP_LOCATOR_LM_RETURN(ADI.sOPERATOR.strData);
						}
						if (string.IsNullOrEmpty(liveMuf_Calcs.CHECK_LOCATOR_SYNTAX(ADI.sOWN_GRIDSQ.strData)))
						{
							ADI.sOWN_GRIDSQ.strData = USER_THINGS.GetUserDetail.strLocator;
						}
						if (ADI.sMY_IOTA.strData.Length == 0)
						{
							ADI.sMY_IOTA.strData = "NONE";
						}
						ADD_DATA clsADD_DATA = this.clsADD_DATA;
						string strContest_Extra = "";
						string strCallsignHome = ADI.sOPERATOR.strData;
						string mstrLocator_Home = ADI.sOWN_GRIDSQ.strData;
						string mstrCountry_Home = ADI.sMY_NAME.strData;
						string strHome_Location = "";
						string strLatLong_Home = "";
						string strExtra1 = "";
						string strExtra2 = "";
						string strExtra3 = "";
						string strExtra4 = "";
						string strExtra5 = "";
						string strIOTA_Home = ADI.sMY_IOTA.strData;
						string strSota_Home = "";
						// New home records get the fixed key "1:NONE" and a DXCC id found from the
						// operator callsign.
						string strHomeKey = "1:NONE";
						clsADD_DATA.UPDATE_HOME(strContest_Extra, strCallsignHome, mstrLocator_Home, mstrCountry_Home, strHome_Location, strLatLong_Home, strExtra1, strExtra2, strExtra3, strExtra4, strExtra5, strIOTA_Home, strSota_Home, strHomeKey, logLookups.FIND_DXCC_ID(ADI.sOPERATOR.strData).ToString(), "", "0", "");
					}
					// Looked up again so a home record just created is picked up; 0 still falls
					// back to id 1.
					record.HomeCall_ID = logLookups.LOOKUP_HOME_RECORD(ADI.sOPERATOR.strData, ADI.sOWN_GRIDSQ.strData);
					if (record.HomeCall_ID == 0)
					{
						record.HomeCall_ID = 1;
					}
					// A four-character grid square is too coarse for the distance calculation, so
					// the user's locator replaces it.
					if (ADI.sOWN_GRIDSQ.strData.Length < 6)
					{
						this.strLoc = USER_THINGS.GetUserDetail.strLocator;
					}
					else
					{
						this.strLoc = ADI.sOWN_GRIDSQ.strData;
					}
					record.callsign_id = 0;
					// Any exception from here to the end of the record build logs the error and
					// returns 0, so the record is skipped and not saved.
					try
					{
						if (ADI.sTIME_ON.strData.Length == 4)
						{
							ADI.sTIME_ON.strData = ADI.sTIME_ON.strData + "00";
						}
						// TIME_OFF is padded like TIME_ON; any other value shorter than six
						// characters, including empty, copies the already padded TIME_ON.
						if (ADI.sTIME_OFF.strData.Length == 4)
						{
							ADI.sTIME_OFF.strData = ADI.sTIME_OFF.strData + "00";
						}
						else if (ADI.sTIME_OFF.strData.Length < 6)
						{
							ADI.sTIME_OFF.strData = ADI.sTIME_ON.strData;
						}
						// QSO_DATE_OFF must be eight numeric characters; anything else is replaced
						// by QSO_DATE.
						if (((ADI.sQSO_DATE_OFF.strData.Trim().Length != 8) | !NUMBER_THINGS.IS_NUMBER(ADI.sQSO_DATE_OFF.strData.Trim())))
						{
							ADI.sQSO_DATE_OFF.strData = ADI.sQSO_DATE.strData;
						}
						// Without a start time the record is rejected before anything is saved.
						if ((ADI.sTIME_ON.strData.Length == 0))
						{
							this.clsERR.ERR_HND("ADIF.ADI_RECORD_IMPORT(File: " + this.filepath + " - Date / time doesn't exist for Callsign " + ADI.sCALL.strData.ToUpper() + "....)");
							return 0;
						}
						else
						{
							ADI.sTIME_ON.strData = clsADO_SQL_STRING.CONVERT_WEB_SQL_FRIENDLY_DATE(ADI.sQSO_DATE.strData + ADI.sTIME_ON.strData, false, "-", " ", ":");
							ADI.sTIME_OFF.strData = clsADO_SQL_STRING.CONVERT_WEB_SQL_FRIENDLY_DATE(ADI.sQSO_DATE_OFF.strData + ADI.sTIME_OFF.strData, false, "-", " ", ":");
							// Convert.ToDateTime throws on text it cannot parse, which sends the
							// record to the catch below.
							record.start_date = Convert.ToDateTime(ADI.sTIME_ON.strData);
							if (STRING_THINGS.IS_DATE(ADI.sTIME_OFF.strData))
							{
								// The finish must be later than the start; otherwise it is start
								// plus 30 seconds, so a QSO on and off at 12:34:00 gets a finish
								// of 12:34:30.
								if (Convert.ToDateTime(ADI.sTIME_OFF.strData) > Convert.ToDateTime(ADI.sTIME_ON.strData))
								{
									record.finish_date = Convert.ToDateTime(ADI.sTIME_OFF.strData);
								}
								else
								{
									record.finish_date = Convert.ToDateTime(ADI.sTIME_ON.strData).AddSeconds(30.0);
								}

							}
							else
							{
								record.finish_date = Convert.ToDateTime(ADI.sTIME_ON.strData).AddSeconds(30.0);
							}
							// Callsign is upper-cased and stripped of quotes before validation; a
							// result shorter than two characters rejects the record.
							record.callsign = clsCALL_LOCS.VALIDATE_CALLSIGN(clsSTRING_THINGS.REMOVE_QUOTES(ADI.sCALL.strData.ToUpper()), false, 5, false);
							if (record.callsign.Length < 2)
							{
								this.clsERR.ERR_HND("ADIF.ADI_RECORD_IMPORT(File: " + this.filepath + " - Callsign " + record.callsign + " too small to add to Db....)");
								return 0;
							}
							else
							{
								// Locator choice: the checked grid; a looked-up locator when the
								// grid is empty and lookup is on; when the file gives only four
								// characters and lookup is on, the lookup is preferred, falling
								// back to the four-character grid.
								record.locator = liveMuf_Calcs.CHECK_LOCATOR_SYNTAX(ADI.sGRIDSQUARE.strData);
								if ((record.locator.Length == 0) && (this.chkLookupLoc == true))
								{
									record.locator = clsCALL_LOCS.Find_Locator(record.callsign);
								}
								else if ((ADI.sGRIDSQUARE.strData.Trim().Length == 4) && (this.chkLookupLoc == true))
								{
									record.locator = clsCALL_LOCS.Find_Locator(record.callsign);
									if (record.locator == "")
									{
										record.locator = liveMuf_Calcs.CHECK_LOCATOR_SYNTAX(ADI.sGRIDSQUARE.strData);
									}
								}
								// For database type "m" the name goes through UTF-8 bytes decoded
								// as ASCII, which turns each non-ASCII byte into "?", so "é" (two
								// bytes) becomes "??".
								if (ADO_BASE.GetCon.strDatabaseType == "m")
								{
									record.op_name = Encoding.ASCII.GetString(Encoding.UTF8.GetBytes(clsSTRING_THINGS.REMOVE_QUOTES(ADI.sNAME.strData.ToString()))).Trim();
								}
								else
								{
									record.op_name = clsSTRING_THINGS.REMOVE_QUOTES(ADI.sNAME.strData.ToString()).Trim();
								}
								// A missing name is looked up by callsign; names are then capped
								// at 45 characters.
								if ((record.op_name.Length == 0))
								{
									record.op_name = logLookups.LOOKUP_DXS_OPNAME(record.callsign);
								}
								if ((record.op_name.Length > 0x2d))
								{
									record.op_name = record.op_name.Substring(0, 0x2d);
								}
								// Found from the raw callsign in the file and kept in the field
								// for the zone, prefix and locator fallbacks below.
								this.dxcc_info = this.clsDXCC_ETC.FIND_DXCC(ADI.sCALL.strData);
								// A DXCC number in the file takes priority; Convert.ToInt32 throws
								// on non-integer text, which skips the record.
								if (ADI.sDXCC.strData.Length > 0)
								{
									record.dxcc_id = logLookups.LOOKUP_DXCC_BY_ARRL_NUMBER(Convert.ToInt32(ADI.sDXCC.strData));
									string[] strDxccName = logLookups.LOOKUP_DXCC_NAME_PRIMARY(record.dxcc_id);
									record.dxcc_name = this.clsADO_SQL_STRING.PAD_QUOTES(strDxccName[0]);
									record.dxcc_ref = strDxccName[1];
								}
								else
								{
									record.dxcc_ref = this.dxcc_info.FirstPrefix;
									record.dxcc_name = this.clsADO_SQL_STRING.PAD_QUOTES(this.dxcc_info.CountryName);
								}
								// An id of 1 or less gets a second try using the entity number
								// from the prefix lookup, when that is numeric.
								if (((record.dxcc_id <= 1) && NUMBER_THINGS.IS_NUMBER(this.dxcc_info.strDXCC_entity)))
								{
									record.dxcc_id = logLookups.LOOKUP_DXCC_BY_ARRL_NUMBER(Convert.ToInt32(this.dxcc_info.strDXCC_entity));
								}
								// Still unknown gives the placeholder id 1 with "Q" name and ref;
								// known entities are also reset to it for maritime or aeronautical
								// mobile calls ending in /MM or /AM.
								if (((record.dxcc_id <= 1)))
								{
									record.dxcc_id = 1;
									record.dxcc_ref = "Q";
									record.dxcc_name = "Q";
								}
								else if (((record.callsign.Length > 3)))
								{
									this.marimobile = record.callsign.ToUpper().Substring(record.callsign.Length - 3, 3);
									if (((this.marimobile == "/MM") | (this.marimobile == "/AM")))
									{
										record.dxcc_id = 1;
										record.dxcc_ref = "Q";
										record.dxcc_name = "Q";
									}
								}
								cls_LogLookups.CALL_DETAIL details = new cls_LogLookups.CALL_DETAIL();
								details.callsign = "";
								// The callbook lookup runs only when the option is on and the
								// first prefix is "K" or "KH6".
								if ((chkLookupUsa == true) && ((dxcc_info.FirstPrefix == "K") | (dxcc_info.FirstPrefix == "KH6")))
								{
									chkLookupUsa = true;
								}
								else
								{
									chkLookupUsa = false;
								}
								if (chkLookupUsa == true)
								{
									// Callbook data fills gaps only: a six-character locator when
									// the grid is empty, a name when none was found, and a county
									// when none was given and its id is longer than one character.
									details = logLookups.LOOKUP_US_CALLBOOK_DIRECT_LOCAL(ADI.sCALL.strData);
									if ((ADI.sGRIDSQUARE.strData.Length == 0) && (details.loc.Length == 6))
									{
										ADI.sGRIDSQUARE.strData = liveMuf_Calcs.CHECK_LOCATOR_SYNTAX(details.loc);
										record.locator = ADI.sGRIDSQUARE.strData;
									}
									if (((record.op_name.Length == 0) && (details.opname.Length > 0)))
									{
										ADI.sNAME.strData = details.opname;
										if ((ADO_BASE.GetCon.strDatabaseType == "m"))
										{
											record.op_name = Encoding.ASCII.GetString(Encoding.UTF8.GetBytes(clsSTRING_THINGS.REMOVE_QUOTES(ADI.sNAME.strData.ToString()))).Trim();
										}
										else
										{
											record.op_name = clsSTRING_THINGS.REMOVE_QUOTES(ADI.sNAME.strData.ToString()).Trim();
										}
									}
									if (((ADI.sCNTY.strData.Length == 0) && (details.county_id.Length > 1)))
									{
										ADI.sCNTY.strData = details.county_id;
									}
								}
								// IOTA order: the file value, then an IOTA tied to the DXCC id,
								// then one looked up by callsign, then "NONE".
								if (ADI.sIOTA.strData.Length > 0)
								{
									record.iota_id = ADI.sIOTA.strData;
								}
								else
								{
									string strIota = logLookups.LOOKUP_IOTA_ONLY_DXCC(record.dxcc_id);
									if (strIota.Length > 0)
									{
										record.iota_id = strIota;
									}
									else
									{
										record.iota_id = logLookups.LOOKUP_DXS_IOTA(record.callsign);
										if ((record.iota_id.Length == 0))
										{
											record.iota_id = "NONE";
										}
									}
								}
								// County order: CNTY, then US_COUNTYS, then "NONE"; a value that
								// becomes empty after quote removal is also set to "NONE".
								if ((ADI.sCNTY.strData.Length > 0))
								{
									record.county_id = clsSTRING_THINGS.REMOVE_QUOTES(ADI.sCNTY.strData);
								}
								else if ((ADI.sUS_COUNTYS.strData.Length > 0))
								{
									record.county_id = clsSTRING_THINGS.REMOVE_QUOTES(ADI.sUS_COUNTYS.strData);
								}
								else
								{
									record.county_id = "NONE";
								}
								if (record.county_id.Length == 0)
								{
									record.county_id = "NONE";
								}
								// State id 1 is the default; results below 1 are raised to it, and
								// a callbook state above 1 replaces it.
								if ((ADI.sSTATE.strData.Length > 0))
								{
									record.state_id = logLookups.LOOKUP_STATE(ADI.sSTATE.strData);
								}
								else
								{
									record.state_id = 1;
								}
								if ((record.state_id < 1))
								{
									record.state_id = 1;
								}
								if ((record.state_id == 1))
								{
									if (((chkLookupUsa == true) && (details.state_id > 1)))
									{
										record.state_id = details.state_id;
									}
								}
								// Each of the five award slots needs both a type and an id from
								// the file; otherwise the slot is "NONE" and free for the award
								// fields below.
								if ((ADI.sAPP_LIVEMUF_AWARD_TYPE1.strData.Length > 0) & (ADI.sAPP_LIVEMUF_AWARD_ID1.strData.Length > 0))
								{
									record.award_type1 = ADI.sAPP_LIVEMUF_AWARD_TYPE1.strData.Trim();
									record.award_id1 = ADI.sAPP_LIVEMUF_AWARD_ID1.strData.Trim();
								}
								else
								{
									record.award_type1 = "NONE";
									record.award_id1 = "NONE";
								}
								if ((ADI.sAPP_LIVEMUF_AWARD_TYPE2.strData.Length > 0) & (ADI.sAPP_LIVEMUF_AWARD_ID2.strData.Length > 0))
								{
									record.award_type2 = ADI.sAPP_LIVEMUF_AWARD_TYPE2.strData.Trim();
									record.award_id2 = ADI.sAPP_LIVEMUF_AWARD_ID2.strData.Trim();
								}
								else
								{
									record.award_type2 = "NONE";
									record.award_id2 = "NONE";
								}
								if ((ADI.sAPP_LIVEMUF_AWARD_TYPE3.strData.Length > 0) & (ADI.sAPP_LIVEMUF_AWARD_ID3.strData.Length > 0))
								{
									record.award_type3 = ADI.sAPP_LIVEMUF_AWARD_TYPE3.strData.Trim();
									record.award_id3 = ADI.sAPP_LIVEMUF_AWARD_ID3.strData.Trim();
								}
								else
								{
									record.award_type3 = "NONE";
									record.award_id3 = "NONE";
								}
								if ((ADI.sAPP_LIVEMUF_AWARD_TYPE4.strData.Length > 0) & (ADI.sAPP_LIVEMUF_AWARD_ID4.strData.Length > 0))
								{
									record.award_type4 = ADI.sAPP_LIVEMUF_AWARD_TYPE4.strData.Trim();
									record.award_id4 = ADI.sAPP_LIVEMUF_AWARD_ID4.strData.Trim();
								}
								else
								{
									record.award_type4 = "NONE";
									record.award_id4 = "NONE";
								}
								if ((ADI.sAPP_LIVEMUF_AWARD_TYPE5.strData.Length > 0) & (ADI.sAPP_LIVEMUF_AWARD_ID5.strData.Length > 0))
								{
									record.award_type5 = ADI.sAPP_LIVEMUF_AWARD_TYPE5.strData.Trim();
									record.award_id5 = ADI.sAPP_LIVEMUF_AWARD_ID5.strData.Trim();
								}
								else
								{
									record.award_type5 = "NONE";
									record.award_id5 = "NONE";
								}
								// DDFM, DOK, WAIP, WEIC, SOTA-VHF and SOTA values each fill the
								// first slot whose type is still "NONE", in that order; with slots
								// 1 and 2 taken a DDFM value lands in slot 3, and a value finding
								// all five slots taken is dropped.
								if (((ADI.sDDFM.strData.Replace("DDFM", "").Trim().Length > 0)))
								{
									if ((record.award_type1 == "NONE"))
									{
										record.award_type1 = "DDFM";
										record.award_id1 = ADI.sDDFM.strData.Replace("DDFM", "").Trim();
									}
									else if ((record.award_type2 == "NONE"))
									{
										record.award_type2 = "DDFM";
										record.award_id2 = ADI.sDDFM.strData.Replace("DDFM", "").Trim();
									}
									else if ((record.award_type3 == "NONE"))
									{
										record.award_type3 = "DDFM";
										record.award_id3 = ADI.sDDFM.strData.Replace("DDFM", "").Trim();
									}
									else if ((record.award_type4 == "NONE"))
									{
										record.award_type4 = "DDFM";
										record.award_id4 = ADI.sDDFM.strData.Replace("DDFM", "").Trim();
									}
									else if ((record.award_type5 == "NONE"))
									{
										record.award_type5 = "DDFM";
										record.award_id5 = ADI.sDDFM.strData.Replace("DDFM", "").Trim();
									}
								}
								// DOK value takes the next free award slot.
								if ((ADI.sDOK_VHF.strData.Length > 0))
								{
									if (record.award_type1 == "NONE")
									{
										record.award_type1 = "DOK";
										record.award_id1 = ADI.sDOK_VHF.strData.Trim();
									}
									else if (record.award_type2 == "NONE")
									{
										record.award_type2 = "DOK";
										record.award_id2 = ADI.sDOK_VHF.strData.Trim();
									}
									else if (record.award_type3 == "NONE")
									{
										record.award_type3 = "DOK";
										record.award_id3 = ADI.sDOK_VHF.strData.Trim();
									}
									else if (record.award_type4 == "NONE")
									{
										record.award_type4 = "DOK";
										record.award_id4 = ADI.sDOK_VHF.strData.Trim();
									}
									else if (record.award_type5 == "NONE")
									{
										record.award_type5 = "DOK";
										record.award_id5 = ADI.sDOK_VHF.strData.Trim();
									}
								}
								// WAIP value takes the next free award slot.
								if ((ADI.sWAIP.strData.Length > 0))
								{
									if (record.award_type1 == "NONE")
									{
										record.award_type1 = "WAIP";
										record.award_id1 = ADI.sWAIP.strData.Trim();
									}
									else if (record.award_type2 == "NONE")
									{
										record.award_type2 = "WAIP";
										record.award_id2 = ADI.sWAIP.strData.Trim();
									}
									else if (record.award_type3 == "NONE")
									{
										record.award_type3 = "WAIP";
										record.award_id3 = ADI.sWAIP.strData.Trim();
									}
									else if (record.award_type4 == "NONE")
									{
										record.award_type4 = "WAIP";
										record.award_id4 = ADI.sWAIP.strData.Trim();
									}
									else if (record.award_type5 == "NONE")
									{
										record.award_type5 = "WAIP";
										record.award_id5 = ADI.sWAIP.strData.Trim();
									}
								}
								// WEIC value takes the next free award slot.
								if ((ADI.sWEIC.strData.Length > 0))
								{
									if (record.award_type1 == "NONE")
									{
										record.award_type1 = "WEIC";
										record.award_id1 = ADI.sWEIC.strData.Trim();
									}
									else if (record.award_type2 == "NONE")
									{
										record.award_type2 = "WEIC";
										record.award_id2 = ADI.sWEIC.strData.Trim();
									}
									else if (record.award_type3 == "NONE")
									{
										record.award_type3 = "WEIC";
										record.award_id3 = ADI.sWEIC.strData.Trim();
									}
									else if (record.award_type4 == "NONE")
									{
										record.award_type4 = "WEIC";
										record.award_id4 = ADI.sWEIC.strData.Trim();
									}
									else if (record.award_type5 == "NONE")
									{
										record.award_type5 = "WEIC";
										record.award_id5 = ADI.sWEIC.strData.Trim();
									}
								}
								// SOTA-VHF value is stored with award type "SOTA".
								if ((ADI.sSOTA_VHF.strData.Length > 0))
								{
									if (record.award_type1 == "NONE")
									{
										record.award_type1 = "SOTA";
										record.award_id1 = ADI.sSOTA_VHF.strData.Trim();
									}
									else if (record.award_type2 == "NONE")
									{
										record.award_type2 = "SOTA";
										record.award_id2 = ADI.sSOTA_VHF.strData.Trim();
									}
									else if (record.award_type3 == "NONE")
									{
										record.award_type3 = "SOTA";
										record.award_id3 = ADI.sSOTA_VHF.strData.Trim();
									}
									else if (record.award_type4 == "NONE")
									{
										record.award_type4 = "SOTA";
										record.award_id4 = ADI.sSOTA_VHF.strData.Trim();
									}
									else if (record.award_type5 == "NONE")
									{
										record.award_type5 = "SOTA";
										record.award_id5 = ADI.sSOTA_VHF.strData.Trim();
									}
								}
								// A SOTA value after a SOTA-VHF value takes a further slot.
								if ((ADI.sSOTA.strData.Length > 0))
								{
									if (record.award_type1 == "NONE")
									{
										record.award_type1 = "SOTA";
										record.award_id1 = ADI.sSOTA.strData.Trim();
									}
									else if (record.award_type2 == "NONE")
									{
										record.award_type2 = "SOTA";
										record.award_id2 = ADI.sSOTA.strData.Trim();
									}
									else if (record.award_type3 == "NONE")
									{
										record.award_type3 = "SOTA";
										record.award_id3 = ADI.sSOTA.strData.Trim();
									}
									else if (record.award_type4 == "NONE")
									{
										record.award_type4 = "SOTA";
										record.award_id4 = ADI.sSOTA.strData.Trim();
									}
									else if (record.award_type5 == "NONE")
									{
										record.award_type5 = "SOTA";
										record.award_id5 = ADI.sSOTA.strData.Trim();
									}
								}
								// Serial numbers must be numeric text; anything else becomes 0.
								record.rst_in = clsSTRING_THINGS.REMOVE_QUOTES(ADI.sRST_RCVD.strData.Trim());
								if (NUMBER_THINGS.IS_NUMBER(ADI.sSRX.strData.Trim()))
								{
									record.nr_in = Convert.ToInt32(ADI.sSRX.strData.Trim());
								}
								else
								{
									record.nr_in = 0;
								}
								record.rst_out = clsSTRING_THINGS.REMOVE_QUOTES(ADI.sRST_SENT.strData.Trim());
								if (NUMBER_THINGS.IS_NUMBER(ADI.sSTX.strData.Trim()))
								{
									record.nr_out = Convert.ToInt32(ADI.sSTX.strData.Trim());
								}
								else
								{
									record.nr_out = 0;
								}
								record.freq = NUMBER_THINGS.STR_TO_NUM(ADI.sFREQ.strData);
								if ((ADI.sAPP_LIVEMUF_WAB.strData.Length > 0))
								{
									record.wab = ADI.sAPP_LIVEMUF_WAB.strData;
								}
								else
								{
									record.wab = "";
								}
								// contest_extra is changed only when the file has a value;
								// otherwise the constructor default stays.
								if ((ADI.sAPP_LIVEMUF_CTEST_EXTRA.strData.Length > 0))
								{
									record.contest_extra = ADI.sAPP_LIVEMUF_CTEST_EXTRA.strData;
								}
								// SUBMODE wins over MODE; the text is padded, cut to 10 characters
								// and trimmed, so "OLIVIA 8/250" becomes "OLIVIA 8/2".
								if ((ADI.sSUBMODE.strData.Length == 0))
								{
									record.mode2 = (clsSTRING_THINGS.REMOVE_QUOTES(ADI.sMODE.strData) + "          ").Substring(0, 10).Trim();
								}
								else
								{
									record.mode2 = (clsSTRING_THINGS.REMOVE_QUOTES(ADI.sSUBMODE.strData) + "          ").Substring(0, 10).Trim();
								}
								// Exact, case-sensitive match on MODE: CW maps to A1A, AM to A3E,
								// FM and PKT to F3E, and everything else to J3E.
								if ((ADI.sMODE.strData == "CW"))
								{
									record.mode_id = "A1A";
								}
								else if ((ADI.sMODE.strData == "AM"))
								{
									record.mode_id = "A3E";
								}
								else if ((ADI.sMODE.strData == "FM"))
								{
									record.mode_id = "F3E";
								}
								else if ((ADI.sMODE.strData == "PKT"))
								{
									record.mode_id = "F3E";
								}
								else
								{
									record.mode_id = "J3E";
								}
								record.band_id = logLookups.LOOKUP_BAND_ID(record.freq);
								record.qsl_req = 0;
								record.qsl_rx = 0;
								record.qsl_tx = 0;
								// QSL received or sent flags use -1 for "Y" and stay 0 for
								// anything else.
								if ((ADI.sQSL_RCVD.strData.Trim() == "Y"))
								{
									record.qsl_rx = -1;
								}
								if ((ADI.sQSL_SENT.strData.Trim() == "Y"))
								{
									record.qsl_tx = -1;
								}
								record.pwr = NUMBER_THINGS.STR_TO_NUM(ADI.sTX_PWR.strData);
								// A zero power value defaults to 100.
								if ((record.pwr == 0.0))
								{
									record.pwr = 100.0;
								}
								record.remarks = clsSTRING_THINGS.REMOVE_QUOTES(ADI.sCOMMENT.strData);
								// Validity decision, first match wins: the callsigns CQ, SHUTDOWN
								// and EMCTEST are invalid; QSO_COMPLETE "Y" or "N" decides; SWL
								// "Y" is invalid; with the RST option off the QSO is valid; with
								// it on, both RST values must be present.
								if (((record.callsign == "CQ") | (record.callsign == "SHUTDOWN")) | (record.callsign == "EMCTEST"))
								{
									record.qso_ok = 0;
								}
								else if ((ADI.sQSO_COMPLETE.strData.ToUpper() == "Y"))
								{
									record.qso_ok = 1;
								}
								else if ((ADI.sQSO_COMPLETE.strData.ToUpper() == "N"))
								{
									record.qso_ok = 0;
								}
								else if ((ADI.sSWL.strData == "Y"))
								{
									record.qso_ok = 0;
								}
								else if (!this.chkRst)
								{
									if ((ADI.sSWL.strData == "Y"))
									{
										record.qso_ok = 0;
									}
									else
									{
										record.qso_ok = 1;
									}
								}
								else if ((record.rst_in.Length > 0 & record.rst_out.Length > 0))
								{
									record.qso_ok = 1;
								}
								else
								{
									record.qso_ok = 0;
								}
								record.contest_id = this.ad_ctest_id;
								// Zones come from the file, then the prefix lookup, then 0; the
								// chosen text must be integer text for Convert.ToInt32, otherwise
								// the record is skipped by the catch.
								if ((NUMBER_THINGS.STR_TO_NUM(ADI.sCQZ.strData) > 0.0))
								{
									record.dxcc_Cq = Convert.ToInt32(ADI.sCQZ.strData);
								}
								else if ((NUMBER_THINGS.STR_TO_NUM(this.dxcc_info.CQ_Zone) > 0.0))
								{
									record.dxcc_Cq = Convert.ToInt32(this.dxcc_info.CQ_Zone);
								}
								else
								{
									record.dxcc_Cq = 0;
								}
								if ((NUMBER_THINGS.STR_TO_NUM(ADI.sITUZ.strData) > 0.0))
								{
									record.dxcc_Itu = Convert.ToInt32(ADI.sITUZ.strData);
								}
								else if ((NUMBER_THINGS.STR_TO_NUM(this.dxcc_info.ITU_Zone) > 0.0))
								{
									record.dxcc_Itu = Convert.ToInt32(this.dxcc_info.ITU_Zone);
								}
								else
								{
									record.dxcc_Itu = 0;
								}
								if ((ADI.sQSL_VIA.strData.Trim().Length > 0))
								{
									record.dxManager = ADI.sQSL_VIA.strData.ToUpper().Trim();
								}
								else
								{
									record.dxManager = "";
								}
								// Band is recomputed from the frequency; with no frequency the
								// BAND text is converted to one; with neither, band 1 is used, the
								// record is logged and marked invalid whatever was decided above.
								if ((record.freq > 0.0))
								{
									record.band_id = logLookups.LOOKUP_BAND_ID(record.freq);
								}
								else if ((ADI.sBAND.strData.Length > 0))
								{
									record.freq = filters_And_Prop.METRES_TO_FREQ(ADI.sBAND.strData.ToUpper().Trim());
									record.band_id = logLookups.LOOKUP_BAND_ID(record.freq);
								}
								else
								{
									record.band_id = 1;
									this.clsERR.ERR_HND("ADIF.ADI_RECORD_IMPORT(File: " + this.filepath + " - Callsign " + record.callsign + " add to Db with a frequency of 0.000..... Check your adi file!)");
									record.qso_ok = 0;
								}
								// A receive frequency or band on a different band records the
								// cross-band value as the whole-number part of the frequency, so
								// 432.2 gives 432.
								if ((ADI.sFREQ_RX.strData.Length > 0))
								{
									if ((NUMBER_THINGS.IS_NUMBER(ADI.sFREQ_RX.strData) && (logLookups.LOOKUP_BAND_ID(NUMBER_THINGS.STR_TO_NUM(ADI.sFREQ_RX.strData)) != record.band_id) & (record.freq > 0.0)))
									{
										record.xband = Convert.ToInt32(Math.Floor(NUMBER_THINGS.STR_TO_NUM(ADI.sFREQ_RX.strData)));
									}
								}
								else if ((ADI.sBAND_RX.strData.Length > 0) && (logLookups.LOOKUP_BAND_ID(filters_And_Prop.METRES_TO_FREQ(ADI.sBAND_RX.strData.ToUpper().Trim())) != record.band_id) & (record.freq > 0.0))
								{
									record.xband = Convert.ToInt32(Math.Floor(filters_And_Prop.METRES_TO_FREQ(ADI.sBAND_RX.strData.ToUpper().Trim())));
								}
								// MY_RIG is preferred; RIG is used only when chkMyRig is set.
								// Names are quote-padded and cut to 150 characters before lookup,
								// and an unknown rig is added to the equipment list.
								if ((ADI.sMY_RIG.strData.Length > 0))
								{
									ADI.sMY_RIG.strData = clsADO_SQL_STRING.PAD_QUOTES(ADI.sMY_RIG.strData);
									if ((ADI.sMY_RIG.strData.Length > 0x96))
									{
										ADI.sMY_RIG.strData = ADI.sMY_RIG.strData.Substring(0, 150);
									}
									record.equipment_id = logLookups.LOOKUP_RIG(clsSTRING_THINGS.REMOVE_QUOTES(ADI.sMY_RIG.strData));
									if ((record.equipment_id == 0))
									{
										this.clsADD_DATA.UPDATE_EQUIP("", ADI.sMY_RIG.strData, "", "", record.pwr.ToString(), "0", ADI.sMY_RIG.strData);
									}
								}
								else if (((this.chkMyRig == true) & (ADI.sRIG.strData.Length > 0)))
								{
									ADI.sRIG.strData = clsADO_SQL_STRING.PAD_QUOTES(ADI.sRIG.strData);
									if ((ADI.sRIG.strData.Length > 0x96))
									{
										ADI.sRIG.strData = ADI.sRIG.strData.Substring(0, 150);
									}
									record.equipment_id = logLookups.LOOKUP_RIG(clsSTRING_THINGS.REMOVE_QUOTES(ADI.sRIG.strData));
									if ((record.equipment_id == 0))
									{
										this.clsADD_DATA.UPDATE_EQUIP("", "", "", "", record.pwr.ToString(), "0", ADI.sRIG.strData);
									}
								}
								else
								{
									record.equipment_id = 1;
								}
								// An equipment id of 0 (including a rig just added, whose id is
								// not read back here) becomes 1.
								if ((record.equipment_id == 0))
								{
									record.equipment_id = 1;
								}
								// Without a grid, distance uses the prefix lookup's locator when
								// it has more than five characters; otherwise coordinates stay 0
								// and distance is set to 500.
								if ((ADI.sGRIDSQUARE.strData.Length == 0))
								{
									if ((this.dxcc_info.strLocator.Length > 5))
									{
										dblLatHome = liveMuf_Calcs.CALCULATE_LATITUDE(this.strLoc);
										dblLatDx = liveMuf_Calcs.CALCULATE_LATITUDE(this.dxcc_info.strLocator);
										dblLonHome = liveMuf_Calcs.CALCULATE_LONGITUDE(this.strLoc);
										dblLonDx = liveMuf_Calcs.CALCULATE_LONGITUDE(this.dxcc_info.strLocator);
										record.qrb = liveMuf_Calcs.CALCULATE_QRB(dblLatHome, dblLonHome, dblLatDx, dblLonDx);
									}
									else
									{
										dblLatHome = 0.0;
										dblLatDx = 0.0;
										dblLonHome = 0.0;
										dblLonDx = 0.0;
										record.qrb = 500.0;
									}
								}
								else
								{
									dblLatHome = liveMuf_Calcs.CALCULATE_LATITUDE(this.strLoc);
									dblLatDx = liveMuf_Calcs.CALCULATE_LATITUDE(ADI.sGRIDSQUARE.strData);
									dblLonHome = liveMuf_Calcs.CALCULATE_LONGITUDE(this.strLoc);
									dblLonDx = liveMuf_Calcs.CALCULATE_LONGITUDE(ADI.sGRIDSQUARE.strData);
									record.qrb = liveMuf_Calcs.CALCULATE_QRB(dblLatHome, dblLonHome, dblLatDx, dblLonDx);
								}
								// A failure in the TEP check is logged and only zeroes the rounded
								// distance and the TEP flag used for propagation, so the record is
								// still saved.
								try
								{
									GEO_MAG geomagnetics = new GEO_MAG();
									rXTEP = geomagnetics.TEP_CHECK_GEO(dblLatHome, dblLonHome, dblLatDx, dblLonDx);
									qrb = Math.Round(record.qrb, 0);
								}
								catch (Exception exception)
								{
									this.clsERR.ERR_HND("ADIF.ADI_RECORD_IMPORT_TEP(File: " + this.filepath + " - " + exception.ToString() + ")");
									qrb = 0.0;
									rXTEP = false;
								}
								// A PROP_MODE value known to CHK_PROP_LM is kept; otherwise the
								// mode is derived, with "TR" passed as "<TR> TR ", and written
								// into record.prop_LM by reference.
								if (((ADI.sPROP_MODE.strData.Trim().Length > 0) && logLookups.CHK_PROP_LM(ADI.sPROP_MODE.strData.Trim())))
								{
									record.prop_LM = ADI.sPROP_MODE.strData.Trim();
								}
								else
								{
									filters_And_Prop.GET_PROPAGATION_MODE("<" + ADI.sPROP_MODE.strData.Trim() + "> " + ADI.sPROP_MODE.strData.Trim() + " ", record.callsign, record.freq, qrb, rXTEP, prop_filters.chkMissingHfLocs, dblLatHome, dblLonHome, dblLatDx, dblLonDx, record.start_date.DayOfYear, ref record.prop_LM);
								}
								// The propagation id is looked up from whichever mode was chosen.
								record.prop_id = logLookups.LOOKUP_PROP_LM(record.prop_LM);
							}
						}
					}
					catch (Exception exception2)
					{
						this.clsERR.ERR_HND("ADIF.ADI_RECORD_IMPORT1(File: " + this.filepath + " - " + exception2.ToString() + ")");
						return 0;
					}
					// saveRecord and record refer to the same object.
					saveRecord = record;
					// Duplicate test: same callsign and start time with a frequency within 0.001
					// either way, so 144.3 matches 144.299 to 144.301.
					this.intDoUpdate = logLookups.LOOKUP_DUPE_IMPORT(record.callsign, ADI.sTIME_ON.strData, saveRecord.freq - 0.001, saveRecord.freq + 0.001);
					// blnSkipQsoNo is always the opposite of chkDanger; both are passed to
					// SAVE_DATA.
					if (chkDanger)
					{
						blnSkipQsoNo = false;
					}
					else
					{
						blnSkipQsoNo = true;
					}
					// A duplicate is counted and overwritten only when updates are enabled, and
					// never counts as imported; a new QSO is saved with id 0 and returns 1.
					if (this.intDoUpdate > 0)
					{
						this.intDupes++;
						if (this.chkDoUpdate == true)
						{
							this.clsADD_DATA.SAVE_DATA(saveRecord, this.intDoUpdate, IntPtr.Zero, chkDanger, blnSkipQsoNo);
						}
						intResult = 0;
					}
					else
					{
						this.clsADD_DATA.SAVE_DATA(saveRecord, 0, IntPtr.Zero, chkDanger, blnSkipQsoNo);
						intResult = 1;
					}
					// QSL extras are merged into an updated duplicate or a newly saved QSO, but
					// not into a duplicate that was left alone.
					if ((this.chkDoUpdate == true | this.intDoUpdate < 1))
					{
						if (this.intDoUpdate < 1)
						{
							// A new QSO's id is found by repeating the duplicate search after the
							// save.
							this.intDoUpdate = logLookups.LOOKUP_DUPE_IMPORT(record.callsign, ADI.sTIME_ON.strData, saveRecord.freq - 0.001, saveRecord.freq + 0.001);
						}
						if (this.intDoUpdate > 0)
						{
							bool blnExtraLoaded = false;
							// Starts empty; the first field found in the file loads the stored
							// extras once and sets QSO_ID, and later fields reuse that copy.
							cls_LogLookups.QSL_EXTRA qslExtra = new cls_LogLookups.QSL_EXTRA(0, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
							// Dates are taken only as eight characters and get "000000" appended,
							// giving midnight.
							if ((ADI.sEQSL_QSLRDATE.strData.Trim().Length == 8))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sEQSL_QSLRDATE = this.clsADO_SQL_STRING.CONVERT_WEB_SQL_FRIENDLY_DATE(ADI.sEQSL_QSLRDATE.strData.Trim() + "000000", false, "-", " ", ":");
							}
							if ((ADI.sEQSL_QSLSDATE.strData.Trim().Length == 8))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sEQSL_QSLSDATE = this.clsADO_SQL_STRING.CONVERT_WEB_SQL_FRIENDLY_DATE(ADI.sEQSL_QSLSDATE.strData.Trim() + "000000", false, "-", " ", ":");
							}
							// QSL status flags are taken only when they are a single character
							// after trimming.
							if ((ADI.sEQSL_QSL_RCVD.strData.Trim().Length == 1))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sEQSL_QSL_RCVD = ADI.sEQSL_QSL_RCVD.strData.Trim();
							}
							if ((ADI.sEQSL_QSL_SENT.strData.Trim().Length == 1))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sEQSL_QSL_SENT = ADI.sEQSL_QSL_SENT.strData.Trim();
							}
							if ((ADI.sLOTW_QSLRDATE.strData.Trim().Length == 8))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sLOTW_QSLRDATE = this.clsADO_SQL_STRING.CONVERT_WEB_SQL_FRIENDLY_DATE(ADI.sLOTW_QSLRDATE.strData.Trim() + "000000", false, "-", " ", ":");
							}
							if ((ADI.sLOTW_QSLSDATE.strData.Trim().Length == 8))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sLOTW_QSLSDATE = this.clsADO_SQL_STRING.CONVERT_WEB_SQL_FRIENDLY_DATE(ADI.sLOTW_QSLSDATE.strData.Trim() + "000000", false, "-", " ", ":");
							}
							if ((ADI.sLOTW_QSL_RCVD.strData.Trim().Length == 1))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sLOTW_QSL_RCVD = ADI.sLOTW_QSL_RCVD.strData;
							}
							if ((ADI.sLOTW_QSL_SENT.strData.Trim().Length == 1))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sLOTW_QSL_SENT = ADI.sLOTW_QSL_SENT.strData;
							}
							// Paper QSL dates follow the same eight-character rule.
							if ((ADI.sQSLRDATE.strData.Trim().Length == 8))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sQSLRDATE = this.clsADO_SQL_STRING.CONVERT_WEB_SQL_FRIENDLY_DATE(ADI.sQSLRDATE.strData.Trim() + "000000", false, "-", " ", ":");
							}
							if ((ADI.sQSLSDATE.strData.Trim().Length == 8))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sQSLSDATE = this.clsADO_SQL_STRING.CONVERT_WEB_SQL_FRIENDLY_DATE(ADI.sQSLSDATE.strData.Trim() + "000000", false, "-", " ", ":");
							}
							// QSL via values are taken only when they are a single character after
							// trimming.
							if ((ADI.sQSL_SENT_VIA.strData.Trim().Length == 1))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sQSL_SENT_VIA = ADI.sQSL_SENT_VIA.strData;
							}
							if ((ADI.sQSL_RCVD_VIA.strData.Trim().Length == 1))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sQSL_RCVD_VIA = ADI.sQSL_RCVD_VIA.strData;
							}
							if ((ADI.sQSLMSG.strData.Trim().Length > 0))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sQSLMSG = ADI.sQSLMSG.strData.Trim();
							}
							if ((ADI.sCREDIT_SUBMITTED.strData.Trim().Length > 0))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								// Credit text is limited to 1000 characters: 1200 characters keep
								// the first 1000, shorter text is only trimmed.
								qslExtra.sCREDIT_SUBMITTED = ADI.sCREDIT_SUBMITTED.strData.Trim().PadRight(1000).Substring(0, 1000).Trim();
							}
							if ((ADI.sCREDIT_GRANTED.strData.Trim().Length > 0))
							{
								if ((qslExtra.QSO_ID == 0))
								{
									if ((blnExtraLoaded == false))
									{
										qslExtra = logLookups.LOOKUP_QSL_EXTRA(this.intDoUpdate);
										blnExtraLoaded = true;
									}
									qslExtra.QSO_ID = this.intDoUpdate;
								}
								qslExtra.sCREDIT_GRANTED = ADI.sCREDIT_GRANTED.strData.Trim().PadRight(1000).Substring(0, 1000).Trim();
							}
							// QSO_ID stays 0 when none of these fields was present, and then
							// nothing is written.
							if ((qslExtra.QSO_ID > 0))
							{
								new ADD_DATA().UPDATE_QSL_EXTRA(qslExtra.QSO_ID, qslExtra.sEQSL_QSLRDATE, qslExtra.sEQSL_QSLSDATE, qslExtra.sLOTW_QSLRDATE, qslExtra.sLOTW_QSLSDATE, qslExtra.sEQSL_QSL_RCVD, qslExtra.sEQSL_QSL_SENT, qslExtra.sLOTW_QSL_RCVD, qslExtra.sLOTW_QSL_SENT, qslExtra.sQSLRDATE, qslExtra.sQSLSDATE, qslExtra.sQSL_RCVD_VIA, qslExtra.sQSL_SENT_VIA, qslExtra.sQSLMSG, qslExtra.sCREDIT_SUBMITTED, qslExtra.sCREDIT_GRANTED);
							}
						}
					}
				}
				// Reached by both the eQSL and normal paths; early rejections return 0 above.
				return intResult;
			}
			catch (Exception exception3)
			{
				// Any exception outside the inner try, including in the eQSL path, is logged and
				// counts as not imported.
				this.clsERR.ERR_HND("ADIF.ADI_RECORD_IMPORT2(File: " + this.filepath + " - " + exception3.ToString() + ")");
				intReturn = 0;
			}
			return intReturn;
		}

		/// <summary>
		/// Fills an ADI_RECORD by searching the record text for each tag in its lookup table. For
		/// "&lt;MODE:2&gt;CW" the digits between the colon and "&gt;" give length 2 and the next
		/// two characters "CW" become the value. Searching for the tag plus ":" on upper-cased text
		/// matches tags in any case, keeps values in their original case, and stops "&lt;QSO_DATE"
		/// from matching "&lt;QSO_DATE_OFF:". Only the first occurrence of each tag is read; on any
		/// exception an empty record is returned.
		/// </summary>
		private ADI_RECORD ADI_RECORD_READ(string strLineRead)
		{
			try
			{
				ADI_RECORD result = new ADI_RECORD();
				string strFrom = "";
				string strValue = "";
				int intStart = 0;
				int intColon = 0;
				int intClose = 0;
				int intLen = 0;
				foreach (ADI_RECORD.STRUCTURE_ADIF_RECORD item in result.arrRecords)
				{
					ADI_RECORD.STRUCTURE_ADIF_RECORD current;
					intStart = strLineRead.ToUpper().IndexOf(item.strLookup + ":");
					if (intStart > -1)
					{
						strFrom = strLineRead.Substring(intStart);
						// A date tag with the type suffix, as in "<QSO_DATE:8:d>", has ":d>"
						// replaced by ">" so the length reads as "8".
						if ((item.strLookup.IndexOf("DATE") > -1) && (strFrom.IndexOf("8:d>") > -1))
						{
							strFrom = strFrom.Replace(":d>", ">");
						}
						// Positions are measured within strFrom, which begins at the tag.
						intColon = strFrom.ToUpper().IndexOf(":") + 1;
						intClose = strFrom.ToUpper().IndexOf(">");
						intLen = intClose - intColon;
						strValue = strFrom.Substring(intClose + 1, Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(strFrom.Substring(intColon, intLen))));
						current = new ADI_RECORD.STRUCTURE_ADIF_RECORD(item.strName, item.strLookup, strValue);
						result.SetElement(current);
					}
				}
				return result;
			}
			catch (Exception exception2)
			{
				this.clsERR.ERR_HND("ADIF.ADI_RECORD_READ(" + exception2.ToString() + ")");
				return new ADI_RECORD();
			}
		}

		/// <summary>
		/// Predicate for Array.Exists: true only for a line that is exactly "&lt;EOH&gt;" or
		/// "&lt;eoh&gt;".
		/// </summary>
		private bool IfEOHExists(string s)
		{
			try
			{
				if ((s == "<EOH>"))
				{
					return true;
				}
				if ((s == "<eoh>"))
				{
					return true;
				}
				return false;
			}
			catch (Exception exception)
			{
				this.clsERR.ERR_HND("ADIF.IfEOHExists(" + exception.ToString() + ")");
				return false;
			}
		}

		/// <summary>
		/// Stores the export filters and starts ADI_EXPORT_THREAD unless the shared thread is still
		/// running. strHomecall must start with an integer before its first colon, as in "3:XYZ",
		/// which gives home-call id 3; without that, the exception is logged and the thread is
		/// created but not started.
		/// </summary>
		public void ADI_EXPORT(string File_Path, System.DateTime datefrom, System.DateTime dateto, IntPtr logger_pointer, string propmode, int minqrb, string expband, bool blnOnly_valid, int contest_id, string strHomecall, bool chkForce6Loc, bool export_eqsl, bool qsl_mode)
		{
			try
			{

				if (this.thrLooper != null)
				{
					if (!this.thrLooper.IsAlive)
					{
						this.thrLooper = new System.Threading.Thread(this.ADI_EXPORT_THREAD);
						this.thrLooper.IsBackground = true;
						this.thrLooper.Priority = APP_THINGS.GetPriority("CALC", System.Threading.ThreadPriority.Normal, true);
						this.savefilepath = File_Path;
						this.loggerpointer = logger_pointer;
						this.date_from = datefrom;
						this.date_to = dateto;
						this.prop_mode = propmode;
						this.min_qrb = minqrb;
						this.exp_band = expband;
						this.only_valid = blnOnly_valid;
						this.ad_contest = contest_id;
						this.ad_homecall = Convert.ToInt32(strHomecall.Substring(0, strHomecall.IndexOf(":")).Replace(":", ""));
						this.ad_strhomecall = strHomecall;
						this.ad_Force6Loc = chkForce6Loc;
						this.ad_export_eqsl = export_eqsl;
						this.ad_qsl_mode = qsl_mode;
						this.thrLooper.Start();
					}
				}
				else
				{
					// The same setup is used when no thread has been created yet.
					this.thrLooper = new System.Threading.Thread(this.ADI_EXPORT_THREAD);
					this.thrLooper.IsBackground = true;
					this.thrLooper.Priority = APP_THINGS.GetPriority("CALC", System.Threading.ThreadPriority.Normal, true);
					this.savefilepath = File_Path;
					this.loggerpointer = logger_pointer;
					this.date_from = datefrom;
					this.date_to = dateto;
					this.prop_mode = propmode;
					this.min_qrb = minqrb;
					this.exp_band = expband;
					this.only_valid = blnOnly_valid;
					this.ad_contest = contest_id;
					this.ad_homecall = Convert.ToInt32(strHomecall.Substring(0, strHomecall.IndexOf(":")).Replace(":", ""));
					this.ad_strhomecall = strHomecall;
					this.ad_Force6Loc = chkForce6Loc;
					this.ad_export_eqsl = export_eqsl;
					this.ad_qsl_mode = qsl_mode;
					this.thrLooper.Start();
				}

			}
			catch (Exception exception)
			{
				this.clsERR.ERR_HND("ADIF.ADI_EXPORT(" + exception.ToString() + ")");
			}
		}

		/// <summary>
		/// Writes logger QSOs to an ADIF file. It builds SQL filter fragments from the options,
		/// reads the logged date range and clamps the request to it, then queries one day at a time
		/// and turns each row into "&lt;FIELD:length&gt;value" tags ended by &lt;EOR&gt;. A header
		/// is then built, and the file is written with the header first. Errors are logged and
		/// reported through the completion event.
		/// </summary>
		private void ADI_EXPORT_THREAD()
		{
			try
			{
				DataTableReader dataReader = null;
				string strField = "";
				string strValue = "";
				int length = 0;
				int intLoop = 0;
				int intRecords = 0;
				string strLine = "";
				StringBuilder sbRecords = new StringBuilder();
				StringBuilder sbHeader = new StringBuilder();
				string strDates = "";
				string strProp = "";
				string strBand = "";
				// Passed to the query as a substitution; only-valid export switches it to "0".
				string strQsoOk = "666";
				new MemoryManagement();
				Filters_And_Prop filters_And_Prop = new Filters_And_Prop();
				string strWhere = "";
				int intSqlNo = 1065;
				bool ad_qsl_mode = this.ad_qsl_mode;
				if (this.prop_mode != "ALL")
				{
					// Single quotes are doubled so the mode is a valid SQL literal: "O'X" becomes
					// "O''X".
					strProp = "p.prop_lm='" + this.prop_mode.Replace("'", "''") + "' and ";
				}
				if (this.exp_band != "ALL")
				{
					strBand = filters_And_Prop.GET_FREQ_RANGE(this.exp_band, "ES CALCS").Replace("’", "'").Replace("'", "") + " and ";
				}
				if (this.only_valid == true)
				{
					strQsoOk = "0";
				}
				// Contest and home-call filters go into both fragments: strWhere with a leading "
				// and " for the date-range query, strBand with a trailing " and " for the per-day
				// queries.
				if (this.ad_contest > 0)
				{
					strWhere = strWhere + " and l.contest_id=" + this.ad_contest.ToString();
					strBand = strBand + " l.contest_id=" + this.ad_contest.ToString() + " and ";
				}
				if (this.ad_homecall > 0)
				{
					strWhere = strWhere + " and l.homecall_id=" + this.ad_homecall.ToString();
					strBand = strBand + " l.homecall_id=" + this.ad_homecall.ToString() + " and ";
				}
				// Both bounds stay at the current time unless the range query returns a non-null
				// first row.
				DateTime timeFrom = DateTime.UtcNow;
				DateTime timeTo = timeFrom;
				dataReader = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, 0x452, ADO_BASE.DataBaseType.logger, strWhere, "", "", "", "", "", "", "", "", "");
				if (dataReader.HasRows)
				{
					while (dataReader.Read())
					{
						if (dataReader[0] == DBNull.Value)
						{
							break;
						}
						timeFrom = Convert.ToDateTime(dataReader[0]);
						timeTo = Convert.ToDateTime(dataReader[1]);
						break;
					}
				}
				dataReader.Close();
				dataReader = null;
				// The request is clamped to the logged range, and a reversed result is swapped so
				// the loop always runs forward.
				if (this.date_from < timeFrom)
				{
					this.date_from = timeFrom;
				}
				if (this.date_to > timeTo)
				{
					this.date_to = timeTo;
				}
				if (this.date_from > this.date_to)
				{
					DateTime timeSwap = this.date_to;
					this.date_to = this.date_from;
					this.date_from = timeSwap;
				}
				timeFrom = this.date_from;
				intLoop = 0;
				publish_data.Raise_LOGGER_ADIF_IMPORT_NUMBER("starting off thread 1, dates from " + timeFrom.ToString() + " to " + timeTo.ToString() + STRING_THINGS.GetVb_CrLf + "Looping every second looking for records, this may take a while...", this.loggerpointer);
				while (intLoop > -1)
				{
					// Each slice runs from timeFrom to one day and one second later, or to date_to
					// when that comes first.
					if (this.date_to > timeFrom.AddDays(1.0).AddSeconds(1.0))
					{
						timeTo = timeFrom.AddDays(1.0).AddSeconds(1.0);
					}
					else
					{
						timeTo = this.date_to;
					}
					strDates = "  start_date between " + this.clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(timeFrom, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + " and " + this.clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(timeTo, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + " and ";
					// The QSL filter group is appended once; clearing the local flag stops it
					// being appended again on later slices.
					if (ad_qsl_mode)
					{
						strQsoOk = strQsoOk + " and (coalesce(qe.qso_id,0)>0 or l.qsl_req<>0 or l.qsl_rx<>0 or l.qsl_tx<>0 ";
						strQsoOk = strQsoOk + " or coalesce(ee.eqsl_qsl_sent,'')='Y' or coalesce(ee.eqsl_qsl_rcvd,'')='Y'";
						strQsoOk = strQsoOk + " or coalesce(ee.lotw_qsl_sent,'')='Y' or coalesce(ee.lotw_qsl_rcvd,'')='Y')";
						ad_qsl_mode = false;
					}
					dataReader = ADO_BASE.RETURN_CONN_FOR_SQL(ADO_BASE.GetCon.strDatabaseType, intSqlNo, ADO_BASE.DataBaseType.logger, strDates, strProp, strBand, this.min_qrb.ToString(), strQsoOk, "", "", "", "", "");
					if (dataReader.HasRows)
					{
						while (dataReader.Read())
						{
							strLine = "";
							for (int i = 0; i <= (dataReader.FieldCount - 1); i++)
							{
								// Column names lose their first character and are upper-cased to
								// form the ADIF field name.
								strField = dataReader.GetName(i).Substring(1, dataReader.GetName(i).Length - 1).ToUpper();
								// eQSL export writes only the fields listed here; every other
								// column is skipped.
								if ((this.ad_export_eqsl == true))
								{
									if ((strField == "QSO_DATE"))
									{
										strValue = this.clsADO_SQL_STRING.CREATE_ADI_FRIENDLY_DATE(Convert.ToDateTime(dataReader[i]), true);
										length = strValue.Length;
									}
									else if ((strField == "TIME_ON"))
									{
										strValue = this.clsADO_SQL_STRING.CREATE_ADI_FRIENDLY_DATE(Convert.ToDateTime(dataReader[i]), false);
										length = strValue.Length;
									}
									else if ((strField == "CALL"))
									{
										strValue = dataReader[i].ToString().Trim();
										length = strValue.Length;
									}
									else if ((strField == "MODE"))
									{
										strValue = dataReader[i].ToString().Trim();
										length = strValue.Length;
									}
									else if ((strField == "SUBMODE"))
									{
										strValue = dataReader[i].ToString().Trim();
										length = strValue.Length;
									}
									else if ((strField == "BAND"))
									{
										strValue = dataReader[i].ToString().Trim();
										length = strValue.Length;
									}
									else if ((strField == "FREQ"))
									{
										// Decimal commas become points, so "144,300" is written as
										// "144.300".
										strValue = dataReader[i].ToString().Trim().Replace(",", ".");
										length = strValue.Length;
										length = strValue.Length;
									}
									else if ((strField == "PROP_MODE"))
									{
										strValue = dataReader[i].ToString().Trim();
										length = strValue.Length;
									}
									else if ((strField == "QSLMSG"))
									{
										strValue = dataReader[i].ToString().Trim();
										length = strValue.Length;
									}
									else if ((strField == "RST_SENT"))
									{
										strValue = dataReader[i].ToString().Trim();
										length = strValue.Length;
									}
									else
									{
										strValue = "";
										length = 0;
									}
									// "NONE" placeholders are written as absent fields.
									if ((strValue == "NONE"))
									{
										strValue = "";
										length = 0;
									}
									if ((length > 0))
									{
										// Field names are written as "<NAME:length>value", for
										// example "<MODE:2>CW"; US_COUNTYS becomes "US COUNTYS" to
										// match the tag that import looks for.
										strLine = strLine + "<" + strField.Replace("US_COUNTYS", "US COUNTYS") + ":" + length.ToString() + ">" + strValue;
									}
								}
								else
								{
									// Full export writes every column, with date columns in date
									// form, time columns in time form and zero-valued extras left
									// out.
									strValue = "";
									if (((strField == "QSO_DATE") | (strField == "QSO_DATE_OFF")))
									{
										strValue = this.clsADO_SQL_STRING.CREATE_ADI_FRIENDLY_DATE(Convert.ToDateTime(dataReader[i]), true);
									}
									else if (((strField == "TIME_ON") | (strField == "TIME_OFF")))
									{
										strValue = this.clsADO_SQL_STRING.CREATE_ADI_FRIENDLY_DATE(Convert.ToDateTime(dataReader[i]), false);
									}
									else if ((strField == "FREQ"))
									{
										strValue = dataReader[i].ToString().Trim().Replace(",", ".");
									}
									else if ((strField == "FREQ_RX"))
									{
										strValue = dataReader[i].ToString().Trim().Replace(",", ".");
										// A zero receive frequency or serial number is left out of
										// the record.
										if ((strValue == "0"))
										{
											strValue = "";
										}
									}
									else if (((strField == "SRX") | (strField == "STX")))
									{
										strValue = dataReader[i].ToString().Trim();
										if ((strValue == "0"))
										{
											strValue = "";
										}
									}
									else if (((strField == "OWN_GRIDSQ") | (strField.IndexOf("GRID") > -1)))
									{
										strValue = dataReader[i].ToString().Trim();
										// With Force6Loc, any locator column longer than six
										// characters is cut to six.
										if ((this.ad_Force6Loc == true && (strValue.Length > 6)))
										{
											strValue = strValue.Substring(0, 6);
										}
									}
									else if ((strField == "EQSL_QSLRDATE"))
									{
										// Null QSL dates stay empty and so are left out.
										if ((dataReader[i] != DBNull.Value))
										{
											strValue = this.clsADO_SQL_STRING.CREATE_ADI_FRIENDLY_DATE(Convert.ToDateTime(dataReader[i]), true);
										}
									}
									else if ((strField == "EQSL_QSLSDATE"))
									{
										if ((dataReader[i] != DBNull.Value))
										{
											strValue = this.clsADO_SQL_STRING.CREATE_ADI_FRIENDLY_DATE(Convert.ToDateTime(dataReader[i]), true);
										}
									}
									else if ((strField == "LOTW_QSLRDATE"))
									{
										if ((dataReader[i] != DBNull.Value))
										{
											strValue = this.clsADO_SQL_STRING.CREATE_ADI_FRIENDLY_DATE(Convert.ToDateTime(dataReader[i]), true);
										}
									}
									else if ((strField == "LOTW_QSLSDATE"))
									{
										if ((dataReader[i] != DBNull.Value))
										{
											strValue = this.clsADO_SQL_STRING.CREATE_ADI_FRIENDLY_DATE(Convert.ToDateTime(dataReader[i]), true);
										}
									}
									else if ((strField == "QSLRDATE"))
									{
										if ((dataReader[i] != DBNull.Value))
										{
											strValue = this.clsADO_SQL_STRING.CREATE_ADI_FRIENDLY_DATE(Convert.ToDateTime(dataReader[i]), true);
										}
									}
									else if ((strField == "QSLSDATE"))
									{
										if ((dataReader[i] != DBNull.Value))
										{
											strValue = this.clsADO_SQL_STRING.CREATE_ADI_FRIENDLY_DATE(Convert.ToDateTime(dataReader[i]), true);
										}
									}
									else
									{
										strValue = dataReader[i].ToString().Trim();
									}
									if ((strValue == "NONE"))
									{
										strValue = "";
									}
									length = strValue.Length;
									if ((length > 0))
									{
										strLine = strLine + "<" + strField.Replace("US_COUNTYS", "US COUNTYS") + ":" + length.ToString() + ">" + strValue;
									}
								}
							}
							// A row whose values are all empty writes no record; the progress
							// event is raised for every row read.
							if (strLine.Length > 0)
							{
								intRecords++;
								sbRecords.AppendLine(strLine + "<EOR>");
							}
							publish_data.Raise_LOGGER_ADIF_IMPORT_NUMBER(intRecords.ToString() + " records processed", this.loggerpointer);
						}
					}
					dataReader.Close();
					dataReader = null;
					// Stepping: a three-day span gives slices ending at one day one second, two
					// days two seconds, then at date_to; after the last slice timeFrom moves past
					// timeTo and the loop ends once timeTo reaches date_to.
					if (((timeFrom.AddDays(1.0).AddSeconds(1.0)) > this.date_to))
					{
						timeFrom = timeTo.AddSeconds(1.0);
					}
					else
					{
						timeFrom = timeFrom.AddDays(1.0).AddSeconds(1.0);
					}
					if ((timeTo >= this.date_to))
					{
						intLoop = -1;
					}
				}
				// The header shows the full clamped range, not the last slice.
				strDates = "  start_date between " + this.clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(this.date_from, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + " and " + this.clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE_ENCAPS(this.date_to, ADO_BASE.GetCon.strDatabaseType, "-", " ", ":") + " and ";
				APP_THINGS app_things = new APP_THINGS();
				// Free-text header lines are allowed before <EOH>; the version and program-id tags
				// declare lengths of 4 and 8 that match their values.
				sbHeader.AppendLine("Exported  " + intRecords.ToString() + " QSOs from Live MUF version " + app_things.Version_Details());
				sbHeader.AppendLine("<ADIF_VER:4>1.00");
				sbHeader.AppendLine("(note also elements of ADIF 2 included)");
				if (this.ad_export_eqsl == true)
				{
					sbHeader.AppendLine("Export using only eQSL fields");
				}
				sbHeader.AppendLine("Exported to file - " + this.savefilepath);
				sbHeader.AppendLine("Date " + this.clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow, "-", " ", ":", true) + " utc.");
				sbHeader.AppendLine(strDates.Trim());
				sbHeader.AppendLine("Prop mode = " + this.prop_mode + ", contest id =" + this.ad_contest.ToString() + ", home call =" + this.ad_strhomecall + ", band = " + this.exp_band + ", minimum qrb = " + this.min_qrb.ToString() + " and only valid qso's = " + this.only_valid.ToString());
				sbHeader.AppendLine("");
				sbHeader.AppendLine("Copyright(C) " + DateTime.UtcNow.Year.ToString() + " by PRIRARIX - Jo Sample");
				sbHeader.AppendLine("info(at)" + ERROR_THINGS.NEW_WEB_ADDR + " http://" + ERROR_THINGS.NEW_WEB_ADDR + "/");
				sbHeader.AppendLine("<PROGRAMID:8>Live MUF");
				sbHeader.AppendLine("");
				sbHeader.AppendLine("<EOH>");
				// The file write and both notices happen only when publish_data.blnRaise is true;
				// otherwise the thread ends without writing.
				if (publish_data.blnRaise == true)
				{
					publish_data.Raise_LOGGER_ADIF_IMPORT("Saving file, this may take a little time with " + intRecords.ToString() + " QSOs to write to disk so please be patient......", this.loggerpointer);
				}
				if (publish_data.blnRaise == true)
				{
					// The header, a CRLF, then every record line.
					this.clsFILE_THINGS.WRITE_TEXT_FILE(this.savefilepath, sbHeader.ToString() + STRING_THINGS.GetVb_CrLf + sbRecords.ToString(), false);
				}
				if (publish_data.blnRaise == true)
				{
					// The completion event carries the header text as a summary of the export.
					publish_data.Raise_LOGGER_ADIF_IMPORT(sbHeader.ToString(), this.loggerpointer);
				}
			}
			catch (Exception exception)
			{
				this.clsERR.ERR_HND("ADIF.ADI_EXPORT_THREAD(" + exception.ToString() + ")");
				if (publish_data.blnRaise == true)
				{
					publish_data.Raise_LOGGER_ADIF_IMPORT("ADIF.ADI_EXPORT_THREAD(" + exception.ToString() + ")", this.loggerpointer);
				}
			}
		}

		/// <summary>
		/// One parsed ADIF record: arrRecords is the tag table used by ADI_RECORD_READ, and the
		/// named fields hold the values found, all empty strings by default.
		/// </summary>
		internal class ADI_RECORD
		{
			/// <summary>
			/// Built fresh for each instance by CREATE_ARR.
			/// </summary>
			public ArrayList arrRecords = CREATE_ARR();

			/// <summary>
			/// strName is the key SetElement matches, strLookup is the tag prefix searched for, and
			/// strData is the value read.
			/// </summary>
			public struct STRUCTURE_ADIF_RECORD
			{
				public string strName;
				public string strLookup;
				public string strData;
				public STRUCTURE_ADIF_RECORD(string strName, string strLookup, string strData)
				{
					this.strName = strName;
					this.strLookup = strLookup;
					this.strData = strData;
				}
			}

			/// <summary>
			/// Stores a parsed value in the field named by strName; an unknown name is ignored. The
			/// hyphen and underscore spellings of DOK-VHF and SOTA-VHF both land in the same field.
			/// </summary>
			public void SetElement(STRUCTURE_ADIF_RECORD myval1)
			{
				try
				{
					if ((myval1.strName == "QSO_DATE"))
					{
						this.sQSO_DATE = myval1;
					}
					else if ((myval1.strName == "QSO_DATE_OFF"))
					{
						this.sQSO_DATE_OFF = myval1;
					}
					else if ((myval1.strName == "TIME_ON"))
					{
						this.sTIME_ON = myval1;
					}
					else if ((myval1.strName == "TIME_OFF"))
					{
						this.sTIME_OFF = myval1;
					}
					else if ((myval1.strName == "CALL"))
					{
						this.sCALL = myval1;
					}
					else if ((myval1.strName == "RST_SENT"))
					{
						this.sRST_SENT = myval1;
					}
					else if ((myval1.strName == "RST_RCVD"))
					{
						this.sRST_RCVD = myval1;
					}
					else if ((myval1.strName == "BAND"))
					{
						this.sBAND = myval1;
					}
					else if ((myval1.strName == "FREQ"))
					{
						this.sFREQ = myval1;
					}
					else if ((myval1.strName == "MODE"))
					{
						this.sMODE = myval1;
					}
					else if ((myval1.strName == "SWL"))
					{
						this.sSWL = myval1;
					}
					else if ((myval1.strName == "QSL_SENT"))
					{
						this.sQSL_SENT = myval1;
					}
					else if ((myval1.strName == "QSL_SENT_VIA"))
					{
						this.sQSL_SENT_VIA = myval1;
					}
					else if ((myval1.strName == "QSL_RCVD"))
					{
						this.sQSL_RCVD = myval1;
					}
					else if ((myval1.strName == "QSL_RCVD_VIA"))
					{
						this.sQSL_RCVD_VIA = myval1;
					}
					else if ((myval1.strName == "QSL_VIA"))
					{
						this.sQSL_VIA = myval1;
					}
					else if ((myval1.strName == "EQSL_QSLRDATE"))
					{
						this.sEQSL_QSLRDATE = myval1;
					}
					else if ((myval1.strName == "EQSL_QSLSDATE"))
					{
						this.sEQSL_QSLSDATE = myval1;
					}
					else if ((myval1.strName == "EQSL_QSL_RCVD"))
					{
						this.sEQSL_QSL_RCVD = myval1;
					}
					else if ((myval1.strName == "EQSL_QSL_SENT"))
					{
						this.sEQSL_QSL_SENT = myval1;
					}
					else if ((myval1.strName == "LOTW_QSLRDATE"))
					{
						this.sLOTW_QSLRDATE = myval1;
					}
					else if ((myval1.strName == "LOTW_QSLSDATE"))
					{
						this.sLOTW_QSLSDATE = myval1;
					}
					else if ((myval1.strName == "LOTW_QSL_RCVD"))
					{
						this.sLOTW_QSL_RCVD = myval1;
					}
					else if ((myval1.strName == "LOTW_QSL_SENT"))
					{
						this.sLOTW_QSL_SENT = myval1;
					}
					else if ((myval1.strName == "QSLRDATE"))
					{
						this.sQSLRDATE = myval1;
					}
					else if ((myval1.strName == "QSLSDATE"))
					{
						this.sQSLSDATE = myval1;
					}
					else if ((myval1.strName == "QSLMSG"))
					{
						this.sQSLMSG = myval1;
					}
					else if ((myval1.strName == "CREDIT_SUBMITTED"))
					{
						this.sCREDIT_SUBMITTED = myval1;
					}
					else if ((myval1.strName == "CREDIT_GRANTED"))
					{
						this.sCREDIT_GRANTED = myval1;
					}
					else if ((myval1.strName == "PROP_MODE"))
					{
						this.sPROP_MODE = myval1;
					}
					else if ((myval1.strName == "GRIDSQUARE"))
					{
						this.sGRIDSQUARE = myval1;
					}
					else if ((myval1.strName == "NAME"))
					{
						this.sNAME = myval1;
					}
					else if ((myval1.strName == "COMMENT"))
					{
						this.sCOMMENT = myval1;
					}
					else if ((myval1.strName == "OWN_GRIDSQ"))
					{
						this.sOWN_GRIDSQ = myval1;
					}
					else if ((myval1.strName == "DXCC"))
					{
						this.sDXCC = myval1;
					}
					else if ((myval1.strName == "CQZ"))
					{
						this.sCQZ = myval1;
					}
					else if ((myval1.strName == "ITUZ"))
					{
						this.sITUZ = myval1;
					}
					else if ((myval1.strName == "CONT"))
					{
						this.sCONT = myval1;
					}
					else if ((myval1.strName == "IOTA"))
					{
						this.sIOTA = myval1;
					}
					else if ((myval1.strName == "STATE"))
					{
						this.sSTATE = myval1;
					}
					else if ((myval1.strName == "CNTY"))
					{
						this.sCNTY = myval1;
					}
					else if ((myval1.strName == "US_COUNTYS"))
					{
						this.sUS_COUNTYS = myval1;
					}
					else if ((myval1.strName == "ADDRESS"))
					{
						this.sADDRESS = myval1;
					}
					else if ((myval1.strName == "CONTEST_ID"))
					{
						this.sCONTEST_ID = myval1;
					}
					else if ((myval1.strName == "SRX"))
					{
						this.sSRX = myval1;
					}
					else if ((myval1.strName == "STX"))
					{
						this.sSTX = myval1;
					}
					else if ((myval1.strName == "TX_PWR"))
					{
						this.sTX_PWR = myval1;
					}
					else if ((myval1.strName == "OPERATOR"))
					{
						this.sOPERATOR = myval1;
					}
					else if ((myval1.strName == "MY_NAME"))
					{
						this.sMY_NAME = myval1;
					}
					else if ((myval1.strName == "MY_RIG"))
					{
						this.sMY_RIG = myval1;
					}
					else if ((myval1.strName == "SUBMODE"))
					{
						this.sSUBMODE = myval1;
					}
					else if ((myval1.strName == "BAND_RX"))
					{
						this.sBAND_RX = myval1;
					}
					else if ((myval1.strName == "FREQ_RX"))
					{
						this.sFREQ_RX = myval1;
					}
					else if ((myval1.strName == "MY_GRIDSQUARE"))
					{
						this.sMY_GRIDSQUARE = myval1;
					}
					else if ((myval1.strName == "MY_IOTA"))
					{
						this.sMY_IOTA = myval1;
					}
					else if ((myval1.strName == "STATION_CALLSIGN"))
					{
						this.sSTATION_CALLSIGN = myval1;
					}
					else if ((myval1.strName == "OWNER_CALLSIGN"))
					{
						this.sOWNER_CALLSIGN = myval1;
					}
					else if ((myval1.strName == "QSO_COMPLETE"))
					{
						this.sQSO_COMPLETE = myval1;
					}
					else if ((myval1.strName == "RIG"))
					{
						this.sRIG = myval1;
					}
					else if ((myval1.strName == "DDFM"))
					{
						this.sDDFM = myval1;
					}
					else if ((myval1.strName == "DOK-VHF"))
					{
						this.sDOK_VHF = myval1;
					}
					else if ((myval1.strName == "DOK_VHF"))
					{
						this.sDOK_VHF = myval1;
					}
					else if ((myval1.strName == "WAIP"))
					{
						this.sWAIP = myval1;
					}
					else if ((myval1.strName == "SOTA"))
					{
						this.sSOTA = myval1;
					}
					else if ((myval1.strName == "SOTA-VHF"))
					{
						this.sSOTA_VHF = myval1;
					}
					else if ((myval1.strName == "SOTA_VHF"))
					{
						this.sSOTA_VHF = myval1;
					}
					else if ((myval1.strName == "WEIC"))
					{
						this.sWEIC = myval1;
					}
					else if ((myval1.strName == "APP_LIVEMUF_AWARD_TYPE1"))
					{
						this.sAPP_LIVEMUF_AWARD_TYPE1 = myval1;
					}
					else if ((myval1.strName == "APP_LIVEMUF_AWARD_ID1"))
					{
						this.sAPP_LIVEMUF_AWARD_ID1 = myval1;
					}
					else if ((myval1.strName == "APP_LIVEMUF_AWARD_TYPE2"))
					{
						this.sAPP_LIVEMUF_AWARD_TYPE2 = myval1;
					}
					else if ((myval1.strName == "APP_LIVEMUF_AWARD_ID2"))
					{
						this.sAPP_LIVEMUF_AWARD_ID2 = myval1;
					}
					else if ((myval1.strName == "APP_LIVEMUF_AWARD_TYPE3"))
					{
						this.sAPP_LIVEMUF_AWARD_TYPE3 = myval1;
					}
					else if ((myval1.strName == "APP_LIVEMUF_AWARD_ID3"))
					{
						this.sAPP_LIVEMUF_AWARD_ID3 = myval1;
					}
					else if ((myval1.strName == "APP_LIVEMUF_AWARD_TYPE4"))
					{
						this.sAPP_LIVEMUF_AWARD_TYPE4 = myval1;
					}
					else if ((myval1.strName == "APP_LIVEMUF_AWARD_ID4"))
					{
						this.sAPP_LIVEMUF_AWARD_ID4 = myval1;
					}
					else if ((myval1.strName == "APP_LIVEMUF_AWARD_TYPE5"))
					{
						this.sAPP_LIVEMUF_AWARD_TYPE5 = myval1;
					}
					else if ((myval1.strName == "APP_LIVEMUF_AWARD_ID5"))
					{
						this.sAPP_LIVEMUF_AWARD_ID5 = myval1;
					}
					else if ((myval1.strName == "APP_LIVEMUF_WAB"))
					{
						this.sAPP_LIVEMUF_WAB = myval1;
					}
					else if ((myval1.strName == "APP_LIVEMUF_CTEST_EXTRA"))
					{
						this.sAPP_LIVEMUF_CTEST_EXTRA = myval1;
					}
				}
				catch (Exception exception)
				{
					// A new handler is created here because this nested class does not share the
					// outer class's instance.
					ERROR_THINGS clsERR = new ERROR_THINGS();
					clsERR.ERR_HND("ADI_RECORD.GetName.SET(" + exception.ToString() + ")");
				}
			}

			/// <summary>
			/// The list decides which tags are read at all; a tag not listed here is ignored. A new
			/// field needs an entry here, a field below and a branch in SetElement. The leading
			/// "&lt;" in each lookup stops "&lt;NAME" from matching inside "&lt;MY_NAME".
			/// </summary>
			static ArrayList CREATE_ARR()
			{
				ArrayList arrRecords = new ArrayList();
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("QSO_DATE", "<QSO_DATE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("QSO_DATE_OFF", "<QSO_DATE_OFF", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("TIME_ON", "<TIME_ON", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("TIME_OFF", "<TIME_OFF", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("CALL", "<CALL", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("RST_SENT", "<RST_SENT", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("RST_RCVD", "<RST_RCVD", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("BAND", "<BAND", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("FREQ", "<FREQ", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("MODE", "<MODE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("SWL", "<SWL", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("QSL_SENT", "<QSL_SENT", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("QSL_SENT_VIA", "<QSL_SENT_VIA", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("QSL_RCVD", "<QSL_RCVD", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("QSL_RCVD_VIA", "<QSL_RCVD_VIA", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("QSL_VIA", "<QSL_VIA", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("EQSL_QSLRDATE", "<EQSL_QSLRDATE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("EQSL_QSLSDATE", "<EQSL_QSLSDATE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("EQSL_QSL_RCVD", "<EQSL_QSL_RCVD", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("EQSL_QSL_SENT", "<EQSL_QSL_SENT", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("LOTW_QSLRDATE", "<LOTW_QSLRDATE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("LOTW_QSLSDATE", "<LOTW_QSLSDATE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("LOTW_QSL_RCVD", "<LOTW_QSL_RCVD", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("LOTW_QSL_SENT", "<LOTW_QSL_SENT", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("QSLRDATE", "<QSLRDATE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("QSLSDATE", "<QSLSDATE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("QSLMSG", "<QSLMSG", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("CREDIT_SUBMITTED", "<CREDIT_SUBMITTED", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("CREDIT_GRANTED", "<CREDIT_GRANTED", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("PROP_MODE", "<PROP_MODE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("GRIDSQUARE", "<GRIDSQUARE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("NAME", "<NAME", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("COMMENT", "<COMMENT", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("OWN_GRIDSQ", "<OWN_GRIDSQ", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("DXCC", "<DXCC", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("CQZ", "<CQZ", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("ITUZ", "<ITUZ", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("CONT", "<CONT", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("IOTA", "<IOTA", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("STATE", "<STATE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("CNTY", "<CNTY", ""));
				// Looked up with a space, matching the name that export writes.
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("US_COUNTYS", "<US COUNTYS", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("ADDRESS", "<ADDRESS", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("CONTEST_ID", "<CONTEST_ID", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("SRX", "<SRX", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("STX", "<STX", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("TX_PWR", "<TX_PWR", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("OPERATOR", "<OPERATOR", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("MY_NAME", "<MY_NAME", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("MY_RIG", "<MY_RIG", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("SUBMODE", "<SUBMODE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("BAND_RX", "<BAND_RX", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("FREQ_RX", "<FREQ_RX", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("MY_GRIDSQUARE", "<MY_GRIDSQUARE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("STATION_CALLSIGN", "<STATION_CALLSIGN", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("OWNER_CALLSIGN", "<OWNER_CALLSIGN", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("QSO_COMPLETE", "<QSO_COMPLETE", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("RIG", "<RIG", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("DOK-VHF", "<DOK-VHF", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("DDFM", "<DDFM", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("WAIP", "<WAIP", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("SOTA", "<SOTA", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("SOTA-VHF", "<SOTA-VHF", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("WEIC", "<WEIC", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("APP_LIVEMUF_AWARD_TYPE1", "<APP_LIVEMUF_AWARD_TYPE1", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("APP_LIVEMUF_AWARD_ID1", "<APP_LIVEMUF_AWARD_ID1", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("APP_LIVEMUF_AWARD_TYPE2", "<APP_LIVEMUF_AWARD_TYPE2", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("APP_LIVEMUF_AWARD_ID2", "<APP_LIVEMUF_AWARD_ID2", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("APP_LIVEMUF_AWARD_TYPE3", "<APP_LIVEMUF_AWARD_TYPE3", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("APP_LIVEMUF_AWARD_ID3", "<APP_LIVEMUF_AWARD_ID3", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("APP_LIVEMUF_AWARD_TYPE4", "<APP_LIVEMUF_AWARD_TYPE4", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("APP_LIVEMUF_AWARD_ID4", "<APP_LIVEMUF_AWARD_ID4", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("APP_LIVEMUF_AWARD_TYPE5", "<APP_LIVEMUF_AWARD_TYPE5", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("APP_LIVEMUF_AWARD_ID5", "<APP_LIVEMUF_AWARD_ID5", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("APP_LIVEMUF_WAB", "<APP_LIVEMUF_WAB", ""));
				arrRecords.Add(new STRUCTURE_ADIF_RECORD("APP_LIVEMUF_CTEST_EXTRA", "<APP_LIVEMUF_CTEST_EXTRA", ""));
				return arrRecords;
			}

			/// <summary>
			/// Empty defaults let import test Length without null checks when a tag is missing from
			/// the file.
			/// </summary>
			internal STRUCTURE_ADIF_RECORD sQSO_DATE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sQSO_DATE_OFF = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sTIME_ON = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sTIME_OFF = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sCALL = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sRST_SENT = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sRST_RCVD = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sBAND = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sFREQ = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sMODE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sSWL = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sQSL_SENT = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sQSL_SENT_VIA = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sQSL_RCVD = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sQSL_RCVD_VIA = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sQSL_VIA = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sEQSL_QSLRDATE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sEQSL_QSLSDATE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sEQSL_QSL_RCVD = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sEQSL_QSL_SENT = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sLOTW_QSLRDATE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sLOTW_QSLSDATE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sLOTW_QSL_RCVD = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sLOTW_QSL_SENT = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sQSLRDATE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sQSLSDATE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sQSLMSG = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sCREDIT_SUBMITTED = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sCREDIT_GRANTED = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sPROP_MODE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sGRIDSQUARE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sNAME = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sCOMMENT = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sOWN_GRIDSQ = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sDXCC = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sCQZ = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sITUZ = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sCONT = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sIOTA = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sSTATE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sCNTY = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sUS_COUNTYS = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sADDRESS = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sCONTEST_ID = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sSRX = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sSTX = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sTX_PWR = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sOPERATOR = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sMY_NAME = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sMY_RIG = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sSUBMODE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sBAND_RX = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sFREQ_RX = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sMY_GRIDSQUARE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sMY_IOTA = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sSTATION_CALLSIGN = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sOWNER_CALLSIGN = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sQSO_COMPLETE = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sRIG = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sDDFM = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sDOK_VHF = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sWAIP = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sWEIC = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sSOTA_VHF = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sSOTA = new STRUCTURE_ADIF_RECORD("", "", "");
			/// <summary>
			/// The APP_LIVEMUF fields carry award slots, WAB and contest extras between exports and
			/// imports of this program.
			/// </summary>
			internal STRUCTURE_ADIF_RECORD sAPP_LIVEMUF_AWARD_TYPE1 = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sAPP_LIVEMUF_AWARD_ID1 = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sAPP_LIVEMUF_AWARD_TYPE2 = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sAPP_LIVEMUF_AWARD_ID2 = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sAPP_LIVEMUF_AWARD_TYPE3 = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sAPP_LIVEMUF_AWARD_ID3 = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sAPP_LIVEMUF_AWARD_TYPE4 = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sAPP_LIVEMUF_AWARD_ID4 = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sAPP_LIVEMUF_AWARD_TYPE5 = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sAPP_LIVEMUF_AWARD_ID5 = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sAPP_LIVEMUF_WAB = new STRUCTURE_ADIF_RECORD("", "", "");
			internal STRUCTURE_ADIF_RECORD sAPP_LIVEMUF_CTEST_EXTRA = new STRUCTURE_ADIF_RECORD("", "", "");
		}
	}


}
