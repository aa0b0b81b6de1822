/*
 * Builds the module's window from the host's argument array. A FrmMain is created and given a
 * DynamicBaseInfoModel parsed from the same arguments, and only then is it exposed through
 * SubForm. If either step throws, the error is logged with the arguments joined by commas and
 * SubForm stays null, as it does after the parameterless constructor.
 */
using System;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.BaseInfo
{
    /// <summary>
    /// 模块启动类：宿主通过 FormHelper.LoadDllForm 按参数创建，SubForm 为模块窗体
    /// </summary>
    public sealed class DllBaseClass : IForm
    {
        public DllBaseClass()
        {
        }

        /// <summary>
        /// obj为父窗口传过来的参数
        /// </summary>
        public DllBaseClass(string[] obj)
        {
            try
            {
                FrmMain frm = new FrmMain();
                frm.SysModel = new DynamicBaseInfoModel(obj);
                this.SubForm = frm;
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.BaseInfo.dll--参数错误-->" + (obj == null ? "" : string.Join(",", obj)), ex);
            }
        }

        #region IForm 成员
        /// <summary>
        /// 返回子窗体的引用
        /// </summary>
        public Form SubForm { get; set; }
        #endregion
    }
}
