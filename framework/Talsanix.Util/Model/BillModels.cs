/*
 * Turns rows from configuration and product tables into typed objects. Each constructor takes one
 * DataRow and copies named columns into properties through the RowReader Str, Int and Bool
 * readers. BillAuditModel reuses the BillModel constructor for the shared columns and then reads
 * four more. BillDetailModel and BillBarCodeModel read their own, smaller sets of columns. All
 * properties keep public setters, so values can be changed after the row is read.
 */
using System.Data;

namespace Talsanix.Model
{
    /// <summary>
    /// 单据配置（P_BillConfigTab 的一行）
    /// </summary>
    public class BillModel
    {
        /// <summary>
        /// Every column key here is the same text as the property it fills. Renaming a column in
        /// the configuration table therefore means changing the matching string literal too. The
        /// row is read only while the object is constructed, and no reference to it is kept.
        /// </summary>
        public BillModel(DataRow row)
        {
            FormKey = RowReader.Str(row, "FormKey");
            TypeName = RowReader.Str(row, "TypeName");
            MasterTable = RowReader.Str(row, "MasterTable");
            DetailTable = RowReader.Str(row, "DetailTable");
            MasterSql = RowReader.Str(row, "MasterSql");
            DetailSql = RowReader.Str(row, "DetailSql");
            PrimaryKey = RowReader.Str(row, "PrimaryKey");
            PrimaryDetailKey = RowReader.Str(row, "PrimaryDetailKey");
            RtagidKey = RowReader.Str(row, "RtagidKey");
            BillSeq = RowReader.Str(row, "BillSeq");
            PopupUnionCode = RowReader.Str(row, "PopupUnionCode");
            BillSourceIds = RowReader.Str(row, "BillSourceIds");
            PrintFile = RowReader.Str(row, "PrintFile");
            PrintSql = RowReader.Str(row, "PrintSql");
            PrintSql1 = RowReader.Str(row, "PrintSql1");
            PrintSql2 = RowReader.Str(row, "PrintSql2");
            PrintCond = RowReader.Str(row, "PrintCond");
            BillPrintTag = RowReader.Str(row, "BillPrintTag");
            ModifyCond = RowReader.Str(row, "ModifyCond");
            UpdateDetailCond = RowReader.Str(row, "UpdateDetailCond");
            DeleteDetailCond = RowReader.Str(row, "DeleteDetailCond");
            DetailDoubleClickTip = RowReader.Str(row, "DetailDoubleClickTip");
            DetailOrderField = RowReader.Str(row, "DetailOrderField");
            MasterPreFix = RowReader.Str(row, "MasterPreFix");
            DetailPreFix = RowReader.Str(row, "DetailPreFix");
            // Numeric settings such as panel sizes and NewVer are read through RowReader.Int, and
            // the flags below through RowReader.Bool. Everything above is read as a string,
            // including the SQL texts and the condition strings.
            BillFlag = RowReader.Int(row, "BillFlag");
            PrintFileType = RowReader.Int(row, "PrintFileType");
            PanelHeight = RowReader.Int(row, "PanelHeight");
            PanelWidth = RowReader.Int(row, "PanelWidth");
            ParentHeight = RowReader.Int(row, "ParentHeight");
            NewVer = RowReader.Int(row, "NewVer");
            CanCopy = RowReader.Bool(row, "CanCopy");
            CanImport = RowReader.Bool(row, "CanImport");
            DefaultAddEmptyRow = RowReader.Bool(row, "DefaultAddEmptyRow");
            SaveNullDetail = RowReader.Bool(row, "SaveNullDetail");
            ApplyRefresh = RowReader.Bool(row, "ApplyRefresh");
            SaveState = RowReader.Bool(row, "SaveState");
            // CanExport is the only flag read with a third argument, true; every other Bool call
            // uses the two-argument form. Keep that argument when editing this line, because it is
            // the only thing that makes CanExport read differently from the other flags.
            CanExport = RowReader.Bool(row, "CanExport", true);
        }

