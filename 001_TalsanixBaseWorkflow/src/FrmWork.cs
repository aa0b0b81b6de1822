/*
 * Opens the approval-flow design window for one basic-data module. The left strip switches between
 * the step page and the scheme page. Each page has its own toolbar, and ShowPage always shows a
 * page and its toolbar together. WorkModel must be assigned before the form loads, because OnLoad
 * passes its ModuleCode to both pages. Toolbar buttons call page methods through Run, so an
 * exception raised in a page is logged and shown instead of escaping the click handler.
 * DllBaseClass builds the form and its model from a string argument array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.BaseWorkflow.Control;
using Talsanix.BaseWorkflow.Model;
using Talsanix.Business;
using Talsanix.Control;
using Talsanix.Model;

namespace Talsanix.BaseWorkflow
{
    /// <summary>
    /// 基础资料审批流程设计：左侧切换“流转步骤设置”(StepPage1)与“审批方案设置”(StepPage3)，顶部工具按钮调用各页功能
    /// </summary>
    public class FrmWork : BaseForm
    {
        #region 属性
        /// <summary>
        /// 模块参数（ModuleCode 为要设计流程的基础资料菜单编码）
        /// </summary>
        public DynamicWorkflowModel WorkModel { get; set; }
        #endregion

        #region 变量
        /// <summary>
        /// The pages and toolbars come in pairs: plTool1 holds the step-entry boxes and buttons for
        /// mStepPage1, and plTool3 holds the scheme buttons for mStepPage3.
        /// </summary>
        private StepPage1 mStepPage1;
        private StepPage3 mStepPage3;
        private Panel plNav;
        private Panel plTool;
        private Button btnPage1;
        private Button btnPage3;
        private FlowLayoutPanel plTool1;
        private FlowLayoutPanel plTool3;
        private TextBox txtStepGroup;
        private TextBox txtStepName;
        #endregion

        public FrmWork()
        {
            InitializeComponent();
        }

        #region 初始化
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Without a module code, neither page is initialized and ShowPage is never called,
                // so the form opens with nothing loaded.
                if (WorkModel == null || string.IsNullOrEmpty(WorkModel.ModuleCode))
                {
                    MessageUtil.Show("参数错误，未指定基础资料菜单编码!");
                    return;
                }
                if (!string.IsNullOrEmpty(WorkModel.FormText))
                {
                    this.Text = WorkModel.FormText;
                }
                // Both pages load their data here, once, so switching pages later only changes
                // visibility and never reloads.
                mStepPage1.InitializeControl(WorkModel.ModuleCode);
                mStepPage3.InitializeControl(WorkModel.ModuleCode);
                ShowPage(StepEnum.StepPage1);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.BaseWorkflow.dll--流程设计初始化失败", ex);
                MessageUtil.Show(ex);
            }
        }

        private void ShowPage(StepEnum page)
        {
            mStepPage1.Visible = plTool1.Visible = page == StepEnum.StepPage1;
            mStepPage3.Visible = plTool3.Visible = page == StepEnum.StepPage3;
            // The selected nav button gets the highlight colour and the other one turns gray.
            btnPage1.ForeColor = page == StepEnum.StepPage1 ? Color.FromArgb(62, 146, 248) : Color.Gray;
            btnPage3.ForeColor = page == StepEnum.StepPage3 ? Color.FromArgb(62, 146, 248) : Color.Gray;
        }
        #endregion

        #region 工具按钮
        private void OnAddStepClick(object sender, EventArgs e)
        {
            // Both boxes are checked after trimming, so a box holding only spaces counts as empty.
            if (string.IsNullOrEmpty(txtStepGroup.Text.Trim()) || string.IsNullOrEmpty(txtStepName.Text.Trim()))
            {
                MessageUtil.Show("请输入步骤分组和步骤名称!");
                return;
            }
            Run(() => mStepPage1.AddFlowItem(txtStepGroup.Text.Trim(), txtStepName.Text.Trim()), "保存失败!");
            txtStepName.Text = "";
        }

        /// <summary>
        /// Runs a page action and catches any exception, writing it to the log and showing the
        /// given prefix followed by the exception message.
        /// </summary>
        private void Run(Action action, string error)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                LogUtil.WriteError(error, ex);
                MessageUtil.Show(error + ex.Message);
            }
        }
        #endregion

        #region 界面
        private Button NewButton(string text, EventHandler click)
        {
            Button btn = new Button { Text = text, AutoSize = true, Height = 30, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            btn.FlatAppearance.BorderSize = 0;
            btn.Click += click;
            return btn;
        }

        /// <summary>
        /// Controls are added fill-first. WinForms docks later-added controls first, so plNav takes
        /// the full-height left strip, plTool takes the top of the remaining space, and the pages
        /// fill the rest. plTool1 and plTool3 both fill plTool and depend on ShowPage to keep only
        /// one visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.mStepPage1 = new StepPage1();
            this.mStepPage3 = new StepPage3();
            this.plNav = new Panel();
            this.plTool = new Panel();
            this.plTool1 = new FlowLayoutPanel();
            this.plTool3 = new FlowLayoutPanel();
            this.txtStepGroup = new TextBox();
            this.txtStepName = new TextBox();
            this.SuspendLayout();
            this.plNav.Dock = DockStyle.Left;
            this.plNav.Width = 150;
            this.plNav.BackColor = Color.White;
            this.btnPage1 = NewButton("流转步骤设置", (s, e) => ShowPage(StepEnum.StepPage1));
            this.btnPage3 = NewButton("审批方案设置", (s, e) => ShowPage(StepEnum.StepPage3));
            this.btnPage1.AutoSize = this.btnPage3.AutoSize = false;
            this.btnPage1.Size = this.btnPage3.Size = new Size(146, 40);
            this.btnPage1.Location = new Point(2, 10);
            this.btnPage3.Location = new Point(2, 55);
            this.plNav.Controls.Add(this.btnPage1);
            this.plNav.Controls.Add(this.btnPage3);
            this.plTool1.Dock = this.plTool3.Dock = DockStyle.Fill;
            this.plTool1.WrapContents = this.plTool3.WrapContents = false;
            this.txtStepGroup.Width = this.txtStepName.Width = 110;
            this.plTool1.Controls.Add(new Label { Text = "步骤分组", AutoSize = true, Margin = new Padding(3, 9, 0, 0) });
            this.plTool1.Controls.Add(this.txtStepGroup);
            this.plTool1.Controls.Add(new Label { Text = "步骤名称", AutoSize = true, Margin = new Padding(3, 9, 0, 0) });
            this.plTool1.Controls.Add(this.txtStepName);
            this.plTool1.Controls.Add(NewButton("新增步骤", OnAddStepClick));
            this.plTool1.Controls.Add(NewButton("保存步骤", (s, e) => Run(mStepPage1.UpdateBaseFlow, "保存失败!")));
            this.plTool1.Controls.Add(NewButton("退出", (s, e) => Close()));
            this.plTool3.Controls.Add(NewButton("生成方案步骤", (s, e) => Run(mStepPage3.CreateFlowTypeStep, "生成失败!")));
            this.plTool3.Controls.Add(NewButton("保存步骤", (s, e) => Run(mStepPage3.UpdateBaseFlowTypeStep, "保存失败!")));
            this.plTool3.Controls.Add(NewButton("统一流程图样式", (s, e) => Run(mStepPage3.InitAllStepTypeFlow, "保存失败!")));
            this.plTool3.Controls.Add(NewButton("重置权限", (s, e) => Run(mStepPage3.ResetPurview, "重置失败!")));
            this.plTool3.Controls.Add(NewButton("初始化权限", (s, e) => Run(mStepPage3.InitPurview, "初始化失败!")));
            this.plTool3.Controls.Add(NewButton("退出", (s, e) => Close()));
            this.plTool.Dock = DockStyle.Top;
            this.plTool.Height = 36;
            this.plTool.Controls.Add(this.plTool1);
            this.plTool.Controls.Add(this.plTool3);
            this.mStepPage1.Dock = this.mStepPage3.Dock = DockStyle.Fill;
            this.ClientSize = new Size(1100, 700);
            this.Controls.Add(this.mStepPage1);
            this.Controls.Add(this.mStepPage3);
            this.Controls.Add(this.plTool);
            this.Controls.Add(this.plNav);
            this.Name = "FrmWork";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "审批流程设计";
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// Talsanix.BaseWorkflow.dll 的入口：按参数打开基础资料审批流程设计
    /// </summary>
    public class DllBaseClass : Talsanix.Util.IForm
    {
        private Form _subForm;

        public DllBaseClass()
        {
        }

        /// <summary>
        /// The form is stored before the model is built. If the DynamicWorkflowModel constructor
        /// throws, SubForm still returns a form whose WorkModel is null, and its OnLoad then shows
        /// the parameter error. A null obj is logged as an empty list.
        /// </summary>
        public DllBaseClass(string[] obj)
        {
            try
            {
                FrmWork form = new FrmWork();
                _subForm = form;
                form.WorkModel = new DynamicWorkflowModel(obj);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.BaseWorkflow.dll--参数错误-->" + string.Join("/", obj ?? new string[0]), ex);
            }
        }

        public Form SubForm
        {
            get { return _subForm; }
            set { _subForm = value; }
        }
    }
}
