/*
 * Plain data holders for a text advertisement and an image advertisement, with public fields and
 * no behaviour.
 */
namespace MeldeBex
{
    /// <summary>
    /// 文字广告
    /// </summary>
    public class mod_adtext_item
    {
        public string Title;
        public string Link;
        public int Color;
    }

    /// <summary>
    /// 图片广告
    /// </summary>
    public class mod_adpic_item
    {
        public string Image;
        public string Link;
        public int Width;
        public int Height;
    }
}
