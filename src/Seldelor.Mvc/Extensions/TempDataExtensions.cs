namespace Seldelor.Mvc.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Seldelor.Localization;
    using Seldelor.Resources.Definitions;

    #region Using Directives

    using System.Web;
    using System.Web.Mvc;

    #endregion

    /// <summary>
    /// Provides extension methods for keeping resource definitions in the view's TempData.
    /// </summary>
    internal static class TempDataExtensions
    {
        /// <summary> The resource definitions key that identifies the TempData item. </summary>
        private static readonly string ResourceDefinitionsKey = String.Concat(typeof(TempDataExtensions).AssemblyQualifiedName, "(ResourceDefinitions)");

        /// <summary> The synchronization lock object. </summary>
        private static readonly object SyncLock = new object();

        /// <summary>Stores the definition as a temporary value.</summary>
        /// <param name="htmlHelper">A reference that encapsulates the current view context.</param>
        /// <param name="definition">
        /// An instance of resource definition that uniquely identifies a resource definition within
        /// the Seldelor framework.</param>
        /// <exception cref="SeldelorException">
        /// A duplicate reference name was attempted.</exception>
        internal static void StoreDefinition(this HtmlHelper htmlHelper, IResourceDefinition definition)
        {
            Verify.NotNull(htmlHelper, "htmlHelper");
            Verify.NotNull(definition, "definition");

            var tempData = htmlHelper.ViewContext.TempData;
            Dictionary<string, IResourceDefinition> resourceDefinitionsDictionary = null;

            // One static lock serves every request and both methods, so the check-then-add on the
            // dictionary cannot interleave with another store or retrieve.
            lock (SyncLock)
            {
                if (tempData.ContainsKey(TempDataExtensions.ResourceDefinitionsKey))
                {
                    // The "as" cast yields null when something else sits under the key, so the
                    // next step replaces it with a fresh dictionary instead of throwing.
                    resourceDefinitionsDictionary = tempData[TempDataExtensions.ResourceDefinitionsKey] as
                        Dictionary<string, IResourceDefinition>;
                }

                if (resourceDefinitionsDictionary == null)
                {
                    // The new dictionary is put into TempData before the add below, so the entry
                    // made on this call is already reachable by the key.
                    tempData[TempDataExtensions.ResourceDefinitionsKey] = resourceDefinitionsDictionary =
                        new Dictionary<string, IResourceDefinition>();
                }

                // Reference names must be unique per TempData; a second store under the same name
                // throws rather than overwriting the first definition.
                if (resourceDefinitionsDictionary.ContainsKey(definition.ReferenceName))
                {
                    throw new SeldelorException(
                        String.Format(ExceptionMessages.DuplicateDefinitionReferenceName, definition.ReferenceName));
                }

                resourceDefinitionsDictionary.Add(definition.ReferenceName, definition);
            }
        }

        /// <summary>Retrieves the resource definition stored as a part of TempData.</summary>
        /// <param name="htmlHelper">A reference that encapsulates the current view context.</param>
        /// <param name="referenceName">The reference name corresponding to the definition item.</param>
        /// <returns>An instance of the resource definition, if found; throws an exception otherwise.</returns>
        internal static IResourceDefinition RetrieveDefinition(this HtmlHelper htmlHelper, string referenceName)
        {
            Verify.NotNull(htmlHelper, "htmlHelper");
            Verify.NotNull(referenceName, "referenceName");

            var tempData = htmlHelper.ViewContext.TempData;
            Dictionary<string, IResourceDefinition> resourceDefinitionsDictionary = null;

            lock (SyncLock)
            {
                if (tempData.ContainsKey(TempDataExtensions.ResourceDefinitionsKey))
                {
                    resourceDefinitionsDictionary = tempData[TempDataExtensions.ResourceDefinitionsKey] as
                        Dictionary<string, IResourceDefinition>;
                }

                // A missing key, a value of another type and an unknown name all end in the same
                // exception, so callers never receive null.
                if (resourceDefinitionsDictionary == null || !resourceDefinitionsDictionary.ContainsKey(referenceName))
                {
                    throw new SeldelorException(
                        String.Format(ExceptionMessages.UnknownDefinitionReferenceName, referenceName));
                }

                // Reading TempData through the indexer marks the entry for removal at the end of
                // the request unless it is kept.
                return resourceDefinitionsDictionary[referenceName];
            }
        }
    }
}
