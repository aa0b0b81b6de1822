/*
 * Holds the cancel flag and condition text for a finished-items search. The parameterless
 * constructor leaves both null, and the other one stores them as given.
 */
using System;

namespace Talsanix.Control.Model
{
    /// <summary>
    /// 审批面板“已处理”查询参数
    /// </summary>
    public class BtnSearchGridFinishArgs : EventArgs
    {
        /// <summary>是否包含已撤销("1"/"0")</summary>
        public string CancelFlag { get; set; }
        /// <summary>查询条件文本</summary>
        public string Cond { get; set; }

        public BtnSearchGridFinishArgs() { }

        public BtnSearchGridFinishArgs(string cancelFlag, string cond)
        {
            CancelFlag = cancelFlag;
            Cond = cond;
        }
    }
}
