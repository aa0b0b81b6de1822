using System;

namespace Talsanix.Control.Model
{
    /// <summary>
    /// 查询前事件参数：Continue 为 false 时不再按查询栏条件刷新表格
    /// </summary>
    public class SearchArgs : EventArgs
    {
        public bool Continue { get; set; }

        public SearchArgs()
        {
            Continue = true;
        }
    }
}
