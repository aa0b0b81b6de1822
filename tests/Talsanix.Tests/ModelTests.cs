/*
 * Checks the model classes that parse host argument arrays, the privilege checks on the rights
 * string, and ReplaceHelper's placeholder, where-clause and condition helpers. Two helpers build
 * argument arrays the way the hosts do: DefaultArgs gives the five base slots and MessageArgs an
 * eighteen-slot reply. Tests append further slots for each model type and read the typed
 * properties back. The ReplaceHelper tests work on a one-row DataTable, a small Node class and the
 * ERPInfo singleton. Nothing here joins the Database collection.
 */
using System;
using System.Data;
using System.Linq;
using Talsanix.Control;
using Talsanix.Model;
using Talsanix.Util;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// Layer 1: the args that the hosts build give the values that the parts read, the privilege
    /// checks, and ReplaceHelper filling the placeholders of SQL and addresses.
    /// </summary>
    public class ModelTests
    {
        #region helpers

        /// <summary>
        /// The head every host builds: string.Format(ModuleArgs.DefaultArgs, ...).Split('~').
        /// </summary>
        private static string[] DefaultArgs(object caption, string userId, string userName, object privilege, object moduleCode)
        {
            // Splitting on '~' yields five slots in order: caption, user id, user name, privilege
            // and module code. A value that itself holds '~' would split into extra slots and
            // shift every later one.
            return string.Format(ModuleArgs.DefaultArgs, caption, userId, userName, privilege, moduleCode).Split('~');
        }

        /// <summary>
        /// The 18-slot args of a stored-procedure reply (005 FrmLogin, 019 FrmMain, 031 ProductionMain):
        /// title, user, "1", work module, p1..p10, "", "", class tag.
        /// </summary>
        private static string[] MessageArgs(string title, string workModid, string[] extras, string tag)
        {
            // Pads the extras to exactly ten p values. For example, three extras fill p1 to p3 and
            // leave p4 to p10 as empty strings; extras past ten are dropped.
            string[] p = Enumerable.Range(0, 10).Select(i => i < extras.Length ? extras[i] : "").ToArray();
            // Slot layout: 0 title, 1 user id, 2 user name, 3 privilege, 4 work module, 5 to 14 p1
            // to p10, 15 and 16 empty, 17 tag.
            return new[] { title, "7", "张三", "1", workModid, p[0], p[1], p[2], p[3], p[4], p[5], p[6], p[7], p[8], p[9], "", "", tag };
        }

        #endregion

        #region host args → model values

        [Fact]
        public void DefaultArgs_SplitsIntoTheFiveBaseValues()
        {
            string[] args = DefaultArgs("物料档案", "7", "张三", 1, "MAT01");
            Assert.Equal(5, args.Length);

            DynamicModel model = new DynamicModel(args);
            Assert.Equal("物料档案", model.FormText);
            Assert.Equal("7", model.UserId);
            Assert.Equal("张三", model.UserName);
            Assert.Equal("1", model.Privilege);
            Assert.Equal("MAT01", model.ModuleCode);
            // With no sixth slot, ModuleId stays 0 and OtherParams is empty, not null.
            Assert.Equal(0, model.ModuleId);
            Assert.Empty(model.OtherParams());
        }

        [Fact]
        public void MessageArgs_GiveTheValuesThePartsRead()
        {
            // module=x^Talsanix.PubAdd.dll^新增物料^FrmMain^MAT-001^1^类别编号^01^...
            string[] args = MessageArgs("新增物料", "MES01", new[] { "MAT-001", "1", "SpeciesNo", "01", "MaterielNo", "MAT-001", "select 1" }, "FrmMain");
            Assert.Equal(18, args.Length);

            DynamicAddModel add = new DynamicAddModel(args);
            Assert.Equal("新增物料", add.FormText);
            Assert.Equal("MES01", add.ModuleCode);
            // The add model reads p1 as ObjectId and p2 "1" as IsView. It reads p3/p4 as parent
            // key and value, p5/p6 as union key and value, and p7 as the control SQL.
            Assert.Equal("MAT-001", add.ObjectId);
            Assert.True(add.IsView);
            Assert.Equal("SpeciesNo", add.ParentKey);
            Assert.Equal("01", add.ParentValue);
            Assert.Equal("MaterielNo", add.UnionKey);
            Assert.Equal("MAT-001", add.UnionValue);
            Assert.Equal("select 1", add.ControlSql);

            // The plain model hands p1..p10 and the tail to the search as its other params.
            DynamicModel plain = new DynamicModel(args);
            // OtherParams starts at p1 and ends with the class tag in the last slot.
            Assert.Equal(new[] { "MAT-001", "1", "SpeciesNo" }, plain.OtherParams().Take(3).ToArray());
            Assert.Equal("FrmMain", plain.OtherParams().Last());

            // A bill opened by a message: p1 module id, p2 module code, p3.. params, p8..p10 the bill SQL.
            string[] billArgs = MessageArgs("销售订单", "MES01", new[] { "12", "SO01", "a", "b", "c", "d", "e", "select * from P_SaleOrderTab", "select * from P_SaleOrderDetailTab", "SO-0001" }, "");
            DynamicBillModel bill = new DynamicBillModel(billArgs);
            // The bill model parses p1 "12" into ModuleId and takes p2 as ModuleCode in place of
            // the work module MES01.
            Assert.Equal(12, bill.ModuleId);
            Assert.Equal("SO01", bill.ModuleCode);
            Assert.Equal("a", bill.OtherParams()[0]);
            // OtherParams starts at p3, and for this eighteen-slot array it holds ten entries.
            Assert.Equal(10, bill.OtherParams().Length);
            // p8, p9 and p10 give the master SQL, the detail SQL and the bill number.
            Assert.Equal("select * from P_SaleOrderTab", bill.BillMasterSql);
            Assert.Equal("select * from P_SaleOrderDetailTab", bill.BillDetailSql);
            Assert.Equal("SO-0001", bill.BillOrderNo);

            // A non-numeric p1 leaves the module id at 0, so the part looks its rights up by code.
            DynamicProductionModel production = new DynamicProductionModel(MessageArgs("工序", "MES01", new[] { "abc", "", "CARD-9" }, ""));
            // "abc" does not parse, so ModuleId stays 0. An empty p2 keeps the work module MES01
            // as the code, and ParmaryValue comes from p3.
            Assert.Equal(0, production.ModuleId);
            Assert.Equal("MES01", production.ModuleCode);
            Assert.Equal("CARD-9", production.ParmaryValue);
        }

        [Fact]
        public void MenuAndBillArgs_GiveModuleIdCodeAndBillValues()
        {
            // 015 Manager.OpenModule: DefaultArgs + menu id + the menu's UrlParams split on '~'.
            string[] menuArgs = DefaultArgs("销售订单", "7", "张三", "1", "SO01").Concat(new[] { "25" }).ToArray();
            DynamicBillModel bill = new DynamicBillModel(menuArgs);
            Assert.Equal(25, bill.ModuleId);
            Assert.Equal("SO01", bill.ModuleCode);
            // Bill slots absent from a menu array read as empty strings, not null.
            Assert.Equal("", bill.BillMasterSql);
            Assert.Equal("", bill.BillOrderNo);
            Assert.Empty(bill.OtherParams());

            DynamicBillBrpModel brp = new DynamicBillBrpModel(menuArgs);
            // The Brp model is a bill model, so it parses the same slots.
            Assert.IsAssignableFrom<DynamicBillModel>(brp);
            Assert.Equal(25, brp.ModuleId);

            // 023 BillModule opens the popup select with {…, ModuleId, PopupUnionCode, "1000"}.
            DynamicBaseSelectModel select = new DynamicBaseSelectModel(new[] { bill.FormText, bill.UserId, bill.UserName, bill.Privilege, bill.ModuleCode, bill.ModuleId + "", "MAT01", "1000" });
            Assert.Equal("MAT01", select.ModuleCode);
            Assert.Equal(25, select.ModuleId);
            Assert.Equal("1000", select.OtherParams()[0]);

            // 031/028/017: {caption|"0", user, "1", module code, "0"} and the six-string constructors.
            DynamicModuleModel module = new DynamicModuleModel("0", "7", "张三", "1", "MAT01", "0");
            Assert.Equal("MAT01", module.ModuleCode);
            Assert.Equal(0, module.ModuleId);
            Assert.True(module.IsBaseModule);
            Assert.Equal(GridEnum.Base, module.GridEnumObj);
            DynamicPubModelAdd modelAdd = new DynamicPubModelAdd("物料", "7", "张三", "2", "MAT01", "0");
            Assert.Equal("2", modelAdd.Privilege);
            // Privilege "2" is kept as given, and isBandGrid is false for this model.
            Assert.False(modelAdd.isBandGrid);
        }

        [Fact]
        public void ApprovalArgs_GiveStepPrimaryValueAndState()
        {
            // 011 FrmMain: pending row → DefaultArgs + {"", ModuleCode, StepCode, key, "", "0"}.
            string[] pending = DefaultArgs("物料审批", "7", "张三", "1", "MAT01").Concat(new[] { "", "MAT01", "200", "MAT-001", "", "0" }).ToArray();
            // Slots 5 to 10 are "", code, step, key, "" and "0". The pop model reads code from 6,
            // step from 7, primary value from 8 and StepOver from 10.
            DynamicBaseAccraditionPopModel pop = new DynamicBaseAccraditionPopModel(pending);
            Assert.Equal("MAT01", pop.ModuleCode);
            Assert.Equal("200", pop.StepCode);
            Assert.Equal("MAT-001", pop.PrimaryValue);
            Assert.Equal("0", pop.StepOver);
            Assert.Equal("张三", pop.UserName);

            // 008 Notice: DefaultArgs(modulename, user, 1, moduleid) + {"0", moduleid, stepcode, keyvalue, "0", "0"}.
            string[] notice = DefaultArgs("物料档案", "7", "张三", 1, "MAT01").Concat(new[] { "0", "MAT01", "300", "MAT-002", "0", "0" }).ToArray();
            // 011's DllBaseClass opens the popup when [5], [6], [7] are set; 004's when [7], [8], [9] are.
            Assert.True(notice.Length >= 8 && new[] { 5, 6, 7 }.All(i => !string.IsNullOrEmpty(notice[i])));
            // The notice array meets both hosts' opening rules, because "0" counts as set; only
            // null or empty slots fail.
            Assert.True(notice.Length >= 10 && new[] { 7, 8, 9 }.All(i => !string.IsNullOrEmpty(notice[i])));
            DynamicPubAccraditionPopModel billPop = new DynamicPubAccraditionPopModel(notice);
            Assert.Equal("300", billPop.StepCode);
            Assert.Equal("MAT-002", billPop.PrimaryValue);
            // ConfirmId comes from slot 9 and StepOver from slot 10, both "0" here.
            Assert.Equal("0", billPop.ConfirmId);
            Assert.Equal("0", billPop.StepOver);

            // 008 → Talsanix.BaseInfo.dll: {"1", moduleid, keyvalue}: a read-only view looked up by module code.
            DynamicBaseInfoModel info = new DynamicBaseInfoModel(DefaultArgs("物料档案", "7", "张三", 1, "MAT01").Concat(new[] { "1", "MAT01", "MAT-003" }).ToArray());
            Assert.True(info.IsView);
            Assert.Equal(0, info.ModuleId);
            Assert.Equal("MAT01", info.ModuleCode);
            Assert.Equal("MAT-003", info.PrimaryValue);

            // 008 → Talsanix.PubBillInfo.dll: {moduleid, keyvalue, modulename, stepcode}.
            DynamicBillInfoModel billInfo = new DynamicBillInfoModel(DefaultArgs("销售订单", "7", "张三", 1, "SO01").Concat(new[] { "SO01", "SO-0001", "销售订单", "200" }).ToArray());
            // The cast reads ModuleCode as DynamicModel declares it. Slots 5 to 8 give module
            // code, bill id, form title and step code.
            Assert.Equal("SO01", ((DynamicModel)billInfo).ModuleCode);
            Assert.Equal("SO-0001", billInfo.BillDocumentId);
            Assert.Equal("销售订单", billInfo.FormTitle);
            Assert.Equal("200", billInfo.StepCode);
        }

        [Fact]
        public void AttachArgs_GivePrimaryValueViewAndDirectory()
        {
            // 018/011: DefaultArgs + {PubPhotoViewArgs(primary value), IsView, MenuDirId, ""}.
            string[] args = DefaultArgs("物料档案", "7", "张三", "1", "MAT01").Concat(new[] { string.Format(ModuleArgs.PubPhotoViewArgs, "MAT-001"), "1", "5", "" }).ToArray();
            // 014's DllBaseClass needs [5], [6], [7].
            Assert.True(new[] { 5, 6, 7 }.All(i => !string.IsNullOrEmpty(args[i])));
            DynamicPhotoViewModel photo = new DynamicPhotoViewModel(args);
            // ParmaryValue and PrimaryValue both yield MAT-001 from the formatted slot.
            Assert.Equal("MAT-001", photo.ParmaryValue);
            Assert.Equal("MAT-001", photo.PrimaryValue);
            Assert.True(photo.IsView);
            Assert.Equal("5", photo.DirId);
            // The empty slot 8 gives an empty SpeciesValue and leaves IsUnionImage false.
            Assert.Equal("", photo.SpeciesValue);
            Assert.False(photo.IsUnionImage);

            // Slot 5 key, 6 "0" not a view, 7 directory, 8 species "01", 9 union column "Photo".
            // With a union column given, IsUnionImage is true.
            DynamicFileManagerModel files = new DynamicFileManagerModel(DefaultArgs("附件", "7", "张三", "1", "MAT01").Concat(new[] { "MAT-001", "0", "5", "01", "Photo" }).ToArray());
            Assert.False(files.IsView);
            Assert.Equal("01", files.SpeciesValue);
            Assert.True(files.IsUnionImage);
            Assert.Equal("Photo", files.UnionColName);
        }

        #endregion

        #region privilege checks

        /// <summary>
        /// Rights table: "1" and "3" grant full rights, "2" grants read-only rights without
        /// operate, and "" and "0" grant nothing.
        /// </summary>
        [Theory]
        [InlineData("1", true, false, true)]
        [InlineData("3", true, false, true)]
        [InlineData("2", true, true, false)]
        [InlineData("", false, false, false)]
        [InlineData("0", false, false, false)]
        public void PrivilegeChecks_FollowTheRightsString(string privilege, bool has, bool readOnly, bool oper)
        {
            DynamicModuleModel model = new DynamicModuleModel(DefaultArgs("物料档案", "7", "张三", privilege, "MAT01"));
            Assert.Equal(has, model.HasPrivilege());
            Assert.Equal(readOnly, model.HasReadPrivilege());
            Assert.Equal(oper, model.HasOperPrivilege());
        }

        [Fact]
        public void PrivilegeChecks_FollowAReloadedRightsString()
        {
            // The forms reload Privilege from the user's rights before checking it.
            DynamicBillModel bill = new DynamicBillModel(DefaultArgs("销售订单", "7", "张三", "3", "SO01"));
            // Privilege is settable, and each check reads its current value, so a reload changes
            // the result at once.
            bill.Privilege = "";
            Assert.False(bill.HasPrivilege());
            bill.Privilege = "2";
            Assert.True(bill.HasPrivilege());
            Assert.True(bill.HasReadPrivilege());
        }

        #endregion

        #region ReplaceHelper

        /// <summary>
        /// One row attached to its table: text MaterielNo, integer StepCode 200, and a DBNull
        /// Remark for the empty-value case.
        /// </summary>
        private static DataRow MaterielRow()
        {
            DataTable table = new DataTable();
            table.Columns.Add("MaterielNo");
            table.Columns.Add("StepCode", typeof(int));
            table.Columns.Add("Remark");
            DataRow row = table.NewRow();
            row["MaterielNo"] = "MAT-001";
            row["StepCode"] = 200;
            row["Remark"] = DBNull.Value;
            table.Rows.Add(row);
            return row;
        }

        [Fact]
        public void ReplaceRowParam_FillsColumnsAndKeepsOthers()
        {
            DataRow row = MaterielRow();
            // Only the braces and the name are replaced; the quotes around the placeholder stay
            // from the template.
            Assert.Equal("update P_MaterielTab set StepCode=-1 where MaterielNo='MAT-001'",
                ReplaceHelper.ReplaceRowParam(row, "update P_MaterielTab set StepCode=-1 where MaterielNo='{MaterielNo}'"));
            // Column names match without case; empty values become ""; unknown names stay for the next step.
            Assert.Equal("200|||{#Qty}|{Other}", ReplaceHelper.ReplaceRowParam(row, "{stepcode}|{Remark}||{#Qty}|{Other}"));
            // A null row leaves the text unchanged.
            Assert.Equal("x={MaterielNo}", ReplaceHelper.ReplaceRowParam(null, "x={MaterielNo}"));

            // The row values are filled in, then the condition is evaluated: 200>=200 and
            // 'MAT-001'<>'' is true, 200<100 is false, and an empty condition counts as true.
            Assert.True(ReplaceHelper.ReplaceRowParamCond(row, "{StepCode}>=200 and '{MaterielNo}'<>''"));
            Assert.False(ReplaceHelper.ReplaceRowParamCond(row, "{StepCode}<100"));
            Assert.True(ReplaceHelper.ReplaceRowParamCond(row, ""));
        }

        [Fact]
        public void ReplaceParamToValue_AndGetParamFields()
        {
            string cond = "{sd_qty}>0 and '{so_billdocument_id}'<>'' and '{#Status}'='1'";
            // Placeholders come back with braces, in first-appearance order, each only once; the
            // repeated {sd_qty} is not listed twice.
            Assert.Equal(new[] { "{sd_qty}", "{so_billdocument_id}", "{#Status}" }, ReplaceHelper.GetParamFields(cond + " and {sd_qty}<9").ToArray());
            // With one argument, every placeholder, including {#Status}, becomes that value.
            Assert.Equal("0>0 and '0'<>'' and '0'='1'", ReplaceHelper.ReplaceParamToValue(cond, "0"));
            // With two arguments, only the named placeholder is replaced, matched without case.
            Assert.Equal("{sd_qty}>0 and 'SO-0001'<>'' and '{#Status}'='1'", ReplaceHelper.ReplaceParamToValue(cond, "{SO_BillDocument_Id}", "SO-0001"));
            // The search text is trimmed and its single quote doubled before it goes into {0}.
            Assert.Equal("select * from T where no like '%O''Neil%'", ReplaceHelper.ReplaceSearchControlCond("select * from T where no like '%{0}%'", " O'Neil "));
        }

        [Fact]
        public void ReplaceUserInfo_FillsTheLoggedInUser()
        {
            ERPInfo info = ERPInfo.Instance;
            // User placeholders are filled from ERPInfo without regard to case. {MaterielNo} is
            // not a user field, so it stays for a later step.
            string url = ReplaceHelper.ReplaceUserInfo("desk.html?u={UserId}&n={username}&s={SubSysId}&j={WorkJT}&k={MaterielNo}");
            Assert.Equal("desk.html?u=" + info.UserId + "&n=" + info.UserName + "&s=" + info.SubSysId + "&j=" + info.WorkJT + "&k={MaterielNo}", url);
        }

        [Fact]
        public void ReplaceWhereCond_LetsTheCallerAppendConditions()
        {
            // A query that already has a top-level where is unchanged. Without one, a trailing ';'
            // is dropped and " where 1=1" appended, so callers can add " and ..." conditions.
            Assert.Equal("select * from P_MaterielTab where 1=1", ReplaceHelper.ReplaceWhereCond("select * from P_MaterielTab where 1=1"));
            Assert.Equal("select * from P_MaterielTab where 1=1 and StepCode='200'",
                ReplaceHelper.ReplaceWhereCond("select * from P_MaterielTab;") + " and StepCode='200'");
            // The ReplaceParam extension gives the same where 1=1 result.
            Assert.Equal("select * from P_MaterielTab where 1=1", "select * from P_MaterielTab".ReplaceParam());
            // A where inside a sub-query or a quoted text does not count.
            Assert.Equal("select * from (select * from T where a=1) t where 1=1", ReplaceHelper.ReplaceWhereCond("select * from (select * from T where a=1) t"));
            Assert.Equal("select 'where' w from T where 1=1", ReplaceHelper.ReplaceWhereCond("select 'where' w from T"));
            // IsSelect ignores leading spaces, an opening parenthesis and letter case.
            Assert.True("  select 1".IsSelect());
            Assert.True(ReplaceHelper.IsSelect("(SELECT 1)"));
            Assert.False(ReplaceHelper.IsSelect("update T set a=1"));
        }

        [Fact]
        public void EvalCond_EvaluatesConditionsAndRejectsBadOnes()
        {
            // An empty condition is true, and a malformed one such as "{StepCode}>" gives false
            // rather than an exception.
            Assert.True(ReplaceHelper.EvalCond(""));
            Assert.True(ReplaceHelper.EvalCond("'1'='1' and 2>1"));
            Assert.False(ReplaceHelper.EvalCond("300<200 or 'a'<>'a'"));
            Assert.False(ReplaceHelper.EvalCond("{StepCode}>"));
        }

        /// <summary>
        /// Offers only a GetValue(object) method: "0101" for the column "code" and DBNull for any
        /// other column.
        /// </summary>
        private class Node
        {
            public object GetValue(object column)
            {
                return "code".Equals(column) ? (object)"0101" : DBNull.Value;
            }
        }

        [Fact]
        public void ReplaceNodeParam_ReadsTheNodeValues()
        {
            // {code} reads "0101", and {name}'s DBNull becomes an empty string.
            Assert.Equal("select * from T where code='0101' and name=''", ReplaceHelper.ReplaceNodeParam(new Node(), "select * from T where code='{code}' and name='{name}'"));
            // A null node leaves the text unchanged.
            Assert.Equal("{code}", ReplaceHelper.ReplaceNodeParam(null, "{code}"));
        }

        #endregion
    }
}
