using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Live_MUF
{
	public partial class frmLogMain : Form
	{
		private void cmdClearQslX_Click(object sender, EventArgs e)
		{
			try
			{
				this.QslXid.Text = "????????";
				foreach (object obj in this.pnl_qsl_extra.Controls)
				{
					Control component = (Control)obj;
					if (component != null && component is TextBox)
					{
						TextBox textBox = (TextBox)component;
						textBox.Text = "";
					}
				}
				this.grid_qsl_extra.DataSource = null;
				this.grid_qsl_extra.Rows.Clear();
				this.grid_qsl_extra.Columns.Clear();
			}
			catch (Exception)
			{
			}
		}

		private void cmdQslExtraSave_Click(object sender, EventArgs e)
		{
			try
			{
				if (NUMBER_THINGS.IS_NUMBER(this.QslXid.Text) && Convert.ToInt32(this.QslXid.Text) > 0)
				{
					string text = null;
					string text2 = null;
					text2 = this.QslXid.Text;
					ADD_DATA add_DATA = new ADD_DATA();
					text = add_DATA.UPDATE_QSL_EXTRA(Convert.ToInt32(this.QslXid.Text), this.eqsl_qslrdate.Text, this.eqsl_qslsdate.Text, this.lotw_qslrdate.Text, this.lotw_qslsdate.Text, this.eqsl_qsl_rcvd.Text, this.eqsl_qsl_sent.Text, this.lotw_qsl_rcvd.Text, this.lotw_qsl_sent.Text, this.qslrdate.Text, this.qslsdate.Text, this.qsl_rcvd_via.Text, this.qsl_sent_via.Text, this.qsl_comments.Text, this.credit_submitted.Text, this.credit_granted.Text);
					this.txtQslXCallsign.Text = this.strQslXSearch;
					this.cmdQslExtraSearch_Click(null, null);
					this.lQslXUpdated.Text = text;
					for (int num = 0; num <= this.grid_qsl_extra.Rows.Count - 1; num++)
					{
						if (this.grid_qsl_extra.Rows[num].Cells["qso_id"].Value.ToString() == text2)
						{
							this.QslXid.Text = Convert.ToInt32(this.grid_qsl_extra.Rows[num].Cells["qso_id"].Value).ToString().Trim();
							this.txtQslXCallsign.Text = this.grid_qsl_extra.Rows[num].Cells["Callsign"].Value.ToString().Trim();
							this.eqsl_qslrdate.Text = this.grid_qsl_extra.Rows[num].Cells["eqsl_qslrdate"].Value.ToString().Trim();
							this.eqsl_qslsdate.Text = this.grid_qsl_extra.Rows[num].Cells["eqsl_qslsdate"].Value.ToString().Trim();
							this.lotw_qslrdate.Text = this.grid_qsl_extra.Rows[num].Cells["lotw_qslrdate"].Value.ToString().Trim();
							this.lotw_qslsdate.Text = this.grid_qsl_extra.Rows[num].Cells["lotw_qslsdate"].Value.ToString().Trim();
							this.eqsl_qsl_rcvd.Text = this.grid_qsl_extra.Rows[num].Cells["eqsl_qsl_rcvd"].Value.ToString().Trim();
							this.eqsl_qsl_sent.Text = this.grid_qsl_extra.Rows[num].Cells["eqsl_qsl_sent"].Value.ToString().Trim();
							this.lotw_qsl_rcvd.Text = this.grid_qsl_extra.Rows[num].Cells["lotw_qsl_rcvd"].Value.ToString().Trim();
							this.lotw_qsl_sent.Text = this.grid_qsl_extra.Rows[num].Cells["lotw_qsl_sent"].Value.ToString().Trim();
							this.qslrdate.Text = this.grid_qsl_extra.Rows[num].Cells["qslrdate"].Value.ToString().Trim();
							this.qslsdate.Text = this.grid_qsl_extra.Rows[num].Cells["qslsdate"].Value.ToString().Trim();
							this.qsl_rcvd_via.Text = this.grid_qsl_extra.Rows[num].Cells["qsl_rcvd_via"].Value.ToString().Trim();
							this.qsl_sent_via.Text = this.grid_qsl_extra.Rows[num].Cells["qsl_sent_via"].Value.ToString().Trim();
							this.qsl_comments.Text = this.grid_qsl_extra.Rows[num].Cells["qsl_comments"].Value.ToString().Trim();
							this.credit_submitted.Text = this.grid_qsl_extra.Rows[num].Cells["credit_submitted"].Value.ToString().Trim();
							this.credit_granted.Text = this.grid_qsl_extra.Rows[num].Cells["credit_granted"].Value.ToString().Trim();
							this.grid_qsl_extra.Rows[num].Selected = true;
							this.grid_qsl_extra.FirstDisplayedScrollingRowIndex = num;
							break;
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();

		private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();

		private cls_LogLookups clsLogLookups = new cls_LogLookups();

		private ERROR_THINGS clsERR = new ERROR_THINGS();

		private FILE_THINGS clsFILE_THINGS = new FILE_THINGS();

		private clsLiveMufCalcs clsMUF_CALCS = new clsLiveMufCalcs();

		private string strDXCType = "";

		private string strDXCtext = "";

		private string strCallChange = "";

		private string strLocChange = "";

		private string strHomeCallChange = "";

		private string strHomeLocChange = "";

		private string strFreqChange = "";

		private string strContestChange = "";

		private string strIOTA_Change = "";

		private CALL_LOCS clsCALL_LOCS = new CALL_LOCS();

		private IntPtr LoggerHandle = IntPtr.Zero;

		private string logger_Number = "";

		private bool blnFlasher = true;

		private string DxcSpotcallsign = "";

		private string DxcSpotlocator = "";

		private bool boolSubmitLocToPRIRARIX = true;

		private string miniLocCheck = "";

		private string miniSpotMode = "";

		private string miniSpotFreq = "";

		private string strHFTemplate = "";

		private string strAllTimeNewDxcc = "!!!";

		private CAT_LOGGER clsCAT_LOGGER = new CAT_LOGGER();

		private string TCallForContext = "";

		private ContextMenu cm = new ContextMenu();

		private TextBox Tcm = new TextBox();

		private string strQslXSearch = "";

		public frmLogMain()
		{
			this.Load += new EventHandler(this.frmLogMain_Load);
			this.FormClosing += new FormClosingEventHandler(this.frmLogMain_FormClosing);
			this.Activated += new EventHandler(this.frmLogMain_Activated);
			this.InitializeComponent();
		}

		private void lblHD_DXCC_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				STRING_THINGS sTRING_THINGS = new STRING_THINGS();
				int num2 = this.clsLogLookups.FIND_DXCC_ID(sTRING_THINGS.SWAP_BACKSLASH(this.txt_home_call.Text.Trim()));
				if (num2 > 1)
				{
					Label label = new Label();
					this.clsLogLookups.POPULATE_DXCC(this.cbo_home_dxcc, label, num2);
					label = null;
				}
			}
			catch (Exception ex)
			{
				this.clsERR.ERR_HND("log.lblHD_DXCC_DoubleClick(" + ex.ToString() + ")");
			}
		}

		private void lblProp_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (this.txtCallsign.Text.Length > 1 & NUMBER_THINGS.IS_NUMBER(this.txtFreq.Text))
				{
					DateTime dateTime = DateTime.UtcNow;
					if (STRING_THINGS.IS_DATE(this.txtDateStart.Text + " " + this.txtStartTime.Text))
					{
						dateTime = Convert.ToDateTime(this.txtDateStart.Text + " " + this.txtStartTime.Text);
					}
					this.cboProp.Text = this.clsLogLookups.LOOKUP_PROP_FOR_QSO(this.cboMyCall.Text.Substring(this.cboMyCall.Text.LastIndexOf("-") + 1).Trim(), this.txtCallsign.Text, this.txtLoc.Text, " " + this.txtRstOut.Text + " ", NUMBER_THINGS.STR_TO_NUM(this.txtFreq.Text), dateTime).Replace("TROPO", "TR");
				}
				else
				{
					string[] array = this.clsLogLookups.LOOKUP_LAST_QSO();
					if (array[4].Length > 0)
					{
						this.cboProp.Text = array[4];
					}
				}
			}
			catch (Exception ex)
			{
				this.clsERR.ERR_HND("log.lblProp_DoubleClick(" + ex.ToString() + ")");
			}
		}

		private void mnuLuPropMode_Click(object sender, EventArgs e)
		{
			try
			{
				this.lblProp_DoubleClick(sender, e);
			}
			catch
			{
			}
		}

		private void lblAutoLoc_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (this.lblAutoLoc.Text.Length > 0)
				{
					this.txtLoc.Text = this.lblAutoLoc.Text;
				}
			}
			catch
			{
			}
		}

		private void rtfDXC_TextChanged(object sender, EventArgs e)
		{
			try
			{
				this.refresh_rtf(this.rtfDXC);
			}
			catch (Exception ex)
			{
				this.clsERR.ERR_HND("logger.rtfDXC_TextChanged(Redraw:  " + ex.ToString() + ")");
			}
		}

		private void rtfTalk_TextChanged(object sender, EventArgs e)
		{
			try
			{
				this.refresh_rtf(this.rtfTalk);
			}
			catch (Exception ex)
			{
				this.clsERR.ERR_HND("logger.rtfTalk_TextChanged(Redraw:  " + ex.ToString() + ")");
			}
		}

		private void mnuRefreshDxc_Click(object sender, EventArgs e)
		{
			try
			{
				this.rtfDXC.Visible = false;
				this.rtfDXC.Visible = true;
				if (this.rtfTalk.Visible)
				{
					this.rtfTalk.Visible = false;
					this.rtfTalk.Visible = true;
				}
			}
			catch (Exception ex)
			{
				this.clsERR.ERR_HND("Logger.mnuRefreshRTF_Click(Refresh:  " + ex.ToString() + ")");
			}
		}

		[DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try
			{
				this.clsFORM_THINGS.Form_position_On_Close(this, "", false);
			}
			catch
			{
			}
			bool flag = disposing && this.components != null;
			if (flag)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
