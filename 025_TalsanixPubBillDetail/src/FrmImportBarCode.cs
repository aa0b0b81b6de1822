/*
 * Lets the user load barcode rows from an .xls file into a grid and tick them with an added
 * Boolean column "xd". Ticked rows are passed one by one to the caller through AddBaeCodeEvent.
 * Reading a file replaces _dtImport, and the select buttons then edit that table in place. Ticked
 * rows are deleted only after every callback for them returns true. Exporting writes the grid out
 * as a template with "xd" hidden.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;

namespace Talsanix.PubBillDetail
{
    /// <summary>
    /// 导入条码录入窗体
    /// </summary>
    public class FrmImportBarCode : BaseForm
    {
        /// <summary>
        /// Returns false to stop the import. The arguments are the row's 条码, 数量, 分组 and 检验单号 values
        /// as strings.
        /// </summary>
        public  delegate bool AddBarCodeEventHandler(string uCode,string uAmount,string uGroup,string uJydh);

        /// <summary>
        /// Called once per ticked row with no null check, so it must be assigned before the user
        /// confirms an import.
        /// </summary>
        public AddBarCodeEventHandler AddBaeCodeEvent;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private GridControlEx gridImport;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// 导入集合
        /// </summary>
        private DataTable _dtImport = new DataTable();
        private DevExpress.XtraEditors.SimpleButton btnReadExl;
        private DevExpress.XtraEditors.SimpleButton btnConfirmImport;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.SimpleButton btnAllSelect;
        private DevExpress.XtraEditors.SimpleButton btnInverseSelect;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private IContainer components = null;
        public FrmImportBarCode()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {   
            base.OnLoad(e);
            // Sets the grid's edit columns on load, before any file has been read.
            gridImport.SetEditColumns(BillImpl.SetBarCodeImportantColumns(), "");
        }
        /// <summary>
        /// 读取Excel文件
        /// </summary>
        private void btnReadExl_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileSelect = new OpenFileDialog
            {
                Title = @"导入文件选择",
                Filter = "Excel文件(*.xls)|*.xls"
            };
            if(fileSelect.ShowDialog()==DialogResult.OK)
            {
               // Replaces any table read earlier, so ticks made on a previous file are lost.
               _dtImport=gridImport.GridView.ToExcelDataTable(fileSelect.FileName, "", false);
                // Every imported row gets "xd" set to false, so nothing is ticked until the user
                // selects it; the other handlers read this column with Convert.ToBoolean.
                DataColumn dc = new DataColumn();
                dc.ColumnName = "xd";
                dc.DataType = Type.GetType("System.Boolean");
                dc.DefaultValue = false;
                _dtImport.Columns.Add(dc);
                gridImport.SetGridViewDataSource(_dtImport, true);

            }
        }
        /// <summary>
        /// 将选择数据导入系统
        /// </summary>
        private void btnConfirmImport_Click(object sender, EventArgs e)
        {
            if (MessageUtil.Show(ResourceKeys.IsImportantSelectBarCode, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Walks the grid view's data rows, not _dtImport directly.
                for (int i = 0; i < gridImport.GridView.DataRowCount; i++)
                {
                    var drRow = gridImport.GridView.GetDataRow(i);
                    if (Convert.ToBoolean(drRow["xd"]))
                    {
                        // A false return aborts the whole import. No finish message is shown and
                        // no rows are deleted, including those already passed.
                        if (!AddBaeCodeEvent(drRow["条码"].ToString(), drRow["数量"].ToString(), drRow["分组"].ToString(), drRow["检验单号"].ToString())) return;
                    }
                }
                MessageUtil.Show(ResourceKeys.BarCodeImportFinish);
                // Deletes backwards so removing a row does not shift the indexes still to visit.
                // For example, with rows 0 and 1 ticked out of 3, row 1 is deleted first and then
                // row 0.
                for (int i = gridImport.GridView.DataRowCount - 1; i >= 0; i--)
                {
                    DataRow drRow = gridImport.GridView.GetDataRow(i);
                    if (Convert.ToBoolean(drRow["xd"]))
                    {
                        drRow.Delete();
                    }
                }

            }
        }
        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// 条码选择
        /// </summary>
        private void btnAllSelect_Click(object sender, EventArgs e)
        {
            // Edits _dtImport directly and only changes rows that are not yet ticked.
            foreach (DataRow dr in _dtImport.Rows)
            {
                if (!Convert.ToBoolean(dr["xd"]))
                {
                    dr["xd"] = true;
                }
            }
        }
        /// <summary>
        /// 反选
        /// </summary>
        private void btnInverseSelect_Click(object sender, EventArgs e)
        {
            foreach (DataRow dr in _dtImport.Rows)
            {
                // Flips every row, so ticked rows become unticked and the reverse.
                dr["xd"] = !Convert.ToBoolean(dr["xd"]);
            }
            gridImport.SetGridViewDataSource(_dtImport, true);
        }
        /// <summary>
        /// 导出Excel模板
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Hides "xd" so the exported template holds only the data columns, then shows it again
            // after the export.
            var xdCol=gridImport.GridView.Columns.ColumnByFieldName("xd");
            xdCol.Visible = false;
            gridImport.gridControl.ToExcel("条码导出");
            xdCol.Visible = true;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnInverseSelect = new DevExpress.XtraEditors.SimpleButton();
            this.btnAllSelect = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfirmImport = new DevExpress.XtraEditors.SimpleButton();
            this.btnReadExl = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridImport = new Talsanix.Control.GridControlEx();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnExport);
            this.panelControl1.Controls.Add(this.btnInverseSelect);
            this.panelControl1.Controls.Add(this.btnAllSelect);
            this.panelControl1.Controls.Add(this.btnClose);
            this.panelControl1.Controls.Add(this.btnConfirmImport);
            this.panelControl1.Controls.Add(this.btnReadExl);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(699, 34);
            this.panelControl1.TabIndex = 0;
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(624, 4);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(65, 25);
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "导出模板";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnInverseSelect
            // 
            this.btnInverseSelect.Location = new System.Drawing.Point(288, 4);
            this.btnInverseSelect.Name = "btnInverseSelect";
            this.btnInverseSelect.Size = new System.Drawing.Size(65, 25);
            this.btnInverseSelect.TabIndex = 4;
            this.btnInverseSelect.Text = "反选";
            this.btnInverseSelect.Click += new System.EventHandler(this.btnInverseSelect_Click);
            // 
            // btnAllSelect
            // 
            this.btnAllSelect.Location = new System.Drawing.Point(218, 4);
            this.btnAllSelect.Name = "btnAllSelect";
            this.btnAllSelect.Size = new System.Drawing.Size(65, 25);
            this.btnAllSelect.TabIndex = 3;
            this.btnAllSelect.Text = "全选";
            this.btnAllSelect.Click += new System.EventHandler(this.btnAllSelect_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(147, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(65, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnConfirmImport
            // 
            this.btnConfirmImport.Location = new System.Drawing.Point(76, 4);
            this.btnConfirmImport.Name = "btnConfirmImport";
            this.btnConfirmImport.Size = new System.Drawing.Size(65, 25);
            this.btnConfirmImport.TabIndex = 1;
            this.btnConfirmImport.Text = "确认导入";
            this.btnConfirmImport.Click += new System.EventHandler(this.btnConfirmImport_Click);
            // 
            // btnReadExl
            // 
            this.btnReadExl.Location = new System.Drawing.Point(5, 4);
            this.btnReadExl.Name = "btnReadExl";
            this.btnReadExl.Size = new System.Drawing.Size(65, 25);
            this.btnReadExl.TabIndex = 0;
            this.btnReadExl.Text = "读取Excel";
            this.btnReadExl.Click += new System.EventHandler(this.btnReadExl_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(0, 440);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(699, 29);
            this.panelControl2.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(11, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(472, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "操作提示：请先读取需要导入条码的Excel文件，然后过滤数据核对后，点击【确认导入】";
            // 
            // gridImport
            // 
            this.gridImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridImport.Location = new System.Drawing.Point(0, 34);
            this.gridImport.Name = "gridImport";
            this.gridImport.Size = new System.Drawing.Size(699, 406);
            this.gridImport.TabIndex = 2;
            // 
            // FrmImportBarCode
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(699, 469);
            this.Controls.Add(this.gridImport);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.panelControl1);
            this.Name = "FormImportBarCode";
            this.Text = "条码录入";
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
