/*
 * Minification modes; RemoteOnly is zero, so it is the enum's default value.
 */
namespace Seldelor.Config
{
	internal enum MinificationMode
	{
		RemoteOnly = 0,
		On = 1,
		Off = 2
	}
}
