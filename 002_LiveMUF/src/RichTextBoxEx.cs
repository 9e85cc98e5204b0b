using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Live_MUF
{
    /// <summary>
    /// RichTextBox that can lay its text out on printed pages (frmHelp's print and preview).
    /// The pages are drawn with Graphics in the control's font and colour, so it works without
    /// the user32 EM_FORMATRANGE message (Mono on Linux has no user32).
    /// </summary>
    public class RichTextBoxEx : RichTextBox
    {
        /// <summary>
        /// Layout kept from page to page of one print run; FormatRangeDone releases it.
        /// </summary>
        private StringFormat fmtPage;

        /// <summary>
        /// Lays out the characters from charFrom up to charTo inside the page's margin bounds and,
        /// unless measureOnly, draws them. Returns the index of the first character that did not
        /// fit, which is where the next page starts (charTo when all of it fitted).
        /// </summary>
        public int FormatRange(bool measureOnly, PrintPageEventArgs e, int charFrom, int charTo)
        {
            // TextLength can count line breaks differently from Text, so the end is kept inside
            // Text, and a run that reaches it reports charTo as done.
            string strText = this.Text;
            int intEnd = Math.Min(charTo, strText.Length);
            if (charFrom >= intEnd)
            {
                return charTo;
            }

            if (fmtPage == null)
            {
                fmtPage = new StringFormat(StringFormat.GenericTypographic);
                fmtPage.FormatFlags = StringFormatFlags.LineLimit;
                fmtPage.Trimming = StringTrimming.Word;
            }

            string strPage = strText.Substring(charFrom, intEnd - charFrom);
            RectangleF rctPage = e.MarginBounds;

            // Mono's printer page (the one drawn at the printer's resolution) measures and draws text in points,
            // whatever its page unit; in the default unit (1/100 inch) the text came out 100/72 larger than it was
            // measured and was cut at the margins. So on the printer the margins are laid out in points. The
            // preview draws on a bitmap, whose default unit is the one its text is drawn in.
            GraphicsUnit unitPage = e.Graphics.PageUnit;
            if (e.Graphics.DpiX == e.PageSettings.PrinterResolution.X)
            {
                e.Graphics.PageUnit = GraphicsUnit.Point;
                rctPage = new RectangleF(rctPage.X * 0.72f, rctPage.Y * 0.72f, rctPage.Width * 0.72f, rctPage.Height * 0.72f);
            }

            int intCharsFitted;
            int intLinesFilled;
            e.Graphics.MeasureString(strPage, this.Font, rctPage.Size, fmtPage, out intCharsFitted, out intLinesFilled);

            // A page too small for a single line would otherwise never move on.
            if (intCharsFitted < 1)
            {
                intCharsFitted = 1;
            }

            if (!measureOnly)
            {
                using (SolidBrush brText = new SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(strPage.Substring(0, intCharsFitted), this.Font, brText, rctPage, fmtPage);
                }
            }
            e.Graphics.PageUnit = unitPage;

            if (charFrom + intCharsFitted >= intEnd)
            {
                return charTo;
            }
            return charFrom + intCharsFitted;
        }

        /// <summary>
        /// Ends a print run: frees the page layout kept by FormatRange.
        /// </summary>
        public void FormatRangeDone()
        {
            if (fmtPage != null)
            {
                fmtPage.Dispose();
                fmtPage = null;
            }
        }
    }
}
