/*
 * Contract producing an IResourceContainer; MinificationHandler calls Build on cache misses.
 */
namespace Seldelor.Resources.Builders
{
    internal interface IResourceBuilder
    {
        IResourceContainer Build();
    }
}
