using System;

namespace Seldelor.Minification
{
	public delegate TResult AFunc<TArg1, TResult>(TArg1 arg1);

	internal interface IFileLoader
	{
		DateTime GetLastWriteTime(string path);
		string MapUrlToPhysicalPath(Uri url);
		EncodedString LoadFrom(string path);
	}
}
