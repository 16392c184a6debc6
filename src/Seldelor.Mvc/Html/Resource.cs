/*
 * Pairs a name with a resource URL that never change after construction. Both must be non-blank.
 */
namespace Seldelor.Mvc.Html
{
    public class Resource
    {
        public string Name { get; private set; }
        public string ResourceUrl { get; private set; }

        /// <summary>
        /// Without a name, it becomes "Resource" followed by the hex hash of the URL, the same
        /// naming given to plain string URLs.
        /// </summary>
        public Resource(string resourceUrl) : this(ResourceNamingUtility.GetDefaultName(resourceUrl), resourceUrl) { }
        public Resource(string name, string resourceUrl)
        {
            Verify.NotWhiteSpace(name, "name");
            Verify.NotWhiteSpace(resourceUrl, "resourceUrl");

            Name = name;
            ResourceUrl = resourceUrl;
        }

        public override string ToString()
        {
            return string.Format("{0}: '{1}'", Name, ResourceUrl);
        }
    }
}
