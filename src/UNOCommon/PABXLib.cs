/*
 * Holds shared enumerations: Win32 file-open constants in CreateFile's numbering, and the agent's
 * action, policy, SKU, proxy, lock, status, notification and PlaySound codes. Flags types combine
 * with bitwise OR, while the others hold one value; members without an explicit number take their
 * position.
 */
using System;

namespace UNOCommon
{
    #region windows api用

    /// <summary>
    /// Values are the Win32 GENERIC_READ, GENERIC_WRITE and GENERIC_EXECUTE bits, so GenericRead |
    /// GenericWrite is 0xC0000000.
    /// </summary>
    [Flags]
    public enum DesiredAccess : uint
    {
        GenericRead = 0x80000000,
        GenericWrite = 0x40000000,
        GenericExecute = 0x20000000,
    }

    [Flags]
    public enum ShareMode : uint
    {
        FileShareRead = 0x00000001,
        FileShareWrite = 0x00000002,
        FileShareDelete = 0x00000004,
    }

    /// <summary>
    /// Not a bit set: one of these values 1 to 5 is chosen, as in the Win32 CreateFile
    /// dispositions.
    /// </summary>
    public enum CreationDisposition : uint
    {
        CreateNew = 1,
        CreateAlways = 2,
        OpenExisting = 3,
        OpenAlways = 4,
        TruncateExisting = 5,
    }

    [Flags]
    public enum FlagsAndAttributes : uint
    {
        FileAttributeArchive = 0x00000020,
        FileAttributeEncrypted = 0x00004000,
        FileAttributeHidden = 0x00000002,
        FileAttributeNormal = 0x00000080,
        FileAttributeNotContentIndexed = 0x00002000,
        FileAttributeOffline = 0x00001000,
        FileAttributeReadonly = 0x00000001,
        FileAttributeSystem = 0x00000004,
        FileAttributeTemporary = 0x00000100,
    }

    #endregion

    #region 全体の定義

    /// <summary>
    /// Numbers come from position, Unknown 0 through Other 11, so adding a member anywhere but the
    /// end changes later values.
    /// </summary>
    public enum UnoActionsType
    {
        Unknown,    // 未知
        WindowsLock,// Windowsロック 廃止
        Lock,       // ロック
        Unlock,     // 解除
        Shutdown,   // シャットダウン
        Erase,      // 消去
        Reboot,     // 再起動
        LaunchApp,  // アプリ起動
        Alarm,      // アラーム
        RemoveWifiProfile,  // UNO-Wifiの設定削除
        None,   // なにもしない
        Other,
    }

    // 各プロバイダで使用可能なフラグを２の乗数で定める
    [Flags]
    public enum PolicyFlags
    {
        /// <summary>
        /// Each member is a distinct power of two, so Ssid | Gateway is 18 and the next free flag
        /// is 2048.
        /// </summary>
        AcAdapter = 1,  // AC電源関連の禁止処理
        Ssid = 2,  // 接続SSIDに関する禁止処理
        Bluetooth = 4,  // Bluetooth関連の禁止処理
        Connection = 8,  // 通信要因の禁止処理
        Gateway = 16,  // ゲートウェイの変化に伴う禁止処理
        Location = 32, // Wi-Fiマクロによる禁止処理
        Timer = 64,
        Password = 128, // パスワード関連処理
        UsbStorage = 256,   // USBストレージ関連処理
        Beacon = 512,   // Beacon
        WifiProfile = 1024, // Wi-FiプロファイルのAll Clear
    }

    public enum HidLockstate
    {
        Unlocked = 0,
        Locked = 1,
        Unknown = 2
    }

    #endregion

    /// <summary>
    /// SKU定義
    /// </summary>
    public enum SkuType
    {
        Uno = 0,
        Panasonic = 1,
        Fujitsu = 2,
        MyNumber = 3,   // マイナンバー
        Education = 4,
        Allied = 5,
        UnoTouch = 6,
        /// <summary>
        /// SKU numbers jump from 6 to 96, so they are not contiguous.
        /// </summary>
        Arteria = 96,   // 検証用
        Chieru = 97,    // 検証用
        Empathy = 98,
        Trial = 99,
    }

    public enum ProxyType
    {
        NoProxy = 0,
        Fixed,
        UseOsSetting
    }
    public enum BiosLockType
    {
        None = 0,
        Fujitsu = 1,
        Panasonic = 2,
    }

    public enum HidLockType
    {
        None = 0,
        TdTools = 1,
        ObTools = 2,
    }

    public enum AgentStatus
    {
        Normal = 0,
        Expired,
        Removed,
        RemoteLock,
        RemoteWipe,
    }

    public enum WifiChecktype
    {
        RegisteredOnly = 0,
        Any = 1,
    }

    [Flags]
    public enum NotificationFlags
    {
        Mail = 1,
        Sms = 2,
        MailDirect = 4,
        SmsDirect = 8
    }

    [Flags]
    public enum PlaySoundFlags
    {
        /// <summary>
        /// SndSync is zero, so it sets no bit and HasFlag(SndSync) is true for any value.
        /// </summary>
        SndSync = 0x0000,
        SndAsync = 0x0001,
        SndNodefault = 0x0002,
        SndMemory = 0x0004,
        SndLoop = 0x0008,
        SndNostop = 0x0010,
        SndNowait = 0x00002000,
        SndFilename = 0x00020000,
        /// <summary>
        /// SndResource also carries SndMemory's 0x0004 bit, so HasFlag(SndMemory) is true for it
        /// too.
        /// </summary>
        SndResource = 0x00040004,
        SndPurge = 0x0040,
        SndApplication = 0x0080
    }
}
