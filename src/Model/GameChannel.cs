namespace ETModel
{
    /// <summary>
    /// The SDK channels an account comes from. The LD/PriteTo channel is one value under the four
    /// names its callers use (US, Channel_US, PriteTo, MyCard).
    /// </summary>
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
        US = 10,
        Channel_US = US,
        PriteTo = US,
        MyCard = US,
        WelsaRix = 11,
        YS = 12,
        YouMeng = 13,
    }
}
