/*
 * Holds the interface strings in one static dictionary and looks them up by key. Text returns the
 * key itself when it is not present, so a missing entry shows on screen as its key name instead of
 * throwing. Several values are composite format strings with a {0} placeholder that callers fill
 * with string.Format, such as an album or category title or a page number.
 */
using System.Collections.Generic;

namespace MeldeBex
{
    /// <summary>
    /// 界面文字
    /// </summary>
    public class UIText
    {
        #region 成员变量
        /// <summary>
        /// Keys are grouped by prefix: Caption for labels and progress text, Error and Info for
        /// message text, and Url for web addresses.
        /// </summary>
        private static readonly Dictionary<string, string> mTexts = new Dictionary<string, string>
        {
            { "Caption_Form", "星河相册下载" },
            { "Caption_QuickUrl", "请输入又拍相册地址，如 http://v.yupoo.com/photos/用户名/" },
            { "Caption_Status", "就绪" },
            { "Caption_BeginCategory", "开始更新相册[{0}]的分类……" },
            { "Caption_EndCategory", "相册[{0}]的分类更新完毕" },
            { "Caption_PageCategory", "正在读取第{0}页分类……" },
            { "Caption_PagePhoto", "正在读取第{0}页图片……" },
            { "Caption_BeginPhoto", "开始读取分类[{0}]的图片……" },
            { "Caption_UpdateLocalCategory", "正在更新本地分类……" },
            { "Caption_LoadCategoryCover", "正在加载分类封面……" },
            { "Error_AlbumCategoryFailed", "读取相册分类失败！" },
            { "Error_AlbumNotSupport", "不支持该相册地址！" },
            { "Error_AlbumPhotoFailed", "读取分类图片失败！" },
            { "Error_AlbumUrlExists", "该相册已经添加过了！" },
            { "Error_AlbumUrlNeed", "请输入相册地址！" },
            { "Error_DirNone", "目录不存在，请先下载图片！" },
            { "Error_LV_CategoryNone", "请先勾选要下载的分类！" },
            { "Error_LV_PhotoNone", "请先选择要下载的图片！" },
            { "Error_ThunderNone", "没有安装迅雷，无法使用迅雷下载！" },
            { "Error_ToolOutputDirNone", "请设置图片保存目录！" },
            { "Error_ToolRenameExprNone", "请输入名称表达式！" },
            { "Info_AlbumAddSucc", "相册[{0}]添加成功！" },
            { "Info_AlbumCategoryCancel", "已取消读取相册分类" },
            { "Info_AlbumCategoryUpdateDone", "分类更新完毕，是否现在浏览相册分类？" },
            { "Info_AlbumDelete", "确定要删除该相册吗？" },
            { "Info_AlbumDeletePhoto", "是否同时删除已下载的图片？" },
            { "Info_AlbumNoTitle", "没有读取到相册标题，是否继续添加？" },
            { "Info_CategoryDelete", "确定要删除选中的分类吗？" },
            { "Info_CategoryDeletePhoto", "是否同时删除已下载的图片？" },
            { "Info_CategoryDownloadCancel", "已取消下载分类图片" },
            { "Info_CategoryDownloadSucc", "分类图片下载完毕！" },
            { "Info_CategoryReload", "该分类的下载目录已经存在，是否清空后重新下载？" },
            { "Info_Exit", "确定要退出星河相册下载吗？" },
            { "Info_ToolDone", "图片处理完毕，是否打开图片保存目录？" },
            { "Url_Homepage", "http://www.nav.example/" },
            { "Url_Upgrade", "http://www.nav.example/download/version.txt" },
        };
        #endregion

        public static string Text(string key)
        {
            string txt;
            // For example, Text("Caption_PagePhoto") gives a format whose {0} is the page number,
            // while an unknown key such as "Foo" comes back as "Foo".
            return mTexts.TryGetValue(key, out txt) ? txt : key;
        }
    }
}
