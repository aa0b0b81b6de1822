// Stand-in for DevExpress XtraScheduler's appointment edit form: a plain dialog over an appointment's mapped fields.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraScheduler
{
    /// <summary>The dialog that edits one appointment (opened by double-click or Enter).</summary>
    public partial class AppointmentForm : Form
    {
        private readonly SchedulerStorage _storage;
        private readonly TextBox _subject = new TextBox();
        private readonly TextBox _location = new TextBox();
        private readonly TextBox _description = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };
        private readonly DateTimePicker _start = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" };
        private readonly DateTimePicker _end = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm" };
        private readonly ComboBox _label = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox _resource = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly NumericUpDown _percent = new NumericUpDown { Minimum = 0, Maximum = 100 };

        /// <summary>
        /// The form is built in code over the storage and edits only these fields; the DevExpress
        /// form takes the SchedulerControl and also offers reminder and recurrence editing.
        /// </summary>
        internal AppointmentForm(SchedulerStorage storage, Appointment apt, bool isNew)
        {
            _storage = storage;
            Text = isNew ? "新建任务" : "任务 - " + apt.Subject;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new Size(420, 330);

            int y = 12;
            AddRow("主题", _subject, ref y, 24);
            AddRow("地点", _location, ref y, 24);
            AddRow("开始", _start, ref y, 24);
            AddRow("结束", _end, ref y, 24);
            AddRow("标签", _label, ref y, 24);
            AddRow("资源", _resource, ref y, 24);
            AddRow("完成%", _percent, ref y, 24);
            AddRow("描述", _description, ref y, 70);

            Button ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Location = new Point(240, y + 6), Size = new Size(80, 26) };
            Button cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(328, y + 6), Size = new Size(80, 26) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(420, y + 44);

            _subject.Text = apt.Subject;
            _location.Text = apt.Location;
            _description.Text = apt.Description;
            _start.Value = Clamp(apt.Start);
            _end.Value = Clamp(apt.End);
            foreach (AppointmentLabel l in storage.Appointments.Labels) _label.Items.Add(l.DisplayName);
            if (apt.LabelId >= 0 && apt.LabelId < _label.Items.Count) _label.SelectedIndex = apt.LabelId;
            _resource.Items.Add("(无)");
            _resource.SelectedIndex = 0;
            foreach (Resource r in storage.Resources.Items)
            {
                int i = _resource.Items.Add(r);
                if (ResourceStorage.SameKey(r.Id, apt.ResourceId)) _resource.SelectedIndex = i;
            }
            _percent.Value = Math.Max(0, Math.Min(100, apt.PercentComplete));
        }

        private static DateTime Clamp(DateTime d)
        {
            if (d < DateTimePicker.MinimumDateTime) return DateTimePicker.MinimumDateTime;
            if (d > DateTimePicker.MaximumDateTime) return DateTimePicker.MaximumDateTime;
            return d;
        }

        private void AddRow(string caption, Control editor, ref int y, int height)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, y + 4), Size = new Size(60, 18) });
            editor.Location = new Point(80, y);
            editor.Size = new Size(328, height);
            Controls.Add(editor);
            y += height + 8;
        }

        /// <summary>Writes the dialog's values to the appointment.</summary>
        internal void ApplyTo(Appointment apt)
        {
            apt.Subject = _subject.Text;
            apt.Location = _location.Text;
            apt.Description = _description.Text;
            apt.Start = _start.Value;
            apt.End = _end.Value < _start.Value ? _start.Value : _end.Value;
            if (_label.SelectedIndex >= 0) apt.LabelId = _label.SelectedIndex;
            Resource res = _resource.SelectedItem as Resource;
            apt.ResourceId = res == null ? null : res.Id;
            apt.PercentComplete = (int)_percent.Value;
        }
    }
}
