/*
 * Tests the production schedule module against P_ScheduleTab. One test creates, edits and deletes
 * an appointment through the scheduler and its AppointmentForm, checking the table row and the
 * message after each step. The other test searches the schedule on the second tab by task text.
 * Dialogs are answered by MainSession.OnDialog timers that are registered before the call that
 * opens them, since that call blocks until the dialog closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Data;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 002 生产排程, opened from its menu item: the appointments are the rows of P_ScheduleTab.
    /// </summary>
    [Collection("Database")]
    public class GanttTests
    {
        private static DataTable Rows(string subject)
        {
            // Matches subjects by prefix, with the text passed as a parameter.
            return SqlHelper.ExecuteDataTable("select * from P_ScheduleTab where Subject like @s",
                new System.Data.SqlClient.SqlParameter("@s", subject + "%"));
        }

        [Fact]
        public void Appointment_IsCreatedEditedAndDeleted_InTheScheduleTable()
        {
            using (var s = new MainSession())
            using (Form form = ModuleMenu.Open("Talsanix.Gantt.dll"))
            {
                try
                {
                    SchedulerControl scheduler = MainSession.Get<SchedulerControl>(form, "schedulerControl");
                    SchedulerStorage storage = scheduler.Storage;
                    // Registered before CreateAppointment, whose modal form would otherwise wait
                    // for a user; the answer sets the subject that Rows later searches by.
                    MainSession.OnDialog<AppointmentForm>(f => { MainSession.Get<TextBox>(f, "_subject").Text = "GD0099 试排"; f.AcceptButton.PerformClick(); });
                    // The last argument is the resource, which ends up in the row's ResourceId.
                    scheduler.CreateAppointment(new DateTime(2026, 1, 6, 8, 0, 0), new DateTime(2026, 1, 6, 12, 0, 0), 1);

                    Assert.Equal(new[] { ResourceKeys.InsertAppointmentSuccess }, s.Messages);
                    DataRow row = Rows("GD0099").Rows.Cast<DataRow>().Single();
                    Assert.Equal(new DateTime(2026, 1, 6, 12, 0, 0), Convert.ToDateTime(row["EndDate"]));
                    Assert.Equal(1, Convert.ToInt32(row["ResourceId"]));

                    Appointment apt = storage.Appointments.Items.Single(a => a.Subject == "GD0099 试排");
                    // Both ids are compared as strings, because the row's column and the
                    // appointment's Id are objects that may differ in type.
                    Assert.Equal(row["AptId"] + "", apt.Id + "");
                    MainSession.OnDialog<AppointmentForm>(f => { MainSession.Get<TextBox>(f, "_location").Text = "二车间"; f.AcceptButton.PerformClick(); });
                    scheduler.ShowEditAppointmentForm(apt);

                    Assert.Equal(ResourceKeys.UpdateAppointmentSuccess, s.Messages.Last());
                    Assert.Equal("二车间", Rows("GD0099").Rows[0]["Location"]);

                    // The appointment is looked up again in storage after the edit instead of
                    // reusing apt.
                    scheduler.SelectedAppointments.Add(storage.Appointments.Items.Single(a => a.Subject == "GD0099 试排"));
                    scheduler.DeleteSelectedAppointments();

                    Assert.Equal(ResourceKeys.DeleteSuccess, s.Messages.Last());
                    Assert.Equal(0, Rows("GD0099").Rows.Count);
                    // Exactly one message per step: insert, update and delete.
                    Assert.Equal(3, s.Messages.Count);
                }
                finally
                {
                    // Removes the test's rows even when an assertion failed midway.
                    SqlHelper.ExecuteNonQuery("delete from P_ScheduleTab where Subject like 'GD0099%'");
                }
            }
        }

        [Fact]
        public void ScheduleSearch_MovesTheScheduleToTheFirstAppointmentWhoseTaskMatches()
        {
            using (var s = new MainSession())
            using (Form form = ModuleMenu.Open("Talsanix.Gantt.dll"))
            {
                // The search bar pl_top and schedulerControl1 belong to the second tab page.
                MainSession.Get<DevExpress.XtraTab.XtraTabControl>(form, "xtraTabControl1").SelectedTabPageIndex = 1;
                System.Windows.Forms.Control bar = MainSession.Get<System.Windows.Forms.Control>(form, "pl_top");
                SchedulerControl schedule = MainSession.Get<SchedulerControl>(form, "schedulerControl1");
                DataRow first = SqlHelper.ExecuteDataTable("select top 1 Subject,StartDate from P_ScheduleTab order by AptId").Rows[0];
                LabelTextEdit field = bar.Controls.OfType<LabelTextEdit>().Single();
                Assert.Equal("任务", field.LabelText);

                // The first six characters of the earliest row's subject; a subject shorter than
                // six characters makes Substring throw.
                field.EditText = (first["Subject"] + "").Substring(0, 6);
                bar.Controls.OfType<Button>().Single(b => b.Text.StartsWith("查询")).PerformClick();

                // Only the day of the schedule's start is compared, not its time.
                Assert.Equal(Convert.ToDateTime(first["StartDate"]).Date, schedule.Start.Date);
                Assert.Empty(s.Messages);
            }
        }
    }
}
