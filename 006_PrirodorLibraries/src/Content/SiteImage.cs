namespace Prirodor.Libraries.Content
{
    using System;
    using Analysis;
    using LinksChecking;
    using API.LinksChecking;

    using IPageImageAPI = global::Prirodor.API.Content.IPageImage;

    public class SiteImage : SiteLinkItem, API.Content.ISiteImage
    {
        public SiteImage() { }

        /// <summary>
        /// The image keeps the address it is given as is. Matches compares against this value
        /// exactly, so it must already be absolute.
        /// </summary>
        public SiteImage(string imageUrl, LinkCheck linkCheck)
        {
            Url = imageUrl;
            LinkCheck = linkCheck;
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive. Addresses that differ only in letter case
        /// or escaping count as different images. An image without an absolute address is known
        /// by its own, the key its record is made with. A null item, or an item with no Link,
        /// throws.
        /// </summary>
        public bool Matches(PageImage item)
        {
            return String.Equals(Url, item.Link.AbsoluteUrl ?? item.Url, StringComparison.Ordinal);
        }
    }

}
