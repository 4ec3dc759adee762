using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using MeldeBex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MeldeBex.Tests
{
    /// <summary>
    /// One folder for the whole run: the program's folder (album.mdb, config.xml, ImageTool.xml),
    /// the image folder, and the website stand-in's folder, served on a free port and reached as a proxy.
    /// </summary>
    public static class TestEnv
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "meldebex-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string SiteRoot = Path.Combine(Root, "site");
        public static readonly YupooSite.Server Site;

        static TestEnv()
        {
            MainForm.sMainPath = Path.Combine(Root, "app") + Path.DirectorySeparatorChar;
            MainForm.mImageDir = Path.Combine(Root, "images") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(MainForm.sMainPath);
            // alice: three albums (two pages of categories), bob: one
            MakePicture(Path.Combine(SiteRoot, "alice", "春装", "a1.jpg"), 320, 240);
            MakePicture(Path.Combine(SiteRoot, "alice", "春装", "a2.jpg"), 300, 200);
            MakePicture(Path.Combine(SiteRoot, "alice", "春装", "a3.jpg"), 280, 210);
            MakePicture(Path.Combine(SiteRoot, "alice", "春装", "a4.jpg"), 260, 260);
            MakePicture(Path.Combine(SiteRoot, "alice", "夏装", "b1.jpg"), 200, 100);
            MakePicture(Path.Combine(SiteRoot, "alice", "夏装", "b2.jpg"), 100, 200);
            MakePicture(Path.Combine(SiteRoot, "alice", "秋装", "c1.jpg"), 150, 150);
            MakePicture(Path.Combine(SiteRoot, "bob", "冬装", "d1.jpg"), 120, 90);
            Site = new YupooSite.Server(SiteRoot, 0);
            Site.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Site.Port);
        }

        public static void Init()
        {
        }

        public static void MakePicture(string file, int w, int h, ImageFormat format = null)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (Bitmap bmp = new Bitmap(w, h))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.FromArgb(w % 256, h % 256, 128));
                }
                bmp.Save(file, format ?? ImageFormat.Jpeg);
            }
        }

        /// <summary>A fresh folder under the run's folder.</summary>
        public static string NewDir(string name)
        {
            string dir = Path.Combine(Root, name + "-" + Guid.NewGuid().ToString("N").Substring(0, 6));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
