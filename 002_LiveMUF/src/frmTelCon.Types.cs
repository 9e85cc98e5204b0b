/*
 * Declares a parameterless void delegate type and a struct of string settings plus one
 * ALL_telnet_connect value, both nested in the partial frmTelCon form.
 */
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Live_MUF.My;
using static Live_MUF.socket_to_me;

namespace Live_MUF
{
	public partial class frmTelCon : Form
	{
		private delegate void myKEEP_ALIVE();

		/// <summary>
		/// Being a struct, assigning or passing it copies every field.
		/// </summary>
		public struct TelForm
		{
			public string myType;

			public string formname;

			public string formheader;

			public string comboMname;

			public string comboUname;

			public string formtext;

			public ALL_telnet_connect clsTelnetTypeSettings;

			public string isdxcforfont;

			public string keepalivetext;

			public string disconnecttext;

			public string strCallLookupChecker;
		}
	}
}
