/*
 * Exercises the attachment module as opened from the menu: uploading under a tree category,
 * previewing, locking, downloading and deleting files. Dialogs and message boxes are answered
 * through MainSession and ModuleMenu. Each test first reads the highest fileId, so CleanUp can
 * later remove every attachment row above it, together with its stored file under
 * AttachHelper.AttachRoot. OpenWithPicture uploads a fresh picture through AttachHelper to the
 * leaf 0101 under the form's own directory id. It reruns the last search so the grid shows that
 * picture and focuses its row, which the context-menu commands then act on.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// 013 附件管理, opened from its menu item as the main program's Manager opens it, with the attachments of that
    /// menu's own record.
    /// </summary>
    [Collection("Database")]
    public class PhotoViewTests
    {
        /// <summary>
        /// Five rounds of DoEvents with a 20 ms pause between them let posted messages, timers and
        /// deferred loads run before the test inspects the form.
        /// </summary>
        internal static void Pump()
        {
            for (int i = 0; i < 5; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary>A small picture file outside the attachment folder, as a user would pick it.</summary>
        internal static string NewPicture()
        {
            // The random eight-character suffix keeps each name unique, so it never matches an
            // earlier attachment or another test's file.
            string file = Path.Combine(Path.GetTempPath(), "talsanix-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".png");
            // A 4 by 4 bitmap saved as PNG is a real picture file; the preview test checks that
            // size after download.
            using (var bmp = new Bitmap(4, 4)) bmp.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            return file;
        }

        /// <summary>Removes the attachments added since maxId, with their files.</summary>
        internal static void CleanUp(int maxId)
        {
            // Only rows above maxId, taken by MaxFileId before the test, are touched, so existing
            // attachments stay.
            foreach (DataRow r in SqlHelper.ExecuteDataTable("select FilePath from P_AttachFileTab where fileId>" + maxId).Rows)
            {
                string file = Path.Combine(AttachHelper.AttachRoot, r[0] + "");
                if (File.Exists(file)) File.Delete(file);
            }
            SqlHelper.ExecuteNonQuery("delete from P_AttachFileTab where fileId>" + maxId);
        }

        internal static int MaxFileId()
        {
            // isnull gives 0 for an empty table, so every row added afterwards is above the
            // returned id.
            return Convert.ToInt32(SqlHelper.ExecuteScalar("select isnull(max(fileId),0) from P_AttachFileTab"));
        }

        private static GridControlEx Grid(Form form) { return MainSession.Get<GridControlEx>(form, "gcMain"); }

        private static TreeView Tree(Form form) { return MainSession.Get<TreeViewEx>(form, "tv_Main").TreeView; }

        private static string[] Shown(Form form)
        {
            return GridExtend.DataSourceTable(Grid(form).GridControl).Rows.Cast<DataRow>().Select(r => r["sName"] + "").ToArray();
        }

        private static void Menu(Form form, string text)
        {
            // Single picks the menu item by its caption and fails if it is missing or duplicated;
            // Pump then lets the command finish.
            Grid(form).GridControl.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
            Pump();
        }

        /// <summary>Opens 013 with one picture uploaded to the leaf category 0101, selected in the grid.</summary>
        private static Form OpenWithPicture(out string name)
        {
            Form form = ModuleMenu.Open("Talsanix.PhotoView.dll");
            string file = NewPicture();
            // The directory id read from the form becomes the parentId of the upload, so the file
            // lands in the list the form shows.
            AttachHelper.UpLoadFiles(MainSession.Get<int>(form, "_directoryId") + "", "0101", new[] { file });
            // The local file is deleted right after upload; the attachment then exists only as the
            // copy under the attachment folder.
            File.Delete(file);
            name = Path.GetFileName(file);
            // The upload goes through AttachHelper and not through the form, so the last search is
            // rerun to bring the new row into the grid.
            MainSession.Get<MyControl>(form, "SearchObj").SearchLastGrid();
            var view = Grid(form).GridView;
            // LocateByValue gives the row handle of the uploaded name, which becomes the row the
            // menu commands act on.
            view.FocusedRowHandle = view.LocateByValue("sName", name);
            return form;
        }

        [Fact]
        public void Upload_RefusesANodeWithChildren_ThenFilesTheChosenFileUnderTheLeaf_WhichTheCategoryFilterFollows()
        {
            int maxId = MaxFileId();
            string file = NewPicture();
            using (var s = new MainSession())
            using (Form form = ModuleMenu.Open("Talsanix.PhotoView.dll"))
            {
                try
                {
                    Button upload = MainSession.Get<Button>(form, "btnUpload");
                    // Node 01 has children, so the upload is refused with the message asking for a
                    // last node.
                    Tree(form).SelectedNode = Tree(form).Nodes.Find("01", true)[0];
                    upload.PerformClick();
                    Assert.Equal(new[] { ResourceKeys.UnableSelectedLastNode }, s.Messages);

                    Tree(form).SelectedNode = Tree(form).Nodes.Find("0101", true)[0];
                    // The next file dialog is answered with the picture's path, so the upload
                    // proceeds without a user.
                    ModuleMenu.OnFileDialog(file);
                    upload.PerformClick();
                    Pump();

                    string name = Path.GetFileName(file);
                    DataRow row = SqlHelper.ExecuteDataTable("select * from P_AttachFileTab where fileId>" + maxId).Rows.Cast<DataRow>().Single();
                    Assert.Equal(name, row["sName"]);
                    Assert.Equal("0101", row["SpeciesNo"]);
                    Assert.Equal(MainSession.Get<int>(form, "_directoryId"), Convert.ToInt32(row["parentId"]));
                    Assert.True(File.Exists(Path.Combine(AttachHelper.AttachRoot, row["FilePath"] + "")));
                    Assert.Equal(new[] { name }, Shown(form));
                    // A category shows the files of its own subtree only.
                    string other = NewPicture();
                    // A second file filed straight under 01 appears when 01 is selected, next to
                    // the one under its child 0101, but not when 0101 is selected.
                    AttachHelper.UpLoadFiles(row["parentId"] + "", "01", new[] { other });
                    File.Delete(other);
                    Tree(form).SelectedNode = Tree(form).Nodes.Find("01", true)[0];
                    // The sort puts the first file first, since the grid's order is not asserted.
                    Assert.Equal(new[] { name, Path.GetFileName(other) }, Shown(form).OrderBy(n => n == name ? 0 : 1).ToArray());
                    Tree(form).SelectedNode = Tree(form).Nodes.Find("0101", true)[0];
                    Assert.Equal(new[] { name }, Shown(form));
                    // The refusal at the start is the only message of the whole test.
                    Assert.Single(s.Messages);
                }
                finally
                {
                    File.Delete(file);
                    CleanUp(maxId);
                }
            }
        }

        [Fact]
        public void Preview_DownloadsTheDoubleClickedFile_AndShowsThePicture()
        {
            int maxId = MaxFileId();
            using (var s = new MainSession())
            {
                string name;
                using (Form form = OpenWithPicture(out name))
                {
                    try
                    {
                        // The grid's OnDoubleClick is called through MainSession.Call, which
                        // downloads the focused file and loads it into the txtEdit picture box.
                        MainSession.Call(Grid(form).GridControl, "OnDoubleClick", EventArgs.Empty);
                        Pump();

                        PictureBox picture = MainSession.Get<PictureBox>(form, "txtEdit");
                        // The picture's Tag holds the downloaded path: the download temp path
                        // followed by the file name.
                        Assert.Equal(PubUtil.FileDownLoadTempPath + name, picture.Tag);
                        Assert.True(File.Exists(picture.Tag + ""));
                        Assert.Equal(new Size(4, 4), picture.Image.Size);
                        Assert.Empty(s.Messages);
                        File.Delete(picture.Tag + "");
                    }
                    finally
                    {
                        CleanUp(maxId);
                    }
                }
            }
        }

        [Fact]
        public void LockAndUnlock_MarkTheSelectedFile_AndALockedFileIsNotDeleted()
        {
            int maxId = MaxFileId();
            using (var s = new MainSession())
            {
                string name;
                using (Form form = OpenWithPicture(out name))
                {
                    try
                    {
                        // LockFlag is read for the single row added since maxId.
                        Func<int> lockFlag = () => Convert.ToInt32(SqlHelper.ExecuteScalar("select LockFlag from P_AttachFileTab where fileId>" + maxId));
                        Menu(form, "锁定附件");
                        Assert.Equal(1, lockFlag());
                        Assert.Equal(ResourceKeys.OperSuccess, s.Messages.Last());

                        Menu(form, "删除附件");
                        // Deleting a locked file is refused with a message listing its name in
                        // brackets followed by a line break, and the grid keeps the row.
                        Assert.Equal(string.Format(ResourceKeys.NotDeleteFilesTip, "[" + name + "]\r\n"), s.Messages.Last());
                        Assert.Equal(new[] { name }, Shown(form));

                        Menu(form, "解锁附件");
                        Assert.Equal(0, lockFlag());
                        Assert.Equal(ResourceKeys.OperSuccess, s.Messages.Last());
                    }
                    finally
                    {
                        CleanUp(maxId);
                    }
                }
            }
        }

        [Fact]
        public void Download_CopiesTheSelectedFileToTheChosenFolder()
        {
            int maxId = MaxFileId();
            string folder = Path.Combine(Path.GetTempPath(), "talsanix-" + Guid.NewGuid().ToString("N"));
            using (var s = new MainSession())
            {
                string name;
                using (Form form = OpenWithPicture(out name))
                {
                    try
                    {
                        // The folder does not exist beforehand; the downloaded file is found in
                        // it, and the finally removes the folder with its contents.
                        ModuleMenu.OnFolderDialog(folder);
                        Menu(form, "下载附件");

                        Assert.True(File.Exists(Path.Combine(folder, name)));
                        Assert.Empty(s.Messages);
                    }
                    finally
                    {
                        CleanUp(maxId);
                        if (Directory.Exists(folder)) Directory.Delete(folder, true);
                    }
                }
            }
        }

        [Fact]
        public void Delete_RemovesTheRecordAndItsFile_AndTheGridFollows()
        {
            int maxId = MaxFileId();
            using (var s = new MainSession())
            {
                string name;
                using (Form form = OpenWithPicture(out name))
                {
                    try
                    {
                        // The test expects the stored file at the attachment root under the
                        // picture's own name.
                        string file = Path.Combine(AttachHelper.AttachRoot, name);
                        Assert.True(File.Exists(file));

                        Menu(form, "删除附件");

                        // A delete shows one message and removes the row, the stored file and the
                        // grid line together.
                        Assert.Equal(new[] { ResourceKeys.DeleteFileTip }, s.Messages);
                        Assert.Equal(0, Convert.ToInt32(SqlHelper.ExecuteScalar("select count(*) from P_AttachFileTab where fileId>" + maxId)));
                        Assert.False(File.Exists(file));
                        Assert.Empty(Shown(form));
                    }
                    finally
                    {
                        CleanUp(maxId);
                    }
                }
            }
        }
    }
}
