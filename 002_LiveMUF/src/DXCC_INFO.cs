/*
 * Turns a callsign into a DXCC_INFO record by building comma-delimited keys from it and looking
 * them up in the shared search string SHARED_MAPPING.clsMappingData.strMySearch. A hit yields a
 * row number, and FIND_DXCC then reads that row of the shared two-dimensional table arrPrefixes
 * column by column. Keys are tried from the most specific to the least: exact-call keys first,
 * then prefixes from longest to shortest, so a longer key wins over a shorter one. Both shared
 * structures must be filled before FIND_DXCC is called. A miss or an exception returns a record
 * with mostly empty text, zero coordinates and blnPrimary false.
 */
using System;

namespace Live_MUF
{
    public class DXCC_ETC
    {
        public struct DXCC_INFO
        {
            //this is when someone fetches dxcc in a non-dxcc order.
            //It is used by that loop to determine whether it is searching for right one.
            public string FirstPrefix;
            /// <summary>
            /// In radians. The table holds thousandths of a degree, which FIND_DXCC divides by 1000
            /// and multiplies by pi/180. It stays 0 when the table cell is not numeric.
            /// </summary>
            public double Latitude;
            /// <summary>
            /// In radians, converted the same way as Latitude.
            /// </summary>
            public double longitude;
            public string CountryName;
            public string strSearch;
            public string ITU_Zone;
            public string CQ_Zone;
            public string continent;
            public string strLocator;
            /// <summary>
            /// Parsed with Convert.ToBoolean from column 9 of the table. Text other than True or
            /// False throws, which sends FIND_DXCC to its catch.
            /// </summary>
            public Boolean blnPrimary;
            public string strRegion;
            public string TimeZone;
            public string strDXCCid0;
            public string strDXCC_entity;
        }

        private ERROR_THINGS clsERR = new ERROR_THINGS();
        /// <summary>
        /// Used only to turn carriage characters in the extracted row number into spaces.
        /// </summary>
        private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();