        public string FormKey { get; set; }
        public string TypeName { get; set; }
        public string MasterTable { get; set; }
        public string DetailTable { get; set; }
        public string MasterSql { get; set; }
        public string DetailSql { get; set; }
        public string PrimaryKey { get; set; }
        public string PrimaryDetailKey { get; set; }
        public string RtagidKey { get; set; }
        public string BillSeq { get; set; }
        public string PopupUnionCode { get; set; }
        public string BillSourceIds { get; set; }
        public string PrintFile { get; set; }
        public string PrintSql { get; set; }
        public string PrintSql1 { get; set; }
        public string PrintSql2 { get; set; }
        public string PrintCond { get; set; }
        public string BillPrintTag { get; set; }
        public string ModifyCond { get; set; }
        public string UpdateDetailCond { get; set; }
        public string DeleteDetailCond { get; set; }
        public string DetailDoubleClickTip { get; set; }
        public string DetailOrderField { get; set; }
        public string MasterPreFix { get; set; }
        public string DetailPreFix { get; set; }
        public int BillFlag { get; set; }
        public int PrintFileType { get; set; }
        public int PanelHeight { get; set; }
        public int PanelWidth { get; set; }
        public int ParentHeight { get; set; }
        public int NewVer { get; set; }
        public bool CanCopy { get; set; }
        public bool CanImport { get; set; }
        public bool DefaultAddEmptyRow { get; set; }
        public bool SaveNullDetail { get; set; }
        public bool ApplyRefresh { get; set; }
        public bool SaveState { get; set; }
        public bool CanExport { get; set; }
    }

    /// <summary>
    /// 单据审批查看用的单据配置：单据配置加上审批查看的列
    /// </summary>
    public class BillAuditModel : BillModel
    {
        /// <summary>
        /// base(row) runs first, so every BillModel column is filled from this same row before the
        /// four audit columns are read. Both sets of columns come from the one row.
        /// </summary>
        public BillAuditModel(DataRow row) : base(row)
        {
            DetailFormKey = RowReader.Str(row, "DetailFormKey");
            AuditLoadDetailFlag = RowReader.Str(row, "AuditLoadDetailFlag");
            BackSelected = RowReader.Str(row, "BackSelected");
            DirId = RowReader.Str(row, "DirId");
        }

        public string DetailFormKey { get; set; }
        public string AuditLoadDetailFlag { get; set; }
        public string BackSelected { get; set; }
        public string DirId { get; set; }
    }

    /// <summary>
    /// 单据明细配置（取明细表）
    /// </summary>
    public class BillDetailModel
    {
        /// <summary>
        /// Reads nothing but DetailTable. It touches no other column and shares no code with
        /// BillModel, even though BillModel also has a DetailTable property.
        /// </summary>
        public BillDetailModel(DataRow row)
        {
            DetailTable = RowReader.Str(row, "DetailTable");
        }

        public string DetailTable { get; set; }
    }

    /// <summary>
    /// 条码录入的产品信息（P_ProductTab 的一行）
    /// </summary>
    public class BillBarCodeModel
    {
        /// <summary>
        /// Only six descriptive product columns are read. No product number or key column is read
        /// into this model.
        /// </summary>
        public BillBarCodeModel(DataRow row)
        {
            ProductName = RowReader.Str(row, "ProductName");
            ProductSpec = RowReader.Str(row, "ProductSpec");
            ProductModel = RowReader.Str(row, "ProductModel");
            ProductBrand = RowReader.Str(row, "ProductBrand");
            Color = RowReader.Str(row, "Color");
            ProductClassify = RowReader.Str(row, "ProductClassify");
        }

        public string ProductName { get; set; }
        public string ProductSpec { get; set; }
        public string ProductModel { get; set; }
        public string ProductBrand { get; set; }
        public string Color { get; set; }
        public string ProductClassify { get; set; }
    }
}
