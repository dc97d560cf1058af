/// <summary>
/// 时辰
/// </summary>
public enum ShiChen
{
    /// <summary>
    /// 子[23:00-01:00)
    /// </summary>
    Zi,
    /// <summary>
    /// 丑[01:00-03:00)
    /// </summary>
    Chou,
    /// <summary>
    /// 寅[03:00-05:00)
    /// </summary>
    Yin,
    /// <summary>
    /// 卯[05:00-07:00)
    /// </summary>
    Mou,
    /// <summary>
    /// 辰[07:00-09:00)
    /// </summary>
    Chen,
    /// <summary>
    /// 巳[09:00-11:00)
    /// </summary>
    Si,
    /// <summary>
    /// 午[11:00-13:00)
    /// </summary>
    Wu,
    /// <summary>
    /// 未[13:00-15:00)
    /// </summary>
    Wei,
    /// <summary>
    /// 申[15:00-17:00)
    /// </summary>
    Shen,
    /// <summary>
    /// 酉[17:00-19:00)
    /// </summary>
    You,
    /// <summary>
    /// 戌[19:00-21:00)
    /// </summary>
    Xv,
    /// <summary>
    /// 亥[21:00-23:00)
    /// </summary>
    Hai
}
