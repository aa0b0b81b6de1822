/*
 * Holds the company database connection settings in one lazily created instance, backed by the
 * current user's registry key "AA_LS_Erp V2.0\File". On first access, Instance reads every setting
 * from that key and then writes the string and flag fields straight back, so a flag stored as "1"
 * is rewritten as "True". The connection getters decrypt fixed AES strings with AESUtil, and the
 * main ones fill in ServerName and DataBase. CreateConnection uses the main connection string to
 * replace the shared connection in SqlHelper, which the query helpers depend on.
 */
using System;
using Microsoft.Win32;
using Talsanix.Util;

namespace Talsanix.Core
{
    /// <summary>
    /// 本公司数据库连接配置
    /// </summary>
    public sealed class DBConfig
    {
        public string DataBase;
        public string DataBook;
        public string ServerName;
        public string LoginName;

        public string NoticeUserID;
        public string NoticeUserName;
        public bool UpdateSet;

        public bool SmallClient;

        public bool NoticeClient;
        public bool NoticeShowWindow;
        public bool NoticeFlicker;
        public bool NoticeExit;

        /// <summary>
        /// Set from the registry value "Internet" with the sense inverted: only a stored "0" makes
        /// this true. GetLsCrmConnection uses it to choose which CRM connection string to decrypt.
        /// </summary>
        public bool Internet;
        public bool IsCmpCapture;
        public string BCName;


        //单件模式静态变量
        private static string _regKey = "AA_LS_Erp V2.0";
        private static DBConfig _instance = null;
        //单件模式存取器
        public static DBConfig Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DBConfig();

                    // ReadConfig must run before WriteConfig. It creates the File subkey that
                    // WriteConfig opens, and it fills the fields that WriteConfig stores.
                    _instance.ReadConfig();
                    _instance.WriteConfig();
                }

