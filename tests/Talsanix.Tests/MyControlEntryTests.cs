/*
 * Drives one entry panel through a full edit cycle against the database. The layout rows of the
 * material module build the controls, and the bind callback fills them from record M0001 once the
 * form is shown. The checks and the save are then run on an update and on an insert.
 * MessageUtil.Handler is replaced by a lambda that keeps the last message text and answers OK, so
 * every prompt is captured instead of blocking. The finally block puts back the record's name,
 * removes the inserted row and clears the handler, so the next run in the shared Database
 * collection sees the same data.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Model;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// The entry panel that 011/018/023/026 build from the control layout (P_ControlLocationTab of MAT01):
    /// InitControl, the deferred OnDataSourceBindCallBack, SetAllControlValue, VerifyNull/VerifyUpdated, SaveBaseModuleData.
    /// </summary>
    [Collection("Database")]
    public class MyControlEntryTests
    {
        [Fact]
        public void EntryPanel_FromConfiguration_LoadsChecksAndSavesTheRecord()
        {
            string message = null;
            // Only the latest message is kept, so each assertion on it reads the text of the call
            // just before it.
            MessageUtil.Handler = (text, buttons) => { message = text; return DialogResult.OK; };
            try
            {
                ModuleModel module = new ModuleModel(MainImpl.GetSystemdllTab("MAT01"));
                DataTable fields = BaseModuleImpl.GetControlLocation(module.FormKey, "MAT01");
                using (Form form = new Form())
                {
                    Panel panel = new Panel { Dock = DockStyle.Fill };
                    form.Controls.Add(panel);
                    MyControl entry = new MyControl();
                    // The group data of the same form key goes in with the layout, and the result
                    // must be above zero for the test to go on.
                    Assert.True(entry.InitControl(fields, panel, BaseModuleImpl.GetAddGroupData(module.FormKey)) > 0);
                    DataRow loaded = null;
                    // The callback is attached before form.Show, because the binding runs only
                    // once the form is shown and DoEvents pumps its messages; attaching it later
                    // would miss that binding and leave loaded null.
                    entry.OnDataSourceBindCallBack += (s, e) =>
                    {
                        loaded = BaseImpl.GetDataRowResult("select * from P_MaterielTab where MaterielNo='M0001'");
                        entry.SetAllControlValue(loaded);
                    };
                    form.Show();
                    Application.DoEvents();

                    Assert.NotNull(loaded);
                    Assert.Equal("螺丝", entry.GetControlValue("MaterielName"));
                    Assert.True(entry.FindControl("ImageFile").ReadOnly);
                    // Right after SetAllControlValue, VerifyUpdated reports no change, so loaded
                    // values count as the baseline.
                    Assert.False(entry.VerifyUpdated());

                    // A required field left empty stops the save with a message naming it.
                    entry.FindControl("MaterielName").EditText = "";
                    // Clearing the field turns VerifyUpdated to true; VerifyNull then fails and
                    // reports the required field by its label.
                    Assert.True(entry.VerifyUpdated());
                    Assert.False(entry.VerifyNull());
                    Assert.Contains("物料名称", message);

                    // Update of the loaded record.
                    entry.FindControl("MaterielName").EditText = "内六角螺丝";
                    string key = "M0001";
                    Assert.True(entry.VerifyNull());
                    // With the existing key passed by ref and false before NewVer, the save
                    // updates M0001; afterwards VerifyUpdated is false again, so a save resets the
                    // baseline.
                    Assert.True(entry.SaveBaseModuleData("MAT01", module.MenuTable, module.ParmaryKey, ref key, false, "", false, module.NewVer));
                    Assert.Equal("内六角螺丝", SqlHelper.ExecuteScalar("select MaterielName from P_MaterielTab where MaterielNo='M0001'"));
                    Assert.False(entry.VerifyUpdated());

                    // A new record: the key comes from its control.
                    entry.ResetControlValue();
                    entry.FindControl("MaterielNo").EditText = "M0100";
                    entry.FindControl("MaterielName").EditText = "垫片";
                    entry.FindControl("Spec").EditText = "M8";
                    string newKey = null;
                    // With that flag true and newKey null, the save inserts the row and writes
                    // back the key taken from the MaterielNo control, here M0100.
                    Assert.True(entry.SaveBaseModuleData("MAT01", module.MenuTable, module.ParmaryKey, ref newKey, false, "", true, module.NewVer));
                    Assert.Equal("M0100", newKey);
                    Assert.Equal("M8", SqlHelper.ExecuteScalar("select Spec from P_MaterielTab where MaterielNo='M0100'"));
                    Assert.Equal(Talsanix.Data.ResourceKeys.SaveSuccess, message);
                }
            }
            finally
            {
                // The N prefix keeps the non-ASCII name intact when it is written back.
                SqlHelper.ExecuteNonQuery("update P_MaterielTab set MaterielName=N'螺丝' where MaterielNo='M0001'");
                SqlHelper.ExecuteNonQuery("delete from P_MaterielTab where MaterielNo='M0100'");
                MessageUtil.Handler = null;
            }
        }
    }
}
