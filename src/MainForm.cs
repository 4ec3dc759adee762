/*
 * Drives a desktop gallery downloader with three tabs: an embedded start page, album browsing and
 * download, and a batch image tool. Stored albums fill lvAlbum, and a double-click fetches that
 * album's categories through Helper_Yupoo on a BackgroundWorker. The categories fill lvCategory
 * and lvCover in the same order, then a second worker loads each cover thumbnail as a pair of
 * images, so an even ImageIndex means unmarked and the next odd one means marked. Download
 * requests become mod_task_item entries in lstTask, and a 100 ms timer hands the head of that
 * queue to the single bwTask worker whenever it is idle. The tool tab copies its controls into
 * Helper_ImageTool.mSetting, saves them and runs the batch on bwTool, while download settings live
 * in config.xml under sMainPath.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Web.UI;
using DORNEVAN.Utility;
using System.Diagnostics;

namespace MeldeBex
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class MainForm : Form
    {
        #region 变量

        //打包到exe中的内容访问路径为Application.StartupPath
        //未打包的内容访问路径为AppDomain.CurrentDomain.BaseDirectory
        public static string sMainPath = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Read only by CreateUserCenter, where it prefixes the caption of the right-aligned menu
        /// item.
        /// </summary>
        public static string mUsername;
        public static string mPassword;
        /// <summary>
        /// Picture ads that bwad_DoWork stacks in pnlAd; when null, no picture ads are created.
        /// </summary>
        public static List<mod_adpic_item> mAdPic;
        /// <summary>
        /// Text ads that bwad_DoWork lays out in a row in pnlQuickBar; when null, no text ads are
        /// created.
        /// </summary>
        public static List<mod_adtext_item> mAdText;
        /// <summary>
        /// Root download folder. LoadSetting defaults it to sMainPath, and btnImageDir_Click always
        /// ends it with a separator, because every path format here appends the album path straight
        /// after it with no separator in between.
        /// </summary>
        public static string mImageDir;

        /// <summary>
        /// Album whose categories are on screen. BindCategoryOnline sets it, and the download,
        /// open-folder and tool handlers read its a_path and a_id.
        /// </summary>
        protected mod_album_item mCurrentAlbum;                 //当前相册
        /// <summary>
        /// Single queue worker. Tasks run one after another because tmiTask_Tick starts it only
        /// while IsBusy is false.
        /// </summary>
        protected BackgroundWorker bwTask;                      //后台任务处理线程
        /// <summary>
        /// FIFO queue of pending downloads. Click handlers append to it and tmiTask_Tick removes
        /// from the front, all on the UI thread.
        /// </summary>
        protected List<mod_task_item> lstTask;                  //任务处理队列
        /// <summary>
        /// Tells which of the two stacked list views is on top; the copy-link, open and download
        /// buttons branch on it, so ChangeViewToCover keeps it in step with BringToFront.
        /// </summary>
        protected bool mCurrViewIsCover = true;                 //当前显示的是否为分类封面

        /// <summary>
        /// Worker for the tool tab. A new instance is made for each run in btnToolWork_Click, and
        /// the Stop branch cancels the latest one.
        /// </summary>
        private BackgroundWorker bwUpdateCategory;
        private BackgroundWorker bwDownload;
        private BackgroundWorker bwTool;

        #endregion

        #region 构造和初始化

        public MainForm()
        {
            InitializeComponent();
            CheckForIllegalCrossThreadCalls = false;
            // The placeholder must come from the same UIText key, Caption_QuickUrl, that the
            // Enter, Leave and add handlers compare against, or the placeholder would be treated
            // as a typed address.
            this.Text = UIText.Text("Caption_Form");
            txtQuickAlbumUrl.Text = UIText.Text("Caption_QuickUrl");
        }

        /// <summary>
        /// 创建广告
        /// </summary>
        private void CreateAd()
        {
            // Fire-and-forget worker with no completion handler. The form itself is the argument
            // so DoWork can test InvokeRequired on it.
            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bwad_DoWork);
            bw.RunWorkerAsync(this);
        }

        /// <summary>
        /// 从远程下载广告
        /// </summary>
        private void bwad_DoWork(object sender, DoWorkEventArgs e)
        {
            // WebBrowser navigation is marshalled through Invoke because this runs on the worker
            // thread, and the call blocks until the UI thread has started the navigation.
            this.Invoke(new MethodInvoker(delegate { webNav.Navigate(UIText.Text("Url_Homepage")); }));

            // Same object as this; it is only used for the InvokeRequired checks below.
            MainForm mainForm = (MainForm)e.Argument;

            //文字广告
            int l = 300;
            // Text ads run left to right in the quick bar from x = 300, each placed 10 px after
            // the previous label's width. For example, labels 80 and 60 px wide land at 300 and
            // 390, and the next would start at 460.
            if (mAdText != null)
            {
                foreach (mod_adtext_item m in mAdText)
                {
                    Label lbl;
                    // Creating the label through Invoke sets its Parent on the UI thread; the
                    // returned label is then configured from this worker.
                    if (mainForm.InvokeRequired)
                    {
                        CreateAdTextCallback d = new CreateAdTextCallback(CreateAdText);
                        lbl = (Label)(this.Invoke(d, null));
                    }
                    else
                    {
                        lbl = CreateAdText();
                    }
                    lbl.Top = 13;
                    lbl.Left = l;
                    lbl.Cursor = Cursors.Hand;
                    lbl.AutoSize = true;
                    lbl.Text = m.Title;
                    lbl.Tag = m;
                    lbl.Click += new EventHandler(lbl_Click);
                    lbl.MouseEnter += new EventHandler(lbl_MouseEnter);
                    lbl.MouseLeave += new EventHandler(lbl_MouseLeave);
                    // Colour codes 1, 2 and 3 give red, blue and purple; any other value keeps the
                    // label's default colour.
                    switch (m.Color)
                    {
                        case 1:
                            lbl.ForeColor = Color.Red;
                            break;
                        case 2:
                            lbl.ForeColor = Color.Blue;
                            break;
                        case 3:
                            lbl.ForeColor = Color.Purple;
                            break;
                    }

                    // Width is read after AutoSize and Text are set, so the spacing follows the
                    // rendered text.
                    l += lbl.Width + 10;
                }
            }

            //图片广告
            int pt = 0;
            // Picture ads stack vertically at x = 2 with a 5 px gap. With heights 60 and 90, the
            // tops are 0 and 65, and the next would start at 160.
            if (mAdPic != null)
            {
                foreach (mod_adpic_item p in mAdPic)
                {
                    PictureBox pic;
                    if (mainForm.InvokeRequired)
                    {
                        CreateAdPicCallback d = new CreateAdPicCallback(CreateAdPic);
                        pic = (PictureBox)(this.Invoke(d, null));
                    }
                    else
                    {
                        pic = CreateAdPic();
                    }
                    pic.Width = p.Width;
                    pic.Height = p.Height;
                    pic.Left = 2;
                    pic.Top = pt;
                    pic.Cursor = Cursors.Hand;
                    pic.Tag = p;
                    pic.Click += new EventHandler(pic_Click);

                    // Each ad image is downloaded synchronously on this worker, one after another,
                    // before the next box is placed.
                    pic.Image = Utils.ImageFromUrl(p.Image);
                    pt += p.Height + 5;
                }
            }
        }

        /// <summary>
        /// Setting Parent adds the box to pnlAd; it is called through Invoke so the control is
        /// created on the UI thread.
        /// </summary>
        private PictureBox CreateAdPic()
        {
            PictureBox pic = new PictureBox();
            pic.Parent = pnlAd;
            return pic;
        }

        /// <summary>
        /// Counterpart for text ads; setting Parent adds the label to pnlQuickBar.
        /// </summary>
        private Label CreateAdText()
        {
            Label lbl = new Label();
            lbl.Parent = pnlQuickBar;
            return lbl;
        }

        /// <summary>
        /// Delegate types that let Invoke return the created control to the worker.
        /// </summary>
        private delegate PictureBox CreateAdPicCallback();
        private delegate Label CreateAdTextCallback();

        /// <summary>
        /// Tag may hold either a plain URL string or the ad record whose Link is opened; any other
        /// Tag does nothing.
        /// </summary>
        private void pic_Click(object sender, EventArgs e)
        {
            PictureBox pic = (PictureBox)sender;
            if (pic.Tag is string)
            {
                Utils.OpenUrl(pic.Tag.ToString());
            }
            else if (pic.Tag is mod_adpic_item)
            {
                Utils.OpenUrl(((mod_adpic_item)pic.Tag).Link);
            }
        }

        /// <summary>
        /// Same Tag convention as pic_Click, for text ads.
        /// </summary>
        private void lbl_Click(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            if (lbl.Tag is string)
            {
                Utils.OpenUrl(lbl.Tag.ToString());
            }
            else if (lbl.Tag is mod_adtext_item)
            {
                Utils.OpenUrl(((mod_adtext_item)lbl.Tag).Link);
            }
        }

        /// <summary>
        /// A new Font is built from the current one with only the underline style; lbl_MouseLeave
        /// swaps it back to Regular.
        /// </summary>
        private void lbl_MouseEnter(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.Font = new Font(lbl.Font, FontStyle.Underline);
        }

        private void lbl_MouseLeave(object sender, EventArgs e)
        {
            Label lbl = (Label)sender;
            lbl.Font = new Font(lbl.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Appended after the designer's menu items and aligned right, so it sits at the far end of
        /// the menu bar.
        /// </summary>
        private void CreateUserCenter()
        {
            ToolStripMenuItem userCenter = new ToolStripMenuItem(mUsername + "会员中心");
            userCenter.Click += new EventHandler(uc_Click);
            menuStrip1.Items.Add(userCenter);
            userCenter.Alignment = ToolStripItemAlignment.Right;
        }

        private void uc_Click(object sender, EventArgs e)
        {
            Utils.OpenUrl(UIText.Text("Url_Homepage"));
        }

        /// <summary>
        /// 加载设置
        /// </summary>
        private void LoadSetting()
        {
            // When config.xml is missing, an empty config root is used, so each getFieldValue call
            // returns the default passed to it: sMainPath for ImageDir and 0 (unchecked) for
            // thunderagent.
            XmlDocument xmlDoc = new XmlDocument();
            string xmlFile = sMainPath + "config.xml";
            if (File.Exists(xmlFile))
            {
                xmlDoc.Load(xmlFile);
            }
            else
            {
                xmlDoc.LoadXml("<config></config>");
            }

            // mImageDir is assigned before the checkbox. Changing Checked raises
            // cbThunderAgent_CheckedChanged, which calls SaveSetting, and that must write the
            // loaded folder rather than null.
            mImageDir = XMLUtility.getFieldValue(xmlDoc.DocumentElement, "ImageDir", sMainPath);
            txtImageDir.Text = mImageDir;
            cbThunderAgent.Checked = XMLUtility.getFieldValue(xmlDoc.DocumentElement, "thunderagent", 0) == 1;
        }

        /// <summary>
        /// 保存设置
        /// </summary>
        private void SaveSetting()
        {
            // The existing file is loaded first so any other nodes in it survive; only ImageDir
            // and thunderagent are overwritten before saving.
            XmlDocument xmlDoc = new XmlDocument();
            string xmlFile = sMainPath + "config.xml";
            if (File.Exists(xmlFile))
            {
                xmlDoc.Load(xmlFile);
            }
            else
            {
                xmlDoc.LoadXml("<config></config>");
            }

            XMLUtility.setFieldValue(xmlDoc.DocumentElement, "ImageDir", mImageDir);
            // The checkbox is stored as 1 or 0, which is the form LoadSetting compares with 1.
            XMLUtility.setFieldValue(xmlDoc.DocumentElement, "thunderagent", cbThunderAgent.Checked ? 1 : 0);

            xmlDoc.Save(xmlFile);
        }

        /// <summary>
        /// 分类封面缩略图视图和图片列表视图之间的切换
        /// </summary>
        /// <param name="toCover">显示缩略图还是图片列表</param>
        private void ChangeViewToCover(bool toCover)
        {
            // lvCover and lvPicture are both docked Fill in pnlPictureBox, so whichever is brought
            // to the front is the one visible.
            mCurrViewIsCover = toCover;
            if (toCover)
            {
                lvCover.BringToFront();
            }
            else
            {
                lvPicture.BringToFront();
            }
        }

        /// <summary>
        /// Shorthand for a normal, non-highlighted status update.
        /// </summary>
        private void AddProgress(int prog, string state)
        {
            AddProgress(prog, state, false);
        }

        private void AddProgress(int prog, string state, bool clear)
        {
            // With clear set, the status text turns red; ClearProgress uses this to show the idle
            // caption and reset the bar.
            sbLog.ForeColor = clear ? Color.Red : SystemColors.ControlText;
            // sbProgress keeps its default 0–100 range, so prog must stay inside it or the
            // assignment throws.
            sbProgress.Value = prog;
            sbLog.Text = state;
        }

        private void ClearProgress()
        {
            AddProgress(0, UIText.Text("Caption_Status"), true);
        }

        #endregion

        #region 任务队列

        /// <summary>
        /// The count covers only waiting tasks. A task is removed from lstTask before it runs, so
        /// the running one is not counted.
        /// </summary>
        private void LogTaskQueue()
        {
            if (lstTask == null || lstTask.Count == 0)
            {
                sbTaskQueue.Text = "没有任务(By nav.example)";
            }
            else
            {
                sbTaskQueue.Text = string.Format("剩余任务：{0}个", lstTask.Count);
            }
        }

        private void LogTaskCurrent(string log)
        {
            sbTaskCurrent.Text = log;
        }
        #endregion

        #region 界面事件

        /// <summary>
        /// Settings are loaded before anything reads mImageDir. The queue, the worker and finally
        /// the timer are created last because tmiTask_Tick dereferences lstTask and bwTask.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            LoadSetting();

            tcMain.SelectedTab = tabAlbum;
            CreateAd();
            CreateUserCenter();
            // InitTool must come after the form has its handle, since it registers the tree
            // callback and raises CheckedChanged handlers that draw into the preview box.
            InitTool();
            BindAlbum();

            ClearProgress();

            lstTask = new List<mod_task_item>();
            bwTask = new BackgroundWorker();
            bwTask.WorkerReportsProgress = true;
            bwTask.ProgressChanged += new ProgressChangedEventHandler(bwTask_ProgressChanged);
            bwTask.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwTask_RunWorkerCompleted);
            bwTask.DoWork += new DoWorkEventHandler(bwTask_DoWork);
            // The queue is polled every 100 ms, so a queued task waits at most about one tick once
            // the worker is idle.
            tmiTask.Interval = 100;
            tmiTask.Enabled = true;
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an explicit No keeps the form open; any other answer lets it close.
            if (Utils.MessageBox_Confirm(UIText.Text("Info_Exit")) == DialogResult.No)
            {
                e.Cancel = true;
            }
        }

        private void bwTask_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
           // Task code must report a non-null UserState, because it is turned into text here for
           // the current-task label.
           LogTaskCurrent(e.UserState.ToString());
        }

        /// <summary>
        /// At most one task starts per tick, and only while the worker is idle. With three queued
        /// tasks, the first starts and the label then shows two remaining.
        /// </summary>
        private void tmiTask_Tick(object sender, EventArgs e)
        {
            LogTaskQueue();

            if (!bwTask.IsBusy)
            {
                if (lstTask.Count != 0)
                {
                    mod_task_item info = lstTask[0];
                    lstTask.RemoveAt(0);

                    bwTask.RunWorkerAsync(info);
                }
            }
        }

        private void bwTask_DoWork(object sender, DoWorkEventArgs e)
        {
            mod_task_item info = (mod_task_item)e.Argument;
            // The checkbox is read when each task starts, so toggling it affects only tasks that
            // start afterwards.
            info.UseThunder = cbThunderAgent.Checked;
            // The task receives the worker itself so it can report progress through
            // bwTask_ProgressChanged.
            info.Run(bwTask);
        }

        private void bwTask_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Clears the current-task label once a task finishes, whether it succeeded or threw.
            LogTaskCurrent(string.Empty);
        }

        /// <summary>
        /// Context-menu items are enabled by their Tag. Items tagged "checked" need at least one
        /// ticked row, items tagged "selected" need at least one highlighted row, and items with
        /// any other or no Tag are left alone.
        /// </summary>
        private void PopupMenuOpening(ListView container)
        {
            if (container.ContextMenuStrip != null)
            {
                bool hadChecked = container.CheckedItems.Count > 0;
                bool hadSelected = container.SelectedItems.Count > 0;

                foreach (ToolStripItem tsi in container.ContextMenuStrip.Items)
                {
                    if (tsi.Tag is string)
                    {
                        if (tsi.Tag.ToString() == "checked")
                        {
                            tsi.Enabled = hadChecked;
                        }
                        else if (tsi.Tag.ToString() == "selected")
                        {
                            tsi.Enabled = hadSelected;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// method is "web", "explorer" or "tool". Only "web" works without a local folder; any
        /// other method first requires the category folder to exist and shows an error otherwise.
        /// </summary>
        private void OpenCategory(ListView container, string method)
        {
            if (container.SelectedItems.Count > 0)
            {
                ListViewItem lvi = container.SelectedItems[0];
                if (lvi.Tag is mod_category_item)
                {
                    mod_category_item info = (mod_category_item)lvi.Tag;
                    if (method == "web")
                    {
                        Utils.OpenUrl(info.c_url);
                    }
                    else
                    {
                        // Builds root + album path + separator + category path + separator. For
                        // example, "D:\img\" with album "Shoes" and category "Summer" gives
                        // "D:\img\Shoes\Summer\". This uses c_path, while the download handlers
                        // build their folder from CorrectPath(c_title).
                        string fullPath = string.Format("{0}{1}{3}{2}{3}", mImageDir, mCurrentAlbum.a_path, info.c_path, Path.DirectorySeparatorChar);
                        if (Directory.Exists(fullPath))
                        {
                            switch (method)
                            {
                                case "explorer":
                                    Utils.OpenUrl(fullPath);
                                    break;
                                case "tool":
                                    tcMain.SelectedTab = tabTool;
                                    // Helper_Shell.CurrentPath is what btnToolWork_Click later
                                    // reads as the working folder.
                                    Helper_Shell.CurrentPath = fullPath;
                                    break;
                            }
                        }
                        else
                        {
                            Utils.MessageBox_Error(UIText.Text("Error_DirNone"));
                        }
                    }
                }
            }
        }

        private void miAlbumManage_Click(object sender, EventArgs e)
        {
            // Shows the album tab and, through the back handler, brings the album list above the
            // category list.
            tcMain.SelectedTab = tabAlbum;
            btnBackToAlbum_Click(sender, e);
        }

        private void miExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void miHelpAbout_Click(object sender, EventArgs e)
        {
            MessageBox.Show(
                "星河搜搜-星河货源导航（www.nav.example）提供莆田星河家园商家货源搜索，星河相册下载，星河相册导航。\r\n为各类型星河家园货源商家提供免费网店代理，女装，男装，品牌鞋服等商品的导航搜索。\r\n\r\n星河相册导航：http://www.nav.example\r\n\r\n业务联系QQ：10000000\r\n\r\nEmail：contact@nav.example",
                "关于"
                );
        }

        private void miHelpHomepage_Click(object sender, EventArgs e)
        {
            Utils.OpenUrl(UIText.Text("Url_Homepage"));
        }

        private void miHelpUpdate_Click(object sender, EventArgs e)
        {
            // The message appears only when the check reports no new file.
            DORNEVAN.AutoUpgrade.CheckUpgrade.CheckIt();
            if (!DORNEVAN.AutoUpgrade.CheckUpgrade.hasNewFile)
            {
                Utils.MessageBox_Info("没有发现新版本！");
            }
        }

        private void pmAlbum_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PopupMenuOpening(lvAlbum);
        }

        private void pmAlbumUpdate_Click(object sender, EventArgs e)
        {
            // Updating reuses the double-click path, which reloads the categories online.
            lvAlbum_DoubleClick(sender, e);
        }

        private void pmAlbumDelete_Click(object sender, EventArgs e)
        {
            if (lvAlbum.SelectedItems.Count > 0)
            {
                // Anything but an explicit No goes ahead. The second prompt deletes photo records
                // only on an explicit Yes.
                if (Utils.MessageBox_Confirm(UIText.Text("Info_AlbumDelete")) != DialogResult.No)
                {
                    bool deletePhotoAlso = Utils.MessageBox_Confirm(UIText.Text("Info_AlbumDeletePhoto")) == DialogResult.Yes;
                    mod_album_item am = (mod_album_item)lvAlbum.SelectedItems[0].Tag;

                    // Photos, then categories, then the album record are removed, so no child rows
                    // are left pointing at a deleted album.
                    if (deletePhotoAlso)
                    {
                        dal_photo.clearPhotoByAlbum(am.a_id);
                    }

                    dal_category.clearCategory(am.a_id);
                    BaseDAL<mod_album_item>.delOne(am.a_id);
                    // Removes the list row that is still selected, which is the one just deleted
                    // from storage.
                    DelAlbum();
                }
            }
        }

        private void pmAlbumOpen_Click(object sender, EventArgs e)
        {
            if (lvAlbum.SelectedItems.Count > 0)
            {
                mod_album_item am = (mod_album_item)lvAlbum.SelectedItems[0].Tag;
                Utils.OpenUrl(am.a_url);
            }
        }

        private void pmAlbumOpenExplorer_Click(object sender, EventArgs e)
        {
            if (lvAlbum.SelectedItems.Count > 0)
            {
                mod_album_item am = (mod_album_item)lvAlbum.SelectedItems[0].Tag;
                // Album folder is root + a_path + separator, and root already ends with a
                // separator.
                string fullPath = string.Format("{0}{1}{2}", mImageDir, am.a_path, Path.DirectorySeparatorChar);
                if (Directory.Exists(fullPath))
                {
                    Utils.OpenUrl(fullPath);
                }
                else
                {
                    Utils.MessageBox_Error(UIText.Text("Error_DirNone"));
                }
            }
        }

        private void pmAlbumTool_Click(object sender, EventArgs e)
        {
            if (lvAlbum.SelectedItems.Count > 0)
            {
                // Same folder rule as the open-folder item; the tool tab is shown only when that
                // folder exists.
                mod_album_item am = (mod_album_item)lvAlbum.SelectedItems[0].Tag;
                string fullPath = string.Format("{0}{1}{2}", mImageDir, am.a_path, Path.DirectorySeparatorChar);
                if (Directory.Exists(fullPath))
                {
                    tcMain.SelectedTab = tabTool;
                    Helper_Shell.CurrentPath = fullPath;
                }
                else
                {
                    Utils.MessageBox_Error(UIText.Text("Error_DirNone"));
                }
            }
        }


        private void pmCategory_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PopupMenuOpening(lvCategory);
        }


        /// <summary>
        /// Setting Checked raises lvCategory_ItemChecked for each row, which also switches the
        /// matching cover to its marked or unmarked image.
        /// </summary>
        private void pmCategorySelectAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvCategory.Items)
            {
                lvi.Checked = true;
            }
        }

        private void pmCategorySelectNone_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvCategory.Items)
            {
                lvi.Checked = false;
            }
        }

        private void pmCategorySelectReverse_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem lvi in lvCategory.Items)
            {
                lvi.Checked = !lvi.Checked;
            }
        }

        private void pmCategoryDownload_Click(object sender, EventArgs e)
        {
            btnDownload_Click(sender, e);
        }
        private void pmCategoryDownloadThunder_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Category records, and optionally their photos, are deleted for every ticked row before
        /// the rows are removed from the list.
        /// </summary>
        private void pmCategoryDelete_Click(object sender, EventArgs e)
        {
            if (lvCategory.CheckedItems.Count > 0)
            {
                if (Utils.MessageBox_Confirm(UIText.Text("Info_CategoryDelete")) != DialogResult.No)
                {
                    bool deletePhotoAlso = Utils.MessageBox_Confirm(UIText.Text("Info_CategoryDeletePhoto")) == DialogResult.Yes;
                    for (int i = 0; i < lvCategory.CheckedItems.Count; i++)
                    {
                        mod_category_item info = (mod_category_item)lvCategory.CheckedItems[i].Tag;

                        if (deletePhotoAlso)
                        {
                            dal_photo.clearPhotoByCategory(info.c_id);
                        }

                        BaseDAL<mod_category_item>.delOne(info.c_id);
                    }
                    // Removal happens after the deletion loop so the indexes into CheckedItems
                    // stay stable while records are deleted.
                    foreach (ListViewItem lvi in lvCategory.CheckedItems)
                    {
                        lvCategory.Items.Remove(lvi);
                    }
                }
            }
        }

        private void pmCategoryOpen_Click(object sender, EventArgs e)
        {
            OpenCategory(lvCategory, "web");
        }

        private void pmCategoryOpenExplorer_Click(object sender, EventArgs e)
        {
            OpenCategory(lvCategory, "explorer");
        }

        private void pmCategoryTool_Click(object sender, EventArgs e)
        {
            OpenCategory(lvCategory, "tool");
        }


        private void pmCover_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PopupMenuOpening(lvCover);
        }

        /// <summary>
        /// Cover marks mirror lvCategory checks, so the cover menu drives the category check boxes
        /// and ItemChecked updates the cover images.
        /// </summary>
        private void pmCoverSelectAll_Click(object sender, EventArgs e)
        {
            pmCategorySelectAll_Click(sender, e);
        }

        private void pmCoverSelectNone_Click(object sender, EventArgs e)
        {
            pmCategorySelectNone_Click(sender, e);
        }

        private void pmCoverSelectReverse_Click(object sender, EventArgs e)
        {
            pmCategorySelectReverse_Click(sender, e);
        }

        /// <summary>
        /// Works on the highlighted cover, since lvCover has no check boxes of its own.
        /// </summary>
        private void pmCoverOpen_Click(object sender, EventArgs e)
        {
            OpenCategory(lvCover, "web");
        }

        private void pmCoverOpenExplorer_Click(object sender, EventArgs e)
        {
            OpenCategory(lvCover, "explorer");
        }

        private void pmCoverTool_Click(object sender, EventArgs e)
        {
            OpenCategory(lvCover, "tool");
        }


        /// <summary>
        /// Photo marking is stored only in image parity, so lvPicture_Select does the work instead
        /// of check boxes.
        /// </summary>
        private void pmPictureSelectAll_Click(object sender, EventArgs e)
        {
            lvPicture_Select("all");
        }

        private void pmPictureSelectNone_Click(object sender, EventArgs e)
        {
            lvPicture_Select("none");
        }

        private void pmPictureSelectReverse_Click(object sender, EventArgs e)
        {
            lvPicture_Select("reverse");
        }

        private void pmPictureBackCover_Click(object sender, EventArgs e)
        {
            // Only brings the cover view back on top; the loaded photo list stays in lvPicture.
            ChangeViewToCover(true);
        }

        #endregion

        #region 相册数据

        /// <summary>
        /// Shared by the online loaders. Workers report a percentage from 0 to 100 and a message
        /// string.
        /// </summary>
        private void bwProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            AddProgress(e.ProgressPercentage, e.UserState.ToString());
        }

        private void UpdateCategory(mod_album_item one)
        {
            lvAlbum.Enabled = false;
            btnAlbumUpdate.Text = "停止更新";
            bwUpdateCategory = new BackgroundWorker();
            bwUpdateCategory.WorkerReportsProgress = true;
            bwUpdateCategory.WorkerSupportsCancellation = true;
            bwUpdateCategory.ProgressChanged += new ProgressChangedEventHandler(bwProgressChanged);
            bwUpdateCategory.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwUpdateCategory_RunWorkerCompleted);

            bwUpdateCategory.DoWork += new DoWorkEventHandler(bwUpdateCategory_DoWork);
            bwUpdateCategory.RunWorkerAsync(one);
        }

        private void bwUpdateCategory_DoWork(object sender, DoWorkEventArgs e)
        {
            mod_album_item info = (mod_album_item)e.Argument;

            bwUpdateCategory.ReportProgress(0, string.Format(UIText.Text("Caption_BeginCategory"), info.a_title));
            Helper_Yupoo yupoo = new Helper_Yupoo(info, bwUpdateCategory);

            try
            {
                List<mod_category_item> newc = yupoo.getCategory();

                bwUpdateCategory.ReportProgress(0, UIText.Text("Caption_UpdateLocalCategory"));
                List<mod_category_item> oldc = BaseDAL<mod_category_item>.getAllList("a_id=" + info.a_id.ToString(), string.Empty);

                for (int i = 0; i < newc.Count; i++)
                {
                    mod_category_item ac = newc[i];

                    int n = -1;
                    for (int j = 0; j < oldc.Count; j++)
                    {
                        if (string.Compare(ac.c_url, oldc[j].c_url, true) == 0)
                        {
                            n = j;
                            break;
                        }
                    }

                    if (n >= 0)
                    {
                        if (ac.c_count != oldc[n].c_count || ac.c_title != oldc[n].c_title)
                        {
                            ac.c_id = oldc[n].c_id;
                            BaseDAL<mod_category_item>.modOne(ac);
                        }
                    }
                    else
                    {
                        BaseDAL<mod_category_item>.addOne(ac);
                    }

                    bwUpdateCategory.ReportProgress((i + 1) * 100 / newc.Count, UIText.Text("Caption_UpdateLocalCategory"));
                }
            }
            catch (Exception ex)
            {
                e.Result = ex.Message;
            }

            bwUpdateCategory.ReportProgress(0, string.Format(UIText.Text("Caption_EndCategory"), info.a_title));
        }

        private void bwUpdateCategory_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lvAlbum.Enabled = true;
            btnAlbumUpdate.Text = "更新分类";

            if (e.Result != null)
            {
                Utils.MessageBox_Error(e.Result.ToString());
            }
            else if (Utils.MessageBox_Confirm(UIText.Text("Info_AlbumCategoryUpdateDone")) == DialogResult.Yes)
            {
                lvAlbum_DoubleClick(sender, e);
            }
        }

        private void DownloadCategory(int method)
        {
            lvCategory.Enabled = false;
            btnDownload.Text = "停止下载图片";
            bwDownload = new BackgroundWorker();
            bwDownload.WorkerReportsProgress = true;
            bwDownload.WorkerSupportsCancellation = true;
            bwDownload.ProgressChanged += new ProgressChangedEventHandler(bwProgressChanged);
            bwDownload.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwDownload_RunWorkerCompleted);

            bwDownload.DoWork += new DoWorkEventHandler(bwDownload_DoWork);

            bwDownload.RunWorkerAsync(method);
        }

        private void bwDownload_DoWork(object sender, DoWorkEventArgs e)
        {
            int method = (int)e.Argument;

            try
            {
                mod_album_item am = (mod_album_item)lvAlbum.SelectedItems[0].Tag;
                int n = lvCategory.CheckedItems.Count;
                int i = 0;
                foreach (ListViewItem lvi in lvCategory.CheckedItems)
                {
                    mod_category_item info = (mod_category_item)lvi.Tag;
                    bwDownload.ReportProgress(i * 100 / n, string.Format(UIText.Text("Caption_BeginPhoto"), info.c_title));
                    Helper_Yupoo yupoo = new Helper_Yupoo(am, info, bwDownload);

                    List<mod_photo_item> photos = yupoo.getPhoto(n, i);
                    i++;
                }
                bwDownload.ReportProgress(0, UIText.Text("Info_CategoryDownloadSucc"));
            }
            catch (Exception ex)
            {
                e.Result = ex.Message;
            }
        }

        private void bwDownload_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            lvCategory.Enabled = true;
            btnDownload.Text = "下载分类图片";

            if (e.Result != null)
                Utils.MessageBox_Error(e.Result.ToString());
            else
                Utils.MessageBox_Info(UIText.Text("Info_CategoryDownloadSucc"));
        }

        /// <summary>
        /// Rebuilds the album list from storage, keeping each record in Tag for the handlers that
        /// read it back.
        /// </summary>
        private void BindAlbum()
        {
            lvAlbum.Items.Clear();
            foreach (mod_album_item info in BaseDAL<mod_album_item>.getAllList())
            {
                ListViewItem lvi = lvAlbum.Items.Add(info.a_title);
                lvi.Tag = info;
            }
        }

        /// <summary>
        /// Appends a newly stored album without reloading the whole list.
        /// </summary>
        private void AddAlbum(mod_album_item one)
        {
            ListViewItem lvi = lvAlbum.Items.Add(one.a_title);
            lvi.Tag = one;
        }

        /// <summary>
        /// Relies on the deleted album still being the selected row.
        /// </summary>
        private void DelAlbum()
        {
            if (lvAlbum.SelectedItems.Count > 0)
            {
                lvAlbum.Items.Remove(lvAlbum.SelectedItems[0]);
            }
        }

        private void BindCategory(mod_album_item am)
        {
            mCurrentAlbum = am;
            lvCategory.Items.Clear();

            Hashtable ht = dal_photo.getCountByCategory(am.a_id);
            foreach (mod_category_item info in BaseDAL<mod_category_item>.getAllList("a_id=" + am.a_id.ToString(), string.Empty))
            {
                ListViewItem lvi = lvCategory.Items.Add(info.c_title);
                lvi.UseItemStyleForSubItems = false;

                int count = ht.ContainsKey(info.c_id) ? (int)ht[info.c_id] : 0;
                lvi.SubItems.Add(string.Format("{0} / {1}", info.c_count, count));

                if (count != info.c_count)
                {
                    lvi.Checked = true;
                    lvi.SubItems[1].ForeColor = Color.Red;
                }

                lvi.Tag = info;
            }
        }

        /// <summary>
        /// Both category lists and the cover image list are emptied before the fetch. Clearing
        /// lvCover also makes any running thumbnail worker from the previous album stop at its next
        /// item.
        /// </summary>
        private void BindCategoryOnline(mod_album_item am)
        {
            
            mCurrentAlbum = am;
            lvCategory.Enabled = false;
            lvCategory.Items.Clear();
            ilCover.Images.Clear();
            lvCover.Items.Clear();
            // A non-null album in lvCover.Tag is what lets lvCategory_ItemChecked sync cover
            // images.
            lvCover.Tag = am;

            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.ProgressChanged += new ProgressChangedEventHandler(bwProgressChanged);
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);

            bw.RunWorkerAsync(am);
        }

        /// <summary>
        /// Result is null when the fetch threw; the message was already reported by bw_DoWork, and
        /// the list is simply re-enabled.
        /// </summary>
        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                foreach (mod_category_item info in (List<mod_category_item>)e.Result)
                {
                    // The same category goes into both lists at the same position, so row i in
                    // lvCategory and item i in lvCover always refer to the same record. The
                    // ItemChecked and MouseClick handlers depend on that.
                    ListViewItem lvi = lvCategory.Items.Add(info.c_title);
                    lvi.Tag = info;

                    lvi.SubItems.Add(info.c_count.ToString());

                    ListViewItem lvic = lvCover.Items.Add(info.c_title);
                    lvic.Tag = info;
                }

                AddProgress(100, UIText.Text("Caption_LoadCategoryCover"));
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bwpaint_DoWork);
                // Thumbnails load on a separate worker so the lists are usable before any image
                // arrives.
                bw.RunWorkerAsync(e.Result);
            }
            lvCategory.Enabled = true;
        }

        private void bwpaint_DoWork(object sender, DoWorkEventArgs e)
        {
            int i = 0;
            foreach (mod_category_item info in (List<mod_category_item>)e.Argument)
            {
                // The download runs on the worker; only adding to the image list is marshalled to
                // the UI thread.
                Image img = Utils.ImageFromUrl(info.c_cover);
                // 在界面线程中加入列表；已打开其他相册时停止
                bool shown = (bool)this.Invoke(new Func<bool>(delegate
                {
                    // Stops when the list was cleared or refilled by another album, detected by
                    // item i no longer being this exact record.
                    if (i >= lvCover.Items.Count || lvCover.Items[i].Tag != info)
                        return false;
                    ListViewItem lvi = lvCover.Items[i];

                    // Two images per cover: the original at an even index and a derived one right
                    // after it. Because the loop stops at the first mismatch, cover i always owns
                    // indexes 2i and 2i+1. For example, the third cover (i = 2) uses 4 unmarked
                    // and 5 marked.
                    ilCover.Images.Add(img);
                    ilCover.Images.Add(Utils.ImageFromImage(ilCover.Images[ilCover.Images.Count - 1]));
                    lvi.ImageIndex = ilCover.Images.Count - 2;
                    return true;
                }));
                if (!shown)
                    return;
                i++;
            }
            // Reached only when every cover was added; an early return leaves the status as it
            // was.
            ClearProgress();
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            // The category list and cover view are shown before the network call.
            gbCategory.BringToFront();
            ChangeViewToCover(true);
            mod_album_item info = (mod_album_item)e.Argument;
            Helper_Yupoo yupoo = new Helper_Yupoo(info, (BackgroundWorker)sender);

            try
            {
                // On failure, Result stays null and the message goes to the status bar through
                // ReportProgress, so the completion handler adds nothing.
                e.Result = yupoo.getCategory();
            }
            catch (Exception ex)
            {
                ((BackgroundWorker)sender).ReportProgress(0, ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as BindCategoryOnline, but for one category's photos. lvPicture.Tag keeps
        /// the category for btnDownloadSelected_Click.
        /// </summary>
        private void BindPhotoOnline(mod_category_item info)
        {
            lvCategory.Enabled = false;
            ilPicture.Images.Clear();
            lvPicture.Items.Clear();
            lvPicture.Tag = info;

            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            bw.ProgressChanged += new ProgressChangedEventHandler(bwProgressChanged);
            bw.DoWork += new DoWorkEventHandler(bwp_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwp_RunWorkerCompleted);

            bw.RunWorkerAsync(info);
        }

        /// <summary>
        /// Null Result means getThumb threw and the error was already shown in the status bar.
        /// </summary>
        private void bwp_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                foreach (mod_photo_item info in (List<mod_photo_item>)e.Result)
                {
                    ListViewItem lvi = lvPicture.Items.Add(info.p_title);
                    lvi.Tag = info;
                }

                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(bwppaint_DoWork);
                bw.RunWorkerAsync(e.Result);
            }
            lvCategory.Enabled = true;
        }

        private void bwppaint_DoWork(object sender, DoWorkEventArgs e)
        {
            // Switches to the photo view as soon as thumbnail loading starts.
            ChangeViewToCover(false);
            int i = 0;
            foreach (mod_photo_item info in (List<mod_photo_item>)e.Argument)
            {
                Image img = Utils.ImageFromUrl(info.p_photo);
                // 在界面线程中加入列表；已打开其他分类时停止
                bool shown = (bool)this.Invoke(new Func<bool>(delegate
                {
                    // Stops when another category has replaced the list. Photo i then owns images
                    // 2i (unmarked) and 2i+1 (marked), the parity that lvPicture_MouseClick and
                    // lvPicture_Select rely on.
                    if (i >= lvPicture.Items.Count || lvPicture.Items[i].Tag != info)
                        return false;
                    ListViewItem lvi = lvPicture.Items[i];

                    ilPicture.Images.Add(img);
                    ilPicture.Images.Add(Utils.ImageFromImage(ilPicture.Images[ilPicture.Images.Count - 1]));
                    lvi.ImageIndex = ilPicture.Images.Count - 2;
                    return true;
                }));
                if (!shown)
                    return;
                i++;
            }
            ClearProgress();
        }

        private void bwp_DoWork(object sender, DoWorkEventArgs e)
        {
            mod_category_item info = (mod_category_item)e.Argument;
            Helper_Yupoo yupoo = new Helper_Yupoo(info, (BackgroundWorker)sender);

            try
            {
                // Fetches the thumbnail list for the category; the URLs end up in p_photo and are
                // drawn by bwppaint_DoWork.
                e.Result = yupoo.getThumb();
            }
            catch (Exception ex)
            {
                ((BackgroundWorker)sender).ReportProgress(0, ex.Message);
            }
        }

        private void txtQuickAlbumUrl_Enter(object sender, EventArgs e)
        {
            // The placeholder is cleared on focus, compared without regard to case; a real address
            // is left untouched.
            if (string.Compare(txtQuickAlbumUrl.Text, UIText.Text("Caption_QuickUrl"), true) == 0)
            {
                txtQuickAlbumUrl.Clear();
            }
        }

        private void txtQuickAlbumUrl_Leave(object sender, EventArgs e)
        {
            // An empty box gets the placeholder back, so the add handler can tell "nothing
            // entered" by comparing with it.
            if (txtQuickAlbumUrl.Text == string.Empty)
            {
                txtQuickAlbumUrl.Text = UIText.Text("Caption_QuickUrl");
            }
        }

        private void btnQuickAlbumAdd_Click(object sender, EventArgs e)
        {
            string url = txtQuickAlbumUrl.Text;

            // Exact comparison with the placeholder text means nothing was typed.
            if (url == UIText.Text("Caption_QuickUrl"))
            {
                Utils.MessageBox_Error(UIText.Text("Error_AlbumUrlNeed"));
                txtQuickAlbumUrl.Focus();
            }
            else
            {
                // Only addresses that Utils.getAlbumType recognises are accepted; None is rejected
                // with a message.
                Utils.AlbumType type = Utils.getAlbumType(url);
                if (type == Utils.AlbumType.None)
                {
                    Utils.MessageBox_Error(UIText.Text("Error_AlbumNotSupport"));
                    txtQuickAlbumUrl.Focus();
                }
                else
                {
                    mod_album_item info = new mod_album_item();
                    info.a_type = type.ToString();

                    //读取该相册的基本信息
                    Helper_Yupoo yupoo = new Helper_Yupoo(url);
                    // Album info is fetched synchronously on the UI thread, so the form waits for
                    // the network here.
                    mod_siteinfo_item am = yupoo.getAlbumInfo(url);

                    // Duplicates are checked against the MainUrl returned by getAlbumInfo, not the
                    // text as typed.
                    if (dal_album.hasAlbum(am.MainUrl))
                    {
                        Utils.MessageBox_Error(UIText.Text("Error_AlbumUrlExists"));
                    }
                    else
                    {
                        info.a_url = am.MainUrl;
                        info.a_title = am.Title;
                        if (info.a_title == string.Empty)
                        {
                            // An empty title is accepted only if the user confirms; No aborts
                            // before anything is stored.
                            if (Utils.MessageBox_Confirm(UIText.Text("Info_AlbumNoTitle")) == DialogResult.No)
                            {
                                return;
                            }
                        }
                        // The folder name is derived from the title through CorrectPath. addOne
                        // returns the new id, which is set on the record before it goes into the
                        // list.
                        info.a_path = Utils.CorrectPath(info.a_title);
                        info.a_id = BaseDAL<mod_album_item>.addOne(info);
                        AddAlbum(info);
                        Utils.MessageBox_Info(string.Format(UIText.Text("Info_AlbumAddSucc"), info.a_title));
                    }
                }
            }
        }

        private void btnImageDir_Click(object sender, EventArgs e)
        {
            folderBrowserDialog1.SelectedPath = mImageDir;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                mImageDir = folderBrowserDialog1.SelectedPath;
                // Ensures a trailing separator. For example, "D:\pics" becomes "D:\pics\", and
                // album "Shoes" then maps to "D:\pics\Shoes\".
                if (!mImageDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    mImageDir += Path.DirectorySeparatorChar;
                }

                txtImageDir.Text = mImageDir;
                // The new folder is persisted immediately, together with the current checkbox
                // state.
                SaveSetting();
            }
        }

        private void btnAlbumManage_Click(object sender, EventArgs e)
        {
            miAlbumManage_Click(sender, e);
        }

        private void btnAlbumUpdate_Click(object sender, EventArgs e)
        {
            lvAlbum_DoubleClick(sender, e);
        }

        private void lvAlbum_DoubleClick(object sender, EventArgs e)
        {
            if (lvAlbum.SelectedItems.Count > 0)
            {
                mod_album_item info = (mod_album_item)lvAlbum.SelectedItems[0].Tag;
                // The group caption shows at most the first 10 characters of the album title.
                gbCategory.Text = info.a_title.Length > 10 ? (info.a_title.Substring(0, 10)) : (info.a_title);
                BindCategoryOnline(info);
            }
        }

        private void btnBackToAlbum_Click(object sender, EventArgs e)
        {
            // Both group boxes are docked Fill in pnlCategory, so this hides the category list.
            gbAlbum.BringToFront();
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (lvCategory.CheckedItems.Count <= 0)
            {
                Utils.MessageBox_Error(UIText.Text("Error_LV_CategoryNone"));
            }
            else
            {
                foreach (ListViewItem lvi in lvCategory.Items)
                {
                    if (lvi.Checked)
                    {
                        mod_category_item info = (mod_category_item)lvi.Tag;
                        // Builds root + album path + separator + corrected title, with no trailing
                        // separator. For example, "D:\img\" with "Shoes" and "Summer" gives
                        // "D:\img\Shoes\Summer".
                        string fullPath = string.Format("{0}{1}{3}{2}", mImageDir, mCurrentAlbum.a_path, Utils.CorrectPath(info.c_title), Path.DirectorySeparatorChar);
                        if (Directory.Exists(fullPath))
                        {
                            // For an existing folder, No skips this category; any other answer
                            // deletes the folder and everything under it before queuing.
                            if (Utils.MessageBox_Confirm(UIText.Text("Info_CategoryReload")) == DialogResult.No)
                            {
                                continue;
                            }
                            else
                            {
                                Directory.Delete(fullPath, true);
                            }
                        }

                        // Each ticked category becomes its own queued task; nothing is downloaded
                        // here, and tmiTask_Tick starts the tasks one by one.
                        lstTask.Add(new mod_task_item(mCurrentAlbum, info));
                    }
                }
            }
        }

        private void lvCategory_DoubleClick(object sender, EventArgs e)
        {
            // Uses the focused row, which a double-click has just set, rather than the check
            // state.
            if (lvCategory.FocusedItem != null && lvCategory.FocusedItem.Tag is mod_category_item)
            {
                BindPhotoOnline((mod_category_item)lvCategory.FocusedItem.Tag);
            }
        }

        private void lvCategory_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Syncs the cover only while lvCover holds an album's covers, mapping category row k
            // to cover k.
            if (lvCover.Tag is mod_album_item)
            {
                ListViewItem lvi = e.Item;
                if (lvi != null)
                {
                    if (lvi.Index < lvCover.Items.Count)
                    {
                        ChangeViewToCover(true);
                        ListViewItem lvic = lvCover.Items[lvi.Index];

                        // Covers whose thumbnail has not arrived still have ImageIndex -1 and are
                        // left alone. Loaded ones switch to 2k+1 when ticked and 2k otherwise; for
                        // example, row 3 uses 7 or 6.
                        if (lvic != null && lvic.ImageIndex >= 0)
                        {
                            if (lvi.Checked)
                            {
                                lvic.ImageIndex = 2 * lvi.Index + 1;
                            }
                            else
                            {
                                lvic.ImageIndex = 2 * lvi.Index;
                            }
                        }
                    }
                }
            }
        }

        private void lvCover_DoubleClick(object sender, EventArgs e)
        {
            if (lvCover.FocusedItem != null)
            {
                if (lvCover.FocusedItem.Tag is mod_category_item)
                {
                    BindPhotoOnline((mod_category_item)lvCover.FocusedItem.Tag);
                }
            }
        }

        /// <summary>
        /// Left-clicking a cover toggles the category check box at the same index and then shows
        /// that row in the category list.
        /// </summary>
        private void lvCover_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ListViewItem lvic = lvCover.GetItemAt(e.X, e.Y);
                if (lvic != null)
                {
                    if (lvic.Tag is mod_category_item)
                    {
                        if (lvic.Index < lvCategory.Items.Count)
                        {
                            // This toggle also raises lvCategory_ItemChecked, which sets the same
                            // image index that the lines below set again.
                            lvCategory.Items[lvic.Index].Checked = !lvCategory.Items[lvic.Index].Checked;

                            if (lvic.ImageIndex >= 0)
                            {
                                if (lvCategory.Items[lvic.Index].Checked)
                                {
                                    lvic.ImageIndex = 2 * lvic.Index + 1;
                                }
                                else
                                {
                                    lvic.ImageIndex = 2 * lvic.Index;
                                }
                            }

                            gbCategory.BringToFront();
                            // Scrolls the category list so the toggled row is visible.
                            lvCategory.Items[lvic.Index].EnsureVisible();
                        }
                    }
                }
            }
        }

        private void lvPicture_DoubleClick(object sender, EventArgs e)
        {
            if (lvPicture.FocusedItem != null)
            {
                if (lvPicture.FocusedItem.Tag is mod_photo_item)
                {
                    // Opens the photo's page address (p_url), not the image address in p_photo.
                    Utils.OpenUrl(((mod_photo_item)lvPicture.FocusedItem.Tag).p_url);
                }
            }
        }

        /// <summary>
        /// Photo marking lives in ImageIndex parity: even is unmarked, odd is marked. A left click
        /// flips it, for example 6 to 7 or 7 to 6; photos without a thumbnail cannot be marked.
        /// </summary>
        private void lvPicture_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ListViewItem lvip = lvPicture.GetItemAt(e.X, e.Y);
                if (lvip != null)
                {
                    if (lvip.Tag is mod_photo_item)
                    {
                        if (lvip.ImageIndex >= 0)
                        {
                            //本应该有个传入“选中”，“未选中”的方法的
                            //但是此处省了
                            if (lvip.ImageIndex % 2 == 0)
                            {
                                lvip.ImageIndex += 1;
                            }
                            else
                            {
                                lvip.ImageIndex -= 1;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// method is "all", "none" or "reverse": all moves even indexes up by one, none moves odd
        /// ones down by one, and reverse flips each.
        /// </summary>
        private void lvPicture_Select(string method)
        {
            foreach (ListViewItem lvip in lvPicture.Items)
            {
                int n = lvip.ImageIndex;
                switch (method)
                {
                    case "all":
                        if (n % 2 == 0)
                        {
                            lvip.ImageIndex += 1;
                        }
                        break;
                    case "none":
                        if (n % 2 == 1)
                        {
                            lvip.ImageIndex -= 1;
                        }
                        break;
                    case "reverse":
                        if (n % 2 == 0)
                        {
                            lvip.ImageIndex += 1;
                        }
                        else
                        {
                            lvip.ImageIndex -= 1;
                        }
                        break;
                }
            }
        }

        private void btnCopyLinkAssist_Click(object sender, EventArgs e)
        {
            // Both copy buttons share one handler, and the clicked button's Name decides the
            // assist flag.
            btnCopyLinkPicture_Click(sender, e);
        }

        private void btnCopyLinkPicture_Click(object sender, EventArgs e)
        {
            // Depends on the designer name "btnCopyLinkAssist"; renaming that control would
            // silently switch this to picture links.
            bool assist = ((Button)sender).Name == "btnCopyLinkAssist";

            StringBuilder sb = new StringBuilder();
            // Collects the marked (odd-index) items of whichever view is on top. Covers give their
            // cover image URL and photos give their p_photo URL.
            if (mCurrViewIsCover)
            {
                foreach (ListViewItem lvip in lvCover.Items)
                {
                    if (lvip.ImageIndex % 2 == 1)
                    {
                        sb.AppendLine(Utils.LinkFromUrl(((mod_category_item)lvip.Tag).c_cover, assist));
                    }
                }
            }
            else
            {
                foreach (ListViewItem lvip in lvPicture.Items)
                {
                    if (lvip.ImageIndex % 2 == 1)
                    {
                        sb.AppendLine(Utils.LinkFromUrl(((mod_photo_item)lvip.Tag).p_photo, assist));
                    }
                }
            }

            if(sb.Length>0)
            {
                // One link per line with the trailing newline trimmed; the clipboard is left
                // unchanged when nothing is marked.
                Clipboard.SetText(sb.ToString().Trim());
            }
        }

        private void btnOpenInIE_Click(object sender, EventArgs e)
        {
            // Uses the highlighted item, not the parity marks, and opens the category page or
            // photo page depending on the view.
            if (mCurrViewIsCover)
            {
                if (lvCover.SelectedItems.Count > 0)
                {
                    ListViewItem lvip = lvCover.SelectedItems[0];
                    Utils.OpenUrl(((mod_category_item)lvip.Tag).c_url);
                }
            }
            else
            {
                if (lvPicture.SelectedItems.Count > 0)
                {
                    ListViewItem lvip = lvPicture.SelectedItems[0];
                    Utils.OpenUrl(((mod_photo_item)lvip.Tag).p_url);
                }
            }
        }

        private void btnDownloadSelected_Click(object sender, EventArgs e)
        {
            if (mCurrViewIsCover)
            {
                // In the cover view this falls back to downloading the ticked categories.
                btnDownload_Click(sender, e);           //此处省略了选中分类的处理
            }
            else
            {
                List<mod_photo_item> photos = new List<mod_photo_item>();
                mod_category_item info = (mod_category_item)lvPicture.Tag;
                // Target folder is built the same way as in btnDownload_Click, with no trailing
                // separator.
                string fullPath = string.Format("{0}{1}{3}{2}", mImageDir, mCurrentAlbum.a_path, Utils.CorrectPath(info.c_title), Path.DirectorySeparatorChar);

                foreach (ListViewItem lvip in lvPicture.Items)
                {
                    if (lvip.ImageIndex % 2 == 1)
                    {
                        mod_photo_item pi = (mod_photo_item)lvip.Tag;
                        pi.a_id = mCurrentAlbum.a_id;
                        pi.c_id = info.c_id;
                        pi.c_title = info.c_title;
                        // File name is folder + separator + corrected title + extension taken from
                        // the last '.' of the thumbnail URL. For example, ".../abc/square.jpg"
                        // with title "Red coat" gives fullPath + "\" + CorrectPath("Red coat") +
                        // ".jpg". This throws when the URL has no dot.
                        pi.p_filename = string.Format("{0}{3}{1}{2}", fullPath, Utils.CorrectPath(pi.p_title), pi.p_photo.Substring(pi.p_photo.LastIndexOf('.')), Path.DirectorySeparatorChar);
                        // The extension is taken before this replace, which points the download at
                        // the larger image. The change is made on the record held in Tag, so it
                        // persists on that list item.
                        pi.p_photo = pi.p_photo.Replace("square.jpg", "big.jpg");

                        photos.Add(pi);
                    }
                }

                if (photos.Count > 0)
                {
                    // The folder is created before queuing, and all marked photos travel in one
                    // task.
                    Utils.ForceDirectories(fullPath);
                    lstTask.Add(new mod_task_item(photos));
                }
                else
                {
                    Utils.MessageBox_Error(UIText.Text("Error_LV_PhotoNone"));
                }
            }
        }

        private void cbThunderAgent_CheckedChanged(object sender, EventArgs e)
        {
            if (cbThunderAgent.Checked)
            {
                // Ticking is undone when the helper reports the external downloader missing.
                // Setting Checked to false re-enters this handler, so the file ends up with 0.
                if (!Helper_Thunder.Installed())
                {
                    Utils.MessageBox_Error(UIText.Text("Error_ThunderNone"));
                    cbThunderAgent.Checked = false;
                }
            }
            SaveSetting();
        }
        #endregion

        #region 工具

        private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Registered with Helper_Shell in InitTool. While the "same folder" box is ticked, the
        /// output folder follows the tree selection.
        /// </summary>
        private void tvFolderNodeSelected(object sender, TreeViewEventArgs e)
        {
            if (cbToolImagePathKeep.Checked)
            {
                txtToolImagePath.Text = Helper_Shell.CurrentPath;
            }
        }

        /// <summary>
        /// Checks the radios in a fixed order; when none is checked, the result falls back to
        /// centre.
        /// </summary>
        private Helper_ImageTool.WaterMarkPosition getWaterMarkPosition()
        {
            Helper_ImageTool.WaterMarkPosition position;

            if (rbToolWatermarkPositionC.Checked)
            {
                position = Helper_ImageTool.WaterMarkPosition.MP_Center;
            }
            else if (rbToolWatermarkPositionT.Checked)
            {
                position = Helper_ImageTool.WaterMarkPosition.MP_Top;
            }
            else if (rbToolWatermarkPositionL.Checked)
            {
                position = Helper_ImageTool.WaterMarkPosition.MP_Left;
            }
            else if (rbToolWatermarkPositionR.Checked)
            {
                position = Helper_ImageTool.WaterMarkPosition.MP_Right;
            }
            else if (rbToolWatermarkPositionB.Checked)
            {
                position = Helper_ImageTool.WaterMarkPosition.MP_Bottom;
            }
            else if (rbToolWatermarkPositionLT.Checked)
            {
                position = Helper_ImageTool.WaterMarkPosition.MP_LeftTop;
            }
            else if (rbToolWatermarkPositionLB.Checked)
            {
                position = Helper_ImageTool.WaterMarkPosition.MP_LeftBottom;
            }
            else if (rbToolWatermarkPositionRT.Checked)
            {
                position = Helper_ImageTool.WaterMarkPosition.MP_RightTop;
            }
            else if (rbToolWatermarkPositionRB.Checked)
            {
                position = Helper_ImageTool.WaterMarkPosition.MP_RightBottom;
            }
            else
            {
                position = Helper_ImageTool.WaterMarkPosition.MP_Center;
            }

            return position;
        }

        /// <summary>
        /// Draws the watermark on a transparent bitmap the size of the preview box, then composites
        /// it over a hatched background with alpha scaling. It needs picToolWatermarkPreview.Image
        /// to be set, which InitTool does first.
        /// </summary>
        private void PreviewWaterMark()
        {
            Point offset = new Point(SystemUtility.StrToInt(txtToolWatermarkPositionX.Text, 0), SystemUtility.StrToInt(txtToolWatermarkPositionY.Text, 0));
            SizeF imgSize = new SizeF(picToolWatermarkPreview.Image.Width, picToolWatermarkPreview.Image.Height);

            //产生一个图
            Image bm = new Bitmap(picToolWatermarkPreview.Width, picToolWatermarkPreview.Height);
            //透明度
            float alpha = 1F - (float)numToolWatermarkUseImageTransparent.Value / 100;
            using (Graphics g = Graphics.FromImage(bm))
            {
                // The image watermark is used only when its file exists; otherwise the text path
                // runs, even if the image box is ticked.
                if (cbToolWatermarkUseImage.Checked && System.IO.File.Exists(Helper_ImageTool.mSetting.WaterMarkUseImageSrc))
                {
                    Image img = Image.FromFile(Helper_ImageTool.mSetting.WaterMarkUseImageSrc);
                    
                    //得到矩形的宽高
                    SizeF wmSize = new SizeF(img.Width, img.Height);
                    // Placement uses the current preview image's size as the canvas; it equals the
                    // box size because every preview bitmap is created that large.
                    PointF pt = Helper_ImageTool.GetPosition(getWaterMarkPosition(), imgSize, wmSize, offset);

                    g.DrawImage(img, pt);
                    img.Dispose();
                }
                else
                {
                    //得到文字
                    string text = txtToolWatermarkText.Text == string.Empty ? "我是水印" : txtToolWatermarkText.Text;

                    Font font = Helper_ImageTool.mSetting.WaterMarkFont;
                    // The measured text size is both the placement size and the background
                    // rectangle, so the fill exactly covers the text box.
                    SizeF wmSize = g.MeasureString(text, font);
                    PointF pt = Helper_ImageTool.GetPosition(getWaterMarkPosition(), imgSize, wmSize, offset);

                    if (cbToolWatermarkUseBgColor.Checked)
                    {
                        Brush bgBrush = new SolidBrush(Helper_ImageTool.mSetting.WaterMarkUseBgColorValue);

                        g.FillRectangle(bgBrush, pt.X, pt.Y, wmSize.Width, wmSize.Height);
                        bgBrush.Dispose();
                    }

                    //创建画刷
                    Brush brush = new SolidBrush(Helper_ImageTool.mSetting.WaterMarkFontColorValue);
                    g.DrawString(text, font, brush, pt);
                    brush.Dispose();
                }
            }

            Image newImage = new Bitmap(picToolWatermarkPreview.Width, picToolWatermarkPreview.Height);
            using (Graphics g = Graphics.FromImage(newImage))
            {
                System.Drawing.Drawing2D.HatchBrush hatchBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Cross, Color.Silver, Color.White);
                g.FillRectangle(hatchBrush, picToolWatermarkPreview.ClientRectangle);
                hatchBrush.Dispose();

                System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();

                   //创建RGBA颜色矩阵，其中A值关系到输出图像的透明度
                float[][] matrixItems ={
                new float[] {1, 0, 0, 0, 0},
                new float[] {0, 1, 0, 0, 0},
                new float[] {0, 0, 1, 0, 0},
                new float[] {0, 0, 0, alpha, 0},
                new float[] {0, 0, 0, 0, 1}
                };

                System.Drawing.Imaging.ColorMatrix colorMatrix = new System.Drawing.Imaging.ColorMatrix(matrixItems);

                // The matrix passes colour through and multiplies only alpha, so the whole
                // watermark layer fades uniformly.
                imageAttributes.SetColorMatrix(colorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
                //将ImageAttributes重新映射到指定的矩形坐标

                if (cbToolWatermarkUseImage.Checked && cbToolWatermarkUseImageTransparent.Checked)
                    imageAttributes.SetRemapTable(new System.Drawing.Imaging.ColorMap[] { new System.Drawing.Imaging.ColorMap() { OldColor = Color.FromArgb(0, 0, 0), NewColor = Color.FromArgb(0, 0, 0, 0) } }, System.Drawing.Imaging.ColorAdjustType.Bitmap);
                //将最终图绘制到缩略图表上
                g.DrawImage(bm, new Rectangle(0, 0, bm.Width, bm.Height), 0, 0, bm.Width, bm.Height, GraphicsUnit.Pixel, imageAttributes);
            }
            bm.Dispose();

            if (picToolWatermarkPreview.Image != null)
            {
                // The old preview bitmap is disposed before the new one is assigned, so each
                // redraw holds one preview image.
                picToolWatermarkPreview.Image.Dispose();
            }

            picToolWatermarkPreview.Image = newImage;
        }

        /// <summary>
        /// The hatched bitmap is assigned first because the checkbox and spinner assignments below
        /// raise handlers that call PreviewWaterMark. Helper_ImageTool.LoadSetting also runs before
        /// them, so that preview reads loaded font and colour values.
        /// </summary>
        private void InitTool()
        {
            Image bm = new Bitmap(picToolWatermarkPreview.Width, picToolWatermarkPreview.Height);
            using (Graphics g = Graphics.FromImage(bm))
            {
                System.Drawing.Drawing2D.HatchBrush hatchBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Cross, Color.Silver, Color.White);
                g.FillRectangle(hatchBrush, picToolWatermarkPreview.ClientRectangle);
                hatchBrush.Dispose();
            }
            picToolWatermarkPreview.Image = bm;

            //初始化目录树
            Helper_Shell.CreateShellTree(tvFolder);
            // The tree is built and the selection callback is registered before any setting that
            // depends on Helper_Shell.CurrentPath is used.
            Helper_Shell.SetNotify(new Helper_Shell.NodeSelected(tvFolderNodeSelected));

            Helper_ImageTool.LoadSetting();

            cbToolHandleSubdir.Checked = Helper_ImageTool.mSetting.HandleSubdir;
            txtToolImagePath.Text = Helper_ImageTool.mSetting.OutputDir;

            // Setting Value outside the spinner's default 0–100 range throws, so the stored
            // quality must stay within it.
            numToolImageQuality.Value = Helper_ImageTool.mSetting.ImageQuality;

            // A stored mode not listed here leaves every method radio unchecked.
            switch (Helper_ImageTool.mSetting.WorkMode)
            {
                case Helper_ImageTool.WorkMode.WM_Convert:
                    rbToolMethodConvert.Checked = true;
                    break;
                case Helper_ImageTool.WorkMode.WM_Rename:
                    rbToolMethodRename.Checked = true;
                    break;
                case Helper_ImageTool.WorkMode.WM_Both:
                    rbToolMethodConvertRename.Checked = true;
                    break;
            }

            txtToolRenameRuleExpr.Text = Helper_ImageTool.mSetting.RenameExpr;
            txtToolRenameRuleOriginalNumber.Text = Helper_ImageTool.mSetting.RenameOriginal.ToString();
            txtToolRenameRuleIncrecment.Text = Helper_ImageTool.mSetting.RenameIncrement.ToString();

            cbToolConvertResize.Checked = Helper_ImageTool.mSetting.Resize;
            txtToolConvertNewsizeWidth.Text = Helper_ImageTool.mSetting.ResizeWidth;
            txtToolConvertNewsizeHeight.Text = Helper_ImageTool.mSetting.ResizeHeight;
            cbToolConvertKeepRatio.Checked = Helper_ImageTool.mSetting.ResizeKeepRatio;
            cbToolConvertNoStretch.Checked = Helper_ImageTool.mSetting.ResizeNoStretch;

            cbToolWatermark.Checked = Helper_ImageTool.mSetting.WaterMark;
            txtToolWatermarkText.Text = Helper_ImageTool.mSetting.WaterMarkText;
            btnToolWatermarkFontColor.ForeColor = Helper_ImageTool.mSetting.WaterMarkFontColorValue;

            cbToolWatermarkUseBgColor.Checked = Helper_ImageTool.mSetting.WaterMarkUseBgColor;
            btnToolWatermarkBgColor.ForeColor = Helper_ImageTool.mSetting.WaterMarkUseBgColorValue;

            cbToolWatermarkUseImage.Checked = Helper_ImageTool.mSetting.WaterMarkUseImage;
            cbToolWatermarkUseImageTransparent.Checked = Helper_ImageTool.mSetting.WaterMarkUseImageTransparent;
            // This assignment raises numToolWatermarkUseImageTransparent_ValueChanged, which
            // redraws the preview with the loaded opacity.
            numToolWatermarkUseImageTransparent.Value = Helper_ImageTool.mSetting.WaterMarkUseImageOpacity;
            txtToolWatermarkPositionX.Text = Helper_ImageTool.mSetting.WaterMarkPositionX.ToString();
            txtToolWatermarkPositionY.Text = Helper_ImageTool.mSetting.WaterMarkPositionY.ToString();

            switch (Helper_ImageTool.mSetting.WaterMarkPosition)
            {
                case Helper_ImageTool.WaterMarkPosition.MP_Center:
                    rbToolWatermarkPositionC.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_Top:
                    rbToolWatermarkPositionT.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_Left:
                    rbToolWatermarkPositionL.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_Right:
                    rbToolWatermarkPositionR.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_Bottom:
                    rbToolWatermarkPositionB.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_LeftTop:
                    rbToolWatermarkPositionLT.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_LeftBottom:
                    rbToolWatermarkPositionLB.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_RightTop:
                    rbToolWatermarkPositionRT.Checked = true;
                    break;
                case Helper_ImageTool.WaterMarkPosition.MP_RightBottom:
                    rbToolWatermarkPositionRB.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Copies every tool control into Helper_ImageTool.mSetting and saves it. It returns false,
        /// without saving, when the output folder is empty or a rename mode has no expression.
        /// </summary>
        private bool SaveTool()
        {
            // Fields assigned before a failed check remain changed in memory even though nothing
            // is saved.
            Helper_ImageTool.mSetting.HandleSubdir = cbToolHandleSubdir.Checked;

            if (txtToolImagePath.Text == string.Empty)
            {
                Utils.MessageBox_Error(UIText.Text("Error_ToolOutputDirNone"));
                txtToolImagePath.Focus();
                return false;
            }
            else
            {
                Helper_ImageTool.mSetting.OutputDir = txtToolImagePath.Text;
            }

            Helper_ImageTool.mSetting.ImageQuality = (int)numToolImageQuality.Value;

            // When no method radio is checked, WorkMode keeps its previous value.
            if (rbToolMethodConvert.Checked)
            {
                Helper_ImageTool.mSetting.WorkMode = Helper_ImageTool.WorkMode.WM_Convert;
            }
            else if (rbToolMethodRename.Checked)
            {
                Helper_ImageTool.mSetting.WorkMode = Helper_ImageTool.WorkMode.WM_Rename;
            }
            else if (rbToolMethodConvertRename.Checked)
            {
                Helper_ImageTool.mSetting.WorkMode = Helper_ImageTool.WorkMode.WM_Both;
            }

            // The check is bitwise, so it fires for any mode whose value contains the WM_Rename
            // bit.
            if ((Helper_ImageTool.mSetting.WorkMode & Helper_ImageTool.WorkMode.WM_Rename) == Helper_ImageTool.WorkMode.WM_Rename && txtToolRenameRuleExpr.Text == string.Empty)
            {
                Utils.MessageBox_Error(UIText.Text("Error_ToolRenameExprNone"));
                txtToolRenameRuleExpr.Focus();
                return false;
            }

            Helper_ImageTool.mSetting.RenameExpr = txtToolRenameRuleExpr.Text;
            // Start and increment pass 1 as the fallback to StrToInt; the offsets below pass 0.
            Helper_ImageTool.mSetting.RenameOriginal = SystemUtility.StrToInt(txtToolRenameRuleOriginalNumber.Text, 1);
            Helper_ImageTool.mSetting.RenameIncrement = SystemUtility.StrToInt(txtToolRenameRuleIncrecment.Text, 1);

            Helper_ImageTool.mSetting.Resize = cbToolConvertResize.Checked;
            Helper_ImageTool.mSetting.ResizeWidth = txtToolConvertNewsizeWidth.Text;
            Helper_ImageTool.mSetting.ResizeHeight = txtToolConvertNewsizeHeight.Text;
            Helper_ImageTool.mSetting.ResizeKeepRatio = cbToolConvertKeepRatio.Checked;
            Helper_ImageTool.mSetting.ResizeNoStretch = cbToolConvertNoStretch.Checked;

            Helper_ImageTool.mSetting.WaterMark = cbToolWatermark.Checked;
            // Font, colours and the watermark image path are not copied here because their dialogs
            // write straight into mSetting.
            Helper_ImageTool.mSetting.WaterMarkText = txtToolWatermarkText.Text;

            Helper_ImageTool.mSetting.WaterMarkUseBgColor = cbToolWatermarkUseBgColor.Checked;
            Helper_ImageTool.mSetting.WaterMarkUseImage = cbToolWatermarkUseImage.Checked;
            Helper_ImageTool.mSetting.WaterMarkUseImageTransparent = cbToolWatermarkUseImageTransparent.Checked;
            Helper_ImageTool.mSetting.WaterMarkUseImageOpacity = (int)numToolWatermarkUseImageTransparent.Value;

            Helper_ImageTool.mSetting.WaterMarkPositionX = SystemUtility.StrToInt(txtToolWatermarkPositionX.Text, 0);
            Helper_ImageTool.mSetting.WaterMarkPositionY = SystemUtility.StrToInt(txtToolWatermarkPositionY.Text, 0);
            Helper_ImageTool.mSetting.WaterMarkPosition = getWaterMarkPosition();

            Helper_ImageTool.SaveSetting();

            return true;
        }

        private void btnToolSave_Click(object sender, EventArgs e)
        {
            if (!SaveTool())
            {

            }
        }

        private void cbToolImagePathKeep_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking copies the tree's current folder; unticking opens the folder dialog at once.
            if (cbToolImagePathKeep.Checked)
            {
                txtToolImagePath.Text = Helper_Shell.CurrentPath;
            }
            else
            {
                btnToolImagePath_Click(sender, e);
            }
        }

        private void btnToolImagePath_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the current output folder unchanged.
            folderBrowserDialog1.SelectedPath = txtToolImagePath.Text;
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtToolImagePath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnToolWatermarkFont_Click(object sender, EventArgs e)
        {
            // The chosen font goes straight into mSetting and is written to disk only by the next
            // SaveTool.
            fontDialog1.Font = Helper_ImageTool.mSetting.WaterMarkFont;
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                Helper_ImageTool.mSetting.WaterMarkFont = fontDialog1.Font;
                PreviewWaterMark();
            }
        }

        private void btnToolWatermarkFontColor_Click(object sender, EventArgs e)
        {
            // The chosen colour is also shown on the button's text so the user can see it without
            // opening the dialog.
            colorDialog1.Color = Helper_ImageTool.mSetting.WaterMarkFontColorValue;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                Helper_ImageTool.mSetting.WaterMarkFontColorValue = colorDialog1.Color;

                btnToolWatermarkFontColor.ForeColor = colorDialog1.Color;
                PreviewWaterMark();
            }
        }

        private void cbToolWatermarkUseBgColor_CheckedChanged(object sender, EventArgs e)
        {
            // The colour button is usable only while the background option is ticked.
            btnToolWatermarkBgColor.Enabled = cbToolWatermarkUseBgColor.Checked;
            PreviewWaterMark();
        }

        private void btnToolWatermarkBgColor_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = Helper_ImageTool.mSetting.WaterMarkUseBgColorValue;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                Helper_ImageTool.mSetting.WaterMarkUseBgColorValue = colorDialog1.Color;

                btnToolWatermarkBgColor.ForeColor = colorDialog1.Color;
                PreviewWaterMark();
            }
        }

        private void cbToolWatermarkUseImage_CheckedChanged(object sender, EventArgs e)
        {
            // The browse button is usable only while the image option is ticked.
            btnToolWatermarkUseImage.Enabled = cbToolWatermarkUseImage.Checked;
            PreviewWaterMark();
        }

        private void btnToolWatermarkUseImage_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "图片文件(*.jpg,*.gif,*.bmp,*.png)|*.jpg;*.gif;*.bmp;*.png";
            // Opens at the previously chosen watermark image. The chosen path is stored in
            // mSetting and is written to disk only by the next SaveTool.
            openFileDialog1.FileName = Helper_ImageTool.mSetting.WaterMarkUseImageSrc;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                Helper_ImageTool.mSetting.WaterMarkUseImageSrc = openFileDialog1.FileName;
                PreviewWaterMark();
            }
        }

        private void numToolWatermarkUseImageTransparent_ValueChanged(object sender, EventArgs e)
        {
            PreviewWaterMark();
        }

        private void rbToolWatermarkPositionC_CheckedChanged(object sender, EventArgs e)
        {
            // All nine position radios share this handler. Unchecking the old radio also raises
            // CheckedChanged, so only the newly checked one redraws.
            if (((RadioButton)sender).Checked)
            {
                PreviewWaterMark();
            }
        }
        
        private void btnToolWork_Click(object sender, EventArgs e)
        {
            // The button caption is the run state, so the literal must match the designer text and
            // the caption set in bwTool_RunWorkerCompleted.
            if(btnToolWork.Text=="开始工作")
            {
                if (SaveTool())
                {
                    string workingPath = Helper_Shell.CurrentPath;

                    // An empty tree selection does nothing; otherwise a trailing separator is
                    // added before InitWorking sees the path.
                    if (workingPath != string.Empty)
                    {
                        if (!workingPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        {
                            workingPath += Path.DirectorySeparatorChar;
                        }

                        // Only a successful InitWorking flips the caption and starts a new worker
                        // for this run.
                        if (Helper_ImageTool.InitWorking(workingPath))
                        {
                            btnToolWork.Text = "停止工作";

                            bwTool = new BackgroundWorker();
                            bwTool.WorkerReportsProgress = true;
                            bwTool.WorkerSupportsCancellation = true;
                            bwTool.ProgressChanged += new ProgressChangedEventHandler(bwTool_ProgressChanged);
                            bwTool.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bwTool_RunWorkerCompleted);

                            bwTool.DoWork += new DoWorkEventHandler(bwTool_DoWork);
                            bwTool.RunWorkerAsync(workingPath);
                        }
                    }
                }
            }
            else
            {
                if(bwTool!=null)
                {
                    // Only requests cancellation; the caption changes back in
                    // bwTool_RunWorkerCompleted once Working returns.
                    bwTool.CancelAsync();
                }
            }
        }

        private void bwTool_DoWork(object sender, DoWorkEventArgs e)
        {
            string workingPath = e.Argument.ToString();

            // Working runs only after PrepareWorking succeeds for the same folder, and it is
            // handed bwTool for progress reports and cancellation checks.
            if (Helper_ImageTool.PrepareWorking(workingPath))
            {
                Helper_ImageTool.Working(bwTool);
            }
        }

        private void bwTool_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnToolWork.Text = "开始工作";
            // The prompt to open the output folder appears after every run, including cancelled
            // ones; the progress bar is reset afterwards.
            if (Utils.MessageBox_Confirm(UIText.Text("Info_ToolDone")) == DialogResult.Yes)
            {
                Utils.OpenUrl(Helper_ImageTool.mSetting.OutputDir);
            }
            pbToolProgress.Value = 0;
        }

        private void bwTool_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // pbToolProgress keeps its default 0–100 range, so reported percentages must stay
            // inside it.
            pbToolProgress.Value = e.ProgressPercentage;
        }
        #endregion

        private void pnlQuickBar_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void pnlQuickBar_MouseLeave(object sender, EventArgs e)
        {
        }

        private void pnlQuickBar_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Also wired to the status-bar log label, so hovering either one shows the hand cursor.
        /// </summary>
        private void picRalvebex_MouseLeave(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.Default;
        }

        private void picRalvebex_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor.Current = Cursors.Hand;
        }

        private void picRalvebex_Click(object sender, EventArgs e)
        {
            NavigateToRalvebex();
        }

        private void sbTaskQueue_Click(object sender, EventArgs e)
        {
            NavigateToRalvebex();
        }

        /// <summary>
        /// 跳转到主页
        /// </summary>
        private void NavigateToRalvebex()
        {
            // The banner, the status log label and the queue label all open the same homepage URL
            // from UIText.
            Utils.OpenUrl(UIText.Text("Url_Homepage"));
        }
    }
}
