/// <summary>
/// 对话
/// </summary>
public struct Dialogue
{
    /// <summary>
    /// NPC组
    /// </summary>
    public string group;
    /// <summary>
    /// 人物
    /// </summary>
    public string person;
    /// <summary>
    /// 对话内容
    /// </summary>
    public string text;
}
