/*
 * Lets a user record the barcodes of one product on one bill detail line, with a limit on how many
 * may be entered. OnLoad checks the user's rights, then InitializeSetting loads the bill detail
 * definition, product labels and stored barcodes, and InitializeControl enables or hides the
 * editing controls from SysModel's flags. Every new code goes through AddUniqueCode, whether
 * typed, added by button or raised by the import dialog; it writes to the database and reloads the
 * grid. Save writes edited grid rows back, Delete removes selected rows, and Preview and Export
 * hand the data to a report and an Excel file. SysModel must be assigned before the form is shown,
 * since loading dereferences it.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.PubBillDetail
{
    /// <summary>
    /// 单据录入条码
    /// </summary>
    public partial class FrmInputBarCode : BaseForm
    {
        /// <summary>
        /// Disposed by the designer's Dispose override when the form is disposed with disposing set
        /// to true.
        /// </summary>
        private IContainer components = null;


        /// <summary>
        /// 输入条码参数
        /// </summary>
        public DynamicBillInputBarModel SysModel;

        /// <summary>
        /// 单据明细
        /// </summary>
        public BillDetailModel BillDetailModel;
        /// <summary>
        /// 条码管理基本信息
        /// </summary>
        public BillBarCodeModel BillBarCodeModel;
        private string _printSql2 = "";

        /// <summary>
        /// Chains to the titled constructor with an empty title, so _fromText is never null.
        /// </summary>
        public FrmInputBarCode()
            : this("")
        { }

        /// <summary>
        /// tabPage窗体标题
        /// </summary>
        public string _fromText;

        /// <summary>
        /// InitializeComponent builds the designer layout; the data-dependent setup waits for
        /// OnLoad, when SysModel is available.
        /// </summary>
        public FrmInputBarCode(string Fromtext)
        {
            InitializeComponent();
            _fromText = Fromtext;
        }

        /// <summary>
        /// Set from the detail table in InitializeSetting and only used there to query the bill
        /// detail row.
        /// </summary>
        private string _columnPrefix;

        /// <summary>
        /// Loads everything the grid and header need, in dependency order: the detail definition
        /// (by ParentDLLCoid) gives the detail table, which gives the column prefix, which is
        /// needed to look up the detail row. Each early return only shows a message. The form stays
        /// open with the remaining labels and grid empty, and OnLoad still goes on to
        /// InitializeControl.
        /// </summary>
        private void InitializeSetting()
        {
            Text = SysModel.FormText + @"单据号" + SysModel.BilldocumentId;
            var dtDb = BillImpl.GetBillDetail(SysModel.ParentDLLCoid);
            if (dtDb.Rows.Count == 0)
            {
                MessageUtil.Show(string.Format(ResourceKeys.ParameterError, SysModel.ParentDLLCoid));
                return;
            }

            BillDetailModel = new BillDetailModel(dtDb.Rows[0]);

            // The prefix is looked up per table, so it must be read after BillDetailModel is built
            // from the definition row.
            _columnPrefix = BaseImpl.GetColumnPrefix(BillDetailModel.DetailTable);

            var dt = BillImpl.GetBillDeatilInfo(BillDetailModel.DetailTable, _columnPrefix, SysModel.BilldocumentId, SysModel.DetailId);

            if (dt.Rows.Count < 1)
            {
                MessageUtil.Show(ResourceKeys.NotFindBarCodeInfo);
                return;
            }

            // The detail-row query above is only used as an existence check; dt is then reused for
            // the product row, whose first row fills the header labels.
            dt = BillImpl.GetProductInfo(SysModel.ProductId);
            BillBarCodeModel = new BillBarCodeModel(dt.Rows[0]);

            lbProductBrand.Text = BillBarCodeModel.ProductBrand;
            lbProductColor.Text = BillBarCodeModel.Color;
            lbProductId.Text = SysModel.ProductId;
            lbProductModel.Text = BillBarCodeModel.ProductModel;
            lbProductName.Text = BillBarCodeModel.ProductName;
            lbProductSpec.Text = BillBarCodeModel.ProductSpec;
            lbProductType.Text = BillBarCodeModel.ProductClassify;

            gridBarCode.SetReadOnlyColumns(BillImpl.SetProductBarCodeColumns(), "");
            // The grid's data comes from the stored barcodes for this module, bill and detail
            // line, not from anything cached on the form.
            gridBarCode.SetGridViewDataSource(BillImpl.GetProductBarCodeData(SysModel.ParentDLLCoid,
                                                                             SysModel.BilldocumentId,
                                                                             SysModel.DetailId), true);
            // The tip shows the expected count from SysModel.CodeCount next to the number of rows
            // loaded, e.g. 10 expected and 3 present.
            lbTip.Text = string.Format(ResourceKeys.BarCodeHintMsg, SysModel.CodeCount, gridBarCode.DataRowCount());
            // The handlers are also attached to the inner grid view and the inner text editor, so
            // keys pressed inside them reach the same handlers.
            gridBarCode.GridView.KeyDown += gridBarCode_KeyDown;
            txt_input.TextEdit.KeyDown += txt_input_KeyDown;

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WaitForm.ShowForm();
            try
            {
                // Rights are fetched by menu id when ModuleId is positive and by module code
                // otherwise; appending "" turns either result into a string for HasPrivilege to
                // test.
                SysModel.Privilege = SysModel.ModuleId> 0 ? BaseImpl.GetUserPurviewsByMenuId(SysModel.ModuleId + "") + "" : BaseImpl.GetUserPurviewsByMenuCode(SysModel.ModuleCode) + "";
                if (!SysModel.HasPrivilege())
                {
                    MessageUtil.Show(ResourceKeys.UnPurview);
                    // Close is called before any data is loaded, and the return keeps
                    // InitializeSetting from running on a form being closed.
                    Close();
                    return;
                }

                InitializeSetting();
                InitializeControl();

            }
            catch (Exception exception)
            {
                // Any load failure is logged and shown rather than rethrown, so the form can open
                // with partial data; the finally block always hides the wait form.
                LogHelper.Instance.WriteError(exception, LogType.StandardRprise);
                MessageUtil.Show(exception);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }

        /// <summary>
        /// With IsView false, adding, deleting, importing and the input boxes are turned off. Save
        /// is enabled only when IsView is true and IsEdit is false, e.g. IsView true and IsEdit
        /// true still disables Save.
        /// </summary>
        private void InitializeControl()
        {
            if (!SysModel.IsView)
            {
                btnAdd.Enabled = false;
                btnDelete.Enabled = false;
                btnImport.Enabled = false;
                txt_input.Visible = false;
                txt_Count.Visible = false;
            }
            if (!SysModel.IsView || SysModel.IsEdit)
            {
                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// 添加单独条码
        /// </summary>
        /// <param name="uCode"></param>
        /// <param name="uAmount"></param>
        /// <param name="uGroup"></param>
        /// <param name="uJyBillNo"></param>
        /// <returns></returns>
        private bool AddUniqueCode(string uCode, string uAmount, string uGroup, string uJyBillNo)
        {
            // An empty or null code is rejected silently, so pressing Enter in a blank input box
            // shows no message.
            if (string.IsNullOrEmpty(uCode)) return false;

            // The limit is checked before the duplicate check, so once the grid holds CodeCount
            // rows even a code already present returns false. For example, with CodeCount 5 and 5
            // rows, any further code is refused.
            if (SysModel.CodeCount <= gridBarCode.GridView.DataRowCount)
            {
                MessageUtil.Show(ResourceKeys.InputCountGTR);
                return false;
            }

            // A code already in the grid is not inserted again; the method only selects its row
            // and returns true.
            var row = gridBarCode.GridView.LocateByValue("uniqueCode", uCode);
            if (row < 0)
            {
                // Each new code gets its own serial number; a blank result stops the insert before
                // anything is written.
                var serialNumber = BillImpl.GetBillNo("'FIXED'", "");
                if (string.IsNullOrWhiteSpace(serialNumber))
                {
                    MessageUtil.Show(ResourceKeys.CreateSerialNumberFail);
                    return false;
                }
                var result = BillImpl.InsertProductBarCodeData(SysModel.ModuleCode,
                                                               SysModel.ParentDLLCoid,
                                                               SysModel.BilldocumentId,
                                                               SysModel.DetailId,
                                                               uCode,
                                                               SysModel.ProductId,
                                                               serialNumber,
                                                               uAmount,
                                                               uGroup,
                                                               uJyBillNo);
                // A result below 1 is treated as a failed insert and the grid is left unchanged.
                if (result < 1)
                {
                    MessageUtil.Show(ResourceKeys.SaveFault);
                    return false;
                }

                // The grid is reloaded from the database instead of gaining a local row, so it
                // shows exactly what was stored. Row handles may change on reload, so the code is
                // located again afterwards.
                gridBarCode.SetGridViewDataSource(BillImpl.GetProductBarCodeData(SysModel.ParentDLLCoid,
                                                                                 SysModel.BilldocumentId,
                                                                                 SysModel.DetailId), true);
                lbTip.Text = string.Format(ResourceKeys.BarCodeHintMsg, SysModel.CodeCount, gridBarCode.GridView.DataRowCount);
                // The new code is selected from the reloaded grid.
                row = gridBarCode.GridView.LocateByValue("uniqueCode", uCode);
            }
            // Selection is cleared first so that only the added or matched code ends up selected.
            gridBarCode.GridView.ClearSelection();
            gridBarCode.GridView.SelectRow(row);
            return true;
        }

        #region 导入条码

        /// <summary>
        /// 导入实体
        /// </summary>
        private void btnInput_Click(object sender, EventArgs e)
        {
            // The import dialog is given AddUniqueCode as its handler, so imported codes pass the
            // same empty, limit and duplicate checks as typed ones.
            var f = new FrmImportBarCode();
            f.AddBaeCodeEvent += AddUniqueCode;
            f.ShowDialog();
        }

        #endregion

        #region 导出

        /// <summary>
        /// 导出
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // The form title passed to the constructor is used as the export name.
            gridBarCode.GridControl.ToExcel(_fromText);
        }
        #endregion

        #region 条码预览

        /// <summary>
        /// 条码预览
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            // Both queries are passed as text to the report loaded from barcodePreview1.rmf: the
            // first supplies the header values from the labels, the second selects the stored
            // barcode rows for this module, bill and detail line.
            var printPath = PubUtil.PrintFileAbsolutelyPath;
            const string frmName = "barcodePreview1.rmf";
            var printSql = string.Format("select '{0}' as Billdocument_Id,'{1}' as model,'{2}' as ProductId,'{3}' as pl,'{4}' as pp,'{5}' as gg,'{6}' as ys",
                                         EscapeSql(SysModel.BilldocumentId), EscapeSql(lbProductModel.Text), EscapeSql(SysModel.ProductId), EscapeSql(lbProductType.Text), EscapeSql(lbProductBrand.Text), EscapeSql(lbProductSpec.Text), EscapeSql(lbProductColor.Text));
            var printSql2 = string.Format("select * from wms_productBarcode where modid='{0}' and primaryKey='{1}' and mxid='{2}'", EscapeSql(SysModel.ParentDLLCoid), EscapeSql(SysModel.BilldocumentId), EscapeSql(SysModel.DetailId));
            DelphiHelper.LoadDelphiDll(printPath, printPath, frmName, printSql, printSql2, 1, "");
        }

        /// <summary>
        /// SQL字符串值转义
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubling each single quote keeps a quote inside a value within the quoted literal;
            // null becomes an empty string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        #endregion

        #region 验证条码
        /// <summary>
        /// 文本回车验证条码
        /// </summary>
        private void txt_input_KeyDown(object sender, KeyEventArgs e)
        {
            // Input is ignored unless IsView is true, the same flag that hides the input boxes in
            // InitializeControl.
            if (!SysModel.IsView) return;
            if (e.KeyCode == Keys.Return)
            {
                var barCode = txt_input.EditText.Trim();
                // Text after an '&' overrides the quantity. For example, "A123&3" sets the count
                // box to 3 and adds code A123 with amount "3"; without '&' the current count text
                // is used.
                var parts = barCode.Split('&');
                if (parts.Length > 1)
                {
                    txt_Count.EditText = parts[1];
                }
                AddUniqueCode(parts[0], txt_Count.EditText.Trim(), "", "");
                // Both boxes are reset after every Enter, whether or not the add succeeded, so the
                // count goes back to 1 for the next scan.
                txt_input.EditText = "";
                txt_Count.EditText = "1";
            }
        }

        /// <summary>
        /// gird数据批处理
        /// </summary>
        private void gridBarCode_KeyDown(object sender, KeyEventArgs e)
        {
            object value;
            // Ctrl+C copies the focused cell's value and marks the key handled; a null cell is not
            // copied and leaves the key unhandled.
            if (e.Control & e.KeyCode == Keys.C)   //复制
            {
                value = gridBarCode.GridView.GetFocusedRowCellValue(gridBarCode.GridView.FocusedColumn);
                if (value != null)
                {
                    Clipboard.SetDataObject(value);
                    e.Handled = true;
                }
            }

            // F6 and F7 copy the focused cell's value down its column from the focused row to the
            // last row. F6 fills only cells that are null, empty or "0"; F7 overwrites every cell.
            // It needs an editable column and view, exactly one selected cell, and the user's
            // confirmation. For example, focus on row 2 of 5 with value "X" and F6 fills rows 2 to
            // 4 where they are blank.
            if (e.KeyCode == Keys.F6 || e.KeyCode == Keys.F7)
            {
                GridColumn col = gridBarCode.GridView.FocusedColumn;
                if (col != null && gridBarCode.GridView.RowCount > 0 && col.OptionsColumn.AllowEdit && gridBarCode.GridView.OptionsBehavior.Editable)
                {
                    GridCell[] cells = gridBarCode.GridView.GetSelectedCells();
                    if (cells.Length == 1)
                    {
                        if (gridBarCode.GridView.FocusedRowHandle < gridBarCode.GridView.RowCount &&
                            MessageUtil.Show(ResourceKeys.IsChangeCurrentCellData, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            value = gridBarCode.GridView.GetFocusedRowCellValue(col);
                            if (value != null)
                            {
                                int row = gridBarCode.GridView.FocusedRowHandle;
                                for (int i = row; i < gridBarCode.GridView.RowCount; i++)
                                {
                                    // Focus is moved to each row in turn, so it ends on the last
                                    // row; PostEditor pushes each value into the data source.
                                    gridBarCode.GridView.FocusedRowHandle = i;
                                    //复制单元格的值到选择的多个单元格
                                    object val = gridBarCode.GridView.GetRowCellValue(i, col);

                                    if (e.KeyCode == Keys.F6)
                                    {
                                        //复制值到选择的为空的单元格
                                        if (val == null || val.ToString() == "0" || val.ToString() == "")
                                            gridBarCode.GridView.SetRowCellValue(i, col, value);
                                    }
                                    else
                                        gridBarCode.GridView.SetRowCellValue(i, col, value);
                                    gridBarCode.GridView.PostEditor();
                                }
                                e.Handled = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region 保存条码
        /// <summary>
        /// 保存条码
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing the editor and updating the current row commit any cell still being
                // edited, so its change shows in the table's RowState below.
                gridBarCode.GridView.CloseEditor();
                gridBarCode.GridView.UpdateCurrentRow();
                var dt = gridBarCode.GridControl.DataSourceTable();

                // Saving goes on only if at least one row is Modified; rows that were only added
                // or left unchanged do not count.
                if (dt.Rows.Count > 0 &&
                    dt.Rows.Cast<DataRow>().FirstOrDefault(x => x.RowState == DataRowState.Modified) != null)
                {
                    if (MessageUtil.Show(ResourceKeys.IsSaveApplyData, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        WaitForm.ShowForm(ResourceKeys.Handing);

                        // Edited rows are written back first; the save model that follows is then
                        // sent with the detail id and module id.
                        BillImpl.UpdateProductBarCodeData(dt);

                        var m = new BaseSaveModel
                                {
                                    BaseSaveType = SaveType.CreateSql,//手工
                                    BaseSql = "select 1",//sql
                                    KeyField = "",  //table key
                                    FieldValue = SysModel.DetailId,  //detail key
                                    MenuCode = SysModel.ParentDLLCoid,//modid
                                    TableName = ""  //tablename
                                };

                        var result1 = BaseModuleImpl.SaveBasePanelData(m);
                        // Only a result of exactly 1 reloads the grid from the database; any other
                        // value shows the message left in m.FaultMsg.
                        if (result1 == 1)
                        {
                            gridBarCode.SetGridViewDataSource(BillImpl.GetProductBarCodeData(SysModel.ParentDLLCoid,
                                                                                             SysModel.BilldocumentId,
                                                                                             SysModel.DetailId), true);
                        }
                        else
                        {
                            MessageUtil.Show(m.FaultMsg);
                        }

                    }
                }
                else
                {
                    MessageUtil.Show(ResourceKeys.UnUpdateData);
                }
            }
            catch (Exception ex)
            {
                // Exception messages that contain "ix" are replaced by the duplicate-input
                // message; all others are shown as they are.
                MessageUtil.Show(ex.Message.Contains("ix") ? ResourceKeys.InputRepeatData : ex.Message);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }
        #endregion

        #region 删除行
        /// <summary>
        /// 根据主键--删除行
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {

            try
            {
                var result1 = gridBarCode.GridView.GetSelectedRows();
                if (result1.Length > 0)
                {
                    if (MessageUtil.Show(string.Format(ResourceKeys.DeleteRows, result1.Length),
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        WaitForm.ShowForm(ResourceKeys.Handing);

                        // Each selected row is deleted in the database in turn. The grid rows are
                        // removed only after every delete succeeds; a failure returns at once,
                        // leaving the grid unchanged and the later rows untouched.
                        foreach (var i in result1)
                        {
                            var dr = gridBarCode.GridView.GetDataRow(i);

                            var result = BillImpl.DeleteProductBarCodeData(SysModel.ModuleCode,
                                                                           SysModel.BilldocumentId,
                                                                           SysModel.DetailId,
                                                                           dr);
                            if (result < 1)
                            {
                                MessageUtil.Show(ResourceKeys.SaveFault);
                                return;
                            }
                        }
                        //删除行
                        gridBarCode.GridView.DeleteSelectedRows();
                        // The tip is recounted from the grid after the removal, e.g. 10 expected
                        // and 2 present.
                        lbTip.Text = string.Format(ResourceKeys.BarCodeHintMsg, SysModel.CodeCount,
                                                   gridBarCode.GridView.DataRowCount);
                    }
                }
                else
                {
                    MessageUtil.Show(ResourceKeys.SelectRowIsNull);
                }
            }
            catch (Exception ex)
            {
                MessageUtil.Show(ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }
        #endregion

        #region 添加行
        /// <summary>
        /// 添加行
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                WaitForm.ShowForm(ResourceKeys.DataSaving);
                // Unlike Enter in the input box, the text is passed untrimmed and not split on
                // '&', and the count box is not reset.
                AddUniqueCode(txt_input.EditText, txt_Count.EditText, "", "");
                txt_input.EditText = "";
            }
            catch (Exception exception)
            {
                MessageUtil.Show(exception);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }
        #endregion
    }
}
