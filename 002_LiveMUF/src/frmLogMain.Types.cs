/*
 * Declares nested types for the main log form: a value type pairing an object name with visibility
 * and tab order, and two delegate signatures.
 */
using MySql.Data.MySqlClient;
using OmniRig;
using System.IO.Ports;
using System.Linq.Expressions;
using System.Runtime;
using System.Windows.Forms;

namespace Live_MUF
{
	public partial class frmLogMain : Form
	{
		public struct Hidden_items
		{
			public string object_name;

			public bool is_visible;

			public int tabOrder;

			public Hidden_items(string object_name, bool is_visible, int tabOrder)
			{
				// Parameters share the field names, so "this." is needed to assign the fields.
				this.object_name = object_name;
				this.is_visible = is_visible;
				this.tabOrder = tabOrder;
			}
		}

		private delegate void EYE_CAT_TO_RIG(double freq);

		public delegate void enableupdate_gridqso();
	}
}
