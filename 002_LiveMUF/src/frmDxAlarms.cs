/*
 * Edits the DX alarm switches held in the shared SOUND_THINGS.clsDXC_Alarms object. Load copies
 * each stored flag into its checkbox. The Update button copies every checkbox back, calls
 * CLOSE_APP.SETTINGS_SAVER_STARTER and stamps the UTC time in the title bar. Nothing is written
 * back until Update is pressed, so closing without it leaves the stored flags as they were. The
 * form also adds, focuses and removes itself in FORM_THINGS' tab list, keyed by its window handle
 * string.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Live_MUF
{
	public class frmDxAlarms : Form
	{
		private FORM_THINGS clsFORM_THINGS = new FORM_THINGS();
		[System.Diagnostics.DebuggerNonUserCode()]
		public frmDxAlarms() : base()
		{
			Load += FrmDxAlarms_Load;
			Activated += FrmDxAlarms_Activated;
			FormClosing += FrmDxAlarms_FormClosing;
			InitializeComponent();
		}
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components is object) components.Dispose();
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The spotter-speech checkbox starts hidden and only becomes visible through
		/// chkDxcSpeakSpots_CheckedChanged. Assigning this.chkDxcSpeakSpots here goes through its
		/// property setter, which is what hooks that handler.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Label Label2;
			Button cmdUpdate;
			Label Label1;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDxAlarms));
			this.chkDxcSpeakSpotter = new CheckBox();
			this.chkDxcSpeakSpots = new CheckBox();
			this.chkDxcChat = new CheckBox();
			this.chkDxcTalk = new CheckBox();
			this.chkKillSound = new CheckBox();
			this.chkBellSolar = new CheckBox();
			this.chkBellAnnounce = new CheckBox();
			this.chkBellSpot = new CheckBox();
			this.chkTropo = new CheckBox();
			this.chkMS = new CheckBox();
			this.chkF2 = new CheckBox();
			this.chkEME = new CheckBox();
			this.chkIono = new CheckBox();
			this.chkFAI = new CheckBox();
			this.chkAurora = new CheckBox();
			this.chkES = new CheckBox();
			this.chkTEP = new CheckBox();
			Label2 = new Label();
			cmdUpdate = new Button();
			Label1 = new Label();
			this.SuspendLayout();
			// 
			// Label2
			// 
			Label2.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			Label2.Location = new Point(2, 173);
			Label2.Name = "Label2";
			Label2.Size = new Size(112, 16);
			Label2.TabIndex = 10;
			Label2.Text = "DXC Alarm Type:";
			// 
			// cmdUpdate
			// 
			cmdUpdate.Location = new Point(30, 335);
			cmdUpdate.Name = "cmdUpdate";
			cmdUpdate.Size = new Size(95, 24);
			cmdUpdate.TabIndex = 19;
			cmdUpdate.Text = "&Update";
			cmdUpdate.Click += cmdUpdate_Click;
			// 
			// Label1
			// 
			Label1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			Label1.Location = new Point(2, 9);
			Label1.Name = "Label1";
			Label1.Size = new Size(112, 16);
			Label1.TabIndex = 0;
			Label1.Text = "VHF+ Alarm Type:";
			// 
			// chkDxcSpeakSpotter
			// 
			this.chkDxcSpeakSpotter.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.chkDxcSpeakSpotter.ForeColor = Color.Black;
			this.chkDxcSpeakSpotter.Location = new Point(10, 287);
			this.chkDxcSpeakSpotter.Name = "chkDxcSpeakSpotter";
			this.chkDxcSpeakSpotter.Size = new Size(145, 23);
			this.chkDxcSpeakSpotter.TabIndex = 17;
			this.chkDxcSpeakSpotter.Text = "Also Speak Spotter?";
			this.chkDxcSpeakSpotter.Visible = false;
			// 
			// chkDxcSpeakSpots
			// 
			this.chkDxcSpeakSpots.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.chkDxcSpeakSpots.ForeColor = Color.Black;
			this.chkDxcSpeakSpots.Location = new Point(10, 269);
			this.chkDxcSpeakSpots.Name = "chkDxcSpeakSpots";
			this.chkDxcSpeakSpots.Size = new Size(115, 23);
			this.chkDxcSpeakSpots.TabIndex = 16;
			this.chkDxcSpeakSpots.Text = "Speak DX spots";
			// 
			// chkDxcChat
			// 
			this.chkDxcChat.Location = new Point(10, 256);
			this.chkDxcChat.Name = "chkDxcChat";
			this.chkDxcChat.Size = new Size(80, 16);
			this.chkDxcChat.TabIndex = 15;
			this.chkDxcChat.Text = "Chat";
			// 
			// chkDxcTalk
			// 
			this.chkDxcTalk.Location = new Point(10, 240);
			this.chkDxcTalk.Name = "chkDxcTalk";
			this.chkDxcTalk.Size = new Size(80, 16);
			this.chkDxcTalk.TabIndex = 14;
			this.chkDxcTalk.Text = "Talk";
			// 
			// chkKillSound
			// 
			this.chkKillSound.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			this.chkKillSound.ForeColor = Color.Red;
			this.chkKillSound.Location = new Point(10, 313);
			this.chkKillSound.Name = "chkKillSound";
			this.chkKillSound.Size = new Size(123, 16);
			this.chkKillSound.TabIndex = 18;
			this.chkKillSound.Text = "Kill All Sound!";
			// 
			// chkBellSolar
			// 
			this.chkBellSolar.Location = new Point(10, 224);
			this.chkBellSolar.Name = "chkBellSolar";
			this.chkBellSolar.Size = new Size(80, 16);
			this.chkBellSolar.TabIndex = 13;
			this.chkBellSolar.Text = "wwv/wcy";
			// 
			// chkBellAnnounce
			// 
			this.chkBellAnnounce.Location = new Point(10, 208);
			this.chkBellAnnounce.Name = "chkBellAnnounce";
			this.chkBellAnnounce.Size = new Size(80, 16);
			this.chkBellAnnounce.TabIndex = 12;
			this.chkBellAnnounce.Text = "Announce";
			// 
			// chkBellSpot
			// 
			this.chkBellSpot.Location = new Point(10, 192);
			this.chkBellSpot.Name = "chkBellSpot";
			this.chkBellSpot.Size = new Size(80, 16);
			this.chkBellSpot.TabIndex = 11;
			this.chkBellSpot.Text = "Spots";
			// 
			// chkTropo
			// 
			this.chkTropo.Location = new Point(10, 137);
			this.chkTropo.Name = "chkTropo";
			this.chkTropo.Size = new Size(72, 16);
			this.chkTropo.TabIndex = 8;
			this.chkTropo.Text = "Tropo";
			// 
			// chkMS
			// 
			this.chkMS.Location = new Point(10, 121);
			this.chkMS.Name = "chkMS";
			this.chkMS.Size = new Size(72, 16);
			this.chkMS.TabIndex = 7;
			this.chkMS.Text = "MS";
			// 
			// chkF2
			// 
			this.chkF2.Location = new Point(10, 105);
			this.chkF2.Name = "chkF2";
			this.chkF2.Size = new Size(72, 16);
			this.chkF2.TabIndex = 6;
			this.chkF2.Text = "F2";
			// 
			// chkEME
			// 
			this.chkEME.Location = new Point(10, 89);
			this.chkEME.Name = "chkEME";
			this.chkEME.Size = new Size(72, 16);
			this.chkEME.TabIndex = 5;
			this.chkEME.Text = "EME";
			// 
			// chkIono
			// 
			this.chkIono.Location = new Point(10, 73);
			this.chkIono.Name = "chkIono";
			this.chkIono.Size = new Size(72, 16);
			this.chkIono.TabIndex = 4;
			this.chkIono.Text = "Iono";
			// 
			// chkFAI
			// 
			this.chkFAI.Location = new Point(10, 57);
			this.chkFAI.Name = "chkFAI";
			this.chkFAI.Size = new Size(72, 16);
			this.chkFAI.TabIndex = 3;
			this.chkFAI.Text = "FAI";
			// 
			// chkAurora
			// 
			this.chkAurora.Location = new Point(10, 41);
			this.chkAurora.Name = "chkAurora";
			this.chkAurora.Size = new Size(72, 16);
			this.chkAurora.TabIndex = 2;
			this.chkAurora.Text = "Aurora";
			// 
			// chkES
			// 
			this.chkES.Location = new Point(10, 25);
			this.chkES.Name = "chkES";
			this.chkES.Size = new Size(72, 16);
			this.chkES.TabIndex = 1;
			this.chkES.Text = "ES";
			// 
			// chkTEP
			// 
			this.chkTEP.Location = new Point(10, 153);
			this.chkTEP.Name = "chkTEP";
			this.chkTEP.Size = new Size(72, 16);
			this.chkTEP.TabIndex = 9;
			this.chkTEP.Text = "TEP";
			// 
			// frmDxAlarms
			// 
			this.AutoScaleBaseSize = new Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new Size(160, 365);
			this.Controls.Add(this.chkTEP);
			this.Controls.Add(this.chkDxcSpeakSpotter);
			this.Controls.Add(this.chkDxcSpeakSpots);
			this.Controls.Add(this.chkDxcChat);
			this.Controls.Add(this.chkDxcTalk);
			this.Controls.Add(this.chkKillSound);
			this.Controls.Add(Label2);
			this.Controls.Add(this.chkBellSolar);
			this.Controls.Add(this.chkBellAnnounce);
			this.Controls.Add(this.chkBellSpot);
			this.Controls.Add(cmdUpdate);
			this.Controls.Add(this.chkTropo);
			this.Controls.Add(this.chkMS);
			this.Controls.Add(this.chkF2);
			this.Controls.Add(this.chkEME);
			this.Controls.Add(this.chkIono);
			this.Controls.Add(this.chkFAI);
			this.Controls.Add(this.chkAurora);
			this.Controls.Add(Label1);
			this.Controls.Add(this.chkES);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "frmDxAlarms";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "DX Alarms";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private CheckBox _chkDxcSpeakSpotter;

		internal CheckBox chkDxcSpeakSpotter
		{
			get
			{
				return _chkDxcSpeakSpotter;
			}

			set
			{
				_chkDxcSpeakSpotter = value;
			}
		}

		private CheckBox _chkDxcSpeakSpots;

		/// <summary>
		/// The setter moves the CheckedChanged subscription from the old CheckBox to the new one.
		/// The handler is never left on a replaced control, and re-assigning the same control keeps
		/// a single subscription. The other properties are plain setters with no events wired.
		/// </summary>
		internal CheckBox chkDxcSpeakSpots
		{
			get
			{
				return _chkDxcSpeakSpots;
			}

			set
			{
				if (_chkDxcSpeakSpots != null)
				{
					_chkDxcSpeakSpots.CheckedChanged -= chkDxcSpeakSpots_CheckedChanged;
				}

				_chkDxcSpeakSpots = value;
				if (_chkDxcSpeakSpots != null)
				{
					_chkDxcSpeakSpots.CheckedChanged += chkDxcSpeakSpots_CheckedChanged;
				}
			}
		}

		private CheckBox _chkDxcChat;

		internal CheckBox chkDxcChat
		{
			get
			{
				return _chkDxcChat;
			}

			set
			{
				_chkDxcChat = value;
			}
		}

		private CheckBox _chkDxcTalk;

		internal CheckBox chkDxcTalk
		{
			get
			{
				return _chkDxcTalk;
			}

			set
			{
				_chkDxcTalk = value;
			}
		}

		private CheckBox _chkKillSound;

		internal CheckBox chkKillSound
		{
			get
			{
				return _chkKillSound;
			}

			set
			{
				_chkKillSound = value;
			}
		}

		private CheckBox _chkBellSolar;

		internal CheckBox chkBellSolar
		{
			get
			{
				return _chkBellSolar;
			}

			set
			{
				_chkBellSolar = value;
			}
		}

		private CheckBox _chkBellAnnounce;

		internal CheckBox chkBellAnnounce
		{
			get
			{
				return _chkBellAnnounce;
			}

			set
			{
				_chkBellAnnounce = value;
			}
		}

		private CheckBox _chkBellSpot;

		internal CheckBox chkBellSpot
		{
			get
			{
				return _chkBellSpot;
			}

			set
			{
				_chkBellSpot = value;
			}
		}

		private CheckBox _chkTropo;

		internal CheckBox chkTropo
		{
			get
			{
				return _chkTropo;
			}

			set
			{
				_chkTropo = value;
			}
		}

		private CheckBox _chkMS;

		internal CheckBox chkMS
		{
			get
			{
				return _chkMS;
			}

			set
			{
				_chkMS = value;
			}
		}

		private CheckBox _chkF2;

		internal CheckBox chkF2
		{
			get
			{
				return _chkF2;
			}

			set
			{
				_chkF2 = value;
			}
		}

		private CheckBox _chkEME;

		internal CheckBox chkEME
		{
			get
			{
				return _chkEME;
			}

			set
			{
				_chkEME = value;
			}
		}

		private CheckBox _chkIono;

		internal CheckBox chkIono
		{
			get
			{
				return _chkIono;
			}

			set
			{
				_chkIono = value;
			}
		}

		private CheckBox _chkFAI;

		internal CheckBox chkFAI
		{
			get
			{
				return _chkFAI;
			}

			set
			{
				_chkFAI = value;
			}
		}

		private CheckBox _chkAurora;

		internal CheckBox chkAurora
		{
			get
			{
				return _chkAurora;
			}

			set
			{
				_chkAurora = value;
			}
		}

		private CheckBox _chkES;

		internal CheckBox chkES
		{
			get
			{
				return _chkES;
			}

			set
			{
				_chkES = value;
			}
		}

		private CheckBox _chkTEP;

		internal CheckBox chkTEP
		{
			get
			{
				return _chkTEP;
			}

			set
			{
				_chkTEP = value;
			}
		}

		/// <summary>
		/// Only the tab entry keyed by the handle string is removed here; no window position is
		/// saved, and exceptions are swallowed.
		/// </summary>
		private void FrmDxAlarms_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				this.clsFORM_THINGS.REMOVE_TABBED_FORM(Handle.ToString());
			}
			catch
			{
			}
		}

		private void FrmDxAlarms_Activated(object sender, EventArgs e)
		{
			try
			{
				this.clsFORM_THINGS.FOCUS_TABBED_FORM(Handle.ToString());
			}
			catch
			{
			}
		}

		private void my_form_handlers()
		{
		}

		/// <summary>
		/// Tab registration has its own try, so a failure there does not skip loading the flags. A
		/// later failure leaves the remaining checkboxes at their designer default of unchecked.
		/// </summary>
		private void FrmDxAlarms_Load(object sender, EventArgs e)
		{
			try
			{
				my_form_handlers();
				try
				{
					this.clsFORM_THINGS.ADD_TABBED_FORM(Handle.ToString(), "Alarms");
				}
				catch
				{
				}

				// Each flag maps to one checkbox, but some names differ: chkAU feeds chkAurora,
				// chkIONO feeds chkIono and chkTROPO feeds chkTropo. cmdUpdate_Click must keep the
				// same mapping.
				var clsDXC_ALARMS = SOUND_THINGS.clsDXC_Alarms;
				this.chkAurora.Checked = clsDXC_ALARMS.chkAU;
				this.chkEME.Checked = clsDXC_ALARMS.chkEME;
				this.chkES.Checked = clsDXC_ALARMS.chkES;
				this.chkF2.Checked = clsDXC_ALARMS.chkF2;
				this.chkFAI.Checked = clsDXC_ALARMS.chkFAI;
				this.chkIono.Checked = clsDXC_ALARMS.chkIONO;
				this.chkMS.Checked = clsDXC_ALARMS.chkMS;
				this.chkTropo.Checked = clsDXC_ALARMS.chkTROPO;
				this.chkBellSpot.Checked = clsDXC_ALARMS.chkBellSpot;
				this.chkBellAnnounce.Checked = clsDXC_ALARMS.chkBellAnnounce;
				this.chkBellSolar.Checked = clsDXC_ALARMS.chkBellSolar;
				this.chkKillSound.Checked = clsDXC_ALARMS.chkKillSound;
				this.chkDxcChat.Checked = clsDXC_ALARMS.ChkDxcChat;
				this.chkDxcTalk.Checked = clsDXC_ALARMS.ChkDxcTalk;
				// This fires chkDxcSpeakSpots_CheckedChanged only when the value changes from its
				// load-time false. A stored true therefore reveals the spotter checkbox, and a
				// stored false leaves it hidden.
				this.chkDxcSpeakSpots.Checked = clsDXC_ALARMS.chkDxcSpeakSpots;
				this.chkDxcSpeakSpotter.Checked = clsDXC_ALARMS.chkDxcSpeakSpotter;
				this.chkTEP.Checked = clsDXC_ALARMS.chkTEP;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only visibility follows chkDxcSpeakSpots. A hidden spotter checkbox keeps its Checked
		/// value, and cmdUpdate_Click still saves it.
		/// </summary>
		private void chkDxcSpeakSpots_CheckedChanged(object sender, EventArgs e)
		{
			if (this.chkDxcSpeakSpots.Checked == true)
			{
				this.chkDxcSpeakSpotter.Visible = true;
			}
			else
			{
				this.chkDxcSpeakSpotter.Visible = false;
			}
		}

		private void cmdUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				SOUND_THINGS.clsDXC_Alarms.chkAU = this.chkAurora.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkEME = this.chkEME.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkES = this.chkES.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkF2 = this.chkF2.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkFAI = this.chkFAI.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkIONO = this.chkIono.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkMS = this.chkMS.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkTROPO = this.chkTropo.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkBellSpot = this.chkBellSpot.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkBellAnnounce = this.chkBellAnnounce.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkBellSolar = this.chkBellSolar.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkKillSound = this.chkKillSound.Checked;
				SOUND_THINGS.clsDXC_Alarms.ChkDxcChat = this.chkDxcChat.Checked;
				SOUND_THINGS.clsDXC_Alarms.ChkDxcTalk = this.chkDxcTalk.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkDxcSpeakSpots = this.chkDxcSpeakSpots.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkDxcSpeakSpotter = this.chkDxcSpeakSpotter.Checked;
				SOUND_THINGS.clsDXC_Alarms.chkTEP = this.chkTEP.Checked;
				// This runs after every flag has been copied, so SETTINGS_SAVER_STARTER sees the
				// new values.
				CLOSE_APP sset = new CLOSE_APP();
				sset.SETTINGS_SAVER_STARTER();
				// The title shows the UTC time, so 14:05 gives "Updated (14:05z)", with any "." in
				// the formatted string turned into ":". Because exceptions are swallowed, the
				// title changes only when every earlier step succeeded.
				Text = "Updated (" + STRING_THINGS.DATE_TO_STR(DateTime.UtcNow, "HH:mm").Replace(".", ":") + "z)";
			}
			catch
			{
			}
		}
	}
}
