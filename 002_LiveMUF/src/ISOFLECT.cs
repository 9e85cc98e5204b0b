/*
 * Collects location records in the public arrFLECT list. Each ADD_NEW_LOCATION call appends one
 * ISO_DATA holding the given ISO value, latitude and longitude, with IND set to 1.
 */
using System.Collections;

namespace Live_MUF
{
    public class ISOFLECT
    {
        public ArrayList arrFLECT = new ArrayList();

        internal class ISO_DATA
        {
            internal int ISO;
            internal double lat;
            internal double lon;
            internal double IND;

            public ISO_DATA(int ISO, double lat , double lon, int IND = 1)
            {
                this.ISO = ISO;
                this.lat = lat;
                this.lon = lon;
                this.IND = IND;
            }
        }
       

        public void ADD_NEW_LOCATION(int ISO, double lat, double lon)
        {
            arrFLECT.Add(new ISO_DATA(ISO, lat, lon, 1));
        }
    }
}
