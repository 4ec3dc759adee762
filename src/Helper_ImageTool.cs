/*
 * Batch-processes the image files of a chosen folder tree: each .jpg, .gif or .bmp file is either
 * renamed in place, or redrawn (optionally resized and watermarked) and saved as a JPEG into a
 * mirrored output tree. All options live in the static mSetting object, which LoadSetting fills
 * from an XML file and SaveSetting writes back. A run needs InitWorking first, which normalizes
 * the output folder, resets the folder lists and derives the resize mode. PrepareWorking then
 * collects the folders, and Working runs on a BackgroundWorker and calls HandleOnePic for each
 * file. Working empties the folder lists when it ends, so every run must repeat the first two
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using DORNEVAN.Utility;

namespace MeldeBex
{
    /// <summary>
    /// 图片工具的辅助功能函数
    /// </summary>
    public class Helper_ImageTool
    {
        /// <summary>
        /// 配置文件的文件名
        /// </summary>
        private static string mConfigFilename = MainForm.sMainPath + "ImageTool.xml";
        /// <summary>
        /// 转换图片格式后的新文件的扩展名
        /// </summary>
        private const string NEW_EXT = ".jpg";

        /// <summary>
        /// JPEG encoder chosen by Working from the installed encoders. It stays null when none
        /// matches, and HandleOnePic then saves through the plain JPEG format without the quality
        /// setting.
        /// </summary>
        private static ImageCodecInfo jpegICI = null;
        /// <summary>
        /// Filled by PrepareWorking in visiting order. Working pairs folder i here with entry i of
        /// mOutputList, and that pairing only holds outside rename mode, because rename mode adds
        /// no output entries.
        /// </summary>
        private static List<string> mWorkingList;           // 工作路径列表
        private static List<string> mOutputList;            // 输出路径列表，这两个列表中的路径是一一对应的
        /// <summary>
        /// Set by InitWorking. PrepareWorking cuts this prefix off each folder path to build that
        /// folder's mirror under OutputDir.
        /// </summary>
        private static string mRootPath;                    // 工作根路径
        /// <summary>
        /// Watermark picture loaded once per run in Working, shared by every HandleOnePic call, and
        /// disposed in Working's finally block.
        /// </summary>
        private static Image bmpWaterMark = null;
        /// <summary>
        /// Quality parameter built in Working from ImageQuality and passed to every JPEG save of
        /// that run.
        /// </summary>
        private static EncoderParameters encoderParams = null;


        /// <summary>
        /// 图像转换工作界面设定
        /// </summary>
        public static mod_tool_setting_item mSetting = new mod_tool_setting_item();


        #region 配置读取保存
        /// <summary>
        /// Reads each setting from the config file, or from an empty config root when the file is
        /// missing, so every field then takes the default given beside its key. Flags are stored as
        /// 1 or 0 and compared against 1, so any other stored number reads as false. The watermark
        /// font is rebuilt from three separate keys (name, size, style), and colors are stored as
        /// ARGB integers.
        /// </summary>
        public static void LoadSetting()
        {
            XmlDocument Doc = new XmlDocument();
            if (!File.Exists(mConfigFilename))
            {
                Doc.LoadXml("<config></config>");
            }
            else
            {
                Doc.Load(mConfigFilename);
            }
            XmlNode node = Doc.DocumentElement;

            // 读取配置项
            mSetting.HandleSubdir = XMLUtility.getFieldValue(node, "HandleSubdir", 0) == 1;
            mSetting.OutputDir = XMLUtility.getFieldValue(node, "OutputDir", string.Empty);
            mSetting.ImageQuality = XMLUtility.getFieldValue(node, "ImageQuality", 90);
            mSetting.WorkMode = (WorkMode)XMLUtility.getFieldValue(node, "WorkMode", (int)WorkMode.WM_Both);
            mSetting.RenameExpr = XMLUtility.getFieldValue(node, "RenameExpr", string.Empty);
            mSetting.RenameOriginal = XMLUtility.getFieldValue(node, "RenameOrg", 1);
            mSetting.RenameIncrement = XMLUtility.getFieldValue(node, "RenameInc", 1);
            mSetting.Resize = XMLUtility.getFieldValue(node, "Resize", 0) == 1;
            mSetting.ResizeWidth = XMLUtility.getFieldValue(node, "ResizeWidth", string.Empty);
            mSetting.ResizeHeight = XMLUtility.getFieldValue(node, "ResizeHeight", string.Empty);
            mSetting.ResizeKeepRatio = XMLUtility.getFieldValue(node, "ResizeKeepRatio", 0) == 1;
            mSetting.ResizeNoStretch = XMLUtility.getFieldValue(node, "ResizeNoStretch", 0) == 1;
            mSetting.WaterMark = XMLUtility.getFieldValue(node, "WaterMark", 0) == 1;
            mSetting.WaterMarkText = XMLUtility.getFieldValue(node, "WaterMarkText", string.Empty);
            string fname = XMLUtility.getFieldValue(node, "WaterMarkFontName", "宋体");                          // 水印字体名
            float fsize = (float)XMLUtility.getFieldValue(node, "WaterMarkFontSize", 12.0);       // 水印字体大小
            int fstyle = XMLUtility.getFieldValue(node, "WaterMarkFontStyle", 0);          // 水印字体样式
            mSetting.WaterMarkFont = new System.Drawing.Font(fname, fsize, (FontStyle)fstyle);  // 水印字体
            mSetting.WaterMarkFontColorValue = Color.FromArgb(XMLUtility.getFieldValue(node, "WaterMarkFontColor", SystemColors.ControlText.ToArgb()));
            mSetting.WaterMarkUseBgColor = XMLUtility.getFieldValue(node, "WaterMarkUseBgColor", 0) == 1;
            mSetting.WaterMarkUseBgColorValue = Color.FromArgb(XMLUtility.getFieldValue(node, "WaterMarkUseBgColorValue", Color.Transparent.ToArgb()));
            mSetting.WaterMarkUseImage = XMLUtility.getFieldValue(node, "WaterMarkUseImage", 0) == 1;
            mSetting.WaterMarkUseImageTransparent = XMLUtility.getFieldValue(node, "WaterMarkUseImageTransparent", 0) == 1;
            mSetting.WaterMarkUseImageOpacity = XMLUtility.getFieldValue(node, "WaterMarkUseImageOpacity", 0);
            mSetting.WaterMarkUseImageSrc = XMLUtility.getFieldValue(node, "WaterMarkUseImageSrc", string.Empty);
            mSetting.WaterMarkPosition = (WaterMarkPosition)XMLUtility.getFieldValue(node, "WaterMarkPosition", (int)WaterMarkPosition.MP_Center);
            mSetting.WaterMarkPositionX = XMLUtility.getFieldValue(node, "WaterMarkPositionX", 0);
            mSetting.WaterMarkPositionY = XMLUtility.getFieldValue(node, "WaterMarkPositionY", 0);
        }

        /// <summary>
        /// Loads the existing file before writing, so keys this method does not touch survive the
        /// save. Each value is written under the same key and in the same encoding that LoadSetting
        /// reads. The resize mode and the parsed resize numbers are not written, because
        /// InitWorking derives them again from the text fields.
        /// </summary>
        public static void SaveSetting()
        {
            XmlDocument Doc = new XmlDocument();
            if (!File.Exists(mConfigFilename))
            {
                Doc.LoadXml("<config></config>");
            }
            else
            {
                Doc.Load(mConfigFilename);
            }
            XmlNode node = Doc.DocumentElement;


            XMLUtility.setFieldValue(node, "HandleSubdir", mSetting.HandleSubdir ? 1 : 0);
            XMLUtility.setFieldValue(node, "OutputDir", mSetting.OutputDir);
            XMLUtility.setFieldValue(node, "ImageQuality", mSetting.ImageQuality);
            XMLUtility.setFieldValue(node, "WorkMode", (int)mSetting.WorkMode);
            XMLUtility.setFieldValue(node, "RenameExpr", mSetting.RenameExpr);
            XMLUtility.setFieldValue(node, "RenameOrg", mSetting.RenameOriginal);
            XMLUtility.setFieldValue(node, "RenameInc", mSetting.RenameIncrement);
            XMLUtility.setFieldValue(node, "Resize", mSetting.Resize ? 1 : 0);
            XMLUtility.setFieldValue(node, "ResizeWidth", mSetting.ResizeWidth);
            XMLUtility.setFieldValue(node, "ResizeHeight", mSetting.ResizeHeight);
            XMLUtility.setFieldValue(node, "ResizeKeepRatio", mSetting.ResizeKeepRatio ? 1 : 0);
            XMLUtility.setFieldValue(node, "ResizeNoStretch", mSetting.ResizeNoStretch ? 1 : 0);
            XMLUtility.setFieldValue(node, "WaterMark", mSetting.WaterMark ? 1 : 0);
            XMLUtility.setFieldValue(node, "WaterMarkText", mSetting.WaterMarkText);
            XMLUtility.setFieldValue(node, "WaterMarkFontName", mSetting.WaterMarkFont.Name);                   // 水印字体名
            XMLUtility.setFieldValue(node, "WaterMarkFontSize", (double)mSetting.WaterMarkFont.Size);    // 水印字体大小
            XMLUtility.setFieldValue(node, "WaterMarkFontStyle", (int)mSetting.WaterMarkFont.Style); // 水印字体样式
            XMLUtility.setFieldValue(node, "WaterMarkFontColor", mSetting.WaterMarkFontColorValue.ToArgb());
            XMLUtility.setFieldValue(node, "WaterMarkUseBgColor", mSetting.WaterMarkUseBgColor ? 1 : 0);
            XMLUtility.setFieldValue(node, "WaterMarkUseBgColorValue", mSetting.WaterMarkUseBgColorValue.ToArgb());
            XMLUtility.setFieldValue(node, "WaterMarkUseImage", mSetting.WaterMarkUseImage ? 1 : 0);
            XMLUtility.setFieldValue(node, "WaterMarkUseImageTransparent", mSetting.WaterMarkUseImageTransparent ? 1 : 0);
            XMLUtility.setFieldValue(node, "WaterMarkUseImageOpacity", mSetting.WaterMarkUseImageOpacity);
            XMLUtility.setFieldValue(node, "WaterMarkUseImageSrc", mSetting.WaterMarkUseImageSrc);
            XMLUtility.setFieldValue(node, "WaterMarkPosition", (int)mSetting.WaterMarkPosition);
            XMLUtility.setFieldValue(node, "WaterMarkPositionX", mSetting.WaterMarkPositionX);
            XMLUtility.setFieldValue(node, "WaterMarkPositionY", mSetting.WaterMarkPositionY);


            Doc.Save(mConfigFilename);
        }
        #endregion


        #region 给定区域和大小，计算居中或者其他的位置
        /// <summary>
        /// Returns the top-left corner at which an item of size sz sits inside an area of size psz.
        /// Edge placements keep margin.X from the left or right side and margin.Y from the top or
        /// bottom, while centered axes ignore the margin. Example: area 800x600, item 200x50,
        /// margin (10,10): MP_RightBottom gives (590,540) and MP_Center gives (300,275). An item
        /// larger than the area yields negative coordinates, and any unknown value falls back to
        /// centering.
        /// </summary>
        public static PointF GetPosition(WaterMarkPosition pos, SizeF psz, SizeF sz, Point margin)
        {
            switch (pos)
            {
                case WaterMarkPosition.MP_Center:
                    return new PointF((psz.Width - sz.Width) / 2, (psz.Height - sz.Height) / 2);
                case WaterMarkPosition.MP_Top:
                    return new PointF((psz.Width - sz.Width) / 2, margin.Y);
                case WaterMarkPosition.MP_Left:
                    return new PointF(margin.X, (psz.Height - sz.Height) / 2);
                case WaterMarkPosition.MP_Right:
                    return new PointF(psz.Width - sz.Width - margin.X, (psz.Height - sz.Height) / 2);
                case WaterMarkPosition.MP_Bottom:
                    return new PointF((psz.Width - sz.Width) / 2, psz.Height - sz.Height - margin.Y);
                case WaterMarkPosition.MP_LeftTop:
                    return new PointF(margin.X, margin.Y);
                case WaterMarkPosition.MP_LeftBottom:
                    return new PointF(margin.X, psz.Height - sz.Height - margin.Y);
                case WaterMarkPosition.MP_RightTop:
                    return new PointF(psz.Width - sz.Width - margin.X, margin.Y);
                case WaterMarkPosition.MP_RightBottom:
                    return new PointF(psz.Width - sz.Width - margin.X, psz.Height - sz.Height - margin.Y);
                default:
                    return new PointF((psz.Width - sz.Width) / 2, (psz.Height - sz.Height) / 2);
            }
        }
        #endregion


        #region 给定的字符串只包含下划线'_'，表达式只包含'#'号
        // 将'$'号替换为目录名
        public static string CalRenameExpression(string expr, string title, int reidx)
        {
            // Builds a file name from expr: each '$' becomes title, each run of consecutive '#'
            // becomes reidx zero-padded to the run's length, and other characters are copied.
            // Example: expr "$_###", title "trip", reidx 7 gives "trip_007". A number with more
            // digits than the run is not cut, so "##" with reidx 123 gives "123".
            StringBuilder sb = new StringBuilder();
            for (int idx = 0; idx < expr.Length; idx++)
            {
                if (expr[idx] == '$')
                {
                    sb.Append(title);
                }
                else if (expr[idx] == '#')
                {
                    int count = 1;
                    // Consumes the whole run of '#' and leaves idx on its last character, so the
                    // outer loop's increment moves past the run.
                    while (idx < expr.Length - 1 && expr[idx + 1] == '#')
                    {
                        idx++;
                        count++;
                    }
                    sb.Append(reidx.ToString("d" + count.ToString()));
                }
                else
                    sb.Append(expr[idx]);
            }
            return sb.ToString();
        }
        #endregion

        
        #region 图像转换工作
        // 计算工作过程中需要使用的路径信息
        public static bool InitWorking(string path)
        {
            // Appending a trailing separator changes the stored setting itself, and lets
            // PrepareWorking append relative folder paths by plain concatenation.
            if (!mSetting.OutputDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                mSetting.OutputDir += Path.DirectorySeparatorChar;
            mRootPath = path;           // 根路径为对话框选择的路径
            string path2 = mSetting.OutputDir;           // 根输出路径
            Utils.ForceDirectories(path2);       // 确保目录路径是存在的
            // The lists are created on first use and emptied on every call. PrepareWorking relies
            // on them being non-null, so InitWorking must run before it.
            if (mWorkingList == null)
                mWorkingList = new List<string>();
            mWorkingList.Clear();
            if (mOutputList == null)
                mOutputList = new List<string>();
            mOutputList.Clear();

            // 需要参照的数字都要大于0，否则不能设置修改大小模式
            mSetting.ResizeMode = ResizeMode.RM_NoChange;
            // The resize values start at 0 and the mode at no change. When Resize is off, or
            // neither text yields a positive number, images therefore keep their size.
            mSetting.ResizeHeightValue = 0;
            mSetting.ResizeWidthValue = 0;
            if (mSetting.Resize)
            {
                // path2 is reused for the resize texts. A positive number from the whole text
                // selects pixel mode; otherwise a trailing '%' is stripped and a positive
                // remainder selects percent mode. For "50%", once the whole text yields no
                // positive number, the stripped "50" gives ResizeHeightValue 50 and RM_ByPercent.
                // An empty text is skipped before its last character is read.
                path2 = mSetting.ResizeHeight;
                if (path2 != string.Empty)
                {
                    mSetting.ResizeHeightValue = SystemUtility.StrToInt(path2, 0);
                    if (mSetting.ResizeHeightValue > 0)
                    {
                        mSetting.ResizeMode = ResizeMode.RM_ByValue;
                    }
                    else if (path2[path2.Length - 1] == '%')
                    {
                        mSetting.ResizeHeightValue = SystemUtility.StrToInt(path2.Substring(0, path2.Length - 1), 0);
                        if (mSetting.ResizeHeightValue > 0)
                        {
                            mSetting.ResizeMode = ResizeMode.RM_ByPercent;
                        }
                    }
                }
                // Width is parsed after height and sets the mode again whenever it yields a
                // positive value. When both fields are filled, the width's kind decides the single
                // mode under which HandleOnePic reads both numbers. For example, height "50%" with
                // width "640" leaves RM_ByValue and a height value of 50.
                path2 = mSetting.ResizeWidth;
                if (path2 != string.Empty)
                {
                    mSetting.ResizeWidthValue = SystemUtility.StrToInt(path2, 0);
                    if (mSetting.ResizeWidthValue > 0)
                    {
                        mSetting.ResizeMode = ResizeMode.RM_ByValue;
                    }
                    else if (path2[path2.Length - 1] == '%')
                    {
                        mSetting.ResizeWidthValue = SystemUtility.StrToInt(path2.Substring(0, path2.Length - 1), 0);
                        if (mSetting.ResizeWidthValue > 0)
                        {
                            mSetting.ResizeMode = ResizeMode.RM_ByPercent;
                        }
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// 准备工作，获取需要进行工作的所有路径
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool PrepareWorking(string path)
        {
            // Adds path and, when HandleSubdir is set, all of its subfolders depth-first, so a
            // parent is listed before its children. The trailing separator lets HandleOnePic join
            // folder and file names by plain concatenation.
            if (!path.EndsWith(Path.DirectorySeparatorChar.ToString()))
                path += Path.DirectorySeparatorChar;
            mWorkingList.Add(path);

            if (mSetting.WorkMode != WorkMode.WM_Rename)
            {
                // The folder's part after mRootPath is appended to OutputDir to mirror the tree.
                // With mRootPath "C:\p\" and folder "C:\p\a\b\", the output folder is OutputDir +
                // "a\b\". Mirror folders are created now, before any file is processed, and rename
                // mode creates none.
                int idx = path.IndexOf(mRootPath);
                string path2 = mSetting.OutputDir + path.Substring(idx + mRootPath.Length);
                if (!Directory.Exists(path2))
                    Directory.CreateDirectory(path2);
                mOutputList.Add(path2);
            }
            if (mSetting.HandleSubdir)
            {
                string[] paths = Directory.GetDirectories(path);
                foreach (string path2 in paths)
                    PrepareWorking(path2);
            }

            return true;
        }


        /// <summary>
        /// 执行转换工作
        /// </summary>
        public static void Working(BackgroundWorker bw)
        {
            // ImageQuality (loaded with a default of 90) is the only encoder parameter. The JPEG
            // encoder is found by its format description, and both values stay in static fields
            // for HandleOnePic.
            encoderParams = new EncoderParameters();
            long[] qualityParam = new long[1] { mSetting.ImageQuality };
            EncoderParameter ep = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qualityParam);
            encoderParams.Param[0] = ep;
            ImageCodecInfo[] imgEncoders = ImageCodecInfo.GetImageEncoders();
            for (int i = 0; i < imgEncoders.Length; i++)
            {
                //如果转换的目标文件格式为jpeg那么就取编码信息
                if (imgEncoders[i].FormatDescription.Equals("JPEG"))
                {
                    jpegICI = imgEncoders[i];
                    break;
                }
            }

            bw.ReportProgress(0);
            try
            {
                //用于图片加水印
                if (mSetting.WaterMarkUseImage && File.Exists(mSetting.WaterMarkUseImageSrc))
                {
                    // The watermark image is read only when image mode is on and the file exists.
                    // Otherwise bmpWaterMark stays null, and HandleOnePic draws the text watermark
                    // instead whenever WaterMark is on.
                    bmpWaterMark = Image.FromFile(mSetting.WaterMarkUseImageSrc);
                }

                for (int i = 0; i < mWorkingList.Count; i++)
                {
                    if (bw.CancellationPending)
                        return;
                    string path = mWorkingList[i];
                    // The rename counter restarts at RenameOriginal in each folder and advances by
                    // RenameIncrement for every listed file, including files that HandleOnePic
                    // skips. Example: with start 1 and step 1, files listed as a.jpg, notes.txt,
                    // b.jpg give the two images the numbers 1 and 3.
                    int idx = mSetting.RenameOriginal;
                    string[] filenames = Directory.GetFiles(path);
                    for (int j = 0; j < filenames.Length; j++)
                    {
                        string filename = filenames[j];
                        string fn = Path.GetFileName(filename);
                        if (mSetting.WorkMode != WorkMode.WM_Rename)
                        {
                            HandleOnePic(path, mOutputList[i], fn, idx);
                        }
                        else
                        {
                            HandleOnePic(path, string.Empty, fn, idx);
                        }
                        idx += mSetting.RenameIncrement;
                        // Folder i contributes i*100 finished points, and file j adds its share of
                        // the next 100; the sum is divided by the folder count. Example: two
                        // folders, i=1, j=5 of 10 files: (50+100)/2 = 75.
                        bw.ReportProgress((j * 100 / filenames.Length + i * 100) / mWorkingList.Count);
                        if (bw.CancellationPending)
                            return;
                        // Pauses 100 ms after each file, so a run over n files takes at least n
                        // tenths of a second.
                        Thread.Sleep(100);
                    }
                    bw.ReportProgress((i + 1) * 100 / mWorkingList.Count);
                }
                bw.ReportProgress(100);
            }
            finally
            {
                // Runs after a normal end, a cancellation return or an exception, releasing the
                // watermark image and emptying both lists. A new run therefore needs InitWorking
                // and PrepareWorking again.
                if (bmpWaterMark != null)
                    bmpWaterMark.Dispose();
                bmpWaterMark = null;
                mWorkingList.Clear();
                mOutputList.Clear();
            }
        }
        #endregion


        /// <summary>
        /// Returns the last non-empty path segment, so "C:\p\a\" gives "a". This segment is the
        /// title that '$' stands for in the rename expression.
        /// </summary>
        private static string getLastDirName(string path)
        {
            string[] sl = path.Split(new char[] { Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
            return sl[sl.Length - 1];
        }

        /// <summary>
        /// Case-insensitive match against three extensions only, so ".JPG" passes while ".jpeg" and
        /// ".png" files are skipped.
        /// </summary>
        private static bool IsValidExt(string ext)
        {
            string[] sl = new string[] { NEW_EXT, ".gif", ".bmp" };
            foreach (string s in sl)
            {
                if (String.Compare(s, ext, true) == 0)
                    return true;
            }

            return false;
        }

        // 处理一张图片
        private static void HandleOnePic(string pathFrom, string pathTo, string filename, int reidx)
        {
            // Files without a dot are skipped. The extension is taken from the last dot, so
            // "a.b.bmp" has extension ".bmp" and base name "a.b".
            string title = getLastDirName(pathFrom);
            if (filename.LastIndexOf(".") < 0)
                return;
            string ext = filename.Substring(filename.LastIndexOf("."));
            if (IsValidExt(ext))
            {
                // The target name defaults to the source base name plus .jpg, and a non-empty
                // RenameExpr replaces it.
                string fnNoExt = filename.Substring(0, filename.LastIndexOf("."));
                string fileTo = fnNoExt + NEW_EXT;
                if (mSetting.RenameExpr != string.Empty)
                {
                    fileTo = CalRenameExpression(mSetting.RenameExpr, title, reidx) + NEW_EXT;
                }
                // Rename mode moves the file within its own folder, keeping the original extension
                // and taking only the base name of the computed target. For example, "x.bmp" with
                // expression "#" and counter 2 becomes "2.bmp". pathTo is not used in this mode.
                if (mSetting.WorkMode == WorkMode.WM_Rename)
                {
                    try
                    {
                        // 仅重命名，不改变文件格式，扩展名保持原样
                        File.Move(pathFrom + filename, pathFrom + Path.GetFileNameWithoutExtension(fileTo) + ext);
                    }
                    catch (IOException)
                    {
                        // 目标文件已经存在，放弃对这张图片的处理
                    }
                    return;
                }
                Image bmp;
                try
                {
                    // Any load failure skips the file. Image.FromFile keeps the source file open
                    // until the image is disposed.
                    bmp = Image.FromFile(pathFrom + filename);
                }
                catch
                {
                    return;          // 出错啦，放弃对这张图片的处理
                }
                // 将图片由bmp等格式转换为jpeg格式
                if (mSetting.WorkMode == WorkMode.WM_Convert)
                {
                    // Convert mode ignores the rename expression and keeps the source base name.
                    fileTo = fnNoExt + NEW_EXT;
                }

                // 将图像的宽和高统一赋值为原始大小
                int width = bmp.Width;
                int height = bmp.Height;
                int wo = width;
                int ho = height;
                switch (mSetting.ResizeMode)
                {
                    case ResizeMode.RM_NoChange:            // 保持原图大小不变
                        wo = width;
                        ho = height;
                        break;
                    case ResizeMode.RM_ByValue:
                        // With both values set, KeepRatio is not consulted and NoStretch caps each
                        // side separately. For example, a request of 1000x500 on an 800x600 image
                        // gives 800x500.
                        if (mSetting.ResizeWidthValue > 0 && mSetting.ResizeHeightValue > 0)
                        {
                            if (mSetting.ResizeNoStretch)
                            {
                                wo = Math.Min(mSetting.ResizeWidthValue, width);
                                ho = Math.Min(mSetting.ResizeHeightValue, height);
                            }
                            else
                            {
                                wo = mSetting.ResizeWidthValue;
                                ho = mSetting.ResizeHeightValue;
                            }
                        }
                        else if (mSetting.ResizeWidthValue > 0)
                        {
                            // Width-only case: NoStretch keeps a wider request at the source
                            // width. With KeepRatio the height follows in integer arithmetic, so
                            // width 800 on a 1600x1200 image gives 800x600; without it, the height
                            // stays unchanged.
                            if (mSetting.ResizeWidthValue > width && mSetting.ResizeNoStretch)
                                wo = width;
                            else
                                wo = mSetting.ResizeWidthValue;
                            if (mSetting.ResizeKeepRatio)
                                ho = wo * height / width;
                            else
                                ho = height;
                        }
                        else
                        {
                            // Height-only case, mirroring the width case with the roles of width
                            // and height swapped.
                            if (mSetting.ResizeHeightValue > height && mSetting.ResizeNoStretch)
                                ho = height;
                            else
                                ho = mSetting.ResizeHeightValue;
                            if (mSetting.ResizeKeepRatio)
                                wo = ho * width / height;
                            else
                                wo = width;
                        }
                        break;
                    case ResizeMode.RM_ByPercent:
                        if (mSetting.ResizeWidthValue > 0 && mSetting.ResizeHeightValue > 0)
                        {
                            // Percentages scale with integer truncation: 50% of 1600x1200 gives
                            // 800x600, and 33% of a width of 1000 gives 330.
                            wo = width * mSetting.ResizeWidthValue / 100;
                            ho = height * mSetting.ResizeHeightValue / 100;
                        }
                        else if (mSetting.ResizeWidthValue > 0)
                        {
                            // A width-only percentage keeps the aspect ratio only with KeepRatio;
                            // otherwise the height stays as in the source.
                            wo = width * mSetting.ResizeWidthValue / 100;
                            if (mSetting.ResizeKeepRatio)
                                ho = wo * height / width;
                            else
                                ho = height;
                        }
                        else
                        {
                            ho = height * mSetting.ResizeHeightValue / 100;
                            if (mSetting.ResizeKeepRatio)
                                wo = ho * width / height;
                            else
                                wo = width;
                        }
                        break;
                }

                Bitmap newBmp = new Bitmap(wo, ho);
                newBmp.SetResolution(72, 72);     // 恢复大小不影响分辨率
                // The whole source is drawn stretched over the new bitmap and then disposed.
                // Disposing it releases the source file, which lets the later delete succeed when
                // the target path equals the source path.
                Graphics g = Graphics.FromImage(newBmp);
                try
                {
                    // 设置质量
                    g.CompositingQuality = CompositingQuality.HighQuality;
                    g.SmoothingMode = SmoothingMode.HighQuality;
                    // 内插值模式
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                    // 画图，使用原始大小画图
                    g.DrawImage(bmp, new Rectangle(0, 0, newBmp.Width, newBmp.Height),
                                  0, 0, bmp.Width, bmp.Height, GraphicsUnit.Pixel);
                    // 释放原始图片
                    bmp.Dispose();

                    #region 是否加水印
                    // The watermark is first drawn onto a separate bitmap of the output size,
                    // whose unpainted pixels stay transparent. It is then laid over the result
                    // through ImageAttributes, so the opacity and black-removal settings affect
                    // only the watermark.
                    if (mSetting.WaterMark)
                    {
                        Point margin = new Point(mSetting.WaterMarkPositionX, mSetting.WaterMarkPositionY);
                        SizeF sz = new SizeF(newBmp.Width, newBmp.Height);
                        Image srcImage = new Bitmap(newBmp.Width, newBmp.Height);
                        // The opacity setting acts inversely as an alpha factor: 0 gives alpha 1
                        // (fully visible), 30 gives 0.7, and 100 gives 0 (invisible).
                        float alpha = 1.0f - (float)mSetting.WaterMarkUseImageOpacity / 100;
                        Graphics g2 = Graphics.FromImage(srcImage);
                        try
                        {

                            // An image watermark is placed at its own pixel size, without scaling.
                            // The text branch runs when image mode is off or no image was loaded.
                            if (mSetting.WaterMarkUseImage && bmpWaterMark != null)
                            {
                                SizeF szOriginal = new SizeF(bmpWaterMark.Width, bmpWaterMark.Height);
                                PointF ptWater = GetPosition(mSetting.WaterMarkPosition, sz, szOriginal, margin);
                                g2.DrawImage(bmpWaterMark, ptWater);
                            }
                            else
                            {
                                //先用原始大小做测试，测出大小
                                string txt = mSetting.WaterMarkText == string.Empty ? "我是水印" : mSetting.WaterMarkText;
                                // The measured text box is used to position the text, and the
                                // optional background fill covers exactly that box.
                                SizeF szOriginal = g2.MeasureString(txt, mSetting.WaterMarkFont);
                                PointF ptWater = GetPosition(mSetting.WaterMarkPosition, sz, szOriginal, margin);
                                // 提供背景色，则先填充
                                if (mSetting.WaterMarkUseBgColor)
                                {
                                    using (SolidBrush bgrBrush = new SolidBrush(mSetting.WaterMarkUseBgColorValue))
                                    {
                                        g2.FillRectangle(bgrBrush, ptWater.X, ptWater.Y, szOriginal.Width, szOriginal.Height);
                                    }
                                }
                                // 画出水印
                                using (SolidBrush fontBrush = new SolidBrush(mSetting.WaterMarkFontColorValue))
                                {
                                    g2.DrawString(txt, mSetting.WaterMarkFont, fontBrush, ptWater);
                                }
                            }
                        }
                        finally
                        {
                            if (g2 != null) g2.Dispose();
                        }

                        #region 处理水印的半透明属性
                        System.Drawing.Imaging.ImageAttributes imageAttributes = new ImageAttributes();
                        // Keeps red, green and blue unchanged and multiplies each pixel's alpha by
                        // alpha. This applies to the whole overlay, text watermarks included.
                        float[][] ptsArray ={ 		
					new float[]{1, 0, 0, 0, 0},		
					new float[]{0, 1, 0, 0, 0},		
					new float[]{0, 0, 1, 0, 0},		
					new float[]{0, 0, 0, alpha, 0},		
					new float[]{0, 0, 0, 0, 1}};// 透明度
                        System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(ptsArray);
                        imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                        // Maps opaque black to fully transparent. The table is applied only for an
                        // image watermark with the transparency option, so the black areas of that
                        // image vanish.
                        System.Drawing.Imaging.ColorMap colorMap = new System.Drawing.Imaging.ColorMap();
                        colorMap.NewColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
                        colorMap.OldColor = System.Drawing.Color.FromArgb(0, 0, 0);
                        System.Drawing.Imaging.ColorMap[] colorMapArray = new System.Drawing.Imaging.ColorMap[1];
                        colorMapArray[0] = colorMap;
                        if (mSetting.WaterMarkUseImage && mSetting.WaterMarkUseImageTransparent)
                            imageAttributes.SetRemapTable(colorMapArray, ColorAdjustType.Bitmap);
                        #endregion

                        // Draws the overlay 1:1 over the whole result; its transparent parts leave
                        // the picture unchanged.
                        g.DrawImage(srcImage, new Rectangle(0, 0, srcImage.Width, srcImage.Height), 0, 0,srcImage.Width, srcImage.Height, GraphicsUnit.Pixel, imageAttributes);
                        srcImage.Dispose();
                    }
                    #endregion
                }
                finally
                {
                    //释放对象
                    if (g != null) g.Dispose();
                }

                // 如果原来的文件名和转换以后的文件名相同，则需要删除原来的文件
                if (String.Compare(pathFrom + filename, pathTo + fileTo, true) == 0)
                    File.Delete(pathFrom + filename);
                // 将文件保存至目标目录
                if (jpegICI != null)
                    newBmp.Save(pathTo + fileTo, jpegICI, encoderParams);
                else
                    newBmp.Save(pathTo + fileTo, System.Drawing.Imaging.ImageFormat.Jpeg);
                newBmp.Dispose();
            }
        }


        /// <summary>
        /// 处理模式
        /// </summary>
        public enum WorkMode
        {
            /// <summary>
            /// Stored in the config as these integers, and LoadSetting defaults to 3. Only
            /// WM_Rename skips the image pipeline, and WM_Convert ignores RenameExpr when naming
            /// the saved JPEG.
            /// </summary>
            WM_Convert = 1,     // 仅转换格式
            WM_Rename = 2,      // 仅重命名
            WM_Both = 3,        // 重命名+格式转换
        }

        /// <summary>
        /// 修改大小的方式
        /// </summary>
        public enum ResizeMode
        {
            /// <summary>
            /// Not stored in the config; InitWorking derives it from the resize texts before each
            /// run.
            /// </summary>
            RM_NoChange = 0,    // 保持大小
            RM_ByValue,         // 按照像素值更改
            RM_ByPercent        // 按照百分比更改
        }
        
        /// <summary>
        /// 水印的位置
        /// </summary>
        public enum WaterMarkPosition
        {
            /// <summary>
            /// Stored in the config as its integer, with MP_Center (0) as the default. GetPosition
            /// maps each value to a placement.
            /// </summary>
            MP_Center = 0,      // 正中间
            MP_Top,             // 上方
            MP_Left,            // 左侧
            MP_Right,           // 右侧
            MP_Bottom,          // 下方
            MP_LeftTop,         // 左上角
            MP_LeftBottom,      // 左下角
            MP_RightTop,        // 右上角
            MP_RightBottom      // 右下角
        }

    }
}
