/*
 * Data access for the main program and login: ledger and employee lists, password and machine
 * checks, user skin, MES workshop lists, permission-filtered menus, shortcuts, pending-notice
 * counts and resolving a configured host name. Login state is kept on the employee row in
 * LoginFlag and LoginMac. The current user's id for menu and shortcut queries comes from ERPInfo.
 * Most readers return SqlHelper tables directly, while the login and skin or password methods log
 * failures and return a fallback value.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using Talsanix.Core;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 主程序与登录：账套、员工、登录、MAC验证、子系统、菜单、快捷通道、消息数
    /// </summary>
    public static class MainImpl
    {
        #region 账套

        /// <summary>
        /// 账套列表(ShowName, IP, DBName)
        /// </summary>
        public static DataTable GetLedgerList()
        {
            return GetLedgerList(null);
        }

        /// <summary>
        /// 账套列表，where 为调用方拼好的条件(如 "where ShowName !='xx'")，原样执行
        /// </summary>
        public static DataTable GetLedgerList(string where)
        {
            try
            {
                // The where text goes between the table name and order by exactly as given, so
                // when not empty it must begin with where.
                return SqlHelper.ExecuteDataTable("select ShowName,IP,DBName from P_LedgerTab " + (where ?? "") + " order by id");
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "获取账套列表出错", LogType.Error);
                // The error is logged and rethrown, unlike the login methods, which return -1.
                throw;
            }
        }

        #endregion

        #region 员工

        /// <summary>
        /// Both sign=0 and UseFlag=1 must hold for an employee to be listed; the aliases rename the
        /// columns to UserId, UserCode and UserName.
        /// </summary>
        private const string EmployeeSql = "select EmployeeId UserId,LoginAccount UserCode,EmployeeName UserName from P_EmployeeTab WHERE sign=0 and UseFlag=1";

        /// <summary>
        /// 可登录的员工(UserId, UserCode, UserName)
        /// </summary>
        public static DataTable GetEmployeeList()
        {
            return SqlHelper.ExecuteDataTable(EmployeeSql);
        }

        /// <summary>
        /// 可登录的员工，cond 为调用方拼好的附加条件(null 时不加)
        /// </summary>
        public static DataTable GetEmployeeList(object cond)
        {
            string where = Convert.ToString(cond);
            // A blank or null cond returns the base list; otherwise the text is joined after " and
            // ".
            return SqlHelper.ExecuteDataTable(string.IsNullOrWhiteSpace(where) ? EmployeeSql : EmployeeSql + " and " + where);
        }

        #endregion

        #region 登录

        /// <summary>
        /// 登录：0 成功，1 用户名或密码错误，2 已在其他机器登录(forceLogin 时强制登录)，-1 出错
        /// </summary>
        public static int Login(string userId, string password, bool forceLogin)
        {
            try
            {
                int id;
                // A non-numeric user id is reported as a wrong name or password without querying
                // the database.
                if (!int.TryParse(userId, out id)) return 1;
                DataRow row = ImplHelper.Row("select EmployeeId,Password,LoginFlag,LoginMac from P_EmployeeTab where EmployeeId=@id and UseFlag=1",
                    ImplHelper.P("@id", id));
                return CheckLogin(row, password, forceLogin);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "用户登录出错", LogType.Error);
                return -1;
            }
        }

        /// <summary>
        /// MES 登录(按工号)：返回值同 Login
        /// </summary>
        public static int MesLogin(string userCode, string password, bool forceLogin)
        {
            try
            {
                // Matches LoginAccount instead of EmployeeId, and only active employees are found.
                DataRow row = ImplHelper.Row("select EmployeeId,Password,LoginFlag,LoginMac from P_EmployeeTab where LoginAccount=@code and UseFlag=1",
                    ImplHelper.P("@code", userCode ?? ""));
                return CheckLogin(row, password, forceLogin);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "MES登录出错", LogType.Error);
                return -1;
            }
        }

        /// <summary>
        /// 校验密码与登录状态，成功时记下本机登录
        /// </summary>
        private static int CheckLogin(DataRow row, string password, bool forceLogin)
        {
            // No active employee row counts as a wrong name or password.
            if (row == null) return 1;
            string stored = Convert.ToString(row["Password"]);
            // The input is hashed with SHAHelper only when it is not empty. The comparison with
            // the stored text ignores case.
            string input = string.IsNullOrEmpty(password) ? "" : Convert.ToString(SHAHelper.EncryptPassword(password));
            // 未设置密码的账号以空密码登录(由 ForceUpdatePassword 要求修改)
            if (!(string.IsNullOrEmpty(stored) ? string.IsNullOrEmpty(password) : string.Equals(stored, input, StringComparison.OrdinalIgnoreCase)))
                return 1;

            // This machine's MAC address, as held by ERPInfo.
            string mac = Convert.ToString(ERPInfo.Instance.MacAddress);
            // An online flag of 1 together with a different stored MAC blocks the login with 2
            // unless forceLogin is set. The same machine may log in again freely.
            bool online = ImplHelper.ToInt(row["LoginFlag"], 0) == 1;
            string loginMac = Convert.ToString(row["LoginMac"]);
            // 已在其他机器登录，且未勾选强制登录
            if (online && !string.Equals(loginMac, mac, StringComparison.OrdinalIgnoreCase) && !forceLogin)
                return 2;

            // On success the row is marked online with this machine's MAC and the time, so a
            // forced login takes the session over from the other machine.
            ImplHelper.Exec("update P_EmployeeTab set LoginFlag=1,LoginMac=@mac,LoginTime=getdate() where EmployeeId=@id",
                ImplHelper.P("@mac", mac), ImplHelper.P("@id", row["EmployeeId"]));
            return 0;
        }

        /// <summary>
        /// MAC地址验证：-1 没有MAC地址表，0 未登记的地址，其他为登记的记录数
        /// </summary>
        public static int CheckMacAddress(object macAddress)
        {
            // -1 tells the caller that the MAC address table does not exist.
            if (!BaseImpl.HasExistsTable("P_MacAddressTab"))
                return -1;
            string mac = Convert.ToString(macAddress);
            if (string.IsNullOrWhiteSpace(mac)) return 0;
            int count = 0;
            // 一台机器可能有多块网卡，逗号分隔，任一登记即可
            foreach (string item in ImplHelper.SplitKeys(mac))
            {
                // Counts are summed over all listed adapters. For example, "A,B" with only B
                // registered and active gives 1.
                count += ImplHelper.ScalarInt("select count(*) from P_MacAddressTab where MacAddress=@mac and UseFlag=1",
                    ImplHelper.P("@mac", item));
            }
            return count;
        }

        /// <summary>
        /// 用户皮肤
        /// </summary>
        public static string GetUserSkin(string userId)
        {
            try
            {
                // A non-numeric id becomes 0, matches no employee and gives an empty skin.
                return ImplHelper.ScalarString("select SkinName from P_EmployeeTab where EmployeeId=@id", ImplHelper.P("@id", ImplHelper.ToInt(userId, 0)));
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "获取用户皮肤出错", LogType.Error);
                return "";
            }
        }

        /// <summary>
        /// 保存用户皮肤
        /// </summary>
        public static bool UpdateUserSkin(string userId, string skinName)
        {
            try
            {
                // Returns true only when a row was updated, so an unknown id gives false.
                return ImplHelper.Exec("update P_EmployeeTab set SkinName=@skin where EmployeeId=@id",
                    ImplHelper.P("@skin", skinName ?? ""), ImplHelper.P("@id", ImplHelper.ToInt(userId, 0))) > 0;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "保存用户皮肤出错", LogType.Error);
                return false;
            }
        }

        #endregion

        #region 密码

        /// <summary>
        /// 校验用户密码(未设置密码的账号只认空密码)
        /// </summary>
        public static bool CheckPassword(string userId, string password)
        {
            // Unlike Login, this lookup does not require UseFlag=1.
            DataRow row = ImplHelper.Row("select Password from P_EmployeeTab where EmployeeId=@id", ImplHelper.P("@id", ImplHelper.ToInt(userId, 0)));
            if (row == null) return false;
            string stored = Convert.ToString(row["Password"]);
            // An account without a stored password accepts only an empty password. An account with
            // a stored password never accepts an empty one.
            if (string.IsNullOrEmpty(stored)) return string.IsNullOrEmpty(password);
            return !string.IsNullOrEmpty(password) && string.Equals(stored, Convert.ToString(SHAHelper.EncryptPassword(password)), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 修改密码(保存密码的 SHA 值)
        /// </summary>
        public static bool UpdatePassword(string userId, string password)
        {
            try
            {
                // An empty new password stores an empty string rather than a hash. CheckLogin and
                // CheckPassword then treat the account as having no password.
                string hash = string.IsNullOrEmpty(password) ? "" : Convert.ToString(SHAHelper.EncryptPassword(password));
                return ImplHelper.Exec("update P_EmployeeTab set Password=@pwd where EmployeeId=@id",
                    ImplHelper.P("@pwd", hash), ImplHelper.P("@id", ImplHelper.ToInt(userId, 0))) > 0;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "修改密码出错", LogType.Error);
                return false;
            }
        }

        #endregion

        #region MES 车间 机台 班次

        /// <summary>
        /// 车间(no, dm, mc, dllcoid)
        /// </summary>
        public static DataTable MesGetCJ()
        {
            return SqlHelper.ExecuteDataTable("select no,dm,mc,dllcoid from P_MesWorkshopTab order by no");
        }

        /// <summary>
        /// 车间下的机台(mc)
        /// </summary>
        public static DataTable MesGetJT(string workshopCode)
        {
            // A null workshop code matches only machines with an empty WorkshopDm.
            return ImplHelper.Table("select no,dm,mc from P_MesMachineTab where WorkshopDm=@dm order by no", ImplHelper.P("@dm", workshopCode ?? ""));
        }

        /// <summary>
        /// 班次(mc)
        /// </summary>
        public static DataTable MesGetBZ()
        {
            return SqlHelper.ExecuteDataTable("select no,mc from P_MesClassTab order by no");
        }

        #endregion

        #region 子系统与菜单

        /// <summary>
        /// 子系统(SubSysId, SubSysName, UseEd, SubSysTip)
        /// </summary>
        public static DataTable GetSubSystems()
        {
            return SqlHelper.ExecuteDataTable("select SubSysId,SubSysName,UseEd,SubSysTip from P_SubSystemTab order by OrderId,SubSysId");
        }

        private const string MenuColumns = "MenuId,SubSysId,MenuStruct,MenuCaption,DllFileName,PurviewId,UrlParams,MouseOutImg,MouseOverImg1,menuRow,MenuCaption SearchMenuCaption";

        /// <summary>
        /// 当前用户有权限的菜单：分组(MenuStruct 2位)全部，菜单项(4位)按用户权限；menuSql 返回菜单项的查询语句(快捷搜索用)
        /// </summary>
        public static DataTable GetMenusByMenuType(ref string menuSql)
        {
            // A non-numeric user id gives 0. Because userId is an int, it is formatted directly
            // into the permission test.
            int userId = ImplHelper.ToInt(ERPInfo.Instance.UserId, 0);
            string purview = string.Format("exists(select 1 from P_UserPurviewTab p where p.EmployeeId={0} and p.MenuId=m.MenuId)", userId);
            // menuSql is set before either branch, so the caller always receives the
            // four-character item query. LIKE '____' matches exactly four characters and '__'
            // exactly two.
            menuSql = "select " + MenuColumns + " from P_FormMenuConfigTab m where m.MenuStruct like '____' and " + purview + " order by m.SubSysId,m.MenuStruct";
            // 左侧树模式(DefaultMainTag=2)：顶部菜单为有可用菜单项的分组，菜单项由 GetChildsMenu 取
            if (SystemInfo.Instance.DefaultMainTag == 2)
                return SqlHelper.ExecuteDataTable("select " + MenuColumns + " from P_FormMenuConfigTab m where m.MenuStruct like '__' and exists(select 1 from P_FormMenuConfigTab c"
                    + string.Format(" where c.SubSysId=m.SubSysId and c.MenuStruct like m.MenuStruct+'__' and exists(select 1 from P_UserPurviewTab p where p.EmployeeId={0} and p.MenuId=c.MenuId))", userId)
                    + " order by m.SubSysId,m.MenuStruct");
            // In the default mode every two-character group is returned, even one without
            // permitted items, along with the items the user may open. In tree mode a group such
            // as 01 appears only when one of its children, such as 0101, is permitted.
            return SqlHelper.ExecuteDataTable("select " + MenuColumns + " from P_FormMenuConfigTab m where m.MenuStruct like '__' or (m.MenuStruct like '____' and " + purview + ") order by m.SubSysId,m.MenuStruct");
        }

        /// <summary>
        /// 分组下当前用户有权限的菜单项；purviewCond 为调用方拼好的附加条件
        /// </summary>
        public static DataTable GetChildsMenu(string subSysId, string menuStruct, string purviewCond)
        {
            // purviewCond is appended as raw text after the permission test, so when used it must
            // start with and.
            string sql = "select " + MenuColumns + " from P_FormMenuConfigTab m where m.SubSysId=@sub and m.MenuStruct like '____' and m.MenuStruct like @struct"
                + " and exists(select 1 from P_UserPurviewTab p where p.EmployeeId=@user and p.MenuId=m.MenuId) " + (purviewCond ?? "") + " order by m.MenuStruct";
            // The pattern is menuStruct followed by %. For example, 01 gives 01%, which together
            // with the four-character test selects 0101, 0102 and so on. A null menuStruct gives
            // %, which matches every item of the subsystem.
            return ImplHelper.Table(sql, ImplHelper.P("@sub", ImplHelper.ToInt(subSysId, 0)), ImplHelper.P("@struct", (menuStruct ?? "") + "%"),
                ImplHelper.P("@user", ImplHelper.ToInt(ERPInfo.Instance.UserId, 0)));
        }

        /// <summary>
        /// 左侧菜单分类树(speciesno, speciesname, smid)
        /// </summary>
        public static DataTable GetLeftTreeView()
        {
            return SqlHelper.ExecuteDataTable("select speciesno,speciesname,smid from P_MenuSpeciesTab order by speciesno");
        }

        /// <summary>
        /// 当前用户的快捷通道(grouptagid 1:操作 2:报表)
        /// </summary>
        public static DataTable GetGallerysByUserId()
        {
            // Rows are ordered by group, then OrderId, then id.
            return ImplHelper.Table("select id,grouptagid,DllShowCaption,LMenuId,ObjDll,LinkModeTag,PurviewId from P_GalleryTab where EmployeeId=@user order by grouptagid,OrderId,id",
                ImplHelper.P("@user", ImplHelper.ToInt(ERPInfo.Instance.UserId, 0)));
        }

        /// <summary>
        /// 菜单上的待办数(menuid, moduleid, num)：当前用户未处理的消息按模块汇总
        /// </summary>
        public static DataTable GetNotifys(string subSysId, string userId)
        {
            // Counts unhandled notices (flag 0) per module, such as the remind notices that
            // FlowEngine writes. Only modules whose PurviewId appears on a menu of the subsystem
            // are kept, and menuid is returned empty.
            string sql = "select '' menuid,n.moduleid,count(*) num from p_systemNoticeSheet n"
                + " where n.userid=@user and n.flag=0 and exists(select 1 from P_FormMenuConfigTab m where m.PurviewId=n.moduleid and m.SubSysId=@sub)"
                + " group by n.moduleid";
            return ImplHelper.Table(sql, ImplHelper.P("@user", userId ?? ""), ImplHelper.P("@sub", ImplHelper.ToInt(subSysId, 0)));
        }

        /// <summary>
        /// 取模块配置(按模块代码)
        /// </summary>
        public static DataRow GetSystemdllTab(string moduleCode)
        {
            // A null module code looks up an empty code, and the result is null when the module is
            // not configured.
            return ImplHelper.Row("select * from P_SystemDllTab where MenuCode=@code", ImplHelper.P("@code", moduleCode ?? ""));
        }

        #endregion

        #region 域名

        /// <summary>
        /// 后台线程：把系统表的域名(DnsHostEntry)解析为IP写入 InternetIP，出错忽略
        /// </summary>
        public static void DnsHostEntry()
        {
            try
            {
                // Only the first row's DnsHostEntry is read.
                string host = Convert.ToString(ImplHelper.Scalar("select DnsHostEntry from P_SystemTab"));
                IPAddress ip;
                // A blank value, or one that is already an IP address, leaves InternetIP
                // unchanged.
                if (string.IsNullOrWhiteSpace(host) || IPAddress.TryParse(host, out ip)) return;
                IPAddress[] addresses = Dns.GetHostEntry(host).AddressList;
                if (addresses.Length == 0) return;
                // The first resolved address is written to every row of P_SystemTab.
                ImplHelper.Exec("update P_SystemTab set InternetIP=@ip", ImplHelper.P("@ip", addresses[0].ToString()));
            }
            catch (Exception ex)
            {
                // Errors, failed resolution included, are logged and not rethrown, so the calling
                // thread keeps running.
                LogHelper.Instance.WriteError(ex, "域名解析出错", LogType.Error);
            }
        }

        #endregion
    }
}
