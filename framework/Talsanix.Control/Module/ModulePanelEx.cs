/*
 * Builds a data entry form for one module record and saves it to the module's table.
 * InitializeControl keeps the two models and settles PrimaryKey. It then has MyControl build the
 * editors from the layout and group tables, and LoadRecord fills them: with an existing row when
 * PrimaryValue is set, otherwise with ControlSql defaults plus the parent and union values. The
 * save button validates and writes through MyControl, raises OnAddRecordCallBack, and after an add
 * clears the form for the next record. PrimaryKey, PrimaryValue, ControlSql, IsView and the parent
 * and union pairs must be set before InitializeControl, because it reads them once.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Talsanix.Control.Model;
using Talsanix.Business.Impl;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 模块录入面板：按控件布局配置生成录入控件，新增或修改一条记录并保存到模块表
    /// </summary>
    public class ModulePanelEx : UserControl
    {
        #region 字段
        private PanelControl pl_top;
        private XtraScrollableControl pl_controls;
        private PanelControl pl_oper;
        private PanelControl pl_button;
        private SimpleButton btnSave;
        private SimpleButton btnClose;
        /// <summary>
        /// Both are set by InitializeControl; while either is null, the save button does nothing.
        /// </summary>
        private ModuleModel _systemModel;
        private DynamicModel _model;
        #endregion

        #region 属性
        /// <summary>
        /// 录入控件集合
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MyControl ControlObj { get; private set; }
        /// <summary>
        /// 控件区高度(含操作栏和保存栏)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ControlHeight { get; private set; }
        /// <summary>
        /// 操作栏(宿主放附加操作，默认隐藏；保存、关闭在保存栏)
        /// </summary>
        public PanelControl OperatePanelControlObj { get { return pl_oper; } }
        /// <summary>
        /// 顶部(类别)栏
        /// </summary>
        public PanelControl SpeciesPanelControlObj { get { return pl_top; } }
        /// <summary>
        /// Query whose first row pre-fills a new record; it is not run when an existing record is
        /// loaded by PrimaryValue.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ControlSql { get; set; }
        /// <summary>
        /// 只查看
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsView { get; set; }
        /// <summary>
        /// 读卡模式(本机未接读卡器时为否)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsCard { get; private set; }
        /// <summary>
        /// Field name and value written into the new record's editor on load and again after every
        /// successful add, so a new record keeps this value after each reset.
        /// </summary>
        public string ParentKey { get; set; }
        public string ParentValue { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PrimaryKey { get; set; }
        /// <summary>
        /// A non-empty value means edit mode and is the key of the row read by LoadRecord; empty
        /// means add mode. Saving writes back the saved key, and an add clears it again.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PrimaryValue { get; set; }
        /// <summary>
        /// Second field/value pair, handled like ParentKey/ParentValue but applied after it, so it
        /// wins when both name the same field.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UnionKey { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UnionValue { get; set; }
        /// <summary>
        /// 保存成功后
        /// </summary>
        public event EventHandler OnAddRecordCallBack;
        /// <summary>
        /// 关闭
        /// </summary>
        public event EventHandler OnCloseCallback;
        #endregion

        #region 构造
        /// <summary>
        /// Docked controls are laid out in reverse order of adding. So pl_top takes the top edge,
        /// pl_button takes the bottom edge, pl_oper sits just above pl_button, and pl_controls
        /// fills what remains.
        /// </summary>
        public ModulePanelEx()
        {
            pl_top = new PanelControl { Dock = DockStyle.Top, Height = 30, Visible = false };
            pl_controls = new XtraScrollableControl { Dock = DockStyle.Fill, AutoScroll = true };
            pl_oper = new PanelControl { Dock = DockStyle.Bottom, Height = 36, Visible = false };
            pl_button = new PanelControl { Dock = DockStyle.Bottom, Height = 36 };
            btnSave = new SimpleButton { Text = "保存", Size = new Size(80, 26), Location = new Point(8, 5) };
            btnClose = new SimpleButton { Text = "关闭", Size = new Size(80, 26), Location = new Point(96, 5) };
            btnSave.Click += OnSaveClick;
            // The panel does not close or hide itself; closing is left to OnCloseCallback
            // handlers.
            btnClose.Click += delegate { if (OnCloseCallback != null) OnCloseCallback(this, EventArgs.Empty); };
            pl_button.Controls.Add(btnSave);
            pl_button.Controls.Add(btnClose);
            this.Controls.Add(pl_controls);
            this.Controls.Add(pl_oper);
            this.Controls.Add(pl_button);
            this.Controls.Add(pl_top);
            this.Size = new Size(600, 400);
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 按模块控件布局初始化；有主键值时读出该记录
        /// </summary>
        public void InitializeControl(ModuleModel systemModel, DynamicModel model)
        {
            try
            {
                // The models are stored before the null check, so a call with a null model also
                // replaces the previous ones and makes the guard in OnSaveClick stop saving.
                _systemModel = systemModel;
                _model = model;
                if (systemModel == null || model == null) return;
                // A PrimaryKey set by the caller is kept. Otherwise the configured ParmaryKey is
                // used, and when that is empty GetBasePrimaryKey supplies one for the module code.
                if (string.IsNullOrEmpty(PrimaryKey)) PrimaryKey = string.IsNullOrEmpty(systemModel.ParmaryKey) ? BaseImpl.GetBasePrimaryKey(model.ModuleCode) : systemModel.ParmaryKey;
                ControlObj = new MyControl();
                ControlObj.ModuleId = model.ModuleId;
                ControlObj.OtherParams = model.OtherParams();
                // Cleared first so that a second call replaces the editors instead of adding to
                // them.
                pl_controls.Controls.Clear();
                DataTable fields = BaseModuleImpl.GetControlLocation(systemModel.FormKey, model.ModuleCode);
                DataTable groups = BaseModuleImpl.GetAddGroupData(systemModel.FormKey);
                int height = ControlObj.InitControl(fields, pl_controls, groups);
                // Bar heights are added only if the bars are visible at this moment. For example,
                // editors 300, pl_button 36, and pl_oper and pl_top hidden give 300+36+0+0+8 =
                // 344. Calling SetTopPanelVisible later does not update this value.
                ControlHeight = height + pl_button.Height + (pl_oper.Visible ? pl_oper.Height : 0) + (pl_top.Visible ? pl_top.Height : 0) + 8;
                // Values are loaded before the read-only switch, so a viewed record is still
                // filled in.
                LoadRecord();
                // IsView can only be turned on here: it ends up true if either the panel or the
                // model asks for view mode.
                IsView = IsView || model.IsView;
                if (IsView) ControlObj.SetReadOnlyAllControl(true, true);
                btnSave.Enabled = !IsView;
            }
            catch (Exception ex)
            {
                // On error the panel may be left partly built; the error is logged and shown
                // instead of thrown.
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ResourceKeys.ModuleConfigError + "\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// 读出记录或设置新记录的初值(ControlSql、父记录值、关联值)
        /// </summary>
        private void LoadRecord()
        {
            // Edit path: both the key name and the value are needed. The table and key name go
            // into the query text and only the value is a parameter; when no row matches, the
            // editors stay empty. It returns early, so ControlSql and the parent/union values are
            // never applied to an existing record.
            if (!string.IsNullOrEmpty(PrimaryValue) && !string.IsNullOrEmpty(PrimaryKey))
            {
                DataTable table = SqlHelper.ExecuteDataTable(string.Format("select * from {0} where {1}=@key", _systemModel.MenuTable, PrimaryKey), new SqlParameter("@key", PrimaryValue));
                if (table.Rows.Count > 0) ControlObj.SetAllControlValue(table.Rows[0]);
                return;
            }
            if (!string.IsNullOrEmpty(ControlSql))
            {
                // New record path: user placeholders in ControlSql are replaced before it runs,
                // and only its first row is used.
                DataRow row = BaseImpl.GetDataRowResult(ReplaceHelper.ReplaceUserInfo(ControlSql));
                if (row != null) ControlObj.SetAllControlValue(row, false);
            }
            // Applied last, so they override any value that ControlSql gave the same field.
            SetValue(ParentKey, ParentValue);
            SetValue(UnionKey, UnionValue);
        }

        /// <summary>
        /// Writes a value into the editor bound to field. An empty field name, a null value or a
        /// field with no editor is skipped, while an empty string is written.
        /// </summary>
        private void SetValue(string field, string value)
        {
            if (string.IsNullOrEmpty(field) || value == null) return;
            BaseUserControl control = ControlObj.FindControl(field);
            if (control != null) control.EditText = value;
        }

        /// <summary>
        /// 显示或隐藏顶部栏
        /// </summary>
        public void SetTopPanelVisible(bool visible)
        {
            pl_top.Visible = visible;
        }

        /// <summary>
        /// 停止读卡线程
        /// </summary>
        public void CloseIDCardThread()
        {
            // Only clears the IsCard flag.
            IsCard = false;
        }
        #endregion

        #region 保存
        private void OnSaveClick(object sender, EventArgs e)
        {
            // Until InitializeControl has stored both models, clicking save does nothing.
            if (ControlObj == null || _systemModel == null) return;
            try
            {
                // When VerifyNull fails nothing is saved, and VerifyNull alone decides what the
                // user sees.
                if (!ControlObj.VerifyNull()) return;
                object primaryValue = PrimaryValue;
                // Add or edit is decided before saving, because a successful save rewrites
                // PrimaryValue.
                bool isAdd = string.IsNullOrEmpty(PrimaryValue);
                // primaryValue is passed by ref and holds the saved record's key on success. A
                // false result skips the callback and leaves the form as it is.
                if (ControlObj.SaveBaseModuleData(_model.ModuleCode, _systemModel.MenuTable, PrimaryKey, ref primaryValue, false, "", true, _systemModel.NewVer))
                {
                    // Appending an empty string turns a null key into an empty one.
                    PrimaryValue = primaryValue + "";
                    // Handlers run while PrimaryValue still holds the saved key, so they can read
                    // a newly added record's key before the form is reset.
                    if (OnAddRecordCallBack != null) OnAddRecordCallBack(this, EventArgs.Empty);
                    if (isAdd)
                    {
                        // After an add, the form is emptied and the parent and union values are
                        // put back, ready for the next new record. After an edit the key stays, so
                        // later saves update the same row.
                        PrimaryValue = null;
                        ControlObj.ResetControlValue();
                        SetValue(ParentKey, ParentValue);
                        SetValue(UnionKey, UnionValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ResourceKeys.SaveFault + "\r\n" + ex.Message);
            }
        }
        #endregion
    }
}