                return _instance;
            }
        }

        public void ReadConfig()
        {
            RegistryKey RootKey = Registry.CurrentUser;
            RegistryKey subKey;
            // CreateSubKey opens the key if it already exists, so this is harmless on later runs.
            // Failures are ignored here, and the OpenSubKey calls below then decide whether
            // reading can continue.
            try
            {
                subKey = RootKey.CreateSubKey(_regKey);
                subKey.CreateSubKey("File");
            }
            catch (Exception ex)
            {
            }

            RegistryKey mainKey = RootKey.OpenSubKey(_regKey);
            mainKey = mainKey.OpenSubKey("File", true);

            DataBase = mainKey.GetValue("datastr", "") + "";
            ServerName = mainKey.GetValue("ServerName", "") + "";

            LoginName = mainKey.GetValue("LoginName", "") + "";

            // Flags accept "1" as well as "True", because WriteConfig stores a bool through
            // SetValue as its string form "True" or "False". Any other text, such as "yes", reads
            // as false.
            UpdateSet = (mainKey.GetValue("UpdateSet", "0") + "" == "1" || mainKey.GetValue("UpdateSet", "0") + "" == "True") ? true : false;
            SmallClient = (mainKey.GetValue("SmallClient", "0") + "" == "1" || mainKey.GetValue("SmallClient", "0") + "" == "True") ? true : false;

            NoticeClient = (mainKey.GetValue("NoticeClient", "0") + "" == "1" || mainKey.GetValue("NoticeClient", "0") + "" == "True") ? true : false;

            // A missing value defaults to "1", which gives false; only "0" turns this on.
            // WriteConfig does not write this value back.
            Internet = (mainKey.GetValue("Internet", "1") + "" == "0") ? true : false;

            NoticeUserName = mainKey.GetValue("NoticeUserName", "") + "";
            NoticeUserID = mainKey.GetValue("NoticeUserID", "") + "";

            NoticeShowWindow = (mainKey.GetValue("NoticeShowWindow", "0") + "" == "1" || mainKey.GetValue("NoticeShowWindow", "0") + "" == "True") ? true : false;
            // The test is reversed here: only "0", "False" or a missing value give false, so any
            // other text, for example "2", makes flickering true.
            NoticeFlicker = (mainKey.GetValue("NoticeFlicker", "0") + "" == "0" || mainKey.GetValue("NoticeFlicker", "0") + "" == "False") ? false : true;
            NoticeExit = (mainKey.GetValue("NoticeExit", "0") + "" == "1" || mainKey.GetValue("NoticeExit", "0") + "" == "True") ? true : false;

            // Seeds the value as DWORD 0 on first run, which the read below turns into "0" and so
            // false. WriteConfig does not store this flag.
            if (mainKey.GetValue("IsCmpCapture") == null)
            {
                mainKey.SetValue("IsCmpCapture", 0);
            }
            IsCmpCapture = (mainKey.GetValue("IsCmpCapture", "0") + "" == "1" || mainKey.GetValue("IsCmpCapture", "0") + "" == "True") ? true : false;
            try
            {
                DataBook = mainKey.GetValue("DataBook", "") + "";
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Writes DWORD 1 under the given value name in the File subkey. It relies on ReadConfig
        /// having already created that subkey.
        /// </summary>
        public void SetActiveOcx(string subkeyName)
        {
            RegistryKey RootKey = Registry.CurrentUser;
            RegistryKey mainKey = RootKey.OpenSubKey(_regKey);
            mainKey = mainKey.OpenSubKey("File", true);
            mainKey.SetValue(subkeyName, 1);
        }
        public void WriteConfig()
        {
            RegistryKey RootKey = Registry.CurrentUser;
            RegistryKey mainKey = RootKey.OpenSubKey(_regKey);
            mainKey = mainKey.OpenSubKey("File", true);
            mainKey.SetValue("datastr", DataBase);
            mainKey.SetValue("ServerName", ServerName);

            mainKey.SetValue("LoginName", LoginName);

            mainKey.SetValue("UpdateSet", UpdateSet);

            mainKey.SetValue("SmallClient", SmallClient);

            mainKey.SetValue("NoticeClient", NoticeClient);

            mainKey.SetValue("DataBook", DataBook);

            mainKey.SetValue("NoticeUserID", NoticeUserID);
            mainKey.SetValue("NoticeUserName", NoticeUserName);

            mainKey.SetValue("NoticeShowWindow", NoticeShowWindow);
            mainKey.SetValue("NoticeFlicker", NoticeFlicker);
            mainKey.SetValue("NoticeExit", NoticeExit);


            mainKey.Close();
        }

        /// <summary>
        /// Encrypted connection template for GetConnection. Once decrypted with AESUtil.Decrypt, it
        /// is a format string whose positional placeholders take ServerName and then DataBase.
        /// </summary>
        public string Connection1 = "QkYyNjE3QTcxQjc4RDFFMDlERjlFMDc1QkIyMDVGRjdDRUIyMEVEOUM5NjBCQjc5NTA5NzdEQTk0MkNEQTE1RTFGMEIwMThFNUJDQTE0RjE1NjQwM0U5QTYxMThCMDY2MTA4NkE2OTIxNTNBQjQ0MjRDMDIwM0Q5OEVDQjkwQTVCN0RENjJBODkxNUNGOUM5OEI5RTEzN0E3ODBERjg2OURCNEQ5QTlCMzhCQUZGQ0FBNUREMjY4M0FCODg2RTkxMDRERTQ3MjRGQTE1MERDOTJGRDFDRjY2REQ1ODYyREUzN0RGM0ZBQzc4NzJENjIwNDg4RUUyNkI3ODE1RjlDM0I0MjNCQzcyOENDN0VDMTg0QUU0MjgwMDVDMENBOUZF";

        public string Connection2 = "Njk5NTI5NDE5RUI2ODM4MEQ5MEJFQkU3NzM3REQxQThDREM4NzRFNUY3QzYzMkVEOEEzODRBMzJBRjIwRUY4Njg4Qjg3M0Q1MTY3MjAxRkY2OTNGMzk3MUZBRjMxMzdDQ0U4RjMxQUVERjdBQzI5MEExNjQ3ODlDNkEwODVBMUJDMUJGN0U2RUJENkMwQzhERTFCNzgyMjg1MjBFQkE2MkU4NjMyQjBEMDY0QjQ0MzVDQ0QxMjMzQTA3NjI3QjQyOTczQUJBMUI0OUNGMkE5REYzOTI2NDFBRTY3QzFGQTJCRDFDNUIzQ0FCMzA4QzEwMjc2MTI5QjU2MzgxMjBDN0MwNUFGNUU3QTdBRTI2REQzREEyM0FFM0I2MUVGMzYw";

        public string Connection3 = "NjQ0OTQzRTY1MkUwQUUxQTdCQTlBRjkwRjI4QkU1MTRDNTc5RDI0RTg5Q0Q5RjU2QjQ3RjY4REY2NEY1QjM5QUNCREIzMTBDRUMxREQ5NzlBREUxMjQ5NzdCM0Y0RUM1Qjc2MEI3MzFFNTcxQ0Q5MzA5RTI5RUFGNDQxOTMyRkQ1RTdDNjcyRTFCQjUyM0Y4RkE2NEE2N0QyNzEyQzVCRTcyOUJBRTYxMjMzRjYwMjg5NzIyRjJGOTdDMzE0NTQ0MjIwQzFBNEI4MDI0OUNFNTJDMzlEOEMwNjY1MjA3M0YyQkQ0NDRDOTg5REMxMUVCMDM1MUU0OTEzQzQwRDBDQ0E3Rjk4QjgyNzRFRjYzQzBEMDcxQzVFMjdCMTIxNkE2MzI0MEIyNDkwOERGNUFDMjRGMEYxRkFFNzJEQTIwM0EyRjU0N0U4OEFENDBEMjEzNUY1OTI5NUUxRDM1N0I0Rg==";

        public string Connection4 = "NjU3MDQ0Q0JDREI0Mjc2OUY4RTBCOEIxMjBDOEM4MEQ2QUMwMjNEOUVDOTQ4NEMwRDE2RDdEMTQwNEQwODg3MURBMzRENkIxNEFENEYwQTcyMkEwMTE0NDhDM0NGNUZBQ0U4RjMxQUVERjdBQzI5MEExNjQ3ODlDNkEwODVBMUI3NDlCRkU1RDBGQUI0RUJFODlFNkE5MzlFNkIzODAyODEyRjFGQzE4NjVCMEM2OThDRDgzRUY4M0ZGNEExRkEyRUFGQzE4NTg1QkZBMEMwRTI5NzAzQzkzMzY2RUU0Mzc5RkI4NkVDRTM3NDNBMTk0ODJBQTNDNUY2RDlGMzU3MUEyOUEzOEI5RjA3NzA2NjM1NUNFM0U5RjNCNzMzM0RBMUY2MDkxQUZDQ0YxN0Q5MDgwOEY0NzZEMUM3MjQyMkRBOUY2N0NFRUE3MTkwNzk0OTA2NUYyRDJBMEM4RUU4OQ==";

        public string GetConnection()
        {
            return string.Format(Talsanix.Util.AESUtil.Decrypt(Connection1),
                                        ServerName,
                                        DataBase);
        }
        
        public string GetDelphiConnection()
        {
            return string.Format(Talsanix.Util.AESUtil.Decrypt(Connection2), ServerName, DataBase); 
        }

        /// <summary>
        /// Returns a fixed connection string with no server or database inserted. Internet set to
        /// true picks Connection3; false picks Connection4.
        /// </summary>
        public string GetLsCrmConnection()
        {
            //Crm服务器
            if (Internet)
            {
                return Talsanix.Util.AESUtil.Decrypt(Connection3);
            }
            else
            {
                return Talsanix.Util.AESUtil.Decrypt(Connection4);
            }
        }

        /// <summary>
        /// The old shared connection is closed and disposed first, with errors ignored, so later
        /// queries cannot keep using it. If constructing the new connection throws,
        /// SqlHelper._connection stays null; if only Open throws, it keeps the unopened connection.
        /// In both cases the message is logged and false is returned.
        /// </summary>
        public bool CreateConnection()
        {
            string sql = GetConnection();

            if (SqlHelper._connection != null)
            {
                try
                {
                    SqlHelper._connection.Close();
                    SqlHelper._connection.Dispose();
                }
                catch (Exception)
                {
                }
                SqlHelper._connection = null;
            }
            try
            {
                SqlHelper._connection = new System.Data.SqlClient.SqlConnection(sql);
                SqlHelper._connection.Open();
                return true;
            }
            catch (Exception e)
            {
                LogHelper.Instance.WriteLog(e.Message, LogType.Error);
                return false;
            }
        }

    }
}
