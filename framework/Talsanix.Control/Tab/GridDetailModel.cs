/*
 * Turns one detail page configuration row into typed properties for the tab controls. The
 * constructor reads each column through ConfigRow with a default and derives FormKey when it is
 * empty. It builds the grid layout key from FormKey and, when asked, loads the detail module's
 * ModuleModel for UnionModule.
 */
using System;
using System.Data;
using Talsanix.Business.Impl;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control.Model
{
    /// <summary>
    /// 明细页配置(GetBaseDetailPages 等的一行)。列名不区分大小写：
    /// id, detailname(页名), detailsql(查询), formkey, unionmodule(明细模块), unionparentfield(父表关联字段),
    /// unionvalue(明细关联字段), orderid, isreadonly, ischart, isexcel, isdrag, issearch, autorefresh, isrightvisible
    /// </summary>
    public class GridDetailModel
    {
        #region 属性
        /// <summary>
        /// The source row is kept so callers can read columns that have no property.
        /// </summary>
        public DataRow RowItem { get; private set; }
        public string Id { get; set; }
        public string DetailName { get; set; }
        public string DetailSql { get; set; }
        public string FormKey { get; set; }
        public string UnionModule { get; set; }
        public string UnionParentField { get; set; }
        public string UnionValue { get; set; }
        public int Orderid { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsChart { get; set; }
        public bool IsExcel { get; set; }
        public bool IsDrag { get; set; }
        public bool IsSearch { get; set; }
        public bool AutoRefresh { get; set; }
        public bool IsRightVisible { get; set; }
        public string DefaultImage { get; set; }
        /// <summary>
        /// 列配置
        /// </summary>
        public DataTable GridColumns { get; set; }
        /// <summary>
        /// 表格布局保存键
        /// </summary>
        public string GridCustomColumnKey { get; set; }
        /// <summary>
        /// 明细模块的系统配置
        /// </summary>
        public ModuleModel SystemModel { get; set; }
        #endregion

        #region 构造
        /// <summary>
        /// Uses no column setup and an empty layout key prefix, and loads SystemModel.
        /// </summary>
        public GridDetailModel(DataRow row) : this(row, null, "", true) { }

        public GridDetailModel(DataRow row, DataTable gridColumns, object customKey) : this(row, gridColumns, customKey, true) { }

        /// <param name="row">明细页配置行</param>
        /// <param name="gridColumns">列配置</param>
        /// <param name="customKey">布局键前缀(GridCustomColumnStruct)</param>
        /// <param name="loadSystemModel">是否加载明细模块配置(SystemModel)</param>
        public GridDetailModel(DataRow row, DataTable gridColumns, object customKey, bool loadSystemModel)
        {
            RowItem = row;
            GridColumns = gridColumns;
            Id = ConfigRow.Str(row, "id");
            DetailName = ConfigRow.Str(row, "detailname");
            DetailSql = ConfigRow.Str(row, "detailsql");
            FormKey = ConfigRow.Str(row, "formkey");
            UnionModule = ConfigRow.Str(row, "unionmodule");
            UnionParentField = ConfigRow.Str(row, "unionparentfield");
            UnionValue = ConfigRow.Str(row, "unionvalue");
            Orderid = ConfigRow.Int(row, 0, "orderid");
            // Unlike the other flags, IsReadOnly defaults to true, so a row without that column
            // yields a read-only grid page in TabControlEx.
            IsReadOnly = ConfigRow.Bool(row, true, "isreadonly");
            IsChart = ConfigRow.Bool(row, false, "ischart");
            IsExcel = ConfigRow.Bool(row, false, "isexcel");
            IsDrag = ConfigRow.Bool(row, false, "isdrag");
            IsSearch = ConfigRow.Bool(row, false, "issearch");
            AutoRefresh = ConfigRow.Bool(row, false, "autorefresh");
            IsRightVisible = ConfigRow.Bool(row, false, "isrightvisible");
            // Read from the column named DefailtImage, spelled exactly as here.
            DefaultImage = ConfigRow.Str(row, "DefailtImage");
            // FormKey falls back to UnionModule, then to Id; e.g. an empty formkey, unionmodule
            // "M01" and id "7" give "M01".
            if (string.IsNullOrEmpty(FormKey)) FormKey = string.IsNullOrEmpty(UnionModule) ? Id : UnionModule;
            // A null customKey becomes an empty prefix. E.g. prefix "Grid_", FormKey "M01" and Id
            // "7" give "Grid_M01_7", so each page of each form gets its own layout key.
            GridCustomColumnKey = (customKey + "") + FormKey + "_" + Id;
            // A lookup failure is only logged and SystemModel stays null. TabControlEx then builds
            // a read-only grid page, and TabAddControl hides its editable half.
            if (loadSystemModel && !string.IsNullOrEmpty(UnionModule))
            {
                try
                {
                    DataRow sysRow = MainImpl.GetSystemdllTab(UnionModule);
                    if (sysRow != null) SystemModel = new ModuleModel(sysRow);
                }
                catch (Exception ex)
                {
                    LogHelper.Instance.WriteError(ex);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns DetailName, so list controls display the page name.
        /// </summary>
        public override string ToString()
        {
            return DetailName;
        }
    }
}
