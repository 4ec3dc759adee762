/*
 * Runs one download job on a BackgroundWorker: either all photos of a category, fetched through
 * Helper_Yupoo, or a given list of photos. When UseThunder is set, the whole list is first queued
 * with the external agent; otherwise each photo is downloaded with WebClient. Each photo that does
 * not fail is then recorded through BaseDAL and reported as progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;

namespace MeldeBex
{
    /// <summary>
    /// 下载任务：下载一个分类的全部图片，或者选中的图片
    /// </summary>
    public class mod_task_item
    {
        #region private Members

        private mod_album_item _album;
        private mod_category_item _category;
        private List<mod_photo_item> _photos;
        private bool _useThunder;

        #endregion

        #region Attributes  ////////////////////////////////////////////////////////////

        /// <summary>
        /// 交给迅雷下载
        /// </summary>
        public bool UseThunder
        {
            get { return this._useThunder; }
            set { this._useThunder = value; }
        }

        #endregion

        #region Functions ///////////////////////////////////////////////////////

        /// <summary>
        /// 下载分类的全部图片
        /// </summary>
        public mod_task_item(mod_album_item album, mod_category_item category)
        {
            _album = album;
            _category = category;
        }

        /// <summary>
        /// 下载选中的图片(p_filename为完整路径)
        /// </summary>
        public mod_task_item(List<mod_photo_item> photos)
        {
            _photos = photos;
        }

        public void Run(BackgroundWorker bw)
        {
            List<mod_photo_item> photos = _photos;
            if (photos == null)
            {
                photos = new Helper_Yupoo(_album, _category, bw).getPhoto(1, 0);
                foreach (mod_photo_item info in photos)
                {
                    // Category photos come back with a path relative to MainForm.mImageDir, so the
                    // prefix is added here. The list constructor expects full paths already.
                    info.p_filename = MainForm.mImageDir + info.p_filename;
                }
            }

            if (UseThunder)
            {
                Helper_Thunder.AddTasks(photos);
            }
            using (WebClient wc = new WebClient())
            {
                for (int i = 0; i < photos.Count; i++)
                {
                    mod_photo_item info = photos[i];
                    string state = string.Format(UseThunder ? "已交给迅雷 {0}/{1}：{2}" : "已下载 {0}/{1}：{2}", i + 1, photos.Count, info.p_title);
                    if (!UseThunder)
                    {
                        try
                        {
                            Utils.ForceDirectories(Path.GetDirectoryName(info.p_filename));
                            wc.DownloadFile(info.p_photo, info.p_filename);
                        }
                        catch (Exception ex)
                        {
                            // A failed download is reported with its URL and message, then
                            // skipped. It is not written to the database, and the job moves on to
                            // the next photo.
                            bw.ReportProgress((i + 1) * 100 / photos.Count, string.Format("下载失败 {0}：{1}", info.p_photo, ex.Message));
                            continue;
                        }
                    }
                    BaseDAL<mod_photo_item>.addOne(info);
                    // Progress is the share of photos handled so far, rounded down by integer
                    // division: for 3 photos the steps are 33, 66 and 100.
                    bw.ReportProgress((i + 1) * 100 / photos.Count, state);
                }
            }
        }

        #endregion
    }
}
