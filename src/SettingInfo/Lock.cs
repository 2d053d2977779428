/*
 * Lists lock and response kinds that a setting can name, ending with None.
 */
using System.Threading;

namespace SettingInfo
{
	internal enum Lock
	{
		WindowsLock,
		HidLock,
		BiosLock,
		LaunchApp,
		Alarm,
		Shutdown,
		Reboot,
		ShowLockScreen,
		None,
	}

}
