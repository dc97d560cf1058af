/// <summary>
/// 渲染BillBoardType
/// </summary>
public enum RenderBillBoardType
{
    /// <summary>
    /// 正常渲染
    /// </summary>
    Normal,
    /// <summary>
    /// Horizontal渲染
    /// </summary>
    Horizontal,
    /// <summary>
    /// Vertical渲染
    /// </summary>
    Vertical
}
