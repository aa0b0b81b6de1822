/*
 * Shows one bill read-only: its header fields, detail grid, attached detail tabs and flow record.
 * From here the user can print it, open its attachments, run configured tool menus or send it back
 * to an earlier step. OnLoad builds state in a fixed order: bill and audit models, the operators
 * to notify, the controls, the saved splitter positions, and then the print-record parameters. The
 * header bind callback fills _drBillInfo and the watermark, which painting and the return action
 * later read. Print parameters prepared at load are completed per print and saved once the report
 * signals completion.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;
using DataRow = System.Data.DataRow;

namespace Talsanix.PubBillInfo
{
	public partial class FrmMain : BaseForm
	{
		/// <summary>
		/// False while OnLoad runs, so splitter moves made during setup are not written back to the
		/// ini file.
		/// </summary>
		private bool _isInitFinish;

		/// <summary>
		/// Passed to FastReportPrint; true only when the linked module's print type is 3.
		/// </summary>
		private bool _isExcPrint = false;

		/// <summary>
		/// _beforeId, _beforeMenuName and _beforeUsers come from GetPushOpers and are handed to
		/// PushHelper after a successful return.
		/// </summary>
		private int _beforeId;

		private string _detailSql;

		private string _mainPrintSql;

		private string _printModeCond;

		private string _auditAdvice;

		private string _beforeMenuName;

		private string _beforeUsers;

		/// <summary>
		/// Current master row of the bill, loaded in the bind callback; ExecuteBackSelect reads its
		/// step code.
		/// </summary>
		private DataRow _drBillInfo;

		/// <summary>
		/// Six slots: table, column prefix, key column, key value, module code, main print SQL;
		/// slots 3 and 5 are refilled on each print.
		/// </summary>
		private List<string> _printSaveParams;

		/// <summary>
		/// Null until the header data is bound; OnMyPaint draws nothing while it is null.
		/// </summary>
		private WaterMark _waterMark;

		public AccraditationModel AuditModelObj;

		public BillAuditModel BillModelObj;

		public BillAuditCommonModel BillComModelObj;

		public DynamicBillInfoModel SysModel;

		public MyControl ControlObj;

		public FrmMain()
		{
			InitializeComponent();
		}

		protected override void OnLoad(EventArgs e)
		{
			// The order matters: InitializeSetting creates BillModelObj, which every later step
			// reads.
			base.OnLoad(e);
			WaitForm.ShowForm();
			try
			{
				_isInitFinish = false;
				InitializeSetting();
				GetPushOpers();
				InitializeControl();
				InitializeSplitterPosition();
				GetPrintOtherParam();
			}
			catch (Exception ex)
			{
				LogHelper.Instance.WriteError(ex);
				MessageUtil.Show(ex.StackTrace);
			}
			finally
			{
				WaitForm.HideForm();
				// Set in finally, so splitter persistence is enabled even when setup failed.
				_isInitFinish = true;
			}
		}

		private void InitializeSetting()
		{
			BillComModelObj = new BillAuditCommonModel();
			BillModelObj = new BillAuditModel(BillImpl.GetBillInfo(SysModel.ModuleCode));
			BillModelObj.MasterPreFix = BaseImpl.GetColumnPrefix(BillModelObj.MasterTable);
			AuditModelObj = new AccraditationModel(BillAuditImpl.GetBillFlowData(SysModel.ModuleCode, SysModel.StepCode));
			// With a form title the caption joins the form text and the bill id through the
			// resource format; otherwise only the form text is used.
			Text = (!string.IsNullOrEmpty(SysModel.FormTitle) ? string.Format(ResourceKeys.BillInfoTitle, ((DynamicModel)SysModel).FormText, SysModel.BillDocumentId) : ((DynamicModel)SysModel).FormText);
			BaseUserControl obj = txt_billDocumentId;
			obj.EditText = SysModel.BillDocumentId;
		}

		private void InitializeControl()
		{
			InitializeTabPages();
			InitializeBillInfo();
			InitializeCommonMenus();
			InitializePrint();
			InitializeFlowInfo();
		}

		private void InitializeTabPages()
		{
			baseTab.Model = SysModel;
			baseTab.InitTabPages(GetTabDetails());
			if (baseTab.TabControlObj.TabPages.Count == 0)
			{
				// With no attached tabs the lower panel is hidden and the header and detail grid
				// fill the left side.
				splitLeft.PanelVisibility = SplitPanelVisibility.Panel1;
			}
			baseTab.OnRightCallback += OnTabPageGridViewRightCallback;
		}

		private void InitializeBillInfo()
		{
			ControlObj = new MyControl();
			ControlObj.PrimaryValue = SysModel.BillDocumentId;
			ControlObj.InitControl(BaseModuleImpl.GetControlLocation(BillModelObj.FormKey, ((DynamicModel)SysModel).ModuleCode), pl_top);
			// The form only views the bill, so every generated header control is made read-only.
			ControlObj.SetReadOnlyAllControl(should: true, shouldStored: true);
			ControlObj.OnDataSourceBindCallBack += OnControlObjOnDataSourceBindCallBack;
			pl_top.Height = ((BillModelObj.ParentHeight - 36) > pl_top.Height) ? pl_top.Height : BillModelObj.ParentHeight;
			gridBillInfo.SetReadOnlyColumns(BillAuditImpl.GetSpareBillColumns(((DynamicModel)SysModel).ModuleCode, ((DynamicModel)SysModel).UserName), GridCustomColumnStruct.AuditMainGridView + BillModelObj.FormKey);
			gridBillInfo.SetGridViewDataSource(BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceParamToValue(BillModelObj.DetailSql, SysModel.BillDocumentId)), true);
			gridBillInfo.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(BillModelObj.DetailFormKey));
			GridExtend.SetGridRightMenus(gridBillInfo, BaseModuleImpl.GetBaseGridRightMenus("BILLDETAIL_" + ((DynamicModel)SysModel).ModuleCode), SysModel, null, ControlObj);
			gridBillInfo.gridControl.Paint += OnMyPaint;
			// An empty or "0" flag reloads the tab grids on every selection change; any other
			// value reloads them only on double click.
			if (string.IsNullOrEmpty(BillModelObj.AuditLoadDetailFlag) || BillModelObj.AuditLoadDetailFlag == "0")
			{
				gridBillInfo.GridView.SelectionChanged += OnGridViewRowSelectionClick;
			}
			else
			{
				gridBillInfo.GridView.DoubleClick += OnGridViewDoubleClick;
			}
		}

		private void OnControlObjOnDataSourceBindCallBack(object sender, EventArgs e)
		{
			// Control-driven handling is turned off while values are pushed in, and turned back on
			// afterwards.
			ControlObj.CanExecControl = false;
			_drBillInfo = BaseAuditImpl.GetCurrentFlowRowData(BillModelObj.MasterTable, BillModelObj.PrimaryKey, SysModel.BillDocumentId);
			ControlObj.SetAllControlValue(_drBillInfo, false);
			ControlObj.CanExecControl = true;
			_waterMark = new WaterMark(BillModelObj.MasterPreFix, _drBillInfo);
		}

		private void InitializeCommonMenus()
		{
			DataTable baseGridRightMenus = BaseModuleImpl.GetBaseGridRightMenus(((DynamicModel)SysModel).ModuleCode, ModuleType.BillAuditTool);
			// With no tool menus the tools button is hidden and the attach button is moved and
			// widened to fill the freed space.
			if (baseGridRightMenus.Rows.Count == 0)
			{
				dpb_Tools.Visible = false;
				btnAtt.Location = new Point(6, 191);
				btnAtt.Width = 226;
				return;
			}
			foreach (DataRow row in baseGridRightMenus.Rows)
			{
				BarButtonItem barButtonItem = new BarButtonItem();
				barButtonItem.Caption = string.Concat(row["menuname"]);
				// The whole menu row is kept on the item so CommonMenu.Apply receives it on click.
				barButtonItem.Tag = row;
				barButtonItem.ItemClick += OnCommonItemClick;
				pMenu.AddItem(barButtonItem);
			}
		}

		private void InitializePrint()
		{
			if (string.IsNullOrEmpty(BillModelObj.PrintFile))
			{
				return;
			}
			// PrintFile lists templates separated by '|'; each becomes one menu item, captioned
			// without its .rmf or .frx extension, with the full name kept in Tag.
			string[] array = BillModelObj.PrintFile.Split(new char[1]
			{
				'|'
			});
			for (int i = 0; i < array.Length; i++)
			{
				BarButtonItem barButtonItem = new BarButtonItem();
				barButtonItem.Caption = array[i].Replace(".rmf", "").Replace(".frx", "");
				barButtonItem.Tag = array[i];
				barButtonItem.ItemClick += OnPrintItemClick;
				pMprint.AddItem(barButtonItem);
			}
		}

		private void InitializeFlowInfo()
		{
			gridFlow.GridView.RowStyle += OnGridViewFlowRecordRowStyle;
			gridFlow.SetReadOnlyColumns(BaseAuditImpl.GetFlowRecordColumn(), GridCustomColumnStruct.AuditPopupAttachGridView + BillModelObj.FormKey);
			gridFlow.SetGridViewDataSource(BaseAuditImpl.GetFlowRecordData(BillComModelObj.SystemTabFlowStep, SysModel.BillDocumentId), true);
		}

		private void InitializeSplitterPosition()
		{
			try
			{
				// Keys are per module and must match those written in OnSplitterPositionChanged; a
				// bad stored value is only logged and the designer position kept.
				string text = IniHelper.Read($"base_SplitterPositionLeft_{((DynamicModel)SysModel).ModuleCode}");
				if (!string.IsNullOrEmpty(text))
				{
					splitLeft.SplitterPosition = Convert.ToInt32(text);
				}
				string text2 = IniHelper.Read($"base_spliterPositionMain_{((DynamicModel)SysModel).ModuleCode}");
				if (!string.IsNullOrEmpty(text2))
				{
					splitMain.SplitterPosition = Convert.ToInt32(text2);
				}
			}
			catch (Exception ex)
			{
				LogHelper.Instance.WriteError(ex);
			}
		}

		private void GetPushOpers()
		{
			// Remembers who the bill was pushed to at this step so those operators can be notified
			// when it is sent back.
			DataRow pushedOpers = BillAuditImpl.GetPushedOpers(SysModel.BillDocumentId, SysModel.StepCode);
			if (pushedOpers != null)
			{
				_beforeMenuName = string.Concat(pushedOpers["menuname"]);
				_beforeUsers = string.Concat(pushedOpers["operators"]);
				_beforeId = Convert.ToInt32(pushedOpers["id"]);
			}
		}

		protected void GetPrintOtherParam()
		{
			// A print SQL of the form "<<cond>>sql" carries a print-record condition: splitting on
			// ">>" into at most two parts gives "<<cond" and the SQL, e.g. "<<A;B>>select 1"
			// yields condition "A;B" and main SQL "select 1".
			if (BillModelObj.PrintSql.Contains("<<"))
			{
				string[] array = BillModelObj.PrintSql.Split(new string[1]
				{
					">>"
				}, 2, StringSplitOptions.None);
				_mainPrintSql = array[1];
				_printModeCond = array[0].Replace("<<", "");
			}
			// The condition must hold a ';' after at least one character; a leading ';' or none
			// leaves _printSaveParams null, so no print record is saved.
			if (string.IsNullOrEmpty(_printModeCond) || _printModeCond.IndexOf(';') <= 0)
			{
				return;
			}
			string[] array2 = _printModeCond.Split(';');
			DataRow systemModule = AttachImpl.GetSystemModule(array2[0]);
			string tableName = string.Concat(systemModule["TableName"]);
			string text = string.Concat(systemModule["modType"]);
			string columnPrefix = BaseImpl.GetColumnPrefix(tableName);
			// modType "1" keys the record by the module's primary key column; any other type uses
			// the prefix plus "billdocument_id".
			string value = (text == "1") ? BaseImpl.GetBasePrimaryKey(array2[0]) : (columnPrefix + "billdocument_id");
			_printSaveParams = new List<string>
			{
				tableName,
				columnPrefix,
				value,
				array2[1],
				array2[0],
				_mainPrintSql
			};
			// The module type decides where the print type is read from; only type 3 turns on
			// _isExcPrint.
			switch (text)
			{
			case "1":
			{
				ModuleModel systemdllTab = new ModuleModel(MainImpl.GetSystemdllTab(array2[0]));
				if (systemdllTab != null)
				{
					_isExcPrint = (systemdllTab.PrintType == 3);
				}
				break;
			}
			case "2":
			{
				BaseAccraditationModel pubAuditProperty = new BaseAccraditationModel(BillAuditImpl.GetPubAuditProperty(array2[0]));
				if (pubAuditProperty != null)
				{
					_isExcPrint = (pubAuditProperty.BillPrintType == 3);
				}
				break;
			}
			}
		}

		private List<GridDetailModel> GetTabDetails()
		{
			List<GridDetailModel> list = new List<GridDetailModel>();
			// One GridDetailModel per attached tab row, each with its own column layout key built
			// from the tab's form key.
			DataTable attachTabs = BaseAuditImpl.GetAttachTabs(SysModel.ModuleCode, SysModel.StepCode, "");
			foreach (DataRow row in attachTabs.Rows)
			{
				DataTable bottomBasicInformation = BaseAuditImpl.GetBottomBasicInformation(string.Concat(row["formKey"]));
				list.Add(new GridDetailModel(row, bottomBasicInformation, GridCustomColumnStruct.AuditPopupDetailGridView + row["formKey"], false));
			}
			return list;
		}

		/// <summary>
		/// Returns -9 to abort (no row or dialog cancelled), -1 when back-selection is off, 0 when
		/// the bill is at step "100", otherwise the step picked in FrmBackSelect; the value is
		/// passed as the last argument to Audit.
		/// </summary>
		private int ExecuteBackSelect(DataRow row)
		{
			if (row == null)
			{
				MessageUtil.Show(ResourceKeys.NoFindAntiauditBill);
				return -9;
			}
			string str = string.Concat(row[BillModelObj.MasterPreFix + "stepCode"]);
			// BackSelected is checked before the step code, so "0" gives -1 even at step "100".
			if (BillModelObj.BackSelected == "0")
			{
				return -1;
			}
			if (str == "100")
			{
				return 0;
			}
			FrmBackSelect frmBackSelect = new FrmBackSelect();
			frmBackSelect.SysModel = SysModel;
			frmBackSelect.BillModelObj = BillModelObj;
			frmBackSelect.StepCode = str;
			frmBackSelect.InitControl();
			if (frmBackSelect.ShowDialog() != DialogResult.OK)
			{
				return -9;
			}
			// The advice text typed in the dialog is reused as the audit message in OnReturnClick.
			_auditAdvice = frmBackSelect.ComfirmMsg;
			return frmBackSelect.SelectStepCode;
		}

		private void GridViewClick()
		{
			foreach (XtraTabPage tabPage in baseTab.TabControlObj.TabPages)
			{
				GridDetailModel gridDetailModel = baseTab.GetGridDetailModel(tabPage);
				// Each tab's DetailSql is filled with values from the focused detail row and then
				// re-queried.
				string strSql = ReplaceHelper.ReplaceRowParam(gridBillInfo.GridView.GetFocusedDataRow(), gridDetailModel.DetailSql);
				baseTab.SetGridDataSource(tabPage, BaseImpl.GetDataTableResult(strSql));
			}
		}

		private void OnMyPaint(object sender, PaintEventArgs e)
		{
			if (_waterMark == null)
			{
				return;
			}
			System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;
			GraphicsText graphicsText = new GraphicsText();
			graphicsText.Graphics = e.Graphics;
			SolidBrush brush = new SolidBrush(Color.Red);
			Pen pen = new Pen(Color.Red, 2f);
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			// Up to three stamps are drawn, each tilted -20 degrees with a 120x32 box centred on
			// its anchor; on a 700x400 grid the first anchor is ((700-120)/2, (400-32)/2) = (290,
			// 184).
			if (!string.IsNullOrEmpty(_waterMark.Text))
			{
				int num = (control.Width - 120) / 2;
				int num2 = (control.Height - 32) / 2;
				graphicsText.DrawString(_waterMark.Text, new Font("宋体", 20f, FontStyle.Bold), brush, new PointF(num, num2), stringFormat, -20f);
				e.Graphics.TranslateTransform(num, num2);
				e.Graphics.RotateTransform(-20f);
				e.Graphics.DrawRectangle(pen, new Rectangle(-60, -19, 120, 32));
			}
			// Each stamp translates and rotates the Graphics, so the transform is reset before the
			// next stamp is placed.
			e.Graphics.ResetTransform();
			if (!string.IsNullOrEmpty(_waterMark.Print))
			{
				int num3 = (control.Width - 120) / 2;
				// This anchor sits 40 pixels above the centre of a 90-high band, so the print
				// stamp is drawn above the text stamp.
				int num4 = (control.Height - 90) / 2 - 40;
				graphicsText.DrawString(_waterMark.Print, new Font("宋体", 18f, FontStyle.Bold), brush, new PointF(num3, num4), stringFormat, -20f);
				e.Graphics.TranslateTransform(num3, num4);
				e.Graphics.RotateTransform(-20f);
				e.Graphics.DrawRectangle(pen, new Rectangle(-60, -19, 120, 32));
			}
			e.Graphics.ResetTransform();
			if (!string.IsNullOrEmpty(_waterMark.Collect))
			{
				int num5 = (control.Width - 120) / 2;
				// This anchor sits 100 pixels below the centre of a 180-high band, so the collect
				// stamp is drawn below the others.
				int num6 = (control.Height - 180) / 2 + 100;
				graphicsText.DrawString(_waterMark.Collect, new Font("宋体", 20f, FontStyle.Bold), brush, new PointF(num5, num6), stringFormat, -20f);
				e.Graphics.TranslateTransform(num5, num6);
				e.Graphics.RotateTransform(-20f);
				e.Graphics.DrawRectangle(pen, new Rectangle(-60, -19, 120, 32));
			}
		}

		private void OnCommonItemClick(object sender, ItemClickEventArgs e)
		{
			DataRow data = e.Item.Tag as DataRow;
			CommonMenu commonMenu = new CommonMenu(SysModel, ControlObj);
			commonMenu.Apply(data);
		}

		private void OnPrintItemClick(object sender, ItemClickEventArgs e)
		{
			string prtpath = PubUtil.PrintFileAbsolutelyPath;
			string printFile = string.Concat(e.Item.Tag);
			// Single quotes are doubled because the id is placed inside a quoted literal in the
			// query below.
			string billId = (((BaseUserControl)txt_billDocumentId).EditText ?? "").Replace("'", "''");
			string sql = $"select * from {BillModelObj.MasterTable} where {BillModelObj.PrimaryKey}='{billId}'";
			DataRow dataRowResult = BaseImpl.GetDataRowResult(sql);
			if (dataRowResult == null)
			{
				MessageUtil.Show(ResourceKeys.DataNotFount);
				return;
			}
			// The print condition is evaluated against the freshly read master row; if it fails
			// nothing is printed.
			if (!ReplaceHelper.ReplaceRowParamCond(dataRowResult, BillModelObj.PrintCond))
			{
				MessageUtil.Show(ResourceKeys.DisSatisfyPrintCond);
				return;
			}
			string printSql = ReplaceHelper.ReplaceRowParam(dataRowResult, BillModelObj.PrintSql);
			string printSql2 = ReplaceHelper.ReplaceRowParam(dataRowResult, BillModelObj.PrintSql1);
			string printSql3 = ReplaceHelper.ReplaceRowParam(dataRowResult, BillModelObj.PrintSql2);
			// Template files go to FastReportPrint with PrintSql2 split on ';' as parameters; all
			// other files go to the Delphi loader with the three filled SQL strings.
			if (printFile.Contains(PrintUtil.TemplateFlag))
			{
				string mainPrintSql = string.Empty;
				List<string> reportPara = printSql3.Split(';').ToList();
				if (_printSaveParams != null && _printSaveParams.Count > 0)
				{
					// The main print SQL and the record key value are filled from this row, so the
					// saved record always matches the bill just printed.
					_printSaveParams[5] = mainPrintSql = ReplaceHelper.ReplaceRowParam(dataRowResult, _mainPrintSql);
					// Uses the key column when the master row has it; otherwise it falls back to
					// the bill's primary key value.
					_printSaveParams[3] = (dataRowResult.Table.Columns.Contains(_printSaveParams[2] ?? "") ? string.Concat(dataRowResult[_printSaveParams[2]]) : string.Concat(dataRowResult[BillModelObj.PrimaryKey]));
					reportPara.Add(printSql2);
					reportPara.Add(mainPrintSql);
				}
				// Removing before adding keeps a single subscription across repeated prints.
				PrintUtil.OnAfterPrint -= OnReportPrintAfter;
				PrintUtil.OnAfterPrint += OnReportPrintAfter;
				PrintUtil.FastReportPrint(reportPara, printFile, _isExcPrint);
			}
			else
			{
				DelphiHelper.LoadDelphiDll(prtpath, prtpath, printFile, printSql, printSql2, BillModelObj.PrintFileType, printSql3);
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The after-print event is reached through the type, so the handler is removed here or
			// the closed form would stay subscribed.
			PrintUtil.OnAfterPrint -= OnReportPrintAfter;
			base.OnFormClosed(e);
		}

		private void OnReportPrintAfter(object sender, EventArgs e)
		{
			// Only the first five slots are needed to save the record; the main SQL slot is not
			// passed.
			if (_printSaveParams == null || _printSaveParams.Count < 5)
			{
				return;
			}
			int num = BaseModuleImpl.SavePrintRecord(_printSaveParams[0], _printSaveParams[1], _printSaveParams[2], _printSaveParams[3], _printSaveParams[4]);
		}

		private void OnTabPageGridViewRightCallback(object sender, EventArgs e)
		{
			GridDetailModel focusTabPageGridDetailModel = baseTab.GetFocusTabPageGridDetailModel();
			// Refreshes only the focused tab, using the focused detail row in the same way as
			// GridViewClick.
			string strSql = ReplaceHelper.ReplaceRowParam(gridBillInfo.GridView.GetFocusedDataRow(), focusTabPageGridDetailModel.DetailSql);
			baseTab.SetGridDataSource(BaseImpl.GetDataTableResult(strSql));
		}

		private void OnGridViewRowSelectionClick(object sender, SelectionChangedEventArgs e)
		{
			GridViewClick();
		}

		private void OnGridViewDoubleClick(object sender, EventArgs e)
		{
			GridViewClick();
		}

		private void OnGridViewFlowRecordRowStyle(object sender, RowStyleEventArgs e)
		{
			// Negative row handles are not data rows, so they are skipped before GetDataRow is
			// called.
			if (e.RowHandle >= 0)
			{
				DataRow dataRow = gridFlow.GridView.GetDataRow(e.RowHandle);
				// Flow rows whose "sh" column equals the fixed marker are drawn in blue.
				if (string.Concat(dataRow["sh"]) == "审")
				{
					e.Appearance.ForeColor = Color.Blue;
				}
			}
		}

		private void OnAttachButtonClick(object sender, EventArgs e)
		{
			if (string.IsNullOrWhiteSpace(SysModel.BillDocumentId))
			{
				MessageUtil.Show(ResourceKeys.NotFoundBillNo);
				return;
			}
			// isview is "0" while the return button is enabled and "1" otherwise.
			string arg = $"pages/PhotoView.html?left=1&username={ERPInfo.Instance.UserName}&password={ERPInfo.Instance.Password}&id={SysModel.BillDocumentId}&isview={(btnReturn.Enabled ? "0" : "1")}&dllcoid=";
			// The default module arguments are split on '~' and then followed by either four
			// local-viewer values or three browser values, depending on BsAttachFlag.
			string[] array = string.Format(ModuleArgs.DefaultArgs, SysModel.FormText, SysModel.UserId, SysModel.UserName, SysModel.Privilege, SysModel.ModuleCode).Split('~');
			string[] array2 = !SystemInfo.Instance.BsAttachFlag.Equals("1") ? new string[4]
			{
				SysModel.BillDocumentId,
				"1",
				string.Concat(BillModelObj.DirId),
				""
			} : new string[3]
			{
				"",
				" ",
				arg
			};
			string[] args = array.Concat(array2).ToArray();
			IForm iForm = FormHelper.LoadDllForm(SystemInfo.Instance.BsAttachFlag.Equals("1") ? ResourceDynamic.PubBrower : ResourceDynamic.PhotoView, args);
			DialogResult dialogResult = iForm.SubForm.ShowDialog();
		}

		private void OnSplitterPositionChanged(object sender, EventArgs e)
		{
			// Only splitMain writes the main key; every other sender, which here is splitLeft,
			// writes the left key.
			if (_isInitFinish && sender == splitMain)
			{
				IniHelper.Write($"base_spliterPositionMain_{((DynamicModel)SysModel).ModuleCode}", string.Concat(splitMain.SplitterPosition));
			}
			else if (_isInitFinish)
			{
				IniHelper.Write($"base_SplitterPositionLeft_{((DynamicModel)SysModel).ModuleCode}", string.Concat(splitLeft.SplitterPosition));
			}
		}

		private void OnReturnClick(object sender, EventArgs e)
		{
			int num = ExecuteBackSelect(_drBillInfo);
			// Only -9 aborts; -1, 0 and any picked step go on to confirmation.
			if (num == -9)
			{
				return;
			}
			if (MessageUtil.Show(ResourceKeys.ConfimAuditFailAndReturnBill, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// Audit is called with "R" and the chosen step; a result of "1" counts as success,
				// and any other text is shown inside the failure message.
				string text = BaseAuditImpl.Audit(SysModel, SysModel.StepCode, SysModel.BillDocumentId, "", BillComModelObj.ProcedureName, "R", "0", _auditAdvice, "", "", true, num);
				if (text == "1")
				{
					MessageUtil.Show(ResourceKeys.ForcedSuccess);
					// Notifies the operators recorded by GetPushOpers, then closes the dialog with
					// OK.
					PushHelper pushHelper = new PushHelper(SysModel.BillDocumentId, SysModel.StepCode, SysModel.ModuleCode, _beforeUsers, _beforeMenuName, _beforeId);
					pushHelper.Push_Bill_Oper_Message();
					base.DialogResult = DialogResult.OK;
				}
				else
				{
					MessageUtil.Show(string.Format(ResourceKeys.ForcedFail, text));
				}
			}
		}

		private void OnHelpClick(object sender, EventArgs e)
		{
			WebBrowserUtil.StartWebBrowser(SysModel.ModuleCode, SysModel.FormTitle);
		}
	}
}