        /// <summary>
        /// Precondition: SHARED_MAPPING.clsMappingData must already hold strMySearch and
        /// arrPrefixes. This method only reads them.
        /// </summary>
        public DXCC_INFO FIND_DXCC(string DxCall)
        {
            try
            {
                DXCC_INFO dx = default(DXCC_INFO);
                CALL_LOCS CN = new CALL_LOCS();
                clsLiveMufCalcs CC = new clsLiveMufCalcs();
                // The call is validated and uppercased first. strChangedCall keeps this form,
                // while DxCall below takes the suffix-replaced form.
                string strChangedCall = CN.VALIDATE_CALLSIGN(DxCall, false, CALL_LOCS.BADLOCTYPE.LOGGED_CALL_IGNORED, false).ToUpper();
                int index_of_SearchData = -1;
                int char_called = 0;
                string strFoundSearch = "";
                int i = 0;
                int len_called = 0;
                int double_called = 0;

                string temp_str_1 = CN.SUFFIX_ID_REPLACER(strChangedCall);
                DxCall = temp_str_1;




                char_called = System.Convert.ToInt32(DxCall.Length);

                len_called = DxCall.Length;
                // When SUFFIX_ID_REPLACER altered the call, one extra slot is reserved so that
                // both the replaced and the unreplaced call can be tried as exact keys.
                if ((strChangedCall != DxCall))
                {
                    double_called = 1;
                }
                string[] arrToFind = new string[len_called + double_called + 1];

                // Example with G4ABC and no replacement: six keys, ,G, ,G4, ,G4A, ,G4AB, ,G4ABC,
                // and ,=G4ABC, in that order. With a replacement, a seventh key ,=<unreplaced
                // call>, is added last. Clearing double_called inside the loop also lowers the
                // loop bound, so the loop stops after that slot.
                for (i = 0; i <= (len_called + double_called); i++)
                {
                    if (((double_called == 1) & (i == (len_called + double_called))))
                    {
                        double_called = 0;
                        arrToFind[i] = ",=" + strChangedCall + ",";
                    }
                    else if (i == (len_called))
                    {
                        arrToFind[i] = ",=" + (DxCall.Substring(0, i)) + ",";
                    }
                    else
                    {
                        arrToFind[i] = "," + (DxCall.Substring(0, (i + 1))) + ",";
                    }
                }


                // Walks the keys from the highest index down. This tries the exact '=' keys before
                // the prefixes, and longer prefixes before shorter ones.
                for (i = ((arrToFind.GetUpperBound(0))); ((i) >= (arrToFind.GetLowerBound(0))); i += -1)
                {
                    index_of_SearchData = SHARED_MAPPING.clsMappingData.strMySearch.IndexOf(arrToFind[i]);
                    if (index_of_SearchData > -1)
                    {
                        // On a hit, the row number is read from up to five characters after the
                        // next char 7 that follows the match, with commas and surrounding spaces
                        // removed.
                        strFoundSearch = SHARED_MAPPING.clsMappingData.strMySearch.Substring((SHARED_MAPPING.clsMappingData.strMySearch.IndexOf(System.Convert.ToChar(7), index_of_SearchData) + 1), 5).Replace(",", "").Trim();
                        strFoundSearch = clsSTRING_THINGS.REPLACE_CARRIAGE_DATA(strFoundSearch, " ");
                        if ((strFoundSearch.IndexOf(" ") > -1))
                        {
                            // Anything after the first space is dropped, leaving only the row
                            // number text.
                            strFoundSearch = strFoundSearch.Substring(0, strFoundSearch.IndexOf(" ")).Trim();
                        }
                        index_of_SearchData = Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(strFoundSearch));
                        // Pushing i below the lower bound ends the loop after the first hit. Each
                        // miss resets the index to -1, so no hit at all leaves -1.
                        i = arrToFind.GetLowerBound(0) - 1;
                    }
                    else
                    {
                        index_of_SearchData = -1;
                    }
                }

                if (index_of_SearchData > -1)
                {
                    dx.FirstPrefix = System.Convert.ToString(SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 0]);
                    if (NUMBER_THINGS.IS_NUMBER(SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 1]))
                    {
                        // Example: a cell of 51500 becomes 51.5 degrees, then about 0.8988
                        // radians.
                        dx.Latitude = (System.Convert.ToDouble(System.Convert.ToInt32(SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 1]) / 1000d)) * 0.017453292519943295d;
                    }
                    if (NUMBER_THINGS.IS_NUMBER(SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 2]))
                    {
                        dx.longitude = (System.Convert.ToDouble(System.Convert.ToInt32(SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 2]) / 1000d)) * 0.017453292519943295d;
                    }


                    dx.strLocator = SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 8];
                    dx.CountryName = SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 3];
                    dx.ITU_Zone = SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 5].ToString();
                    dx.CQ_Zone = SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 6].ToString();
                    dx.continent = SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 7].ToString();
                    // Any '=' in the region column is stripped.
                    dx.strRegion = SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 10].ToString().Replace("=", "");
                    dx.TimeZone = SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 11].ToString();
                    dx.strSearch = SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 4].ToString();
                    dx.blnPrimary = System.Convert.ToBoolean(SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 9].ToString());
                    dx.strDXCCid0 = SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 12].ToString();
                    dx.strDXCC_entity = SHARED_MAPPING.clsMappingData.arrPrefixes[index_of_SearchData, 13].ToString();
                    return dx;
                }
                else
                {
                    // Not found: the text fields are set empty and both coordinates stay 0.
                    dx.CountryName = "";
                    dx.strLocator = "";
                    dx.ITU_Zone = "";
                    dx.CQ_Zone = "";
                    dx.continent = "";
                    dx.strRegion = "";
                    dx.TimeZone = "";
                    dx.strDXCC_entity = "";
                    dx.strDXCCid0 = "";
                    dx.blnPrimary = false;
                    dx.strSearch = "";
                    dx.FirstPrefix = "";
                    return dx;

                }


            }
            catch
            {
                // Any exception lands here, such as a row number outside arrPrefixes or an
                // unparsable primary flag. FirstPrefix keeps its default null in this path.
                DXCC_INFO dxe = default(DXCC_INFO);
                dxe.CountryName = "";
                dxe.strLocator = "";
                dxe.ITU_Zone = "";
                dxe.CQ_Zone = "";
                dxe.continent = "";
                dxe.strRegion = "";
                dxe.TimeZone = "";
                dxe.strDXCC_entity = "";
                dxe.strDXCCid0 = "";
                dxe.blnPrimary = false;
                dxe.strSearch = "";
                return dxe;
            }
        }
    }
}
