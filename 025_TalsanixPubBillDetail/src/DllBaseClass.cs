/*
 * Builds the form a host gets through IForm. The array constructor turns its string arguments into
 * a DynamicBillInputBarModel, then creates a FrmInputBarCode titled with the model's FormText and
 * hands it that model.
 */
using System;
using Talsanix.Model;
using Talsanix.Business;
using Talsanix.Util;
using System.Windows.Forms;

namespace Talsanix.PubBillDetail
{
    // 说明：引用Lskj.Util.IForm该接口
   public class DllBaseClass : IForm
    {
        private Form _subForm;
        public DllBaseClass()
        {
        }

        public DllBaseClass(String[] obj)
        {
            FrmInputBarCode fmi = new FrmInputBarCode();
            try
            {
                DynamicBillInputBarModel dBarModel = new DynamicBillInputBarModel(obj);
                var fb= new FrmInputBarCode(dBarModel.FormText);
                this._subForm = fb;
                fb.SysModel = dBarModel;
            }

            catch (Exception ex)
            {
                // If building the model or the form throws, the error is logged and SubForm stays
                // null.
                LogUtil.WriteError("Talsanix.PubBillDetail.dll--参数错误-->" + obj.ToString(), ex);
            }
        }

        public Form SubForm
        {
            get { return _subForm; }
            set { _subForm = value; }
        }
    }
}
