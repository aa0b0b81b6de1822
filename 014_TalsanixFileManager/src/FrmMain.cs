/*
 * Shows the attachments of one record. A category tree sits on the left, a panel of tiles on the
 * right and detail tabs at the bottom. OnLoad loads two menu rows and binds the tree. It then
 * narrows AttachModelObj.MenuSql to the record's directory and fills the tile panel; every later
 * query (tree selection, search, folder counts) appends " and ..." conditions to that string. Tile
 * right-click actions pass through AttachImpl permission checks, then AttachHelper. AttachHelper
 * reports completion through window messages that DefWndProc forwards, so the preview and delete
 * handlers run later. Between them, _currentFileNo and _currentFilePath carry the pending preview,
 * and _attachList keeps tile order for re-layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;
using DevExpress.XtraEditors;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraRichEdit;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraTab;
using Talsanix.FileManager.Properties;

namespace Talsanix.FileManager
{
    /// <summary>
    /// 文件管理
    /// </summary>
    public class FrmMain : BaseForm
    {

        #region - 属性 -

        /// <summary>
        /// 附件系统模块实体（文件管理模块实体）
        /// </summary>
        public DynamicFileManagerModel SysModelObj;

        /// <summary>
        /// 模块实体
        /// </summary>
        public ModuleModel ModuleModelObj;

        /// <summary>
        /// 查询参数
        /// </summary>
        public MyControl SearchObj;

        /// <summary>
        /// 文件管理菜单模块实体
        /// </summary>
        public ModuleModel AttachModelObj;

       
        /// <summary>
        /// Directory id resolved in OnLoad from SysModelObj.DirId and ParmaryValue. It is appended
        /// to MenuSql as the parentId filter and passed as a string to upload and download.
        /// </summary>
        private int _directoryId;
        /// <summary>
        /// Panel client point where the left button went down; with _pointEnd it spans MouseRect.
        /// </summary>
        private System.Drawing.Point _pointStart;
        private System.Drawing.Point _pointEnd;
        /// <summary>
        /// Rubber-band selection rectangle in pl_main client coordinates. It is reset to Empty on
        /// mouse up.
        /// </summary>
        public Rectangle MouseRect = Rectangle.Empty;
        #endregion

        #region - 变量 -
        /// <summary>
        /// Running Y offset of the current tile row used by FileArrangement; ClearFilePanel resets
        /// it to 0.
        /// </summary>
        private int _locationY = 0;
        /// <summary>
        /// Number of tiles already placed on the current row; it multiplies the tile pitch when
        /// computing X.
        /// </summary>
        private int _number = 0;
        /// <summary>
        /// Row counter used to compute the Y of the next row on wrap; ClearFilePanel starts it at
        /// 1, not 0.
        /// </summary>
        private int _newLine = 0;
        /// <summary>
        /// Menu code of the attachment module. It keys the module row, fixed query fields, detail
        /// pages and the tile right-click menus.
        /// </summary>
        private string _attachMenuCode = "2005_1";
        /// <summary>
        /// Key of the tree node last selected. The back button trims two characters from it to
        /// reach the parent level.
        /// </summary>
        private string _speciNo = string.Empty;

        /// <summary>
        /// File number of the pending preview. Zero means none, and then
        /// AttachHelper_OnDownLoadSuccess skips CreateNewPdf.
        /// </summary>
        private int _currentFileNo = 0;
        /// <summary>
        /// Temp path awaiting preview. A non-empty value makes AttachHelper_OnDownLoadSuccess open
        /// it, then the value is cleared.
        /// </summary>
        private string _currentFilePath = string.Empty;
        /// <summary>
        /// Tiles from the last InitFilesControl in creation order. Resize and delete rebuild the
        /// layout from this list rather than from pl_main.Controls.
        /// </summary>
        private List<AttachControlEx> _attachList = new List<AttachControlEx>();

        /// <summary>
        /// Recomputed from pl_main.Controls on every access, so each use reflects the current
        /// selection; every child of pl_main is cast to AttachControlEx.
        /// </summary>
        private List<AttachControlEx> _attachSelectList
        {
            get { return pl_main.Controls.Cast<AttachControlEx>().Where(o => o.Selected).ToList(); }
        }
        /// <summary>
        /// Species numbers left by the back button, deepest first; the last element is the next
        /// go-forward target.
        /// </summary>
        private List<string> _backHistory = new List<string>();
        /// <summary>
        /// Extensions include the leading dot because they are compared with Path.GetExtension
        /// output.
        /// </summary>
        private string[] _imageExt = { ".bmp", ".dib", ".rle", ".emf", ".gif", ".jpg", ".jpeg", ".jpe", ".jif", ".pcx", ".dcx", ".pic", ".png", ".tga", ".tif", ".tiff", ".xif", ".wmf", ".jfif" };
        #endregion

        #region - 初始化 -
        /// <summary>
        /// 构造
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The base form's load runs first, then the data below is loaded while the wait form
            // is shown.
            base.OnLoad(e);
            try
            {
                WaitForm.ShowForm();
                // A null row means the attachment menu code is not configured, and nothing else is
                // initialised.
                DataRow dr = MainImpl.GetSystemdllTab(_attachMenuCode);
                if (dr == null)
                {
                    MessageUtil.Show(string.Format(ResourceKeys.NotFoundMenu, _attachMenuCode));
                }
                else
                {
                    // Module row of the host module, whose table, primary key and bitmap species
                    // the attachment actions use.
                    ModuleModelObj = new ModuleModel(MainImpl.GetSystemdllTab(SysModelObj.ModuleCode));
                    AttachModelObj = new ModuleModel(dr);
                    // An empty species value falls back to the module's MenuBmpSpec. This root
                    // drives both the tree binding and the folder tiles shown when no files match.
                    if (string.IsNullOrEmpty(SysModelObj.SpeciesValue))
                        SysModelObj.SpeciesValue = ModuleModelObj.MenuBmpSpec;

                    // The tree is bound and its AfterSelect handler attached before MenuSql gains
                    // the parentId suffix. Only user selections made after load see the suffixed
                    // SQL.
                    SetLeftTreeView();
                    _directoryId = AttachImpl.GetAttachDirectoryId(SysModelObj.DirId,SysModelObj.ParmaryValue);
                    // MenuSql is rewritten once here. Placeholders are replaced, then " and
                    // parentId=<id>" is appended, so all later appended conditions are also
                    // limited to this directory.
                    AttachModelObj.MenuSql = AttachModelObj.MenuSql.ReplaceParam() + " and parentId=" + _directoryId;
                    InitFilesControl(BaseImpl.GetDataTableResult(AttachModelObj.MenuSql));
                    // Builds the bottom tab pages; GetFileDetailEvent later fills their grids when
                    // a file tile is clicked.
                    tabBottomDetail.InitTabPages(GetBottomDetailGrid());
                    // Must follow the MenuSql rewrite, because the search control is built from
                    // the already filtered SQL.
                    SetSearchCond();
                    // Subscribes to static AttachHelper events; FrmMain_FormClosed unsubscribes
                    // them.
                    SetAttachEvent();
                    InitlizeSpiltLocation();
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and logged, and the form stays open with whatever was
                // initialised before the failure.
                MessageUtil.Show(ex);
                LogHelper.Instance.WriteError(ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }
        #endregion

        private void SetLeftTreeView()
        {
            // The field names must be set before BindTreeView. Each node's Name then holds its
            // SpeciesNo, which SelectedNodeChanged and every Nodes.Find call rely on.
            tvLeft.TreeNodeKeyField = "SpeciesNo";
            tvLeft.TreeNodeTextField = "SpeciesName";
            tvLeft.BindTreeView(AttachImpl.GetAttachSpecies(SysModelObj.SpeciesValue));
            tvLeft.TreeView.AfterSelect += SelectedNodeChanged;
        }

        #region - 文件树像左侧树选择 -
        protected void SelectedNodeChanged(object sender, TreeViewEventArgs e)
        {
            // Filters the listing by the selected node key with quotes doubled. For example, node
            // "0102" yields " and SpeciesNo= '0102' ".
            string strWhere = string.Format(" and {0}= '{1}' ", tvLeft.TreeNodeKeyField, e.Node.Name.Replace("'", "''"));
            // Updates both the navigation key and SysModelObj.SpeciesValue; InitFilesControl uses
            // the latter to list child folders when no files match.
            SysModelObj.SpeciesValue = _speciNo = e.Node.Name;
            // A leaf node has nothing deeper, so go-forward is disabled there.
            if (!(tvLeft.TreeView.SelectedNode.Nodes.Count > 0))
                btnGoForward.Enabled = false;
            // No matching rows makes InitFilesControl show child category folders instead of
            // files.
            InitFilesControl(BaseImpl.GetDataTableResult(((ModuleModel)AttachModelObj).MenuSql + strWhere));
        }
        #endregion

        #region - 查询控件 -
        private void SetSearchCond()
        {
            // Built from the current MenuSql, which already carries the parentId filter.
            SearchObj = new MyControl(AttachModelObj.MenuSql);
            DataTable dtSearch = BaseModuleImpl.GetCustomQueryFields(AttachModelObj.CondKey);
            SearchObj.ModuleId = SysModelObj.ModuleId;
            SearchObj.RememberRow = true;
            // Both parent fields are set to the tree key field name.
            SearchObj.ParentUnionField = SearchObj.ParentKeyField =  tvLeft.TreeNodeKeyField;
            // Custom query fields configured for CondKey take priority; otherwise the fixed field
            // combo and text box are used.
            if (dtSearch.Rows.Count > 0)
            {
                pl_top_search.Controls.Clear();
                SearchObj.OtherParams = SysModelObj.OtherParams();
                SearchObj.OnSearchBeforeCallBack += CustomSearch_Click;
                // The top panel takes the height returned by the generated search controls so they
                // fit.
                pl_top.Height = SearchObj.InitSearchControl(dtSearch, pl_top_search);
            }
            else
            {
                // Fixed fields fill cbField; its value member becomes the column name in
                // btnSearch_Click.
                DataTable dt = BaseModuleImpl.GetFixedQueryFields(_attachMenuCode);
                cbField.DisplayMember = "fieldText";
                cbField.ValueMember = "fieldName";
                cbField.DataSource = dt;
                SearchObj.InitDefaultSearchControl(dt,pl_top_search);
            }
        }
        #endregion
        #region - 附件右键菜单 -
        private ContextMenuStrip GetMenus()
        {
            // A new menu is built each call, and InitFilesControl calls this on every refresh.
            ContextMenuStrip csmenu = new ContextMenuStrip();
            ToolStripMenuItem tsmDownLoad = new ToolStripMenuItem("下载附件", null, tsmDownLoad_Click);
            ToolStripMenuItem tsmLock = new ToolStripMenuItem("锁定附件", null, tsmLock_Click);
            ToolStripMenuItem tsmUnlock = new ToolStripMenuItem("附件解锁", null, tmsUnlock_Click);
            ToolStripMenuItem tsmDelete = new ToolStripMenuItem("删除附件", null, tmsDelete_Click);
            ToolStripMenuItem tsmView = new ToolStripMenuItem("附件预览", null, tmsView_Click);
            //设置图片属性
            ToolStripMenuItem tsmAttch = new ToolStripMenuItem("关联附件", null, tmsUnion_Click);

    
            // In view mode download, unlock, delete and lock are disabled, and so is the panel's
            // upload item. Preview stays enabled.
            tsmUnlock.Enabled = tsmDelete.Enabled = tsmLock.Enabled = tsmDownLoad.Enabled = !SysModelObj.IsView;
            UpLoad.Enabled = !SysModelObj.IsView;

            // The link-image item appears only when IsUnionImage is set.
            tsmAttch.Visible = SysModelObj.IsUnionImage;
            csmenu.Items.AddRange(new ToolStripMenuItem[] { tsmAttch, tsmView, tsmDelete, tsmUnlock, tsmLock, tsmDownLoad });
            return csmenu;
        }

        /// <summary>
        /// 设置图片属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmsUnion_Click(object sender, EventArgs e)
        {
            // With no tile selected, a message is shown and nothing is linked.
            if (_attachSelectList.Count == 0)
            {
                MessageUtil.Show(ResourceKeys.NotSelectedFile);
                return;
            }
            var fileName = _attachSelectList[0].FileName;
            if (!string.IsNullOrEmpty(fileName))
            {
                // The extension is matched against _imageExt without regard to case. Only the first
                // selected file is linked.
                if (_imageExt.Contains(Path.GetExtension(fileName), StringComparer.OrdinalIgnoreCase))
                {
                    // Writes the file name into UnionColName of the host module table row matched
                    // by primary key and value. A positive count is reported as success.
                    var flag = AttachImpl.UpdateUnionAttach(ModuleModelObj.MenuTable, SysModelObj.UnionColName, fileName,
                        ModuleModelObj.ParmaryKey, SysModelObj.ParmaryValue);
                    MessageUtil.Show(flag > 0 ? ResourceKeys.OperSuccess : ResourceKeys.OperFault);
                }
                else
                {
                    MessageUtil.Show(ResourceKeys.UnionFileExt);
                }
            }
        }

        #region - 右键菜单处理事件 -
        /// <summary>
        /// 下载附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmDownLoad_Click(object sender, EventArgs e)
        {
            // A message is shown and nothing is downloaded when no tile is selected.
            if (_attachSelectList.Count == 0)
            {
                MessageUtil.Show(ResourceKeys.NotSelectedFile);
                return;
            }
            string deleteIds = string.Empty;
            foreach (AttachControlEx item in _attachSelectList)
            {
                // Selected file numbers are joined with commas. For example, 5 and 9 give "5,9,"
                // and Trim turns that into "5,9".
                deleteIds += item.FileNo + ",";
            }
            // Clears the pending preview so the download-success handler, which also fires for
            // this download, opens no preview.
            _currentFileNo = 0;
            _currentFilePath = string.Empty;
            AttachHelper.DownLoadFile(this.Handle, deleteIds.Trim(','),_directoryId+"");
        }
        /// <summary>
        /// 上传附件
        /// </summary>
        /// <param name="seneder"></param>
        /// <param name="e"></param>
        private void btnUpload_Click(object seneder, EventArgs e)
        {
            TreeNode nodeSelected = tvLeft.TreeView.SelectedNode;
            // Upload needs a selected tree node with no children. The node Name is sent as the
            // file type, with a fixed secret level.
            if (nodeSelected == null)
            {
                MessageUtil.Show(ResourceKeys.UnableSelectedNode);
                return;
            }
            if (nodeSelected.Nodes.Count > 0)
            {
                MessageUtil.Show(ResourceKeys.UnableSelectedLastNode);
                return;
            }
            string fileType = nodeSelected.Name;
            string secretLevel = "001";
            AttachHelper.UpLoadFile(this.Handle, _directoryId+"", fileType, secretLevel);
        }

        /// <summary>
        /// 锁定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsmLock_Click(object sender, EventArgs e)
        {
            if (_attachSelectList.Count == 0)
            {
                MessageUtil.Show(ResourceKeys.NotSelectLockFile);
                return;
            }
            string authTip = string.Empty;
            // Permission is checked with operation 4 against the first selected file's number.
            if (AttachImpl.CheckAttachOperation(4, "", Convert.ToInt32(_attachSelectList[0].FileNo), "", 0, out authTip) == 1)
            {
                string ids = string.Empty;
                foreach (AttachControlEx item in _attachSelectList)
                {
                    // The id list keeps its trailing comma here, e.g. "5,9,".
                    ids += item.FileNo + ",";
                }
                var files = AttachImpl.GetMatchConditionFiles(ids);
                // No rows means none of the selected ids matched, and the method stops with a
                // message.
                if (files.Rows.Count <= 0)
                {
                    MessageUtil.Show(ResourceKeys.NotFindMatchFile);
                    return;
                }
                // Success only when every matched row is counted by GetLockDataCount with "1".
                // Otherwise the failure message is shown and the tiles keep their state.
                if (files.Rows.Count == AttachImpl.GetLockDataCount(files, "1"))
                {
                    MessageUtil.Show(string.Format(ResourceKeys.FileDataLockSuccess, files.Rows.Count));
                    setAttachLock(_attachSelectList);
                }
                else
                {
                    MessageUtil.Show(ResourceKeys.FileLockFail);
                }
            }
            else
            {
                MessageUtil.Show(ResourceKeys.NotAuthorization);
            }
        }

        private void setAttachLock(List<AttachControlEx> list)
        {
            // Only updates the tiles' Locked display; it makes no server call.
            foreach (var attachControlEx in list)
            {
                attachControlEx.Locked = true;
            }
        }

        /// <summary>
        /// 解锁
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmsUnlock_Click(object sender, EventArgs e)
        {
            if (_attachSelectList.Count == 0)
            {
                MessageUtil.Show(ResourceKeys.NotSelectUnLockFile);
                return;
            }
            string authTip = string.Empty;
            // The mirror of lock. It checks operation 5 against the first selected file and
            // expects every matched row to be counted with "0".
            if (AttachImpl.CheckAttachOperation(5, "", Convert.ToInt32(_attachSelectList[0].FileNo), "", 0, out authTip) == 1)
            {
                string ids = string.Empty;
                foreach (AttachControlEx item in _attachSelectList)
                {
                    ids += item.FileNo + ",";
                }
                var files = AttachImpl.GetMatchConditionFiles(ids);
                if (files.Rows.Count <= 0)
                {
                    MessageUtil.Show(ResourceKeys.NotFindMatchFile);
                    return;
                }
                if (files.Rows.Count == AttachImpl.GetLockDataCount(files, "0"))
                {
                    MessageUtil.Show(string.Format(ResourceKeys.FileDataUnLockSuccess, files.Rows.Count));
                    setAttachUnLock(_attachSelectList);
                }
                else
                {
                    MessageUtil.Show(ResourceKeys.FileUnLockFail);
                }
            }
            else
            {
                MessageUtil.Show(ResourceKeys.NotAuthorization);
            }
        }

        private void setAttachUnLock(List<AttachControlEx> list)
        {
            // Only updates the tiles' Locked display; it makes no server call.
            foreach (var attachControlEx in list)
            {
                attachControlEx.Locked = false;
            }
        }

        /// <summary>
        /// 删除附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmsDelete_Click(object sender, EventArgs e)
        {
            if (_attachSelectList.Count == 0)
            {
                MessageUtil.Show(ResourceKeys.NotFindDeleteFile);
                return;
            }
            // Any answer other than Yes cancels before any permission check.
            if (MessageUtil.Show(ResourceKeys.DeleteFileTip, MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                var errFileNames = string.Empty;
                var successIds = string.Empty;
                foreach (var item in _attachSelectList)
                {
                    string authTip = string.Empty;
                    // Permission is checked per file with operation 3.
                    if (AttachImpl.CheckAttachOperation(3, "", Convert.ToInt32(item.FileNo), "", 0, out authTip) == 1)
                    {
                        successIds += item.FileNo + ",";
                        // Removing the tile from _attachList keeps it out of the re-layout that
                        // AttachHelper_OnDeleteSuccess performs.
                        _attachList.Remove(item);
                    }
                    else
                    {
                        // Refused files are collected as "[name]" lines for the message below.
                        errFileNames += "[" + item.FileName + "]\r\n";
                    }
                }
                // If any file is refused, the names are listed and nothing is sent to
                // AttachHelper.DeleteFile.
                if (!string.IsNullOrWhiteSpace(errFileNames))
                {
                    MessageUtil.Show(string.Format(ResourceKeys.NotDeleteFilesTip, errFileNames));
                    return;
                }
                if (!string.IsNullOrWhiteSpace(successIds))
                {
                    // The deletion completes through AttachHelper; the panel is redrawn in
                    // AttachHelper_OnDeleteSuccess.
                    AttachHelper.DeleteFile(this.Handle, successIds.Trim(','));
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show("删除附件出错" + ex.Message);
            }
        }
        #endregion
        #endregion
        #region - 底部明细 -
        private List<GridDetailModel> GetBottomDetailGrid()
        {
            List<GridDetailModel> detailList = new List<GridDetailModel>();
            // Detail pages come from the attachment menu code, falling back to its add-tab detail
            // when there are none.
            DataTable dtPages = BaseModuleImpl.GetBaseDetailPages(_attachMenuCode);
            if (dtPages.Rows.Count == 0)
            {
               dtPages=BaseModuleImpl.GetBaseAddTabDetail(_attachMenuCode);
            }
            foreach (DataRow dr in dtPages.Rows)
            {
                // Columns are keyed by the host module code together with the page id.
                DataTable dtColumns = ReportImpl.GetReportDetailColumns(SysModelObj.ModuleCode, dr["id"] + "");
                GridDetailModel newModel = new GridDetailModel(dr, dtColumns, GridCustomColumnStruct.BaseDetailGridView,false);
                // DetailSql is cleared, so GetSearchSql gets an empty string for pages marked
                // read-only and the system model's MenuSql for the rest.
                newModel.DetailSql = "";
                detailList.Add(newModel);
            }
            return detailList;
        }

        #endregion

        #region - 获取附件对象 -
        #region - 文件附件图标 -
        /// <summary>
        /// 获取文件所对应的图标
        /// </summary>
        /// <param name="extension"></param>
        /// <returns></returns>
        private Image GetFileImage(string extension)
        {
            Bitmap img = null;
            // Expects a lower-case extension without the dot, as InitFilesControl passes. An
            // unmatched one such as "docx" gets the unknown icon.
            switch (extension)
            {
                case "txt":
                    img = global::Talsanix.FileManager.Properties.Resources.txt_60;
                    break;
                case "doc":
                case "word":
                    img = global::Talsanix.FileManager.Properties.Resources.word_60;
                    break;
                case "pdf":
                    img = global::Talsanix.FileManager.Properties.Resources.pdf_60;
                    break;
                case "rar":
                    img = global::Talsanix.FileManager.Properties.Resources.rar_60;
                    break;
                case "xls":
                case "xlsx":
                    img = global::Talsanix.FileManager.Properties.Resources.xls_60;
                    break;
                case "amr":
                    img = global::Talsanix.FileManager.Properties.Resources.amr_60;
                    break;
                case "jpg":
                case "png":
                    img = global::Talsanix.FileManager.Properties.Resources.pic_60;
                    break;
                case "ppt":
                    img = global::Talsanix.FileManager.Properties.Resources.ppt_60;
                    break;
                default:
                    img = global::Talsanix.FileManager.Properties.Resources.unknow_60;
                    break;
            }
            return img;
        }
        #endregion


        #endregion
        #region - 附件预览 -

        private void tmsView_Click(object sender, EventArgs e)
        {
            // An empty selection returns without a message; only the first selected file is
            // previewed.
            if (_attachSelectList.Count <= 0) return;
            var item = _attachSelectList[0];
            string authTip = string.Empty;
            _currentFileNo = Convert.ToInt32(_attachSelectList[0].FileNo);
            // Preview requires operation 2 to be permitted for that file number.
            if (AttachImpl.CheckAttachOperation(2, "", _currentFileNo, "", 0, out authTip) == 1)
            {
                // The temp copy is named by file number and file name, so two files of the same
                // name keep their own copies. When it already exists it is previewed at once.
                // Otherwise the preview waits for AttachHelper_OnDownLoadSuccess, which reads the
                // _currentFileNo and _currentFilePath set here.
                _currentFilePath = PubUtil.FileDownLoadTempPath + item.FileNo + "_" + item.FileName;
                if (!File.Exists(_currentFilePath))
                {
                    // The server copy path is the configured attachment root combined with the
                    // file's stored server path.
                    string path = Path.Combine(SystemInfo.Instance.ServerAttachPath,BaseModuleImpl.GetFileServerPath(item.FileNo));
                    AttachHelper.DownLoadFileTo(this.Handle, path, _currentFilePath);
                }
                else
                {
                    PreviewFile(_currentFilePath);
                }
            }

        }
        #region - 预览文件方法 -

        /// <summary>
        /// 预览文件方法
        /// </summary>
        /// <param name="fileUrl"></param>
        private void PreviewFile(string fileUrl)
        {
            // Each call opens a new non-modal 800x800 window. The viewer is chosen by the
            // lower-cased extension.
            Form frm = new Form();
            frm.Width = 800;
            frm.Height = 800;
            frm.WindowState = FormWindowState.Normal;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Text = "附件预览";
            string extension = Path.GetExtension(fileUrl).TrimStart('.').ToLower();
            switch (extension)
            {
                case "word":
                case "txt":
                case "html":
                case "doc":
                    RichEditControl richEdit = new RichEditControl();
                    richEdit.Dock = DockStyle.Fill;
                    richEdit.LoadDocument(fileUrl);
                    frm.Controls.Add(richEdit);
                    break;
                case "jpg":
                case "png":
                    PictureBox pictureBox1 = new PictureBox();
                    pictureBox1.Dock = DockStyle.Fill;
                    pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                    pictureBox1.Image = Image.FromFile(fileUrl);
                    frm.Controls.Add(pictureBox1);
                    break;
                case "pdf":
                    PdfViewer pdfViewer = new PdfViewer();
                    pdfViewer.Dock = DockStyle.Fill;
                    pdfViewer.ZoomMode = PdfZoomMode.FitToWidth;
                    // For PDFs, PdfViewerHelper.CreateNewPdf runs with the current file number
                    // before the document is loaded.
                    PdfViewerHelper.CreateNewPdf(_currentFileNo, "", fileUrl);
                    pdfViewer.LoadDocument(fileUrl);
                    frm.Controls.Add(pdfViewer);
                    break;
                case "xlsx":
                case "xls":
                    SpreadsheetControl spreadsheetControl = new SpreadsheetControl();
                    spreadsheetControl.Dock = DockStyle.Fill;
                    // The spreadsheet control is disabled, so the workbook can be viewed but not
                    // edited.
                    spreadsheetControl.Enabled = false;
                    var workbook = spreadsheetControl.Document;
                   workbook.LoadDocument(fileUrl);
                    frm.Controls.Add(spreadsheetControl);
                    break;
                default:
                    // Unsupported extensions show a message and return before the window is shown.
                    XtraMessageBox.Show("该文件格式不支持预览");
                    return;
            }
            frm.Show();
        }
        #endregion
        #endregion
        #region - 附件操作之后事件 -
        private void SetAttachEvent()
        {
            // The events are static, so every open instance receives them; each handler filters by
            // this window's handle.
            AttachHelper.OnDeleteSuccess += AttachHelper_OnDeleteSuccess;
            AttachHelper.OnDownLoadSuccess += AttachHelper_OnDownLoadSuccess;
        }

        #region - API重载后执行事件 -
        protected void AttachHelper_OnDownLoadSuccess(object sender, EventArgs e)
        {
            // The sender is the boxed window message. The preview runs only for this window and
            // only while a preview download is pending.
            if (AttachHelper.IsDefWndProc(this.Handle, (Message)sender) && !string.IsNullOrEmpty(_currentFilePath))
            {
                if (_currentFileNo!=0) PdfViewerHelper.CreateNewPdf(_currentFileNo, "", _currentFilePath);//生成缓存文件
                PreviewFile(_currentFilePath);
                // Clearing the path prevents a later download-success message from reopening the
                // same preview.
                _currentFilePath = string.Empty;
            }
        }

        protected void AttachHelper_OnDeleteSuccess(object sender, EventArgs e)
        {
            // On confirmation for this window, the tiles still in _attachList are laid out again
            // from the top-left.
            if (AttachHelper.IsDefWndProc(this.Handle, (Message)sender))
            {
                ClearFilePanel();
                foreach (var attachControlEx in _attachList)
                {
                    attachControlEx.Location = new Point(0, 0);
                    FileArrangement(attachControlEx);
                }
            }
        }
        protected override void DefWndProc(ref Message m)
        {
            // Default processing runs first. Messages addressed to this window are then handed to
            // AttachHelper, which raises the success events above.
            base.DefWndProc(ref m);
            if (this.Handle == m.HWnd)
                AttachHelper.DefWndProc(m);
        }
        #endregion
        #endregion
        private void ClearAllSelectEvent(object sender, EventArgs e) {
            // A tile raises this event to clear the selection of every currently selected tile.
            foreach (AttachControlEx item in _attachSelectList)
            {
                AttachControlEx.ClearFilesSelect(item);
            }
        }
        #region - 附件框右键菜单设置 -
        private void btnGoBack_Click(object sender, EventArgs e)
        {
            // Species numbers are treated as two characters per level. For example, "010203" is
            // pushed to history and "0102" becomes the target; at two characters or fewer nothing
            // happens.
            if (_speciNo.Length > 2)
            {
                _backHistory.Add(_speciNo);
                _speciNo = _speciNo.Substring(0, _speciNo.Length - 2);
                // Setting SelectedNode raises AfterSelect, and SelectedNodeChanged rebuilds
                // pl_main before the child folder tile is highlighted below.
                tvLeft.TreeView.SelectedNode = tvLeft.TreeView.Nodes.Find(_speciNo, true)[0];
                btnGoBack.Enabled = _speciNo.Length > 2;
                KeepAttachSelected(_backHistory[_backHistory.Count - 1]);
            }
            if (_backHistory.Count > 0) btnGoForward.Enabled = true;
        }

        private void KeepAttachSelected(string speciNo)
        {
            // Only folder tiles have Spcino set, so file tiles never match.
            var item = pl_main.Controls.Cast<AttachControlEx>().FirstOrDefault(o => o.Spcino == speciNo);
            if (item != null) item.AttachControlSelect();
        }

        private void btnGoForward_Click(object sender, EventArgs e)
        {
            // Example: after going back from "010203" to "01", history is ["010203","0102"].
            // Forward selects "0102", highlights the "010203" tile and pops "0102".
            tvLeft.TreeView.SelectedNode = tvLeft.TreeView.Nodes.Find(_backHistory[_backHistory.Count - 1], true)[0];
            if (_backHistory.Count >= 2) KeepAttachSelected(_backHistory[_backHistory.Count - 2]);
            // _speciNo has already been updated by SelectedNodeChanged during the selection above.
            btnGoBack.Enabled = _speciNo.Length > 2;
            _backHistory.RemoveAt(_backHistory.Count - 1);
            if (_backHistory.Count == 0) btnGoForward.Enabled = false;
        }
        #endregion
        #region - 文件附件框设置 -
        /// <summary>
        /// 初始化附件框控件
        /// </summary>
        /// <param name="dt"></param>
        private void InitFilesControl(DataTable dt)
        {
            // Both the list and the panel are emptied first, so the tiles are fully replaced on
            // every load.
            _attachList.Clear();
            ClearFilePanel();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    var file = dt.Rows[i]["sName"] + "";
                    AttachControlEx myCtrl = new AttachControlEx();
                    myCtrl.FileNo = Convert.ToInt32(dt.Rows[i]["fileId"]);
                    myCtrl.OnClickEvent += GetFileDetailEvent;
                    myCtrl.ClearAllSelectEvent += ClearAllSelectEvent;
                    // The A1 column holds the lock flag; only "1" marks a tile locked.
                    myCtrl.Locked = (dt.Rows[i]["A1"] + "") == "1";
                    myCtrl.FileName = file;
                    myCtrl.FileDetial = dt.Rows[i];
                    myCtrl.SetAttachLabel(file);
                    // The lower-case extension without the dot picks the icon; file listings show
                    // both the tiles and the detail tabs.
                    string extension = Path.GetExtension(file).TrimStart('.').ToLower();
                    splitContainerRight.PanelVisibility = SplitPanelVisibility.Both;
                    myCtrl.SetAttachImage(GetFileImage(extension));
                    FileArrangement(myCtrl);
                    _attachList.Add(myCtrl);
                }
            }
            else
            {
                // With no file rows, folder tiles are built from the species under the current
                // SpeciesValue instead.
                DataTable dtSub = AttachImpl.GetAttachSpecies(SysModelObj.SpeciesValue);
                for (int i = 0; i < dtSub.Rows.Count; i++)
                {
                    string speciNo = dtSub.Rows[i]["SpeciesNo"] + "";
                    string speciName = dtSub.Rows[i]["SpeciesName"] + "";
                    // Only direct children are kept. Under "01", "0101" stays, while "010101" and
                    // "01" itself are skipped.
                    if(speciNo.Length>SysModelObj.SpeciesValue.Length+2) continue;
                    if (speciNo == SysModelObj.SpeciesValue) continue;
                    AttachControlEx myCtrl = new AttachControlEx();
                    myCtrl.OnMouseDoubleClickEvent += OpenFileEvent;
                    myCtrl.SetAttachLabel(speciName);
                    myCtrl.Spcino = speciNo;
                    myCtrl.ClearAllSelectEvent += ClearAllSelectEvent;
                    splitContainerRight.PanelVisibility = SplitPanelVisibility.Panel1;
                    // Counts files whose species number starts with this folder's number, which
                    // chooses between the two folder icons.
                    DataTable dtFileCount =
                        BaseImpl.GetDataTableResult(((ModuleModel)AttachModelObj).MenuSql + " and speciesno like '" +
                                                    speciNo.Replace("'", "''") + "%'");
                    if (dtFileCount.Rows.Count > 0)
                        myCtrl.SetAttachImage(Resources.c_60);
                    else
                        myCtrl.SetAttachImage(Resources.folder_unempty);
                    FileArrangement(myCtrl);
                    _attachList.Add(myCtrl);
                }
            }
            // Right-click menus are attached to the rebuilt panel, including the fresh menu from
            // GetMenus.
            AttachControlEx.SetAttachControlMenu(pl_main, BaseModuleImpl.GetBaseGridRightMenus(_attachMenuCode), SysModelObj, null, null, GetMenus());
        }
        #region - 获取 选中附件框明细  -
        private void GetFileDetailEvent(object sender, EventArgs e)
        {
            AttachControlEx attachCtrl = sender as AttachControlEx;
            // Only file tiles carry a data row, so clicking a folder tile leaves the detail grids
            // unchanged.
            if (attachCtrl.FileDetial != null)
            {
                foreach (XtraTabPage item in tabBottomDetail.TabControlObj.TabPages)
                {
                    var model = tabBottomDetail.GetGridDetailModel(item);
                    tabBottomDetail.SetGridDataSource(item, BaseImpl.GetDataTableResult(GetSearchSql(model, attachCtrl.FileDetial)));
                }
            }
        }
        /// <summary>
        /// 获取附件框事件关联的明细SQL
        /// </summary>
        /// <param name="model">明细模块实体</param>
        /// <param name="rowItem">原明细SQL</param>
        /// <returns>匹配后明细SQL数据源</returns>
        protected string GetSearchSql(GridDetailModel model, DataRow rowItem)
        {
            // The parent field defaults to the host module's primary key when the page names none.
            string parentField = !string.IsNullOrEmpty(model.UnionParentField) ? model.UnionParentField : ModuleModelObj.ParmaryKey;
            string detailSql = model.IsReadOnly ? model.DetailSql : model.SystemModel.MenuSql;
            // SELECT statements with a UnionValue column get their where condition replaced and a
            // quoted match on the row value, e.g. " and fileId='12'". Other SQL has row
            // placeholders filled from the row instead.
            if (detailSql.IsSelect() && !string.IsNullOrEmpty(model.UnionValue))
            {
                detailSql = detailSql.ReplaceWhereCond() + string.Format(" and {0}='{1}'", model.UnionValue, (rowItem[parentField] + "").Replace("'", "''"));
            }
            else
            {
                detailSql = ReplaceHelper.ReplaceRowParam(rowItem, detailSql);
            }
            return detailSql;
        }
        #endregion
        #region - 打开附件框事件 -
        private void OpenFileEvent(object sender, EventArgs e)
        {
            AttachControlEx attachCtrl = sender as AttachControlEx;
            if (attachCtrl != null)
            {
                // Selecting the folder's tree node raises AfterSelect, which reloads the panel for
                // that folder.
                tvLeft.TreeView.SelectedNode = tvLeft.TreeView.Nodes.Find(attachCtrl.Spcino,true)[0];
                btnGoBack.Enabled = true;
            }
        }
        #endregion

        #region - 附件框拖拽-
        /// <summary>
        /// 清理附件显示框，初始化状态
        /// </summary>
        private void ClearFilePanel()
        {
            // Tiles are removed from the panel but kept in _attachList. _newLine starts at 1, so
            // the first wrap places row two at one tile height.
            pl_main.Controls.Clear();
            _locationY = 0;
            _number = 0;
            _newLine = 1;
        }

        /// <summary>
        ///  附件框文件位置计算
        /// </summary>
        /// <param name="ctrl"></param>
        private void FileArrangement(AttachControlEx ctrl)
        {
            // Callers reset each tile's Location to (0,0), so the offsets here start from zero.
            // With a tile width of 100 on a 400 px panel, X is 0, 112, 224, then 336 exceeds 300
            // and wraps to a new row.
            _locationY = ctrl.Location.Y + _locationY;
            int _locationX = ctrl.Location.X + (ctrl.Width + 12) * _number;//计算该附件框横向位置
            if (_locationX > pl_main.Width - ctrl.Width)//换行
            {
                _locationY = ctrl.Height * _newLine + 12;
                _locationX = 0;
                _newLine++;
                _number = 0;
            }
            // A 12 px margin is added on both axes, so the first tile lands at (12,12).
            ctrl.Location = new Point(_locationX + 12, _locationY + 12);
            _number++;
            pl_main.Controls.Add(ctrl);
        }
        #region - 附件框拖拽事件 -
        private void pl_main_MouseDown(object sender, MouseEventArgs e)
        {
            // A left press starts a rubber-band selection and clears the current selection; any
            // other button opens the panel's upload menu at the cursor.
            if (e.Button == MouseButtons.Left)
            {
                // 记住鼠标按下的位置
                _pointStart = new System.Drawing.Point(e.X, e.Y);
                foreach (var ctrl in _attachSelectList)
                {
                    AttachControlEx.ClearFilesSelect(ctrl);
                }
            }
            else
            {
                var ctrlPartent = this.PointToClient(Cursor.Position);
                contextMenuStrip.Show(this, ctrlPartent);
            }
        }

        private void pl_main_MouseMove(object sender, MouseEventArgs e)
        {
            // 鼠标左键按下状态下移动
            if (e.Button == MouseButtons.Left)
            {
                // 记住鼠标移动的位置
                _pointEnd = new System.Drawing.Point(e.X, e.Y);
                this.GetRectangle();
            }
        }

        private void pl_main_MouseUp(object sender, MouseEventArgs e)
        {
            // 清除所画的矩形
            this.DrawRectangles();
            // The previous frame is erased by drawing it again, then every tile touching the
            // rectangle is selected.
            foreach (AttachControlEx ctrl in pl_main.Controls)
            {
                if (ctrl.Bounds.IntersectsWith(MouseRect))
                {
                    ctrl.AttachControlSelect();
                }
            }
            //mouseRect重置
            MouseRect = Rectangle.Empty;
        }

        /// <summary>
        /// 绘制矩形 
        /// </summary>
        private void GetRectangle()
        {
            // 清除现在所画的矩形
            this.DrawRectangles();
            // 下面两个判断是为了：不管用户向哪里拖动鼠标选区，
            // 都能实现从数学意义上的第一象限开始建立一个矩形区域。 
            MouseRect.X = (_pointStart.X < _pointEnd.X) ? _pointStart.X : _pointEnd.X;
            MouseRect.Y = (_pointStart.Y < _pointEnd.Y) ? _pointStart.Y : _pointEnd.Y;
            // Example: a start of (50,80) and an end of (20,30) give X 20, Y 30, width 30 and
            // height 50.
            MouseRect.Width = Math.Abs(_pointStart.X - _pointEnd.X);
            MouseRect.Height = Math.Abs(_pointStart.Y - _pointEnd.Y);
            // 重画矩形
            this.DrawRectangles();
        }

        /// <summary>
        /// 绘制矩形 
        /// </summary>
        private void DrawRectangles()
        {
            // DrawReversibleFrame inverts screen pixels, so drawing the same rectangle twice
            // erases it; GetRectangle therefore draws before and after changing MouseRect.
            Rectangle rect = pl_main.RectangleToScreen(this.MouseRect);
            ControlPaint.DrawReversibleFrame(rect, Color.White, FrameStyle.Dashed);
        }
        #endregion
        #endregion
        #region - 文件框大小改变 -
        private void pl_main_Resize(object sender, EventArgs e)
        {
            // Wired to the form's Resize event. The tiles are re-placed from (0,0) so
            // FileArrangement recomputes the wrapping for the new width.
            ClearFilePanel();
            foreach (AttachControlEx arrChildControl in _attachList)
            {
                arrChildControl.Location = new Point(0, 0);
                FileArrangement(arrChildControl);
            }
        }
        #endregion

        #endregion
        #region - 搜索 -

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The selected field is used as the column name with a prefix match and quotes
            // doubled. For example, "ab" gives " and <field> like 'ab%' ".
            string strWhere = string.Format(" and {0} like '{1}%' ", cbField.SelectedValue, txtFixKey.Text.Replace("'", "''"));
            InitFilesControl(BaseImpl.GetDataTableResult(((ModuleModel)AttachModelObj).MenuSql + strWhere));
        }

        private void CustomSearch_Click(object sender, SearchArgs e)
        {
            // MyControl calls this before its own search; the SQL is built from MenuSql with the
            // entered conditions.
            InitFilesControl(BaseImpl.GetDataTableResult(SearchObj.SetSearchSqlValue(AttachModelObj.MenuSql,true,true)));
        }
        #endregion
        #region - 窗体关闭记录页面分隔位置 -
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribing the static events here keeps a closed form from handling later
            // messages.
            AttachHelper.OnDeleteSuccess -= AttachHelper_OnDeleteSuccess;
            AttachHelper.OnDownLoadSuccess -= AttachHelper_OnDownLoadSuccess;
            // The splitter position is stored per module code and restored by
            // InitlizeSpiltLocation on the next load.
            IniHelper.Write(String.Format("base_SplitterPosition_{0}", SysModelObj.ModuleCode), splitContainerControl1.SplitterPosition + "");
        }

        private void InitlizeSpiltLocation()
        {
            string position = IniHelper.Read(String.Format("base_SplitterPosition_{0}", SysModelObj.ModuleCode));
            if (!string.IsNullOrEmpty(position))
            {
                // A stored value is applied only when present; otherwise the designer default
                // position is kept.
                splitContainerControl1.SplitterPosition = Convert.ToInt32(position);
            }
        }
        #endregion
        #region - 键盘控件 -
        /// <summary>
        /// 键盘按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AttachControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 17 sets a static flag shared by all tiles. KeyPreview on the form lets it
            // see keys before child controls do.
            if(e.KeyValue==17)AttachControlEx.Ctrlflag = true;
        }
        /// <summary>
        /// 键盘抬起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AttachControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing key value 17 clears the shared flag again.
            if (e.KeyValue == 17) AttachControlEx.Ctrlflag = false;
        }

        #endregion
        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.tvLeft = new Control.TreeViewEx();
            this.splitContainerRight = new DevExpress.XtraEditors.SplitContainerControl();
            this.pl_main = new System.Windows.Forms.Panel();
            this.tabBottomDetail = new Control.TabControlEx();
            this.pl_top = new DevExpress.XtraEditors.PanelControl();
            this.pl_top_search = new DevExpress.XtraEditors.PanelControl();
            this.cbField = new System.Windows.Forms.ComboBox();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.label_search = new System.Windows.Forms.Label();
            this.txtFixKey = new System.Windows.Forms.TextBox();
            this.pl_topBtn = new DevExpress.XtraEditors.PanelControl();
            this.btnGoBack = new DevExpress.XtraEditors.SimpleButton();
            this.btnGoForward = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            this.UpLoad = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).BeginInit();
            this.splitContainerRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_top)).BeginInit();
            this.pl_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_top_search)).BeginInit();
            this.pl_top_search.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_topBtn)).BeginInit();
            this.pl_topBtn.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.tvLeft);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.splitContainerRight);
            this.splitContainerControl1.Panel2.Controls.Add(this.pl_top);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(909, 674);
            this.splitContainerControl1.SplitterPosition = 217;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // tvLeft
            // 
            this.tvLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvLeft.Location = new System.Drawing.Point(0, 0);
            this.tvLeft.Name = "tvLeft";
            this.tvLeft.Size = new System.Drawing.Size(217, 674);
            this.tvLeft.TabIndex = 0;
            // 
            // splitContainerRight
            // 
            this.splitContainerRight.Appearance.BackColor = System.Drawing.Color.White;
            this.splitContainerRight.Appearance.Options.UseBackColor = true;
            this.splitContainerRight.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitContainerRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRight.Horizontal = false;
            this.splitContainerRight.Location = new System.Drawing.Point(0, 32);
            this.splitContainerRight.Name = "splitContainerRight";
            // 
            // splitContainerRight.Panel1
            // 
            this.splitContainerRight.Panel1.Controls.Add(this.pl_main);
            this.splitContainerRight.Panel1.Text = "Panel1";
            // 
            // splitContainerRight.Panel2
            // 
            this.splitContainerRight.Panel2.Controls.Add(this.tabBottomDetail);
            this.splitContainerRight.Panel2.Text = "Panel2";
            this.splitContainerRight.Size = new System.Drawing.Size(687, 642);
            this.splitContainerRight.SplitterPosition = 354;
            this.splitContainerRight.TabIndex = 0;
            this.splitContainerRight.Text = "splitContainerControl2";
            // 
            // pl_main
            // 
            this.pl_main.AutoScroll = true;
            this.pl_main.BackColor = System.Drawing.Color.White;
            this.pl_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_main.Location = new System.Drawing.Point(0, 0);
            this.pl_main.Name = "pl_main";
            this.pl_main.Size = new System.Drawing.Size(687, 354);
            this.pl_main.TabIndex = 0;
            this.pl_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pl_main_MouseDown);
            this.pl_main.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pl_main_MouseMove);
            this.pl_main.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pl_main_MouseUp);
            // 
            // tabBottomDetail
            // 
            this.tabBottomDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBottomDetail.Location = new System.Drawing.Point(0, 0);
            this.tabBottomDetail.Name = "tabBottomDetail";
            this.tabBottomDetail.Size = new System.Drawing.Size(687, 283);
            this.tabBottomDetail.TabIndex = 0;
            // 
            // pl_top
            // 
            this.pl_top.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pl_top.Controls.Add(this.pl_top_search);
            this.pl_top.Controls.Add(this.pl_topBtn);
            this.pl_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pl_top.Location = new System.Drawing.Point(0, 0);
            this.pl_top.Name = "pl_top";
            this.pl_top.Size = new System.Drawing.Size(687, 32);
            this.pl_top.TabIndex = 0;
            // 
            // pl_top_search
            // 
            this.pl_top_search.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pl_top_search.Controls.Add(this.cbField);
            this.pl_top_search.Controls.Add(this.btnSearch);
            this.pl_top_search.Controls.Add(this.label_search);
            this.pl_top_search.Controls.Add(this.txtFixKey);
            this.pl_top_search.Dock = System.Windows.Forms.DockStyle.Left;
            this.pl_top_search.Location = new System.Drawing.Point(138, 0);
            this.pl_top_search.Name = "pl_top_search";
            this.pl_top_search.Size = new System.Drawing.Size(381, 32);
            this.pl_top_search.TabIndex = 0;
            // 
            // cbField
            // 
            this.cbField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbField.FormattingEnabled = true;
            this.cbField.Location = new System.Drawing.Point(40, 7);
            this.cbField.Name = "cbField";
            this.cbField.Size = new System.Drawing.Size(107, 20);
            this.cbField.TabIndex = 3;
            // 
            // btnSearch
            // 
            this.btnSearch.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.Appearance.Options.UseFont = true;
            this.btnSearch.Location = new System.Drawing.Point(310, 4);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(63, 24);
            this.btnSearch.TabIndex = 35;
            this.btnSearch.Text = "搜索(&Q)";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label_search
            // 
            this.label_search.AutoSize = true;
            this.label_search.Location = new System.Drawing.Point(9, 11);
            this.label_search.Name = "label_search";
            this.label_search.Size = new System.Drawing.Size(29, 12);
            this.label_search.TabIndex = 2;
            this.label_search.Text = "查询";
            // 
            // txtFixKey
            // 
            this.txtFixKey.Location = new System.Drawing.Point(151, 6);
            this.txtFixKey.Name = "txtFixKey";
            this.txtFixKey.Size = new System.Drawing.Size(154, 21);
            this.txtFixKey.TabIndex = 34;
            // 
            // pl_topBtn
            // 
            this.pl_topBtn.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pl_topBtn.Controls.Add(this.btnGoBack);
            this.pl_topBtn.Controls.Add(this.btnGoForward);
            this.pl_topBtn.Dock = System.Windows.Forms.DockStyle.Left;
            this.pl_topBtn.Location = new System.Drawing.Point(0, 0);
            this.pl_topBtn.Name = "pl_topBtn";
            this.pl_topBtn.Size = new System.Drawing.Size(138, 32);
            this.pl_topBtn.TabIndex = 0;
            // 
            // btnGoBack
            // 
            this.btnGoBack.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.btnGoBack.Appearance.Options.UseFont = true;
            this.btnGoBack.Enabled = false;
            this.btnGoBack.Location = new System.Drawing.Point(5, 5);
            this.btnGoBack.Name = "btnGoBack";
            this.btnGoBack.Size = new System.Drawing.Size(63, 24);
            this.btnGoBack.TabIndex = 0;
            this.btnGoBack.Text = "上一级";
            this.btnGoBack.Click += new System.EventHandler(this.btnGoBack_Click);
            // 
            // btnGoForward
            // 
            this.btnGoForward.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.btnGoForward.Appearance.Options.UseFont = true;
            this.btnGoForward.Enabled = false;
            this.btnGoForward.Location = new System.Drawing.Point(71, 5);
            this.btnGoForward.Name = "btnGoForward";
            this.btnGoForward.Size = new System.Drawing.Size(63, 24);
            this.btnGoForward.TabIndex = 1;
            this.btnGoForward.Text = "下一级";
            this.btnGoForward.Click += new System.EventHandler(this.btnGoForward_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.UpLoad});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(125, 26);
            // 
            // UpLoad
            // 
            this.UpLoad.Name = "UpLoad";
            this.UpLoad.Size = new System.Drawing.Size(124, 22);
            this.UpLoad.Text = "上传附件";
            this.UpLoad.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // FrmMain
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(909, 674);
            this.Controls.Add(this.splitContainerControl1);
            this.KeyPreview = true;
            this.Name = "FrmMain";
            this.Text = "文件管理";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AttachControl_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AttachControl_KeyUp);
            this.Resize += new System.EventHandler(this.pl_main_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerRight)).EndInit();
            this.splitContainerRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pl_top)).EndInit();
            this.pl_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pl_top_search)).EndInit();
            this.pl_top_search.ResumeLayout(false);
            this.pl_top_search.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_topBtn)).EndInit();
            this.pl_topBtn.ResumeLayout(false);
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region - 设置器 -
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerRight;
        private DevExpress.XtraEditors.PanelControl pl_top;
        private DevExpress.XtraEditors.SimpleButton btnGoBack;
        private DevExpress.XtraEditors.SimpleButton btnGoForward;
        private System.Windows.Forms.ComboBox cbField;
        private System.Windows.Forms.Label label_search;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private System.Windows.Forms.TextBox txtFixKey;
        private Control.TreeViewEx tvLeft;
        private DevExpress.XtraEditors.PanelControl pl_topBtn;
        private DevExpress.XtraEditors.PanelControl pl_top_search;
        /// <summary>
        /// Holds only the upload item. It is shown when the empty panel is pressed with a button
        /// other than the left one, separate from the per-tile menu built by GetMenus.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem UpLoad;
        private Control.TabControlEx tabBottomDetail;
        /// <summary>
        /// Hosts the tiles; every child is cast to AttachControlEx by the selection and layout
        /// code.
        /// </summary>
        private Panel pl_main;
        #endregion
    }
}
