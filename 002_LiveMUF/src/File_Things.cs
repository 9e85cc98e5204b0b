/*
 * Bundles the file, path and image helpers used around the program. The path helpers choose their
 * separator from USER_THINGS.GetUserDetail.mono_linux. A map export runs through SAVE_MAP, which
 * composes and optionally scales a bitmap, and then DIALOG_SAVE_IMAGE, which saves it in the
 * format picked by a filter id; DIALOG_GET_IMAGE_TYPE maps an extension name to that id.
 * CREATE_TIFF joins image files into one multi-page TIFF, and the text helpers read and write with
 * one fixed code page. Most methods catch their own exceptions and return an empty or failure
 * value, and some also log through ERROR_THINGS.
 */
namespace Live_MUF;
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using System.Threading;
using System.Text;


public class FILE_THINGS
{


    public struct Muf_paths
    {
        public string strBaseMufPath;
        public string strBaseMufPathDat;
        public string strBaseMufPathErrors;
        public string strBaseWebUpdates;
        public string strWebMiniHtml;
        public string strBaseMufPathDDE_Dat;
        public string strBaseMufPathMapping;
        public int intFrameworkMajor;
        public int intFrameworkMinor;
        public string strWebExeUpdatePath;
        public string strWebPrirarixBase;
    }


    /// <summary>
    /// Shared by all code as FILE_THINGS.clsFILE_PATHS. It is a struct, so changes must be made on
    /// this field itself; reading it into a local gives a copy.
    /// </summary>
    public static Muf_paths clsFILE_PATHS;

    /// <summary>
    /// Logger tables shown in grids, by their key in the ADO_SQL_STRING.SET_SQL catalogue.
    /// </summary>
    public enum eDB_TABLES
    {
        bbDXSTATIONS = 1029,
        bbEQUIP = 1038,
        bbHOME = 1039
    }


    /// <summary>
    /// Has the same parameter list as SAVE_MAP, so SAVE_MAP can be bound to it.
    /// </summary>
    public delegate void delegateSAVE_MAP(int FilterId, string filename, int pWidth, int pHeight,   Image bgImage, Image fImage, bool ONLY_BG_IMAGE, int imgWidth, int imgHeight);

  

    public const string strUPDATE_EXE = "V73_updates.exe";



    /// <summary>
    /// Replaces both the curly and the straight apostrophe, then every character in the regex class
    /// with replacer. The class covers asterisk, dot, both slashes, brackets, colon, semicolon,
    /// bar, equals, comma, question mark, angle brackets and the character built from code 34.
    /// Example: a.b:c with _ gives a_b_c. On an exception, such as a null str1, str1 comes back
    /// unchanged.
    /// </summary>
    public string REPLACE_BAD_FILE_CHAR(string str1, string replacer)
    {
        try
        { return System.Text.RegularExpressions.Regex.Replace(str1.Replace("’", replacer).Replace("'", replacer), @"[\*./\\\[\]:;\|=,\?<>" + Convert.ToChar(34) + @"]", replacer); }
        catch { return str1; }
    }


    /// <summary>
    /// Deletes the destination first only when both files exist, so File.Move does not fail on an
    /// existing target, and a missing source leaves the destination in place. Returns a status
    /// sentence instead of throwing, so callers must check the text.
    /// </summary>
    public string MOVE_FILE_FROM_TO(string copyfrom, string copyto)
    {
        try
        {
            if ((System.IO.File.Exists(copyto) & System.IO.File.Exists(copyfrom)))
            {
                System.IO.File.Delete(copyto);
            }

            System.IO.File.Move(copyfrom, copyto);
            return copyfrom + " moved to " + copyto;
        }
        catch (Exception ex)
        {
            ERROR_THINGS clsError = new ERROR_THINGS();
            clsError.ERR_HND("MOVE_FILE_FROM_TO(" + copyfrom + " to " + copyto + ", " + ex.ToString() + ")");

            return "Unable to move " + copyfrom + " to " + copyto + ", () " + ex.ToString();
        }
    }


