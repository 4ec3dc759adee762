/*
 * Fetches the version text from the upgrade URL, trims and parses it, and sets hasNewFile when it
 * is above this assembly's version. The user is asked about opening the homepage only in that
 * case.
 */
using System;
using System.Windows.Forms;
using DORNEVAN.Utility;
using MeldeBex;

namespace DORNEVAN.AutoUpgrade
{
    /// <summary>
    /// 检查最新版本：读取网站上的版本号，与当前程序的版本比较
    /// </summary>
    public class CheckUpgrade
    {
        /// <summary>
        /// 网站上有更新的版本
        /// </summary>
        public static bool hasNewFile = false;

        public static void CheckIt()
        {
            hasNewFile = false;
            string text;
            Version newest;
            if (WebSiteUtility.URL_get(UIText.Text("Url_Upgrade"), out text) && Version.TryParse(text.Trim(), out newest))
            {
                // Versions compare part by part as numbers, so 1.2.10 counts as newer than 1.2.9.
                hasNewFile = newest > typeof(CheckUpgrade).Assembly.GetName().Version;
            }
            if (hasNewFile && Utils.MessageBox_Confirm(string.Format("发现新版本 {0}，是否打开主页下载？", text.Trim())) == DialogResult.Yes)
            {
                Utils.OpenUrl(UIText.Text("Url_Homepage"));
            }
        }
    }
}
