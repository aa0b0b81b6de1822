/*
 * Builds the main chart form from string arguments and exposes it as SubForm; if setup fails
 * anywhere, SubForm ends up null.
 */
#region

using System;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Util;
using Talsanix.Model;

#endregion

namespace Talsanix.PubModuleChart
{
    public sealed class DllBaseClass : IForm
    {
        public DllBaseClass()
        {
        }

        public DllBaseClass(string[] obj)
        {
            try
            {
                var model = new DynamicModuleModel(obj);
                int tableType = BaseImpl.GetBaseType(model.ModuleCode);
                // Defaults to Base; only a table type of 1 switches to MemBase, so 2 or any other
                // value keeps Base.
                var gridEnumObj = GridEnum.Base;
                if (tableType == 1) //基础表
                    gridEnumObj = GridEnum.MemBase;
                if (tableType == 2) //单据表
                    gridEnumObj = GridEnum.Base;
                var frmMain = new FrmMain();
                SubForm = frmMain;
                frmMain.Model = model;
                frmMain.Model.GridEnumObj = gridEnumObj;
                 
            }
            catch (Exception e)
            {
                // Arguments are logged joined by commas, e.g. {"a","b"} gives "a,b"; a null array
                // logs an empty string.
                LogUtil.WriteError("Talsanix.PubModule.dll--参数错误-->" + (obj == null ? string.Empty : string.Join(",", obj)), e);
                SubForm = null;
            }
        }


        public Form SubForm { get; set; }
    }
}
