/*
 * Drives the file-management module through its form, on files it uploads itself. Each test opens
 * the module with ModuleMenu and uploads two fresh pictures into category 0101 of the form's
 * directory. It then acts on the AttachControlEx tiles in pl_main through their context menus, the
 * search controls or the category tree. Results are checked against the tiles, against rows of
 * P_AttachFileTab and against the messages the MainSession records. Every test reads the highest
 * file id first and hands it to PhotoViewTests.CleanUp in a finally block, so the cleanup runs
 * even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Control;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Util;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 014 文件管理, opened from its menu item (its UrlParams give the directory MAT01 of the menu's record), with two
    /// pictures in category 0101.
    /// </summary>
    [Collection("Database")]
    public class FileManagerTests
    {
        /// <summary>
        /// The directory id comes from the opened form's _directoryId field, so the upload has to
        /// follow ModuleMenu.Open. The local copies are deleted right after the upload, so later
        /// checks can only see what the module stored, and names keeps just the bare file names
        /// that tiles and rows carry. Selecting 0101 last is what puts the two new files on screen.
        /// </summary>
        private static Form Open(out string[] names)
        {
            Form form = ModuleMenu.Open("Talsanix.FileManager.dll");
            string[] files = { PhotoViewTests.NewPicture(), PhotoViewTests.NewPicture() };
            AttachHelper.UpLoadFiles(MainSession.Get<int>(form, "_directoryId") + "", "0101", files);
            foreach (string file in files) File.Delete(file);
            names = files.Select(Path.GetFileName).ToArray();
            SelectNode(form, "0101");
            return form;
        }

        private static void SelectNode(Form form, string code)
        {
            TreeView tree = MainSession.Get<TreeViewEx>(form, "tvLeft").TreeView;
            // Find(code, true) searches every level by node key and [0] takes the first match, so
            // an unknown code throws IndexOutOfRangeException; the tests rely on this selection
            // change to refresh pl_main.
            tree.SelectedNode = tree.Nodes.Find(code, true)[0];
        }

        private static List<AttachControlEx> Tiles(Form form)
        {
            // Only AttachControlEx children count, and the list is rebuilt on each call, so it
            // always reflects the panel after its latest reload.
            return MainSession.Get<Panel>(form, "pl_main").Controls.OfType<AttachControlEx>().ToList();
        }

        private static AttachControlEx Tile(Form form, string name)
        {
            // Single throws when no tile or more than one tile has the name, so every lookup also
            // asserts that the name is unique on screen.
            return Tiles(form).Single(t => t.FileName == name);
        }

        private static void Menu(Form form, AttachControlEx tile, string text)
        {
            // The tile is selected before its menu is used because the actions work on the
            // selection; the download test adds a second tile this way. The item is matched on its
            // exact text, and Pump follows the click so the caller's asserts see its effects.
            tile.AttachControlSelect();
            tile.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
            PhotoViewTests.Pump();
        }

        private static int LockFlag(string name)
        {
            // Convert.ToInt32 turns a null scalar into 0, so a name with no row reads as unlocked
            // rather than failing.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(System.Data.CommandType.Text, "select LockFlag from P_AttachFileTab where sName=@n", new System.Data.SqlClient.SqlParameter("@n", name)));
        }

        [Fact]
        public void Category_ShowsItsFilesAsTilesWithTheirLockMarks_AndAParentShowsItsSubcategoriesAsFolders()
        {
            // Rows created later have a larger fileId; the delete test's "fileId>" query relies on
            // this too.
            int maxId = PhotoViewTests.MaxFileId();
            using (var s = new MainSession())
            {
                string[] names;
                using (Form form = Open(out names))
                {
                    try
                    {
                        // Both sides are sorted because only the set of files matters, not the
                        // order of the tiles.
                        Assert.Equal(names.OrderBy(n => n), Tiles(form).Select(t => t.FileName).OrderBy(n => n));
                        Assert.All(Tiles(form), t => Assert.False(t.Locked));

                        // The lock is set in the table behind the form's back, so the tiles learn
                        // of it only after a reload: selecting 01 and then 0101 again forces one.
                        SqlHelper.ExecuteNonQuery("update P_AttachFileTab set LockFlag=1 where sName='" + names[1] + "'");
                        SelectNode(form, "01");
                        // Single shows that the parent lists exactly one entry, the folder of
                        // subcategory 0101, and none of its files.
                        AttachControlEx folder = Tiles(form).Single();
                        Assert.Equal("0101", folder.Spcino);
                        SelectNode(form, "0101");
                        Assert.False(Tile(form, names[0]).Locked);
                        Assert.True(Tile(form, names[1]).Locked);
                        Assert.Empty(s.Messages);
                    }
                    finally
                    {
                        PhotoViewTests.CleanUp(maxId);
                    }
                }
            }
        }

        [Fact]
        public void LockAndUnlock_MarkTheSelectedFileAndItsTile_AndUnlockingAnUnlockedFileIsRefused()
        {
            int maxId = PhotoViewTests.MaxFileId();
            using (var s = new MainSession())
            {
                string[] names;
                using (Form form = Open(out names))
                {
                    try
                    {
                        Menu(form, Tile(form, names[0]), "锁定附件");
                        Assert.Equal(1, LockFlag(names[0]));
                        // names[1] staying at 0 shows that only the selected tile was locked.
                        Assert.Equal(0, LockFlag(names[1]));
                        Assert.True(Tile(form, names[0]).Locked);
                        // The 1 in the message is the single selected file.
                        Assert.Equal(string.Format(ResourceKeys.FileDataLockSuccess, 1), s.Messages.Last());

                        Menu(form, Tile(form, names[0]), "附件解锁");
                        Assert.Equal(0, LockFlag(names[0]));
                        Assert.False(Tile(form, names[0]).Locked);
                        Assert.Equal(string.Format(ResourceKeys.FileDataUnLockSuccess, 1), s.Messages.Last());

                        // A second unlock of a file that is already unlocked yields
                        // NotAuthorization as the latest message instead of a count.
                        Menu(form, Tile(form, names[0]), "附件解锁");
                        Assert.Equal(ResourceKeys.NotAuthorization, s.Messages.Last());
                    }
                    finally
                    {
                        PhotoViewTests.CleanUp(maxId);
                    }
                }
            }
        }

        [Fact]
        public void Download_CopiesTheSelectedFilesToTheChosenFolder()
        {
            int maxId = PhotoViewTests.MaxFileId();
            string folder = Path.Combine(Path.GetTempPath(), "talsanix-" + Guid.NewGuid().ToString("N"));
            using (var s = new MainSession())
            {
                string[] names;
                using (Form form = Open(out names))
                {
                    try
                    {
                        Tile(form, names[1]).AttachControlSelect();
                        // The folder is registered before the click so the folder dialog the
                        // download opens gets this path; it does not exist yet, so
                        // Directory.GetFiles passing below shows the download created it.
                        ModuleMenu.OnFolderDialog(folder);
                        // names[1] was selected just before, and both files are expected in the
                        // folder, so selecting names[0] adds to the selection rather than
                        // replacing it.
                        Menu(form, Tile(form, names[0]), "下载附件");

                        Assert.Equal(names.OrderBy(n => n), Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n));
                        Assert.Empty(s.Messages);
                    }
                    finally
                    {
                        PhotoViewTests.CleanUp(maxId);
                        if (Directory.Exists(folder)) Directory.Delete(folder, true);
                    }
                }
            }
        }

        [Fact]
        public void Preview_DownloadsTheSelectedFile_AndShowsItInOnePreviewWindow()
        {
            int maxId = PhotoViewTests.MaxFileId();
            using (var s = new MainSession())
            {
                string[] names;
                using (Form form = Open(out names))
                {
                    try
                    {
                        // With this snapshot, Except plus Single fails if the click opened no
                        // visible form or more than one.
                        Form[] before = Application.OpenForms.Cast<Form>().ToArray();
                        Menu(form, Tile(form, names[0]), "附件预览");

                        // One window: the preview, and no second viewer beside it.
                        Form preview = Application.OpenForms.Cast<Form>().Where(f => f.Visible).Except(before).Single();
                        Assert.Equal("附件预览", preview.Text);
                        Assert.Empty(s.Messages);
                        Assert.Equal(new Size(4, 4), preview.Controls.OfType<PictureBox>().Single().Image.Size);
                        preview.Dispose();

                        // A new file of the same name, put in after the first is deleted, shows its own picture.
                        Menu(form, Tile(form, names[0]), "删除附件");
                        string file = Path.Combine(Path.GetTempPath(), names[0]);
                        using (var bmp = new Bitmap(8, 8)) bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
                        AttachHelper.UpLoadFiles(MainSession.Get<int>(form, "_directoryId") + "", "0101", new[] { file });
                        File.Delete(file);
                        SelectNode(form, "01");
                        SelectNode(form, "0101");
                        Menu(form, Tile(form, names[0]), "附件预览");
                        preview = Application.OpenForms.Cast<Form>().Where(f => f.Visible).Except(before).Single();
                        // An 8x8 image proves the preview loads the new file and not the 4x4 copy
                        // from the first preview.
                        Assert.Equal(new Size(8, 8), preview.Controls.OfType<PictureBox>().Single().Image.Size);
                        preview.Dispose();
                    }
                    finally
                    {
                        // Previews leave copies in FileDownLoadTempPath; the pattern matches any
                        // name ending in the file name.
                        foreach (string copy in Directory.GetFiles(PubUtil.FileDownLoadTempPath, "*" + names[0])) File.Delete(copy);
                        PhotoViewTests.CleanUp(maxId);
                    }
                }
            }
        }

        [Fact]
        public void Delete_RemovesTheSelectedFileAndItsTile()
        {
            int maxId = PhotoViewTests.MaxFileId();
            using (var s = new MainSession())
            {
                string[] names;
                using (Form form = Open(out names))
                {
                    try
                    {
                        Menu(form, Tile(form, names[0]), "删除附件");

                        // Comparing the whole list shows the delete raised exactly one message and
                        // nothing else.
                        Assert.Equal(new[] { ResourceKeys.DeleteFileTip }, s.Messages);
                        // Of the rows added by this test, only names[1] may remain.
                        Assert.Equal(new[] { names[1] }, SqlHelper.ExecuteDataTable("select sName from P_AttachFileTab where fileId>" + maxId).Rows.Cast<System.Data.DataRow>().Select(r => r[0] + ""));
                        Assert.False(File.Exists(Path.Combine(AttachHelper.AttachRoot, names[0])));
                        Assert.Equal(new[] { names[1] }, Tiles(form).Select(t => t.FileName));
                    }
                    finally
                    {
                        PhotoViewTests.CleanUp(maxId);
                    }
                }
            }
        }

        [Fact]
        public void Search_ShowsTheFilesWhoseChosenFieldStartsWithTheText()
        {
            int maxId = PhotoViewTests.MaxFileId();
            using (var s = new MainSession())
            {
                string[] names;
                using (Form form = Open(out names))
                {
                    try
                    {
                        Assert.Equal("sName", MainSession.Get<ComboBox>(form, "cbField").SelectedValue);
                        // The default field is sName, and the text is the first 14 characters of
                        // names[1]; only names[1] may show, so the two generated names must differ
                        // within their first 14 characters.
                        MainSession.Get<TextBox>(form, "txtFixKey").Text = names[1].Substring(0, 14);
                        MainSession.Get<Button>(form, "btnSearch").PerformClick();

                        Assert.Equal(new[] { names[1] }, Tiles(form).Select(t => t.FileName));
                        Assert.Empty(s.Messages);
                    }
                    finally
                    {
                        PhotoViewTests.CleanUp(maxId);
                    }
                }
            }
        }
    }
}
