/*
 * File operations a resource factory needs: map a URL, load text with its encoding, and read a
 * timestamp.
 */
using System;

namespace Seldelor.Minification
{
	internal interface IFileLoader
	{
		DateTime GetLastWriteTime(string path);
		string MapUrlToPhysicalPath(Uri url);
		EncodedString LoadFrom(string path);
	}
}
