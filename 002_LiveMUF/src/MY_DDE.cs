/*
 * Keeps DDE settings in a locked, name-keyed list and queues incoming spot text into the DDE
 * database, one background insert at a time. PASS_SPOT_TO_DDE_DB cleans the text, waits for any
 * earlier worker, hands the text over through a shared static field and starts KICKOFF_DDE, which
 * builds and runs the INSERT. GetDDE both reads and replaces settings under the list's SyncRoot
 * lock, and the open/close pair only toggles a flag once those settings report DDE enabled. The
 * remaining methods start or stop the external DDE and AGW programs through APP_THINGS.
 */
using System;
using System.Collections;

namespace Live_MUF
{
	internal class MY_DDE
	{
		public const string DDE_LIST = "DDE";
		static private bool boolDatasourceopen = false;
		static private ADO_SQL_STRING clsADO_SQL_STRING = new ADO_SQL_STRING();
		static private STRING_THINGS clsSTRING_THINGS = new STRING_THINGS();
		/// <summary>
		/// Built once by SetNames with a single entry under DDE_LIST whose settings start disabled;
		/// if building it throws, the list is simply empty.
		/// </summary>
		static ArrayList arrDDE = SetNames();
		public static DDE dDDE = new DDE("VQLog20","VQLog","DXTelnet",false,false,false,"DXC");
		static private string DDE_SPOT_DATA;
		static private string DDE_SQL_STR;
		static System.Threading.Thread thrDDE_POKE;
		private class DDE_STUFF
		{
			internal DDE myDDE;
			internal string strDDE_TYPE;

			public DDE_STUFF(DDE myDDE,string strDDE_TYPE)
			{
				this.myDDE = myDDE;
				this.strDDE_TYPE = strDDE_TYPE;
			}
		}
		private static System.Collections.ArrayList SetNames()
		{
			try
			{
				ArrayList arrTEMP = new ArrayList();
				arrTEMP.Add(new DDE_STUFF(new DDE("VQLog20","VQLog","DXTelnet",false,false,false,"DXC"),DDE_LIST));
				return arrTEMP;
			}
			catch
			{
				return new ArrayList();
			}
		}
		public struct DDE
		{
			public string strDDE_EXE;
			public string strDDE_TOPIC;
			public string strDDE_ITEM;
			public bool blnDDE_ENABLED;
			public bool chkDxcFilter;
			public bool chkOnlyWhenBlank;
			public string cboDdeDxc;

