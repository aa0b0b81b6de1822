namespace Talsanix.Main.Control
{
    /// <summary>
    /// 菜单按钮状态
    /// </summary>
    public enum MenuButtonState
    {
        defaultState = 0,
        selectState = 1
    }

    /// <summary>
    /// 左侧菜单分组的触发方式（系统参数 MemuEventType）
    /// </summary>
    public enum MenuEventType
    {
        MouseClickEvent = 0,
        MouseHoverEvent = 1
    }
}
