/*
 * Factory contract for combiners: CSS, JavaScript, sprite per ResourceType, and sprite CSS.
 */
using Seldelor.Resources.Definitions;

namespace Seldelor.Resources.Combiners
{
    internal interface ICombinerFactory
    {
        ICombiner CreateCssCombiner();

        ICombiner CreateJavaScriptCombiner();

        ICombiner CreateSpriteCombiner(ResourceType resourceType);

        ICombiner CreateSpriteCssCombiner();
    }
}