    /// <summary>
    /// Follows the same overwrite rule as MOVE_FILE_FROM_TO, but keeps the source; failures come
    /// back as text and are not thrown.
    /// </summary>
    public string COPY_FILE_FROM_TO(string copyfrom, string copyto)
    {
        try
        {
            if ((System.IO.File.Exists(copyto) & System.IO.File.Exists(copyfrom)))
            {
                System.IO.File.Delete(copyto);
            }

            System.IO.File.Copy(copyfrom, copyto);
            return copyfrom + " Copied to " + copyto;


        }
        catch (Exception ex)
        {
            ERROR_THINGS clsError = new ERROR_THINGS();
            clsError.ERR_HND("COPY_FILE_FROM_TO(" + copyfrom + " to " + copyto + ", " + ex.ToString() + ")");
            return "Unable to move " + copyfrom + " to " + copyto + ", () " + ex.ToString();
        }
    }

    /// <summary>
    /// Returns the text from the last dot, dot included: maps/area.png gives .png. With no dot,
    /// LastIndexOf gives -1 and Substring throws, so the error is logged and an empty string is
    /// returned.
    /// </summary>
    public string GET_FILE_EXTENSION(string filename)
    {
        try
        {
            return filename.Substring(filename.LastIndexOf("."), filename.Length - filename.LastIndexOf("."));
        }
        catch (Exception ex)
        {
            ERROR_THINGS clsError = new ERROR_THINGS();
            clsError.ERR_HND("GET_FILE_EXTENSION(" + ex.ToString() + ")");
            return "";
        }
    }
    /// <summary>
    /// Keeps everything up to and including the last separator: C:\maps\a.png gives C:\maps\. When
    /// the separator is absent or at index 0 the result is empty, so /a.png gives an empty string.
    /// </summary>
    public string GET_FILE_PATH(string filename)
    {
        try
        {
            string gs_backslash = @"\";
            if (USER_THINGS.GetUserDetail.mono_linux)
            { gs_backslash = "/"; }
            //MONO_LINUX
            if (filename.LastIndexOf(gs_backslash) < 1) return "";
            return filename.Substring(0, (filename.LastIndexOf(gs_backslash) + 1));
        }
        catch (Exception ex)
        {
            ERROR_THINGS clsError = new ERROR_THINGS();
            clsError.ERR_HND("GET_FILE_PATH(" + ex.ToString() + ")");
            return "";
        }
    }
    /// <summary>
    /// Returns the text after the last separator: C:\maps\a.png gives a.png. When the separator is
    /// absent or at index 0, filename comes back whole, so /a.png stays /a.png.
    /// </summary>
    public string GET_FILE_NAME(string filename)
    {
        try
        {
            string gs_backslash = @"\";
            if (USER_THINGS.GetUserDetail.mono_linux)
            { gs_backslash = "/"; }
            //MONO_LINUX
            if (filename.LastIndexOf(gs_backslash) < 1) return filename;
            return filename.Substring((filename.LastIndexOf(gs_backslash) + 1));
        }
        catch (Exception ex)
        {
            ERROR_THINGS clsError = new ERROR_THINGS();
            clsError.ERR_HND("GET_FILE_NAME(" + ex.ToString() + ")");
            return "";
        }
    }


