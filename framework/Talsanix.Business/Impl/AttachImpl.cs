/*
 * Data access for attachments. It finds the module row, finds or creates the attachment directory
 * of a record, counts files and lists categories. It also checks whether an open, delete, lock or
 * unlock is allowed, sets lock flags, and writes an attachment value into a record column. Id
 * lists arrive as comma-separated text and pass through ImplHelper.SplitKeys and then BuildInList,
 * which turns them into numbered parameters so each id in an IN clause is bound. SetLockFlag is
 * the only writer of LockFlag for every lock path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Talsanix.Core;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 附件：目录(P_AttachDirectoryTab)、分类(P_AttachSpeciesTab)、文件(P_AttachFileTab)、锁定、关联到记录
    /// </summary>
    public static class AttachImpl
    {
        #region 模块与目录

        /// <summary>
        /// 模块信息(MenuCode, FormKey, TableName, modType, IsReport, MenuBmpSpec, ParmaryKey)
        /// </summary>
        public static DataRow GetSystemModule(string moduleCode)
        {
            return ImplHelper.Row("select MenuCode,FormKey,MenuTable TableName,modType,IsReport,MenuBmpSpec,ParmaryKey from P_SystemDllTab where MenuCode=@code",
                ImplHelper.P("@code", moduleCode ?? ""));
        }

        /// <summary>
        /// 记录的附件目录id(没有时新建)
        /// </summary>
        public static int GetAttachDirectoryId(object dirId, object keyValue)
        {
            // A directory is identified by the pair DirId and KeyValue, both compared as text. The
            // first call for a record inserts the row and returns the id from ImplHelper.Insert;
            // later calls find the row with the select.
            string dir = Convert.ToString(dirId);
            string key = Convert.ToString(keyValue);
            object id = ImplHelper.Scalar("select id from P_AttachDirectoryTab where DirId=@dir and KeyValue=@key", ImplHelper.P("@dir", dir), ImplHelper.P("@key", key));
            if (id != null) return Convert.ToInt32(id);
            return ImplHelper.Insert("insert into P_AttachDirectoryTab(DirId,KeyValue,CreateUser,CreateDate) values(@dir,@key,@user,getdate())",
                "P_AttachDirectoryTab", "id", ImplHelper.P("@dir", dir), ImplHelper.P("@key", key), ImplHelper.P("@user", Convert.ToString(ERPInfo.Instance.UserId)));
        }

        /// <summary>
        /// 记录的附件数
        /// </summary>
        public static int GetFileCount(string dirId, object keyValue)
        {
            // Counts files in every directory row that matches the pair, so a record with several
            // directory rows gets their combined count.
            return ImplHelper.ScalarInt("select count(*) from P_AttachFileTab f where f.parentId in (select d.id from P_AttachDirectoryTab d where d.DirId=@dir and d.KeyValue=@key)",
                ImplHelper.P("@dir", dirId ?? ""), ImplHelper.P("@key", Convert.ToString(keyValue)));
        }

        /// <summary>
        /// 附件分类(SpeciesNo, SpeciesName)，speciesValue 为根分类编号(空时全部)
        /// </summary>
        public static DataTable GetAttachSpecies(string speciesValue)
        {
            // Prefix match: "01" becomes "01%" and returns 01, 0101, 0102 and so on. Null or empty
            // becomes "%" and returns all categories.
            return ImplHelper.Table("select SpeciesNo,SpeciesName from P_AttachSpeciesTab where SpeciesNo like @no order by SpeciesNo",
                ImplHelper.P("@no", (speciesValue ?? "") + "%"));
        }

        #endregion

        #region 权限与锁定

        /// <summary>
        /// 附件操作检查：operType 2 打开/下载，3 删除，4 锁定，5 解锁；1 允许，0 不允许(msg 为原因)
        /// </summary>
        public static int CheckAttachOperation(int operType, string moduleCode, int fileId, string keyValue, int userFlag, out string msg)
        {
            msg = string.Empty;
            try
            {
                DataRow row = ImplHelper.Row("select fileId,sName,LockFlag from P_AttachFileTab where fileId=@id", ImplHelper.P("@id", fileId));
                if (row == null)
                {
                    msg = "附件不存在!";
                    return 0;
                }
                // Only a LockFlag that ToInt reads as 1 counts as locked.
                bool locked = ImplHelper.ToInt(row["LockFlag"], 0) == 1;
                // Open/download (2), and any code not listed, only needs the file row to exist.
                // Delete and lock are refused on a locked file, and unlock is refused on an
                // unlocked one.
                switch (operType)
                {
                    case 3:
                        if (locked) msg = "附件[" + row["sName"] + "]已锁定，不能删除!";
                        break;
                    case 4:
                        if (locked) msg = "附件[" + row["sName"] + "]已锁定!";
                        break;
                    case 5:
                        if (!locked) msg = "附件[" + row["sName"] + "]未锁定!";
                        break;
                }
                return string.IsNullOrEmpty(msg) ? 1 : 0;
            }
            catch (Exception ex)
            {
                // Errors also return 0, with the exception text as the reason.
                msg = ex.Message;
                LogHelper.Instance.WriteError(ex, "附件操作检查出错", LogType.Error);
                return 0;
            }
        }

        /// <summary>
        /// 锁定附件(keys 为逗号分隔的附件id)，返回锁定数
        /// </summary>
        public static int LockFiles(string keys)
        {
            return SetLockFlag(ImplHelper.SplitKeys(keys), 1);
        }

        /// <summary>
        /// 解锁附件，返回解锁数
        /// </summary>
        public static int UnLockFiles(string keys)
        {
            return SetLockFlag(ImplHelper.SplitKeys(keys), 0);
        }

        /// <summary>
        /// 按id串取附件
        /// </summary>
        public static DataTable GetMatchConditionFiles(string keys)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            string inList = BuildInList(ImplHelper.SplitKeys(keys), parameters);
            // When no id is numeric, a query that matches no rows still returns a table with the
            // usual columns. This avoids an empty IN list.
            if (inList == null)
                return ImplHelper.Table("select fileId,parentId,SpeciesNo,sName,FilePath,LockFlag from P_AttachFileTab where 1=0");
            return ImplHelper.Table("select fileId,parentId,SpeciesNo,sName,FilePath,LockFlag from P_AttachFileTab where fileId in (" + inList + ")", parameters.ToArray());
        }

        /// <summary>
        /// 设置这些附件的锁定标志("1" 锁定，"0" 解锁)，返回更新数
        /// </summary>
        public static int GetLockDataCount(DataTable files, string lockFlag)
        {
            List<string> keys = new List<string>();
            if (files != null)
            {
                foreach (DataRow row in files.Rows) keys.Add(Convert.ToString(row["fileId"]));
            }
            // A lockFlag that ToInt cannot read as a number falls back to 0, which unlocks the
            // files.
            return SetLockFlag(keys, ImplHelper.ToInt(lockFlag, 0));
        }

        #endregion

        #region 关联

        /// <summary>
        /// 把附件关联到记录的图片列：update 表 set 列=附件 where 主键=值
        /// </summary>
        public static int UpdateUnionAttach(object tableName, object unionColName, string fileValue, string keyField, object keyValue)
        {
            try
            {
                // Table, column and key names cannot be parameters, so they pass through
                // ImplHelper.SafeName before being formatted into the SQL; the values are bound.
                // Returns the number of rows updated, or 0 after logging an error.
                string sql = string.Format("update {0} set {1}=@file where {2}=@key", ImplHelper.SafeName(Convert.ToString(tableName)),
                    ImplHelper.SafeName(Convert.ToString(unionColName)), ImplHelper.SafeName(keyField));
                return ImplHelper.Exec(sql, ImplHelper.P("@file", fileValue ?? ""), ImplHelper.P("@key", Convert.ToString(keyValue)));
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "关联附件出错", LogType.Error);
                return 0;
            }
        }

        #endregion

        #region 内部

        private static string BuildInList(List<string> keys, List<SqlParameter> parameters)
        {
            List<string> names = new List<string>();
            foreach (string key in keys)
            {
                int id;
                // Non-numeric keys are skipped. Names are numbered from names.Count, so "5,x,7"
                // gives "@k0,@k1" bound to 5 and 7 with no gap.
                if (!int.TryParse(key, out id)) continue;
                string name = "@k" + names.Count;
                names.Add(name);
                parameters.Add(ImplHelper.P(name, id));
            }
            // Returning null instead of "" tells callers to skip the query, because IN () is
            // invalid SQL.
            return names.Count == 0 ? null : string.Join(",", names.ToArray());
        }

        private static int SetLockFlag(List<string> keys, int flag)
        {
            List<SqlParameter> parameters = new List<SqlParameter>();
            string inList = BuildInList(keys, parameters);
            if (inList == null) return 0;
            // @flag and @user are appended after the @k parameters in the list that BuildInList
            // filled. LockUser and LockDate are stamped on unlock as well as on lock.
            parameters.Add(ImplHelper.P("@flag", flag));
            parameters.Add(ImplHelper.P("@user", Convert.ToString(ERPInfo.Instance.UserId)));
            return ImplHelper.Exec("update P_AttachFileTab set LockFlag=@flag,LockUser=@user,LockDate=getdate() where fileId in (" + inList + ")", parameters.ToArray());
        }

        #endregion
    }
}
