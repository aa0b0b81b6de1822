// Stand-in for DevExpress XtraScheduler: the enums and delegates that 002's Gantt and schedule views use.
namespace DevExpress.XtraScheduler
{
    /// <summary>
    /// Lists seven view types; DevExpress's own SchedulerViewType has more, such as Agenda and
    /// Year.
    /// </summary>
    public enum SchedulerViewType { Day, Week, Month, Timeline, WorkWeek, FullWeek, Gantt }

    public enum SchedulerGroupType { None, Date, Resource }

    public enum NavigationButtonVisibility { Auto, Always, Never }

    public enum SchedulerMenuItemId { DefaultMenu, AppointmentMenu, RulerMenu, NewAppointment, OpenAppointment, DeleteAppointment }

    public enum AppointmentType { Normal, Pattern, Occurrence, ChangedOccurrence, DeletedOccurrence }

    public delegate void PersistentObjectsEventHandler(object sender, PersistentObjectsEventArgs e);

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}

namespace DevExpress.XtraScheduler.UI
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowOnlyInEditor }
}
