/*
 * Handles bills: configuration rows, source definitions, detail and barcode grid columns, serial
 * bill numbers, saving, submission for approval and barcode entry. Saving works in batches. Detail
 * rows are first inserted into the detail table's _temp twin, tagged with a guid in sysstr.
 * BillSave copies that batch into the real detail table, clears it from _temp, reserves the bill
 * number for new bills and moves an edited in-approval bill back to draft. Bill numbers come from
 * P_BillSeqTab through NextBillNo, which either previews or reserves. Flow state reads and moves
 * go through FlowEngine with flow type 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Talsanix.Core;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 单据：单据设置(P_BillConfigTab)、来源、明细列、模板、单号、保存(明细先写入 明细表_temp，按批次 sysstr 转入明细表)、提交审批、明细条码
    /// </summary>
    public static class BillImpl
    {
        #region 单据设置

        /// <summary>
        /// 单据设置行
        /// </summary>
        public static DataRow GetBillInfo(string moduleCode)
        {
            // Returns every column of the bill's config row for the module.
            return ImplHelper.Row("select * from P_BillConfigTab where MenuCode=@code", ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 按菜单的红蓝字设置补全单据设置：单据名称、来源、唯一码活动("蓝字,红字")
        /// </summary>
        public static void InitBillSetting(BillModel model)
        {
            // A null model is ignored. Settings are found by the model's FormKey, not its module
            // code.
            if (model == null) return;
            try
            {
                DataRow row = ImplHelper.Row("select TypeName,BillSourceIds,PopupUnionCode from P_BillConfigTab where FormKey=@key", ImplHelper.P("@key", model.FormKey ?? ""));
                if (row == null) return;
                // Only empty fields are filled, so values the caller already set win.
                // PopupUnionCode is filled only when null, so an empty string set by the caller is
                // kept.
                if (string.IsNullOrEmpty(model.TypeName)) model.TypeName = Convert.ToString(row["TypeName"]);
                // Leading and trailing commas are trimmed: ",3,5," becomes "3,5".
                if (string.IsNullOrEmpty(model.BillSourceIds)) model.BillSourceIds = Convert.ToString(row["BillSourceIds"]).Trim(',');
                if (model.PopupUnionCode == null) model.PopupUnionCode = Convert.ToString(row["PopupUnionCode"]);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "初始化单据设置出错", LogType.Error);
            }
        }

        /// <summary>
        /// 明细表设置(DetailTable)，按模块
        /// </summary>
        public static DataTable GetBillDetail(object moduleCode)
        {
            // This runs the same query as GetBillInfo but returns the whole table. The object
            // argument is converted with Convert.ToString.
            return ImplHelper.Table("select * from P_BillConfigTab where MenuCode=@code", ImplHelper.P("@code", Convert.ToString(moduleCode)));
        }

        #endregion

        #region 列与来源

        /// <summary>
        /// 单据明细表格的列
        /// </summary>
        public static DataTable GetDetailColumns(string moduleCode)
        {
            // The detail grid key is BILLDETAIL_ plus the module code.
            return BaseModuleImpl.GetGridColumns("BILLDETAIL_" + moduleCode, 0);
        }

        /// <summary>
        /// 来源表格的列
        /// </summary>
        public static DataTable GetSourceColumns(int sourceId)
        {
            // Each source has its own grid key: source 7 reads SOURCE_7.
            return BaseModuleImpl.GetGridColumns("SOURCE_" + sourceId, 0);
        }

        /// <summary>
        /// 单据来源：["master"] 来源设置，["detail"] 来源明细列(sourceId)；没有来源时返回 null
        /// </summary>
        public static Hashtable GetSources(string moduleCode, string sourceIds)
        {
            // @code is shared by both queries, and one @sN parameter is added for each numeric
            // source id.
            List<SqlParameter> parameters = new List<SqlParameter> { ImplHelper.P("@code", moduleCode ?? "") };
            List<string> names = new List<string>();
            // Non-numeric keys from ImplHelper.SplitKeys are skipped. Each numeric id gets its own
            // parameter, so the keys 3, x, 5 give @s0=3 and @s1=5, and no id is joined into the
            // SQL text.
            foreach (string key in ImplHelper.SplitKeys(sourceIds))
            {
                int id;
                if (!int.TryParse(key, out id)) continue;
                names.Add("@s" + names.Count);
                parameters.Add(ImplHelper.P(names[names.Count - 1], id));
            }
            // With no usable ids the filter is empty, so every source of the module is returned,
            // not none.
            string filter = names.Count > 0 ? " and Id in (" + string.Join(",", names.ToArray()) + ")" : "";
            DataTable master = ImplHelper.Table("select * from P_BillSourceTab where MenuCode=@code" + filter + " order by orderid,Id", parameters.ToArray());
            // No matching source returns null rather than an empty Hashtable.
            if (master.Rows.Count == 0) return null;
            // The Id filter is rewritten to s.Id for the subquery alias, which relies on the exact
            // " Id " text built above. The parameters are recreated because a SqlParameter can
            // belong to only one SqlParameterCollection at a time.
            DataTable detail = ImplHelper.Table("select d.* from P_BillSourceDetailTab d where d.sourceId in (select s.Id from P_BillSourceTab s where s.MenuCode=@code" + filter.Replace(" Id ", " s.Id ") + ") order by d.sourceId,d.orderid,d.id",
                parameters.ConvertAll(p => ImplHelper.P(p.ParameterName, p.Value)).ToArray());
            // The keys are lowercase "master" and "detail", and Hashtable string keys are
            // case-sensitive.
            Hashtable result = new Hashtable();
            result["master"] = master;
            result["detail"] = detail;
            return result;
        }

        /// <summary>
        /// 单据模板(id, RpName)
        /// </summary>
        public static DataTable GetBillBrp(string moduleCode)
        {
            return ImplHelper.Table("select id,MenuCode,RpName from P_BillBrpTab where MenuCode=@code order by id", ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 模板的明细列
        /// </summary>
        public static DataTable GetBillDetailBrpColumns(string brpId)
        {
            // The template's detail grid key is BRP_ plus the template id.
            return BaseModuleImpl.GetGridColumns("BRP_" + brpId, 0);
        }

        #endregion

        #region 单号

        /// <summary>
        /// 下一个单号(只预览，不占用；保存时占用)
        /// </summary>
        public static string GetBillNo(object billSeq)
        {
            // This is a preview: the sequence row is not updated, so repeated previews show the
            // same number.
            return NextBillNo(Convert.ToString(billSeq), false);
        }

        /// <summary>
        /// 取一个流水号并占用
        /// </summary>
        public static string GetBillNo(string billSeq, string param)
        {
            // Reserves the number by writing it back to the sequence row.
            return NextBillNo(billSeq, true);
        }

        private static string NextBillNo(string billSeq, bool take)
        {
            try
            {
                // Whitespace and surrounding single quotes are trimmed, so 'PO' is looked up as
                // PO.
                string seq = (billSeq ?? "").Trim().Trim('\'');
                DataRow row = ImplHelper.Row("select SeqCode,Prefix,DateFormat,SerialLength,CurrentDate,CurrentNo from P_BillSeqTab where SeqCode=@seq", ImplHelper.P("@seq", seq));
                // An unknown sequence code gives "".
                if (row == null) return "";
                string format = Convert.ToString(row["DateFormat"]);
                // DateFormat is a .NET format string applied to the local time. An empty format
                // means the number has no date part.
                string today = string.IsNullOrEmpty(format) ? "" : DateTime.Now.ToString(format);
                // The counter restarts at 1 whenever the stored date text differs from today's, so
                // the format sets the reset period. yyyyMMdd resets daily and yyyyMM monthly. With
                // no format both sides are "" and the counter never resets.
                int no = Convert.ToString(row["CurrentDate"]) == today ? ImplHelper.ToInt(row["CurrentNo"], 0) + 1 : 1;
                // Only the reserving path writes. The read above and this update are separate
                // statements.
                if (take)
                    ImplHelper.Exec("update P_BillSeqTab set CurrentDate=@date,CurrentNo=@no where SeqCode=@seq", ImplHelper.P("@date", today), ImplHelper.P("@no", no), ImplHelper.P("@seq", seq));
                // The result is prefix, then date text, then the number left-padded with zeros to
                // SerialLength (4 when missing, at least 1). Prefix PO, no format and CurrentNo 41
                // give PO0042. Longer numbers are not truncated.
                return Convert.ToString(row["Prefix"]) + today + no.ToString().PadLeft(Math.Max(1, ImplHelper.ToInt(row["SerialLength"], 4)), '0');
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "生成单号出错", LogType.Error);
                // An error gives "", the same as an unknown sequence.
                return "";
            }
        }

        #endregion

        #region 保存与提交

        /// <summary>
        /// 保存单据：执行表头语句和明细 _temp 插入语句，再把本批次(guid)明细转入明细表；
        /// saveType 1 新增(占用单号) 2 修改(先删原明细)；单据在审批中且 comfirm 为 0 时返回 9 询问，comfirm 为 1 时保存后退回拟稿；
        /// 返回 1 成功，其他失败(msg)
        /// </summary>
        public static int BillSave(string sqlMaster, string sqlDetail, object detailTable, ref string primaryValue, string guid, object billSeq,
            int saveType, int comfirm, out string msg, int flag, int newVer)
        {
            // msg starts empty, so the success path returns with no message.
            msg = "";
            string moduleCode = "";
            try
            {
                // SafeName's form of the detail table name is used both to find the owning module
                // and in every later statement.
                string detail = ImplHelper.SafeName(Convert.ToString(detailTable));
                DataRow config = ImplHelper.Row("select MenuCode from P_BillConfigTab where DetailTable=@table", ImplHelper.P("@table", detail));
                moduleCode = config == null ? "" : Convert.ToString(config["MenuCode"]);
                // Flow checks apply only to edits of bills whose module was found.
                if (saveType == 2 && moduleCode.Length > 0)
                {
                    DataRow state = FlowEngine.GetState(1, moduleCode, primaryValue);
                    // A bill whose flow is finished cannot be edited, and the call returns 0.
                    if (state != null && ImplHelper.ToInt(state["Finished"], 0) == 1)
                    {
                        msg = "单据已审批结束，不能修改!";
                        return 0;
                    }
                    // A missing StepCode counts as the draft step. Past draft with comfirm 0,
                    // nothing is written and 9 asks the caller to confirm. Calling again with
                    // comfirm 1 saves and then resets the flow to draft.
                    if (state != null && ImplHelper.ToInt(state["StepCode"], FlowEngine.DraftStep) != FlowEngine.DraftStep && comfirm == 0)
                    {
                        msg = "单据正在审批中，保存后将退回拟稿重新审批，是否继续?";
                        return 9;
                    }
                }

                // Header SQL runs before detail SQL, each as given; the detail SQL carries this
                // batch's _temp inserts.
                if (!string.IsNullOrWhiteSpace(sqlMaster)) SqlHelper.ExecuteNonQuery(sqlMaster);
                if (!string.IsNullOrWhiteSpace(sqlDetail)) SqlHelper.ExecuteNonQuery(sqlDetail);

                // The bill key column is the detail prefix plus billdocument_id: prefix mx_ gives
                // mx_billdocument_id.
                string billKey = BaseImpl.GetColumnPrefix(detail) + "billdocument_id";
                DataTable detailColumns = BaseImpl.GetTableColumns(detail);
                // On edit, all of the bill's existing detail rows are deleted so the batch
                // replaces them. This is skipped if the table has no such column.
                if (saveType == 2 && detailColumns.Columns.Contains(billKey))
                    ImplHelper.Exec(string.Format("delete from {0} where {1}=@bill", detail, billKey), ImplHelper.P("@bill", primaryValue ?? ""));

                // 明细表第一列为自增主键，不从 _temp 转入
                DataTable tempColumns = BaseImpl.GetTableColumns(detail + "_temp");
                List<string> columns = new List<string>();
                // The loop starts at 1 to skip the first column. Only columns found in both tables
                // are copied, so columns that exist only in _temp stay behind.
                for (int i = 1; i < detailColumns.Columns.Count; i++)
                {
                    string name = detailColumns.Columns[i].ColumnName;
                    if (tempColumns.Columns.Contains(name)) columns.Add(name);
                }
                if (columns.Count > 0)
                {
                    string list = string.Join(",", columns.ToArray());
                    // One insert-select copies every row of the batch, with the same column list
                    // on both sides so values line up.
                    ImplHelper.Exec(string.Format("insert into {0}({1}) select {1} from {0}_temp where sysstr=@guid", detail, list), ImplHelper.P("@guid", guid ?? ""));
                }
                // The batch is cleared from _temp even when no columns matched.
                ImplHelper.Exec(string.Format("delete from {0}_temp where sysstr=@guid", detail), ImplHelper.P("@guid", guid ?? ""));

                // 新单占用单号
                if (saveType == 1 && newVer == 0 && string.Equals(GetBillNo(billSeq), primaryValue, StringComparison.OrdinalIgnoreCase))
                    GetBillNo(Convert.ToString(billSeq), "");
                // 审批中的单据修改后退回拟稿
                if (saveType == 2 && comfirm == 1 && moduleCode.Length > 0)
                    ImplHelper.Exec("update P_FlowStateTab set StepCode=@step,StepName=@name,Operators='',UpdateDate=getdate() where FlowType=1 and ModuleCode=@code and KeyValue=@key",
                        ImplHelper.P("@step", FlowEngine.DraftStep), ImplHelper.P("@name", "拟稿"), ImplHelper.P("@code", moduleCode), ImplHelper.P("@key", primaryValue ?? ""));
                // Before this return, a new bill whose number equals the current preview reserves
                // it; this is skipped when newVer is non-zero or the number was changed. An edit
                // confirmed with comfirm 1 moves the flow state back to the draft step and clears
                // its operators.
                return 1;
            }
            catch (Exception ex)
            {
                // The exception text goes to msg, and the batch is then removed from _temp.
                msg = ex.Message;
                LogHelper.Instance.WriteError(ex, "保存单据出错", LogType.Error);
                try
                {
                    // This cleanup is best-effort: its own errors are dropped, and statements that
                    // already ran are kept.
                    ImplHelper.Exec(string.Format("delete from {0}_temp where sysstr=@guid", ImplHelper.SafeName(Convert.ToString(detailTable))), ImplHelper.P("@guid", guid ?? ""));
                }
                catch (Exception)
                {
                }
                // 0 covers every failure, and 9 is used only for the confirmation case.
                return 0;
            }
        }

        /// <summary>
        /// 提交单据审批(从拟稿流转到第一个审批步骤)：1 成功，0 不能提交(msg)
        /// </summary>
        public static int BillApply(string moduleCode, string billNo, string hintMsg, int flag, ref string msg)
        {
            try
            {
                // billNo is used as the flow key value.
                DataRow state = FlowEngine.GetState(1, moduleCode, billNo);
                // A finished flow or one past draft counts as already submitted. A missing state
                // row means the bill was never submitted, so it may proceed.
                if (state != null && (ImplHelper.ToInt(state["Finished"], 0) == 1 || ImplHelper.ToInt(state["StepCode"], FlowEngine.DraftStep) != FlowEngine.DraftStep))
                {
                    msg = "单据已提交!";
                    return 0;
                }
                // The move uses flow type 1 and the current user's id and name, and a blank hint
                // is replaced by a default submission text.
                string result = FlowEngine.Move(1, moduleCode, billNo, "", "P_BillAudit", "F", string.IsNullOrEmpty(hintMsg) ? "提交" : hintMsg, "", "",
                    0, Convert.ToString(ERPInfo.Instance.UserId), Convert.ToString(ERPInfo.Instance.UserName));
                // FlowEngine.Move signals success with the string "1". Any other text is the
                // reason and is passed back in msg.
                if (result == "1") return 1;
                msg = result;
                return 0;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                LogHelper.Instance.WriteError(ex, "提交单据出错", LogType.Error);
                return 0;
            }
        }

        #endregion

        #region 明细条码

        /// <summary>
        /// 单据明细行(明细表第一列为明细 id)
        /// </summary>
        public static DataTable GetBillDeatilInfo(object detailTable, string columnPrefix, object billId, object detailId)
        {
            string table = ImplHelper.SafeName(Convert.ToString(detailTable));
            // The detail table's first column is taken as the detail id, and a missing table
            // throws here.
            string idColumn = BaseImpl.GetTableColumns(table).Columns[0].ColumnName;
            // With a prefix, the bill column is the prefix plus billdocument_id, such as
            // mx_billdocument_id.
            string prefix = string.IsNullOrEmpty(columnPrefix) ? "" : ImplHelper.SafeName(columnPrefix);
            return ImplHelper.Table(string.Format("select * from {0} where {1}billdocument_id=@bill and {2}=@id", table, prefix, idColumn),
                ImplHelper.P("@bill", Convert.ToString(billId)), ImplHelper.P("@id", Convert.ToString(detailId)));
        }

        /// <summary>
        /// 产品信息(ProductName, ProductSpec, ProductModel, ProductBrand, Color, ProductClassify)
        /// </summary>
        public static DataTable GetProductInfo(object productId)
        {
            // productId is converted with Convert.ToString, so null searches for "".
            return ImplHelper.Table("select * from P_ProductTab where ProductId=@id", ImplHelper.P("@id", Convert.ToString(productId)));
        }

        /// <summary>
        /// 明细行已录入的条码
        /// </summary>
        public static DataTable GetProductBarCodeData(object moduleCode, object billId, object detailId)
        {
            // Rows are matched on modid, primaryKey and mxid and ordered by id.
            return ImplHelper.Table("select id,uniqueCode,ProductId,SerialNumber,Amount,GroupNo,JyBillNo,CreateUser,CreateDate from wms_productBarcode where modid=@code and primaryKey=@bill and mxid=@detail order by id",
                ImplHelper.P("@code", Convert.ToString(moduleCode)), ImplHelper.P("@bill", Convert.ToString(billId)), ImplHelper.P("@detail", Convert.ToString(detailId)));
        }

        /// <summary>
        /// 录入条码(同一条码不能重复)：返回插入条数
        /// </summary>
        public static int InsertProductBarCodeData(string moduleCode, object parentModule, object billId, object detailId, string uniqueCode, object productId,
            string serialNumber, string amount, string groupNo, string jyBillNo)
        {
            // A null or blank code inserts nothing and returns 0.
            if (string.IsNullOrWhiteSpace(uniqueCode)) return 0;
            // Uniqueness is checked across the whole table, not just this bill, and a duplicate
            // throws rather than returning 0. The code is trimmed for both the check and the
            // insert.
            if (ImplHelper.ScalarInt("select count(*) from wms_productBarcode where uniqueCode=@code", ImplHelper.P("@code", uniqueCode.Trim())) > 0)
                throw new Exception("条码重复(ix_uniqueCode):" + uniqueCode);
            decimal qty;
            // An amount that cannot be parsed is stored as 0, because TryParse leaves qty at 0.
            decimal.TryParse(amount, out qty);
            // modid is filled from parentModule, not moduleCode, and GetProductBarCodeData filters
            // on modid, so readers must pass that same value.
            return ImplHelper.Exec("insert into wms_productBarcode(modid,primaryKey,mxid,uniqueCode,ProductId,SerialNumber,Amount,GroupNo,JyBillNo,CreateUser,CreateDate) values(@menu,@bill,@detail,@code,@product,@serial,@amount,@group,@jy,@user,getdate())",
                ImplHelper.P("@menu", Convert.ToString(parentModule)), ImplHelper.P("@bill", Convert.ToString(billId)), ImplHelper.P("@detail", Convert.ToString(detailId)),
                ImplHelper.P("@code", uniqueCode.Trim()), ImplHelper.P("@product", Convert.ToString(productId)), ImplHelper.P("@serial", serialNumber ?? ""),
                ImplHelper.P("@amount", qty), ImplHelper.P("@group", groupNo ?? ""), ImplHelper.P("@jy", jyBillNo ?? ""), ImplHelper.P("@user", Convert.ToString(ERPInfo.Instance.UserName)));
        }

        /// <summary>
        /// 保存表格中修改过的条码行(数量、分组、检验单号)
        /// </summary>
        public static void UpdateProductBarCodeData(object data)
        {
            // Anything that is not a DataTable is ignored.
            DataTable dt = data as DataTable;
            if (dt == null) return;
            foreach (DataRow row in dt.Rows)
            {
                // Only Modified rows are written, so added and deleted rows are skipped.
                // AcceptChanges is not called, so the rows keep their Modified state afterwards.
                if (row.RowState != DataRowState.Modified) continue;
                decimal qty;
                decimal.TryParse(Convert.ToString(row["Amount"]), out qty);
                ImplHelper.Exec("update wms_productBarcode set Amount=@amount,GroupNo=@group,JyBillNo=@jy where id=@id",
                    ImplHelper.P("@amount", qty), ImplHelper.P("@group", Convert.ToString(row["GroupNo"])), ImplHelper.P("@jy", Convert.ToString(row["JyBillNo"])),
                    ImplHelper.P("@id", ImplHelper.ToInt(row["id"], 0)));
            }
        }

        /// <summary>
        /// 删除条码行：返回删除条数
        /// </summary>
        public static int DeleteProductBarCodeData(string moduleCode, object billId, object detailId, DataRow row)
        {
            if (row == null) return 0;
            // The row's id must also belong to the given bill and detail line; otherwise nothing
            // is deleted and 0 is returned.
            return ImplHelper.Exec("delete from wms_productBarcode where id=@id and primaryKey=@bill and mxid=@detail",
                ImplHelper.P("@id", ImplHelper.ToInt(row["id"], 0)), ImplHelper.P("@bill", Convert.ToString(billId)), ImplHelper.P("@detail", Convert.ToString(detailId)));
        }

        /// <summary>
        /// 条码表格的列
        /// </summary>
        public static DataTable SetProductBarCodeColumns()
        {
            // BARCODE is one fixed grid key shared by all modules.
            return BaseModuleImpl.GetGridColumns("BARCODE", 0);
        }

        /// <summary>
        /// 条码导入表格的列(条码, 数量, 分组, 检验单号)
        /// </summary>
        public static DataTable SetBarCodeImportantColumns()
        {
            // BARCODEIMPORT is one fixed grid key shared by all modules.
            return BaseModuleImpl.GetGridColumns("BARCODEIMPORT", 0);
        }

        #endregion
    }
}
