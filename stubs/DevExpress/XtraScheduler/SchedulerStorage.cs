// Stand-in for DevExpress XtraScheduler's storage: appointments and resources mapped from the DataTable fields that 002 sets, with insert/change/delete events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;

namespace DevExpress.XtraScheduler
{
    /// <summary>Holds the appointments and resources; every scheduler control bound to it shows the same data.</summary>
    public partial class SchedulerStorage : Component, ISupportInitialize
    {
        /// <summary>
        /// Keeps appointments and resources as lazily rebuilt views over DataView rows. Setting
        /// DataSource or any mapping marks the storage dirty and raises DataChanged, and the next
        /// read of Items rebuilds the objects from the mapped columns through Read and the To*
        /// converters. An appointment setter writes every mapped field back through Write, then
        /// raises AppointmentsChanged. A _writing flag keeps the resulting ListChanged from forcing
        /// another reload, and BeginUpdate/EndUpdate fold several changes into one commit.
        /// Resources are listed roots first, each followed by its descendants, with Level set to
        /// their depth.
        /// </summary>
        public SchedulerStorage()
        {
            Appointments = new AppointmentStorage(this);
            Resources = new ResourceStorage(this);
        }

        public SchedulerStorage(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public AppointmentStorage Appointments { get; private set; }
        public ResourceStorage Resources { get; private set; }

        public event PersistentObjectsEventHandler AppointmentsInserted;
        public event PersistentObjectsEventHandler AppointmentsChanged;
        public event PersistentObjectsEventHandler AppointmentsDeleted;

        /// <summary>Raised whenever appointments or resources change, so that the bound views repaint.</summary>
        internal event EventHandler DataChanged;
        /// <summary>Raised when the resource list is reloaded (the resource tree rebinds).</summary>
        internal event EventHandler ResourcesReloaded;

        public void BeginInit() { }
        public void EndInit() { OnDataChanged(); }

        public Appointment CreateAppointment(AppointmentType type) { return new Appointment(type); }

        /// <summary>Gives an appointment its key (after the insert handler has saved it) and writes it to the mapped id field.</summary>
        public void SetAppointmentId(Appointment apt, object id)
        {
            if (apt == null) return;
            apt.SetIdCore(id, this);
            OnDataChanged();
        }

        internal void OnDataChanged()
        {
            EventHandler handler = DataChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        internal void OnResourcesReloaded()
        {
            EventHandler handler = ResourcesReloaded;
            if (handler != null) handler(this, EventArgs.Empty);
            OnDataChanged();
        }

        internal void RaiseInserted(Appointment apt) { Raise(AppointmentsInserted, apt); }
        internal void RaiseChanged(Appointment apt) { Raise(AppointmentsChanged, apt); }
        internal void RaiseDeleted(Appointment apt) { Raise(AppointmentsDeleted, apt); }

        private void Raise(PersistentObjectsEventHandler handler, Appointment apt)
        {
            OnDataChanged();
            if (handler != null) handler(this, new PersistentObjectsEventArgs(new List<object> { apt }));
        }

        #region 字段读写
        internal static DataView ViewOf(object source)
        {
            DataView view = source as DataView;
            if (view != null) return view;
            DataTable table = source as DataTable;
            if (table != null) return table.DefaultView;
            DataSet set = source as DataSet;
            if (set != null && set.Tables.Count > 0) return set.Tables[0].DefaultView;
            return null;
        }

        internal static bool HasColumn(DataRow row, string field)
        {
            return row != null && !string.IsNullOrEmpty(field) && row.Table.Columns.Contains(field);
        }

        internal static object Read(DataRow row, string field)
        {
            if (!HasColumn(row, field) || row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached) return null;
            object value = row[field];
            return value == DBNull.Value ? null : value;
        }

        internal static void Write(DataRow row, string field, object value)
        {
            if (!HasColumn(row, field) || row.RowState == DataRowState.Deleted) return;
            DataColumn column = row.Table.Columns[field];
            object converted = DBNull.Value;
            if (value != null && value != DBNull.Value)
            {
                try
                {
                    Type type = column.DataType;
                    if (type == typeof(string)) converted = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(value);
                    else if (type == typeof(bool) && value is string) converted = ((string)value) == "1" || string.Equals((string)value, "true", StringComparison.OrdinalIgnoreCase);
                    else if (type == typeof(Guid)) converted = value is Guid ? value : new Guid(Convert.ToString(value));
                    else converted = Convert.ChangeType(value, type);
                }
                catch (Exception)
                {
                    converted = DBNull.Value;
                }
            }
            if (converted == DBNull.Value && !column.AllowDBNull) return;
            bool readOnly = column.ReadOnly;
            if (readOnly) column.ReadOnly = false;
            try { row[column] = converted; }
            finally { if (readOnly) column.ReadOnly = true; }
        }

        internal static DateTime ToDate(object value, DateTime fallback)
        {
            if (value == null) return fallback;
            if (value is DateTime) return (DateTime)value;
            DateTime d;
            return DateTime.TryParse(Convert.ToString(value), out d) ? d : fallback;
        }

        internal static int ToInt(object value)
        {
            if (value == null) return 0;
            if (value is bool) return (bool)value ? 1 : 0;
            int i;
            double f;
            string s = Convert.ToString(value);
            if (int.TryParse(s, out i)) return i;
            return double.TryParse(s, out f) ? (int)f : 0;
        }

        internal static bool ToBool(object value)
        {
            if (value == null) return false;
            if (value is bool) return (bool)value;
            string s = Convert.ToString(value).Trim();
            return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }

    /// <summary>The column names that appointments are read from and written to.</summary>
    public partial class AppointmentMappingInfo
    {
        internal event EventHandler Changed;
        private readonly Dictionary<string, string> _map = new Dictionary<string, string>();

        private string Get(string key) { string v; return _map.TryGetValue(key, out v) ? v : ""; }
        private void Set(string key, string value)
        {
            _map[key] = value ?? "";
            EventHandler handler = Changed;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public string AppointmentId { get { return Get("AppointmentId"); } set { Set("AppointmentId", value); } }
        public string ResourceId { get { return Get("ResourceId"); } set { Set("ResourceId", value); } }
        public string Subject { get { return Get("Subject"); } set { Set("Subject", value); } }
        public string Description { get { return Get("Description"); } set { Set("Description", value); } }
        public string Start { get { return Get("Start"); } set { Set("Start", value); } }
        public string End { get { return Get("End"); } set { Set("End", value); } }
        public string AllDay { get { return Get("AllDay"); } set { Set("AllDay", value); } }
        public string Label { get { return Get("Label"); } set { Set("Label", value); } }
        public string Location { get { return Get("Location"); } set { Set("Location", value); } }
        public string PercentComplete { get { return Get("PercentComplete"); } set { Set("PercentComplete", value); } }
        public string RecurrenceInfo { get { return Get("RecurrenceInfo"); } set { Set("RecurrenceInfo", value); } }
        public string ReminderInfo { get { return Get("ReminderInfo"); } set { Set("ReminderInfo", value); } }
        public string Type { get { return Get("Type"); } set { Set("Type", value); } }
        /// <summary>
        /// In this stub the Status mapping is only stored: Load never reads it, WriteAll never
        /// writes it, and Appointment has no status property, unlike DevExpress, which maps this
        /// column to the appointment's status.
        /// </summary>
        public string Status { get { return Get("Status"); } set { Set("Status", value); } }
    }

    /// <summary>The column names that resources are read from.</summary>
    public partial class ResourceMappingInfo
    {
        internal event EventHandler Changed;
        private string _id = "", _caption = "", _parentId = "";
        private void OnChanged() { EventHandler handler = Changed; if (handler != null) handler(this, EventArgs.Empty); }

        public string Id { get { return _id; } set { _id = value ?? ""; OnChanged(); } }
        public string Caption { get { return _caption; } set { _caption = value ?? ""; OnChanged(); } }
        public string ParentId { get { return _parentId; } set { _parentId = value ?? ""; OnChanged(); } }
    }

    /// <summary>A label (status colour); an appointment's Label value is the index into the storage's labels.</summary>
    public partial class AppointmentLabel
    {
        public AppointmentLabel(Color color, string displayName) { Color = color; DisplayName = displayName; }
        public AppointmentLabel(string displayName) : this(Color.White, displayName) { }
        public Color Color { get; set; }
        public string DisplayName { get; set; }
        public override string ToString() { return DisplayName; }
    }

    public partial class AppointmentLabelCollection : List<AppointmentLabel>
    {
        public AppointmentLabel GetByIndex(int index)
        {
            return index >= 0 && index < Count ? this[index] : null;
        }
    }

    /// <summary>The appointments, loaded from DataSource through Mappings.</summary>
    public partial class AppointmentStorage
    {
        private readonly SchedulerStorage _owner;
        private object _dataSource;
        private DataView _view;
        private bool _dirty = true;
        private readonly List<Appointment> _items = new List<Appointment>();
        private readonly Dictionary<DataRow, Appointment> _byRow = new Dictionary<DataRow, Appointment>();

        internal AppointmentStorage(SchedulerStorage owner)
        {
            _owner = owner;
            Mappings = new AppointmentMappingInfo();
            Mappings.Changed += delegate { Invalidate(); };
            Labels = new AppointmentLabelCollection();
        }

        public SchedulerStorage Storage { get { return _owner; } }
        public AppointmentMappingInfo Mappings { get; private set; }
        public AppointmentLabelCollection Labels { get; private set; }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_view != null) _view.ListChanged -= OnListChanged;
                _dataSource = value;
                _view = SchedulerStorage.ViewOf(value);
                if (_view != null) _view.ListChanged += OnListChanged;
                _byRow.Clear();
                Invalidate();
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e) { if (!_writing) Invalidate(); }

        private bool _writing;

        private void Invalidate()
        {
            _dirty = true;
            _owner.OnDataChanged();
        }

        /// <summary>The appointments currently loaded (reloaded from the rows after the data source changed).</summary>
        public IList<Appointment> Items
        {
            get
            {
                if (_dirty) Reload();
                return _items.AsReadOnly();
            }
        }

        public int Count { get { return Items.Count; } }
        public Appointment this[int index] { get { return Items[index]; } }

        private void Reload()
        {
            _dirty = false;
            _items.Clear();
            if (_view == null) return;
            HashSet<DataRow> seen = new HashSet<DataRow>();
            foreach (DataRowView rowView in _view)
            {
                Appointment apt;
                if (!_byRow.TryGetValue(rowView.Row, out apt))
                {
                    // Every appointment is created as Normal here, because Load never reads the
                    // Type mapping (WriteAll does write it), unlike DevExpress, which uses the
                    // mapped Type to tell patterns, occurrences and exceptions apart.
                    apt = new Appointment(AppointmentType.Normal);
                    _byRow[rowView.Row] = apt;
                }
                apt.Load(_owner, rowView, Mappings);
                seen.Add(rowView.Row);
                _items.Add(apt);
            }
            List<DataRow> gone = new List<DataRow>();
            foreach (DataRow row in _byRow.Keys) if (!seen.Contains(row)) gone.Add(row);
            foreach (DataRow row in gone) _byRow.Remove(row);
        }

        /// <summary>Adds an appointment: a new row is written through the mappings, then AppointmentsInserted is raised.</summary>
        public int Add(Appointment apt)
        {
            if (apt == null) return -1;
            if (_dirty) Reload();
            if (_view != null)
            {
                _writing = true;
                try
                {
                    DataRowView rowView = _view.AddNew();
                    apt.Bind(_owner, rowView, Mappings);
                    apt.WriteAll();
                    rowView.EndEdit();
                    _byRow[rowView.Row] = apt;
                }
                finally { _writing = false; }
            }
            else
            {
                apt.Bind(_owner, null, Mappings);
            }
            _items.Add(apt);
            _owner.RaiseInserted(apt);
            return _items.IndexOf(apt);
        }

        /// <summary>Removes an appointment: its row is deleted, then AppointmentsDeleted is raised.</summary>
        public void Remove(Appointment apt)
        {
            if (apt == null) return;
            if (_dirty) Reload();
            _writing = true;
            try
            {
                DataRowView rowView = apt.RowView;
                if (rowView != null && rowView.Row.RowState != DataRowState.Deleted && rowView.Row.RowState != DataRowState.Detached)
                {
                    _byRow.Remove(rowView.Row);
                    rowView.Row.Delete();
                }
            }
            finally { _writing = false; }
            _items.Remove(apt);
            apt.Deleted = true;
            _owner.RaiseDeleted(apt);
        }

        internal void WriteBack(Appointment apt)
        {
            _writing = true;
            try { apt.WriteAll(); }
            finally { _writing = false; }
        }
    }

    /// <summary>One task or appointment; its values come from (and go back to) its data row.</summary>
    public partial class Appointment
    {
        private SchedulerStorage _storage;
        private AppointmentMappingInfo _mappings;
        private object _id;
        private object _resourceId;
        private string _subject = "", _description = "", _location = "", _recurrenceInfo = "", _reminderInfo = "";
        private DateTime _start = DateTime.Today, _end = DateTime.Today.AddHours(1);
        private bool _allDay;
        private int _labelId, _percentComplete;
        private int _updateCount;
        private bool _changedInUpdate;

        public Appointment() : this(AppointmentType.Normal) { }
        public Appointment(AppointmentType type) { Type = type; }
        public Appointment(DateTime start, DateTime end) : this(AppointmentType.Normal) { _start = start; _end = end; }

        internal DataRowView RowView { get; private set; }
        internal bool Deleted { get; set; }

        public AppointmentType Type { get; private set; }
        public object Id { get { return _id; } }
        public object ResourceId { get { return _resourceId; } set { _resourceId = value; OnChanged(); } }
        public string Subject { get { return _subject; } set { _subject = value ?? ""; OnChanged(); } }
        public string Description { get { return _description; } set { _description = value ?? ""; OnChanged(); } }
        public string Location { get { return _location; } set { _location = value ?? ""; OnChanged(); } }
        public DateTime Start
        {
            get { return _start; }
            set { TimeSpan d = _end - _start; _start = value; _end = value + d; OnChanged(); }
        }
        public DateTime End { get { return _end; } set { _end = value < _start ? _start : value; OnChanged(); } }
        public TimeSpan Duration { get { return _end - _start; } set { _end = _start + value; OnChanged(); } }
        public bool AllDay { get { return _allDay; } set { _allDay = value; OnChanged(); } }
        public int LabelId { get { return _labelId; } set { _labelId = value; OnChanged(); } }
        public int PercentComplete { get { return _percentComplete; } set { _percentComplete = Math.Max(0, Math.Min(100, value)); OnChanged(); } }
        /// <summary>
        /// In this stub RecurrenceInfo is just the raw text of the mapped column: it is read-only,
        /// and WriteAll never writes it back. In DevExpress it is a recurrence object that the
        /// storage turns into occurrences and saves to the mapped field.
        /// </summary>
        public string RecurrenceInfo { get { return _recurrenceInfo; } }
        public string ReminderInfo { get { return _reminderInfo; } }

        /// <summary>The data row (a DataRowView) the appointment is mapped from.</summary>
        public object GetRow(SchedulerStorage storage) { return RowView; }

        public object GetValue(SchedulerStorage storage, string columnName)
        {
            return RowView == null ? null : SchedulerStorage.Read(RowView.Row, columnName);
        }

        public void SetValue(SchedulerStorage storage, string columnName, object value)
        {
            if (RowView == null) return;
            SchedulerStorage.Write(RowView.Row, columnName, value);
            OnChanged();
        }

        public void BeginUpdate() { _updateCount++; }

        public void EndUpdate()
        {
            if (_updateCount > 0 && --_updateCount == 0 && _changedInUpdate)
            {
                _changedInUpdate = false;
                Commit();
            }
        }

        public void CancelUpdate() { if (_updateCount > 0) _updateCount--; _changedInUpdate = false; }

        /// <summary>Removes the appointment from its storage (AppointmentsDeleted is raised).</summary>
        public void Delete()
        {
            if (_storage != null) _storage.Appointments.Remove(this);
        }

        private void OnChanged()
        {
            if (_storage == null || Deleted) return;
            if (_updateCount > 0) { _changedInUpdate = true; return; }
            Commit();
        }

        private void Commit()
        {
            if (_storage == null || Deleted) return;
            _storage.Appointments.WriteBack(this);
            _storage.RaiseChanged(this);
        }

        internal void Bind(SchedulerStorage storage, DataRowView rowView, AppointmentMappingInfo mappings)
        {
            _storage = storage;
            RowView = rowView;
            _mappings = mappings;
            Deleted = false;
        }

        internal void Load(SchedulerStorage storage, DataRowView rowView, AppointmentMappingInfo m)
        {
            Bind(storage, rowView, m);
            DataRow row = rowView.Row;
            _id = SchedulerStorage.Read(row, m.AppointmentId);
            _resourceId = SchedulerStorage.Read(row, m.ResourceId);
            _subject = Convert.ToString(SchedulerStorage.Read(row, m.Subject));
            _description = Convert.ToString(SchedulerStorage.Read(row, m.Description));
            _location = Convert.ToString(SchedulerStorage.Read(row, m.Location));
            _start = SchedulerStorage.ToDate(SchedulerStorage.Read(row, m.Start), DateTime.Today);
            _end = SchedulerStorage.ToDate(SchedulerStorage.Read(row, m.End), _start);
            if (_end < _start) _end = _start;
            _allDay = SchedulerStorage.ToBool(SchedulerStorage.Read(row, m.AllDay));
            _labelId = SchedulerStorage.ToInt(SchedulerStorage.Read(row, m.Label));
            _percentComplete = SchedulerStorage.ToInt(SchedulerStorage.Read(row, m.PercentComplete));
            _recurrenceInfo = Convert.ToString(SchedulerStorage.Read(row, m.RecurrenceInfo));
            _reminderInfo = Convert.ToString(SchedulerStorage.Read(row, m.ReminderInfo));
        }

        internal void WriteAll()
        {
            if (RowView == null || _mappings == null) return;
            DataRow row = RowView.Row;
            AppointmentMappingInfo m = _mappings;
            if (_id != null) SchedulerStorage.Write(row, m.AppointmentId, _id);
            SchedulerStorage.Write(row, m.ResourceId, _resourceId);
            SchedulerStorage.Write(row, m.Subject, _subject);
            SchedulerStorage.Write(row, m.Description, _description);
            SchedulerStorage.Write(row, m.Start, _start);
            SchedulerStorage.Write(row, m.End, _end);
            SchedulerStorage.Write(row, m.AllDay, _allDay);
            SchedulerStorage.Write(row, m.Label, _labelId);
            SchedulerStorage.Write(row, m.Location, _location);
            SchedulerStorage.Write(row, m.PercentComplete, _percentComplete);
            SchedulerStorage.Write(row, m.Type, (int)Type);
        }

        internal void SetIdCore(object id, SchedulerStorage storage)
        {
            _id = id == DBNull.Value ? null : id;
            if (RowView != null && _mappings != null && RowView.Row.RowState != DataRowState.Deleted)
                SchedulerStorage.Write(RowView.Row, _mappings.AppointmentId, _id);
        }

        public override string ToString() { return _subject; }
    }

    /// <summary>A resource (a row of the resource tree / Gantt).</summary>
    public partial class Resource
    {
        internal Resource(object id, string caption, object parentId, DataRowView row)
        {
            Id = id; Caption = caption; ParentId = parentId; RowView = row;
        }
        public object Id { get; private set; }
        public string Caption { get; private set; }
        public object ParentId { get; private set; }
        internal DataRowView RowView { get; private set; }
        internal int Level { get; set; }
        public object GetRow(SchedulerStorage storage) { return RowView; }
        public override string ToString() { return Caption; }
    }

    /// <summary>The resources, loaded from DataSource through Mappings; Items lists them parent first, children after.</summary>
    public partial class ResourceStorage
    {
        private readonly SchedulerStorage _owner;
        private object _dataSource;
        private DataView _view;
        private bool _dirty = true;
        private readonly List<Resource> _items = new List<Resource>();

        internal ResourceStorage(SchedulerStorage owner)
        {
            _owner = owner;
            Mappings = new ResourceMappingInfo();
            Mappings.Changed += delegate { Invalidate(); };
        }

        public ResourceMappingInfo Mappings { get; private set; }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_view != null) _view.ListChanged -= OnListChanged;
                _dataSource = value;
                _view = SchedulerStorage.ViewOf(value);
                if (_view != null) _view.ListChanged += OnListChanged;
                Invalidate();
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e) { Invalidate(); }

