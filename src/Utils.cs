/*
 * Static helpers used across the program: recognising supported album URLs, fetching page text,
 * turning titles into folder names, loading and marking thumbnails, and showing message boxes or
 * opening links with the system handler. The methods share no state and can be called in any
 * order.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DORNEVAN.Utility;

namespace MeldeBex
{
    /// <summary>
    /// 常用功能
    /// </summary>
    public class Utils
    {
        #region 相册地址
        public enum AlbumType { None, Yupoo }

        public static AlbumType getAlbumType(string url)
        {
            // Only plain http on the site's domain or one of its subdomains matches, and the
            // domain must be followed by a slash or the end of the string. An https address, or a
            // host that continues past the domain, gives None.
            return Regex.IsMatch(url, @"^http://([\w-]+\.)*yupoo\.com(/|$)", RegexOptions.IgnoreCase) ? AlbumType.Yupoo : AlbumType.None;
        }

        public static bool URL_get(string url, out string text)
        {
            return WebSiteUtility.URL_get(url, out text);
        }

        /// <summary>
        /// 地址的协议和主机部分，如 http://v.yupoo.com
        /// </summary>
        public static string UrlHeader(string url)
        {
            // GetLeftPart(Authority) keeps the scheme, the host and any non-default port, and
            // drops the path and query. A relative or malformed url throws UriFormatException.
            return new Uri(url).GetLeftPart(UriPartial.Authority);
        }
        #endregion

        #region 目录
        /// <summary>
        /// 由标题生成目录名，替换Windows不允许的字符
        /// </summary>
        public static string CorrectPath(string title)
        {
            // Characters Windows forbids in file names, plus line breaks and tabs, become
            // underscores, and then surrounding spaces are trimmed. For example, "a/b: c " becomes
            // "a_b_ c".
            return Regex.Replace(title, @"[\\/:*?""<>|\r\n\t]", "_").Trim();
        }

        public static void ForceDirectories(string path)
        {
            // CreateDirectory also builds any missing parent folders, and does nothing when the
            // folder already exists.
            Directory.CreateDirectory(path);
        }
        #endregion

        #region 图片
        public static Image ImageFromUrl(string url)
        {
            using (WebClient wc = new WebClient())
            {
                // The MemoryStream is left undisposed because GDI+ needs the stream open for as
                // long as an Image loaded from it is in use.
                return Image.FromStream(new MemoryStream(wc.DownloadData(url)));
            }
        }

        /// <summary>
        /// 选中状态的图片：蒙上一层蓝色并加边框
        /// </summary>
        public static Image ImageFromImage(Image img)
        {
            // The marked copy is drawn on a new bitmap, so the source image stays unchanged and
            // the caller owns both.
            Bitmap bmp = new Bitmap(img.Width, img.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (SolidBrush mask = new SolidBrush(Color.FromArgb(96, Color.RoyalBlue)))
            using (Pen border = new Pen(Color.Red, 4))
            {
                g.DrawImage(img, 0, 0, img.Width, img.Height);
                // The fill has alpha 96 of 255, about 38 percent opacity, so the picture stays
                // visible under the blue.
                g.FillRectangle(mask, 0, 0, img.Width, img.Height);
                // A 4-pixel pen is centred on its line, so the rectangle is inset by 2 pixels to
                // keep the whole border inside the bitmap.
                g.DrawRectangle(border, 2, 2, img.Width - 4, img.Height - 4);
            }
            return bmp;
        }

        /// <summary>
        /// 图片链接，辅助链接为店铺描述中使用的img标签
        /// </summary>
        public static string LinkFromUrl(string url, bool assist)
        {
            return assist ? string.Format("<img src=\"{0}\" />", url) : url;
        }
        #endregion

        #region 界面
        /// <summary>
        /// 用系统默认程序打开网址或目录(Mono下由xdg-open打开)
        /// </summary>
        public static void OpenUrl(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // On Unix the quoted URL is passed as an argument to xdg-open with UseShellExecute
                // off. On other platforms Process.Start(string) lets the shell open it with the
                // default handler.
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false });
            }
            else
            {
                Process.Start(url);
            }
        }

        public static void MessageBox_Info(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void MessageBox_Error(string msg)
        {
            MessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static DialogResult MessageBox_Confirm(string msg)
        {
            return MessageBox.Show(msg, "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        #endregion
    }
}
