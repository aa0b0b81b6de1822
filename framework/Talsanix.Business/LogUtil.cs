/*
 * Sends error text to the local log through LogHelper and stores operation records in a database
 * table. Each record is stamped with the current user id, user name and MAC address from ERPInfo,
 * and with the database server time. If that insert throws, the error is not rethrown; the record
 * is written to the business log file instead.
 */
using System;
using Talsanix.Business.Impl;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Business
{
    /// <summary>
    /// 日志：错误写本地日志文件，操作日志写数据库(P_SystemLogTab)，写库失败时改写日志文件
    /// </summary>
    public static class LogUtil
    {
        #region 错误日志

        /// <summary>
        /// 写错误日志
        /// </summary>
        public static void WriteError(string message, Exception ex)
        {
            // Without an exception only the message is written; otherwise LogHelper also receives
            // the exception.
            if (ex == null)
            {
                LogHelper.Instance.WriteLog(message, LogType.Error);
                return;
            }
            LogHelper.Instance.WriteError(ex, message, LogType.Error);
        }

        #endregion

        #region 操作日志

        /// <summary>
        /// 写操作日志：模块代码、操作类型、操作人/动作、内容
        /// </summary>
        public static void WriteDebug(string moduleCode, string operType, string operUser, string content)
        {
            try
            {
                ImplHelper.Exec("insert into P_SystemLogTab(ModuleCode,OperType,OperUser,Content,EmployeeId,EmployeeName,MacAddress,OperDate) values(@module,@type,@user,@content,@emp,@name,@mac,getdate())",
                    ImplHelper.P("@module", moduleCode ?? ""), ImplHelper.P("@type", operType ?? ""), ImplHelper.P("@user", operUser ?? ""),
                    ImplHelper.P("@content", content ?? ""), ImplHelper.P("@emp", Convert.ToString(ERPInfo.Instance.UserId)),
                    ImplHelper.P("@name", Convert.ToString(ERPInfo.Instance.UserName)), ImplHelper.P("@mac", Convert.ToString(ERPInfo.Instance.MacAddress)));
            }
            catch (Exception ex)
            {
                // The fallback line keeps every field in one string, shaped as "[module] type user
                // content (error message)".
                LogHelper.Instance.WriteLog(string.Format("[{0}] {1} {2} {3} ({4})", moduleCode, operType, operUser, content, ex.Message), LogType.Business);
            }
        }

        #endregion
    }
}
