/*
 * Static and instance helpers for cleaning and parsing text: line-ending and quote normalisation,
 * conversion to HTML-safe text, character filters, and regex extraction of QTF values and
 * locator-style codes from free-form messages. Each method catches its own exceptions and returns
 * a fallback such as an empty string, often after logging through ERROR_THINGS.ERR_HND, so callers
 * get a value rather than an exception. The extractors share REG_EX_RETURN_VALUE, which matches
 * case-sensitively, so they uppercase their input before calling it.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using Live_MUF;
using static Live_MUF.OPEN_APP;

namespace Live_MUF
{
	//Herein lies all string manipulation
	public class STRING_THINGS
	{

		#region VARIABLES
		private ERROR_THINGS clsERR = new ERROR_THINGS();
		#endregion
		#region ENVIRONMENT
		/// <summary>
		/// Carriage return (13), line feed (10), tab (9), bell (7) and double quote (34) are built
		/// once as one-character strings and read through the Get properties below.
		/// </summary>
		private static string strVb_CrLf = System.Convert.ToChar(13).ToString() + System.Convert.ToChar(10).ToString();
            private static string strVb_Cr = System.Convert.ToChar(13).ToString();
            private static string strVb_Lf = System.Convert.ToChar(10).ToString();
            private static string strVb_Tab = System.Convert.ToChar(9).ToString();
            private static string strBell = System.Convert.ToChar(7).ToString();
            private static string strDblQuote = System.Convert.ToChar(34).ToString();

            public static string GetVb_CrLf
            {
                get { return strVb_CrLf; }
            }
            public static string GetVb_Cr
            {
                get { return strVb_Cr; }
            }
            public static string GetVb_Lf
            {
                get { return strVb_Lf; }
            }
            public static string GetVb_Tab
            {
                get { return strVb_Tab; }
            }
            public static string GetVb_Bell
            {
                get { return strBell; }
            }
            public static string GetVb_DblQuote
            {
                get { return strDblQuote; }
            }
		#endregion

		public static bool IS_DATE(string sDate)
		{
			try
			{
				DateTime dt;
				// TryParse uses the current culture, so the same text can parse on one machine and
				// fail on another; null simply gives false.
				return DateTime.TryParse(sDate, out dt);
			}
			catch
			{
				return false;
			}
		}
		//** IN Value "3.03"
		public static string NUMBER_TO_STR(double dMyNum, string strMyFmt)
		{
			try
			{
				return dMyNum.ToString(strMyFmt);
			}
			catch
			{
				return "";
			}
		}
		//** IN Value "03/09/2015"
		public static string DATE_TO_STR(DateTime dMyDate, string strMyFmt)
		{
			try
			{
				return dMyDate.ToString(strMyFmt);
			}
			catch
			{
				return "";
			}
		}

		public static int STR_TO_ASC(string strMyFmt)
		{
			try
			{
				// Returns the code of the first character; null or empty input throws inside and
				// gives 0.
				return Convert.ToInt32(Convert.ToChar(strMyFmt.Substring(0, 1)));
			}
			catch
			{
				return 0;
			}
		}

		public static string DATE_TO_STR(double dDate, string sFormat)
		{
			try
			{
				// The number itself is formatted with sFormat; any failure is logged and gives
				// "0.0".
				return dDate.ToString(sFormat);
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERR = new ERROR_THINGS();
				clsERR.ERR_HND("STR.DATE_TO_STR(" + ex.ToString() + ")");
				return "0.0";
			}

		}

		public string ONLY_LETTERS_NUMBERS(string strTrans, bool blnNumbers, bool blnLetters)
		{
			try
			{
				string strNumbers = "0123456789"; string strLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
				string strNumLet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ" + "0123456789"; string strOut = "";
				int intpos = 0;
				if (strTrans == null) return "";
				// Spaces and pipes are dropped and the text is uppercased before filtering, so the
				// result is always uppercase.
				strTrans = strTrans.Replace(" ", "").Replace("|", "").ToUpper();
				if (strTrans.Length == 0) return strTrans;
				// Only A to Z and 0 to 9 are kept, and with both flags false no branch runs, so
				// the result is empty. For "ab 1|2c": numbers only gives "12", letters only gives
				// "ABC", both give "AB12C".
				if ((blnNumbers) && (!blnLetters))
				{
					intpos = 0;
					do
					{
						if ((strNumbers.IndexOf(strTrans.Substring(intpos, 1)) != -1))
						{
							strOut += (strTrans.Substring(intpos, 1));
						}
						intpos += 1;
					} while (!(intpos > strTrans.Length - 1));
				}
				if ((blnLetters) && (!blnNumbers))
				{
					intpos = 0;
					do
					{
						if ((strLetters.IndexOf(strTrans.Substring(intpos, 1)) != -1))
						{
							strOut += (strTrans.Substring(intpos, 1));
						}
						intpos += 1;
					} while (!(intpos > strTrans.Length - 1));
				}
				if ((blnLetters) && (blnNumbers))
				{
					intpos = 0;
					do
					{
						if ((strNumLet.IndexOf(strTrans.Substring(intpos, 1)) != -1))
						{
							strOut += (strTrans.Substring(intpos, 1));
						}
						intpos += 1;
					} while (!(intpos > strTrans.Length - 1));
				}
				return strOut;
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERR = new ERROR_THINGS();
				clsERR.ERR_HND("str.ONLY_LETTERS_NUMBERS(" + ex.ToString() + ")");
			}
			return "";
		}

		public string TRUNCATE_TRIM_STRING(string strToDo, int intLength)
		{
			try
			{
				// Adding a space before Trim turns null into an empty string instead of throwing;
				// a negative intLength makes Substring throw, which gives an empty string.
				strToDo = (strToDo + " ").Trim();
				if (strToDo.Length > intLength)
				{
					strToDo = strToDo.Substring(0, intLength);
				}
				return strToDo;
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERR = new ERROR_THINGS();
				clsERR.ERR_HND("mdlSqlCommandText.TRUNCATE_TRIM_STRING(" + ex.ToString() + ")");
				return "";
			}
		}

		/// <summary>
		/// IN  Value "THE QUICK           brown  fox jumPED"
		/// OUT Value "The Quick           Brown  Fox Jumped"
		/// </summary>
		public string CAPITALISE_TEXT(string myText, bool replace_tab, bool replace_dbl_space)
		{
			try
			{
				if (myText == null) return "";
				myText = myText.Trim();
				if (myText.Length == 0) return "";

				if (replace_tab)
				{
					myText = myText.Replace(STRING_THINGS.GetVb_Tab, " ");
				}
				if (replace_dbl_space)
				{
					// After the Trim above no double space can start at index 0, so testing for
					// greater than 0 still finds them all. The loop repeats because one Replace
					// pass turns three spaces into two.
					while (myText.IndexOf("  ") > 0)
					{
						myText = myText.Replace("  ", " ");
					}
				}

				// Lowercasing first lets ToTitleCase change words written all in capitals, which
				// it would otherwise leave as they are.
				myText = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(myText.ToLower());
				return myText;
			}
			catch (Exception ex)
			{
				ERROR_THINGS clsERR = new ERROR_THINGS();
				clsERR.ERR_HND("CAPITALISE_TEXT(" + ex.ToString() + ")");
				return myText;
			}
		}

		public string REVERSE_STRING(string targetString)
		{
			try
			{
				// Reverses the UTF-16 code units one by one; null is logged and gives an empty
				// string.
				char[] arrayText = targetString.ToCharArray();
				Array.Reverse(arrayText);
				return new string(arrayText);
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("STR.ReverseString(" + ex.ToString() + ")");
				return "";
			}
		}

		public string REGEX_GET_QTF(string strInfo)
		{
			try
			{
				// "AZ", "QTF=", "QTF-" and "QTF =" all become "QTF ". So "qtf=270 please" becomes
				// "QTF 270 PLEASE", the final match takes "QTF 270", and the method returns "270".
				strInfo = strInfo.ToUpper().Trim().Replace("\\", "/").Replace("AZ", "QTF").Replace("QTF=", "QTF ").Replace("QTF-", "QTF ").Replace("QTF =", "QTF ").Replace("  ", " ");
				if (strInfo.IndexOf("QTF") == -1)
				{
					// With no marker, a slash after a space is read as one. If that fails too, one
					// to three digits after whitespace and before character 176, found past index
					// 3, become "QTF n".
					strInfo = strInfo.Replace(" /", " QTF ").Replace("  ", " ");
					if (strInfo.IndexOf("QTF") == -1 && strInfo.IndexOf(Convert.ToChar(176)) > 3)
					{
						strInfo = REG_EX_RETURN_VALUE(strInfo.ToUpper(), "[\\s]([0-9])([0-9])?([0-9])?[" + Convert.ToChar(176).ToString() + "]");
						if (strInfo.Length > 0)
						{
							strInfo = "QTF " + strInfo.Replace(Convert.ToChar(176).ToString(), "").Trim();
						}
					}
				}
				// Text of three characters or fewer is returned as normalised; longer text with no
				// match gives an empty string.
				if (strInfo.Length > 3)
				{
					strInfo = REG_EX_RETURN_VALUE(strInfo.ToUpper(), "([Q][T][F][\\s]?[0-9])([0-9])?([0-9])?");
					if (strInfo.Length > 0)
					{
						strInfo = strInfo.Replace("QTF", "").Trim();
					}


				}
				return strInfo;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("STR.REGEX_GET_QTF(" + ex.ToString() + ")");
				return "";
			}
		}
			
		public void REGEX_GET_QTFS(string strInfo,ref string QTF1,ref string QTF2)
		{
			try
			{
				strInfo = strInfo.ToUpper().Trim().Replace("\\", "/").Replace("AZ", "QTF").Replace("QTF=", "QTF ").Replace("QTF-", "QTF ").Replace("QTF =", "QTF ").Replace("  ", " ").Replace("Â", "");
				if (strInfo.IndexOf("QTF") == -1)
				{
					strInfo = strInfo.Replace(" /", " QTF ").Replace("  ", " ");
					if (strInfo.IndexOf("QTF") == -1 && strInfo.IndexOf(Convert.ToChar(176)) > 3)
					{
						strInfo = REG_EX_RETURN_VALUE(strInfo.ToUpper(), "[\\s]([0-9])([0-9])?([0-9])?[" + Convert.ToChar(176).ToString() + "]");
						if (strInfo.Length > 0)
						{
							strInfo = "QTF " + strInfo.Replace(Convert.ToChar(176).ToString(), "").Trim();
						}
					}
				}
				if (strInfo.Length > 3)
				{
					// The pattern also accepts a slash and a second value of one to three digits,
					// so "QTF 090/270" matches as a whole.
					strInfo = REG_EX_RETURN_VALUE(strInfo.ToUpper(), "([Q][T][F][\\s]?[0-9])([0-9])?([0-9])?(([/][0-9])([0-9])?([0-9])?)?");
					if (strInfo.Length > 0)
					{
						strInfo = strInfo.Replace("QTF", "").Trim();
						// A single number loses its leading zeros and 360 becomes 0. Anything
						// outside 0 to 360 becomes "1000", the value used here when no QTF is
						// found, and QTF2 is always "1000".
						if (NUMBER_THINGS.IS_NUMBER(strInfo) == true)
						{
							QTF1 = strInfo;
							if (Convert.ToInt32(QTF1) >= 0 & Convert.ToInt32(QTF1) <= 360)
							{
								QTF1 = Convert.ToInt32(QTF1).ToString();
								if (QTF1 == "360")
								{
									QTF1 = "0";
								}
							}
							else
							{
								QTF1 = "1000";
							}
							QTF2 = "1000";
						}
						else
						{
							// The text before the first slash and after the last slash are checked
							// separately, so "090/270" gives "90" and "270"; a half that is out of
							// range stays "1000".
							if (strInfo.IndexOf("/") > 0)
							{
								strInfo += "       ";
								string qtf = strInfo.Substring(0, strInfo.IndexOf("/")).Trim();
								string qtf2 = strInfo.Substring(strInfo.LastIndexOf("/") + 1).Trim();
								QTF1 = "1000";
								QTF2 = "1000";
								if (NUMBER_THINGS.IS_NUMBER(qtf) && Convert.ToInt32(qtf) >= 0 && Convert.ToInt32(qtf) <= 360)
								{
									QTF1 = Convert.ToInt32(qtf).ToString();
									if (QTF1 == "360")
									{
										QTF1 = "0";
									}
								}
								if (NUMBER_THINGS.IS_NUMBER(qtf2) && Convert.ToInt32(qtf2) >= 0 && Convert.ToInt32(qtf2) <= 360)
								{
									QTF2 = Convert.ToInt32(qtf2).ToString();
									if (QTF2 == "360")
									{
										QTF2 = "0";
									}
								}
							}
						}
					}
					else
					{
						//No QTF issued in the message.
						QTF1 = "1000";
						QTF2 = "1000";
					}
				}
				// Short input skips all matching and leaves QTF1 and QTF2 as the caller passed
				// them, so empty values become "1000" here; a null passed in makes Trim throw, and
				// the catch sets both to "1000".
				if (string.IsNullOrEmpty(QTF1.Trim()))
				{
					QTF1 = "1000";
				}
				if (string.IsNullOrEmpty(QTF2.Trim()))
				{
					QTF2 = "1000";
				}

			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("STR.REGEX_GET_QTF(" + ex.ToString() + ")");
				QTF1 = "1000";
				QTF2 = "1000";
			}
		}

		public string[] REGEX_GET_LOCATORS(string strInfo, string IgnoreLoc)
		{
			try
			{
				string strLoc1 = "";
				string strLoc2 = "";

				strInfo = strInfo.ToUpper().Trim();

				if (strInfo.Length > 3)
				{
					// Matches two letters A to R, two digits and an optional two letters A to X; a
					// four-character hit is padded to six with "MM". "CQ IO91 DE JO01AB" yields
					// "IO91MM" and "JO01AB".
					strLoc1 = REG_EX_RETURN_VALUE(strInfo.ToUpper(), "([A-R][A-R][0-9][0-9])([A-X][A-X])?");
					if (strLoc1.Length > 0)
					{
						// Every copy of the first match is removed before the second search, so
						// the same code cannot come back twice.
						strInfo = strInfo.Replace(strLoc1, "");
						if (strInfo.Length > 3)
						{
							strLoc2 = REG_EX_RETURN_VALUE(strInfo.ToUpper(), "([A-R][A-R][0-9][0-9])([A-X][A-X])?");
						}
					}
					if (strLoc1.Length == 4)
					{
						strLoc1 += "MM";
					}
					if (strLoc2.Length == 4)
					{
						strLoc2 += "MM";
					}

					//'remove self locs .
					if (IgnoreLoc.Length == 4)
					{
						// A four-character IgnoreLoc drops any result that contains it, so "IO91"
						// removes "IO91MM"; a null IgnoreLoc throws, and the method returns two
						// empty strings.
						if (strLoc1.Length >= 4 && strLoc1.IndexOf(IgnoreLoc) > -1)
						{
							strLoc1 = "";
						}
						if ((strLoc2.Length >= 4 && strLoc2.IndexOf(IgnoreLoc) > -1))
						{
							strLoc2 = "";
						}
					}

				}
				// The array always has two entries, and a lone result is moved into the first.
				if (strLoc1.Length == 0 & strLoc2.Length > 0)
				{
					strLoc1 = strLoc2;
					strLoc2 = "";
				}
				return new string[] { strLoc1, strLoc2 };

			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("STR.REGEX_GET_LOCATORS(" + ex.ToString() + ")");
				return new string[] { "", "" };
			}

		}
		public string REG_EX_RETURN_VALUE(string strThing, string pattern)
		{
			if (strThing == null) strThing = "";
			try
			{
				// Returns the whole text of the first match, or an empty string when nothing
				// matches; an invalid pattern is logged and returns the input itself.
				string rtn = Regex.Match(strThing, pattern).Groups[0].Value;
				return rtn;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("STR.REG_EX_BOOL(" + ex.ToString() + ")");
				return strThing;
			}
		}
		public bool REG_EX_BOOL(string strThing, string pattern)
		{
			if (strThing == null) strThing = "";
			try
			{
				MatchEvaluator SPAM = new MatchEvaluator(REG_EX_BOOL_MATCH);
				Regex rgx = new Regex(pattern, RegexOptions.Multiline | RegexOptions.IgnoreCase);
				// Each match is replaced by itself with seven extra characters in front, so the
				// length changes exactly when at least one match, even an empty one, was found.
				string rtn = rgx.Replace(strThing, SPAM);
				if (rtn.Length == strThing.Length)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("STR.REG_EX_BOOL(" + ex.ToString() + ")");
				return false;
			}
		}
		private string REG_EX_BOOL_MATCH(Match m)
		{
			try
			{
				return "NAUGHTY" + m.Groups[0].Value;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("STR.REG_EX_BOOL_MATCH(" + ex.ToString() + ")");
				return "";
			}
		}

		public bool FIND_TEXT_IN_STRING(string[] strWords, string strText, bool startswith = false)
		{
			try
			{
				// StartsWith compares with the current culture, and IndexOf(string) below is
				// culture-sensitive too. An empty array gives false, and null words or text are
				// caught and also give false.
				if (startswith == true)
				{
					foreach (string word in strWords)
					{
						if (strText.StartsWith(word, StringComparison.CurrentCulture) == true) return true;
					}
				}
				else
				{
					foreach (string word in strWords)
					{
						if (strText.IndexOf(word) > -1) return true;
					}
				}
				return false;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("STR.FIND_TEXT_IN_STRING(" + ex.ToString() + ")");
				return false;
			}
		}

		public string REPLACE_CARRIAGE_DATA(string incomingdata, string strRpl)
		{
			try
			{
				// Character 216, bell, tab, CR and LF each become strRpl on their own, so with a
				// space "A\r\nB" becomes "A  B".
				incomingdata = incomingdata.Replace(Convert.ToChar(216).ToString(), strRpl);
				incomingdata = incomingdata.Replace(Convert.ToChar(7).ToString(), strRpl);
				incomingdata = incomingdata.Replace(STRING_THINGS.GetVb_Tab, strRpl);
				incomingdata = incomingdata.Replace(STRING_THINGS.GetVb_Cr, strRpl);
				incomingdata = incomingdata.Replace(STRING_THINGS.GetVb_Lf, strRpl);
				return incomingdata;
			}
			catch
			{
				return "";
			}
		}
		public string CLEAN_CARRIAGE_DATA(string incomingdata)
		{
			try
			{
				//Bell is an end of record marker, from here on in. 
				//Replace any slashed-zero characters with plain zeros and drop stray bells.
				incomingdata = incomingdata.Replace(Convert.ToChar(216).ToString(), "0").Replace(Convert.ToChar(7).ToString(), "");

				//Replace any known return-type Carriage return data with single Bell (end of record marker).
				incomingdata = incomingdata.Replace(STRING_THINGS.GetVb_Cr + STRING_THINGS.GetVb_Lf, Convert.ToChar(7).ToString())
					.Replace(STRING_THINGS.GetVb_Lf + STRING_THINGS.GetVb_Cr, Convert.ToChar(7).ToString());
				incomingdata = incomingdata.Replace(STRING_THINGS.GetVb_Cr, Convert.ToChar(7).ToString())
					.Replace(STRING_THINGS.GetVb_Lf, Convert.ToChar(7).ToString());
				// Every line ending is a bell by now; pairs of bells collapse in one pass and what
				// remains becomes CRLF. "A\r\n\r\nB" turns into "A", two bells and "B", then one
				// bell, then "A\r\nB".
				incomingdata = incomingdata
						.Replace(Convert.ToChar(7).ToString() + Convert.ToChar(7).ToString(), Convert.ToChar(7).ToString())
						.Replace(Convert.ToChar(7).ToString(), STRING_THINGS.GetVb_CrLf);

				// Appending a CRLF and collapsing doubled CRLFs once means "A\r\n" ends with one
				// CRLF, not two; null input reaches the catch and gives a lone CRLF.
				incomingdata += STRING_THINGS.GetVb_CrLf;
				return incomingdata.Replace(STRING_THINGS.GetVb_CrLf + STRING_THINGS.GetVb_CrLf, STRING_THINGS.GetVb_CrLf);
			}
			catch
			{
				return STRING_THINGS.GetVb_CrLf;
			}
		}
		public bool IS_RETURN_CHAR(string strText)
		{
			try
			{
				string strStr = "";
				try
				{
					// Only the last character is checked; empty or null text makes Substring throw
					// and counts as false.
					strStr = strText.Substring(strText.Length - 1, 1);
				}
				catch
				{
					strStr = "";
				}

				if (strStr == STRING_THINGS.GetVb_Cr | strStr == STRING_THINGS.GetVb_CrLf | strStr == STRING_THINGS.GetVb_Lf)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
		}
		public string REPLACE_STRING_WITH_ANOTHER(string strText, string strToReplace, string strReplaceWith)
		{
			try
			{
				// Nothing happens when both strings are equal or strToReplace is empty. Replacing
				// two spaces with one in "a    b" takes two passes: "a  b", then "a b".
				if (strToReplace != strReplaceWith & strToReplace.Length > 0)
				{
					// Repeats until none are left. A replacement that contains strToReplace is
					// applied in a single pass only.
					while (strText.IndexOf(strToReplace) > -1)
					{
						strText = strText.Replace(strToReplace, strReplaceWith);
						if (strReplaceWith != null && strReplaceWith.IndexOf(strToReplace) > -1) break;
					}
				}

				return strText;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("REPLACE_STRING_WITH_ANOTHER(" + ex.ToString() + ")");
				return strText;
			}
		}
		public string REPLACE_CR_TO_WEB(string strData, int ReturnCrLf)
		{
			try
			{


				if (ReturnCrLf == 1)
				{
					strData = strData.Replace("<BR>", STRING_THINGS.GetVb_CrLf);
				}
				else
				{
					// CRLF and LF+CR pairs are replaced before lone CR and LF, so each pair
					// becomes one <BR> rather than two.
					strData = strData.Replace(STRING_THINGS.GetVb_CrLf, "<BR>")
					  .Replace(STRING_THINGS.GetVb_Lf + STRING_THINGS.GetVb_Cr, "<BR>").Replace(STRING_THINGS.GetVb_Cr, "<BR>").Replace(STRING_THINGS.GetVb_Lf, "<BR>");
				}
				return strData;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("REPLACE_CR_TO_SPACE(" + strData + " - " + ex.ToString() + ")");
				return "";
			}
		}
		public string REPLACE_CHEVRON_ETC_TO_WEB(string strData)
		{
			try
			{
				// & and ; are replaced before < and > are escaped, because the inserted &lt; and
				// &gt; contain both characters and would otherwise be altered.
				strData = REPLACE_CR_TO_WEB(strData.Replace("&", "_").Replace(";", ":").Replace("<", "&lt;").Replace(">", "&gt;"), 0);
				return strData;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("REPLACE_CHEVRON_ETC_TO_WEB(" + strData + " - " + ex.ToString() + ")");
				return "";
			}
		}
		public string REMOVE_NULL(string strData)
		{
			try
			{
				if (strData == null) strData = "";

				return strData;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("REMOVE_CARRIAGE_RETURN(" + strData + " - " + ex.ToString() + ")");
				return "";
			}
		}
		public string REMOVE_CARRIAGE_RETURN(string strData)
		{
			try
			{
				if (strData != null)
				{
					// Each line ending, paired or single, becomes one space; null is returned as
					// null.
					strData = strData.Replace(STRING_THINGS.GetVb_CrLf, " ").Replace(STRING_THINGS.GetVb_Lf + STRING_THINGS.GetVb_Cr, " ").Replace(STRING_THINGS.GetVb_Cr, " ").Replace(STRING_THINGS.GetVb_Lf, " ");
				}
				return strData;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("REMOVE_CARRIAGE_RETURN(" + strData + " - " + ex.ToString() + ")");
				return "";
			}
		}
		public string REMOVE_QUOTES(string textdata)
		{
			try
			{
				// Strips curly single quotes, characters 147 and 148, apostrophes, double quotes
				// and character 96, and turns backslashes into slashes.
				return textdata.Replace("‘", "").Replace("’", "").Replace(Convert.ToChar(147).ToString(), "").Replace(Convert.ToChar(148).ToString(), "").Replace("'", "").Replace(Convert.ToChar(34).ToString(), "").Replace(Convert.ToChar(96).ToString(), "").Replace("\\", "/");
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("REMOVE_QUOTES(" + textdata + " - " + ex.ToString() + ")");
				return "";
			}
		}
		public string REPLACE_QUOTES(string textdata, string replacer)
		{
			try
			{
				return textdata.Replace("‘", replacer).Replace("’", replacer).Replace("'", replacer).Replace(Convert.ToChar(34).ToString(), replacer).Replace(Convert.ToChar(147).ToString(), replacer).Replace(Convert.ToChar(148).ToString(), replacer).Replace(Convert.ToChar(96).ToString(), replacer).Replace("\\", "/");
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("REPLACE_QUOTES(" + textdata + " - " + ex.ToString() + ")");
				return "";
			}
		}
		public string REPLACE_BAD_ZERO(string textdata)
		{
			try
			{
				// Characters 216 and 248 both become the digit zero (48).
				return textdata.Replace(Convert.ToChar(216), Convert.ToChar(48)).Replace(Convert.ToChar(248), Convert.ToChar(48));
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("REPLACE_BAD_ZERO(" + textdata + " - " + ex.ToString() + ")");
				return "";
			}
		}
		public string SWAP_BACKSLASH(string text_to_do)
		{
			try
			{
				return text_to_do.Replace("\\", "/");
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("SWAP_BACKSLASH(" + text_to_do + " - " + ex.ToString() + ")");
				return "";
			}
		}
		public int GET_WORD_COUNT(string InputString, string searchWord)
		{
			try
			{
				// searchWord is used as a regular expression, so characters such as . or ? act as
				// pattern syntax. Matches that don't overlap are counted, and an invalid pattern
				// or null gives 0.
				MatchCollection matches = Regex.Matches(InputString, searchWord);
				return matches.Count;

			}
			catch
			{
				return 0;
			}
		}
		public string TRAILING_CHAR(string strCall, string strTrail)
		{
			try
			{
				//-Replace Trailing Character
				if (strCall.Length > 1)
				{
					// Removes a single trailing strTrail only when the text has more than one
					// character: "ABC/" with "/" gives "ABC", while "/" alone comes back unchanged
					// and null is returned as null.
					if (strCall.Substring(strCall.Length - 1, 1) == strTrail)
					{
						return strCall.Substring(0, strCall.Length - 1);
					}
					else
					{
						return strCall;
					}
				}
				else
				{
					return strCall;
				}
			}
			catch
			{
				return strCall;
			}
		}
	}
}
