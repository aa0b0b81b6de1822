/*
 * Drives the material module part through its real screens as a user would. Each test opens the
 * form the way its menu row does via ModuleMenu, reaches private controls with MainSession.Get,
 * clicks and types, then checks both the session's Messages and the rows left in the database.
 * ModuleMenu builds the menu-style argument array, opens the form, reads grid values, types into
 * cells and answers file dialogs on a timer. Every test changes shared rows and puts them back in
 * finally. The class sits in the "Database" collection so xUnit does not run these tests in
 * parallel with others on the same tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 010's material screen opened from its menu item: the workshop tree, the entry panel under the detail grid, and the
    /// attachments detail page.
    /// </summary>
    [Collection("Database")]
    public class ModuleDetailInfoTests
    {
        [Fact]
        public void TreeNode_FiltersTheGridAndFillsTheEntryPanel_WhichSavesOnceItsRequiredFieldsAreGiven()
        {
            // Disposing the session ends the test's UI state; s.Messages is what the asserts
            // compare with the texts the user would be shown.
            using (var s = new MainSession())
            {
                // Puts M0002 under workshop CJ02 before the form opens, so that the CJ02 tree node
                // filters the grid to exactly one material; finally sets it back to null.
                SqlHelper.ExecuteNonQuery("update P_MaterielTab set WorkshopDm='CJ02' where MaterielNo='M0002'");
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubModuleDetailInfo.dll"))
                    {
                        ModuleEx module = MainSession.Get<ModuleEx>(form, "mControl");
                        TreeViewEx tree = MainSession.Get<TreeViewEx>(module, "leftTree");
                        // Find with true also searches child nodes; Single fails the test if CJ02
                        // is missing or appears twice in the tree.
                        tree.TreeView.SelectedNode = tree.TreeView.Nodes.Find("CJ02", true).Single();
                        // Lets the selection handlers run (grid filter, panel fill) before the
                        // asserts read what they produced.
                        Application.DoEvents();

                        Assert.Empty(s.Messages);
                        Assert.Equal(new[] { "M0002" }, ModuleMenu.Values(module.ModuleGridObj.GridControlObj, "MaterielNo"));
                        ModulePanelEx panel = MainSession.Get<ModulePanelEx>(form, "_modulePanel");
                        // The entry panel is prefilled with the selected node's workshop code;
                        // this is what later gives the saved row WorkshopDm CJ02 without the user
                        // typing it.
                        Assert.Equal("CJ02", panel.ControlObj.GetControlValue("WorkshopDm"));

                        // The user types a number and saves: the name is required.
                        SimpleButton save = MainSession.Get<SimpleButton>(panel, "btnSave");
                        // Only the number is given, so the save below must be refused for the
                        // missing name.
                        panel.ControlObj.FindControl("MaterielNo").EditText = "M0009";
                        save.PerformClick();
                        Assert.Equal(new[] { "“物料名称”不能为空！" }, s.Messages);
                        // A count of 0 proves the refused save wrote nothing at all.
                        Assert.Equal(0, Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_MaterielTab where MaterielNo='M0009'")));

                        panel.ControlObj.FindControl("MaterielName").EditText = "垫片";
                        save.PerformClick();
                        // The second save stores the workshop taken from the prefilled panel; the
                        // N prefix keeps the Unicode name literal intact in the query.
                        Assert.Equal("CJ02", SqlHelper.ExecuteScalar("select WorkshopDm from P_MaterielTab where MaterielNo='M0009' and MaterielName=N'垫片'"));
                        // The grid is refreshed after saving; the values are sorted because the
                        // grid's row order is not part of the check.
                        Assert.Equal(new[] { "M0002", "M0009" }, ModuleMenu.Values(module.ModuleGridObj.GridControlObj, "MaterielNo").OrderBy(n => n).ToArray());
                    }
                }
                finally
                {
                    // Cleanup runs even when an assert fails: remove the row the test created,
                    // then restore M0002's workshop.
                    SqlHelper.ExecuteNonQuery("delete from P_MaterielTab where MaterielNo='M0009'");
                    SqlHelper.ExecuteNonQuery("update P_MaterielTab set WorkshopDm=null where MaterielNo='M0002'");
                }
            }
        }

        [Fact]
        public void Add_TakesATypedMaterialAndSavesIt()
        {
            using (var s = new MainSession())
            {
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubModuleDetailInfo.dll"))
                    {
                        ModuleGridEx materials = MainSession.Get<ModuleEx>(form, "mControl").ModuleGridObj;
                        // Adding leaves the new row focused, which is why the next lines type into
                        // FocusedRowHandle.
                        MainSession.Get<SimpleButton>(materials, "btnAdd").PerformClick();
                        GridView view = materials.GridControlObj.GridView;
                        // TypeCell goes through the cell editor, so it fails if MaterielNo or Spec
                        // is not editable in a new row.
                        ModuleMenu.TypeCell(view, view.FocusedRowHandle, "MaterielNo", "M0008");
                        ModuleMenu.TypeCell(view, view.FocusedRowHandle, "Spec", "M8");
                        MainSession.Get<SimpleButton>(materials, "btnSave").PerformClick();

                        Assert.Equal(new[] { ResourceKeys.SaveSuccess }, s.Messages);
                        // MaterielName was never typed yet comes back as "新物料", so saving fills a
                        // default name; ItemArray follows the select's column order.
                        Assert.Equal(new object[] { "新物料", "M8" }, SqlHelper.ExecuteDataTable("select MaterielName,Spec from P_MaterielTab where MaterielNo='M0008'").Rows[0].ItemArray);
                    }
                }
                finally
                {
                    SqlHelper.ExecuteNonQuery("delete from P_MaterielTab where MaterielNo='M0008'");
                }
            }
        }

        [Fact]
        public void Attachment_IsAddedUnderTheFocusedMaterial()
        {
            using (var s = new MainSession())
            {
                try
                {
                    using (Form form = ModuleMenu.Open("Talsanix.PubModuleDetailInfo.dll"))
                    {
                        ModuleEx module = MainSession.Get<ModuleEx>(form, "mControl");
                        GridView materials = module.ModuleGridObj.GridControlObj.GridView;
                        // Focusing M0001 is what makes the attachments grid belong to that
                        // material before Add is clicked.
                        materials.FocusedRowHandle = materials.LocateByValue("MaterielNo", "M0001");
                        ModuleGridEx attachments = module.ModuleGridDetailObj;

                        MainSession.Get<SimpleButton>(attachments, "btnAdd").PerformClick();
                        // Single fails unless Add left exactly one attachment row, and that row
                        // must already carry the focused material's key in parentId.
                        DataRow row = GridExtend.DataSourceTable(attachments.GridControlObj.GridControl).Rows.Cast<DataRow>().Single();
                        Assert.Equal("M0001", row["parentId"]);
                        // Row handle 0 is the one row added above.
                        ModuleMenu.TypeCell(attachments.GridControlObj.GridView, 0, "sName", "图纸.pdf");
                        MainSession.Get<SimpleButton>(attachments, "btnSave").PerformClick();

                        Assert.Equal(new[] { ResourceKeys.SaveSuccess }, s.Messages);
                        Assert.Equal("M0001", SqlHelper.ExecuteScalar("select parentId from P_AttachFileTab where sName=N'图纸.pdf'"));
                        Assert.Equal(new[] { "图纸.pdf" }, ModuleMenu.Values(attachments.GridControlObj, "sName"));
                    }
                }
                finally
                {
                    // Attachments are removed by file name, the only value this test set that
                    // identifies them.
                    SqlHelper.ExecuteNonQuery("delete from P_AttachFileTab where sName=N'图纸.pdf'");
                }
            }
        }
    }

    /// <summary>
    /// Opens a part's module form as the main window's menu row does (Manager.OpenModule), for the administrator in the
    /// row's subsystem: DefaultArgs of the menu's caption, the user, his rights and the module code, then the menu id and
    /// the menu's UrlParams.
    /// </summary>
    internal static class ModuleMenu
    {
        /// <summary>
        /// Show and DoEvents let the form's load handlers fill its controls before the caller
        /// reaches into them; the caller owns and disposes the form.
        /// </summary>
        public static Form Open(string dllFileName)
        {
            Form form = FormHelper.LoadDllForm(dllFileName, Args(dllFileName)).SubForm;
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Puts the administrator in the menu row's subsystem and gives the args that Manager.OpenModule gives the part.</summary>
        public static string[] Args(string dllFileName)
        {
            // Takes the first menu row configured for the DLL together with its subsystem; Rows[0]
            // throws if the DLL has no menu row.
            DataRow menu = SqlHelper.ExecuteDataTable("select m.MenuId,m.MenuCaption,m.PurviewId,m.UrlParams,s.SubSysId,s.SubSysName from P_FormMenuConfigTab m"
                + " join P_SubSystemTab s on s.SubSysId=m.SubSysId where m.DllFileName=@dll", new SqlParameter("@dll", dllFileName)).Rows[0];
            ERPInfo e = ERPInfo.Instance;
            // Sets the process-wide ERPInfo instance, so every later call in the same run sees
            // user "1" in this subsystem; appending "" turns a DBNull column into an empty string.
            e.UserId = "1"; e.UserName = "管理员"; e.SubSysId = menu["SubSysId"] + ""; e.SubSysName = menu["SubSysName"] + "";
            string privilege = BaseImpl.GetUserPurviewsByMenuId(menu["MenuId"] + "") + "";
            // DefaultArgs is filled in and then split on '~', so each '~'-separated piece becomes
            // one argument. The menu id follows, then the UrlParams pieces. For example, UrlParams
            // "a~b" adds "a" and "b" after the menu id, and an empty or null UrlParams adds
            // nothing.
            var args = string.Format(ModuleArgs.DefaultArgs, menu["MenuCaption"], e.UserId, e.UserName, privilege, menu["PurviewId"]).Split('~').ToList();
            args.Add(menu["MenuId"] + "");
            if (!string.IsNullOrEmpty(menu["UrlParams"] + "")) args.AddRange((menu["UrlParams"] + "").Split('~'));
            return args.ToArray();
        }

        public static string[] Values(GridControlEx grid, string field)
        {
            DataTable table = GridExtend.DataSourceTable(grid.GridControl);
            // A grid with no data table gives an empty array. Deleted rows are skipped because
            // reading a field of a deleted DataRow throws, and DBNull values come out as "".
            return table == null ? new string[0] : table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).Select(r => r[field] + "").ToArray();
        }

        /// <summary>A user's click on a cell of the row: focus, then the grid's cell click.</summary>
        public static void ClickRow(GridView view, string field, object value)
        {
            // If no row has the value, LocateByValue gives an invalid handle and the click goes to
            // no data row.
            int handle = view.LocateByValue(field, value);
            view.FocusedRowHandle = handle;
            // Calls the grid's own cell-click handler by name with a left single click on column 0
            // of the located row, then lets its effects run.
            MainSession.Call(view, "GridCellMouseClick", new DataGridViewCellMouseEventArgs(0, handle, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)));
            Application.DoEvents();
        }

        /// <summary>A user's typing into a cell: focus it, open its editor (only an editable cell opens one), type, leave it.</summary>
        public static void TypeCell(GridView view, int rowHandle, string field, string text)
        {
            view.FocusedRowHandle = rowHandle;
            view.FocusedColumn = view.Columns.ColumnByFieldName(field);
            view.ShowEditor();
            // Fails with the field name when ShowEditor opened no editor, for a read-only column
            // or an invalid row.
            Assert.True(view.GridControl.IsCurrentCellInEditMode, field + " takes no typing");
            view.GridControl.EditingControl.Text = text;
            // Closing the editor commits the typed text into the row's data.
            view.CloseEditor();
        }

        /// <summary>Answers the next open or save dialog (Mono's file dialog form) with the given path, as a user would.</summary>
        public static void OnFileDialog(string path)
        {
            // Must be called before the click that opens the dialog: the dialog is modal, so the
            // answer can only come from the timer set up in OnDialog.
            OnDialog(dialog => MainSession.Get<ComboBox>(dialog, "fileNameComboBox").Text = path, "openSaveButton");
        }

        /// <summary>Answers the next folder dialog (Mono's dialog form) with the given folder, as a user would.</summary>
        public static void OnFolderDialog(string folder)
        {
            // Creates the folder first so the dialog can select it; an existing folder is left as
            // it is.
            Directory.CreateDirectory(folder);
            OnDialog(dialog => ((FolderBrowserDialog)dialog).SelectedPath = folder, "okButton");
        }

        private static void OnDialog(Action<object> answer, string button)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
            // dialog's message loop and polls every 100 ms until a visible DialogForm appears.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialogForm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                if (dialogForm == null) return;
                // Disposing the timer on the first hit means one call answers exactly one dialog.
                timer.Dispose();
                // The dialog object is read from the form's owner field; the answer is applied to
                // it before its confirm button is clicked.
                object dialog = MainSession.Get<object>(dialogForm, "owner");
                answer(dialog);
                MainSession.Get<Button>(dialog, button).PerformClick();
            };
            timer.Start();
        }
    }
}