        private void Invalidate()
        {
            _dirty = true;
            _owner.OnResourcesReloaded();
        }

        public IList<Resource> Items
        {
            get
            {
                if (_dirty) Reload();
                return _items.AsReadOnly();
            }
        }

        public int Count { get { return Items.Count; } }
        public Resource this[int index] { get { return Items[index]; } }

        public Resource GetResourceById(object id)
        {
            foreach (Resource r in Items) if (SameKey(r.Id, id)) return r;
            return null;
        }

        internal static bool SameKey(object a, object b)
        {
            if (a == null || b == null) return a == null && b == null;
            return string.Equals(Convert.ToString(a).Trim(), Convert.ToString(b).Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private void Reload()
        {
            _dirty = false;
            _items.Clear();
            if (_view == null) return;
            List<Resource> all = new List<Resource>();
            foreach (DataRowView rowView in _view)
            {
                DataRow row = rowView.Row;
                object id = SchedulerStorage.Read(row, Mappings.Id);
                string caption = Convert.ToString(SchedulerStorage.Read(row, Mappings.Caption));
                all.Add(new Resource(id, caption, SchedulerStorage.Read(row, Mappings.ParentId), rowView));
            }
            // Tree order: roots (no parent among the resources) first, each followed by its children.
            HashSet<Resource> placed = new HashSet<Resource>();
            foreach (Resource r in all)
            {
                if (r.ParentId != null && all.Exists(p => p != r && SameKey(p.Id, r.ParentId))) continue;
                Place(r, 0, all, placed);
            }
            foreach (Resource r in all) if (!placed.Contains(r)) Place(r, 0, all, placed);
        }

        private void Place(Resource r, int level, List<Resource> all, HashSet<Resource> placed)
        {
            if (!placed.Add(r)) return;
            r.Level = level;
            _items.Add(r);
            foreach (Resource c in all)
                if (c != r && c.ParentId != null && SameKey(c.ParentId, r.Id)) Place(c, level + 1, all, placed);
        }
    }

    public partial class PersistentObjectsEventArgs : EventArgs
    {
        public PersistentObjectsEventArgs(List<object> objects) { Objects = objects ?? new List<object>(); }
        public List<object> Objects { get; private set; }
    }
}