    /// <summary>
    /// Moves each character code across 128: a code below 128 gains 128 and a code above 128 loses
    /// 128, so if STR_TO_ASC gives 65, the output character is 193. A code of exactly 128 matches
    /// neither branch, and cypherbit keeps its value from the previous character. Any exception
    /// returns an empty string.
    /// </summary>
    public string SimpleCrypt(string Txt1)
    {
        try
        {
            string txt2 = "";
            string cypherbit = "";
            int x = 0;


            for (x = 0; x <= Txt1.Length - 1; x++)
            {
                if ((STRING_THINGS.STR_TO_ASC(Txt1.Substring(x, 1)) < 128))
                { cypherbit = (STRING_THINGS.STR_TO_ASC(Txt1.Substring(x, 1)) + 128).ToString(); }
                else 
                { if ((STRING_THINGS.STR_TO_ASC(Txt1.Substring(x, 1)) > 128))
                    cypherbit = (STRING_THINGS.STR_TO_ASC(Txt1.Substring(x, 1)) - 128).ToString();
                }

                txt2 = txt2 + System.Convert.ToChar(System.Convert.ToInt32(NUMBER_THINGS.STR_TO_NUM(cypherbit))).ToString();
            }
            return txt2;
        }
        catch { return ""; }
    }

    /// <summary>
    /// Draws bgImage, and then fImage unless ONLY_BG_IMAGE is set, at the origin of a pWidth by
    /// pHeight canvas; later draws cover earlier ones. The canvas Graphics is disposed before the
    /// canvas is read, so all drawing is finished first. Any exception is swallowed.
    /// </summary>
    public void SAVE_MAP(int FilterId, string filename, int pWidth, int pHeight,   Image bgImage, Image fImage, bool ONLY_BG_IMAGE, int imgWidth, int imgHeight)
    {
        try {
            Bitmap bmpB = new Bitmap(pWidth, pHeight);
            Graphics hDC = Graphics.FromImage(bmpB);

            if (bgImage != null)
            { hDC.DrawImage(bgImage, 0, 0); }

            if (ONLY_BG_IMAGE == false && fImage != null)
            { hDC.DrawImage(fImage, 0, 0); }

            hDC.Dispose(); //made 09-12-13

            // The scaled copy is 24bpp RGB (Mono's libgdiplus cannot draw on 16bpp), so it loses
            // any alpha compared with the canvas.
            if (imgWidth > 1 & imgHeight > 1)
            {
                // Reached only when both imgWidth and imgHeight exceed 1; a value of 1 or less in
                // either one saves the unscaled canvas instead.
                Bitmap hbmpO = new Bitmap(imgWidth, imgHeight, PixelFormat.Format24bppRgb);
                Graphics Resizer = Graphics.FromImage(hbmpO);

                Resizer.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                Resizer.DrawImage(bmpB, 0, 0, imgWidth, imgHeight);

                // Saves before Resizer and hbmpO are disposed, because the save reads hbmpO.
                DIALOG_SAVE_IMAGE(FilterId, filename, hbmpO);

                Resizer.Dispose();//made 09-12-13
                hbmpO.Dispose();
            }
            else
            { DIALOG_SAVE_IMAGE(FilterId, filename, bmpB); }

            // The parameters are rebound to new 1x1 bitmaps before Dispose is called, so the
            // caller's bgImage and fImage are not disposed here and remain the caller's to
            // release.
            bmpB = new Bitmap(1, 1);
            bgImage = new Bitmap(1, 1);
            fImage = new Bitmap(1, 1);

            bmpB.Dispose();
            bgImage.Dispose();
            fImage.Dispose();
            try
            {
                MemoryManagement clsMem = new MemoryManagement();
                clsMem.FlushMemory(0);
            }
            catch { }
        }
        catch { }
    }


