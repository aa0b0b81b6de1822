/*
 * Lets the user split a bill detail row across records of a linked module. The module's menu row
 * supplies the record SQL and primary key, and its grid column settings supply the amount column.
 * Each listed record starts with the quantity FpRows already allocates to it. The caller sets
 * SelectRowItem and FpRows before showing the dialog. After an OK result it reads SelectedRows
 * with AmountField and RecordPrimaryField to learn which record got how much.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.PubBill
{
    /// <summary>
    /// 手工分配：按单据的弹出关联模块(PopupUnionCode)列出可分配记录，在可编辑的数量列输入分配数量，
    /// 数量大于 0 的行作为分配结果返回（每行带记录主键 RecordPrimaryField 和数量 AmountField）
    /// </summary>
    public class FrmBaseSelect : BaseForm
    {
        #region 变量
        private readonly DynamicBaseSelectModel mSysModel;
        private readonly MyControl mParentControl;
        private readonly GridControlEx mParentGrid;
        private GridControlEx gcSelect;
        private Button btnOk;
        private Button btnCancel;
        private Panel plBottom;
        #endregion

        public FrmBaseSelect(DynamicBaseSelectModel model, MyControl parentControl, GridControlEx parentGrid)
        {
            mSysModel = model;
            mParentControl = parentControl;
            mParentGrid = parentGrid;
            InitializeComponent();
        }

        #region 属性
        /// <summary>
        /// 要分配的单据明细行
        /// </summary>
        public DataRow SelectRowItem { get; set; }

        /// <summary>
        /// 该明细行已分配的行
        /// </summary>
        public DataRow[] FpRows { get; set; }

        /// <summary>
        /// 其他明细行已分配的行
        /// </summary>
        public DataRow[] FpOtherRows { get; set; }

        /// <summary>
        /// 分配数量字段（关联模块表格中可编辑的列）
        /// </summary>
        public string AmountField { get; private set; }

        /// <summary>
        /// 分配记录主键字段
        /// </summary>
        public string RecordPrimaryField { get; private set; }

        /// <summary>
        /// 分配结果
        /// </summary>
        public DataRow[] SelectedRows { get; private set; }
        #endregion

        #region 初始化
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                WaitForm.ShowForm(null);
                // Without a menu row for ModuleCode the dialog stays open with an empty grid and
                // AmountField unset, so OK then does nothing.
                DataRow menuRow = MainImpl.GetSystemdllTab(mSysModel.ModuleCode);
                if (menuRow == null)
                {
                    MessageUtil.Show(string.Format(ResourceKeys.NotFoundMenu, mSysModel.ModuleCode));
                    return;
                }
                ModuleModel module = new ModuleModel(menuRow);
                // The module's own key setting wins; the base primary key lookup is used only when
                // that setting is empty.
                RecordPrimaryField = string.IsNullOrEmpty(module.ParmaryKey) ? BaseImpl.GetBasePrimaryKey(mSysModel.ModuleCode) : module.ParmaryKey;

                DataTable dtColumns = BaseModuleImpl.GetBaseGridColumns(mSysModel.ModuleCode);
                // The amount column is the first column whose edit flag, trimmed, is "0" or
                // "False" in any case. For example, flags "1", "1", "0" pick the third row's
                // fieldname.
                DataRow amountRow = dtColumns.Rows.Cast<DataRow>().FirstOrDefault(x => "0".Equals(string.Concat(x["edit"]).Trim()) || "False".Equals(string.Concat(x["edit"]).Trim(), StringComparison.OrdinalIgnoreCase));
                if (amountRow == null)
                {
                    MessageUtil.Show(ResourceKeys.ModuleConfigError + "(未设置可编辑的分配数量列)");
                    return;
                }
                AmountField = string.Concat(amountRow["fieldname"]);
                gcSelect.SetEditColumns(dtColumns, GridCustomColumnStruct.BaseMainGridView + mSysModel.ModuleCode);

                // User placeholders are replaced first. When a detail row is given, its values are
                // then substituted into the same SQL.
                string sql = ReplaceHelper.ReplaceUserInfo(module.MenuSql);
                if (SelectRowItem != null)
                {
                    sql = ReplaceHelper.ReplaceRowParam(SelectRowItem, sql);
                }
                DataTable dtData = BaseImpl.GetDataTableResult(sql);
                // A result set without the amount column gets one of type decimal, so every record
                // has a quantity cell.
                if (!dtData.Columns.Contains(AmountField))
                {
                    dtData.Columns.Add(AmountField, typeof(decimal));
                }
                foreach (DataRow row in dtData.Rows)
                {
                    // Prefills each record with what this detail row has already allocated to it,
                    // so earlier entries reappear when the dialog is reopened.
                    row[AmountField] = GetAllocated(FpRows, row);
                }
                dtData.AcceptChanges();
                gcSelect.SetGridViewDataSource(dtData);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }

        /// <summary>
        /// 该记录在已分配行中的数量
        /// </summary>
        private decimal GetAllocated(DataRow[] rows, DataRow record)
        {
            // Sums the amounts of all rows whose key text equals the record's key text. For
            // example, two rows with key "A" and amounts 2 and 3.5 give 5.5 for record "A".
            // Amounts that do not parse as decimal are skipped. A null row set, or a key column
            // missing from the record, gives 0.
            decimal amount = 0;
            if (rows == null || string.IsNullOrEmpty(RecordPrimaryField) || !record.Table.Columns.Contains(RecordPrimaryField))
            {
                return amount;
            }
            foreach (DataRow row in rows.Where(x => x.Table.Columns.Contains(RecordPrimaryField) && x.Table.Columns.Contains(AmountField)))
            {
                decimal value;
                if (string.Concat(row[RecordPrimaryField]) == string.Concat(record[RecordPrimaryField]) && decimal.TryParse(string.Concat(row[AmountField]), out value))
                {
                    amount += value;
                }
            }
            return amount;
        }
        #endregion

        #region 事件
        private void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                gcSelect.GridView.CloseEditor();
                gcSelect.GridView.UpdateCurrentRow();
                DataTable dtData = gcSelect.GridControl.DataSource as DataTable;
                if (dtData == null || string.IsNullOrEmpty(AmountField))
                {
                    return;
                }
                List<DataRow> rows = new List<DataRow>();
                foreach (DataRow row in dtData.Rows)
                {
                    decimal value;
                    // Keeps rows with a parsable quantity above 0; blank, zero, negative and
                    // deleted rows are left out. Prefilled quantities count too, so earlier
                    // allocations are returned again unless the user clears them.
                    if (row.RowState != DataRowState.Deleted && decimal.TryParse(string.Concat(row[AmountField]), out value) && value > 0)
                    {
                        rows.Add(row);
                    }
                }
                // With nothing allocated, the message is shown and the dialog stays open.
                if (rows.Count == 0)
                {
                    MessageUtil.Show("请输入分配数量!");
                    return;
                }
                SelectedRows = rows.ToArray();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
        #endregion

        #region 界面
        /// <summary>
        /// The filling grid is added before the bottom panel, so the panel docks along the bottom
        /// first and the grid takes the rest. Cancel closes through its DialogResult, while OK goes
        /// through OnOkClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.gcSelect = new GridControlEx();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.plBottom = new Panel();
            this.SuspendLayout();
            this.gcSelect.Dock = DockStyle.Fill;
            this.btnOk.Text = "确定";
            this.btnOk.Size = new Size(75, 26);
            this.btnOk.Location = new Point(620, 6);
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.Click += new EventHandler(this.OnOkClick);
            this.btnCancel.Text = "取消";
            this.btnCancel.Size = new Size(75, 26);
            this.btnCancel.Location = new Point(702, 6);
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.plBottom.Dock = DockStyle.Bottom;
            this.plBottom.Size = new Size(784, 38);
            this.plBottom.Controls.Add(this.btnOk);
            this.plBottom.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(784, 461);
            this.Controls.Add(this.gcSelect);
            this.Controls.Add(this.plBottom);
            this.Name = "FrmBaseSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "分配";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
