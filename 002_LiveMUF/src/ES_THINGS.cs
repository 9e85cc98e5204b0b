/*
 * Holds the ES option settings as two mutable structs exposed through public static fields, so one
 * set of values is shared across the program. Because they are structs, copying clsES_OPTIONS into
 * a local gives a detached copy; a change must be assigned through ES_THINGS.clsES_OPTIONS.field
 * to be seen elsewhere.
 */
namespace Live_MUF
{
    public class ES_THINGS
    {
        public static ES_OPTIONS clsES_OPTIONS = new ES_OPTIONS();
        public struct ES_OPTIONS
        {
            public bool chkES_144050;
            public bool chkES_144200;
            public bool chkES_144300;
            public bool chkES_50JT6M;
            public bool chkES_70JT6M;
            public bool chkES_144WSJT;
            public bool chkES_144JT65;
            public int cboE_Layer_Height;
            public int cboE_USER_MASL;
            public int cbo_ES_Alarm;
            public bool chk_6m_Double;
            public bool chk_4m_Double;
            public bool chk_2m_Double;
            public bool chkCutMuf;
            public int txt_6m_MIN_QRB;
            public int txt_4m_MIN_QRB;
            public int txt_2m_MIN_QRB;
            public int txt_6m_MAX_QRB;
            public int txt_ALL_MIN_QRB_DOUBLE;
            public bool chk_SHOW_ES_WORLDWIDE;
            public int cbo_es_alarm_qrb;
            public bool chkEsWithFreq;
            public bool chkMufFilter;
            public bool chkForceMskAuto;
        }

        /// <summary>
        /// Each of the six bands has a minimum, a maximum and an on/off flag, all starting at zero
        /// and false.
        /// </summary>
        public static HF_ES_OPTIONS clsHF_ES_OPTIONS = new HF_ES_OPTIONS();
        public struct HF_ES_OPTIONS // 17/11/2017
        {
            public int int30mMin;
            public int int30mMax;
            public bool bln30m;
            public int int20mMin;
            public int int20mMax;
            public bool bln20m;
            public int int17mMin;
            public int int17mMax;
            public bool bln17m;
            public int int15mMin;
            public int int15mMax;
            public bool bln15m;
            public int int12mMin;
            public int int12mMax;
            public bool bln12m;
            public int int10mMin;
            public int int10mMax;
            public bool bln10m;
        }

    }
}
