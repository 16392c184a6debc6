namespace Seldelor.Mvc
{
	using System.Linq;
	using Seldelor.Extensions;
	using System.Collections.Generic;
	using Seldelor.Mvc.Html;

	internal static class ResourceNamingUtility
	{
		public static string GetDefaultName(string resource)
		{
			Verify.NotNull(resource, "resource");
			return string.Concat("Resource", resource.GetHexHashCode());
		}

		public static string GetDefaultName(string[] resources)
		{
			Verify.NotNull(resources, "resources");
			// Entries are joined with ";" before hashing, so order matters: ["a","b"] and
			// ["b","a"] give different names.
			return string.Concat("Unnamed", string.Join(";", resources).GetHexHashCode());
		}

		public static string GetDefaultName(IEnumerable<string> resources)
		{
			Verify.NotNull(resources, "resources");
			return GetDefaultName(resources.ToArray());
		}

		public static string GetDefaultName(IEnumerable<Resource> resources)
		{
			Verify.NotNull(resources, "resources");
			// Hashes each Resource as "name: 'url'", so the same URL under a different name yields
			// a different group name. A null entry hashes as an empty one.
			return GetDefaultName(resources.Select(resource => resource == null ? string.Empty : resource.ToString()));
		}
	}
}
