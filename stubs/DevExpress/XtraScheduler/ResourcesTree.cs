// Stand-in for DevExpress XtraScheduler's ResourcesTree and ResourceTreeColumn: a tree list that shows the resources of its scheduler's storage.
using System;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraScheduler.UI
{
    public partial class ResourcesTree : TreeList
    {
        private SchedulerControl _schedulerControl;
        private SchedulerStorage _storage;

        /// <summary>
        /// In this stub the mode is only stored and nothing here reads it; in DevExpress it decides
        /// when cell editor buttons are shown.
        /// </summary>
        public ShowButtonModeEnum ShowButtonMode { get; set; } = ShowButtonModeEnum.Default;

        /// <summary>The scheduler whose storage's resources (Mappings.Id / ParentId) the tree lists.</summary>
        public SchedulerControl SchedulerControl
        {
            get { return _schedulerControl; }
            set
            {
                if (_schedulerControl != null) _schedulerControl.StorageChanged -= OnStorageChanged;
                _schedulerControl = value;
                if (_schedulerControl != null) _schedulerControl.StorageChanged += OnStorageChanged;
                Hook(value == null ? null : value.Storage);
            }
        }

        private void OnStorageChanged(object sender, EventArgs e) { Hook(_schedulerControl.Storage); }

        private void Hook(SchedulerStorage storage)
        {
            if (_storage != null) _storage.ResourcesReloaded -= OnResourcesReloaded;
            _storage = storage;
            if (_storage != null) _storage.ResourcesReloaded += OnResourcesReloaded;
            Rebind();
        }

        private void OnResourcesReloaded(object sender, EventArgs e)
        {
            if (InvokeRequired) { BeginInvoke(new EventHandler(OnResourcesReloaded), sender, e); return; }
            Rebind();
        }

        private object _boundSource;

        private void Rebind()
        {
            if (_storage == null) return;
            ResourceStorage res = _storage.Resources;
            if (KeyFieldName != res.Mappings.Id) KeyFieldName = res.Mappings.Id;
            if (ParentFieldName != res.Mappings.ParentId) ParentFieldName = res.Mappings.ParentId;
            if (!ReferenceEquals(_boundSource, res.DataSource))
            {
                _boundSource = res.DataSource;
                DataSource = res.DataSource;
                ExpandAll();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _storage != null) _storage.ResourcesReloaded -= OnResourcesReloaded;
            if (disposing && _schedulerControl != null) _schedulerControl.StorageChanged -= OnStorageChanged;
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraScheduler.Native
{
    /// <summary>A column of the resource tree (its FieldName is the resource caption field).</summary>
    public partial class ResourceTreeColumn : TreeListColumn
    {
    }
}
