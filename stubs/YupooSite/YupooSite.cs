// Stand-in for yupoo.com (v.yupoo.com "VIP" and www.yupoo.com markup) and for the program's
// own site, which these machines cannot reach. A small HTTP server on 127.0.0.1 that takes
// requests in proxy form (run the program with http_proxy=http://127.0.0.1:PORT) and builds
// every page from a folder: <root>/<user>/<album>/<pictures> are the users, their albums
// (the program's categories) and photos; any other host is served from <root>/<host>/<path>.
// Pictures are served as .../square.jpg (75x75, made from the file) and .../big.jpg (the file).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace YupooSite
{
    public class Server
    {
        public const int CategoriesPerPage = 2;
        public const int PhotosPerPage = 3;
        private static readonly string[] PictureExts = { ".jpg", ".jpeg", ".png", ".gif", ".bmp" };

        private readonly string root;
        private TcpListener listener;

        public int Port { get; private set; }

        public Server(string root, int port)
        {
            this.root = Path.GetFullPath(root);
            Port = port;
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        ThreadPool.QueueUserWorkItem(_ => Serve(client));
                    }
                }
                catch (SocketException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: YupooSite.exe <root folder> [port]");
                Environment.Exit(2);
            }
            Server server = new Server(args[0], args.Length > 1 ? int.Parse(args[1]) : 8087);
            server.Start();
            Console.WriteLine("YupooSite: serving {0} on 127.0.0.1:{1}", server.root, server.Port);
            Thread.Sleep(Timeout.Infinite);
        }

        #region HTTP
        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    string requestLine = ReadLine(stream);
                    string host = null;
                    for (string line = ReadLine(stream); !string.IsNullOrEmpty(line); line = ReadLine(stream))
                    {
                        if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase)) host = line.Substring(5).Trim();
                    }
                    string[] parts = requestLine.Split(' ');
                    Uri url = parts[1].StartsWith("http://") ? new Uri(parts[1]) : new Uri("http://" + host + parts[1]);
                    string type;
                    byte[] body = Respond(url, out type);
                    string head = body == null
                        ? "HTTP/1.1 404 Not Found\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"
                        : string.Format("HTTP/1.1 200 OK\r\nContent-Type: {0}\r\nContent-Length: {1}\r\nConnection: close\r\n\r\n", type, body.Length);
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    if (body != null) stream.Write(body, 0, body.Length);
                    stream.Flush();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("YupooSite: " + e.Message);
                }
            }
        }

        private static string ReadLine(Stream stream)
        {
            List<byte> bytes = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
            {
                if (b != '\r') bytes.Add((byte)b);
            }
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        private byte[] Respond(Uri url, out string type)
        {
            type = "text/html; charset=utf-8";
            string host = url.Host.ToLowerInvariant();
            string[] segs = url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
            bool vip;
            string user;
            if (host == "v.yupoo.com" || host == "www.yupoo.com")
            {
                vip = host == "v.yupoo.com";
                if (segs.Length < 2 || segs[0] != "photos") return null;
                user = segs[1];
                segs = segs.Skip(2).ToArray();
            }
            else if (host.EndsWith(".yupoo.com"))
            {
                // subdomain forms: <user>.v.yupoo.com, <user>.yupoo.com: the user's home page
                vip = host.EndsWith(".v.yupoo.com");
                user = host.Substring(0, host.IndexOf('.'));
                segs = new string[0];
            }
            else
            {
                string file = Path.Combine(root, host, Path.Combine(segs));
                if (Directory.Exists(file)) file = Path.Combine(file, "index.html");
                type = file.EndsWith(".html") ? type : "application/octet-stream";
                return File.Exists(file) ? File.ReadAllBytes(file) : null;
            }
            string userDir = Path.Combine(root, user);
            if (!Directory.Exists(userDir)) return null;
            Page page = new Page(vip, user, url.GetLeftPart(UriPartial.Authority));

            // /photos/<user>/ ; /photos/<user>/albums/[pageN/] ; /photos/<user>/albums/<album>/[pageN/]?style=...
            // /photos/<user>/albums/<album>/<file>/ ; .../<file>/square.jpg ; .../<file>/big.jpg
            if (segs.Length == 0 || segs[0] != "albums") return page.Html(string.Empty);
            string[] albums = Directory.GetDirectories(userDir).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
            int pageNo = 1;
            if (segs.Length == 1 || segs.Length == 2 && IsPage(segs[1], out pageNo))
            {
                return page.Html(page.Categories(albums.Select(a => new Album(userDir, a)).ToArray(), pageNo));
            }
            if (!albums.Contains(segs[1])) return null;
            Album album = new Album(userDir, segs[1]);
            pageNo = 1;
            if (segs.Length == 2 || segs.Length == 3 && IsPage(segs[2], out pageNo))
            {
                bool detail = url.Query.Contains("style=detail");
                return page.Html(page.Photos(album, pageNo, detail));
            }
            string picture = album.Pictures.FirstOrDefault(p => Path.GetFileName(p) == segs[2]);
            if (picture == null) return null;
            if (segs.Length == 3) return page.Html(page.Photo(album, picture));
            type = "image/jpeg";
            if (segs[3] == "big.jpg") return File.ReadAllBytes(picture);
            if (segs[3] == "square.jpg") return Square(picture);
            return null;
        }

        private static bool IsPage(string seg, out int pageNo)
        {
            pageNo = 0;
            return seg.StartsWith("page") && int.TryParse(seg.Substring(4), out pageNo);
        }

        private static byte[] Square(string picture)
        {
            using (Image img = Image.FromFile(picture))
            using (Bitmap sq = new Bitmap(75, 75))
            using (MemoryStream ms = new MemoryStream())
            {
                int side = Math.Min(img.Width, img.Height);
                using (Graphics g = Graphics.FromImage(sq))
                {
                    g.DrawImage(img, new Rectangle(0, 0, 75, 75), new Rectangle((img.Width - side) / 2, (img.Height - side) / 2, side, side), GraphicsUnit.Pixel);
                }
                sq.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }
        #endregion

        private class Album
        {
            public readonly string Name;
            public readonly string[] Pictures;

            public Album(string userDir, string name)
            {
                Name = name;
                Pictures = Directory.GetFiles(Path.Combine(userDir, name))
                    .Where(f => PictureExts.Contains(Path.GetExtension(f).ToLowerInvariant()))
                    .OrderBy(f => f, StringComparer.Ordinal).ToArray();
            }
        }

        /// <summary>The markup of one site (VIP or not), group by group as Helper_Yupoo reads it.</summary>
        private class Page
        {
            private readonly bool vip;
            private readonly string user, header;

            public Page(bool vip, string user, string header)
            {
                this.vip = vip;
                this.user = user;
                this.header = header;
            }

            private string AlbumsPath { get { return "/photos/" + Uri.EscapeDataString(user) + "/albums/"; } }

            private string AlbumPath(Album a)
            {
                return AlbumsPath + Uri.EscapeDataString(a.Name) + "/";
            }

            private string PhotoPath(Album a, string picture)
            {
                return AlbumPath(a) + Uri.EscapeDataString(Path.GetFileName(picture)) + "/";
            }

            public byte[] Html(string body)
            {
                string title = vip ? user + "的相册_又拍图片管家" : user + "的相册 - 又拍网";
                return Encoding.UTF8.GetBytes(string.Format("<html>\n<head>\n<title>{0}</title>\n</head>\n<body>\n{1}\n</body>\n</html>\n", title, body));
            }

            private static string Pages(string basePath, int count, int perPage, string query)
            {
                int pages = Math.Max(1, (count + perPage - 1) / perPage);
                StringBuilder sb = new StringBuilder("<div class=\"pages\">");
                for (int i = 1; i <= pages; i++)
                {
                    sb.AppendFormat("<a href=\"{0}page{1}/{2}\">{1}</a> ", basePath, i, query);
                }
                return sb.Append("</div>").ToString();
            }

            public string Categories(Album[] albums, int pageNo)
            {
                StringBuilder sb = new StringBuilder();
                foreach (Album a in albums.Skip((pageNo - 1) * CategoriesPerPage).Take(CategoriesPerPage))
                {
                    string cover = a.Pictures.Length > 0 ? header + PhotoPath(a, a.Pictures[0]) + "square.jpg" : string.Empty;
                    if (vip)
                        sb.AppendFormat("<div class=\"SetCase\">\n<div class=\"cover\"><a href=\"{0}\"><img class=\"Photo\" src=\"{1}\" alt=\"{2}\" /></a></div>\n" +
                            "<div class=\"info\"><h4><a href=\"{0}\">{2}</a></h4>\n<p>共 <b>{3}</b>张图片 </p>\n</div>\n</div>\n", AlbumPath(a), cover, a.Name, a.Pictures.Length);
                    else
                        sb.AppendFormat("<div class=\"set-case\"><a href=\"{0}\"><img src=\"{1}\" alt=\"{2}\" /></a></div><div class=\"set-details\"><h4><a href=\"{0}\">{2}</a></h4>" +
                            "<div><strong>{3}</strong>张照片</div></div>\n", AlbumPath(a), cover, a.Name, a.Pictures.Length);
                }
                return sb.Append(Pages(AlbumsPath, albums.Length, CategoriesPerPage, string.Empty)).ToString();
            }

            public string Photos(Album a, int pageNo, bool detail)
            {
                StringBuilder sb = new StringBuilder(detail ? string.Empty : "<ul>\n");
                int n = (pageNo - 1) * PhotosPerPage;
                foreach (string p in a.Pictures.Skip(n).Take(PhotosPerPage))
                {
                    n++;
                    string title = Path.GetFileNameWithoutExtension(p);
                    string big = header + PhotoPath(a, p) + "big.jpg";
                    string square = header + PhotoPath(a, p) + "square.jpg";
                    FileInfo fi = new FileInfo(p);
                    string desc = string.Format("{0}，{1}字节", fi.Name, fi.Length);
                    string date = fi.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
                    int views = (int)(fi.Length % 1000);
                    if (detail && vip)
                        sb.AppendFormat("<div class=\"small-title-display\">{0}</div>\n<div class=\"photo\">\n<a href=\"{1}\" title=\"{0}\"><img src=\"{2}\" alt=\"{0}\" /></a>\n" +
                            "<div class=\"small-des-display\">{3}</div>\n</div>\n<div class=\"DateTime\">由 {4} 上传于 {5} | {6}次浏览                    </div>\n",
                            title, header + PhotoPath(a, p), big, desc, user, date, views);
                    else if (detail)
                        sb.AppendFormat("<div class=\"small-title-display\">{0}</div>\n<a href=\"{1}\" title=\"{0}\"><img src=\"{2}\" alt=\"{0}\" /></a>\n" +
                            "<div class=\"small-des-display\">{3}</div>\n<div class=\"datetime\">由 {4} 上传于<a href=\"/photos/{4}/\">{5}</a> </div>\n" +
                            "<div class=\"activity\"> <span>{6}浏览</span> </div>\n", title, header + PhotoPath(a, p), big, desc, user, date, views);
                    else if (vip)
                        sb.AppendFormat("<li>\n<div class=\"thumb\" id=\"thumb_{0}\">\n<a href=\"{1}\" title=\"{2}\" class=\"img\"><img src=\"{3}\" alt=\"{2}\" /></a>\n</div>\n</li>\n",
                            n, PhotoPath(a, p), title, square);
                    else
                        sb.AppendFormat("<li>\n<div id=\"thumb_{0}\">\n<a href=\"{1}\" class=\"img\" title=\"{2}\"><img src=\"{3}\" alt=\"{2}\" /></a>\n</div>\n</li>\n",
                            n, PhotoPath(a, p), title, square);
                }
                if (!detail) sb.Append("</ul>\n");
                return sb.Append(Pages(AlbumPath(a), a.Pictures.Length, PhotosPerPage, detail ? "?style=detail" : "?style=thumbnail")).ToString();
            }

            public string Photo(Album a, string picture)
            {
                return string.Format("<h2>{0}</h2>\n<img src=\"{1}big.jpg\" />\n", Path.GetFileNameWithoutExtension(picture), header + PhotoPath(a, picture));
            }
        }
    }
}
