namespace Talsanix.BaseWorkflow.Control
{
    partial class StepPage3
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl11 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.panelControl12 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl13 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.affirmbak = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.flowcharTagId = new Talsanix.Control.LabelComboxEdit();
            this.fontWeight = new Talsanix.Control.LabelComboxEdit();
            this.fontFamily = new Talsanix.Control.LabelComboxEdit();
            this.fontColor = new Talsanix.Control.LabelTextEdit();
            this.FlowCharfillcolor = new Talsanix.Control.LabelTextEdit();
            this.fontSize = new Talsanix.Control.LabelTextEdit();
            this.flowcharLineHeght = new Talsanix.Control.LabelTextEdit();
            this.flowcharHeght = new Talsanix.Control.LabelTextEdit();
            this.flowcharWidth = new Talsanix.Control.LabelTextEdit();
            this.LeftFlowCharfillcolor = new Talsanix.Control.LabelTextEdit();
            this.LeftFontColor = new Talsanix.Control.LabelTextEdit();
            this.LeftFlowCharWidth = new Talsanix.Control.LabelTextEdit();
            this.memoEdit3 = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.memoEdit2 = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lceSameAudited = new Talsanix.Control.LabelCheckEdit();
            this.lcesignOper = new Talsanix.Control.LabelMemoEdit();
            this.lcecomfirmOper = new Talsanix.Control.LabelMemoEdit();
            this.lceremindOper = new Talsanix.Control.LabelMemoEdit();
            this.lceStepOverCondBak = new Talsanix.Control.LabelMemoEdit();
            this.lceremindSelect = new Talsanix.Control.LabelCheckEdit();
            this.ltestepCode = new Talsanix.Control.LabelTextEdit();
            this.lcestepClosed = new Talsanix.Control.LabelCheckEdit();
            this.lceautoStep = new Talsanix.Control.LabelCheckEdit();
            this.ltestepName = new Talsanix.Control.LabelTextEdit();
            this.ltestepBackCode = new Talsanix.Control.LabelTextEdit();
            this.ltepStepCode = new Talsanix.Control.LabelTextEdit();
            this.ltestepTime = new Talsanix.Control.LabelTextEdit();
            this.ltestepGroup = new Talsanix.Control.LabelTextEdit();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.labelTextEdit1 = new Talsanix.Control.LabelTextEdit();
            this.labelComboxEdit1 = new Talsanix.Control.LabelComboxEdit();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.PanleControl16 = new DevExpress.XtraEditors.PanelControl();
            this.comboBoxEdit1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.PlStep1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.PlStep2Container = new System.Windows.Forms.Panel();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl11)).BeginInit();
            this.panelControl11.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).BeginInit();
            this.panelControl12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl13)).BeginInit();
            this.panelControl13.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.affirmbak.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
            this.panelControl10.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
            this.panelControl9.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
            this.xtraTabControl2.SuspendLayout();
            this.xtraTabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanleControl16)).BeginInit();
            this.PanleControl16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.xtraScrollableControl1.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl1.AutoScroll = false;
            this.xtraScrollableControl1.Controls.Add(this.xtraTabControl1);
            this.xtraScrollableControl1.Controls.Add(this.panelControl3);
            this.xtraScrollableControl1.Controls.Add(this.PanleControl16);
            this.xtraScrollableControl1.Controls.Add(this.panelControl2);
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(988, 634);
            this.xtraScrollableControl1.TabIndex = 7;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(177, 20);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(811, 614);
            this.xtraTabControl1.TabIndex = 9;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.panelControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(805, 585);
            this.xtraTabPage1.Text = "权限设计";
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panelControl11);
            this.panelControl1.Controls.Add(this.panelControl10);
            this.panelControl1.Controls.Add(this.panelControl5);
            this.panelControl1.Controls.Add(this.panelControl9);
            this.panelControl1.Controls.Add(this.panelControl4);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(1);
            this.panelControl1.Size = new System.Drawing.Size(805, 585);
            this.panelControl1.TabIndex = 10;
            // 
            // panelControl11
            // 
            this.panelControl11.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl11.Controls.Add(this.groupBox5);
            this.panelControl11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl11.Location = new System.Drawing.Point(1, 355);
            this.panelControl11.Name = "panelControl11";
            this.panelControl11.Size = new System.Drawing.Size(619, 229);
            this.panelControl11.TabIndex = 13;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.panelControl12);
            this.groupBox5.Controls.Add(this.memoEdit3);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(0, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(619, 229);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "设置需要生成的流程图属性";
            // 
            // panelControl12
            // 
            this.panelControl12.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl12.Controls.Add(this.panelControl13);
            this.panelControl12.Controls.Add(this.panelControl8);
            this.panelControl12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl12.Location = new System.Drawing.Point(3, 18);
            this.panelControl12.Name = "panelControl12";
            this.panelControl12.Size = new System.Drawing.Size(613, 208);
            this.panelControl12.TabIndex = 2;
            // 
            // panelControl13
            // 
            this.panelControl13.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl13.Controls.Add(this.groupBox6);
            this.panelControl13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl13.Location = new System.Drawing.Point(0, 83);
            this.panelControl13.Name = "panelControl13";
            this.panelControl13.Size = new System.Drawing.Size(613, 125);
            this.panelControl13.TabIndex = 1;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.affirmbak);
            this.groupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox6.Location = new System.Drawing.Point(0, 0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(613, 125);
            this.groupBox6.TabIndex = 8;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "审批流程描述";
            // 
            // affirmbak
            // 
            this.affirmbak.Dock = System.Windows.Forms.DockStyle.Fill;
            this.affirmbak.Location = new System.Drawing.Point(3, 18);
            this.affirmbak.Name = "affirmbak";
            this.affirmbak.Size = new System.Drawing.Size(607, 104);
            this.affirmbak.TabIndex = 1;
            // 
            // panelControl8
            // 
            this.panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.flowcharTagId);
            this.panelControl8.Controls.Add(this.fontWeight);
            this.panelControl8.Controls.Add(this.fontFamily);
            this.panelControl8.Controls.Add(this.fontColor);
            this.panelControl8.Controls.Add(this.FlowCharfillcolor);
            this.panelControl8.Controls.Add(this.fontSize);
            this.panelControl8.Controls.Add(this.flowcharLineHeght);
            this.panelControl8.Controls.Add(this.flowcharHeght);
            this.panelControl8.Controls.Add(this.flowcharWidth);
            this.panelControl8.Controls.Add(this.LeftFlowCharfillcolor);
            this.panelControl8.Controls.Add(this.LeftFontColor);
            this.panelControl8.Controls.Add(this.LeftFlowCharWidth);
            this.panelControl8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl8.Location = new System.Drawing.Point(0, 0);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(613, 83);
            this.panelControl8.TabIndex = 0;
            // 
            // flowcharTagId
            // 
            this.flowcharTagId.BackColor = System.Drawing.Color.Transparent;
            this.flowcharTagId.EditText = "";
            this.flowcharTagId.FontSize = 0F;
            this.flowcharTagId.LabelText = "流程图形状";
            this.flowcharTagId.Location = new System.Drawing.Point(3, 4);
            this.flowcharTagId.Margin = new System.Windows.Forms.Padding(4);
            this.flowcharTagId.Model = null;
            this.flowcharTagId.Name = "flowcharTagId";
            this.flowcharTagId.NullText = "";
            this.flowcharTagId.ReadOnly = false;
            this.flowcharTagId.Required = false;
            this.flowcharTagId.Size = new System.Drawing.Size(158, 21);
            this.flowcharTagId.TabIndex = 36;
            // 
            // fontWeight
            // 
            this.fontWeight.BackColor = System.Drawing.Color.Transparent;
            this.fontWeight.EditText = "";
            this.fontWeight.FontSize = 0F;
            this.fontWeight.LabelText = "字体宽度";
            this.fontWeight.Location = new System.Drawing.Point(321, 56);
            this.fontWeight.Margin = new System.Windows.Forms.Padding(4);
            this.fontWeight.Model = null;
            this.fontWeight.Name = "fontWeight";
            this.fontWeight.NullText = "";
            this.fontWeight.ReadOnly = false;
            this.fontWeight.Required = false;
            this.fontWeight.Size = new System.Drawing.Size(127, 21);
            this.fontWeight.TabIndex = 35;
            // 
            // fontFamily
            // 
            this.fontFamily.BackColor = System.Drawing.Color.Transparent;
            this.fontFamily.EditText = "";
            this.fontFamily.FontSize = 0F;
            this.fontFamily.LabelText = "字体类型";
            this.fontFamily.Location = new System.Drawing.Point(170, 56);
            this.fontFamily.Margin = new System.Windows.Forms.Padding(4);
            this.fontFamily.Model = null;
            this.fontFamily.Name = "fontFamily";
            this.fontFamily.NullText = "";
            this.fontFamily.ReadOnly = false;
            this.fontFamily.Required = false;
            this.fontFamily.Size = new System.Drawing.Size(142, 21);
            this.fontFamily.TabIndex = 35;
            // 
            // fontColor
            // 
            this.fontColor.BackColor = System.Drawing.Color.Transparent;
            this.fontColor.EditText = "";
            this.fontColor.FontSize = 0F;
            this.fontColor.LabelText = "字体颜色";
            this.fontColor.Location = new System.Drawing.Point(465, 57);
            this.fontColor.Margin = new System.Windows.Forms.Padding(4);
            this.fontColor.Model = null;
            this.fontColor.Name = "fontColor";
            this.fontColor.NullText = "";
            this.fontColor.ReadOnly = false;
            this.fontColor.Required = false;
            this.fontColor.Size = new System.Drawing.Size(134, 21);
            this.fontColor.TabIndex = 29;
            // 
            // FlowCharfillcolor
            // 
            this.FlowCharfillcolor.BackColor = System.Drawing.Color.Transparent;
            this.FlowCharfillcolor.EditText = "";
            this.FlowCharfillcolor.FontSize = 0F;
            this.FlowCharfillcolor.LabelText = "填充颜色";
            this.FlowCharfillcolor.Location = new System.Drawing.Point(15, 31);
            this.FlowCharfillcolor.Margin = new System.Windows.Forms.Padding(4);
            this.FlowCharfillcolor.Model = null;
            this.FlowCharfillcolor.Name = "FlowCharfillcolor";
            this.FlowCharfillcolor.NullText = "";
            this.FlowCharfillcolor.ReadOnly = false;
            this.FlowCharfillcolor.Required = false;
            this.FlowCharfillcolor.Size = new System.Drawing.Size(146, 21);
            this.FlowCharfillcolor.TabIndex = 32;
            // 
            // fontSize
            // 
            this.fontSize.BackColor = System.Drawing.Color.Transparent;
            this.fontSize.EditText = "";
            this.fontSize.FontSize = 0F;
            this.fontSize.LabelText = "字体大小";
            this.fontSize.Location = new System.Drawing.Point(15, 57);
            this.fontSize.Margin = new System.Windows.Forms.Padding(4);
            this.fontSize.Model = null;
            this.fontSize.Name = "fontSize";
            this.fontSize.NullText = "";
            this.fontSize.ReadOnly = false;
            this.fontSize.Required = false;
            this.fontSize.Size = new System.Drawing.Size(146, 21);
            this.fontSize.TabIndex = 24;
            // 
            // flowcharLineHeght
            // 
            this.flowcharLineHeght.BackColor = System.Drawing.Color.Transparent;
            this.flowcharLineHeght.EditText = "";
            this.flowcharLineHeght.FontSize = 0F;
            this.flowcharLineHeght.LabelText = "线条的高度";
            this.flowcharLineHeght.Location = new System.Drawing.Point(454, 4);
            this.flowcharLineHeght.Margin = new System.Windows.Forms.Padding(4);
            this.flowcharLineHeght.Model = null;
            this.flowcharLineHeght.Name = "flowcharLineHeght";
            this.flowcharLineHeght.NullText = "";
            this.flowcharLineHeght.ReadOnly = false;
            this.flowcharLineHeght.Required = false;
            this.flowcharLineHeght.Size = new System.Drawing.Size(143, 21);
            this.flowcharLineHeght.TabIndex = 34;
            // 
            // flowcharHeght
            // 
            this.flowcharHeght.BackColor = System.Drawing.Color.Transparent;
            this.flowcharHeght.EditText = "";
            this.flowcharHeght.FontSize = 0F;
            this.flowcharHeght.LabelText = "形状高度";
            this.flowcharHeght.Location = new System.Drawing.Point(321, 4);
            this.flowcharHeght.Margin = new System.Windows.Forms.Padding(4);
            this.flowcharHeght.Model = null;
            this.flowcharHeght.Name = "flowcharHeght";
            this.flowcharHeght.NullText = "";
            this.flowcharHeght.ReadOnly = false;
            this.flowcharHeght.Required = false;
            this.flowcharHeght.Size = new System.Drawing.Size(127, 21);
            this.flowcharHeght.TabIndex = 33;
            // 
            // flowcharWidth
            // 
            this.flowcharWidth.BackColor = System.Drawing.Color.Transparent;
            this.flowcharWidth.EditText = "";
            this.flowcharWidth.FontSize = 0F;
            this.flowcharWidth.LabelText = "形状宽度";
            this.flowcharWidth.Location = new System.Drawing.Point(170, 4);
            this.flowcharWidth.Margin = new System.Windows.Forms.Padding(4);
            this.flowcharWidth.Model = null;
            this.flowcharWidth.Name = "flowcharWidth";
            this.flowcharWidth.NullText = "";
            this.flowcharWidth.ReadOnly = false;
            this.flowcharWidth.Required = false;
            this.flowcharWidth.Size = new System.Drawing.Size(142, 21);
            this.flowcharWidth.TabIndex = 23;
            // 
            // LeftFlowCharfillcolor
            // 
            this.LeftFlowCharfillcolor.BackColor = System.Drawing.Color.Transparent;
            this.LeftFlowCharfillcolor.EditText = "";
            this.LeftFlowCharfillcolor.FontSize = 0F;
            this.LeftFlowCharfillcolor.LabelText = "左边的颜色";
            this.LeftFlowCharfillcolor.Location = new System.Drawing.Point(167, 31);
            this.LeftFlowCharfillcolor.Margin = new System.Windows.Forms.Padding(4);
            this.LeftFlowCharfillcolor.Model = null;
            this.LeftFlowCharfillcolor.Name = "LeftFlowCharfillcolor";
            this.LeftFlowCharfillcolor.NullText = "";
            this.LeftFlowCharfillcolor.ReadOnly = false;
            this.LeftFlowCharfillcolor.Required = false;
            this.LeftFlowCharfillcolor.Size = new System.Drawing.Size(145, 21);
            this.LeftFlowCharfillcolor.TabIndex = 30;
            // 
            // LeftFontColor
            // 
            this.LeftFontColor.BackColor = System.Drawing.Color.Transparent;
            this.LeftFontColor.EditText = "";
            this.LeftFontColor.FontSize = 0F;
            this.LeftFontColor.LabelText = "左边字体颜色";
            this.LeftFontColor.Location = new System.Drawing.Point(454, 30);
            this.LeftFontColor.Margin = new System.Windows.Forms.Padding(4);
            this.LeftFontColor.Model = null;
            this.LeftFontColor.Name = "LeftFontColor";
            this.LeftFontColor.NullText = "";
            this.LeftFontColor.ReadOnly = false;
            this.LeftFontColor.Required = false;
            this.LeftFontColor.Size = new System.Drawing.Size(143, 21);
            this.LeftFontColor.TabIndex = 26;
            // 
            // LeftFlowCharWidth
            // 
            this.LeftFlowCharWidth.BackColor = System.Drawing.Color.Transparent;
            this.LeftFlowCharWidth.EditText = "";
            this.LeftFlowCharWidth.FontSize = 0F;
            this.LeftFlowCharWidth.LabelText = "左边的宽度";
            this.LeftFlowCharWidth.Location = new System.Drawing.Point(318, 31);
            this.LeftFlowCharWidth.Margin = new System.Windows.Forms.Padding(4);
            this.LeftFlowCharWidth.Model = null;
            this.LeftFlowCharWidth.Name = "LeftFlowCharWidth";
            this.LeftFlowCharWidth.NullText = "";
            this.LeftFlowCharWidth.ReadOnly = false;
            this.LeftFlowCharWidth.Required = false;
            this.LeftFlowCharWidth.Size = new System.Drawing.Size(130, 21);
            this.LeftFlowCharWidth.TabIndex = 25;
            // 
            // memoEdit3
            // 
            this.memoEdit3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEdit3.Location = new System.Drawing.Point(3, 18);
            this.memoEdit3.Name = "memoEdit3";
            this.memoEdit3.Size = new System.Drawing.Size(613, 208);
            this.memoEdit3.TabIndex = 1;
            // 
            // panelControl10
            // 
            this.panelControl10.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl10.Appearance.Options.UseBackColor = true;
            this.panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl10.Controls.Add(this.groupBox4);
            this.panelControl10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl10.Location = new System.Drawing.Point(1, 262);
            this.panelControl10.Name = "panelControl10";
            this.panelControl10.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.panelControl10.Size = new System.Drawing.Size(619, 93);
            this.panelControl10.TabIndex = 12;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.memoEdit2);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(5, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(614, 93);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "操作权限设置(双击或拖拽操作员即可)";
            // 
            // memoEdit2
            // 
            this.memoEdit2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEdit2.Location = new System.Drawing.Point(3, 18);
            this.memoEdit2.Name = "memoEdit2";
            this.memoEdit2.Size = new System.Drawing.Size(608, 72);
            this.memoEdit2.TabIndex = 1;
            // 
            // panelControl5
            // 
            this.panelControl5.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl5.Appearance.Options.UseBackColor = true;
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.groupBox2);
            this.panelControl5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl5.Location = new System.Drawing.Point(1, 168);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.panelControl5.Size = new System.Drawing.Size(619, 94);
            this.panelControl5.TabIndex = 10;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.memoEdit1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(5, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(614, 94);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "浏览权限设置(双击或拖拽操作员即可)";
            // 
            // memoEdit1
            // 
            this.memoEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEdit1.Location = new System.Drawing.Point(3, 18);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new System.Drawing.Size(608, 73);
            this.memoEdit1.TabIndex = 1;
            // 
            // panelControl9
            // 
            this.panelControl9.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl9.Appearance.Options.UseBackColor = true;
            this.panelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl9.Controls.Add(this.groupBox1);
            this.panelControl9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl9.Location = new System.Drawing.Point(1, 1);
            this.panelControl9.Name = "panelControl9";
            this.panelControl9.Padding = new System.Windows.Forms.Padding(5);
            this.panelControl9.Size = new System.Drawing.Size(619, 167);
            this.panelControl9.TabIndex = 11;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lceSameAudited);
            this.groupBox1.Controls.Add(this.lcesignOper);
            this.groupBox1.Controls.Add(this.lcecomfirmOper);
            this.groupBox1.Controls.Add(this.lceremindOper);
            this.groupBox1.Controls.Add(this.lceStepOverCondBak);
            this.groupBox1.Controls.Add(this.lceremindSelect);
            this.groupBox1.Controls.Add(this.ltestepCode);
            this.groupBox1.Controls.Add(this.lcestepClosed);
            this.groupBox1.Controls.Add(this.lceautoStep);
            this.groupBox1.Controls.Add(this.ltestepName);
            this.groupBox1.Controls.Add(this.ltestepBackCode);
            this.groupBox1.Controls.Add(this.ltepStepCode);
            this.groupBox1.Controls.Add(this.ltestepTime);
            this.groupBox1.Controls.Add(this.ltestepGroup);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(5, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(609, 157);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本设置";
            // 
            // lceSameAudited
            // 
            this.lceSameAudited.BackColor = System.Drawing.Color.Transparent;
            this.lceSameAudited.EditText = "0";
            this.lceSameAudited.FontSize = 0F;
            this.lceSameAudited.LabelText = "同名自审";
            this.lceSameAudited.Location = new System.Drawing.Point(115, 128);
            this.lceSameAudited.Margin = new System.Windows.Forms.Padding(4);
            this.lceSameAudited.Model = null;
            this.lceSameAudited.Name = "lceSameAudited";
            this.lceSameAudited.NullText = null;
            this.lceSameAudited.ReadOnly = false;
            this.lceSameAudited.Required = false;
            this.lceSameAudited.Size = new System.Drawing.Size(77, 21);
            this.lceSameAudited.TabIndex = 23;
            // 
            // lcesignOper
            // 
            this.lcesignOper.BackColor = System.Drawing.Color.Transparent;
            this.lcesignOper.EditText = "";
            this.lcesignOper.FontSize = 0F;
            this.lcesignOper.LabelText = "会签人员";
            this.lcesignOper.Location = new System.Drawing.Point(398, 72);
            this.lcesignOper.Margin = new System.Windows.Forms.Padding(4);
            this.lcesignOper.Model = null;
            this.lcesignOper.Name = "lcesignOper";
            this.lcesignOper.NullText = "";
            this.lcesignOper.ReadOnly = false;
            this.lcesignOper.Required = false;
            this.lcesignOper.Size = new System.Drawing.Size(181, 21);
            this.lcesignOper.TabIndex = 22;
            // 
            // lcecomfirmOper
            // 
            this.lcecomfirmOper.BackColor = System.Drawing.Color.Transparent;
            this.lcecomfirmOper.EditText = "";
            this.lcecomfirmOper.FontSize = 0F;
            this.lcecomfirmOper.LabelText = "提醒确认";
            this.lcecomfirmOper.Location = new System.Drawing.Point(202, 72);
            this.lcecomfirmOper.Margin = new System.Windows.Forms.Padding(4);
            this.lcecomfirmOper.Model = null;
            this.lcecomfirmOper.Name = "lcecomfirmOper";
            this.lcecomfirmOper.NullText = "";
            this.lcecomfirmOper.ReadOnly = false;
            this.lcecomfirmOper.Required = false;
            this.lcecomfirmOper.Size = new System.Drawing.Size(181, 21);
            this.lcecomfirmOper.TabIndex = 21;
            // 
            // lceremindOper
            // 
            this.lceremindOper.BackColor = System.Drawing.Color.Transparent;
            this.lceremindOper.EditText = "";
            this.lceremindOper.FontSize = 0F;
            this.lceremindOper.LabelText = "提醒人员";
            this.lceremindOper.Location = new System.Drawing.Point(12, 101);
            this.lceremindOper.Margin = new System.Windows.Forms.Padding(4);
            this.lceremindOper.Model = null;
            this.lceremindOper.Name = "lceremindOper";
            this.lceremindOper.NullText = "";
            this.lceremindOper.ReadOnly = false;
            this.lceremindOper.Required = false;
            this.lceremindOper.Size = new System.Drawing.Size(182, 21);
            this.lceremindOper.TabIndex = 20;
            // 
            // lceStepOverCondBak
            // 
            this.lceStepOverCondBak.BackColor = System.Drawing.Color.Transparent;
            this.lceStepOverCondBak.EditText = "";
            this.lceStepOverCondBak.FontSize = 0F;
            this.lceStepOverCondBak.LabelText = "终审条件说明";
            this.lceStepOverCondBak.Location = new System.Drawing.Point(12, 72);
            this.lceStepOverCondBak.Margin = new System.Windows.Forms.Padding(4);
            this.lceStepOverCondBak.Model = null;
            this.lceStepOverCondBak.Name = "lceStepOverCondBak";
            this.lceStepOverCondBak.NullText = "";
            this.lceStepOverCondBak.ReadOnly = false;
            this.lceStepOverCondBak.Required = false;
            this.lceStepOverCondBak.Size = new System.Drawing.Size(179, 21);
            this.lceStepOverCondBak.TabIndex = 19;
            // 
            // lceremindSelect
            // 
            this.lceremindSelect.BackColor = System.Drawing.Color.Transparent;
            this.lceremindSelect.EditText = "0";
            this.lceremindSelect.FontSize = 0F;
            this.lceremindSelect.LabelText = "提醒";
            this.lceremindSelect.Location = new System.Drawing.Point(294, 128);
            this.lceremindSelect.Margin = new System.Windows.Forms.Padding(4);
            this.lceremindSelect.Model = null;
            this.lceremindSelect.Name = "lceremindSelect";
            this.lceremindSelect.NullText = null;
            this.lceremindSelect.ReadOnly = false;
            this.lceremindSelect.Required = false;
            this.lceremindSelect.Size = new System.Drawing.Size(53, 21);
            this.lceremindSelect.TabIndex = 15;
            // 
            // ltestepCode
            // 
            this.ltestepCode.BackColor = System.Drawing.Color.Transparent;
            this.ltestepCode.EditText = "";
            this.ltestepCode.FontSize = 0F;
            this.ltestepCode.LabelText = "步骤编号";
            this.ltestepCode.Location = new System.Drawing.Point(202, 47);
            this.ltestepCode.Margin = new System.Windows.Forms.Padding(4);
            this.ltestepCode.Model = null;
            this.ltestepCode.Name = "ltestepCode";
            this.ltestepCode.NullText = "";
            this.ltestepCode.ReadOnly = true;
            this.ltestepCode.Required = false;
            this.ltestepCode.Size = new System.Drawing.Size(180, 21);
            this.ltestepCode.TabIndex = 11;
            // 
            // lcestepClosed
            // 
            this.lcestepClosed.BackColor = System.Drawing.Color.Transparent;
            this.lcestepClosed.EditText = "0";
            this.lcestepClosed.FontSize = 0F;
            this.lcestepClosed.LabelText = "关闭";
            this.lcestepClosed.Location = new System.Drawing.Point(210, 128);
            this.lcestepClosed.Margin = new System.Windows.Forms.Padding(4);
            this.lcestepClosed.Model = null;
            this.lcestepClosed.Name = "lcestepClosed";
            this.lcestepClosed.NullText = null;
            this.lcestepClosed.ReadOnly = false;
            this.lcestepClosed.Required = false;
            this.lcestepClosed.Size = new System.Drawing.Size(53, 21);
            this.lcestepClosed.TabIndex = 10;
            // 
            // lceautoStep
            // 
            this.lceautoStep.BackColor = System.Drawing.Color.Transparent;
            this.lceautoStep.EditText = "0";
            this.lceautoStep.FontSize = 0F;
            this.lceautoStep.LabelText = "自动审核";
            this.lceautoStep.Location = new System.Drawing.Point(20, 128);
            this.lceautoStep.Margin = new System.Windows.Forms.Padding(4);
            this.lceautoStep.Model = null;
            this.lceautoStep.Name = "lceautoStep";
            this.lceautoStep.NullText = null;
            this.lceautoStep.ReadOnly = false;
            this.lceautoStep.Required = false;
            this.lceautoStep.Size = new System.Drawing.Size(77, 21);
            this.lceautoStep.TabIndex = 9;
            // 
            // ltestepName
            // 
            this.ltestepName.BackColor = System.Drawing.Color.Transparent;
            this.ltestepName.EditText = "";
            this.ltestepName.FontSize = 0F;
            this.ltestepName.LabelText = "步骤名称";
            this.ltestepName.Location = new System.Drawing.Point(202, 20);
            this.ltestepName.Margin = new System.Windows.Forms.Padding(4);
            this.ltestepName.Model = null;
            this.ltestepName.Name = "ltestepName";
            this.ltestepName.NullText = "";
            this.ltestepName.ReadOnly = true;
            this.ltestepName.Required = false;
            this.ltestepName.Size = new System.Drawing.Size(180, 21);
            this.ltestepName.TabIndex = 8;
            // 
            // ltestepBackCode
            // 
            this.ltestepBackCode.BackColor = System.Drawing.Color.Transparent;
            this.ltestepBackCode.EditText = "";
            this.ltestepBackCode.FontSize = 0F;
            this.ltestepBackCode.LabelText = "反审编号";
            this.ltestepBackCode.Location = new System.Drawing.Point(12, 47);
            this.ltestepBackCode.Margin = new System.Windows.Forms.Padding(4);
            this.ltestepBackCode.Model = null;
            this.ltestepBackCode.Name = "ltestepBackCode";
            this.ltestepBackCode.NullText = "";
            this.ltestepBackCode.ReadOnly = false;
            this.ltestepBackCode.Required = true;
            this.ltestepBackCode.Size = new System.Drawing.Size(180, 21);
            this.ltestepBackCode.TabIndex = 4;
            // 
            // ltepStepCode
            // 
            this.ltepStepCode.BackColor = System.Drawing.Color.Transparent;
            this.ltepStepCode.EditText = "";
            this.ltepStepCode.FontSize = 0F;
            this.ltepStepCode.LabelText = "并行步骤";
            this.ltepStepCode.Location = new System.Drawing.Point(398, 47);
            this.ltepStepCode.Margin = new System.Windows.Forms.Padding(4);
            this.ltepStepCode.Model = null;
            this.ltepStepCode.Name = "ltepStepCode";
            this.ltepStepCode.NullText = "";
            this.ltepStepCode.ReadOnly = false;
            this.ltepStepCode.Required = false;
            this.ltepStepCode.Size = new System.Drawing.Size(180, 21);
            this.ltepStepCode.TabIndex = 3;
            // 
            // ltestepTime
            // 
            this.ltestepTime.BackColor = System.Drawing.Color.Transparent;
            this.ltestepTime.EditText = "";
            this.ltestepTime.FontSize = 0F;
            this.ltestepTime.LabelText = "停留小时";
            this.ltestepTime.Location = new System.Drawing.Point(397, 20);
            this.ltestepTime.Margin = new System.Windows.Forms.Padding(4);
            this.ltestepTime.Model = null;
            this.ltestepTime.Name = "ltestepTime";
            this.ltestepTime.NullText = "";
            this.ltestepTime.ReadOnly = false;
            this.ltestepTime.Required = false;
            this.ltestepTime.Size = new System.Drawing.Size(180, 21);
            this.ltestepTime.TabIndex = 1;
            // 
            // ltestepGroup
            // 
            this.ltestepGroup.BackColor = System.Drawing.Color.Transparent;
            this.ltestepGroup.EditText = "";
            this.ltestepGroup.FontSize = 0F;
            this.ltestepGroup.LabelText = "步骤分组";
            this.ltestepGroup.Location = new System.Drawing.Point(12, 20);
            this.ltestepGroup.Margin = new System.Windows.Forms.Padding(4);
            this.ltestepGroup.Model = null;
            this.ltestepGroup.Name = "ltestepGroup";
            this.ltestepGroup.NullText = "";
            this.ltestepGroup.ReadOnly = true;
            this.ltestepGroup.Required = false;
            this.ltestepGroup.Size = new System.Drawing.Size(180, 21);
            this.ltestepGroup.TabIndex = 0;
            // 
            // panelControl4
            // 
            this.panelControl4.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl4.Appearance.Options.UseBackColor = true;
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.groupBox3);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl4.Location = new System.Drawing.Point(620, 1);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.panelControl4.Size = new System.Drawing.Size(184, 583);
            this.panelControl4.TabIndex = 8;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.xtraTabControl2);
            this.groupBox3.Controls.Add(this.panelControl6);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(5, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(179, 583);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "待选操作员";
            // 
            // xtraTabControl2
            // 
            this.xtraTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl2.Location = new System.Drawing.Point(3, 18);
            this.xtraTabControl2.Name = "xtraTabControl2";
            this.xtraTabControl2.SelectedTabPage = this.xtraTabPage3;
            this.xtraTabControl2.Size = new System.Drawing.Size(173, 498);
            this.xtraTabControl2.TabIndex = 9;
            this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3,
            this.xtraTabPage4});
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.gridControl1);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(167, 469);
            this.xtraTabPage3.Text = "角色名称";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView2;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(167, 469);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2,
            this.gridView3});
            // 
            // gridView2
            // 
            this.gridView2.Appearance.HeaderPanel.Font = new System.Drawing.Font("宋体", 9F);
            this.gridView2.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView2.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView2.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView2.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridView2.Appearance.Preview.Font = new System.Drawing.Font("宋体", 9F);
            this.gridView2.Appearance.Preview.Options.UseFont = true;
            this.gridView2.Appearance.Row.Font = new System.Drawing.Font("宋体", 9F);
            this.gridView2.Appearance.Row.Options.UseBackColor = true;
            this.gridView2.Appearance.Row.Options.UseFont = true;
            this.gridView2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn3});
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.IndicatorWidth = 30;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsFilter.ShowAllTableValuesInCheckedFilterPopup = false;
            this.gridView2.OptionsSelection.MultiSelect = true;
            this.gridView2.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridView2.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gridView2.OptionsView.RowAutoHeight = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.PaintStyleName = "Skin";
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "角色";
            this.gridColumn3.FieldName = "roleName";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 0;
            this.gridColumn3.Width = 60;
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gridControl1;
            this.gridView3.Name = "gridView3";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.gridControl);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(167, 462);
            this.xtraTabPage4.Text = "人员名称";
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(167, 462);
            this.gridControl.TabIndex = 3;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView,
            this.gridView1});
            // 
            // gridView
            // 
            this.gridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("宋体", 9F);
            this.gridView.Appearance.HeaderPanel.Options.UseFont = true;
            this.gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridView.Appearance.Preview.Font = new System.Drawing.Font("宋体", 9F);
            this.gridView.Appearance.Preview.Options.UseFont = true;
            this.gridView.Appearance.Row.Font = new System.Drawing.Font("宋体", 9F);
            this.gridView.Appearance.Row.Options.UseBackColor = true;
            this.gridView.Appearance.Row.Options.UseFont = true;
            this.gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2,
            this.gridColumn1});
            this.gridView.GridControl = this.gridControl;
            this.gridView.IndicatorWidth = 30;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.Editable = false;
            this.gridView.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsFilter.ShowAllTableValuesInCheckedFilterPopup = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.AllowHtmlDrawHeaders = true;
            this.gridView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsView.RowAutoHeight = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.PaintStyleName = "Skin";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "工号";
            this.gridColumn2.FieldName = "loginaccount";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            this.gridColumn2.Width = 60;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "姓名";
            this.gridColumn1.FieldName = "employeename";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 70;
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl;
            this.gridView1.Name = "gridView1";
            // 
            // panelControl6
            // 
            this.panelControl6.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl6.Appearance.Options.UseBackColor = true;
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.labelTextEdit1);
            this.panelControl6.Controls.Add(this.labelComboxEdit1);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl6.Location = new System.Drawing.Point(3, 516);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(173, 64);
            this.panelControl6.TabIndex = 8;
            // 
            // labelTextEdit1
            // 
            this.labelTextEdit1.BackColor = System.Drawing.Color.Transparent;
            this.labelTextEdit1.EditText = "";
            this.labelTextEdit1.FontSize = 0F;
            this.labelTextEdit1.LabelText = "模糊";
            this.labelTextEdit1.Location = new System.Drawing.Point(3, 8);
            this.labelTextEdit1.Margin = new System.Windows.Forms.Padding(4);
            this.labelTextEdit1.Model = null;
            this.labelTextEdit1.Name = "labelTextEdit1";
            this.labelTextEdit1.NullText = "";
            this.labelTextEdit1.ReadOnly = false;
            this.labelTextEdit1.Required = false;
            this.labelTextEdit1.Size = new System.Drawing.Size(164, 21);
            this.labelTextEdit1.TabIndex = 1;
            // 
            // labelComboxEdit1
            // 
            this.labelComboxEdit1.BackColor = System.Drawing.Color.Transparent;
            this.labelComboxEdit1.EditText = "";
            this.labelComboxEdit1.FontSize = 0F;
            this.labelComboxEdit1.LabelText = "部门";
            this.labelComboxEdit1.Location = new System.Drawing.Point(3, 35);
            this.labelComboxEdit1.Margin = new System.Windows.Forms.Padding(4);
            this.labelComboxEdit1.Model = null;
            this.labelComboxEdit1.Name = "labelComboxEdit1";
            this.labelComboxEdit1.NullText = "";
            this.labelComboxEdit1.ReadOnly = false;
            this.labelComboxEdit1.Required = false;
            this.labelComboxEdit1.Size = new System.Drawing.Size(164, 21);
            this.labelComboxEdit1.TabIndex = 0;
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(805, 585);
            this.xtraTabPage2.Text = "流程图预览";
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl3.Location = new System.Drawing.Point(161, 20);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Padding = new System.Windows.Forms.Padding(1);
            this.panelControl3.Size = new System.Drawing.Size(16, 614);
            this.panelControl3.TabIndex = 8;
            // 
            // PanleControl16
            // 
            this.PanleControl16.Appearance.BackColor = System.Drawing.Color.White;
            this.PanleControl16.Appearance.Options.UseBackColor = true;
            this.PanleControl16.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PanleControl16.Controls.Add(this.PlStep2Container);
            this.PanleControl16.Controls.Add(this.comboBoxEdit1);
            this.PanleControl16.Dock = System.Windows.Forms.DockStyle.Left;
            this.PanleControl16.Location = new System.Drawing.Point(0, 20);
            this.PanleControl16.Name = "PanleControl16";
            this.PanleControl16.Size = new System.Drawing.Size(161, 614);
            this.PanleControl16.TabIndex = 7;
            // 
            // comboBoxEdit1
            // 
            this.comboBoxEdit1.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxEdit1.Location = new System.Drawing.Point(0, 0);
            this.comboBoxEdit1.Name = "comboBoxEdit1";
            this.comboBoxEdit1.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 11F);
            this.comboBoxEdit1.Properties.Appearance.Options.UseFont = true;
            this.comboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit1.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboBoxEdit1.Size = new System.Drawing.Size(161, 24);
            this.comboBoxEdit1.TabIndex = 0;
            this.comboBoxEdit1.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit1_SelectedIndexChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Padding = new System.Windows.Forms.Padding(0, 15, 0, 0);
            this.panelControl2.Size = new System.Drawing.Size(988, 20);
            this.panelControl2.TabIndex = 5;
            // 
            // PlStep1
            // 
            this.PlStep1.Appearance.BackColor = System.Drawing.Color.White;
            this.PlStep1.Appearance.Options.UseBackColor = true;
            this.PlStep1.AutoScroll = false;
            this.PlStep1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlStep1.Location = new System.Drawing.Point(0, 0);
            this.PlStep1.Name = "PlStep1";
            this.PlStep1.Size = new System.Drawing.Size(988, 634);
            this.PlStep1.TabIndex = 6;
            // 
            // PlStep2Container
            // 
            this.PlStep2Container.AutoScroll = true;
            this.PlStep2Container.BackColor = System.Drawing.Color.Transparent;
            this.PlStep2Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlStep2Container.Location = new System.Drawing.Point(0, 24);
            this.PlStep2Container.Name = "PlStep2Container";
            this.PlStep2Container.Size = new System.Drawing.Size(161, 590);
            this.PlStep2Container.TabIndex = 1;
            // 
            // StepPage3
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.PlStep1);
            this.Name = "StepPage3";
            this.Size = new System.Drawing.Size(988, 634);
            this.xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl11)).EndInit();
            this.panelControl11.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl12)).EndInit();
            this.panelControl12.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl13)).EndInit();
            this.panelControl13.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.affirmbak.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
            this.panelControl10.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
            this.panelControl9.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
            this.xtraTabControl2.ResumeLayout(false);
            this.xtraTabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanleControl16)).EndInit();
            this.PanleControl16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl PanleControl16;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.XtraScrollableControl PlStep1;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl11;
        private System.Windows.Forms.GroupBox groupBox5;
        private DevExpress.XtraEditors.PanelControl panelControl12;
        private DevExpress.XtraEditors.MemoEdit memoEdit3;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.MemoEdit memoEdit2;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private System.Windows.Forms.GroupBox groupBox1;
        private Talsanix.Control.LabelCheckEdit lceSameAudited;
        private Talsanix.Control.LabelMemoEdit lcesignOper;
        private Talsanix.Control.LabelMemoEdit lcecomfirmOper;
        private Talsanix.Control.LabelMemoEdit lceremindOper;
        private Talsanix.Control.LabelMemoEdit lceStepOverCondBak;
        private Talsanix.Control.LabelCheckEdit lceremindSelect;
        private Talsanix.Control.LabelTextEdit ltestepCode;
        private Talsanix.Control.LabelCheckEdit lcestepClosed;
        private Talsanix.Control.LabelCheckEdit lceautoStep;
        private Talsanix.Control.LabelTextEdit ltestepName;
        private Talsanix.Control.LabelTextEdit ltestepBackCode;
        private Talsanix.Control.LabelTextEdit ltepStepCode;
        private Talsanix.Control.LabelTextEdit ltestepTime;
        private Talsanix.Control.LabelTextEdit ltestepGroup;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private System.Windows.Forms.GroupBox groupBox3;
        public DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private Talsanix.Control.LabelTextEdit labelTextEdit1;
        private Talsanix.Control.LabelComboxEdit labelComboxEdit1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.PanelControl panelControl13;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private Talsanix.Control.LabelTextEdit fontColor;
        private Talsanix.Control.LabelTextEdit FlowCharfillcolor;
        private Talsanix.Control.LabelTextEdit fontSize;
        private Talsanix.Control.LabelTextEdit flowcharLineHeght;
        private Talsanix.Control.LabelTextEdit flowcharHeght;
        private Talsanix.Control.LabelTextEdit flowcharWidth;
        private Talsanix.Control.LabelTextEdit LeftFlowCharfillcolor;
        private Talsanix.Control.LabelTextEdit LeftFontColor;
        private Talsanix.Control.LabelTextEdit LeftFlowCharWidth;
        private System.Windows.Forms.GroupBox groupBox6;
        private DevExpress.XtraEditors.MemoEdit affirmbak;
        private Talsanix.Control.LabelComboxEdit fontFamily;
        private Talsanix.Control.LabelComboxEdit fontWeight;
        private Talsanix.Control.LabelComboxEdit flowcharTagId;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        public DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private System.Windows.Forms.Panel PlStep2Container;
    }
}
