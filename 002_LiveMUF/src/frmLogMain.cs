/*
 * Declares the state and control references of a Windows Forms form that holds many grids, text
 * boxes, combo boxes, menus, timers, dialogs and tool tips, plus one handler that runs when the
 * form is activated. The handler passes the form's window handle, turned into a string, to
 * clsFORM_THINGS.FOCUS_TABBED_FORM and discards any exception that call throws. None of the fields
 * has an initializer, so until code assigns them each control, Thread and string field is null,
 * each bool is false and each int is 0. The bool, int, string and Thread fields are instance state
 * that any method of the form can read and set between calls.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using Live_MUF;
using System.ComponentModel.Design;

namespace Live_MUF
{
    public partial class frmLogMain : System.Windows.Forms.Form
    {
        // Used for update record function
        private cls_mirenex.log_settings clsUpdateRecord;

        // whenever we start a begin edit, just record the os=_Num (from qso), to this variable
        private int intEditQsoRecord;

        // to retrieve the call data from the online servers
        private Thread thrCallLookup;

        // to record the initial start of the form
        private bool initialStart;

        // to increment and decrement changed events
        private int intIsInEditChange;

        /// <summary>
        /// Starts at 0 because it has no initializer, so a read before any assignment gets 0 rather
        /// than a stored value; blnEditMode below likewise starts false.
        /// </summary>
        private int ilog_Num;
        private bool blnEditMode;

        // store the DXCC id showing in the QSO to prevent recalula;ting changed DXC
        private int myEditQsiDXCC;

        /// <summary>
        /// Starts false; like the other bool flags declared below it, it changes only when code
        /// sets it, and nothing here clears it again.
        /// </summary>
        private bool myRefreshRtf;

        // single thead
        private bool blnTHREAD_CALL_LOOKUP;

        /// <summary>
        /// Null until a thread is stored here. A .NET Thread object can be started only once,
        /// because a second Start throws ThreadStateException, so repeating the work means creating
        /// and storing a new Thread rather than restarting the old one.
        /// </summary>
        private Thread thrSingleCallLocUpdate;

        /// <summary>
        /// Starts false; this and the other bool fields below carry no default other than false, so
        /// code that tests them before any assignment takes the false branch.
        /// </summary>
        private bool boolSubmitLocToLM;

        private bool blnLocCfm;

        /// <summary>
        /// Null until assigned, so any member access on it before then throws
        /// NullReferenceException.
        /// </summary>
        private socket_to_me.ALL_telnet_connect clsTelnetTypeSettings;

        private bool boolMiniBusy;

        private bool boolHFCtest;

        // store the submit region so only the righ submit windo submit (as we have
        // forms that get submit on callsign change, if we do that whole region check
        private bool boolDXCC_CHANGER;

        /// <summary>
        /// This string and the two below it start as null, not empty, so calling Length or Trim on
        /// them before assignment throws; string.IsNullOrEmpty handles both null and empty.
        /// </summary>
        private string strCopyText;
        private string strGrabSpotCall;
        private string strGrabSpotFreq;
        /// <summary>
        /// Null until assigned. In Windows Forms an IContainer is where components such as timers
        /// and tool tips are collected, so that disposing the container disposes all of them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Runs on the UI thread each time the form becomes the active form, whether the user
        /// clicked it or code called Activate. Reading Handle creates the window handle if it does
        /// not exist yet, and IntPtr.ToString renders it as a decimal number, which is the text the
        /// focus routine receives.
        /// </summary>
        private void frmLogMain_Activated(object sender, System.EventArgs e)
        {
            // Any exception from the focus call, of any type, is caught and dropped, so activating
            // the form never fails because of it and no error reaches the user.
            try
            {
                // my proceedure will only change the focus if it''s different
                clsFORM_THINGS.FOCUS_TABBED_FORM(Handle.ToString());
            }
            catch
            {
            }
        }
        /// <summary>
        /// The fields from here on are control references; each is null until assigned, and a
        /// handler that touches one before then throws NullReferenceException.
        /// </summary>
        private ToolStripContainer ToolStripContainer1;
        private TabControlDnD tabLog;
        private TextBox txt_log_finish;
        private TextBox txt_log_start;
        /// <summary>
        /// For the DataGridView fields, an empty cell's Value can be null, or DBNull when the grid
        /// is bound to a DataTable, so converting a cell value needs to guard against both.
        /// </summary>
        private DataGridView grid_log_search;
        /// <summary>
        /// The upper frequency bound is a TextBox, as is search_min_freq declared below, so both
        /// bounds arrive as text and must be parsed before they can be compared as numbers.
        /// </summary>
        private TextBox search_max_freq;
        private TextBox txt_dxs_equip;
        private TextBox search_min_freq;
        private TextBox search_qrb;
        private TextBox search_loc;
        private ComboBox search_prop;
        private ComboBox search_mode;
        private ComboBox search_state;
        private ComboBox search_iota;
        private TextBox search_call;
        private DataGridView grid_qso;
        private TextBox txt_dxs_phone;
        private DataGridView grid_dxs;
        private TextBox txt_dxs_wab;
        private CheckBox chk_dxs_old;
        private CheckBox chk_dxs_noqsl;
        private TextBox txt_dxs_manager;
        private TextBox txt_dxs_email;
        private TextBox txt_dxs_name;
        private TextBox txt_dxs_address;
        private TextBox txt_dxs_loc;
        private ComboBox cbo_dxs_state;
        private ComboBox cbo_dxs_iota;
        private TextBox txt_dxs_call;
        private Label lblNewIota;
        private Label lblNewCounty;
        private Label lblNewLoc;
        private Label lblNewDxcc;
        private Label lblQtfReverse;
        private Label lblQtf;
        private Label lblQrb;
        private TextBox txt_xband;
        private TextBox txtDateFinish;
        private CheckBox chk_qsl_out;
        private CheckBox chk_qsl_in;
        private ComboBox cboState;
        private ComboBox ddl_Contest;
        /// <summary>
        /// txtNrIn, txtNrOut, txtRstOut and txtRstIn are plain TextBoxes, so the control itself
        /// enforces no format or range on what is typed into them.
        /// </summary>
        private TextBox txtNrIn;
        private TextBox txtNrOut;
        private TextBox txtRstOut;
        private TextBox txtRstIn;
        private DataGridView grid_home;
        private ComboBox cbo_home_dxcc;
        private TextBox txt_home_masl;
        private TextBox txt_home_phone;
        private TextBox txt_home_wab;
        private TextBox txt_home_manager;
        private TextBox txt_home_email;
        private TextBox txt_home_opname;
        private TextBox txt_home_address1;
        private TextBox txt_home_loc;
        private ComboBox cbo_home_state;
        private ComboBox cbo_home_iota;
        private TextBox txt_home_call;
        private DataGridView grid_band;
        private ComboBox cbo_band_call;
        private TextBox txt_bandset_freq;
        private ComboBox cbo_band_prop;
        private ComboBox cbo_band_mode;
        private ComboBox cbo_band_equip;
        private DataGridView grid_equip;
        private TextBox txt_equip_Watts;
        private TextBox txt_equip_notes;
        private TextBox txt_equip_magl;
        private TextBox txt_equip_amp;
        private TextBox txt_equip_ant;
        private TextBox txt_equip_rig;
        private DataGridView grid_contest;
        private TextBox txt_ctest_freq;
        private ComboBox cbo_ctest_mode;
        private TextBox txt_ctest_name;
        private CheckBox chk_ctest_dxccmult;
        private CheckBox chk_ctest_km_points;
        private CheckBox chk_ctest_serial;
        private TextBox txt_ctest_finish;
        private TextBox txt_ctest_start;
        private TextBox txtCallsign;
        private CheckBox chkQslRequested;
        private TextBox txtFreq;
        /// <summary>
        /// One of two ToolTip components in this form; the other is frmTelConToolTips. Each ToolTip
        /// keeps its own text per control, so text set through one is not shown by the other.
        /// </summary>
        private ToolTip tt_Logger;
        private CheckBox chkDxCluster;
        private ComboBox cboProp;
        private ComboBox cboMode1;
        private ComboBox cboEquip;
        private TextBox txtRemarks;
        private ComboBox cboDXCC;
        private ComboBox cboIota;
        private TextBox txtName;
        private TextBox txtFinishTime;
        private TextBox txtStartTime;
        private TextBox txtDateStart;
        private DataGridView grid_dxcc;
        private TextBox txt_dxcc_alternate_ref;
        private TextBox txt_dxcc_name;
        private TextBox txt_dxcc_ref;
        private TextBox txt_dxcc_lon;
        private TextBox txt_dxcc_lat;
        private TextBox txt_dxcc_date_finish;
        private TextBox txt_dxcc_date_start;
        private TextBox txt_dxcc_number;
        private TextBox txt_dxcc_region;
        private TextBox txt_dxcc_tz;
        private TextBox txt_dxcc_continent;
        private TextBox txt_dxcc_cq;
        private TextBox txt_dxcc_itu;
        /// <summary>
        /// Some fields spell out System.Windows.Forms in full and others rely on the using
        /// directive; both forms name the same type, so they can be mixed freely.
        /// </summary>
        private System.Windows.Forms.TextBox txtctestextra;
        private MenuStrip mnustrip_main;
        private Label lblDxccInfo;
        private CheckBox chkQsoOK;
        private ComboBox cboMyCall;
        private TextBox txtPwr;
        private TextBox txtLoc;
        private TextBox txtWab;
        private TextBox txtManager;
        private TextBox txtCounty;
        private TextBox txt_band_pwr;
        private Label lblBandSettingsID;
        private Label lblBandSetRow;
        /// <summary>
        /// Declaring a ToolStripMenuItem field does not put it on any strip; an item appears in
        /// this ContextMenuStrip only after it is added to the strip's Items collection, and the
        /// strip appears only for controls whose ContextMenuStrip property is set to it or when
        /// code calls Show.
        /// </summary>
        private ContextMenuStrip ctxQso;
        private ToolStripMenuItem mnuEditQso;
        private Label lblRecordNumber;
        private Button cmdQuit;
        private Button cmdNextQso;
        private Button cmdCq;
        private Button cmdSaveEdit;
        private ContextMenuStrip ctxDXCC;
        private ToolStripMenuItem mnuSpotToLog;
        private Label lbl_log_RecCount;
        private Label lblGetQrgCat;
        private ComboBox cboDXCTalk;
        private ComboBox cboDXCSubmit;
        private ComboBox cboDXC_LIST;
        private Button cmdClearQso;
        private TextBox txt_dxcc_prime;
        private TextBox txt_dxcc_prefix_lookup;
        private Label lbl_dxcc_id;
        private ComboBox cboMode2;
        private Label lbl_contest_id;
        private CheckBox chk_ctest_mult;
        private TextBox txt_ctest_remarks;
        private Label lblDupe;
        private TextBox search_county;
        private ComboBox search_contest;
        private ComboBox search_DXCC;
        private CheckBox search_ok;
        private ToolStripMenuItem mnuCopy;
        private ToolStripMenuItem mnuCallsignToLog;
        private ToolStripMenuItem mnuFreqToLog;
        private ToolStripSeparator mnuDxcc3;
        private ToolStripMenuItem mnuVFO_A;
        private ToolStripMenuItem mnuVFO_B;
        private ToolStripMenuItem mnuDxcc1;
        private ToolStripMenuItem mnuDxcc2;
        private ToolStripMenuItem mnuSpotToSpotTool;
        private ToolStripMenuItem mnuSpotToBeacon;
        private System.Windows.Forms.ToolStripMenuItem mnuFreqToRig;
        private System.Windows.Forms.Label lbl_equip_id;
        private System.Windows.Forms.TextBox txt_home_county;
        private System.Windows.Forms.Label lbl_home_callsign_id;
        private System.Windows.Forms.ComboBox cboSearchNumberRecs;
        private System.Windows.Forms.ComboBox cboSearchMapType;
        private System.Windows.Forms.TextBox txt_dxs_county;
        private System.Windows.Forms.CheckBox chkSearchIncXband;
        private System.Windows.Forms.Label lblNewState;
        private System.Windows.Forms.Label lblNewCallsign;
        private System.Windows.Forms.Label lblIotaName;
        private System.Windows.Forms.Label lblDxccExtra;
        private System.Windows.Forms.TextBox txtQsoCq;
        private System.Windows.Forms.TextBox txtQsoItu;
        private System.Windows.Forms.CheckBox chk_ctest_itu;
        private System.Windows.Forms.CheckBox chk_ctest_cq;
        private System.Windows.Forms.CheckBox chk_ctest_use_loc;
        private System.Windows.Forms.Button cmd_ctest_export_VHF;
        private System.Windows.Forms.TextBox txt_home_country;
        private System.Windows.Forms.TextBox txt_home_postcode;
        private System.Windows.Forms.TextBox txt_home_city;
        private System.Windows.Forms.TextBox txt_home_address2;
        private System.Windows.Forms.CheckBox chk_ctest_loc_mult;
        private System.Windows.Forms.SaveFileDialog dlgSaveFileVHFContest;
        private System.Windows.Forms.TextBox txt_dxcc_deleted;
        /// <summary>
        /// Controls such as this RichTextBox may only be read or written on the thread that created
        /// them, so updates coming from work run on the Thread fields above must go through Invoke
        /// or BeginInvoke.
        /// </summary>
        private RichTextBox rtfDXC;
        private Panel pnlInfo;
        /// <summary>
        /// Written in full because System.Threading, imported at the top, also defines a Timer, and
        /// with both namespaces imported the short name Timer would be ambiguous and fail to
        /// compile. This timer raises Tick on the UI thread, so its handler can update controls
        /// directly.
        /// </summary>
        private System.Windows.Forms.Timer tmrFlasher;
        private ToolStripMenuItem mnuQslInfo;
        private ToolStripMenuItem mnuLogSettings;
        private ToolStripMenuItem mnuQrbInfo;
        private Label lblMufInd;
        private Label lblQtfDxc;
        private Button cmdSubmitSpot;
        private TextBox txtSpotLoc;
        private TextBox txtSpotFreq;
        private TextBox txtSpotCall;
        private ComboBox txtSpotMode;
        private ToolTip frmTelConToolTips;
        private Label lblQRBDxc;
        private Splitter spltDxc1;
        private DataGridView grid_iota;
        private ComboBox cbo_iota_number;
        private TextBox txt_iota_name;
        private TextBox txt_iota_dxcc;
        private ComboBox cbo_iota_Cont;
        private Panel pnlLog;
        private Splitter SplTalk;
        private RichTextBox rtfTalk;
        private ToolStripMenuItem mnuShowTalk;
        private TextBox txtSpotRst;
        private TextBox search_dxmanager;
        private CheckBox chkDontQsl;
        private ContextMenuStrip ctxCallsign;
        private Splitter spltLogger;
        private Button cmdUpdateDxccFromWeb;
        /// <summary>
        /// Also a UI-thread timer. It raises Tick only while Enabled is true, and a slow Tick
        /// handler delays other UI events because it runs in the same message loop.
        /// </summary>
        private System.Windows.Forms.Timer tmrCat;
        private TextBox txt_iota_only_dxcc;
        private Button cmdUpdateIotaFromWeb;
        private ComboBox Search_type;
        /// <summary>
        /// First of five pairs of award type and id ComboBoxes; the remaining pairs are declared
        /// further down in the order 5, 4, 3, 2, so their order of declaration does not follow
        /// their numbering.
        /// </summary>
        private ComboBox cboAwardType1;
        private ComboBox cboAwardId1;
        private DataGridView grid_awards;
        private Button cmd_awd_from_file;
        private TextBox txt_awd_dxcc_number;
        private ComboBox cbo_awd_type;
        private TextBox txt_awd_name;
        private TextBox txt_awd_id;
        private OpenFileDialog dlgOpenAwardFile;
        private ComboBox cboAwardType5;
        private ComboBox cboAwardId5;
        private ComboBox cboAwardType4;
        private ComboBox cboAwardId4;
        private ComboBox cboAwardType3;
        private ComboBox cboAwardId3;
        private ComboBox cboAwardType2;
        private ComboBox cboAwardId2;
        private TextBox search_cq;
        private TextBox search_itu;
        private ComboBox Search_Award;
        private CheckBox chk_ctest_loc_uk_mult;
        private ComboBox Search_operator;
        private Button cmd_ctest_export_HF;
        private OpenFileDialog dlgHfTemplate;
        private Label lblQtfCtest;
        private ToolStripMenuItem mnuDeleteQso;
        private System.Windows.Forms.ToolStripMenuItem mnuBackupDatabase;
        private ToolStripMenuItem mnuUsCounty;
        private ToolStripMenuItem mnuClearRecord;
        private ToolStripMenuItem mnuFreqPopup;
        /// <summary>
        /// These fields carry only a type name and a number, so nothing in their names ties them to
        /// a tab, table or task. Numbers such as Label14, Label17, Label23 and Label82 are not
        /// consecutive, so they do not count the controls.
        /// </summary>
        private DataGridView DataGridView1;
        private RichTextBox RichTextBox1;
        private Splitter Splitter1;
        private RichTextBox RichTextBox2;
        private ComboBox ComboBox1;
        private ComboBox ComboBox2;
        private ComboBox ComboBox3;
        private Splitter Splitter2;
        private Label Label14;
        private Label Label17;
        private Label Label23;
        private Button Button2;
        private TextBox TextBox1;
        private TextBox TextBox2;
        private TextBox TextBox3;
        private TextBox TextBox4;
        private ComboBox ComboBox4;
        private DataGridView DataGridView2;
        private Label Label82;
        private Label Label84;
        private TextBox TextBox5;
        private ComboBox ComboBox5;
        private TextBox TextBox6;
        private ComboBox ComboBox6;
        private ComboBox ComboBox7;
        private ComboBox ComboBox8;
        private DataGridView DataGridView3;
        private Label Label111;
        private ComboBox ComboBox9;
        private ComboBox ComboBox10;
        private TextBox TextBox7;
        private TextBox TextBox8;
        private ComboBox ComboBox11;
        private TextBox TextBox9;
        private CheckBox CheckBox2;
        private ComboBox ComboBox12;
        private ComboBox ComboBox13;
        private CheckBox CheckBox3;
        private ComboBox ComboBox14;
        private ComboBox ComboBox15;
        private TextBox TextBox10;
        private TextBox TextBox11;
        private TextBox TextBox12;
        private TextBox TextBox13;
        private TextBox TextBox14;
        private TextBox TextBox15;
        private TextBox TextBox16;
        private ComboBox ComboBox16;
        private ComboBox ComboBox17;
        private ComboBox ComboBox18;
        private ComboBox ComboBox19;
        private TextBox TextBox17;
        private DataGridView DataGridView4;
        private Button Button8;
        private CheckBox CheckBox5;
        private CheckBox CheckBox6;
        private Button Button9;
        private CheckBox CheckBox7;
        private CheckBox CheckBox8;
        private CheckBox CheckBox9;
        private TextBox TextBox18;
        private CheckBox CheckBox10;
        private Label Label126;
        private TextBox TextBox19;
        private ComboBox ComboBox20;
        private TextBox TextBox20;
        private CheckBox CheckBox11;
        private CheckBox CheckBox12;
        private CheckBox CheckBox13;
        private TextBox TextBox21;
        private TextBox TextBox22;
        private DataGridView DataGridView5;
        private Button Button13;
        private TextBox TextBox23;
        private Label Label132;
        private TextBox TextBox24;
        private TextBox TextBox25;
        private TextBox TextBox26;
        private TextBox TextBox27;
        private TextBox TextBox28;
        private TextBox TextBox29;
        private TextBox TextBox30;
        private TextBox TextBox31;
        private TextBox TextBox32;
        private TextBox TextBox33;
        private TextBox TextBox34;
        private TextBox TextBox35;
        private TextBox TextBox36;
        private TextBox TextBox37;
        private TextBox TextBox38;
        private DataGridView DataGridView6;
        private Button Button17;
        private TextBox TextBox39;
        private ComboBox ComboBox21;
        private TextBox TextBox40;
        private TextBox TextBox41;
        private DataGridView DataGridView7;
        private Button Button19;
        private TextBox TextBox42;
        private ComboBox ComboBox22;
        private TextBox TextBox43;
        private TextBox TextBox44;
        private ComboBox ComboBox23;
        private DataGridView DataGridView8;
        private TextBox TextBox45;
        private TextBox TextBox46;
        private TextBox TextBox47;
        private CheckBox CheckBox14;
        private CheckBox CheckBox15;
        private TextBox TextBox48;
        private TextBox TextBox49;
        private TextBox TextBox50;
        private TextBox TextBox51;
        private TextBox TextBox52;
        private TextBox TextBox53;
        private ComboBox ComboBox24;
        private ComboBox ComboBox25;
        private TextBox TextBox54;
        private DataGridView DataGridView9;
        private TextBox TextBox55;
        private TextBox TextBox56;
        private TextBox TextBox57;
        private TextBox TextBox58;
        private TextBox TextBox59;
        private Label Label164;
        private TextBox TextBox60;
        private ComboBox ComboBox26;
        private TextBox TextBox61;
        private TextBox TextBox62;
        private TextBox TextBox63;
        private TextBox TextBox64;
        private TextBox TextBox65;
        private TextBox TextBox66;
        private TextBox TextBox67;
        private ComboBox ComboBox27;
        private ComboBox ComboBox28;
        private TextBox TextBox68;
        private DataGridView DataGridView10;
        private Label Label178;
        private TextBox TextBox69;
        private TextBox TextBox70;
        private TextBox TextBox71;
        private TextBox TextBox72;
        private TextBox TextBox73;
        private TextBox TextBox74;
        /// <summary>
        /// The only TabPage field declared here; any other tab pages can be reached only through
        /// their TabControl's TabPages collection.
        /// </summary>
        private TabPage TabPage12;
        private System.Windows.Forms.Panel pnl_qsl_extra;
        private System.Windows.Forms.TextBox qsl_comments;
        private System.Windows.Forms.TextBox qsl_sent_via;
        private System.Windows.Forms.TextBox qsl_rcvd_via;
        /// <summary>
        /// Both date fields are TextBoxes, so a date arrives as whatever text was typed and must be
        /// parsed before it can be stored or compared as a date.
        /// </summary>
        private System.Windows.Forms.TextBox qslsdate;
        private System.Windows.Forms.TextBox qslrdate;
        /// <summary>
        /// The lotw_ and eqsl_ fields repeat the four-TextBox set used for qsl_sent_via,
        /// qsl_rcvd_via, qslsdate and qslrdate, giving twelve boxes in total, so clearing or
        /// filling the set consistently means touching all twelve.
        /// </summary>
        private System.Windows.Forms.TextBox lotw_qsl_sent;
        private System.Windows.Forms.TextBox lotw_qsl_rcvd;
        private System.Windows.Forms.TextBox lotw_qslsdate;
        private System.Windows.Forms.TextBox lotw_qslrdate;
        private System.Windows.Forms.TextBox eqsl_qsl_sent;
        private System.Windows.Forms.TextBox eqsl_qsl_rcvd;
        private System.Windows.Forms.TextBox eqsl_qslsdate;
        private System.Windows.Forms.TextBox eqsl_qslrdate;
        private System.Windows.Forms.TextBox txtQslXCallsign;
        /// <summary>
        /// QslXid and lQslX_id are two separate Labels whose names differ only in their prefix and
        /// underscore, so check which of the two a change is meant to target.
        /// </summary>
        private System.Windows.Forms.Label QslXid;
        private System.Windows.Forms.Label lQslX_id;
        private System.Windows.Forms.DataGridView grid_qsl_extra;
        /// <summary>
        /// Another Label; like the other labels, it shows only the text code assigns to it and
        /// holds no value apart from that text.
        /// </summary>
        private System.Windows.Forms.Label lQslXUpdated;
        private System.Windows.Forms.TextBox credit_granted;
        private System.Windows.Forms.TextBox credit_submitted;
        private System.Windows.Forms.ToolStripMenuItem mnuLuPropMode;
        private System.Windows.Forms.Label lblAutoLoc;
        private System.Windows.Forms.Label lblQtfHim2Me;
        /// <summary>
        /// A ToolStripMenuItem raises Click only after a handler is attached to it; the field
        /// declaration on its own wires up nothing.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuRefreshDxc;
    }
}