    /// <summary>
    /// Filter ids 1 to 9 map, in order, to PNG, GIF, JPEG, BMP, TIFF, WMF, EMF, EXIF and Icon,
    /// matching DIALOG_GET_IMAGE_TYPE. Any other id saves nothing, and save errors are swallowed.
    /// </summary>
    private void DIALOG_SAVE_IMAGE(int filter_id, string imgfilename, Bitmap saveimage)
    {
        try
        {
            if ((filter_id == 1))
            { saveimage.Save(imgfilename, ImageFormat.Png); }
            else if ((filter_id == 2))
            {
                saveimage.Save(imgfilename, ImageFormat.Gif);
            }
            else if ((filter_id == 3))
            {
                saveimage.Save(imgfilename, ImageFormat.Jpeg);
            }
            else if ((filter_id == 4))
            {
                saveimage.Save(imgfilename, ImageFormat.Bmp);
            }
            else if ((filter_id == 5))
            {
                saveimage.Save(imgfilename, ImageFormat.Tiff);
            }
            else if ((filter_id == 6))
            {
                saveimage.Save(imgfilename, ImageFormat.Wmf);
            }
            else if ((filter_id == 7))
            {
                saveimage.Save(imgfilename, ImageFormat.Emf);
            }
            else if ((filter_id == 8))
            {
                saveimage.Save(imgfilename, ImageFormat.Exif);
            }
            else if ((filter_id == 9))
            {
                saveimage.Save(imgfilename, ImageFormat.Icon);
            }
        }
        catch { }
    }

    /// <summary>
    /// Upper-cases the name and maps it to a DIALOG_SAVE_IMAGE filter id: jpg gives 3. Only the
    /// listed names match, so JPEG or TIFF fall to the default of 1 (PNG). Unknown names do the
    /// same, as does a null, which throws in ToUpper and is caught.
    /// </summary>
    public int DIALOG_GET_IMAGE_TYPE(string imgType)
    {
        try
        {
            imgType = imgType.ToUpper();

            if ((imgType == "PNG"))
            { return 1; }
            else if ((imgType == "GIF"))
            {
                return 2;
            }
            else if ((imgType == "JPG"))
            {
                return 3;
            }
            else if ((imgType == "BMP"))
            {
                return 4;
            }
            else if ((imgType == "TIF"))
            {
                return 5;
            }
            else if ((imgType == "WMF"))
            {
                return 6;
            }
            else if ((imgType == "EMF"))
            {
                return 7;
            }
            else if ((imgType == "EXIF"))
            {
                return 8;
            }
            else if ((imgType == "ICO"))
            {
                return 9;
            }
            else
            { return 1; }
        }
        catch { return 1; }
    }


    /// <summary>
    /// Writes all imgFiles, in order, as pages of one TIFF at savename. The first image is saved
    /// with the MultiFrame flag and kept open, each later image is appended with
    /// FrameDimensionPage, and a Flush after the last one closes the file; this order is what a
    /// multi-page write needs. A single file is saved and flushed on the same pass, and an empty
    /// array writes nothing.
    /// </summary>
    public void CREATE_TIFF(string[] imgFiles, string savename)
    {
        try
        {
            System.Drawing.Imaging.ImageCodecInfo inf = null;

            MemoryManagement clsMem = new MemoryManagement();

            //SaveFlag - to save a multi page  to a file
            //SaveAdd - to save other pages to the first page image
            //Flush - to close saved file 
            ImageCodecInfo c = null;
            System.Drawing.Imaging.Encoder enc;
            EncoderParameters p;
            Bitmap bmp1;
            Bitmap bmp2;
            int x;
            string tmpBmp = null;

            //find codec info for tiff encoding
            foreach(ImageCodecInfo info in System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders()) {
                c = info;
                if (c.MimeType == "image/tiff") inf = c;
	            }

            enc = System.Drawing.Imaging.Encoder.SaveFlag;
            p = new EncoderParameters(1);

            //set  save to first frame
            p.Param[0] = new EncoderParameter(enc, Convert.ToInt64(EncoderValue.MultiFrame));

            bmp1 = null;
            bmp2 = null;

            x = 0;

            // x counts pages: the file at index 0 starts the TIFF, and the file at index Length -
            // 1 triggers the Flush.
            foreach(string tmpBmp_loopVariable in imgFiles) {
                tmpBmp = tmpBmp_loopVariable;
                if ((x == 0))
                {
                    bmp1 = Image.FromFile(tmpBmp) as Bitmap;
                    //save first image to file
                    bmp1.Save(savename, inf, p);
                }
                else
                {
                    //set save to add
                    p.Param[0] = new EncoderParameter(enc, System.Convert.ToInt64(EncoderValue.FrameDimensionPage));
                    bmp2 = Image.FromFile(tmpBmp) as Bitmap;
                    //save add the images
                    bmp1.SaveAdd(bmp2, p);
                    bmp2.Dispose();
                }
                //save last image and close the file
                if (x == imgFiles.Length - 1)
                {
                    p.Param[0] = new EncoderParameter(enc, System.Convert.ToInt64(EncoderValue.Flush));
                    bmp1.SaveAdd(p);
                }
                x += 1;
                clsMem.FlushMemory(0);
            }

            // 1x1 bitmaps replace null references, which occur for an empty array or a single
            // file, so the Dispose calls below do not throw.
            bmp1 = bmp1 ?? new Bitmap(1, 1);
            bmp2 = bmp2 ?? new Bitmap(1, 1);


            bmp1.Dispose();
            bmp2.Dispose();

            p.Dispose();
            enc = null;
            inf = null;
            c = null;
            clsMem.FlushMemory(0);
            Thread.Sleep(100);

        }
        catch (Exception ex)
        {
            ERROR_THINGS clsError = new ERROR_THINGS();
            clsError.ERR_HND("FILE.CREATE_TIFF" + ex.ToString() + ")");
        }

    }