			public DDE(string strDDE_EXE,string strDDE_TOPIC,string strDDE_ITEM,bool blnDDE_ENABLED,bool chkDxcFilter,bool chkOnlyWhenBlank,string cboDdeDxc)
			{
				this.strDDE_EXE = strDDE_EXE;
				this.strDDE_TOPIC = strDDE_TOPIC;
				this.strDDE_ITEM = strDDE_ITEM;
				this.blnDDE_ENABLED = blnDDE_ENABLED;
				this.chkDxcFilter = chkDxcFilter;
				this.chkOnlyWhenBlank = chkOnlyWhenBlank;
				this.cboDdeDxc = cboDdeDxc;
			}
		}
		/// <summary>
		/// With bGet true, returns the stored settings for dd_nm, or myval1 unchanged when no entry
		/// matches; with bGet false, stores myval1 into the matching entry and returns it. DDE is a
		/// struct, so callers get a copy and must call again with bGet false for edits to stick.
		/// </summary>
		public static DDE GetDDE(string dd_nm,DDE myval1,bool bGet)
		{
			if (bGet == true)
			{
				try
				{
					
					lock(arrDDE.SyncRoot)
					{
						for (int x=0;x<=(arrDDE.Count-1);x++)
						{
							if (((DDE_STUFF)(arrDDE[x])).strDDE_TYPE == dd_nm)
							{
								myval1 = ((DDE_STUFF)(arrDDE[x])).myDDE;
								break;
							}
						}
					}
				}
				catch (Exception ex)
				{
					ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
					// Errors are logged rather than thrown, so the caller still receives myval1.
					clsERROR_THINGS.ERR_HND("GetDDE.GET("+ex.ToString()+")");
				}
			}
			else
			{
				try
				{
					
					lock(arrDDE.SyncRoot)				
					{
						for (int x=0;x<=(arrDDE.Count-1);x++)
						{
							if (((DDE_STUFF)(arrDDE[x])).strDDE_TYPE == dd_nm)
							{
								((DDE_STUFF)(arrDDE[x])).myDDE = myval1;
								break;
							}
						}
					}
				}
				catch (Exception ex)
				{
					ERROR_THINGS clsERROR_THINGS = new ERROR_THINGS();
					clsERROR_THINGS.ERR_HND("GetDDE.SET("+ex.ToString()+")");
				}
			}
			return myval1;
		}
		public static void OPEN_DDE_DATASOURCE()
		{
			try
			{
				if(boolDatasourceopen){return;}
				// Because the initial entry has blnDDE_ENABLED false, the flag stays closed until
				// the settings are enabled through GetDDE with bGet false.
				if(MY_DDE.GetDDE(MY_DDE.DDE_LIST,dDDE,true).blnDDE_ENABLED==false){return;}

				boolDatasourceopen=true;
			}
			catch(Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS=new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("OPEN_DDE_DATASOURCE("+ex.ToString()+")");
			}
		}
		public static void CLOSE_DDE_DATASOURCE()
		{
			try
			{
				if(!boolDatasourceopen){return;}

				try
				{
					boolDatasourceopen=false;
				}
				catch{}
			}
			catch(Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS=new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("CLOSE_DDE_DATASOURCE("+ex.ToString()+")");
			}
		}
		private static void KICKOFF_DDE()
		{
			try
			{	
				// Backslashes become slashes and curly apostrophes become straight ones before
				// every straight quote is doubled, so "it’s" ends up as "it''s"; the row gets a
				// UTC timestamp and DDE_READ set to 0.
				DDE_SQL_STR="Insert into tbl_dde(DDE_SPOT,DDE_DATE_TIME,DDE_READ) VALUES('"+
				DDE_SPOT_DATA.Replace("\\","/").Replace("’","'").Replace("'","''")+"','"+
				clsADO_SQL_STRING.CREATE_SQL_FRIENDLY_DATE(DateTime.UtcNow,"-"," ",":",true)+"',0);";

				ADO_BASE.EXECUTE_NO_RETURN_SQL_NO_THREAD("q",DDE_SQL_STR,ADO_BASE.DataBaseType.dde,false);
				// Clearing both shared strings after the insert leaves nothing from this spot for
				// the next worker.
				DDE_SPOT_DATA="";
				DDE_SQL_STR="";
			}
			catch{}
		}
		public static void PASS_SPOT_TO_DDE_DB(string spotdata)
		{
			// Line breaks are removed so each spot is stored as a single line.
			spotdata= clsADO_SQL_STRING.PAD_QUOTES(spotdata).Replace(STRING_THINGS.GetVb_CrLf,"");
			try
			{
				// Joining the previous worker ensures it has finished reading and clearing
				// DDE_SPOT_DATA before the field is overwritten.
				while(thrDDE_POKE!=null && thrDDE_POKE.IsAlive){thrDDE_POKE.Join();}
				thrDDE_POKE = new System.Threading.Thread (new System.Threading.ThreadStart (KICKOFF_DDE));
				thrDDE_POKE.Priority=APP_THINGS.GetPriority("APP",System.Threading.ThreadPriority.Normal,true);
				thrDDE_POKE.IsBackground=true;
				do{}while(thrDDE_POKE.IsAlive);
				// Assigned before Start so the new thread reads this spot from the shared field.
				DDE_SPOT_DATA = spotdata;
				thrDDE_POKE.Start();
			
			}
			catch{}
		}
		public static void START_DDE_SERVER_APP()
		{
			try
			{
				// Any dde.lck left in the DDE data folder is removed before the LIVE_MUF_DDE
				// program is started from that same folder.
				if(System.IO.File.Exists(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDDE_Dat+"dde.lck")){System.IO.File.Delete(FILE_THINGS.clsFILE_PATHS.strBaseMufPathDDE_Dat+"dde.lck");}
					
				APP_THINGS clsAPP_THINGS = new APP_THINGS();
				clsAPP_THINGS.START_SERVICE("LIVE_MUF_DDE",FILE_THINGS.clsFILE_PATHS.strBaseMufPathDDE_Dat+"LIVE_MUF_DDE_SERVER.exe");

			}
			catch(Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS=new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("START_DDE_SERVER_APP("+ex.ToString()+")");
			}
		}
		public static void START_AGW_SERVER_APP()
		{
			try
			{
				APP_THINGS clsAPP_THINGS = new APP_THINGS();
				clsAPP_THINGS.START_SERVICE("LIVE_MUF_AGW",FILE_THINGS.clsFILE_PATHS.strBaseMufPathDDE_Dat+"LIVE_MUF_AGW.exe");

			}
			catch(Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS=new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("START_AGW_SERVER_APP("+ex.ToString()+")");
			 }
		  }

		public static void STOP_AGW_SERVER_APP()
		{
			try
			{
					
				APP_THINGS clsAPP_THINGS = new APP_THINGS();
				clsAPP_THINGS.STOP_SERVICE("LIVE_MUF_AGW");

			}
			catch(Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS=new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("STOP_AGW_SERVER_APP("+ex.ToString()+")");
			}
		}
		public static void STOP_DDE_SERVER_APP()
		{
			try
			{
					
				APP_THINGS clsAPP_THINGS = new APP_THINGS();
				clsAPP_THINGS.STOP_SERVICE("LIVE_MUF_DDE");

			}
			catch(Exception ex)
			{
				ERROR_THINGS clsERROR_THINGS=new ERROR_THINGS();
				clsERROR_THINGS.ERR_HND("STOP_DDE_SERVER_APP("+ex.ToString()+")");
			}
		}
  }
  }
