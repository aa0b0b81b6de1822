/*
 * Records a sample pull for a work order, barcode prefix and run number, and allows each such
 * triple only once. The input checks, the duplicate lookup and the insert run in that order inside
 * one try block. The result is an int code, and any reason is left in msg.
 */
using System;
using Talsanix.Util;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 拉样(确色大张/拉样/机台拉样)：每张工单每种条码前缀的每一次只能做一次
    /// </summary>
    public static class PullSampleImpl
    {
        #region 拉样

        /// <summary>
        /// 记录一次拉样：1 成功，0 已做过或参数错误(msg 为原因)，-1 出错
        /// </summary>
        public static int Pullsample(string gdbillid, string tmQz, int qsCount, decimal qsAmount, int operatorId, string operatorName,
            string bz, string bc, int jtid, ref string msg)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(gdbillid) || string.IsNullOrWhiteSpace(tmQz) || qsCount <= 0)
                {
                    msg = "工单、条码前缀和次数不能为空!";
                    return 0;
                }
                // The lookup matches all three keys. Run 2 of a prefix is accepted after run 1,
                // but repeating run 1 returns 0 with a message.
                if (ImplHelper.ScalarInt("select count(*) from P_PullSampleTab where gdbillid=@bill and TmQz=@qz and qscount=@count",
                    ImplHelper.P("@bill", gdbillid), ImplHelper.P("@qz", tmQz), ImplHelper.P("@count", qsCount)) > 0)
                {
                    msg = string.Format("工单[{0}]第{1}次已经执行过!", gdbillid, qsCount);
                    return 0;
                }
                // A null operator name, bz or bc is stored as an empty string, and CreateDate
                // takes the database server clock.
                ImplHelper.Exec("insert into P_PullSampleTab(gdbillid,TmQz,qscount,amount,operatorid,operatorname,bz,bc,jtid,CreateDate) values(@bill,@qz,@count,@amount,@opid,@opname,@bz,@bc,@jt,getdate())",
                    ImplHelper.P("@bill", gdbillid), ImplHelper.P("@qz", tmQz), ImplHelper.P("@count", qsCount), ImplHelper.P("@amount", qsAmount),
                    ImplHelper.P("@opid", operatorId), ImplHelper.P("@opname", operatorName ?? ""), ImplHelper.P("@bz", bz ?? ""), ImplHelper.P("@bc", bc ?? ""),
                    ImplHelper.P("@jt", jtid));
                msg = "";
                return 1;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogHelper.Instance.WriteError(ex, "拉样出错", LogType.Error);
                return -1;
            }
        }

        #endregion
    }
}
