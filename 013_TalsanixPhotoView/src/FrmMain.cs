/*
 * Shows the attachments of one business record in a grid, filtered by a category tree on the left
 * and a search bar on top, with a preview pane, and lets the user upload, capture, download, lock,
 * unlock, delete or link files. OnLoad reads the menu and module records, resolves the record's
 * attachment directory, appends it to the grid SQL, and then wires up the tree, search, grid and
 * attachment events before the first search. Upload, download and delete go through AttachHelper.
 * Their completion handlers here treat sender as a window Message and act only when
 * AttachHelper.IsDefWndProc accepts it for this form's handle. DefWndProc forwards this window's
 * messages to AttachHelper. _curFileName and txtEdit.Tag carry state between the double-click,
 * download-success and preview-click handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Linq;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Util;
using Talsanix.Model;
using Talsanix.Data;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control.Model;
using DevExpress.XtraGrid.Views.Grid;

namespace Talsanix.PhotoView
{
	/// <summary>
	/// 图形图像管理界面
	/// </summary>
	public partial class FrmMain : Talsanix.Control.BaseForm
	{
		#region 私有字段

		//附件记录主键
		private string _parmaryKey = "fileId";

		//附件名称字段
		private string _fileNameKey = "sName";

		//附件分类 menucode
		private string _attachMenuCode = "2005_1";

		//当前文件名称
		private int _directoryId;
		/// <summary>
		/// _directoryId is set once in OnLoad from Model.DirId and Model.ParmaryValue, and is used
		/// as the parentId filter in the grid SQL and passed to upload, download and capture.
		/// _curFileName holds the server-relative path of the last double-clicked file; the
		/// download-success handler joins it to the local temp path to build the preview.
		/// </summary>
		private string _curFileName = string.Empty;

		//图片类型数组
		private string[] _imageExt = new string[] { ".bmp", ".dib", ".rle", ".emf", ".gif", ".jpg", ".jpeg", ".jpe", ".jif",
													".pcx", ".dcx", ".pic", ".png", ".tga", ".tif", ".tiff", ".xif", ".wmf", ".jfif" };
		#endregion

		#region 公开字段

		/// <summary>
		/// 系统权限的菜单
		/// </summary>
		public DynamicPhotoViewModel Model;

		/// <summary>
		/// 附件的功能主菜单
		/// </summary>
		public AttachModuleModel ModuleModelObj;

		/// <summary>
		/// 附件的分类菜单
		/// </summary>
		public ModuleModel AttachModelObj;

		/// <summary>
		/// 查询条件对象
		/// </summary>
		public MyControl SearchObj;

		#endregion

		public FrmMain()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Model is dereferenced throughout without a null check, so the caller must assign it
		/// before the form is shown; otherwise the failure lands in the catch block below.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			try
			{
				//显示等待窗体
				WaitForm.ShowForm();

				// The menu row is looked up by the fixed _attachMenuCode. When it is missing, the
				// method returns before anything is bound, and finally still hides the wait form.
				DataRow row = MainImpl.GetSystemdllTab(_attachMenuCode);
				if (row == null)
				{
					MessageUtil.Show(string.Format(ResourceKeys.NotFoundMenu, Model.ModuleCode));
					return;
				}

				//基础数据
				AttachModelObj = new ModuleModel(row);
				// ModuleModelObj describes the owning module; its TableName and ParmaryKey are
				// used later when a file is linked to the record.
				ModuleModelObj = new AttachModuleModel(AttachImpl.GetSystemModule(Model.ModuleCode));

				// Only entity modules of type 1 that are not reports get their key column name
				// from the base table definition.
				if (ModuleModelObj.ModType == 1 && !ModuleModelObj.IsReport)
					ModuleModelObj.ParmaryKey = BaseImpl.GetBasePrimaryKey(Model.ModuleCode);

				// The privilege lookup uses the numeric ModuleId when it is positive and falls
				// back to the module code otherwise. Appending "" turns the result into a string,
				// so a null result becomes empty.
				Model.Privilege = Model.ModuleId > 0 ? BaseImpl.GetUserPurviewsByMenuId(Model.ModuleId + "") + "" : BaseImpl.GetUserPurviewsByMenuCode(Model.ModuleCode) + "";

				// SpeciesValue picks which attachment categories fill the tree. An empty value is
				// replaced by the module's MenuBmpSpec.
				if (string.IsNullOrEmpty(Model.SpeciesValue))
					Model.SpeciesValue = ModuleModelObj.MenuBmpSpec;

				_directoryId = AttachImpl.GetAttachDirectoryId(Model.DirId, Model.ParmaryValue);
				// With a directory id of 42, the SQL ends in " and parentId=42", so every later
				// search is limited to this record's folder. This must happen before
				// SetQueryCondition, which captures MenuSql in SearchObj. SetGridView must follow
				// SetQueryCondition because it passes SearchObj to the grid's right-click menu.
				AttachModelObj.MenuSql = ReplaceHelper.ReplaceWhereCond(AttachModelObj.MenuSql) + " and parentId=" + _directoryId;

				//自定义右键菜单
				this.txtEdit.ContextMenu = new ContextMenu();

				//初始化左侧树
				SetLeftTreeView();
				//初始化查询条件
				SetQueryCondition();
				//初始化GridView
				SetGridView();
				//设置附件事件
				SetAttachEvent();

				//第一次查询
				SearchObj.SearchGrid(true);
			}
			catch (Exception ex)
			{
				MessageUtil.Show(ex);
				LogHelper.Instance.WriteError(ex, LogType.Business);
				LogUtil.WriteError("PhotoView初始化出错!", ex);
			}
			finally
			{
				//隐藏等待窗体
				WaitForm.HideForm();
			}
		}

		#region 基本方法

		/// <summary>
		/// 设置左侧树
		/// </summary>
		private void SetLeftTreeView()
		{
			// The handlers below treat a tree node's Name as its SpeciesNo value, both for
			// filtering and as the target category for uploads and captures.
			this.tv_Main.TreeNodeKeyField = "SpeciesNo";
			this.tv_Main.TreeNodeTextField = "SpeciesName";
			this.tv_Main.BindTreeView(AttachImpl.GetAttachSpecies(Model.SpeciesValue));
			this.tv_Main.TreeNodeSelectAfter += new TreeViewEventHandler(OnTreeNodeSelectAfter);
		}

		/// <summary>
		/// 拼接动态查询条件
		/// </summary>
		private void SetQueryCondition()
		{
			// SearchObj keeps the directory-filtered base SQL and drives both the grid and the
			// tree, so later refreshes reuse its last query.
			this.SearchObj = new MyControl(AttachModelObj.MenuSql, gcMain, tv_Main);

			DataTable columns = BaseModuleImpl.GetCustomQueryFields(AttachModelObj.CondKey);

			SearchObj.ModuleId = Model.ModuleId;
			// Both link fields are set to SpeciesNo so the search control joins grid rows to tree
			// nodes by category number.
			SearchObj.ParentUnionField = SearchObj.ParentKeyField = tv_Main.TreeNodeKeyField;

			// If custom query fields are configured, the fixed search bar is hidden and dynamic
			// controls are built in pl_top_search. Otherwise the combo lists the fixed fields,
			// showing fieldText and returning fieldName.
			if (columns != null && columns.Rows.Count > 0)
			{
				this.pl_top_fix_search.Visible = false;
				SearchObj.OtherParams = Model.OtherParams();
				SearchObj.InitSearchControl(columns, pl_top_search);
			}
			else
			{
				DataTable cmbSource = BaseModuleImpl.GetFixedQueryFields(_attachMenuCode);
				cbField.DisplayMember = "fieldText";
				cbField.ValueMember = "fieldName";
				cbField.DataSource = cmbSource;
				SearchObj.InitDefaultSearchControl(cmbSource, pl_top_fix_search);
			}
		}

		/// <summary>
		/// 设置附件事件
		/// </summary>
		private void SetAttachEvent()
		{
			//设置文件是否删除成功
			AttachHelper.OnDeleteSuccess += new EventHandler(OnAttachDeleteSuccess);
			//设置文件是否下载成功
			AttachHelper.OnDownLoadSuccess += new EventHandler(OnAttachDownLoadSuccess);
			//设置文件是否上传成功
			AttachHelper.OnUploadSuccess += new EventHandler(OnAttachUploadSuccess);
		}

		/// <summary>
		/// 设置GridView样式
		/// </summary>
		private void SetGridView()
		{
			//绑定GridView行背景色
			gcMain.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(_attachMenuCode));

			//设置GridView右键菜单
			gcMain.SetGridRightMenus(BaseModuleImpl.GetBaseGridRightMenus(_attachMenuCode, ModuleType.Entity), Model, new EventHandler(OnGridViewRightCallBack), this.SearchObj, GetMenus());

			//设置GridView列为只读(重置GridView标题文本)
			gcMain.SetReadOnlyColumns(BaseModuleImpl.GetBaseGridColumns(_attachMenuCode), ModuleModelObj.FormKey);

			//Grid视图事件
			gcMain.GridView.DoubleClick += new EventHandler(OnGridViewDoubleClick);
		}

		/// <summary>
		/// 表头右键菜单
		/// </summary>
		/// <returns></returns>
		private ContextMenuStrip GetMenus()
		{
			ContextMenuStrip ms = new ContextMenuStrip();

			ToolStripMenuItem item1 = new ToolStripMenuItem("下载附件", null, new EventHandler(OnDownLoadItemClick));
			ToolStripMenuItem item2 = new ToolStripMenuItem("上传附件", null, new EventHandler(OnUploadButtonClick));
			ToolStripMenuItem item3 = new ToolStripMenuItem("锁定附件", null, new EventHandler(OnLockItemClick));
			ToolStripMenuItem item4 = new ToolStripMenuItem("解锁附件", null, new EventHandler(OnUnlockItemClick));
			ToolStripMenuItem item5 = new ToolStripMenuItem("删除附件", null, new EventHandler(OnDeleteItemClick));
			ToolStripMenuItem item6 = new ToolStripMenuItem("关联附件", null, new EventHandler(OnUnionItemClick));

			// Besides the menu items, this also disables the Upload and Capture buttons when the
			// form is in view-only mode.
			btnUpload.Enabled = btnPhoto.Enabled = item2.Enabled = item3.Enabled = item4.Enabled = item5.Enabled
				= item1.Enabled = item4.Enabled = !Model.IsView;

			item6.Visible = Model.IsUnionImage;

			// Items are added in reverse of their creation order, so Link appears first and
			// Download last.
			ms.Items.AddRange(new ToolStripMenuItem[] { item6, item5, item4, item3, item2, item1 });

			return ms;
		}

		#endregion

		#region 事件方法

		/// <summary>
		/// 节点选择完毕后
		/// </summary>
		protected void OnTreeNodeSelectAfter(object sender, TreeViewEventArgs e)
		{
			// The filter matches by prefix. A node named "01" adds " and SpeciesNo like '01%' ",
			// which matches every species number that begins with 01. Single quotes are doubled so
			// a name cannot end the SQL literal, and a null name gives like '%', which matches
			// all.
			string where = string.Format(" and {0} like '{1}%' ", tv_Main.TreeNodeKeyField, (e.Node.Name ?? string.Empty).Replace("'", "''"));
			SearchObj.SearchGrid(AttachModelObj.MenuSql + where, true, true);
		}

		/// <summary>
		/// 右键菜单回调方法
		/// </summary>
		protected void OnGridViewRightCallBack(object sender, EventArgs e)
		{
			SearchObj.SearchLastGrid();
		}

		/// <summary>
		/// 双击展示预览
		/// </summary>
		protected void OnGridViewDoubleClick(object sender, EventArgs e)
		{
			DataRow focusedRow = gcMain.GridView.GetFocusedDataRow();
			if (focusedRow != null)
			{
				// The file id is mapped to its server-relative path. A download starts only when
				// that file name differs from the one already previewed: a Tag ending in "b.jpg"
				// and a path "x\b.jpg" compare equal, so nothing is fetched. The preview is then
				// set in OnAttachDownLoadSuccess from _curFileName.
				_curFileName = BaseModuleImpl.GetFileServerPath(Convert.ToInt32(focusedRow[_parmaryKey]));
				if (Path.GetFileName(_curFileName) != Path.GetFileName(txtEdit.Tag + ""))
					AttachHelper.DownLoadFile(this.Handle, Path.Combine(SystemInfo.Instance.ServerAttachPath, _curFileName));
			}
		}

		/// <summary>
		/// 拖拽完成
		/// </summary>
		protected void OnOnDragCompleted(object sender, GridDragTreeArgs e)
		{

		}

		#endregion

		#region 初始化按钮

		/// <summary>
		/// 刷新按钮点击
		/// </summary>
		protected void OnRefreshButtonClick(object sender, EventArgs e)
		{
			//修改历史记录为最后查询记录
			SearchObj.SearchLastGrid();
		}

		/// <summary>
		/// 快速查询事件
		/// </summary>
		protected void OnFixSearchButtonClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// 拍照
		/// </summary>
		protected void OnPhotoButtonClick(object sender, EventArgs e)
		{
			// A photo can only be taken into a leaf category. A missing selection and a node with
			// children are rejected with different messages.
			TreeNode node = tv_Main.TreeView.SelectedNode;
			if (node == null)
			{
				MessageUtil.Show(ResourceKeys.SelectedFileClass);
				return;
			}
			if (node.Nodes.Count > 0)
			{
				MessageUtil.Show(ResourceKeys.SelectedFinalNode);
				return;
			}
			// The capture control is registered once by running its install script, and the flag
			// is then stored in DBConfig so later clicks skip it.
			if (!DBConfig.Instance.IsCmpCapture)
			{
				RegControlHelper.IsRegisterOcx(PubUtil.AbsolutelyPath + "Cmp/_Install.bat");
				DBConfig.Instance.SetActiveOcx("IsCmpCapture");
			}
			// The formatted default argument string is split on '~'. The directory id and the
			// category number are appended as the last two arguments: if the split gives 5 parts,
			// args has 7. The dialog result is not used and the grid is not refreshed here.
			string[] str1 = string.Format(ModuleArgs.DefaultArgs, Model.FormText, Model.UserId, Model.UserName, Model.Privilege, Model.ModuleCode).Split('~');
			string[] str2 = new string[] { _directoryId.ToString(), node.Name };
			string[] args = str1.Concat(str2).ToArray();
			IForm form = FormHelper.LoadDllForm(ResourceDynamic.CmCapture, args);
			DialogResult result = form.SubForm.ShowDialog();
		}

		/// <summary>
		/// 打开文件对话框按钮
		/// </summary>
		protected void OnUploadButtonClick(object sender, EventArgs e)
		{
			//文件对话框
			TreeNode node = tv_Main.TreeView.SelectedNode;

			if (node == null)
			{
				MessageUtil.Show(ResourceKeys.UnableSelectedNode);
				return;
			}
			if (node.Nodes.Count > 0)
			{
				MessageUtil.Show(ResourceKeys.UnableSelectedLastNode);
				return;
			}
			// The upload targets the selected leaf category inside this record's directory with a
			// fixed file number "001". The grid refresh comes from OnAttachUploadSuccess.
			string dirId = node.Name;
			string fileNo = "001";
			AttachHelper.UpLoadFile(this.Handle, _directoryId + "", dirId, fileNo);
			return;
		}

		/// <summary>
		/// 下载选中附件
		/// </summary>
		protected void OnDownLoadItemClick(object sender, EventArgs e)
		{
			// Selected file ids are joined with commas: ids 3 and 7 give "3,7," and the trim makes
			// it "3,7".
			int[] rows = gcMain.GridView.GetSelectedRows();
			if (rows.Length == 0)
			{
				MessageUtil.Show(ResourceKeys.SelectRowIsNull);
				return;
			}
			if (gcMain.GridView.Columns.ColumnByName(_parmaryKey) == null)
			{
				MessageUtil.Show(ResourceKeys.AttachParmaryKeyIsNull);
				return;
			}
			string fileKeys = string.Empty;
			for (int i = 0; i < rows.Length; i++)
			{
				DataRow row = gcMain.GridView.GetDataRow(rows[i]);
				fileKeys += row[_parmaryKey] + ",";
			}
			AttachHelper.DownLoadFile(this.Handle, fileKeys.Trim(','), _directoryId + "");
		}

		/// <summary>
		/// 锁定附件
		/// </summary>
		protected void OnLockItemClick(object sender, EventArgs e)
		{
			int[] rows = gcMain.GridView.GetSelectedRows();
			if (rows.Length == 0)
			{
				MessageUtil.Show(ResourceKeys.SelectRowIsNull);
				return;
			}
			// Each file is checked with operation code 4. If any file fails the check, its name is
			// listed and the whole batch is dropped: with three files selected and one refused,
			// none is locked.
			if (MessageUtil.Show(string.Format(ResourceKeys.LockFileTip, rows.Length), MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				string names = string.Empty;
				string keys = string.Empty;
				for (int i = 0; i < rows.Length; i++)
				{
					DataRow row = gcMain.GridView.GetDataRow(rows[i]);
					string fileId = row[_parmaryKey] + "";
					string fileName = row[_fileNameKey] + "";
					string desc = string.Empty;
					if (AttachImpl.CheckAttachOperation(4, "", Convert.ToInt32(fileId), "", 0, out desc) == 1)
						keys += fileId + ",";
					else
						names += "[" + fileName + "]\r\n";
				}
				if (!string.IsNullOrWhiteSpace(names))
				{
					MessageUtil.Show(string.Format(ResourceKeys.NotLockFilesTip, names));
					return;
				}
				if (!string.IsNullOrWhiteSpace(keys))
				{
					int count = AttachImpl.LockFiles(keys);
					SearchObj.SearchLastGrid();
					MessageUtil.Show(count > 0 ? ResourceKeys.OperSuccess : ResourceKeys.OperFault);
				}
			}
		}

		/// <summary>
		/// 解锁附件
		/// </summary>
		protected void OnUnlockItemClick(object sender, EventArgs e)
		{
			int[] rows = gcMain.GridView.GetSelectedRows();
			if (rows.Length == 0)
			{
				MessageUtil.Show(ResourceKeys.SelectRowIsNull);
				return;
			}
			// The rules are the same as for locking, with operation code 5: any refused file stops
			// the whole batch.
			if (MessageUtil.Show(string.Format(ResourceKeys.UnLockFileTip, rows.Length), MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				string names = string.Empty;
				string keys = string.Empty;
				for (int i = 0; i < rows.Length; i++)
				{
					DataRow row = gcMain.GridView.GetDataRow(rows[i]);
					string fileId = row[_parmaryKey] + "";
					string fileName = row[_fileNameKey] + "";
					//调用后台方法判断权限
					string desc = string.Empty;
					if (AttachImpl.CheckAttachOperation(5, "", Convert.ToInt32(fileId), "", 0, out desc) == 1)
						keys += fileId + ",";
					else
						names += "[" + fileName + "]\r\n";
				}
				if (!string.IsNullOrWhiteSpace(names))
				{
					MessageUtil.Show(string.Format(ResourceKeys.NotUnLockFilesTip, names));
					return;
				}
				if (!string.IsNullOrWhiteSpace(keys))
				{
					int count = AttachImpl.UnLockFiles(keys);
					SearchObj.SearchLastGrid();
					MessageUtil.Show(count > 0 ? ResourceKeys.OperSuccess : ResourceKeys.OperFault);
				}
			}
		}

		/// <summary>
		/// 删除选中附件
		/// </summary>
		protected void OnDeleteItemClick(object sender, EventArgs e)
		{
			int[] rows = gcMain.GridView.GetSelectedRows();
			if (rows.Length == 0)
			{
				MessageUtil.Show(ResourceKeys.SelectRowIsNull);
				return;
			}
			if (gcMain.GridView.Columns.ColumnByName(_parmaryKey) == null)
			{
				MessageUtil.Show(ResourceKeys.AttachParmaryKeyIsNull);
				return;
			}
			// The check uses operation code 3 and the same all-or-nothing rule. The actual
			// deletion goes through AttachHelper, and the grid is refreshed by
			// OnAttachDeleteSuccess.
			if (MessageUtil.Show(ResourceKeys.DeleteFileTip, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				try
				{
					string names = string.Empty;
					string keys = string.Empty;
					for (int i = 0; i < rows.Length; i++)
					{
						DataRow row = gcMain.GridView.GetDataRow(rows[i]);
						string fileId = row[_parmaryKey] + "";
						string fileName = row[_fileNameKey] + "";
						//调用后台方法判断权限
						string desc = string.Empty;
						if (AttachImpl.CheckAttachOperation(3, "", Convert.ToInt32(fileId), "", 0, out desc) == 1)
							keys += fileId + ",";
						else
							names += "[" + fileName + "]\r\n";
					}
					if (!string.IsNullOrWhiteSpace(names))
					{
						MessageUtil.Show(string.Format(ResourceKeys.NotDeleteFilesTip, names));
						return;
					}
					if (!string.IsNullOrWhiteSpace(keys))
					{
						AttachHelper.DeleteFile(this.Handle, keys.Trim(','));
					}
				}
				catch (Exception ex)
				{
					MessageUtil.Show(ex);
					LogHelper.Instance.WriteError(ex, LogType.Business);
					LogUtil.WriteError("PhotoView删除附件出错!", ex);
				}
			}
		}

		/// <summary>
		/// 关联选中附件
		/// </summary>
		protected void OnUnionItemClick(object sender, EventArgs e)
		{
			int[] rows = gcMain.GridView.GetSelectedRows();
			if (rows.Length == 0)
			{
				MessageUtil.Show(ResourceKeys.SelectRowIsNull);
				return;
			}
			DataRow row = gcMain.GridView.GetDataRow(rows[0]);

			string fileName = row[_fileNameKey] + "", fileId = row[_parmaryKey] + "";

			if (!string.IsNullOrEmpty(fileId))
			{
				// Only the first selected row is linked, and its extension is matched
				// against _imageExt without regard to case.
				if (_imageExt.Contains(Path.GetExtension(fileName), StringComparer.OrdinalIgnoreCase))
				{
					// The file id is written into the Model.UnionColName column of the module
					// table, on the row whose ParmaryKey equals Model.ParmaryValue. A positive row
					// count counts as success.
					int result = AttachImpl.UpdateUnionAttach(ModuleModelObj.TableName, Model.UnionColName, fileId, ModuleModelObj.ParmaryKey, Model.ParmaryValue);
					MessageUtil.Show(result > 0 ? ResourceKeys.OperSuccess : ResourceKeys.OperFault);
					SearchObj.SearchLastGrid();
				}
				else
				{
					MessageUtil.Show(ResourceKeys.UnionFileExt);
				}
			}
		}

		#endregion

		#region 用于刷新文件

		/// <summary>
		/// 上传成功
		/// </summary>
		protected void OnAttachUploadSuccess(object sender, EventArgs e)
		{
			// The grid is re-queried with the last search only when the message passes
			// AttachHelper.IsDefWndProc for this form's handle.
			if (AttachHelper.IsDefWndProc(this.Handle, (System.Windows.Forms.Message)sender))
				SearchObj.SearchLastGrid();
		}

		/// <summary>
		/// 下载成功
		/// </summary>
		protected void OnAttachDownLoadSuccess(object sender, EventArgs e)
		{
			try
			{
				if (AttachHelper.IsDefWndProc(this.Handle, (System.Windows.Forms.Message)sender))
				{
					// The preview depends on the name. Any name containing ".pdf" (case-sensitive)
					// shows a placeholder and opens a PDF view. A listed image extension, matched
					// without regard to case (so "a.PNG" qualifies), is loaded only if the temp
					// file exists. Anything else shows the placeholder. Tag always receives the
					// local path so a click on the preview can open it.
					string filePath = PubUtil.FileDownLoadTempPath + _curFileName;

					if (!string.IsNullOrEmpty(_curFileName) && _curFileName.Contains(".pdf"))
					{
						txtEdit.Tag = filePath;
						txtEdit.Image = Properties.Resources.unknow_60;
						PdfViewerHelper.CreateNewPdf(0, _curFileName, filePath);
					}
					else
						if (!string.IsNullOrEmpty(_curFileName) && _imageExt.Contains(Path.GetExtension(_curFileName), StringComparer.OrdinalIgnoreCase) && File.Exists(filePath))
						{
							txtEdit.Tag = filePath;
							txtEdit.Image = ImageHelper.ReadImage(filePath);
						}
						else
						{
							txtEdit.Tag = filePath;
							txtEdit.Image = Properties.Resources.unknow_60;
						}
				}
			}
			catch (Exception ex)
			{
				MessageUtil.Show(ex);
				LogHelper.Instance.WriteError(ex, LogType.Business);
			}
		}

		/// <summary>
		/// 删除成功
		/// </summary>
		protected void OnAttachDeleteSuccess(object sender, EventArgs e)
		{
			if (AttachHelper.IsDefWndProc(this.Handle, (System.Windows.Forms.Message)sender))
				SearchObj.SearchLastGrid();
		}

		/// <summary>
		/// 预览图片
		/// </summary>
		protected void OnPhotoEditClick(object sender, EventArgs e)
		{
			try
			{
				// Tag holds the local path set by the download handler; when it is empty, the
				// click does nothing.
				string filePath = txtEdit.Tag + "";
				if (!string.IsNullOrWhiteSpace(filePath))
				{
					if (File.Exists(filePath))
					{
						// The file is opened with the program the shell associates with its
						// extension.
						Process.Start(filePath);
					}
					else
					{
						MessageUtil.Show(ResourceKeys.FileNotFound);
					}
				}
			}
			catch (Exception ex)
			{
				MessageUtil.Show(ex);
			}
		}

		#endregion

		#region 调用COM发送消息

		protected override void DefWndProc(ref System.Windows.Forms.Message m)
		{
			// The base handler runs first; messages addressed to this window are then passed to
			// AttachHelper.
			base.DefWndProc(ref m);
			if (this.Handle == m.HWnd) AttachHelper.DefWndProc(m);
		}

		#endregion

		/// <summary>
		/// 帮助
		/// </summary>
		private void simpleButton1_Click(object sender, EventArgs e)
		{
            // The help page is chosen by the module code and the attachment menu's text.
            WebBrowserUtil.StartWebBrowser(this.Model.ModuleCode, this.AttachModelObj.MenuText);
		}
	}
}
