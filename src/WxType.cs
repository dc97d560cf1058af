/// <summary>
/// 五行
/// </summary>
public enum WxType
{
    /// <summary>
    /// 金
    /// </summary>
    Jin,
    /// <summary>
    /// 木
    /// </summary>
    Mu,
    /// <summary>
    /// 水
    /// </summary>
    Shui,
    /// <summary>
    /// 火
    /// </summary>
    Huo,
    /// <summary>
    /// 土
    /// </summary>
    Tu
}
