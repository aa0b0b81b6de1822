/*
 * Checks DBConfig against the registry and against the connection settings. The first test writes
 * values, blanks them in memory and reads them back, then writes the user's original values back
 * in finally so the machine's login settings survive. The second test clears the shared SqlHelper
 * connection, expects CreateConnection to fail and write to the error log, and then puts the
 * fixture's connection back.
 */
using System;
using System.IO;
using Microsoft.Win32;
using Talsanix.Core;
using Talsanix.Util;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// DBConfig: the login's remembered settings in the registry, and the hidden connection settings.
    /// </summary>
    [Collection("Database")]
    public class DBConfigTests
    {
        [Fact]
        public void WriteConfig_ThenReadConfig_GivesTheSameValues()
        {
            DBConfig config = DBConfig.Instance;
            // Saved so that the finally block can write them back even when an assertion fails.
            string oldName = config.LoginName, oldBook = config.DataBook;
            bool oldSmall = config.SmallClient, oldNotice = config.NoticeClient;
            try
            {
                config.LoginName = "admin";
                config.DataBook = "2";
                config.SmallClient = true;
                config.NoticeClient = false;
                config.WriteConfig();

                // Set to the opposite values, so a ReadConfig that changed nothing would fail
                // every assertion below.
                config.LoginName = "";
                config.DataBook = "";
                config.SmallClient = false;
                config.NoticeClient = true;
                config.ReadConfig();

                Assert.Equal("admin", config.LoginName);
                Assert.Equal("2", config.DataBook);
                Assert.True(config.SmallClient);
                Assert.False(config.NoticeClient);
                // The check boxes are stored as "True"/"False" text in the registry.
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"AA_LS_Erp V2.0\File"))
                {
                    Assert.Equal("True", key.GetValue("SmallClient") + "");
                }
            }
            finally
            {
                config.LoginName = oldName;
                config.DataBook = oldBook;
                config.SmallClient = oldSmall;
                config.NoticeClient = oldNotice;
                config.WriteConfig();
            }
        }

        [Fact]
        public void CreateConnection_WithTheHiddenSettings_FailsLogsAndLeavesNoConnection()
        {
            // The fixture's open connection is shared by every test in the collection, so it must
            // be put back or later tests lose the database.
            var saved = SqlHelper._connection;
            SqlHelper._connection = null;
            try
            {
                string log = LogHelper.Instance.GetLogFile(LogType.Error);
                // Log size is compared rather than content because the log may already hold
                // earlier entries; the size counts as zero when the file is absent.
                long before = File.Exists(log) ? new FileInfo(log).Length : 0;

                Assert.False(DBConfig.Instance.CreateConnection());

                Assert.Null(SqlHelper._connection);
                Assert.True(File.Exists(log));
                Assert.True(new FileInfo(log).Length > before);
            }
            finally
            {
                SqlHelper._connection = saved;
            }
        }
    }
}
