/*
 * Explicit numbers keep each channel's integer value fixed when members are added or reordered;
 * None is 0, the value an unset GameChannel field holds.
 */
namespace ETModel
{
    /// <summary>The SDK channels an account comes from.</summary>
    public enum GameChannel
    {
        None = 0,
        App = 1,
        QQ = 2,
        H37 = 3,
        Hive = 4,
        Qian = 5,
        QianAndroid = 6,
        QianQuick = 7,
        RenmeDor = 8,
        RenmeDorJapan = 9,
        PriteTo = 10,
        WelsaRix = 11,
        YS = 12,
        YouMeng = 13,
    }
}
