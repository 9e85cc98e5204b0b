using CAT;
using DxLab;
using FP;
using FP.Datas;
using FP.DataTransferObject;
using FP.DataTransferObject.CloudLog;
using FP.DataTransferObject.DBConn;
using FP.DataTransferObject.DXLAB;
using FP.Function.CloudLogFeture;
using FP.Function.DemoMode;
using FP.Function.DxLAB;
using FP.Function.JTAlertV2;
using FP.Function.MySQL2;
using FP.Threads;
using FP.WinForm;
using FullScreenForm;
using Kenwood;
using Log4NetLib;
using MySql.Data.MySqlClient;
using OmniRig;
using OmniRigs;
using QRZ;
using Radio_PTT;
using rigpollstates;
using System.IO.Ports;
using System.Linq.Expressions;
using System.Runtime;
using System.Windows.Forms;
using UDPServer;
using Win7VistaForms;
using Yaesu;

namespace Live_MUF
{
	public partial class frmLogMain : Form
	{
		/// <summary>
		/// Value type, so changing a field on a copy taken from a list leaves the stored item
		/// unchanged; write the copy back.
		/// </summary>
		public struct Hidden_items
		{
			public string object_name;

			public bool is_visible;

			public int tabOrder;

			public Hidden_items(string object_name, bool is_visible, int tabOrder)
			{
				this.object_name = object_name;
				this.is_visible = is_visible;
				this.tabOrder = tabOrder;
			}
		}

		/// <summary>
		/// The signature fixes no unit for freq, so callers and targets must agree on one.
		/// </summary>
		private delegate void EYE_CAT_TO_RIG(double freq);

		/// <summary>
		/// Takes no arguments, so the target reads any data it needs from its own state.
		/// </summary>
		public delegate void enableupdate_gridqso();
	}
}
