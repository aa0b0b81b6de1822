/*
 * Hosts a ModuleEx master/detail view for the module described by Model, which must be assigned
 * before the form loads. On load it works out the user's privilege, initializes mControl,
 * subscribes to left tree and grid row clicks, and puts a ModulePanelEx editing panel into the
 * detail grid's bottom panel. Selecting a left row copies its linking value into the panel's
 * parent-union field. Adding a record or closing the panel re-runs the last grid search.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Business.SystemManager;
using Talsanix.Control;
using Talsanix.Control.Expand;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Util;
using Talsanix.Model;

namespace Talsanix.PubModuleDetailInfo
{
    public partial class FrmMain : Form
    {
        private ModulePanelEx _modulePanel;

        public DynamicModuleDetailModelInfo Model;  //Model

        public FrmMain()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WaitForm.ShowForm();
            try
            {
                // A privilege of "3" becomes "1". Otherwise rights are looked up by menu id when
                // ModuleId is positive, and by module code when it is not. For example, ModuleId
                // 12 calls GetUserPurviewsByMenuId("12").
                Model.Privilege = Model.Privilege.Equals("3") ? "1" : Model.ModuleId > 0 ?
                    BaseImpl.GetUserPurviewsByMenuId(Model.ModuleId + "") + "" : BaseImpl.GetUserPurviewsByMenuCode(Model.ModuleCode) + "";
                mControl.InitControls(Model);
                mControl.OnLeftGridViewRowClickCallBack += OnLeftGridViewRowClickCallBack;
                mControl.OnLeftTreeViewRowClickCallBack += OnLeftTreeViewRowClickCallBack;

                // Must follow InitControls because it uses mControl.ModuleGridDetailObj.
                InitDetailAddPanelControl();//初始化明细的增加，修改界面
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModule);
                MessageUtil.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
            finally
            {
                // The control is shown even if initialization threw, so the user still sees the
                // form after the error message.
                mControl.Visible = true;
            }
            WaitForm.HideForm();
        }

        private void InitDetailAddPanelControl()
        {
            _modulePanel = new ModulePanelEx();
            _modulePanel.Dock = DockStyle.Fill;
            _modulePanel.PrimaryKey = BaseImpl.GetBasePrimaryKey(Model.ModuleCode);
            _modulePanel.InitializeControl(new ModuleModel(MainImpl.GetSystemdllTab(Model.ModuleCode)), Model);
            _modulePanel.OnAddRecordCallBack += OnAddRecordCallBack;
            // Closing the panel also refreshes the grid, the same as adding a record.
            _modulePanel.OnCloseCallback += OnAddRecordCallBack;
            _modulePanel.OperatePanelControlObj.Visible = false;
            _modulePanel.SpeciesPanelControlObj.Visible = false;
            mControl.ModuleGridDetailObj.BottomPanel.Visible = true;
            // The bottom panel is sized to the edit panel's own height.
            mControl.ModuleGridDetailObj.BottomPanel.Height = _modulePanel.ControlHeight;
            mControl.ModuleGridDetailObj.BottomPanel.Controls.Add(_modulePanel);
        }

        protected void OnAddRecordCallBack(object sender, EventArgs e)
        {
            mControl.SearchObj.SearchLastGrid();
        }

        protected void OnLeftTreeViewRowClickCallBack(object sender, EventArgs e)
        {
            string parentUnionField = mControl.ModuleGridObj.ParentUnionField;
            // Does nothing unless the panel has built its controls and the grid defines a linking
            // field.
            if (_modulePanel.ControlObj != null && !string.IsNullOrEmpty(parentUnionField))
            {
                TreeViewEx treeView = sender as TreeViewEx;
                BaseUserControl control = _modulePanel.ControlObj.FindControl(parentUnionField);
                _modulePanel.ControlObj.SetControlValue(control.Model, treeView.GetSelectValue());
            }
        }

        protected void OnLeftGridViewRowClickCallBack(object sender, EventArgs e)
        {
            string parentUnionField = mControl.ModuleGridObj.ParentUnionField;
            if (_modulePanel.ControlObj != null && mControl.LeftGridViewObj != null
                && !string.IsNullOrEmpty(parentUnionField))
            {
                DataRow currentRow = mControl.LeftGridViewObj.GridView.GetFocusedDataRow();
                BaseUserControl control = _modulePanel.ControlObj.FindControl(parentUnionField);
                // The focused row's column with the same name is used, and concatenating with ""
                // turns a null into an empty string.
                _modulePanel.ControlObj.SetControlValue(control.Model, currentRow[parentUnionField] + "");
            }
        }

        protected void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // _modulePanel stays null if loading failed before the panel was created.
            if (_modulePanel != null && _modulePanel.IsCard)
            {
                _modulePanel.CloseIDCardThread();
            }
        }
    }
}
