/*
 * Describes one control from a module layout or custom query configuration. The parameterless
 * constructor sets the defaults: text type, saved, visible, and the "like" operator. The row
 * constructor chains to it and then reads each column through ConfigRow, so a missing column keeps
 * its default. It reads the field, title, type, flags, dropdown source, query operator, group,
 * position, size and order.
 */
using System;
using System.Data;

namespace Talsanix.Control.Model
{
    /// <summary>
    /// 控件模型：模块控件布局/自定义查询配置中的一行(字段、标题、控件类型、位置、只读、必填、数据源…)
    /// </summary>
    public class ControlModel
    {
        #region 控件类型
        /// <summary>文本框</summary>
        public const int TypeText = 0;
        /// <summary>下拉框</summary>
        public const int TypeCombox = 1;
        /// <summary>复选框</summary>
        public const int TypeCheck = 2;
        /// <summary>多行文本</summary>
        public const int TypeMemo = 3;
        /// <summary>日期</summary>
        public const int TypeDate = 4;
        #endregion

        #region 属性
        /// <summary>字段名</summary>
        public string FieldName { get; set; }
        /// <summary>标题</summary>
        public string UserName { get; set; }
        /// <summary>控件类型(0文本 1下拉 2复选 3多行 4日期；99/100 为打印页码控件)</summary>
        public int FieldType { get; set; }
        /// <summary>是否保存到数据表</summary>
        public bool IsSave { get; set; }
        /// <summary>是否必填</summary>
        public bool Required { get; set; }
        /// <summary>是否只读</summary>
        public bool ReadOnly { get; set; }
        /// <summary>是否显示</summary>
        public bool Visible { get; set; }
        /// <summary>默认值(可含 {参数})</summary>
        public string DefaultValue { get; set; }
        /// <summary>下拉数据源 SQL，或以逗号分隔的固定项</summary>
        public string DataSql { get; set; }
        /// <summary>下拉值字段</summary>
        public string ValueField { get; set; }
        /// <summary>下拉显示字段</summary>
        public string TextField { get; set; }
        /// <summary>查询条件运算(like、=、&gt;=、&lt;=…)</summary>
        public string Operator { get; set; }
        /// <summary>值改变后刷新单据来源</summary>
        public bool RefreshSource { get; set; }
        /// <summary>分组</summary>
        public string GroupId { get; set; }
        /// <summary>
        /// Position, size and order come from the controlleft, controltop, controlwidth,
        /// controlheight and orderid columns, and each is 0 when missing or not numeric.
        /// </summary>
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int OrderId { get; set; }
        #endregion

        #region 构造
        public ControlModel()
        {
            // These defaults hold for both constructors, because the row constructor calls this
            // one first.
            FieldType = TypeText;
            IsSave = true;
            Visible = true;
            Operator = "like";
        }

        /// <summary>
        /// 由配置行构造(列名不区分大小写)
        /// </summary>
        public ControlModel(DataRow row) : this()
        {
            // The field name is trimmed and also serves as the title when username is blank.
            FieldName = ConfigRow.Str(row, "fieldname").Trim();
            UserName = ConfigRow.Str(row, "username");
            if (string.IsNullOrEmpty(UserName)) UserName = FieldName;
            // A missing or non-numeric fieldtype keeps TypeText, and "4" selects a date control.
            FieldType = ConfigRow.Int(row, TypeText, "fieldtype");
            IsSave = ConfigRow.Bool(row, true, "issave");
            Required = ConfigRow.Bool(row, false, "required");
            // visible/edited 为 0 时显示、可编辑(与流程步骤可改字段的筛选 "visible=0 and edited=0" 一致)
            Visible = !ConfigRow.Bool(row, false, "visible");
            // Missing or blank visible and edited columns read as false, so the control is shown
            // and editable. For example, visible "1" hides it and edited "是" makes it read-only.
            ReadOnly = ConfigRow.Bool(row, false, "edited");
            DefaultValue = ConfigRow.Str(row, "defaultvalue");
            DataSql = ConfigRow.Str(row, "datasql");
            ValueField = ConfigRow.Str(row, "valuefield");
            TextField = ConfigRow.Str(row, "textfield");
            string op = ConfigRow.Str(row, "operator").Trim();
            // A blank operator keeps the default "like".
            if (op.Length > 0) Operator = op;
            RefreshSource = ConfigRow.Bool(row, false, "refreshsource");
            GroupId = ConfigRow.Str(row, "groupid");
            Left = ConfigRow.Int(row, 0, "controlleft");
            Top = ConfigRow.Int(row, 0, "controltop");
            Width = ConfigRow.Int(row, 0, "controlwidth");
            Height = ConfigRow.Int(row, 0, "controlheight");
            OrderId = ConfigRow.Int(row, 0, "orderid");
        }
        #endregion
    }
}
