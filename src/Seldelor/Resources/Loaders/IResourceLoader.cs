/*
 * Contract returning raw ResourceData; MinificationHandler uses it for unbuilt debug resources.
 */
namespace Seldelor.Resources.Loaders
{
    internal interface IResourceLoader
    {
        ResourceData LoadData();
    }
}
