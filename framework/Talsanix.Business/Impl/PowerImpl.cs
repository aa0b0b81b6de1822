/*
 * Maintains roles, role members and per-employee permissions, each stored as two comma-separated
 * menu id strings (read and edit). Every save writes the strings and then rebuilds the detail
 * tables (P_RoleMenuPurviewTab, P_OperMenuPurviewTab) from them through ExpandPurview, which gives
 * edit rights priority over read rights. Deleting a role also runs the p_SystemSetUserPurview
 * procedure for each former member. GetMenuTreeViewData builds the menu tree that the permission
 * strings refer to.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Talsanix.Core;
using Talsanix.Util;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 权限设置：角色(P_RoleTab)、角色成员(P_RoleOperTab)、人员权限(P_OperPurviewTab)
    /// 权限串为逗号分隔的菜单id，保存时同时展开成明细行，供同步存储过程计算用户权限
    /// </summary>
    public static class PowerImpl
    {
        #region 角色

        /// <summary>
        /// 角色(id, roleName, ReadPurview, EditPurview)；名称与id为空时不过滤
        /// </summary>
        public static DataTable GetWorkRole(string roleName, string roleId)
        {
            // An empty name turns off the name filter and an id of 0 turns off the id filter, so
            // GetWorkRole("", "0") returns every role.
            return ImplHelper.Table("select id,roleName,ReadPurview,EditPurview from P_RoleTab where (@name='' or roleName like @like) and (@id=0 or id=@id) order by id",
                ImplHelper.P("@name", roleName ?? ""), ImplHelper.P("@like", "%" + (roleName ?? "") + "%"), ImplHelper.P("@id", ImplHelper.ToInt(roleId, 0)));
        }

        /// <summary>
        /// Returns the same four columns as GetWorkRole, for a single id.
        /// </summary>
        public static DataRow GetRoleRow(string roleId)
        {
            return ImplHelper.Row("select id,roleName,ReadPurview,EditPurview from P_RoleTab where id=@id", ImplHelper.P("@id", ImplHelper.ToInt(roleId, 0)));
        }

        /// <summary>
        /// 新增角色
        /// </summary>
        public static bool intnewOper(object roleName)
        {
            // Convert.ToString gives an empty string for null, so a null or blank name fails the
            // check below and returns false before any SQL runs.
            string name = Convert.ToString(roleName).Trim();
            if (name.Length == 0) return false;
            // A new role starts with empty read and edit strings.
            return ImplHelper.Exec("insert into P_RoleTab(roleName,ReadPurview,EditPurview) values(@name,'','')", ImplHelper.P("@name", name)) > 0;
        }

        /// <summary>
        /// 修改角色名称
        /// </summary>
        public static bool UpdOper(object roleName, string roleId)
        {
            string name = Convert.ToString(roleName).Trim();
            if (name.Length == 0) return false;
            // Returns true only when a role with that id exists and was updated.
            return ImplHelper.Exec("update P_RoleTab set roleName=@name where id=@id",
                ImplHelper.P("@name", name), ImplHelper.P("@id", ImplHelper.ToInt(roleId, 0))) > 0;
        }

        /// <summary>
        /// 删除角色及其成员，并重算原成员的用户权限
        /// </summary>
        public static void deletRoleoperDate(string roleId)
        {
            int id = ImplHelper.ToInt(roleId, 0);
            // Members are read before the deletes, because once P_RoleOperTab rows are gone there
            // is no record of whose permissions must be recomputed.
            DataTable members = ImplHelper.Table("select EmployeeId from P_RoleOperTab where RoleId=@id", ImplHelper.P("@id", id));
            // Detail rows, then membership, then the role itself are removed.
            ImplHelper.Exec("delete from P_RoleMenuPurviewTab where RoleId=@id", ImplHelper.P("@id", id));
            ImplHelper.Exec("delete from P_RoleOperTab where RoleId=@id", ImplHelper.P("@id", id));
            ImplHelper.Exec("delete from P_RoleTab where id=@id", ImplHelper.P("@id", id));
            foreach (DataRow row in members.Rows)
            {
                // Recomputes each former member's permissions now that this role no longer
                // contributes to them.
                SyncUserPurview(Convert.ToString(row["EmployeeId"]));
            }
        }

        /// <summary>
        /// 保存角色权限(只读、操作菜单串)
        /// </summary>
        public static bool SaveRoleDate(string roleId, string readPurview, string editPurview)
        {
            try
            {
                int id = ImplHelper.ToInt(roleId, 0);
                // A missing role returns false here, before any detail rows are deleted.
                if (ImplHelper.Exec("update P_RoleTab set ReadPurview=@read,EditPurview=@edit where id=@id",
                    ImplHelper.P("@read", readPurview ?? ""), ImplHelper.P("@edit", editPurview ?? ""), ImplHelper.P("@id", id)) <= 0)
                    return false;
                // The detail rows are rebuilt from scratch, so menus removed from the strings also
                // lose their rows.
                ImplHelper.Exec("delete from P_RoleMenuPurviewTab where RoleId=@id", ImplHelper.P("@id", id));
                foreach (KeyValuePair<int, string> item in ExpandPurview(readPurview, editPurview))
                {
                    ImplHelper.Exec("insert into P_RoleMenuPurviewTab(RoleId,MenuId,Purview) values(@id,@menu,@purview)",
                        ImplHelper.P("@id", id), ImplHelper.P("@menu", item.Key), ImplHelper.P("@purview", item.Value));
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "保存角色权限出错", LogType.Error);
                // Any failure is logged and reported only as false; by then some detail rows may
                // already have been deleted or inserted.
                return false;
            }
        }

        #endregion

        #region 角色成员

        /// <summary>
        /// 角色成员(员工ID, 员工工号, 员工姓名, 所属部门)
        /// </summary>
        public static DataTable GetWorkUsers(string roleId)
        {
            // The Chinese aliases are the column names callers read from the result.
            return ImplHelper.Table("select id,EmployeeId 员工ID,EmployeeCode 员工工号,EmployeeName 员工姓名,DeptName 所属部门 from P_RoleOperTab where RoleId=@id order by id",
                ImplHelper.P("@id", ImplHelper.ToInt(roleId, 0)));
        }

        /// <summary>
        /// 把员工加入角色(已在角色中时不重复加入)
        /// </summary>
        public static void DropDate(int employeeId, string employeeCode, string employeeName, string deptName, string roleId)
        {
            int id = ImplHelper.ToInt(roleId, 0);
            // An existing row for the same role and employee makes this call return without doing
            // anything, so repeated drops never duplicate a member.
            if (ImplHelper.ScalarInt("select count(*) from P_RoleOperTab where RoleId=@role and EmployeeId=@emp", ImplHelper.P("@role", id), ImplHelper.P("@emp", employeeId)) > 0)
                return;
            ImplHelper.Exec("insert into P_RoleOperTab(RoleId,EmployeeId,EmployeeCode,EmployeeName,DeptName) values(@role,@emp,@code,@name,@dept)",
                ImplHelper.P("@role", id), ImplHelper.P("@emp", employeeId), ImplHelper.P("@code", employeeCode ?? ""),
                ImplHelper.P("@name", employeeName ?? ""), ImplHelper.P("@dept", deptName ?? ""));
        }

        /// <summary>
        /// 把员工移出角色
        /// </summary>
        public static void deletRoleDate(string employeeId, string roleId)
        {
            // Non-numeric ids are converted with a fallback of 0, and if no row matches, the
            // delete does nothing.
            ImplHelper.Exec("delete from P_RoleOperTab where RoleId=@role and EmployeeId=@emp",
                ImplHelper.P("@role", ImplHelper.ToInt(roleId, 0)), ImplHelper.P("@emp", ImplHelper.ToInt(employeeId, 0)));
        }

        #endregion

        #region 人员

        /// <summary>
        /// 全部员工(员工ID, 员工工号, 员工姓名, 所属部门)
        /// </summary>
        public static DataTable GetWorkEmployee()
        {
            return SqlHelper.ExecuteDataTable("select * from P_employeeBaseView order by 员工ID");
        }

        /// <summary>
        /// 按姓名、工号过滤员工(空值不过滤)
        /// </summary>
        public static DataTable GetWorkFlowUsers(string employeeName, string employeeCode)
        {
            // Null or blank filters become '%%', which matches every value that is not NULL; rows
            // whose name or code is NULL never match, even with empty filters.
            return ImplHelper.Table("select * from P_employeeBaseView where 员工姓名 like @name and 员工工号 like @code order by 员工ID",
                ImplHelper.P("@name", "%" + (employeeName ?? "").Trim() + "%"), ImplHelper.P("@code", "%" + (employeeCode ?? "").Trim() + "%"));
        }

        /// <summary>
        /// 员工行(员工姓名, 所属部门)
        /// </summary>
        public static DataRow GeRoleOperRow(string employeeId)
        {
            return ImplHelper.Row("select * from P_employeeBaseView where 员工ID=@id", ImplHelper.P("@id", ImplHelper.ToInt(employeeId, 0)));
        }

        /// <summary>
        /// 保存人员权限(只读、操作菜单串)
        /// </summary>
        public static bool SaveRoleOperDate(string employeeId, string employeeName, string deptName, string readPurview, string editPurview)
        {
            try
            {
                int id = ImplHelper.ToInt(employeeId, 0);
                // Rejects an id of 0 or below, which includes an id that could not be parsed, so
                // no stray rows are written.
                if (id <= 0) return false;
                // The count decides between update and insert, so there is at most one
                // P_OperPurviewTab row per employee.
                if (ImplHelper.ScalarInt("select count(*) from P_OperPurviewTab where EmployeeId=@id", ImplHelper.P("@id", id)) > 0)
                    ImplHelper.Exec("update P_OperPurviewTab set EmployeeName=@name,DeptName=@dept,ReadPurview=@read,EditPurview=@edit where EmployeeId=@id",
                        ImplHelper.P("@name", employeeName ?? ""), ImplHelper.P("@dept", deptName ?? ""), ImplHelper.P("@read", readPurview ?? ""),
                        ImplHelper.P("@edit", editPurview ?? ""), ImplHelper.P("@id", id));
                else
                    ImplHelper.Exec("insert into P_OperPurviewTab(EmployeeId,EmployeeName,DeptName,ReadPurview,EditPurview) values(@id,@name,@dept,@read,@edit)",
                        ImplHelper.P("@id", id), ImplHelper.P("@name", employeeName ?? ""), ImplHelper.P("@dept", deptName ?? ""),
                        ImplHelper.P("@read", readPurview ?? ""), ImplHelper.P("@edit", editPurview ?? ""));
                // As for roles, the per-menu detail rows are cleared and rebuilt from the new
                // strings.
                ImplHelper.Exec("delete from P_OperMenuPurviewTab where EmployeeId=@id", ImplHelper.P("@id", id));
                foreach (KeyValuePair<int, string> item in ExpandPurview(readPurview, editPurview))
                {
                    ImplHelper.Exec("insert into P_OperMenuPurviewTab(EmployeeId,MenuId,Purview) values(@id,@menu,@purview)",
                        ImplHelper.P("@id", id), ImplHelper.P("@menu", item.Key), ImplHelper.P("@purview", item.Value));
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "保存人员权限出错", LogType.Error);
                return false;
            }
        }

        #endregion

        #region 菜单树

        /// <summary>
        /// 权限菜单树(id, parentId, MenuCaption, MenuId)：子系统 id 为两位子系统号，分组再加两位，菜单项再加两位(长度大于4的为菜单项)；子系统节点的 MenuId 为其 id，不与权限串中的菜单号相同
        /// </summary>
        public static DataTable GetMenuTreeViewData()
        {
            // Tree ids are built by joining strings: SubSysId 3 becomes "03", MenuStruct "01"
            // gives id "0301" with parent "03", and MenuStruct "0102" gives "030102" with parent
            // "0301".
            DataTable result = new DataTable();
            result.Columns.Add("id", typeof(string));
            result.Columns.Add("parentId", typeof(string));
            result.Columns.Add("MenuCaption", typeof(string));
            result.Columns.Add("MenuId", typeof(string));

            DataTable systems = SqlHelper.ExecuteDataTable("select SubSysId,SubSysName from P_SubSystemTab order by OrderId,SubSysId");
            // LIKE '__' and '____' keep only MenuStruct values of exactly two or four characters,
            // so only groups and their direct items are loaded.
            DataTable menus = SqlHelper.ExecuteDataTable("select MenuId,SubSysId,MenuStruct,MenuCaption from P_FormMenuConfigTab where MenuStruct like '__' or MenuStruct like '____' order by SubSysId,MenuStruct");
            foreach (DataRow system in systems.Rows)
            {
                // Two-digit padding keeps subsystem keys the same length, so the prefix arithmetic
                // in the ids stays consistent.
                string sysKey = Convert.ToInt32(system["SubSysId"]).ToString("00");
                result.Rows.Add(sysKey, "0", Convert.ToString(system["SubSysName"]), sysKey);
                // Filters the preloaded menu table in memory for each subsystem, so only two
                // queries run however many subsystems there are.
                foreach (DataRow menu in menus.Select("SubSysId=" + Convert.ToInt32(system["SubSysId"])))
                {
                    string menuStruct = Convert.ToString(menu["MenuStruct"]);
                    // A two-character struct is a group hanging under the subsystem; a
                    // four-character struct hangs under the group given by its first two
                    // characters.
                    string parent = menuStruct.Length == 2 ? sysKey : sysKey + menuStruct.Substring(0, 2);
                    result.Rows.Add(sysKey + menuStruct, parent, Convert.ToString(menu["MenuCaption"]), Convert.ToString(menu["MenuId"]));
                }
            }
            return result;
        }

        #endregion

        #region 内部

        /// <summary>
        /// 展开权限串：操作权限优先("1")，其余只读("2")
        /// </summary>
        private static Dictionary<int, string> ExpandPurview(string readPurview, string editPurview)
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            foreach (string key in ImplHelper.SplitKeys(editPurview))
            {
                int menuId;
                // Edit keys are written first and marked "1"; keys that are not integers are
                // skipped.
                if (int.TryParse(key, out menuId)) result[menuId] = "1";
            }
            foreach (string key in ImplHelper.SplitKeys(readPurview))
            {
                int menuId;
                // A read key already present as an edit key is not overwritten, so read "5,7" with
                // edit "3,5" gives {3:"1", 5:"1", 7:"2"}.
                if (int.TryParse(key, out menuId) && !result.ContainsKey(menuId)) result[menuId] = "2";
            }
            return result;
        }

        /// <summary>
        /// 调用人员权限同步过程
        /// </summary>
        private static void SyncUserPurview(string employeeId)
        {
            // The output @msg and the return value must be declared for the procedure call, but
            // their values are not read here.
            SqlParameter msg = new SqlParameter("@msg", SqlDbType.VarChar, 2000);
            msg.Direction = ParameterDirection.Output;
            SqlParameter ret = new SqlParameter("@return", SqlDbType.Int, 4);
            ret.Direction = ParameterDirection.ReturnValue;
            SqlParameter id = new SqlParameter("@operatorid", SqlDbType.VarChar, 20);
            id.Value = employeeId;
            // employeeId is sent as varchar(20) in @operatorid.
            BaseImpl.ExecProcedure("p_SystemSetUserPurview", new[] { id, msg, ret });
        }

        #endregion
    }
}
