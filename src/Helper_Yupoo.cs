/*
 * Reads album, category and photo lists from a photo-hosting site by downloading pages and
 * matching them with regular expressions, in one of two page layouts chosen from the URL: a VIP
 * layout or a regular one. Each public constructor selects one operation, records it in
 * CurrentMethod and validates the URL through IsValid, which sets isVIP and the albums listing
 * address; the paired public method throws if called on an instance built by another constructor.
 * The listing methods share one loop: read the first page, take the page count from its pager,
 * parse each page, report progress and check for cancellation through the optional
 * BackgroundWorker, then fetch the next page by number.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.IO;
using DORNEVAN.Utility;

namespace MeldeBex
{
    public class Helper_Yupoo
    {
        #region 成员变量
        /// <summary>
        /// Optional; when null, progress is not reported and cancellation is never seen.
        /// </summary>
        protected BackgroundWorker bwWorker;
        //
        protected mod_album_item Album;
        protected mod_category_item Category;
        //
        protected string CategoryUrl;//判断是否VIP的模式
        /// <summary>
        /// Every constructor overwrites this through IsValid, and the value selects both the regex
        /// and the group numbers used to read each match.
        /// </summary>
        public bool isVIP = true;//首先要判断是否VIP
        private int photoCount = 0;//同一毫秒内取得的图片文件名不重复
        #endregion

        #region 构造方法
        /// <summary>
        /// Built for getAlbumInfo; the URL only has to pass IsValid and is not stored.
        /// </summary>
        public Helper_Yupoo(string url)
        {
            CurrentMethod = Method.GetInfo;
            if (!IsValid(url))
            {
                throw new Exception(UIText.Text("Error_AlbumNotSupport"));
            }
        }
        /// <summary>
        /// 取得相簿信息
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public mod_siteinfo_item getAlbumInfo(string url)
        {
            // Each fetch method checks it was built by its own constructor, because the fields it
            // reads are set only there.
            if (CurrentMethod != Method.GetInfo)
            {
                throw new Exception("invalid constructor");
            }
            mod_siteinfo_item album = new mod_siteinfo_item();
            string _str_res = "";
            // If the download fails, neither Title nor MainUrl is set; if only the title pattern
            // fails, MainUrl is still set.
            if (Utils.URL_get(url, out _str_res))
            {
                Match m;
                if (isVIP)
                {
                    // Title keeps the first captured group, the page-title text before the first
                    // occurrence of the separator character in the pattern, trimmed.
                    m = Regex.Match(_str_res, @"<title>(.+?)的(.+?)_又拍图片管家</title>");
                    if (m.Success) album.Title = m.Groups[1].Value.Trim();
                    album.MainUrl = CategoryUrl;
                }
                else
                {
                    m = Regex.Match(_str_res, @"<title>(.+?)的(.+?) - 又拍网</title>");
                    if (m.Success) album.Title = m.Groups[1].Value.Trim();
                    album.MainUrl = CategoryUrl;
                }
            }
            return album;
        }

        #endregion

        #region 文件列表页
        public Helper_Yupoo(mod_album_item a, BackgroundWorker bw)
        {
            CurrentMethod = Method.GetCategory;
            Album = a;
            bwWorker = bw;
            if (!IsValid(Album.a_url))
            {
                throw new Exception(UIText.Text("Error_AlbumNotSupport"));
            }
        }
        /// <summary>
        /// Returns the largest number shown as a link inside the pager block, or 1 with no pager;
        /// e.g. links 2, 3 and 12 give 12, and text that does not parse becomes 0 and never raises
        /// the result.
        /// </summary>
        private int getMaxPage(string res)//VIP、非VIP都使用
        {
            int page = 1;
            Match m = Regex.Match(res, @"<div class=""pages"">(.+?)</div>", RegexOptions.Singleline);
            if (m.Success)
            {
                MatchCollection ms = Regex.Matches(m.Groups[1].Value, @"<a (.+?)>(\d+)</a>");
                for (int i = 0; i < ms.Count; i++)
                {
                    int _t = SystemUtility.StrToInt(ms[i].Groups[2].Value, 0);
                    if (_t > page) page = _t;
                }
            }
            return page;
        }
        /// <summary>
        /// Group numbers follow the capture groups of the VIP or regular pattern in getCategory and
        /// must change with them; in the VIP pattern group 2 is the album link, 5 the cover, 9 the
        /// title and 12 the photo count.
        /// </summary>
        private mod_category_item getCategory(Match m, string header)
        {
            mod_category_item item = new mod_category_item();
            item.a_id = Album.a_id;
            if (isVIP)
            {
                item.c_title = m.Groups[9].Value.Trim();
                item.c_cover = m.Groups[5].Value.Trim();
                item.c_url = m.Groups[2].Value.Trim();
                item.c_count = SystemUtility.StrToInt(m.Groups[12].Value,0);
            }
            else//非vip捕获的文件夹列表少一些
            {
                item.c_title = m.Groups[5].Value.Trim();
                item.c_cover = m.Groups[2].Value.Trim();
                item.c_url = m.Groups[1].Value.Trim();
                item.c_count = SystemUtility.StrToInt(m.Groups[6].Value, 0);
            }
            // Relative links are made absolute with the header derived from the listing URL.
            if (!item.c_url.StartsWith("http")) item.c_url = header + item.c_url;
            item.c_path = Utils.CorrectPath(item.c_title);
            // Records when the listing was read, not a date taken from the page.
            item.c_date = DateTime.Now;
            return item;
        }
        public List<mod_category_item> getCategory()
        {
            if (CurrentMethod != Method.GetCategory)
            {
                throw new Exception("invalid constructor");
            }
            string url = CategoryUrl;
            string header = Utils.UrlHeader(url);
            //
            string res_page, res_err;
            if (!Utils.URL_get(url, out res_page))
            {
                res_err = UIText.Text("Error_AlbumCategoryFailed") + " " + url;
                AddLog(res_err);
                throw new Exception(res_err);
            }
            //
            string pattern = "";
            if (isVIP) pattern = @"<div class=""SetCase"">(.+?)<a href=""(.+?)""><img class=""(.+?)"" sr(.+?)=""(.+?)"" (.+?)</div>(.+?)<h4><a (.+?)>(.+?)</a></h4>(.+?)<p>(.+?)<b>(\d+)</b>张图片(.+?)</p>(.+?)</div>";
            else pattern = @"<div class=""set-case""><a href=""(.+?)""><img src=""(.+?)""(.+?)/></a></div><div class=""set-details""><h4><a(.+?)>(.+?)</a></h4><div><strong>(\d+)</strong>张照片</div>";
            //
            List<mod_category_item> a_list = new List<mod_category_item>();
            //
            int currPage = 1;
            // The page count comes from the first page only, and that page's HTML is parsed on the
            // first pass without a second download.
            int maxPage = getMaxPage(res_page);
            while (currPage <= maxPage)
            {
                if (IsCancel())
                {
                    res_err = UIText.Text("Info_AlbumCategoryCancel");
                    AddLog(res_err);
                    throw new Exception(res_err);
                }
                MatchCollection m = Regex.Matches(res_page, pattern, RegexOptions.Singleline);
                for (int i = 0; i < m.Count; i++)
                {
                    a_list.Add(getCategory(m[i],header));
                }
                // Progress is the share of pages done, e.g. page 2 of 4 reports 50.
                ReportProgress(currPage * 100 / maxPage, string.Format(UIText.Text("Caption_PageCategory"), currPage));
                currPage++;
                // Breaking here keeps the loop from downloading a page past the last one.
                if (currPage > maxPage) break;
                //retrieve next page
                if (!Utils.URL_get(CategoryUrl + "page" + currPage+"/", out res_page))
                {
                    res_err = UIText.Text("Error_AlbumCategoryFailed") + " " + url;
                    AddLog(res_err);
                    throw new Exception(res_err);
                }
            }
            return a_list;
        }
        #endregion

        #region 文件页面
        public Helper_Yupoo(mod_album_item a, mod_category_item c, BackgroundWorker bw)
        {
            CurrentMethod = Method.GetPhoto;
            Album = a;
            Category = c;
            bwWorker = bw;
            if (!IsValid(a.a_url))
            {
                throw new Exception(UIText.Text("Error_AlbumNotSupport"));
            }
        }
        /// <summary>
        /// VIP group numbers are 1 title, 5 link, 7 image, 10 description and 14 upload time; the
        /// regular pattern has fewer groups before each field, so its numbers differ.
        /// </summary>
        private mod_photo_item getPhoto(Match m)
        {
            mod_photo_item item = new mod_photo_item();
            item.a_id = Album.a_id;
            item.c_id = Category.c_id;
            if (isVIP)
            {
                item.p_title = m.Groups[1].Value.Trim();
                item.p_url = m.Groups[5].Value.Trim();
                item.p_photo = m.Groups[7].Value.Trim();
                item.p_desc = m.Groups[10].Value.Trim();
                item.p_date = SystemUtility.StrToDateTime(m.Groups[14].Value);
            }
            else
            {
                item.p_title = m.Groups[1].Value.Trim();
                item.p_url = m.Groups[3].Value.Trim();
                item.p_photo = m.Groups[5].Value.Trim();
                item.p_desc = m.Groups[8].Value.Trim();
                item.p_date = SystemUtility.StrToDateTime(m.Groups[12].Value);
            }
            // The file name joins the album path, the category path and a name made of the upload
            // date as yyyyMMdd, the current time as HHmmssfff and the counter padded to three
            // digits, plus the extension from the last dot in the image URL; e.g. counter 7 with a
            // .jpg image ends in 007.jpg.
            item.p_filename = string.Format("{0}{4}{1}{4}{2}{3}", Album.a_path, Category.c_path,
               item.p_date.ToString("yyyyMMdd") + DateTime.Now.ToString("HHmmssfff") + (photoCount++).ToString("d3"), item.p_photo.Substring(item.p_photo.LastIndexOf(".")), Path.DirectorySeparatorChar);
            //
            return item;
        }
        public List<mod_photo_item> getPhoto(int totalcate, int currcate)
        {
            if (CurrentMethod != Method.GetPhoto)
            {
                throw new Exception("invalid constructor");
            }
            // The detail style is requested so each entry carries title, description and upload
            // time.
            string url = Category.c_url + "?style=detail";
            string res_page, res_err;
            if (!Utils.URL_get(url, out res_page))
            {
                res_err = UIText.Text("Error_AlbumPhotoFailed") + " " + url;
                AddLog(res_err);
                throw new Exception(res_err);
            }
            //
            string pattern = "";
            if (isVIP) pattern = "<div class=\"small-title-display\">(.*?)</div>(.+?)<div(.+?)>(.+?)<a href=\"(.+?)\"(.+?)><img src=\"(.+?)\"(.+?)/></a>(.+?)<div class=\"small-des-display\">" +
                "(.*?)</div>(.+?)</div>(.+?)<div class=\"DateTime\">(.+?)上传于 (.+?) \\| (\\d+)次浏览                    </div>";
            else pattern = "<div class=\"small-title-display\">(.*?)</div>(.+?)<a href=\"(.+?)\"(.+?)><img src=\"(.+?)\"(.+?)/></a>(.+?)<div class=\"small-des-display\">(.+?)</div>" +
                "(.+?)<div class=\"datetime\">(.+?)上传于<a(.+?)>(.+?)</a>(.+?)</div>(.+?)<div class=\"activity\">(.+?)<span>(\\d+)浏览</span>(.+?)</div>";
            //
            List<mod_photo_item> a_list = new List<mod_photo_item>();
            //
            int currPage = 1;
            int maxPage = getMaxPage(res_page);
            while (currPage <= maxPage)
            {
                if (IsCancel())
                {
                    res_err = UIText.Text("Info_CategoryDownloadCancel");
                    AddLog(res_err);
                    throw new Exception(res_err);
                }
                MatchCollection m = Regex.Matches(res_page, pattern, RegexOptions.Singleline);
                for (int i = 0; i < m.Count; i++)
                {
                    a_list.Add(getPhoto(m[i]));
                }
                // Overall progress across totalcate categories, with currcate counted as
                // categories already done; e.g. 3 categories, currcate 1, page 1 of 2 gives (50 +
                // 100) / 3 = 50.
                ReportProgress((currPage * 100 / maxPage + currcate * 100 ) / totalcate, string.Format(UIText.Text("Caption_PagePhoto"),currPage));
                currPage++;
                if (currPage > maxPage) break;
                //retrieve next page
                if (!Utils.URL_get(string.Format("{0}page{1}/?style=detail", Category.c_url,currPage), out res_page))
                {
                    res_err = UIText.Text("Error_AlbumPhotoFailed") + " " + url;
                    AddLog(res_err);
                    throw new Exception(res_err);
                }
            }
            return a_list;
        }
        #endregion

        #region 小图页面
        public Helper_Yupoo(mod_category_item c, BackgroundWorker bw)
        {
            CurrentMethod = Method.GetThumb;
            Category = c;
            bwWorker = bw;
            if (!IsValid(c.c_url))
            {
                throw new Exception(UIText.Text("Error_AlbumNotSupport"));
            }
        }
        /// <summary>
        /// Link and title swap places between the two layouts' anchors, so the VIP groups are 5
        /// link, 6 title, 7 image and the regular ones 4, 5, 6; the link is always prefixed with
        /// the header, and no album id or file name is set.
        /// </summary>
        private mod_photo_item getThumb(Match m)
        {
            mod_photo_item item = new mod_photo_item();
            string header = Utils.UrlHeader(Category.c_url);
            item.c_id = Category.c_id;
            if (isVIP)
            {
                item.p_title = m.Groups[6].Value.Trim();
                item.p_url = header + m.Groups[5].Value.Trim();
                item.p_photo = m.Groups[7].Value.Trim();
            }
            else
            {
                item.p_title = m.Groups[5].Value.Trim();
                item.p_url = header + m.Groups[4].Value.Trim();
                item.p_photo = m.Groups[6].Value.Trim();
            }            
            return item;
        }
        public List<mod_photo_item> getThumb()
        {
            if (CurrentMethod != Method.GetThumb)
            {
                throw new Exception("invalid constructor");
            }
            // The thumbnail style gives the list layout matched by the patterns below.
            string url = Category.c_url+"?style=thumbnail";
            string res_page, res_err;
            if (!Utils.URL_get(url, out res_page))
            {
                res_err = UIText.Text("Error_AlbumPhotoFailed") + " " + url;
                AddLog(res_err);
                throw new Exception(res_err);
            }
            //
            string pattern = "";
            if (isVIP) pattern = "<li>(.+?)<div(.+?)id=\"thumb_(\\d+)\">(.+?)<a href=\"(.+?)\" title=\"(.+?)\" class=\"img\"><img src=\"(.+?)\"(.+?)/></a>(.+?)</div>(.+?)</li>";
            else pattern = "<li>(.+?)<div id=\"thumb_(\\d+)\">(.+?)<a href=\"(.+?)\" class=\"img\" title=\"(.+?)\"><img src=\"(.+?)\"(.+?)/></a>(.+?)</div>(.+?)</li>";
            //
            List<mod_photo_item> a_list = new List<mod_photo_item>();
            //
            int currPage = 1;
            int maxPage = getMaxPage(res_page);
            while (currPage <= maxPage)
            {
                if (IsCancel())
                {
                    res_err = UIText.Text("Info_CategoryDownloadCancel");
                    AddLog(res_err);
                    throw new Exception(res_err);
                }
                MatchCollection m = Regex.Matches(res_page, pattern, RegexOptions.Singleline);
                for (int i = 0; i < m.Count; i++)
                {
                    a_list.Add(getThumb(m[i]));
                }
                // Progress here covers this one category only, e.g. page 1 of 3 reports 33.
                ReportProgress(currPage*100 / maxPage, string.Format(UIText.Text("Caption_PagePhoto"), currPage));
                currPage++;
                if (currPage > maxPage) break;
                //retrieve next page
                if (!Utils.URL_get(string.Format("{0}page{1}/?style=thumbnail", Category.c_url,currPage), out res_page))
                {
                    res_err = UIText.Text("Error_AlbumPhotoFailed") + " " + url;
                    AddLog(res_err);
                    throw new Exception(res_err);
                }
            }
            return a_list;
        }
        #endregion

        #region 其他功能
        /// <summary>
        /// 加log到视窗
        /// </summary>
        /// <param name="log"></param>
        private void AddLog(string log)
        {
        }
        /// <summary>
        /// 向界面传送进度
        /// </summary>
        /// <param name="progress">进度，0~100</param>
        private void ReportProgress(int progress, string state)
        {
            // BackgroundWorker.ReportProgress throws when WorkerReportsProgress is false, so this
            // check lets a worker without progress reporting be passed.
            if (bwWorker != null && bwWorker.WorkerReportsProgress)
            {
                bwWorker.ReportProgress(progress, state);
            }
        }
        /// <summary>
        /// 判断是否取消的
        /// </summary>
        /// <returns></returns>
        private bool IsCancel()
        {
            // Without a worker this is always false, so the loops run to the last page.
            return bwWorker != null && bwWorker.CancellationPending;
        }
        /// <summary>
        /// 判断URL是否为支持的Yupoo专辑
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        private bool IsValid(string url)
        {
            // V版
            Match m = Regex.Match(url, @"http://v\.yupoo\.com/photos/(.+?)/");
            // Checks run from most to least specific and the first match wins; the last, subdomain
            // pattern would also match VIP and www addresses, capturing a wrong name such as
            // user.v or www, so the order must be kept.
            if (m.Success)
            {
                isVIP = true;
                // Path and subdomain forms for the same user give the same CategoryUrl: the photos
                // path, the user name and albums.
                CategoryUrl = "http://v.yupoo.com/photos/" + m.Groups[1].Value + "/albums/";
                return true;
            }
            // V版,子域名形式
            m = Regex.Match(url, @"http://(.+?)\.v\.yupoo\.com");
            if (m.Success)
            {
                isVIP = true;
                CategoryUrl = "http://v.yupoo.com/photos/" + m.Groups[1].Value + "/albums/";
                return true;
            }
            // 不是V版
            m = Regex.Match(url, @"http://www\.yupoo\.com/photos/(.+?)/");
            if (m.Success)
            {
                isVIP = false;
                CategoryUrl = "http://www.yupoo.com/photos/" + m.Groups[1].Value + "/albums/";
                return true;
            }
            // 不是V版,子域名形式
            m = Regex.Match(url, @"http://(.+?)\.yupoo\.com");
            if (m.Success)
            {
                isVIP = false;
                CategoryUrl = "http://www.yupoo.com/photos/" + m.Groups[1].Value + "/albums/";
                return true;
            }
            //
            return false;
        }
        #endregion
        //
        private enum Method { GetInfo, GetCategory, GetPhoto, GetThumb };
        /// <summary>
        /// Set once by the constructor and compared by each fetch method.
        /// </summary>
        private Method CurrentMethod;

    }
}
