/*
 * A loaded resource: its paths, encoding, encoded bytes and size, plus a check for whether the
 * file on disk has changed.
 */
using System;
using System.Text;

namespace Seldelor.Minification
{
	internal interface IResource
	{
		DateTime LastWriteTime { get; }
		string PhysicalPath { get; }
		string VirtualPath { get; }
		Encoding Encoding { get; }
		int Size { get; }
		byte[] Bytes { get; }

		bool ContentHasChanged();
	}
}
