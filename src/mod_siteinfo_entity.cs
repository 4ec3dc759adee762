/*
 * Two public fields for a site's main URL and title; not a BaseEntity.
 */
namespace MeldeBex
{
    public class mod_siteinfo_item
    {
        public string MainUrl;
        public string Title;
    }
}
