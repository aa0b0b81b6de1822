/*
 * Turns one DataRow of bill-source settings into read-only properties, all set once in the
 * constructor through private setters. Text values are built as "" + value, so DBNull becomes an
 * empty string. Number fields treat empty as 0. Two flags read optional columns, and every other
 * column must exist in the row's table.
 */
using System;
using System.Data;

namespace Talsanix.PubBill.Model
{
    public class BillSourceModel
    {
        public int Id
        {
            get;
            private set;
        }
        public int SourceType
        {
            get;
            private set;
        }
        public int LoadBom
        {
            get;
            private set;
        }
        public bool CadDragDetail
        {
            get;
            private set;
        }
        public string UserName
        {
            get;
            private set;
        }
        public string FormKey
        {
            get;
            private set;
        }
        public string SourceKeyField
        {
            get;
            private set;
        }
        public string SourceResult
        {
            get;
            private set;
        }
        public string SourceSql
        {
            get;
            private set;
        }
        public string DetailSql
        {
            get;
            private set;
        }
        public string BomSql
        {
            get;
            private set;
        }
        public string BomCaption
        {
            get;
            private set;
        }
        public string DetailEnableCond
        {
            get;
            private set;
        }
        public string CodeInputSql
        {
            get;
            private set;
        }
        public string CodeInputCaption
        {
            get;
            private set;
        }
        public string CodeInputHint { get; private set; }
        public string SearchDefaultField { get; private set; }
        public string DetailEnableMsg { get; private set; }
        public bool SaveRefreshFlag
        {
            get; private set;
        }
        public BillSourceModel(DataRow item)
        {
            // With a null row every property keeps its default: 0 for ints, false for bools and
            // null, not empty, for strings.
            if (item == null)
                return;
            // Unlike the other numbers, Id has no empty check, so an empty or DBNull value makes
            // Convert.ToInt32("") throw FormatException.
            Id = Convert.ToInt32("" + item["Id"]);
            // An empty value gives 0 and "3" gives 3. Text that is not a number still throws.
            SourceType = string.IsNullOrEmpty("" + item["sourceType"]) ? 0 : Convert.ToInt32("" + item["sourceType"]);
            LoadBom = string.IsNullOrEmpty("" + item["loadbom"]) ? 0 : Convert.ToInt32("" + item["loadbom"]);
            // The value is inverted: "1" gives false, while an empty or any other value gives
            // true. A table without the column also gives true.
            CadDragDetail = item.Table.Columns.Contains("dragDetailEnable") ? "1" != "" + item["dragDetailEnable"] : true;
            // These columns are required, because the DataRow indexer throws ArgumentException for
            // an unknown column name.
            UserName = "" + item["userName"];
            FormKey = "" + item["FormKey"];
            SourceKeyField = "" + item["sourceKeyField"];
            SourceResult = "" + item["sourceResult"];
            SourceSql = "" + item["SourceSql"];
            DetailSql = "" + item["DetailSql"];
            BomSql = "" + item["BomSql"];
            BomCaption = "" + item["BomCaption"];
            DetailEnableCond = "" + item["DetailEnableCond"];
            CodeInputSql = "" + item["CodeInputSql"];
            CodeInputCaption = "" + item["CodeInputCaption"];
            CodeInputHint = "" + item["CodeInputHint"];
            SearchDefaultField = "" + item["SearchDefault"];
            DetailEnableMsg = "" + item["DetailEnableMsg"];
            // True only when the column exists and holds exactly "1". For example, "true" or an
            // empty value gives false.
            SaveRefreshFlag = item.Table.Columns.Contains("SaveRefreshFlag") && "1".Equals("" + item["SaveRefreshFlag"]);
        }
    }
}
