/*
 * Wraps a workflow form for dynamic loading: the string-array constructor builds a
 * DynamicWorkflowModel from its arguments and attaches it to a new FrmWork. That form is exposed
 * through SubForm, which is null when construction fails and the error is logged.
 */
using System;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Model;
using Talsanix.Util;
using Talsanix.Workflow;

namespace Talsanix.PubModule
{
    /// <summary>
    /// Talsanix.Workflow.dll中动态加载type中的类型需先声明类，不能直接使用匿名类。
    /// </summary>
    public sealed class DllBaseClass:IForm
    {
        private Form _subForm;
        /// <summary>
        /// Leaves SubForm null until a caller assigns it.
        /// </summary>
        public DllBaseClass()
        { }
        public DllBaseClass(string[] obj)
        {
            try
            {
                DynamicWorkflowModel _frmWorkFlow = new DynamicWorkflowModel(obj);
                FrmWork _frmFlow = new FrmWork();
                // Set before WorkModel; if that setter throws, the catch clears SubForm again.
                _subForm = _frmFlow;
                _frmFlow.WorkModel = _frmWorkFlow;
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.Workflow.dll--参数错误-->" + obj.ToString(), ex);
                _subForm = null;
            }
        }
        public Form SubForm
        {
            get { return _subForm; }
            set
            {
                _subForm = value;
            }
        }
    }
}
