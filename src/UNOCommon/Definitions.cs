/*
 * Declares the triggers an action can come from and a bit set of policy options.
 */
using System;

namespace UNOCommon
{

	public enum ActionFactor
	{
		Unknown,
		Ac,
		Bluetooth,
		DefaultGateway,
		Ssid,
		Location,
		Timer,
		UsbKey,
		Recover,
		Password,
		IllegalConf,
		RemovedConf,
		LostConnection,
		RenamedConf,
		SdCard,
		QrCode,
		OemPolicyMax,
		RemoteCommand,
		CustomPolicy,
		OffHour,
		RemoteLock,
		RemoteWipe,
		Biometrics,
		RemoteUnlock,
		InternalInconsistency,
		Timeout,
		UnauthrizedWifiConnection
	}

	/// <summary>
	/// Members are powers of two, so 3 means BiosPassword with PowerOffTimer.
	/// </summary>
	[Flags]
	public enum PanaPolicyFlags : int
	{
		BiosPassword = 1,
		PowerOffTimer = 2,
		WirelessSwitch = 4,
	}

}
