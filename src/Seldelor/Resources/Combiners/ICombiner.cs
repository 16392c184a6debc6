/*
 * Contract merging a definition's resources into one container at a virtual URL.
 */
using Seldelor.Resources.Definitions;

namespace Seldelor.Resources.Combiners
{
    internal interface ICombiner
    {
        IResourceContainer Combine(IResourceUrl virtualUrl, IResourceDefinition definition);
    }
}
