/*
 * Wraps changes to a RichTextBox so they can run while painting is switched off. The nested
 * FREEZE_RTF sends raw window messages to stop and restart redraw. Each public edit method calls
 * STOP_DRAWING, changes the control, then calls START_DRAWING from a finally block, so painting
 * resumes even after an exception. Freezing is skipped while the main form OPEN_APP.frmLiveMufmain
 * is minimized. RTF_STANDARD_APPEND also trims old text once the control outgrows the FORM_THINGS
 * buffer size, and MERGE_TWO_RTF_DOCS copies one control's formatted content onto the end of
 * another.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Live_MUF;
using static Live_MUF.OPEN_APP;

namespace Live_MUF
{
    public class RTF_CONTROL
    {
        [DllImport("user32", CharSet = CharSet.Ansi, SetLastError = true, ExactSpelling = true)]
        public static extern IntPtr SetFocus(IntPtr hwnd);
		private ERROR_THINGS clsERR = new ERROR_THINGS();

		FREEZE_RTF clsFREEZE_RTF = new FREEZE_RTF();

        /// <summary>
        /// One instance is held per RTF_CONTROL, and eventMask is shared between its two calls.
        /// STOP_DRAWING must therefore run before START_DRAWING on the same control, since the mask
        /// sent back is whichever one was last read, or zero if none was read yet.
        /// </summary>
        private class FREEZE_RTF
        {
private const int WM_SETREDRAW = 0x0B;
		private const int WM_USER = 0x400;
		private const int EM_GETEVENTMASK = WM_USER + 59;
		private const int EM_SETEVENTMASK = WM_USER + 69;

		private const int WM_VSCROLL = 0x0115;
		private const int SB_BOTTOM = 7;
		[DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern System.IntPtr SendMessage(System.IntPtr hwnd, int wMsg, int wParam, System.IntPtr lParam);

		private System.IntPtr eventMask = System.IntPtr.Zero;
		internal void STOP_DRAWING(System.Windows.Forms.RichTextBox myRTF)
		{
			try
			{
			  SendMessage(myRTF.Handle, WM_SETREDRAW, 0, System.IntPtr.Zero);
			  eventMask = SendMessage(myRTF.Handle, EM_GETEVENTMASK, 0, System.IntPtr.Zero);
			}
			catch
			{
			}
		}

		internal void START_DRAWING(System.Windows.Forms.RichTextBox myRTF, bool scrollme)
		{
			try
			{
			SendMessage(myRTF.Handle, EM_SETEVENTMASK, 0, eventMask);
			if (scrollme == true)
			{
				// SB_BOTTOM scrolls to the last line while redraw is still off, so the jump itself
				// is never painted.
				SendMessage(myRTF.Handle, WM_VSCROLL, SB_BOTTOM, System.IntPtr.Zero);
			}
			// Redraw is switched back on before Invalidate and Refresh, which then force one full
			// repaint of everything changed while frozen.
			SendMessage(myRTF.Handle, WM_SETREDRAW, 1, System.IntPtr.Zero);
			myRTF.Invalidate();
			myRTF.Refresh();
			}
			catch
			{}
		}

        }


		public void RTF_BACKCOLOUR(System.Windows.Forms.RichTextBox myRTF, System.Drawing.Color backcolour)
		{

			try
			{
				// Painting is suspended only while the main form is not minimized, and the finally
				// block repeats the same test before resuming it.
				if (OPEN_APP.frmLiveMufmain.WindowState != FormWindowState.Minimized)
					clsFREEZE_RTF.STOP_DRAWING(myRTF);
				myRTF.BackColor = backcolour;

				return;
			}
			catch
			{}
			finally
			{
				try
				{
					if (OPEN_APP.frmLiveMufmain.WindowState != FormWindowState.Minimized)
						clsFREEZE_RTF.START_DRAWING(myRTF, false);
				}
				catch
				{ }

}
			return;
		}
		
		public void RTF_TEXT(System.Windows.Forms.RichTextBox myRTF, string strData)
		{
			try
			{
				if (OPEN_APP.frmLiveMufmain.WindowState != FormWindowState.Minimized)
					clsFREEZE_RTF.STOP_DRAWING(myRTF);
				myRTF.Text = strData;
				return;
			}
			catch
			{}
			finally
			{
				try
				{
					if (OPEN_APP.frmLiveMufmain.WindowState != FormWindowState.Minimized)
						clsFREEZE_RTF.START_DRAWING(myRTF, false);
				}
				catch
				{}
}

			return;
		}

		public void RTF_STANDARD_APPEND(System.Windows.Forms.RichTextBox myRTF, string appendData, bool scrollme, System.Drawing.Color textcolour, string endChar, System.Drawing.Color originalColour, bool AntiFlicker, bool Buffer_Override)
		{
            // AntiFlickr stays false while the main form is minimized, whatever the caller asked
            // for, and the finally block reads it to decide whether to resume drawing.
            bool AntiFlickr= false;

			try
			{
                if (OPEN_APP.frmLiveMufmain.WindowState != FormWindowState.Minimized)
					AntiFlickr = AntiFlicker;
                if (AntiFlickr == true)
				{
					clsFREEZE_RTF.STOP_DRAWING(myRTF);
				}

				// Putting the caret at the end and setting SelectionColor first makes the appended
				// text take textcolour; originalColour is then set for whatever comes next.
				myRTF.SelectionStart = myRTF.Text.Length;
				myRTF.SelectionColor = textcolour;
				myRTF.AppendText(endChar + appendData);
				myRTF.SelectionStart = myRTF.Rtf.Length;
				myRTF.SelectionColor = originalColour;

				//***BUFFER THE DATA
				if ((!Buffer_Override) && myRTF.Text.Length >= FORM_THINGS.GetBufferFont.intBufferMain)
				{
                    if (USER_THINGS.GetUserDetail.mono_linux)
					{
						// Trimming starts only at three times intBufferMain and keeps the last two
						// times that. With 1000, text of 2999 characters is left alone, while text
						// of 3000 is cut to its final 2000.
						if ((myRTF.Text.Length - FORM_THINGS.GetBufferFont.intBufferMain * 3) > -1)
						{
							myRTF.SuspendLayout();
							myRTF.Text = myRTF.Text.Substring(myRTF.Text.Length - FORM_THINGS.GetBufferFont.intBufferMain * 2);
							myRTF.ResumeLayout();
						}
					}
					else
					{
						if ((myRTF.Text.Length - FORM_THINGS.GetBufferFont.intBufferMain * 3) > -1)
						{
							myRTF.SuspendLayout();
							myRTF.Text = myRTF.Text.Substring(myRTF.Text.Length - FORM_THINGS.GetBufferFont.intBufferMain * 2);
							myRTF.ResumeLayout();
						}
					}

				}

				//----------------scroll
				if (scrollme == true && myRTF.Rtf.Length > 0)
				{
					myRTF.SelectionStart = myRTF.Rtf.Length - 1;
					myRTF.SelectionLength = 0;
					myRTF.ScrollToCaret();
				}
				return;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("RTF.RTF_STANDARD_APPEND(*fatal inner error* -" + ex.ToString() + ")");
				return;
			}
			finally
			{
				try
				{
					if (AntiFlickr == true)
					{
						clsFREEZE_RTF.START_DRAWING(myRTF, scrollme);
					}
				}
				catch
				{}
			}
		}

		public void MERGE_TWO_RTF_DOCS(System.Windows.Forms.RichTextBox rtftext1, System.Windows.Forms.RichTextBox rtftext2)
		{

			try
			{
				// Selecting the end of rtftext1 and all of rtftext2, then assigning SelectedRtf,
				// inserts rtftext2's formatted content at the end of rtftext1; rtftext2 changes
				// only in its caret.
				rtftext1.SelectionStart = rtftext1.Text.Length;
				rtftext1.SelectionLength = rtftext2.Text.Length;
				rtftext2.SelectionStart = 0;
				rtftext2.SelectionLength = rtftext2.Text.Length;

				rtftext1.SelectedRtf = rtftext2.SelectedRtf;
				rtftext1.SelectionStart = 0;
				rtftext2.SelectionStart = 0;
				return;
			}
			catch (Exception ex)
			{
				clsERR.ERR_HND("RTF.MERGE_TWO_RTF_DOCS(*fatal inner error* -" + ex.ToString() + ")");
				return;
			}
			finally
			{
				try
				{
					// FlushMemory runs after every merge, whether it succeeded or failed.
					MemoryManagement clsMM = new MemoryManagement();
					clsMM.FlushMemory(1);
				}
				catch
				{ }
			}
		}


	}

}
