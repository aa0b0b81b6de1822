/*
 * Shows appointments from a configured database table in two views that share one
 * SchedulerStorage: a Gantt chart grouped by a resource tree, and a calendar tab with a range
 * control and a search panel. On load it checks the user's privilege for the module. It then maps
 * appointment fields to table columns by position, sets the status labels, and loads both
 * appointments and resources. After that, the storage's insert, change and delete events write
 * each edit back to the table and report the result. The handlers index _dtMapping by position, so
 * it must be loaded before any storage event fires.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler.UI;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraScheduler.Native;
using Talsanix.Data;
using Talsanix.Business.Impl;
using Talsanix.Business;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Control.Model.MenuStrip;
using Talsanix.Model;
using Talsanix.Util;
using Talsanix.Util.DataExtension;

namespace Talsanix.Gantt
{
    public class FrmMain : BaseForm
    {
        /// <summary>
        /// Shared by schedulerControl and schedulerControl1, so an edit made in either view raises
        /// the same persistence events.
        /// </summary>
        private SchedulerStorage schedulerStorage1;
        private ResourcesTree projectTree;
        private SplitContainerControl splitContainerControl;
        private SchedulerControl schedulerControl;
        private ResourceTreeColumn resourceTreeColumn;
        private XtraTabControl xtraTabControl1;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private SplitContainerControl splitContainerControl1;
        private RangeControl rangeControl1;
        private SchedulerControl schedulerControl1;
        private PanelControl pl_top;
        public DynamicGanttModel SysModel;
        public ModuleModel ModuleObj;
        public MyControl SearchObj;
        /// <summary>
        /// Columns of the module's table, in table order. Index 0 is the key column used for update
        /// and delete, and SetMappings binds indexes 0 to 12 to appointment fields.
        /// </summary>
        private DataColumnCollection _dtMapping = null;
        private string _currentId;
        /// <summary>
        /// Comma-terminated list of every column except the first, passed to InsertAppointment. For
        /// example, columns Id, Res, Subj give "Res,Subj,".
        /// </summary>
        private string _mappingStr = null;
        private DataTable dtMenuList;
        private IContainer components = null;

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
            TimeRuler timeRuler1 = new TimeRuler();
            TimeScaleYear timeScaleYear1 = new TimeScaleYear();
            TimeScaleQuarter timeScaleQuarter1 = new TimeScaleQuarter();
            TimeScaleMonth timeScaleMonth1 = new TimeScaleMonth();
            TimeScaleWeek timeScaleWeek1 = new TimeScaleWeek();
            TimeScaleDay timeScaleDay1 = new TimeScaleDay();
            TimeScaleHour timeScaleHour1 = new TimeScaleHour();
            TimeScale15Minutes timeScale15Minutes1 = new TimeScale15Minutes();
            TimeRuler timeRuler2 = new TimeRuler();
            TimeRuler timeRuler3 = new TimeRuler();
            TimeRuler timeRuler4 = new TimeRuler();
            this.schedulerStorage1 = new SchedulerStorage();
            this.projectTree = new ResourcesTree();
            this.resourceTreeColumn = new ResourceTreeColumn();
            this.schedulerControl = new SchedulerControl();
            this.splitContainerControl = new SplitContainerControl();
            this.xtraTabControl1 = new XtraTabControl();
            this.xtraTabPage1 = new XtraTabPage();
            this.xtraTabPage2 = new XtraTabPage();
            this.splitContainerControl1 = new SplitContainerControl();
            this.rangeControl1 = new RangeControl();
            this.schedulerControl1 = new SchedulerControl();
            this.pl_top = new PanelControl();
            ((ISupportInitialize)(this.schedulerStorage1)).BeginInit();
            ((ISupportInitialize)(this.projectTree)).BeginInit();
            ((ISupportInitialize)(this.schedulerControl)).BeginInit();
            ((ISupportInitialize)(this.splitContainerControl)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            ((ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)(this.rangeControl1)).BeginInit();
            ((ISupportInitialize)(this.schedulerControl1)).BeginInit();
            ((ISupportInitialize)(this.pl_top)).BeginInit();
            this.SuspendLayout();
            // 
            // schedulerStorage1
            // 
            this.schedulerStorage1.Resources.Mappings.Caption = "SpeciesName";
            this.schedulerStorage1.Resources.Mappings.Id = "SpeciesNo";
            this.schedulerStorage1.Resources.Mappings.ParentId = "pid";
            this.schedulerStorage1.AppointmentsInserted += new PersistentObjectsEventHandler(this.schedulerStorage1_AppointmentsInserted);
            this.schedulerStorage1.AppointmentsChanged += new PersistentObjectsEventHandler(this.schedulerStorage1_AppointmentsChanged);
            this.schedulerStorage1.AppointmentsDeleted += new PersistentObjectsEventHandler(this.schedulerStorage1_AppointmentsDeleted);
            // 
            // projectTree
            // 
            this.projectTree.Columns.AddRange(new TreeListColumn[] {
            this.resourceTreeColumn});
            this.projectTree.Dock = DockStyle.Fill;
            this.projectTree.Location = new Point(0, 0);
            this.projectTree.Name = "projectTree";
            this.projectTree.OptionsBehavior.Editable = false;
            this.projectTree.SchedulerControl = this.schedulerControl;
            this.projectTree.ShowButtonMode = ShowButtonModeEnum.Default;
            this.projectTree.Size = new Size(218, 539);
            this.projectTree.TabIndex = 0;
            // 
            // resourceTreeColumn
            // 
            this.resourceTreeColumn.Caption = "描述";
            this.resourceTreeColumn.FieldName = "SpeciesName";
            this.resourceTreeColumn.Name = "resourceTreeColumn";
            this.resourceTreeColumn.Visible = true;
            this.resourceTreeColumn.VisibleIndex = 0;
            // 
            // schedulerControl
            // 
            this.schedulerControl.ActiveViewType = SchedulerViewType.Gantt;
            this.schedulerControl.Appearance.AlternateHeaderCaption.Font = new Font("宋体", 9F);
            this.schedulerControl.Appearance.AlternateHeaderCaption.Options.UseFont = true;
            this.schedulerControl.Appearance.HeaderCaption.Font = new Font("宋体", 9F);
            this.schedulerControl.Appearance.HeaderCaption.Options.UseFont = true;
            this.schedulerControl.Dock = DockStyle.Fill;
            this.schedulerControl.GroupType = SchedulerGroupType.Resource;
            this.schedulerControl.Location = new Point(0, 0);
            this.schedulerControl.Name = "schedulerControl";
            this.schedulerControl.OptionsRangeControl.RangeMaximum = new DateTime(2018, 4, 1, 0, 0, 0, 0);
            this.schedulerControl.OptionsRangeControl.RangeMinimum = new DateTime(2018, 3, 1, 0, 0, 0, 0);
            this.schedulerControl.OptionsView.ResourceHeaders.Height = 50;
            this.schedulerControl.OptionsView.ResourceHeaders.RotateCaption = false;
            this.schedulerControl.OptionsView.ShowOnlyResourceAppointments = true;
            this.schedulerControl.Size = new Size(654, 539);
            this.schedulerControl.Start = new DateTime(2018, 3, 18, 0, 0, 0, 0);
            this.schedulerControl.Storage = this.schedulerStorage1;
            this.schedulerControl.TabIndex = 0;
            this.schedulerControl.Text = "schedulerControl1";
            this.schedulerControl.Views.DayView.AllDayAreaScrollBarVisible = false;
            this.schedulerControl.Views.DayView.Enabled = false;
            this.schedulerControl.Views.DayView.TimeRulers.Add(timeRuler1);
            this.schedulerControl.Views.FullWeekView.AllDayAreaScrollBarVisible = false;
            this.schedulerControl.Views.GanttView.Appearance.HeaderCaption.Font = new Font("宋体", 9F);
            this.schedulerControl.Views.GanttView.Appearance.HeaderCaption.Options.UseFont = true;
            this.schedulerControl.Views.GanttView.Appearance.HeaderCaptionLine.Font = new Font("宋体", 9F);
            this.schedulerControl.Views.GanttView.Appearance.HeaderCaptionLine.Options.UseFont = true;
            this.schedulerControl.Views.GanttView.CellsAutoHeightOptions.Enabled = true;
            this.schedulerControl.Views.GanttView.NavigationButtonVisibility = NavigationButtonVisibility.Always;
            timeScaleYear1.Enabled = false;
            timeScaleQuarter1.Enabled = false;
            timeScaleMonth1.Enabled = false;
            timeScaleWeek1.Width = 300;
            timeScaleDay1.Enabled = false;
            timeScaleHour1.Enabled = false;
            timeScale15Minutes1.Enabled = false;
            this.schedulerControl.Views.GanttView.Scales.Add(timeScaleYear1);
            this.schedulerControl.Views.GanttView.Scales.Add(timeScaleQuarter1);
            this.schedulerControl.Views.GanttView.Scales.Add(timeScaleMonth1);
            this.schedulerControl.Views.GanttView.Scales.Add(timeScaleWeek1);
            this.schedulerControl.Views.GanttView.Scales.Add(timeScaleDay1);
            this.schedulerControl.Views.GanttView.Scales.Add(timeScaleHour1);
            this.schedulerControl.Views.GanttView.Scales.Add(timeScale15Minutes1);
            this.schedulerControl.Views.GanttView.ShowResourceHeaders = false;
            this.schedulerControl.Views.MonthView.Enabled = false;
            this.schedulerControl.Views.MonthView.WeekCount = 3;
            this.schedulerControl.Views.TimelineView.Enabled = false;
            this.schedulerControl.Views.TimelineView.TimelineScrollBarVisible = false;
            this.schedulerControl.Views.WeekView.Enabled = false;
            this.schedulerControl.Views.WorkWeekView.AllDayAreaScrollBarVisible = false;
            this.schedulerControl.Views.WorkWeekView.Enabled = false;
            this.schedulerControl.Views.WorkWeekView.ShowFullWeek = true;
            this.schedulerControl.Views.WorkWeekView.TimeRulers.Add(timeRuler2);
            this.schedulerControl.PopupMenuShowing += new PopupMenuShowingEventHandler(this.schedulerControl_PopupMenuShowing);
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = DockStyle.Fill;
            this.splitContainerControl.Location = new Point(0, 0);
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.projectTree);
            this.splitContainerControl.Panel1.Text = "Panel1";
            this.splitContainerControl.Panel2.Controls.Add(this.schedulerControl);
            this.splitContainerControl.Panel2.Text = "Panel2";
            this.splitContainerControl.Size = new Size(877, 539);
            this.splitContainerControl.SplitterPosition = 218;
            this.splitContainerControl.TabIndex = 1;
            this.splitContainerControl.Text = "splitContainerControl1";
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Location = new Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new Size(883, 568);
            this.xtraTabControl1.TabIndex = 2;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.splitContainerControl);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new Size(877, 539);
            this.xtraTabPage1.Text = "甘特图";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.splitContainerControl1);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new Size(877, 539);
            this.xtraTabPage2.Text = "日程管理";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.rangeControl1);
            this.splitContainerControl1.Panel1.Controls.Add(this.pl_top);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.schedulerControl1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new Size(877, 539);
            this.splitContainerControl1.SplitterPosition = 261;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // rangeControl1
            // 
            this.rangeControl1.Client = this.schedulerControl1;
            this.rangeControl1.Dock = DockStyle.Fill;
            this.rangeControl1.Location = new Point(0, 30);
            this.rangeControl1.Name = "rangeControl1";
            this.rangeControl1.Size = new Size(877, 231);
            this.rangeControl1.TabIndex = 0;
            this.rangeControl1.Text = "rangeControl1";
            this.rangeControl1.VisibleRangeMaximumScaleFactor = double.PositiveInfinity;
            this.rangeControl1.VisibleRangeScaleFactor = 5.074116305587229D;
            // 
            // schedulerControl1
            // 
            this.schedulerControl1.Dock = DockStyle.Fill;
            this.schedulerControl1.Location = new Point(0, 0);
            this.schedulerControl1.Name = "schedulerControl1";
            this.schedulerControl1.Size = new Size(877, 273);
            this.schedulerControl1.Start = new DateTime(2018, 3, 27, 0, 0, 0, 0);
            this.schedulerControl1.Storage = this.schedulerStorage1;
            this.schedulerControl1.TabIndex = 0;
            this.schedulerControl1.Text = "schedulerControl1";
            this.schedulerControl1.Views.DayView.AllDayAreaScrollBarVisible = false;
            this.schedulerControl1.Views.DayView.TimeRulers.Add(timeRuler3);
            this.schedulerControl1.Views.FullWeekView.AllDayAreaScrollBarVisible = false;
            this.schedulerControl1.Views.TimelineView.TimelineScrollBarVisible = false;
            this.schedulerControl1.Views.WorkWeekView.AllDayAreaScrollBarVisible = false;
            this.schedulerControl1.Views.WorkWeekView.TimeRulers.Add(timeRuler4);
            // 
            // pl_top
            // 
            this.pl_top.Dock = DockStyle.Top;
            this.pl_top.Location = new Point(0, 0);
            this.pl_top.Name = "pl_top";
            this.pl_top.Size = new Size(877, 30);
            this.pl_top.TabIndex = 1;
            // 
            // FrmMain
            // 
            this.Appearance.BackColor = SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(883, 568);
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "FrmMain";
            this.Text = "日程管理";
            ((ISupportInitialize)(this.schedulerStorage1)).EndInit();
            ((ISupportInitialize)(this.projectTree)).EndInit();
            ((ISupportInitialize)(this.schedulerControl)).EndInit();
            ((ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.rangeControl1)).EndInit();
            ((ISupportInitialize)(this.schedulerControl1)).EndInit();
            ((ISupportInitialize)(this.pl_top)).EndInit();
            this.ResumeLayout(false);
        }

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
                // Looks the privilege up by menu id when the id is positive, otherwise by module
                // code. Appending "" turns the result into a string, and a null result becomes an
                // empty string.
                SysModel.Privilege = SysModel.ModuleId > 0
                    ? BaseImpl.GetUserPurviewsByMenuId(SysModel.ModuleId.ToString()) + ""
                    : BaseImpl.GetUserPurviewsByMenuCode(SysModel.ModuleCode) + "";
                if (!SysModel.HasPrivilege())
                {
                    MessageUtil.Show(ResourceKeys.UnPurview);
                    // After Close, the finally block still runs, so the wait form is hidden either
                    // way.
                    Close();
                }
                else
                {
                    // Hidden during setup; the finally block shows it again even when setup
                    // throws.
                    splitContainerControl.Visible = false;
                    ModuleObj = new ModuleModel(MainImpl.GetSystemdllTab(SysModel.ModuleCode));
                    InitializeSetting();
                    InitializeView();
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModuleAudit);
                MessageUtil.Show(ex);
            }
            finally
            {
                WaitForm.HideForm();
                splitContainerControl.Visible = true;
            }
        }
        private void InitializeSetting()
        {
            schedulerControl.Start = DateTime.Now;
            SetMappings(schedulerControl);
            SetLabelColor(schedulerStorage1);
            schedulerControl.GroupType = SchedulerGroupType.Resource;
            // The menu rows are kept for schedulerControl_PopupMenuShowing.
            dtMenuList = BaseModuleImpl.GetBaseGridRightMenus(SysModel.ModuleCode, ModuleType.tree2gridtab);
            // Must run after SetMappings, because it reads _dtMapping.
            GetMappingStr();
        }
        private void GetMappingStr()
        {
            // Starts at 1 to leave out the AppointmentId column. It appends to _mappingStr, so
            // each further call would add a second copy of the names.
            for (int i = 1; i < _dtMapping.Count; i++)
            {
                _mappingStr += _dtMapping[i].ColumnName + ",";
            }
        }
        private void SetMappings(SchedulerControl schedulerControl)
        {
            _dtMapping = BaseImpl.GetTableColumns(ModuleObj.MenuTable).Columns;
            // With fewer than 13 columns it returns before any mapping is set, but _dtMapping
            // stays assigned, so GetMappingStr and the event handlers still use it.
            if (_dtMapping.Count < 13)
            {
                MessageUtil.Show(ResourceKeys.ModuleConfigError);
                return;
            }
            // The positions are fixed: column 4 always becomes Start and column 5 End, so a table
            // whose columns are in another order binds the wrong fields.
            AppointmentMappingInfo mappings = schedulerControl.Storage.Appointments.Mappings;
            mappings.AppointmentId = _dtMapping[0].ColumnName;
            mappings.ResourceId = _dtMapping[1].ColumnName;
            mappings.Subject = _dtMapping[2].ColumnName;
            mappings.Description = _dtMapping[3].ColumnName;
            mappings.Start = _dtMapping[4].ColumnName;
            mappings.End = _dtMapping[5].ColumnName;
            mappings.AllDay = _dtMapping[6].ColumnName;
            mappings.Label = _dtMapping[7].ColumnName;
            mappings.Location = _dtMapping[8].ColumnName;
            mappings.PercentComplete = _dtMapping[9].ColumnName;
            mappings.RecurrenceInfo = _dtMapping[10].ColumnName;
            mappings.ReminderInfo = _dtMapping[11].ColumnName;
            mappings.Type = _dtMapping[12].ColumnName;
        }
        private void InitializeView()
        {
            // The search control is built from the module's query and placed in the top panel
            // above the range control.
            SearchObj = new MyControl(ModuleObj.MenuSql, null, null, null, null);
            SearchObj.InitSearchControl(BaseModuleImpl.GetCustomQueryFields(ModuleObj.CondKey), pl_top, null);
            SearchObj.OnSearchBeforeCallBack += SearchObj_OnSearchBefore;

            schedulerStorage1.Appointments.DataSource = BaseImpl.GetDataTableResult(ModuleObj.MenuSql);
            // The designer maps resources to the SpeciesNo, SpeciesName and pid columns, so the
            // tree query has to return them.
            schedulerStorage1.Resources.DataSource = BaseImpl.GetDataTableResult(BaseModuleImpl.GetBaseLeftTreeField(SysModel.ModuleCode)["fieldsql"] + "");
        }

        void SearchObj_OnSearchBefore(object sender, SearchArgs e)
        {
            // Filters the loaded appointment table in memory by appending the search clause to
            // "1=1". It then moves the calendar to the Start column of the first matching row;
            // with no match the view stays where it was.
            DataTable dt = schedulerStorage1.Appointments.DataSource as DataTable;
            DataRow[] rows = dt.Select("1=1" + SearchObj.SetSearchSqlValue("", true, true));
            if (rows != null && rows.Length > 0)
                schedulerControl1.Start = Convert.ToDateTime(rows[0][_dtMapping[4].ColumnName]);
        }
        private void RefreshAppointments()
        {
            // Replaces the data source with a fresh read of the table, so the grid shows the
            // stored rows, including ids assigned on insert.
            schedulerStorage1.Appointments.DataSource = ScheduderImpl.GetAppointments(ModuleObj.MenuTable);
            schedulerControl.RefreshData();
        }

        private void SetLabelColor(SchedulerStorage storage)
        {
            // Cleared first so the four labels are not added twice. A label's position in the
            // collection is the value held in the Label column, so 0 is the yellow label and 3 the
            // green one.
            storage.Appointments.Labels.Clear();

            AppointmentLabel workLabel = new AppointmentLabel(
                Color.Yellow, "生产中");
            storage.Appointments.Labels.Add(workLabel);

            AppointmentLabel successLabel = new AppointmentLabel(
                Color.LightBlue, "生产完成");
            storage.Appointments.Labels.Add(successLabel);
            AppointmentLabel rechargeLabel = new AppointmentLabel(
                Color.Pink, "回炉");
            storage.Appointments.Labels.Add(rechargeLabel);
            AppointmentLabel otherLabel = new AppointmentLabel(
                Color.DarkSeaGreen, "其它");
            storage.Appointments.Labels.Add(otherLabel);
        }
        private void schedulerControl_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            SchedulerControl scheduler = schedulerControl;
            // Holds the first selected appointment, or null when nothing is selected.
            Appointment currentAppointment = scheduler.SelectedAppointments.Cast<Appointment>().FirstOrDefault();
            AppointmentMenuStrip menu = new AppointmentMenuStrip();
            // Only the default menu for empty cells is replaced by the module's own right-click
            // menus.
            if (e.Menu.Id == SchedulerMenuItemId.DefaultMenu)
            {
                menu.SetRightMenus(schedulerStorage1, currentAppointment, dtMenuList, SysModel, null, null, e);
            }
        }
        private void schedulerStorage1_AppointmentsChanged(object sender, PersistentObjectsEventArgs e)
        {
            foreach (Appointment apt in e.Objects)
            {
                DataRowView dr = apt.GetRow(schedulerStorage1) as DataRowView;
                if (apt.Id != null)
                {
                    // Builds a "col='value'," pair for each non-key column, doubling single
                    // quotes. For example, the subject it's gives Subject='it''s',. The trailing
                    // comma is passed on as is.
                    String serlContent = string.Empty;
                    foreach (DataColumn column in _dtMapping)
                    {
                        if (column.ColumnName == _dtMapping[0].ColumnName)
                            continue;

                        serlContent += string.Format("{0}='{1}',", column.ColumnName, Convert.ToString(dr.Row[column.ColumnName]).Replace("'", "''"));
                    }
                    int lg = ScheduderImpl.UpdateAppointment(ModuleObj.MenuTable, serlContent, _dtMapping[0].ColumnName, apt.Id.ToString());
                    // Shows one message for each changed appointment.
                    MessageUtil.Show(lg > 0 ? ResourceKeys.UpdateAppointmentSuccess : ResourceKeys.UpdateAppointmentFail);
                }
            }
        }

        private void schedulerStorage1_AppointmentsDeleted(object sender, PersistentObjectsEventArgs e)
        {
            foreach (Appointment apt in e.Objects)
            {
                if (apt.Id != null)
                {
                    // Deletes the row whose key column matches the appointment id.
                    int lg = ScheduderImpl.DeleteAppointment(ModuleObj.MenuTable, apt.Id.ToString(), _dtMapping[0].ColumnName);
                    MessageUtil.Show(lg > 0 ? ResourceKeys.DeleteSuccess : ResourceKeys.DeleteFault);
                }
            }
        }

        private void schedulerStorage1_AppointmentsInserted(object sender, PersistentObjectsEventArgs e)
        {
            // Only the first inserted object is written to the table.
            Appointment apt = e.Objects[0] as Appointment;
            DataRowView dr = apt.GetRow(schedulerStorage1) as DataRowView;
            Object nId = ScheduderImpl.InsertAppointment(ModuleObj.MenuTable, _mappingStr, dr.Row);
            // Gives the appointment the key returned by the insert, so later change and delete
            // events find the row. If nothing is returned, the failure message is shown.
            schedulerStorage1.SetAppointmentId(apt, nId);
            MessageUtil.Show(nId != null ? ResourceKeys.InsertAppointmentSuccess : ResourceKeys.InsertAppointmentFail);
            // Reloads from the table so the storage holds the stored row.
            RefreshAppointments();
        }
    }
}
