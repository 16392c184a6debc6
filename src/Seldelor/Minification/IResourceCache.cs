/*
 * Resource lookup by URL, either cached or freshly loaded.
 */
using System;

namespace Seldelor.Minification
{
	internal interface IResourceCache
	{
		IResource GetCachedResource(Uri url);
		IResource GetPhysicalResource(Uri url);
	}
}