    /// <summary>
    /// Saves the image beside the source with the same base name and an extension taken from
    /// imgFormat.ToString(): C:\maps\a.bmp with ImageFormat.Png gives C:\maps\a.Png. Returns false
    /// on any exception.
    /// </summary>
    public bool ConvertBMP(string BMPFullPath, ImageFormat imgFormat)
    {
        try
        {
            //argument file as Given :BMPFullPath
            //destination directory as source directory
            //destination file as source file
            //destination file extension as :imgFormat

            string destPath = null;
            Bitmap Bmp = new Bitmap(BMPFullPath);

            destPath = System.IO.Path.GetDirectoryName(BMPFullPath);
            destPath = System.IO.Path.Combine(destPath, System.IO.Path.GetFileNameWithoutExtension(BMPFullPath));
            destPath = destPath + "." + imgFormat.ToString();
            Bmp.Save(destPath, imgFormat);
            return true;

        }
        catch
        { return false; }

    }

    /// <summary>
    /// Uses code page 28591, as READ_TEXT_FILE does, so text written here reads back the same. When
    /// appendmode is false the file is overwritten. Errors are swallowed.
    /// </summary>
    public void WRITE_TEXT_FILE(string filename, string filedata, bool appendmode)
    {
        try
        {
            StreamWriter writenow = new StreamWriter(filename, appendmode,System.Text.Encoding.GetEncoding(28591));
            writenow.Write(filedata);
            writenow.Close();
        }
        catch { }
    }

    /// <summary>
    /// A missing file or any read error gives an empty string, so callers cannot tell these cases
    /// from an empty file.
    /// </summary>
    public string READ_TEXT_FILE(string file_name)
    {
        try
        {
            string str_file = "";
            if (File.Exists(file_name))
            {
                StreamReader FileReader = new StreamReader(file_name, System.Text.Encoding.GetEncoding(28591));
                str_file = FileReader.ReadToEnd();
                FileReader.Close();
            }
            return str_file;

        }
        catch { return ""; }

    }

    /// <summary>
    /// Builds opacity followed by blue, green and red, each as two hex digits, all in lower case:
    /// pure red (R 255, G 0, B 0) with the default ff gives ff0000ff.
    /// </summary>
    public string GET_HEX_COLOUR(Color colorObj, string opacity="ff")
    {
        try
        {
            return (opacity + Convert.ToString(colorObj.B, 16).PadLeft(2, Convert.ToChar("0")) + Convert.ToString(colorObj.G, 16).PadLeft(2, Convert.ToChar("0")) + Convert.ToString(colorObj.R, 16).PadLeft(2, Convert.ToChar("0"))).ToLower();
        }
        catch { return ""; }

    }

}
