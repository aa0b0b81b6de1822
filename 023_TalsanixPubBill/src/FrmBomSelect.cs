/*
 * Shows BOM rows in a checkbox grid so the user can pick which ones join the bill detail. The
 * caller sets BomDataTable, and optionally GridColumns and Caption, then shows the dialog. On OK
 * it reads SelectBomRows and OnlyPopup. All rows start checked, and the select-all box toggles
 * every row at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using Talsanix.Control;
using Talsanix.Util;

namespace Talsanix.PubBill
{
    /// <summary>
    /// BOM 选择：勾选要加入单据明细的 BOM 行；勾选“不再弹出”后本次录入的其余行直接全部加入
    /// </summary>
    public class FrmBomSelect : BaseForm
    {
        #region 变量
        /// <summary>
        /// Name of the unbound checkbox column. It has no data property, so ticking rows never
        /// alters BomDataTable.
        /// </summary>
        private const string CheckColumn = "__选择";
        private DataGridView gridBom;
        private CheckBox chkAll;
        private CheckBox chkOnlyPopup;
        private Button btnOk;
        private Button btnCancel;
        private Panel plBottom;
        #endregion

        public FrmBomSelect()
        {
            InitializeComponent();
        }

        #region 属性
        /// <summary>
        /// 窗体标题
        /// </summary>
        public string Caption
        {
            get { return this.Text; }
            // Null or empty captions are ignored, so the default title remains.
            set { if (!string.IsNullOrEmpty(value)) this.Text = value; }
        }

        /// <summary>
        /// 显示的列（来源明细表格的列）
        /// </summary>
        public GridColumnCollection GridColumns { get; set; }

        /// <summary>
        /// BOM 数据
        /// </summary>
        public DataTable BomDataTable { get; set; }

        /// <summary>
        /// 不再弹出
        /// </summary>
        public bool OnlyPopup
        {
            get { return chkOnlyPopup.Checked; }
        }

        /// <summary>
        /// 选中的 BOM 行
        /// </summary>
        public DataRow[] SelectBomRows { get; private set; }
        #endregion

        #region 事件
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // With no BOM data the grid stays empty, and OK only reports that nothing is
                // selected.
                if (BomDataTable == null)
                {
                    return;
                }
                // Columns are built by hand so the checkbox comes first and only the chosen data
                // columns appear.
                gridBom.AutoGenerateColumns = false;
                gridBom.Columns.Clear();
                gridBom.Columns.Add(new DataGridViewCheckBoxColumn { Name = CheckColumn, HeaderText = "选择", Width = 40 });
                foreach (DataColumn column in BomDataTable.Columns)
                {
                    GridColumn gridColumn = FindGridColumn(column.ColumnName);
                    // When GridColumns is given, only columns with a visible matching grid column
                    // are shown, under that column's caption. When GridColumns is null, every data
                    // column is shown under its own name.
                    if (GridColumns != null && (gridColumn == null || !gridColumn.Visible))
                    {
                        continue;
                    }
                    gridBom.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        Name = column.ColumnName,
                        DataPropertyName = column.ColumnName,
                        HeaderText = gridColumn == null ? column.ColumnName : gridColumn.Caption,
                        ReadOnly = true
                    });
                }
                gridBom.DataSource = BomDataTable;
                SetAllChecked(true);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }

        private GridColumn FindGridColumn(string fieldName)
        {
            if (GridColumns == null)
            {
                return null;
            }
            // Matches field names case-insensitively and returns the first hit, or null when there
            // is none.
            foreach (GridColumn item in GridColumns)
            {
                if (string.Equals(item.FieldName, fieldName, StringComparison.OrdinalIgnoreCase))
                {
                    return item;
                }
            }
            return null;
        }

        private void SetAllChecked(bool isChecked)
        {
            foreach (DataGridViewRow row in gridBom.Rows)
            {
                row.Cells[CheckColumn].Value = isChecked;
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Commits a checkbox click still in edit mode, so the last toggled row is counted.
            gridBom.EndEdit();
            List<DataRow> rows = new List<DataRow>();
            foreach (DataGridViewRow row in gridBom.Rows)
            {
                DataRowView view = row.DataBoundItem as DataRowView;
                // Only a cell holding a boxed true counts; unset cells are treated as unchecked.
                if (view != null && true.Equals(row.Cells[CheckColumn].Value))
                {
                    rows.Add(view.Row);
                }
            }
            if (rows.Count == 0)
            {
                MessageUtil.Show("请选择BOM明细!");
                return;
            }
            SelectBomRows = rows.ToArray();
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region 界面
        /// <summary>
        /// chkAll starts checked before its handler is attached, which matches the all-checked
        /// state OnLoad sets. The grid is added before the bottom panel so it fills the space the
        /// panel leaves.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridBom = new DataGridView();
            this.chkAll = new CheckBox();
            this.chkOnlyPopup = new CheckBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.plBottom = new Panel();
            this.SuspendLayout();
            this.gridBom.Dock = DockStyle.Fill;
            this.gridBom.AllowUserToAddRows = false;
            this.gridBom.AllowUserToDeleteRows = false;
            this.gridBom.RowHeadersVisible = false;
            this.gridBom.BackgroundColor = Color.White;
            this.chkAll.Text = "全选";
            this.chkAll.Checked = true;
            this.chkAll.Location = new Point(10, 10);
            this.chkAll.AutoSize = true;
            this.chkAll.CheckedChanged += (s, e) => SetAllChecked(chkAll.Checked);
            this.chkOnlyPopup.Text = "不再弹出";
            this.chkOnlyPopup.Location = new Point(80, 10);
            this.chkOnlyPopup.AutoSize = true;
            this.btnOk.Text = "确定";
            this.btnOk.Size = new Size(75, 26);
            this.btnOk.Location = new Point(420, 6);
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.Click += new EventHandler(this.OnOkClick);
            this.btnCancel.Text = "取消";
            this.btnCancel.Size = new Size(75, 26);
            this.btnCancel.Location = new Point(502, 6);
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.plBottom.Dock = DockStyle.Bottom;
            this.plBottom.Size = new Size(584, 38);
            this.plBottom.Controls.Add(this.chkAll);
            this.plBottom.Controls.Add(this.chkOnlyPopup);
            this.plBottom.Controls.Add(this.btnOk);
            this.plBottom.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(584, 361);
            this.Controls.Add(this.gridBom);
            this.Controls.Add(this.plBottom);
            this.Name = "FrmBomSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "BOM选择";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
