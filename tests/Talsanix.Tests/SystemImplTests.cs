/*
 * Exercises the system services behind login and rights. These are MainImpl.Login and
 * CheckMacAddress, the cached parameters of SystemInfo, and the rights lookups and schema helpers
 * of BaseImpl. They also include role editing through PowerImpl with the rights procedures. Most
 * tests create their own employee through NewEmployee, so seeded users stay untouched. Tests that
 * change shared state restore it in finally blocks: P_SystemTab, ERPInfo.Instance.UserId and the
 * MAC table. Those that touch P_SystemTab call RefreshSystemParam again, so later tests see the
 * restored values.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Core;
using Talsanix.Model;
using Talsanix.Util;
using Xunit;

namespace Talsanix.Tests
{
    /// <summary>
    /// Framework layer 3, system part: login, MAC check, system parameters, user rights and the rights procedures,
    /// against the SQL Server stand-in.
    /// </summary>
    [Collection("Database")]
    public class SystemImplTests
    {
        /// <summary>A new employee of this test's own, with a password, logged out.</summary>
        private static string NewEmployee(string password)
        {
            // 't' plus eight hex digits of a new Guid keeps each account distinct.
            string account = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);
            // The password is stored as SHAHelper.EncryptPassword's result, which Login must
            // match; @a fills both account and name.
            SqlHelper.ExecuteNonQuery(CommandType.Text, "insert into P_EmployeeTab (LoginAccount, EmployeeName, Password, sign, UseFlag, DeptId) values (@a, @a, @p, 0, 1, 2)",
                new SqlParameter("@a", account), new SqlParameter("@p", Convert.ToString(SHAHelper.EncryptPassword(password))));
            // EmployeeId is generated by the database, so it is read back by account; it is
            // returned as a string because the tests splice it into SQL text.
            return Convert.ToString(SqlHelper.ExecuteScalar(CommandType.Text, "select EmployeeId from P_EmployeeTab where LoginAccount=@a", new SqlParameter("@a", account)));
        }

        [Fact]
        public void Login_RightPassword_ReturnsZeroAndMarksTheUserOnline()
        {
            string id = NewEmployee("Abc#1234");

            // Login takes the employee id, not the account; 0 is success.
            Assert.Equal(0, MainImpl.Login(id, "Abc#1234", false));
            // After a successful login LoginFlag is 1.
            Assert.Equal(1, SqlHelper.ExecuteScalar("select LoginFlag from P_EmployeeTab where EmployeeId=" + id));
        }

        [Fact]
        public void Login_WrongPassword_ReturnsOne()
        {
            string id = NewEmployee("Abc#1234");

            // Only the case of the first letter differs, so a 1 here shows the comparison is
            // case-sensitive.
            Assert.Equal(1, MainImpl.Login(id, "abc#1234", false));
        }

        [Fact]
        public void Login_UserOnlineOnAnotherMachine_ReturnsTwoUnlessForced()
        {
            string id = NewEmployee("Abc#1234");
            // Marks the user as online with a MAC that the test expects not to be this machine's.
            SqlHelper.ExecuteNonQuery("update P_EmployeeTab set LoginFlag=1, LoginMac='AA-BB-CC-DD-EE-FF' where EmployeeId=" + id);

            Assert.Equal(2, MainImpl.Login(id, "Abc#1234", false));
            // With force set, the same login succeeds with 0.
            Assert.Equal(0, MainImpl.Login(id, "Abc#1234", true));
        }

        [Fact]
        public void CheckMacAddress_KnownUnknownAndNoTable()
        {
            // SystemInfo caches MacEnabled, so it is refreshed before the check can see the
            // change.
            SqlHelper.ExecuteNonQuery("update P_SystemTab set MacEnabled=1");
            SystemInfo.RefreshSystemParam();
            Assert.True(SystemInfo.Instance.MacEnabled);
            try
            {
                // A listed MAC gives a positive value, an unlisted one 0, and a missing table -1.
                Assert.True(MainImpl.CheckMacAddress("00-11-22-33-44-55") > 0);
                Assert.Equal(0, MainImpl.CheckMacAddress("66-77-88-99-AA-BB"));

                SqlHelper.ExecuteNonQuery("drop table P_MacAddressTab");
                Assert.Equal(-1, MainImpl.CheckMacAddress("00-11-22-33-44-55"));
            }
            finally
            {
                // The table and its one seeded row are rebuilt only if this test dropped them; MAC
                // checking is then switched back off.
                if (!BaseImpl.HasExistsTable("P_MacAddressTab"))
                {
                    SqlHelper.ExecuteNonQuery("create table P_MacAddressTab (id int identity(1,1) primary key, MacAddress varchar(50) not null, MachineName nvarchar(50) null, UseFlag int not null default 1)");
                    SqlHelper.ExecuteNonQuery("insert into P_MacAddressTab (MacAddress, MachineName, UseFlag) values ('00-11-22-33-44-55', N'演示机器', 1)");
                }
                SqlHelper.ExecuteNonQuery("update P_SystemTab set MacEnabled=0");
                SystemInfo.RefreshSystemParam();
            }
        }

        [Fact]
        public void RefreshSystemParam_ReadsAChangedParameter()
        {
            string old = SystemInfo.Instance.ClientName;
            try
            {
                SqlHelper.ExecuteNonQuery("update P_SystemTab set ClientName=N'新客户'");
                // The update alone doesn't change the cached value; only RefreshSystemParam reads
                // it again.
                Assert.Equal(old, SystemInfo.Instance.ClientName);

                SystemInfo.RefreshSystemParam();
                Assert.Equal("新客户", SystemInfo.Instance.ClientName);
            }
            finally
            {
                // The old name goes back as a parameter rather than spliced into the SQL.
                SqlHelper.ExecuteNonQuery(CommandType.Text, "update P_SystemTab set ClientName=@n", new SqlParameter("@n", old));
                SystemInfo.RefreshSystemParam();
            }
        }

        [Fact]
        public void GetUserPurviews_GiveTheUsersRightOnTheMenu()
        {
            string emp = NewEmployee("x");
            SqlHelper.ExecuteNonQuery("insert into P_UserPurviewTab (EmployeeId, MenuId, Purview) values (" + emp + ", 7, '2')");
            SqlHelper.ExecuteNonQuery("insert into P_UserPurviewTab (EmployeeId, MenuId, Purview) values (" + emp + ", 8, '1')");
            string old = ERPInfo.Instance.UserId;
            // The rights lookups use ERPInfo.Instance.UserId as the current user, so it is swapped
            // here and restored in finally.
            ERPInfo.Instance.UserId = emp;
            try
            {
                // 生产排程 (menu 7) read only, 开工 (menu 8, module MESCS01_1) operate, 权限设置 (menu 2) none.
                Assert.Equal("2", BaseImpl.GetUserPurviewsByMenuId("7"));
                Assert.Equal("1", BaseImpl.GetUserPurviewsByMenuCode("MESCS01_1"));
                // A menu with no rights row gives an empty string, not null.
                Assert.Equal("", BaseImpl.GetUserPurviewsByMenuId("2"));
            }
            finally
            {
                ERPInfo.Instance.UserId = old;
            }
        }

        [Fact]
        public void HasExistsColumn_AddsAMissingColumnOnce()
        {
            string table = "T_Col" + Guid.NewGuid().ToString("N").Substring(0, 8);
            SqlHelper.ExecuteNonQuery("create table " + table + " (id int identity(1,1) primary key)");

            // The second call finds the column and adds nothing, so no duplicate-column error is
            // raised.
            BaseImpl.HasExistsColumn(table, "PPTitle", "VARCHAR(100)");
            BaseImpl.HasExistsColumn(table, "PPTitle", "VARCHAR(100)");

            DataTable columns = BaseImpl.GetTableColumns(table);
            // The returned table's columns mirror the table's own: id plus the one added column.
            Assert.Equal(2, columns.Columns.Count);
            Assert.True(columns.Columns.Contains("PPTitle"));
        }

        [Fact]
        public void RoleRightsProcedure_SetsTheRolesRightsOnItsUsers()
        {
            string emp = NewEmployee("x");
            string roleName = "角色" + emp;
            // The role is created by name, and its id is read back through GetWorkRole.
            Assert.True(PowerImpl.intnewOper(roleName));
            string roleId = Convert.ToString(PowerImpl.GetWorkRole(roleName, "").Rows[0]["id"]);
            // DropDate links the new employee to the role before the role's rights are saved.
            PowerImpl.DropDate(int.Parse(emp), emp, emp, "生产部", roleId);
            // The two comma-ended menu lists become different rights: the assertions below show
            // menu 7 as read only ('2') and menu 8 as operate ('1').
            Assert.True(PowerImpl.SaveRoleDate(roleId, "2,7,", "8,"));

            // The role procedure spreads the role's rights onto its members and returns 0.
            Assert.Equal(0, RunRightsProcedure("p_SystemSetRoleUserPurview", "@roleid ", roleId));

            string old = ERPInfo.Instance.UserId;
            ERPInfo.Instance.UserId = emp;
            try
            {
                Assert.Equal("2", BaseImpl.GetUserPurviewsByMenuId("7"));
                Assert.Equal("1", BaseImpl.GetUserPurviewsByMenuId("8"));

                // The person's own edit right joins the role's read right; edit wins.
                Assert.True(PowerImpl.SaveRoleOperDate(emp, emp, "生产部", "", "7,"));
                // The procedure name may be bracketed; this one rebuilds the user's rights from
                // their own rights and the role's, and returns 1.
                Assert.Equal(1, RunRightsProcedure("[p_SystemSetUserPurview]", "@operatorid", emp));
                Assert.Equal("1", BaseImpl.GetUserPurviewsByMenuId("7"));

                // Deleting the role takes its rights from its former members.
                PowerImpl.deletRoleoperDate(roleId);
                Assert.Equal("", BaseImpl.GetUserPurviewsByMenuId("8"));
            }
            finally
            {
                ERPInfo.Instance.UserId = old;
            }
        }

        /// <summary>Calls a rights procedure as 006 does, and gives its return value.</summary>
        private static int RunRightsProcedure(string name, string parameterName, string value)
        {
            // An output message of up to 2000 characters and a return value, with the id passed as
            // varchar(20).
            SqlParameter msg = new SqlParameter("@msg", SqlDbType.VarChar, 2000) { Direction = ParameterDirection.Output };
            SqlParameter ret = new SqlParameter("@return", SqlDbType.Int, 4) { Direction = ParameterDirection.ReturnValue };
            SqlParameter id = new SqlParameter(parameterName, SqlDbType.VarChar, 20) { Value = value };
            BaseImpl.ExecProcedure(name, new[] { id, msg, ret });
            // ExecProcedure fills ret in place, so the return code is read from it after the call.
            return Convert.ToInt32(ret.Value);
        }
    }
}
