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
        /// <summary>
        /// A GUID-named folder per run, so runs never share album.mdb, config.xml or the logs.
        /// </summary>
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "meldebex-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string SiteRoot = Path.Combine(Root, "site");
        public static readonly YupooSite.Server Site;
        /// <summary>What the program handed to the desktop (a stand-in xdg-open, first on PATH, writes it here).</summary>
        public static readonly string OpenedLog = Path.Combine(Root, "opened.log");

        static TestEnv()
        {
            // Set in the static constructor, which every test class triggers through Init before
            // it starts a Ui.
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
            MakePicture(Path.Combine(SiteRoot, "carol", "相册", "e1.jpg"), 90, 60);
            string bin = Path.Combine(Root, "bin");
            Directory.CreateDirectory(bin);
            // Each address goes on its own line, because WasOpened matches whole lines.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> '" + OpenedLog + "'\n");
            // The script needs the execute bit to be run from PATH.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("chmod", "+x " + Path.Combine(bin, "xdg-open")) { UseShellExecute = false }).WaitForExit();
            // Prepended so this script is found before any system xdg-open.
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            // Port 0 lets the server pick a free port; Site.Port reports the one taken.
            Site = new YupooSite.Server(SiteRoot, 0);
            Site.Start();
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Site.Port);
        }

        /// <summary>
        /// Calling this guarantees the static constructor has run.
        /// </summary>
        public static void Init()
        {
        }

        /// <summary>Whether the program handed this address to the desktop (waits a little for xdg-open).</summary>
        public static bool WasOpened(string address)
        {
            // xdg-open is a separate process, so this retries 50 times 100 ms apart, about 5
            // seconds in all.
            for (int i = 0; i < 50; i++)
            {
                if (File.Exists(OpenedLog) && Array.IndexOf(File.ReadAllLines(OpenedLog), address) >= 0) return true;
                System.Threading.Thread.Sleep(100);
            }
            return false;
        }

        public static void MakePicture(string file, int w, int h, ImageFormat format = null)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (Bitmap bmp = new Bitmap(w, h))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // The colour comes from the size, so pictures of different sizes differ. For
                    // example, 320x240 gives (64, 240, 128).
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
