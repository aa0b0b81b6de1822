// Stand-in for DevExpress XtraScheduler's views, time scales, time rulers and option bags: each view draws the plain timeline of SchedulerControl.
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.Utils;

namespace DevExpress.XtraScheduler
{
    #region 视图
    /// <summary>The common part of every view: whether it may be shown, and the time scale its timeline uses.</summary>
    public abstract partial class SchedulerViewBase
    {
        private bool _enabled = true;

        internal SchedulerViewBase(SchedulerControl control) { Control = control; }

        public SchedulerControl Control { get; private set; }
        public abstract SchedulerViewType Type { get; }
        public virtual string DisplayName { get { return Type.ToString(); } }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; if (Control != null) Control.OnViewChanged(this); }
        }

        /// <summary>The scale one cell of the plain timeline stands for in this view.</summary>
        internal virtual TimeScale CellScale { get { return new TimeScaleHour { Width = 60 }; } }

        /// <summary>The first cell the view shows for a start date.</summary>
        internal virtual DateTime WindowStart(DateTime start) { return start.Date; }

        /// <summary>How many cells the view shows from WindowStart; 0: an open timeline over all appointments.</summary>
        internal virtual int WindowCells { get { return 24; } }

        /// <summary>
        /// Weeks here always start on Monday. The step back is (DayOfWeek - Monday + 7) % 7 days,
        /// so Sunday (0) goes back 6 days and Wednesday (3) back 2. DevExpress views instead start
        /// weeks on the scheduler's FirstDayOfWeek option.
        /// </summary>
        internal static DateTime Monday(DateTime d) { return d.Date.AddDays(-(((int)d.DayOfWeek - (int)DayOfWeek.Monday + 7) % 7)); }
    }

    public partial class DayView : SchedulerViewBase
    {
        internal DayView(SchedulerControl control) : base(control) { TimeRulers = new TimeRulerCollection(); }
        public override SchedulerViewType Type { get { return SchedulerViewType.Day; } }
        public override string DisplayName { get { return "日"; } }
        public bool AllDayAreaScrollBarVisible { get; set; } = true;
        public TimeRulerCollection TimeRulers { get; private set; }
    }

    public partial class WorkWeekView : DayView
    {
        internal WorkWeekView(SchedulerControl control) : base(control) { }
        public override SchedulerViewType Type { get { return SchedulerViewType.WorkWeek; } }
        public override string DisplayName { get { return "工作周"; } }
        public bool ShowFullWeek { get; set; }
        internal override DateTime WindowStart(DateTime start) { return Monday(start); }
        /// <summary>
        /// Work weeks here are always Monday to Friday, giving 5 × 24 = 120 hourly cells, or 7 × 24
        /// = 168 with ShowFullWeek. DevExpress takes the work days from the scheduler's WorkDays
        /// setting instead.
        /// </summary>
        internal override int WindowCells { get { return (ShowFullWeek ? 7 : 5) * 24; } }
    }

    public partial class FullWeekView : DayView
    {
        internal FullWeekView(SchedulerControl control) : base(control) { }
        public override SchedulerViewType Type { get { return SchedulerViewType.FullWeek; } }
        public override string DisplayName { get { return "整周"; } }
        internal override DateTime WindowStart(DateTime start) { return Monday(start); }
        internal override int WindowCells { get { return 7 * 24; } }
    }

    public partial class WeekView : SchedulerViewBase
    {
        internal WeekView(SchedulerControl control) : base(control) { }
        public override SchedulerViewType Type { get { return SchedulerViewType.Week; } }
        public override string DisplayName { get { return "周"; } }
        internal override TimeScale CellScale { get { return new TimeScaleDay { Width = 100 }; } }
        internal override DateTime WindowStart(DateTime start) { return Monday(start); }
        internal override int WindowCells { get { return 7; } }
    }

    public partial class MonthView : SchedulerViewBase
    {
        internal MonthView(SchedulerControl control) : base(control) { }
        public override SchedulerViewType Type { get { return SchedulerViewType.Month; } }
        public override string DisplayName { get { return "月"; } }
        public int WeekCount { get; set; } = 5;
        internal override TimeScale CellScale { get { return new TimeScaleDay { Width = 40 }; } }
        internal override DateTime WindowStart(DateTime start) { return Monday(start); }
        internal override int WindowCells { get { return Math.Max(1, WeekCount) * 7; } }
    }

    public partial class TimelineView : SchedulerViewBase
    {
        /// <summary>
        /// Scales starts empty in this stub, so CellScale falls back to a 60-pixel day scale until
        /// scales are added. DevExpress's TimelineView comes with a default set of scales.
        /// </summary>
        internal TimelineView(SchedulerControl control) : base(control) { Scales = new TimeScaleCollection(); }
        public override SchedulerViewType Type { get { return SchedulerViewType.Timeline; } }
        public override string DisplayName { get { return "时间线"; } }
        public bool TimelineScrollBarVisible { get; set; } = true;
        public TimeScaleCollection Scales { get; private set; }
        internal override DateTime WindowStart(DateTime start) { return CellScale.Floor(start); }
        internal override int WindowCells { get { return 0; } }

        /// <summary>The finest enabled scale (with its width) of Scales; a day scale when none is enabled.</summary>
        internal override TimeScale CellScale
        {
            get
            {
                TimeScale finest = null;
                foreach (TimeScale scale in Scales)
                    if (scale.Enabled && scale.Visible && (finest == null || scale.Span < finest.Span)) finest = scale;
                return finest ?? new TimeScaleDay { Width = 60 };
            }
        }
    }

    public partial class GanttView : TimelineView
    {
        internal GanttView(SchedulerControl control) : base(control) { }
        public override SchedulerViewType Type { get { return SchedulerViewType.Gantt; } }
        public override string DisplayName { get { return "甘特图"; } }
        public GanttViewAppearance Appearance { get; } = new GanttViewAppearance();
        public CellsAutoHeightOptions CellsAutoHeightOptions { get; } = new CellsAutoHeightOptions();
        public NavigationButtonVisibility NavigationButtonVisibility { get; set; } = NavigationButtonVisibility.Auto;
        public bool ShowResourceHeaders { get; set; } = true;
    }

    public partial class SchedulerViewRepository
    {
        internal SchedulerViewRepository(SchedulerControl control)
        {
            DayView = new DayView(control);
            WorkWeekView = new WorkWeekView(control);
            FullWeekView = new FullWeekView(control);
            WeekView = new WeekView(control);
            MonthView = new MonthView(control);
            TimelineView = new TimelineView(control);
            GanttView = new GanttView(control);
        }

        public DayView DayView { get; private set; }
        public WorkWeekView WorkWeekView { get; private set; }
        public FullWeekView FullWeekView { get; private set; }
        public WeekView WeekView { get; private set; }
        public MonthView MonthView { get; private set; }
        public TimelineView TimelineView { get; private set; }
        public GanttView GanttView { get; private set; }

        public SchedulerViewBase this[SchedulerViewType type]
        {
            get
            {
                switch (type)
                {
                    case SchedulerViewType.WorkWeek: return WorkWeekView;
                    case SchedulerViewType.FullWeek: return FullWeekView;
                    case SchedulerViewType.Week: return WeekView;
                    case SchedulerViewType.Month: return MonthView;
                    case SchedulerViewType.Timeline: return TimelineView;
                    case SchedulerViewType.Gantt: return GanttView;
                    default: return DayView;
                }
            }
        }
    }
    #endregion

    #region 时间刻度
    /// <summary>One unit of a timeline (a cell of Width pixels).</summary>
    public abstract partial class TimeScale
    {
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 50;
        public virtual string DisplayName { get { return GetType().Name; } }

        /// <summary>The start of the unit that holds date.</summary>
        public abstract DateTime Floor(DateTime date);
        /// <summary>The start of the next unit.</summary>
        public abstract DateTime GetNextDate(DateTime date);
        /// <summary>The caption of the unit that starts at date.</summary>
        public abstract string FormatCaption(DateTime start, DateTime end);
        internal abstract TimeSpan Span { get; }
    }

    public partial class TimeScaleYear : TimeScale
    {
        public override string DisplayName { get { return "年"; } }
        public override DateTime Floor(DateTime d) { return new DateTime(d.Year, 1, 1); }
        public override DateTime GetNextDate(DateTime d) { return Floor(d).AddYears(1); }
        public override string FormatCaption(DateTime s, DateTime e) { return s.Year + "年"; }
        internal override TimeSpan Span { get { return TimeSpan.FromDays(365); } }
    }

    public partial class TimeScaleQuarter : TimeScale
    {
        public override string DisplayName { get { return "季度"; } }
        public override DateTime Floor(DateTime d) { return new DateTime(d.Year, (d.Month - 1) / 3 * 3 + 1, 1); }
        public override DateTime GetNextDate(DateTime d) { return Floor(d).AddMonths(3); }
        public override string FormatCaption(DateTime s, DateTime e) { return s.Year + "年" + ((s.Month - 1) / 3 + 1) + "季度"; }
        internal override TimeSpan Span { get { return TimeSpan.FromDays(91); } }
    }

    public partial class TimeScaleMonth : TimeScale
    {
        public override string DisplayName { get { return "月"; } }
        public override DateTime Floor(DateTime d) { return new DateTime(d.Year, d.Month, 1); }
        public override DateTime GetNextDate(DateTime d) { return Floor(d).AddMonths(1); }
        public override string FormatCaption(DateTime s, DateTime e) { return s.ToString("yyyy-MM"); }
        internal override TimeSpan Span { get { return TimeSpan.FromDays(30); } }
    }

    public partial class TimeScaleWeek : TimeScale
    {
        public override string DisplayName { get { return "周"; } }
        public override DateTime Floor(DateTime d)
        {
            int diff = ((int)d.DayOfWeek - (int)DayOfWeek.Monday + 7) % 7;
            return d.Date.AddDays(-diff);
        }
        public override DateTime GetNextDate(DateTime d) { return Floor(d).AddDays(7); }
        public override string FormatCaption(DateTime s, DateTime e) { return s.ToString("yyyy-MM-dd") + " ~ " + e.AddDays(-1).ToString("MM-dd"); }
        internal override TimeSpan Span { get { return TimeSpan.FromDays(7); } }
    }

    public partial class TimeScaleDay : TimeScale
    {
        public override string DisplayName { get { return "日"; } }
        public override DateTime Floor(DateTime d) { return d.Date; }
        public override DateTime GetNextDate(DateTime d) { return d.Date.AddDays(1); }
        /// <summary>
        /// Day captions always use the Chinese (zh-CN) month, day and weekday form, whatever the
        /// current culture; DevExpress formats its captions by the current culture.
        /// </summary>
        public override string FormatCaption(DateTime s, DateTime e) { return s.ToString("MM-dd ddd", CultureInfo.GetCultureInfo("zh-CN")); }
        internal override TimeSpan Span { get { return TimeSpan.FromDays(1); } }
    }

    public partial class TimeScaleHour : TimeScale
    {
        public override string DisplayName { get { return "小时"; } }
        public override DateTime Floor(DateTime d) { return new DateTime(d.Year, d.Month, d.Day, d.Hour, 0, 0); }
        public override DateTime GetNextDate(DateTime d) { return Floor(d).AddHours(1); }
        public override string FormatCaption(DateTime s, DateTime e) { return s.Hour == 0 ? s.ToString("MM-dd HH:mm") : s.ToString("HH:mm"); }
        internal override TimeSpan Span { get { return TimeSpan.FromHours(1); } }
    }

    public partial class TimeScale15Minutes : TimeScale
    {
        public override string DisplayName { get { return "15分钟"; } }
        public override DateTime Floor(DateTime d) { return new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute / 15 * 15, 0); }
        public override DateTime GetNextDate(DateTime d) { return Floor(d).AddMinutes(15); }
        public override string FormatCaption(DateTime s, DateTime e) { return s.ToString("HH:mm"); }
        internal override TimeSpan Span { get { return TimeSpan.FromMinutes(15); } }
    }

    public partial class TimeScaleCollection : List<TimeScale> { }

    /// <summary>A time ruler of the day views (kept; the plain timeline draws its own captions).</summary>
    public partial class TimeRuler
    {
        public string Caption { get; set; } = "";
        public bool Visible { get; set; } = true;
        public TimeZoneInfo TimeZone { get; set; } = TimeZoneInfo.Local;
    }

    public partial class TimeRulerCollection : List<TimeRuler> { }
    #endregion

    #region 选项与外观
    public partial class GanttViewAppearance
    {
        public AppearanceObject HeaderCaption { get; } = new AppearanceObject();
        public AppearanceObject HeaderCaptionLine { get; } = new AppearanceObject();
    }

    public partial class CellsAutoHeightOptions
    {
        public bool Enabled { get; set; }
    }

    public partial class SchedulerAppearance
    {
        public AppearanceObject HeaderCaption { get; } = new AppearanceObject();
        public AppearanceObject AlternateHeaderCaption { get; } = new AppearanceObject();
    }

    public partial class ResourceHeaderOptions
    {
        public int Height { get; set; }
        public bool RotateCaption { get; set; } = true;
    }

    public partial class SchedulerOptionsView
    {
        public ResourceHeaderOptions ResourceHeaders { get; } = new ResourceHeaderOptions();
        public bool ShowOnlyResourceAppointments { get; set; }
    }

    public partial class SchedulerOptionsRangeControl
    {
        public DateTime RangeMinimum { get; set; } = DateTime.Today.AddMonths(-1);
        public DateTime RangeMaximum { get; set; } = DateTime.Today.AddMonths(1);
    }
    #endregion
}
