/*
 * Carries the options of the image tool as public fields, one per setting, with no logic of its
 * own. The Helper_ImageTool enums choose the work, resize and watermark modes.
 */
using System.Drawing;

namespace MeldeBex
{
    /// <summary>
    /// 图片工具的设定
    /// </summary>
    public class mod_tool_setting_item
    {
        public bool HandleSubdir;                   // 同时处理子目录
        public string OutputDir;                    // 图片保存目录
        public int ImageQuality;                    // 图片质量
        public Helper_ImageTool.WorkMode WorkMode;  // 处理模式
        public string RenameExpr;                   // 名称表达式
        public int RenameOriginal;                  // 计数起始值
        public int RenameIncrement;                 // 计数增加量
        public bool Resize;                         // 调整大小
        /// <summary>
        /// ResizeWidth and ResizeHeight keep the text as entered, pixels or percent, while
        /// ResizeWidthValue and ResizeHeightValue hold numbers. Nothing in this class converts
        /// between them.
        /// </summary>
        public string ResizeWidth;                  // 宽(像素或百分比)
        public string ResizeHeight;                 // 高(像素或百分比)
        public int ResizeWidthValue;
        public int ResizeHeightValue;
        public Helper_ImageTool.ResizeMode ResizeMode;
        public bool ResizeKeepRatio;                // 保持图片外观比例
        public bool ResizeNoStretch;                // 不拉伸小的图像
        public bool WaterMark;                      // 给图片加水印
        public string WaterMarkText;
        public Font WaterMarkFont;
        public Color WaterMarkFontColorValue;
        public bool WaterMarkUseBgColor;
        public Color WaterMarkUseBgColorValue;
        public bool WaterMarkUseImage;
        public bool WaterMarkUseImageTransparent;
        public int WaterMarkUseImageOpacity;
        public string WaterMarkUseImageSrc;
        public Helper_ImageTool.WaterMarkPosition WaterMarkPosition;
        public int WaterMarkPositionX;
        public int WaterMarkPositionY;
    }
}
