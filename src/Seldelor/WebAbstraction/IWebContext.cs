using System;
using System.Web;

namespace Seldelor.WebAbstraction
{
    /// <summary>
    /// Provides access to webpage information in a testable way. 
    /// </summary>
    internal interface IWebContext
    {
        /// <summary>
        /// Item cache of WebApp.
        /// </summary>
        IWebCache Cache         { get; }

        /// <summary>
        /// Gets an incoming HTTP request.
        /// </summary>
        IWebRequest Request     { get; }

        /// <summary>
        /// Gets the HTTP response.
        /// </summary>
        IWebResponse Response   { get; }

        /// <summary>
        /// Gets/Sets a value in the backing per-request datastore of a resource context.
        /// </summary>
        /// <param name="key">Identifier key of the stored item.</param>
        /// <returns>Stored item.</returns>
        Object this[string key] { get; set; }
    }
}
