using System.Collections;
using System.Web;

namespace Seldelor.WebAbstraction
{
    /// <summary>
    /// Provides access to Page information in a testable way. 
    /// </summary>
    internal interface IWebPage
    {
        /// <summary>
        /// Items storage
        /// </summary>
        IDictionary Items         { get; }

        /// <summary>
        /// Incoming <see cref="System.Web.HttpRequest"/> object.
        /// </summary>
        IWebRequest Request       { get; }

        /// <summary>
        /// Current <see cref="System.Web.HttpContext"/> object.
        /// </summary>
        IWebContext Context       { get; }
    }
}
