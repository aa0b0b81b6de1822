/*
 * Turns an operator text of names, login accounts and {&role&} tokens into distinct active
 * employees, as id and name pairs. FlowEngine uses it both to check approvers and to pick confirm
 * and remind recipients.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Talsanix.Core;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 审批人解析：步骤的操作人串为 "姓名," 或 "{&amp;角色名&amp;}," 的逗号串
    /// </summary>
    internal static class FlowOperHelper
    {
        #region 解析

        /// <summary>
        /// 解析为员工 id→姓名(去重，保持顺序)
        /// </summary>
        public static List<KeyValuePair<string, string>> Resolve(string operators)
        {
            List<KeyValuePair<string, string>> result = new List<KeyValuePair<string, string>>();
            HashSet<string> seen = new HashSet<string>();
            // Items come from SplitKeys, so blank entries are dropped and each item is trimmed.
            foreach (string item in ImplHelper.SplitKeys(operators))
            {
                DataTable dt;
                if (item.StartsWith("{&") && item.EndsWith("&}"))
                {
                    // Strips the two-character markers at each end, so {&X&} gives role X.
                    string role = item.Substring(2, item.Length - 4);
                    dt = ImplHelper.Table("select e.EmployeeId,e.EmployeeName from P_EmployeeTab e where e.EmployeeId in"
                        + " (select o.EmployeeId from P_RoleOperTab o where o.RoleId in (select r.id from P_RoleTab r where r.roleName=@role)) order by e.EmployeeId",
                        ImplHelper.P("@role", role));
                }
                else
                {
                    // A plain item may match by name or by login account, and it may return
                    // several active employees.
                    dt = ImplHelper.Table("select EmployeeId,EmployeeName from P_EmployeeTab where (EmployeeName=@name or LoginAccount=@name) and UseFlag=1",
                        ImplHelper.P("@name", item));
                }
                foreach (DataRow row in dt.Rows)
                {
                    string id = Convert.ToString(row["EmployeeId"]);
                    // HashSet.Add returns false for an id already taken, so the first occurrence
                    // keeps its place and its name.
                    if (seen.Add(id)) result.Add(new KeyValuePair<string, string>(id, Convert.ToString(row["EmployeeName"])));
                }
            }
            return result;
        }

        /// <summary>
        /// 当前用户是否在操作人串中
        /// </summary>
        public static bool Contains(string operators, string userId)
        {
            // Each call runs the full resolve, with one query per item. Ids are compared as exact
            // strings.
            foreach (KeyValuePair<string, string> item in Resolve(operators))
            {
                if (item.Key == userId) return true;
            }
            return false;
        }

        #endregion
    }
}
