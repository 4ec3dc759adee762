/*
 * Static helpers for ASP.NET pages. They resolve the application's physical path, virtual path and
 * base URL, and read typed values from the form or the combined request collections with
 * fallbacks. They also set cookies and expiring cache entries, resize images, encode file names,
 * write alert and navigation scripts, fetch remote pages by HTTP GET or POST, and screen uploaded
 * files. Most helpers have an overload that takes an explicit HttpRequest and one that uses
 * HttpContext.Current, which exists only while a request is being served. The physical and virtual
 * paths are computed once and kept in static fields shared by every request, while the base URL is
 * rebuilt from the current request on each read. Parsing and string checks are delegated to
 * SystemUtility, and Base64 work to CipherUtility.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Data;
using System.IO;
using System.Text;
using System.Net;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Configuration;//添加对System.Configuration的引用

namespace DORNEVAN.Utility
{
    /// <summary>
    /// WebSiteUtility 的摘要说明
    /// </summary>
    public class WebSiteUtility
    {
        /// <summary>
        /// Lazily filled caches for the properties below; being static, the first computed value
        /// serves every later request in the AppDomain.
        /// </summary>
        private static string _mainPath;
        private static string _applicationPath;
        /// <summary>
        /// Written by sMainURL on each read but never read back by the code here.
        /// </summary>
        private static string _mainURL;

        /// <summary>
        /// WEB程序物理绝对路径
        /// </summary>
        public static string sMainPath
        {
            get
            {
                // Filled on first read from HttpRuntime.AppDomainAppPath, the application's
                // physical root directory, and reused from then on.
                if (string.IsNullOrEmpty(WebSiteUtility._mainPath))
                {
                    WebSiteUtility._mainPath = System.Web.HttpRuntime.AppDomainAppPath;
                }
                return WebSiteUtility._mainPath;
            }
        }
        /// <summary>
        /// 程序应用虚拟路径,如果有子目录，需要在配置文件中加下面的配置，如下所示：
        /// <add key="ApplicationPath" value="ipranmg"/>
        /// </summary>
        public static string sApplicationPath
        {
            get
            {
                if (string.IsNullOrEmpty(WebSiteUtility._applicationPath))
                {
                    // The ApplicationPath setting is normalised to start and end with '/', e.g.
                    // "ipranmg" and "/ipranmg" both become "/ipranmg/"; a missing, empty or "/"
                    // value yields "/". The setting is read only once per AppDomain because the
                    // result is cached.
                    string applicationPath = ConfigurationManager.AppSettings["ApplicationPath"];
                    if (string.IsNullOrEmpty(applicationPath)
                        || "/".Equals(applicationPath))//配置的使用跟目录所以相当于未配置
                    {
                        applicationPath = "/";
                    }
                    else
                    {
                        if (!applicationPath.StartsWith("/"))
                        {
                            applicationPath = "/" + applicationPath;
                        }
                        if (!applicationPath.EndsWith("/"))
                        {
                            applicationPath += "/";
                        }
                    }
                    WebSiteUtility._applicationPath = applicationPath;
                }
                return WebSiteUtility._applicationPath;
            }
        }

        /// <summary>
        /// 程序应用URL绝对路径 例如：http://localhost/ipranmg/
        /// </summary>
        public static string sMainURL
        {
            get
            {
                string mainURL = "http://" + HttpContext.Current.Request.ServerVariables["SERVER_NAME"] + WebSiteUtility.sApplicationPath;

                // sApplicationPath always ends in '/' in both of its branches, so this append does
                // not fire with the values that property produces.
                if (!mainURL.EndsWith("/"))
                {
                    mainURL += "/";
                }
                WebSiteUtility._mainURL = mainURL;
                return mainURL;
            }
        }

        /// <summary>
        /// 返回绝对地址
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string MapPath(string path)
        {
            // Plain string concatenation with no separator inserted, so path is taken as written
            // relative to sMainPath.
            return WebSiteUtility.sMainPath + path;
        }

        /// <returns>例如：http://localhost/ipranmg/</returns>
        public static string GetScriptUrlPort()
        {
            return GetScriptUrlPort(HttpContext.Current.Request);
        }

        /// <summary>
        /// Get http://localhost/Myweb/
        /// </summary>
        /// <returns></returns>
        public static string GetScriptUrlPort(HttpRequest req)
        {
            string filename = req.ServerVariables["PATH_INFO"];
            string[] strarr = filename.Split(new char[] { '/' });
            string Pathtotal;
            string Pathfilename = strarr[strarr.Length - 1].ToLower();
            if (req.ServerVariables["SERVER_PORT"] == "80")
            {
                Pathtotal = "http://" + req.ServerVariables["SERVER_NAME"] + (req.ServerVariables["SCRIPT_NAME"].ToLower().Replace(Pathfilename, string.Empty));
            }
            else
            {
                Pathtotal = "http://" + req.ServerVariables["SERVER_NAME"] + ":" + req.ServerVariables["SERVER_PORT"] + (req.ServerVariables["SCRIPT_NAME"].ToLower().Replace(Pathfilename, string.Empty));
            }
            return Pathtotal;
        }
        public static string GetScriptUrlPort(string url)
        {
            return GetScriptUrlPort(HttpContext.Current.Request, url);
        }
        /// <summary>
        /// Get http://localhost/Myweb/Url
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetScriptUrlPort(HttpRequest req, string url)
        {
            // url is appended right after the trailing '/' of the script directory, so a leading
            // '/' in url produces a double slash.
            return GetScriptUrlPort(req) + url;
        }
        /// <summary> 
        /// 获取客户端ip地址
        /// </summary>
        /// <returns></returns>
        public static string getUserIP()
        {
            return getUserIP(HttpContext.Current.Request);
        }
        /// <summary> 
        /// 获取客户端ip地址
        /// </summary>
        /// <returns></returns>
        public static string getUserIP(HttpRequest req)
        {
            // Prefers the X-Forwarded-For value exactly as sent, which may be a comma-separated
            // list, then REMOTE_ADDR, and finally a fixed placeholder text, so the result is never
            // null or empty.
            string ip = req.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (string.IsNullOrEmpty(ip))
            {
                ip = req.ServerVariables["REMOTE_ADDR"];
            }
            if (string.IsNullOrEmpty(ip))
            {
                ip = "未知的IP地址";
            }
            return ip;
        }

        #region 取得HTTP请求
        /// <summary>
        /// Form-only read: a missing or empty field returns def, otherwise the value is passed
        /// through SystemUtility.checkString.
        /// </summary>
        public static string getRequestFormValue(HttpRequest req, string field, string def)
        {
            return string.IsNullOrEmpty(req.Form[field]) ? def : SystemUtility.checkString(req.Form[field]);
        }
        public static string getRequestFormValue(HttpRequest req, string field)
        {
            return WebSiteUtility.getRequestFormValue(req, field, string.Empty);
        }
        /// <summary>
        /// Uses HttpContext.Current.Request, so it works only while a request is being processed.
        /// </summary>
        public static string getRequestFormValue(string field)
        {
            return WebSiteUtility.getRequestFormValue(HttpContext.Current.Request, field, string.Empty);
        }

        /// <summary>
        /// Numeric and date overloads return def for an absent or empty field and also pass def to
        /// the SystemUtility parser as its fallback.
        /// </summary>
        public static int getRequestFormValue(HttpRequest req, string field, int def)
        {
            return string.IsNullOrEmpty(req.Form[field]) ? def : SystemUtility.StrToInt(req.Form[field], def);
        }
        public static int getRequestFormValue(string field, int def)
        {
            return WebSiteUtility.getRequestFormValue(HttpContext.Current.Request, field, def);
        }

        public static double getRequestFormValue(HttpRequest req, string field, double def)
        {
            return string.IsNullOrEmpty(req.Form[field]) ? def : SystemUtility.StrToDouble(req.Form[field], def);
        }
        public static double getRequestFormValue(string field, double def)
        {
            return WebSiteUtility.getRequestFormValue(HttpContext.Current.Request, field, def);
        }

        public static DateTime getRequestFormValue(HttpRequest req, string field, DateTime def)
        {
            return string.IsNullOrEmpty(req.Form[field]) ? def : SystemUtility.StrToDateTime(req.Form[field], def);
        }
        public static DateTime getRequestFormValue(string field, DateTime def)
        {
            return WebSiteUtility.getRequestFormValue(HttpContext.Current.Request, field, def);
        }

        /// <summary>
        /// Unlike the getRequestFormValue family, req[field] searches QueryString, Form, Cookies
        /// and ServerVariables in that order, so a query parameter wins over a posted field of the
        /// same name.
        /// </summary>
        public static string getRequestValue(HttpRequest req, string field, string def)
        {
            return string.IsNullOrEmpty(req[field]) ? def : SystemUtility.checkString(req[field]);
        }
        public static string getRequestValue(HttpRequest req, string field)
        {
            return WebSiteUtility.getRequestValue(req, field, string.Empty);
        }
        public static string getRequestValue(string field)
        {
            return WebSiteUtility.getRequestValue(HttpContext.Current.Request, field, string.Empty);
        }

        public static int getRequestValue(HttpRequest req, string field, int def)
        {
            return string.IsNullOrEmpty(req[field]) ? def : SystemUtility.StrToInt(req[field], def);
        }
        public static int getRequestValue(string field, int def)
        {
            return WebSiteUtility.getRequestValue(HttpContext.Current.Request, field, def);
        }

        public static double getRequestValue(HttpRequest req, string field, double def)
        {
            return string.IsNullOrEmpty(req[field]) ? def : SystemUtility.StrToDouble(req[field], def);
        }
        public static double getRequestValue(string field, double def)
        {
            return WebSiteUtility.getRequestValue(HttpContext.Current.Request, field, def);
        }

        public static DateTime getRequestValue(HttpRequest req, string field, DateTime def)
        {
            return string.IsNullOrEmpty(req[field]) ? def : SystemUtility.StrToDateTime(req[field], def);
        }
        public static DateTime getRequestValue(string field, DateTime def)
        {
            return WebSiteUtility.getRequestValue(HttpContext.Current.Request, field, def);
        }
        #endregion

        #region 格式化请求字串

        /// <summary>
        /// 格式化 QueryString
        /// </summary>
        /// <param name="nvc">网页NameValueCollection</param>
        /// <returns>返回格式化的字符串</returns>
        public static string FormatQueryString(NameValueCollection nvc)
        {
            // Joins every key with its URL-encoded value using '&'; keys themselves are not
            // encoded. Example: a="x y", b="1" gives "a=x+y&b=1". A key with several values yields
            // them comma-joined by NameValueCollection, and that comma is encoded as %2c.
            string ret = string.Empty;
            for (int i = 0; i < nvc.Count; i++)
            {
                if (i > 0)
                    ret += "&";
                ret += string.Format("{0}={1}", nvc.GetKey(i), HttpUtility.UrlEncode(nvc[i]));
            }
            return ret;
        }

        #endregion

        #region Cookies
        public static void setCookie(string key, string v, int expire)
        {
            // A non-empty value sets a cookie expiring expire days from now in local time; a null
            // or empty value deletes the cookie instead.
            if (!string.IsNullOrEmpty(v))
            {
                HttpContext.Current.Response.Cookies[key].Expires = DateTime.Now.AddDays(expire);
                HttpContext.Current.Response.Cookies[key].Value = v;
            }
            else
            {
                // Remove drops any cookie already queued for this response; the indexer then adds
                // a fresh cookie under key, and its past expiry tells the browser to discard its
                // copy.
                HttpContext.Current.Response.Cookies.Remove(key);
                HttpContext.Current.Response.Cookies[key].Expires = DateTime.Now.AddDays(-1);   // 让浏览器删除该Cookie
            }
        }
        public static void setCookie(string key, string v)
        {
            if (!string.IsNullOrEmpty(v))
            {
                // Without an Expires value the browser keeps this as a session cookie that ends
                // when the browser closes.
                HttpContext.Current.Response.Cookies[key].Value = v;
            }
            else
            {
                HttpContext.Current.Response.Cookies.Remove(key);
                HttpContext.Current.Response.Cookies[key].Expires = DateTime.Now.AddDays(-1);   // 让浏览器删除该Cookie
            }
        }
        public static string getCookie(string key)
        {
            // Returns an empty string, not null, when the request carries no such cookie.
            return HttpContext.Current.Request.Cookies[key] == null ? string.Empty : HttpContext.Current.Request.Cookies[key].Value;
        }
        #endregion

        #region 缓存
        public static void setCache(string sName, object v, string sDesc)
        {
            // Default lifetime is 20 minutes.
            setCache(sName, v, sDesc, 20);
        }
        public static void setCache(string sName, object v, string sDesc, int expire)
        {
            // The entry is stored as a three-element array of value, description and absolute
            // expiry time; the cache indexer gives it no expiration of its own, so the lifetime is
            // enforced only by getCache.
            object[] o = new object[] { v, sDesc, DateTime.Now.AddMinutes(expire) };
            HttpRuntime.Cache[sName] = o;
        }
        public static object getCache(string sName)
        {
            if (HttpRuntime.Cache[sName] == null)
                return null;
            else
            {
                object[] o = (object[])HttpRuntime.Cache[sName];
                // Returns null for an absent entry, an array shorter than three, or once the
                // stored expiry has passed; an expired entry is not removed here and stays until
                // delCache or runtime eviction. A value under sName that is not an object[] makes
                // the cast throw InvalidCastException.
                if (o.Length < 3) return null;
                if (((DateTime)o[2]) <= DateTime.Now)
                    return null;
                else
                    return o[0];
            }
        }
        public static void delCache(string sName)
        {
            HttpRuntime.Cache.Remove(sName);
        }
        #endregion

        #region 图象操作

        /// <summary>
        /// 计算等比例缩小后的大小
        /// </summary>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="nw"></param>
        /// <param name="nh"></param>
        /// <param name="ms">最大边</param>
        /// <returns></returns>
        private static Size getNewSize(int w, int h, int nw, int nh, int ms)
        {
            Size retsize = new Size();
            // With ms > 0 the longer side becomes ms and the other is scaled and rounded, e.g.
            // 800x600 with ms=200 gives 200x150 and 600x800 gives 150x200; a square image takes
            // the else branch and gives ms x ms.
            if (ms > 0)// 根据最大边生成
            {
                if (w > h)
                {
                    retsize = new Size(ms, (int)Math.Round(ms * h * 1.0 / w));
                }
                else
                {
                    retsize = new Size((int)Math.Round(ms * w * 1.0 / h), ms);
                }
            }
            else
            {
                // Without ms, a zero width or height is derived from the other by integer
                // division, which truncates: 800x600 with nh=100 gives 133x100, with nw=300 gives
                // 300x225. When both are non-zero the image is stretched to exactly nw x nh,
                // ignoring aspect ratio.
                if (nw == 0)
                {
                    retsize = new Size(w * nh / h, nh);
                }
                else if (nh == 0)
                {
                    retsize = new Size(nw, h * nw / w);
                }
                else
                {
                    retsize = new Size(nw, nh);
                }
            }
            return retsize;
        }

        /// <summary>
        /// 将图像等比例缩小
        /// </summary>
        /// <param name="path">文件绝对路径</param>
        /// <param name="src">源文件(物理路径)</param>
        /// <param name="dest">目标文件(物理路径)</param>
        /// <param name="w">需要缩小的宽</param>
        /// <param name="h">需要缩小后的高</param>
        /// <param name="ms">最大边</param>
        public static bool CreateThumbnail(string path, string src, string dest, int w, int h, int ms)
        {
            // Both src and dest are appended to path as given; a missing source returns false
            // before any file is opened.
            if (!File.Exists(path + src))
                return false;

            System.Drawing.Image img = System.Drawing.Image.FromFile(path + src);
            ImageFormat imgFormat = img.RawFormat;

            // w and h are the requested size and go in as nw and nh; the original dimensions come
            // from the loaded image.
            Size s = getNewSize(img.Width, img.Height, w, h, ms);
            Bitmap newImg = new Bitmap(s.Width, s.Height);	// 缩小

            try
            {
                Graphics g = Graphics.FromImage(newImg);
                // High-quality compositing, smoothing and bicubic interpolation for the downscale;
                // the whole source rectangle is drawn into the full target bitmap.
                g.CompositingQuality = CompositingQuality.HighQuality;
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(img, new Rectangle(0, 0, s.Width, s.Height),
                    0, 0, img.Width, img.Height, GraphicsUnit.Pixel);					// 重画缩小后的图

                g.Dispose();
                // Quality 80 on a 1-100 scale, applied only when saving through the JPEG encoder.
                EncoderParameters ep = new EncoderParameters();
                long[] qy = new long[1];
                qy[0] = 80;//设置压缩的比例1-100
                EncoderParameter eParam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qy);
                ep.Param[0] = eParam;

                // Looks for the installed encoder whose FormatDescription is "JPEG"; if found, the
                // thumbnail is written as JPEG whatever the source format was, otherwise it is
                // saved in the source's own format.
                ImageCodecInfo[] arrayICI = ImageCodecInfo.GetImageEncoders();
                ImageCodecInfo jpegICIinfo = null;
                for (int x = 0; x < arrayICI.Length; x++)
                {
                    if (arrayICI[x].FormatDescription.Equals("JPEG"))
                    {
                        jpegICIinfo = arrayICI[x];
                        break;
                    }
                }

                // dest is split on '/' and each leading directory is created under path in turn,
                // e.g. "a/b/c.jpg" creates path+"a/" then path+"a/b/"; the last element is the
                // file name and is skipped.
                string[] currDirs = SystemUtility.SplitString(dest, "/");
                string currDestDir = string.Empty;
                for (int i = 0; i < currDirs.Length - 1; i++)
                {// 最后一个是文件名，所以不需要创建，避免0长度的文件名不合法
                    currDestDir += currDirs[i] + "/";
                    if (!Directory.Exists(path + currDestDir))
                    {
                        Directory.CreateDirectory(path + currDestDir);
                    }
                }
                if (jpegICIinfo != null)
                    newImg.Save(path + dest, jpegICIinfo, ep);
                else
                    newImg.Save(path + dest, imgFormat);
            }
            catch
            {
                // Any failure while drawing, creating directories or saving disposes both images
                // and reports false.
                img.Dispose();
                newImg.Dispose();
                return false;
            }

            // Disposing the source image releases the lock that Image.FromFile holds on the file.
            img.Dispose();
            newImg.Dispose();

            return true;
        }

        #endregion

        #region 文件名处理

        /// <summary>
        /// 编码路径
        /// </summary>
        /// <param name="dir"></param>
        /// <returns></returns>
        public static string EncodeDirectory(string dir)
        {
            // Passes the path through CipherUtility.Base64EncodeString and swaps '/' for '-', so
            // the result holds no path separators and can serve as a single segment.
            return CipherUtility.Base64EncodeString(dir).Replace("/", "-");
        }

        /// <summary>
        /// 编码文件名
        /// </summary>
        /// <param name="fname"></param>
        /// <returns></returns>
        public static string EncodeFileName(string fname)
        {
            //如果文件名含有中文字符，就要把整个文件名Base64编码
            bool has_c = false;
            // Only a name with a character above code 255, outside Latin-1, is encoded; an ASCII
            // name such as "a.txt" is returned unchanged.
            for (int i = 0; i < fname.Length; i++)
            {
                if (fname[i] > 255)
                {
                    has_c = true;
                    break;
                }
            }
            return has_c ? CipherUtility.Base64EncodeString(fname).Replace("/", "-") : fname;
        }
        #endregion

        #region 网页弹出

        /// <summary>
        /// 网页消息对话框
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="csm"></param>
        public static void ShowMessage(string msg, ClientScriptManager csm)
        {
            // JavaScriptStringEncode escapes quotes and line breaks so the message stays inside
            // the alert string literal.
            string script = "alert('" + HttpUtility.JavaScriptStringEncode(msg) + "');";
            string scriptKey = "alert";
            // The fixed key "alert" under the string type allows one such alert per page. flag is
            // passed as addScriptTags and is true only for the first registration; a repeat call
            // with the same key adds nothing.
            bool flag = !csm.IsStartupScriptRegistered(scriptKey);
            csm.RegisterStartupScript(scriptKey.GetType(), scriptKey, script, flag);
        }
        public static void ShowMessage(string msg, string redir)
        {
            // An empty msg skips the alert and only navigates; otherwise the alert is followed by
            // going back one history entry when redir is empty, or by loading redir.
            if (string.IsNullOrEmpty(msg))
            {
                Redirect(redir);
            }
            else
            {
                if (string.IsNullOrEmpty(redir))
                {
                    HttpContext.Current.Response.Write(string.Format("<script>alert('{0}');history.go(-1);</script>", HttpUtility.JavaScriptStringEncode(msg), redir));
                }
                else
                {
                    HttpContext.Current.Response.Write(string.Format("<script>alert('{0}');location.href='{1}';</script>", HttpUtility.JavaScriptStringEncode(msg), HttpUtility.JavaScriptStringEncode(redir)));
                }
            }
        }
        public static void Redirect(string redir)
        {
            // Navigation is done by writing client script into the response rather than by an HTTP
            // redirect, so page processing and output continue after this call.
            if (string.IsNullOrEmpty(redir))
            {
                HttpContext.Current.Response.Write(string.Format("<script>history.go(-1);</script>", redir));
            }
            else
            {
                HttpContext.Current.Response.Write(string.Format("<script>location.href='{0}';</script>", HttpUtility.JavaScriptStringEncode(redir)));
            }
        }

        /// <summary>
        /// 关闭网页窗口
        /// </summary>
        /// <param name="csm"></param>
        public static void WindowClose(ClientScriptManager csm)
        {
            // Response.End stops the rest of the page by throwing ThreadAbortException, so no code
            // after a call to this method runs.
            HttpContext.Current.Response.Write(string.Format("<script>window.close();</script>"));
            HttpContext.Current.Response.End();
        }

        #endregion

        #region 页面内容
        /// <summary>
        /// 取得页面内容
        /// </summary>
        /// <param name="url"></param>
        /// <param name="responseText"></param>
        /// <returns></returns>
        public static bool URL_get(string url, out string responseText)
        {
            // Defaults: UTF-8 decoding, no cookie container and no automatic decompression.
            return URL_get(url, false, out responseText);
        }
        public static bool URL_get(string url, Encoding encode, out string responseText)
        {
            return URL_get(url, encode, null, false, out responseText);
        }
        public static bool URL_get(string url, bool zipped, out string responseText)
        {
            return URL_get(url, Encoding.UTF8, null, zipped, out responseText);
        }
        public static bool URL_get(string url, Encoding encode, CookieContainer cc, bool zipped, out string responseText)
        {
            // responseText stays empty on any failure; every exception, including network errors
            // and the WebException that GetResponse throws for HTTP error statuses, is caught and
            // reported as false.
            responseText = string.Empty;
            try
            {
                HttpWebRequest myHWR = WebRequest.Create(url) as HttpWebRequest;
                if (cc != null)
                {
                    myHWR.CookieContainer = cc;
                }
                // With zipped set, gzip and deflate responses are decompressed before being
                // decoded with encode.
                if (zipped)
                {
                    myHWR.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                }
                StreamReader myReader = new StreamReader(myHWR.GetResponse().GetResponseStream(), encode);
                responseText = myReader.ReadToEnd();
                myReader.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取POST页面内容
        /// </summary>
        /// <param name="url"></param>
        /// <param name="pNames">参数名称</param>
        /// <param name="pValues">参数值</param>
        /// <param name="responseText"></param>
        /// <returns></returns>
        public static bool URL_post(string url, string[] pNames, string[] pValues, out string responseText)
        {
            // Defaults: UTF-8, no cookies, URL-encoded values and no Referer.
            return URL_post(url, Encoding.UTF8, null, pNames, pValues, true, string.Empty, out responseText);
        }
        public static bool URL_post(string url, Encoding encode, CookieContainer cc, string[] pNames, string[] pValues, bool bNeedUrlEncode, string refer, out string responseText)
        {
            responseText = string.Empty;
            // Name and value arrays of different lengths fail before any request is made; if
            // either array is null the body is empty and the POST is still sent.
            if (pNames != null && pValues != null && pNames.Length != pValues.Length)
                return false;
            //结合参数
            string paramString = string.Empty;
            if (pNames != null && pValues != null)
            {
                for (int i = 0; i < pNames.Length; i++)
                {
                    if (paramString != string.Empty)
                        paramString += "&";
                    // encode governs the percent-encoding of values, the body bytes and the
                    // decoding of the response. Without bNeedUrlEncode values go as given except
                    // that '+' becomes %2B, so the server does not read it as a space; names are
                    // never encoded. Example: a="1+1" gives "a=1%2B1".
                    string currVal = bNeedUrlEncode ? HttpUtility.UrlEncode(pValues[i], encode) : pValues[i].Replace("+", "%2B");
                    paramString += pNames[i] + "=" + currVal;
                }
            }
            //根据URL构造WebRequest
            try
            {
                HttpWebRequest myHWR = WebRequest.Create(url) as HttpWebRequest;
                if (cc != null)
                {
                    myHWR.CookieContainer = cc;
                }
                if (!string.IsNullOrEmpty(refer))
                {
                    myHWR.Referer = refer;
                }
                byte[] byteParam = encode.GetBytes(paramString);
                //设置请求方式和body
                myHWR.Method = "POST";
                myHWR.ContentType = "application/x-www-form-urlencoded";
                // The body bytes are computed first so ContentLength can be set before the request
                // stream is opened and written.
                myHWR.ContentLength = byteParam.Length;
                Stream newStream = myHWR.GetRequestStream();
                newStream.Write(byteParam, 0, byteParam.Length);
                newStream.Close();
                //向客户端发送请求并获得服务器响应
                StreamReader newRsptSR = new StreamReader(myHWR.GetResponse().GetResponseStream(), encode);
                responseText = newRsptSR.ReadToEnd();
                newRsptSR.Dispose();
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region 文件上传检查
        /// <summary>
        /// Outcomes of CheckUploadFile: accepted, extension not allowed, content rejected, or no
        /// file.
        /// </summary>
        public enum FileCheckResult : int
        {
            FCR_Pass = 0,
            FCR_BadExt = 1,
            FCR_Invalid = 2,
            FCR_Empty = 3,
        }
        public static FileCheckResult CheckUploadFile(HttpPostedFile file)
        {
            // Checks run in the order empty, extension, content, and the first failure is
            // returned.
            if (file.ContentLength == 0 || file.FileName == string.Empty)
                return FileCheckResult.FCR_Empty;

            string fileext = file.FileName;//只检查文件名
            // The extension is the lowercased text after the last '.'; a name without a dot yields
            // the whole name. Wrapping it in '|' makes the lookup match whole entries only, so
            // "jp" does not match "jpg".
            string currExt = fileext.ToLower().Substring(fileext.LastIndexOf(".") + 1);//currExt为已上传文件的扩展名
            if ("|jpg|jpeg|gif|bmp|png|cur|swf|mp3|wma|txt|doc|zip|rar|".IndexOf("|" + currExt + "|") < 0)
            {
                return FileCheckResult.FCR_BadExt;
            }
            // The whole upload is read into memory; content starting with "MZ", the Windows
            // executable header, is rejected whatever its extension.
            byte[] tempdata = new byte[file.ContentLength];
            file.InputStream.Read(tempdata, 0, file.ContentLength);
            if (tempdata.Length >= 2 && tempdata[0] == 'M' && tempdata[1] == 'Z')
            {
                return FileCheckResult.FCR_Invalid;
            }
            string[] dangcode_array = new string[] { "vbscript", "jscript", "<script", "<?php", "eval(", "createobject", "getobject" };
            // The bytes are decoded with the system default code page and lowercased, then
            // searched for each listed script marker; any hit rejects the file.
            string ss = System.Text.Encoding.Default.GetString(tempdata).ToLower();
            foreach (string dangCode in dangcode_array)
            {
                if (ss.IndexOf(dangCode) >= 0)
                {
                    return FileCheckResult.FCR_Invalid;
                }
            }
            return FileCheckResult.FCR_Pass;
        }
        #endregion
    }
}
