/*
 * Carries the menu model, so a handler can change its parameter list before the menu runs.
 */
using System;

namespace Talsanix.Control.Model
{
    /// <summary>
    /// 右键菜单执行前参数：调用方可改写菜单的参数列表
    /// </summary>
    public class ApplyArgs : EventArgs
    {
        public GridRightMenuModel MemuModel { get; set; }
    }
}
