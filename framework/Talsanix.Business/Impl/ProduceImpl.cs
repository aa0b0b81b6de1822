/*
 * Handles production cards in P_ProduceCardTab: scanning a card checks that it belongs to the same
 * work order as the current card, and start, pause and submit move the card's State only along
 * allowed transitions. Every successful scan or operation also writes a row to P_ProduceRecordTab
 * through AddRecord. The card methods report results through a 1/0 return value plus ref msg and
 * pageIndex, and turn exceptions into msg. DragRefresh writes a dragged value into the table and
 * field configured in P_SystemDllTab.
 */
using System;
using System.Data;
using Talsanix.Util;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 生产过程：页签排序、卡片扫描与开工/暂停/提交、拖拽分派
    /// 卡片状态 0 未开工，1 生产中，2 暂停，3 已提交
    /// </summary>
    public static class ProduceImpl
    {
        #region 页签

        /// <summary>
        /// 明细页的排序条件(MobileOrderStr)
        /// </summary>
        public static DataRow GetTabPageOrderCond(string moduleCode)
        {
            // Returns the module's config row from P_SystemDllTab, including the MobileOrderStr
            // sort condition.
            return ImplHelper.Row("select MenuCode,MobileOrderStr from P_SystemDllTab where MenuCode=@code", ImplHelper.P("@code", moduleCode ?? ""));
        }

        #endregion

        #region 卡片

        /// <summary>
        /// 扫描卡片：卡片须与当前记录(keyValue 为当前卡片号)属于同一工单；1 通过(pageIndex 为要刷新的页序号)，0 不通过(msg)
        /// </summary>
        public static int ScanningCheckCard(string moduleCode, string cardNo, string keyValue, object userId, object userName, int flag, ref string msg, ref string pageIndex)
        {
            try
            {
                // The scanned number is trimmed before the lookup, but keyValue and the cardNo
                // written to the record are used exactly as passed.
                DataRow card = ImplHelper.Row("select CardNo,KeyValue,State from P_ProduceCardTab where CardNo=@card", ImplHelper.P("@card", (cardNo ?? "").Trim()));
                if (card == null)
                {
                    msg = "卡片[" + cardNo + "]不存在!";
                    return 0;
                }
                // Both cards must carry the same KeyValue (work order), compared without regard to
                // case.
                if (!string.Equals(Convert.ToString(card["KeyValue"]), ImplHelper.ScalarString("select KeyValue from P_ProduceCardTab where CardNo=@key", ImplHelper.P("@key", keyValue ?? "")), StringComparison.OrdinalIgnoreCase))
                {
                    msg = "卡片[" + cardNo + "]不属于当前工单!";
                    return 0;
                }
                // A scan is recorded with OperType 0; the card's State is not changed.
                AddRecord(moduleCode, keyValue, cardNo, 0, userId, userName);
                msg = "扫描成功";
                // "0" is returned as the page index to refresh on success.
                pageIndex = "0";
                return 1;
            }
            catch (Exception ex)
            {
                // The exception text goes back to the caller through msg as well as to the log.
                msg = ex.Message;
                LogHelper.Instance.WriteError(ex, "扫描卡片出错", LogType.Error);
                return 0;
            }
        }

        /// <summary>
        /// 开工(1)、暂停(2)、提交(3)：keyValue 为当前卡片号，按卡片当前状态检查后改状态；1 成功，0 不允许(msg)
        /// </summary>
        public static int OperationCheckCard(string moduleCode, string keyValue, int operType, object userId, object userName, int flag, ref string msg, ref string pageIndex)
        {
            try
            {
                DataRow card = ImplHelper.Row("select CardNo,State from P_ProduceCardTab where CardNo=@key", ImplHelper.P("@key", keyValue ?? ""));
                if (card == null)
                {
                    msg = "卡片[" + keyValue + "]不存在!";
                    return 0;
                }
                int state = ImplHelper.ToInt(card["State"], 0);
                // Start is allowed from not-started (0) or paused (2); pause and submit only from
                // in-production (1). For example, a submitted card (3) cannot be started again.
                bool allowed = (operType == 1 && (state == 0 || state == 2)) || (operType == 2 && state == 1) || (operType == 3 && state == 1);
                if (!allowed)
                {
                    string[] names = { "未开工", "生产中", "暂停", "已提交" };
                    // A state outside 0–3 is shown as its number instead of a name.
                    msg = "当前状态为[" + (state >= 0 && state < names.Length ? names[state] : state.ToString()) + "]，不能执行该操作!";
                    return 0;
                }
                // The new State is the operType itself, so operations 1, 2 and 3 leave the card in
                // states 1, 2 and 3.
                ImplHelper.Exec("update P_ProduceCardTab set State=@state,OperUser=@user,OperDate=getdate() where CardNo=@key",
                    ImplHelper.P("@state", operType), ImplHelper.P("@user", Convert.ToString(userName)), ImplHelper.P("@key", keyValue));
                AddRecord(moduleCode, keyValue, Convert.ToString(card["CardNo"]), operType, userId, userName);
                msg = operType == 1 ? "开工成功" : operType == 2 ? "暂停成功" : "提交成功";
                pageIndex = "0";
                return 1;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogHelper.Instance.WriteError(ex, "卡片操作出错", LogType.Error);
                return 0;
            }
        }

        /// <summary>
        /// Appends one history row per scan or operation, with the database time as OperDate.
        /// </summary>
        private static void AddRecord(string moduleCode, string keyValue, string cardNo, int operType, object userId, object userName)
        {
            ImplHelper.Exec("insert into P_ProduceRecordTab(MenuCode,KeyValue,CardNo,OperType,OperUserId,OperUser,OperDate) values(@code,@key,@card,@type,@uid,@uname,getdate())",
                ImplHelper.P("@code", moduleCode ?? ""), ImplHelper.P("@key", keyValue ?? ""), ImplHelper.P("@card", cardNo ?? ""), ImplHelper.P("@type", operType),
                ImplHelper.P("@uid", Convert.ToString(userId)), ImplHelper.P("@uname", Convert.ToString(userName)));
        }

        #endregion

        #region 拖拽

        /// <summary>
        /// 把模块记录拖到左下记录上：模块表的拖拽字段(DragField)改为左下记录的值；1 成功，0 未配置或未找到记录
        /// </summary>
        public static int DragRefresh(string moduleCode, string primaryKey, string keyValue, string leftModule, string leftKey, string leftValue, out int code, out string msg)
        {
            // Both out values are set before the first return, as C# requires.
            code = 0;
            msg = "";
            DataRow config = ImplHelper.Row("select MenuTable,DragField from P_SystemDllTab where MenuCode=@code", ImplHelper.P("@code", moduleCode ?? ""));
            // A missing module row or a blank DragField stops here with code 0.
            if (config == null || string.IsNullOrWhiteSpace(Convert.ToString(config["DragField"])))
            {
                msg = "模块[" + moduleCode + "]未配置拖拽字段!";
                return 0;
            }
            // Table and column names come from configuration and primaryKey and are put into the
            // text after SafeName, because SQL parameters can only carry values; leftValue and
            // keyValue go in as parameters.
            int count = ImplHelper.Exec(string.Format("update {0} set {1}=@left where {2}=@key", ImplHelper.SafeName(Convert.ToString(config["MenuTable"])),
                ImplHelper.SafeName(Convert.ToString(config["DragField"])), ImplHelper.SafeName(primaryKey)), ImplHelper.P("@left", leftValue ?? ""), ImplHelper.P("@key", keyValue ?? ""));
            // code and the return value match: 1 if at least one row changed, otherwise 0.
            // Exceptions here are not caught and reach the caller.
            code = count > 0 ? 1 : 0;
            return code;
        }

        #endregion
    }
}
