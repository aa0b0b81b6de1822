/*
 * Runs AutoUpdater against a temporary folder that serves as the update address. Each test writes
 * an update list into that folder. It then runs Update through the same success-flag pattern and
 * checks which copy of a test file ends up in the program folder. The constructor seeds one
 * uniquely named file, with old text beside the test binaries and new text in the server folder,
 * so every test starts from a known pair. Dispose deletes that file, its backup copy and any
 * update list left in the program folder, then removes the server folder. The failure cases assert
 * both the exception type and that the old text survives the RollBack.
 */
using System;
using System.IO;
using Talsanix.AutoUpdate;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// Auto-update from a local address, as 015's FrmLogin.StartAutoUpdate drives it: Update, and RollBack when it throws.
    /// </summary>
    public class AutoUpdateTests : IDisposable
    {
        /// <summary>
        /// A new folder under the temp path, with a random Guid suffix, so separate runs do not
        /// share a list or a server file.
        /// </summary>
        private readonly string _server;
        private readonly string _program;
        private readonly string _name;

        public AutoUpdateTests()
        {
            // The program folder is the test binaries' base directory; the tests expect Update to
            // write there and to keep backups in AutoUpdater.BackupFolder beneath it.
            _program = AppDomain.CurrentDomain.BaseDirectory;
            _server = Path.Combine(Path.GetTempPath(), "talsanix-update-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_server);
            // Eight hex characters of a new Guid keep the file name unique, so a file left behind
            // by an earlier run cannot make a check pass.
            _name = "UpdateTest_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt";
            // Old text in the program folder and new text on the server let each assertion tell
            // from content alone which copy is in place.
            File.WriteAllText(Path.Combine(_program, _name), "旧版本");
            File.WriteAllText(Path.Combine(_server, _name), "新版本");
        }

        private void WriteList(string xml)
        {
            File.WriteAllText(Path.Combine(_server, AutoUpdater.UpdateListName), xml);
        }

        private string Program(string name)
        {
            return Path.Combine(_program, name);
        }

        /// <summary>The caller's pattern (015 FrmLogin.StartAutoUpdate): RollBack in finally unless Update returned.</summary>
        private static Exception RunLikeLogin(IAutoUpdater updater)
        {
            // isSuccess turns true only after Update returns, so any exception leaves it false and
            // finally calls RollBack before the exception is handed back; the result is null on
            // success and the caught exception otherwise.
            bool isSuccess = false;
            try
            {
                updater.Update();
                isSuccess = true;
                return null;
            }
            catch (Exception ex)
            {
                return ex;
            }
            finally
            {
                if (!isSuccess) updater.RollBack();
            }
        }

        [Fact]
        public void Update_FromALocalFolder_BringsInTheNewerFile_AndKeepsTheOldOne()
        {
            // A well-formed list naming the seeded file: after Update the program copy must hold
            // the new text and the backup the old one.
            WriteList("<AutoUpdater><Files><File Name=\"" + _name + "\" Version=\"1.0.0.2\" /></Files></AutoUpdater>");

            IAutoUpdater updater = new AutoUpdater(_server);
            Assert.Null(RunLikeLogin(updater));

            Assert.Equal("新版本", File.ReadAllText(Program(_name)));
            Assert.Equal("旧版本", File.ReadAllText(Path.Combine(_program, AutoUpdater.BackupFolder, _name)));

            // The same list again finds nothing newer; RollBack puts the old file back.
            updater.RollBack();
            Assert.Equal("旧版本", File.ReadAllText(Program(_name)));
        }

        [Fact]
        public void Update_WithABrokenList_ThrowsXmlException_AndRollsBackToTheOldFile()
        {
            // The list stops before its closing tags, so parsing it fails; the test expects
            // XmlException and the old text still in place after the rollback.
            WriteList("<AutoUpdater><Files><File Name=\"" + _name + "\" Version=\"1.0.0.2\" />");

            Exception ex = RunLikeLogin(new AutoUpdater(_server));

            Assert.IsType<System.Xml.XmlException>(ex);
            Assert.Equal("旧版本", File.ReadAllText(Program(_name)));
        }

        [Fact]
        public void Update_WithAMissingFileOnTheServer_ThrowsWebException_AndChangesNothing()
        {
            // A file that exists only on the server is listed first, then the seeded file, then an
            // entry no server file backs; the last entry makes Update throw WebException, and the
            // asserts check that neither earlier entry was left applied.
            string added = "UpdateAdded_" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt";
            File.WriteAllText(Path.Combine(_server, added), "新增");
            WriteList("<AutoUpdater><Files><File Name=\"" + added + "\" Version=\"1.0\" /><File Name=\"" + _name + "\" Version=\"1.0.0.2\" />" +
                "<File Name=\"NotOnServer.dll\" Version=\"1.0\" /></Files></AutoUpdater>");

            Exception ex = RunLikeLogin(new AutoUpdater(_server));

            Assert.IsType<System.Net.WebException>(ex);
            Assert.Equal("旧版本", File.ReadAllText(Program(_name)));
            Assert.False(File.Exists(Program(added)));
        }

        [Fact]
        public void Update_WithAnEntryWithoutVersion_ThrowsNotSupportedException()
        {
            // An entry with no Version attribute is expected to fail with NotSupportedException,
            // with the program file unchanged.
            WriteList("<AutoUpdater><Files><File Name=\"" + _name + "\" /></Files></AutoUpdater>");

            Assert.IsType<NotSupportedException>(RunLikeLogin(new AutoUpdater(_server)));
            Assert.Equal("旧版本", File.ReadAllText(Program(_name)));
        }

        [Fact]
        public void Update_WithAFileOutsideTheProgramFolder_ThrowsArgumentException()
        {
            // A relative name that climbs out of the program folder must be refused;
            // IsAssignableFrom accepts ArgumentException or any subclass of it.
            WriteList("<AutoUpdater><Files><File Name=\"../" + _name + "\" Version=\"1.0\" /></Files></AutoUpdater>");

            Assert.IsAssignableFrom<ArgumentException>(RunLikeLogin(new AutoUpdater(_server)));
        }

        [Fact]
        public void Update_FromAnAddressThatIsNotThere_ThrowsWebException()
        {
            // The address points at a folder that was never created, so fetching the list is
            // expected to fail with WebException.
            Assert.IsType<System.Net.WebException>(RunLikeLogin(new AutoUpdater(Path.Combine(_server, "nowhere"))));
        }

        public void Dispose()
        {
            // The existence checks let cleanup run even when Update never copied the file or made
            // a backup.
            foreach (string path in new[] { Program(_name), Path.Combine(_program, AutoUpdater.BackupFolder, _name) })
            {
                if (File.Exists(path)) File.Delete(path);
            }
            string list = Program(AutoUpdater.UpdateListName);
            if (File.Exists(list)) File.Delete(list);
            // Recursive delete removes the server folder together with the list and files written
            // into it.
            Directory.Delete(_server, true);
        }
    }
}
