/*
 * Reads and updates per-user notices in p_systemNoticeSheet and marks change reminders read in
 * P_FlowRemindTab, with the user taken from an argument or from ERPInfo.Instance.UserId. A row
 * counts as unhandled while flag is 0: GetNoticeData2 lists such rows, and the UpeNoticeData
 * overloads set flag and stamp HandleDate so the rows drop out of that list. The update methods
 * catch every exception and only log it, so callers never see a failure.
 */
using System;
using System.Data;
using Talsanix.Core;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 消息提醒(任务监视工具)：p_systemNoticeSheet
    /// </summary>
    public static class NoticeImpl
    {
        #region 建表

        /// <summary>
        /// 创建消息表(不存在时由任务监视工具调用)
        /// </summary>
        public static void CreationNoticeTable()
        {
            // SQL Server raises an error if the table already exists, and nothing here catches it,
            // so the table must be known to be missing before this is called; new rows get flag 0
            // by default, which is the unhandled state the queries below look for.
            SqlHelper.ExecuteNonQuery(@"CREATE TABLE p_systemNoticeSheet (
    id int IDENTITY(1,1) PRIMARY KEY,
    userid varchar(20) NOT NULL,
    messid int NOT NULL DEFAULT 0,
    dllname varchar(100) NULL,
    modulename nvarchar(100) NULL,
    moduleid varchar(50) NULL,
    stepcode varchar(20) NULL,
    keyvalue nvarchar(200) NULL,
    Msg nvarchar(1000) NULL,
    AuditMessages nvarchar(500) NULL,
    SendUser nvarchar(50) NULL,
    PushId int NOT NULL DEFAULT 0,
    OperateDate datetime NULL,
    flag int NOT NULL DEFAULT 0,
    HandleDate datetime NULL
)");
        }

        #endregion

        #region 查询

        /// <summary>
        /// 用户未处理的消息(新消息在前)
        /// </summary>
        public static DataTable GetNoticeData2(string userId)
        {
            // A null userId is sent as an empty string, so only rows with an empty userid would
            // match; id desc breaks ties between notices with the same OperateDate.
            return ImplHelper.Table("select id,messid,dllname,modulename,moduleid,stepcode,keyvalue,Msg,AuditMessages,SendUser,OperateDate from p_systemNoticeSheet"
                + " where userid=@user and flag=0 order by OperateDate desc,id desc", ImplHelper.P("@user", userId ?? ""));
        }

        #endregion

        #region 处理

        /// <summary>
        /// 标记给定的这一条消息已处理(普通消息“已阅”时 single 为 true，审批、变更界面关闭后为 false)
        /// </summary>
        public static void UpeNoticeData(DataRow rowItem, bool single)
        {
            try
            {
                // A null row is ignored without touching the database.
                if (rowItem == null) return;
                // Matches on id alone, without checking userid, so any notice row passed in is
                // closed; the row must carry an id column, as the rows from GetNoticeData2 do.
                ImplHelper.Exec("update p_systemNoticeSheet set flag=1,HandleDate=getdate() where id=@id", ImplHelper.P("@id", rowItem["id"]));
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the caller cannot tell whether the notice
                // was marked.
                LogHelper.Instance.WriteError(ex, "更新消息状态出错", LogType.Error);
            }
        }

        /// <summary>
        /// 清空当前用户的消息(flag 为处理后的状态，"1" 已处理)
        /// </summary>
        public static void UpeNoticeData(string flag)
        {
            try
            {
                // Only rows still at flag=0 for the current user change, so notices handled
                // earlier keep their original HandleDate.
                ImplHelper.Exec("update p_systemNoticeSheet set flag=@flag,HandleDate=getdate() where userid=@user and flag=0",
                    ImplHelper.P("@flag", ImplHelper.ToInt(flag, 1)), ImplHelper.P("@user", Convert.ToString(ERPInfo.Instance.UserId)));
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "清空消息出错", LogType.Error);
            }
        }

        /// <summary>
        /// 变更提醒已读：把当前用户对该记录的提醒记录标记为已读
        /// </summary>
        public static void UpdRemindField(DataRow rowItem, string dllName)
        {
            try
            {
                if (rowItem == null) return;
                // Reads moduleid and keyvalue from the notice row, which GetNoticeData2 supplies,
                // and changes only this user's unread reminders for that module and key.
                ImplHelper.Exec("update P_FlowRemindTab set ReadFlag=1,ReadDate=getdate() where ModuleCode=@module and KeyValue=@key and RemindUser=@user and ReadFlag=0",
                    ImplHelper.P("@module", Convert.ToString(rowItem["moduleid"])), ImplHelper.P("@key", Convert.ToString(rowItem["keyvalue"])),
                    ImplHelper.P("@user", Convert.ToString(ERPInfo.Instance.UserId)));
            }
            catch (Exception ex)
            {
                // dllName is used only to label this log entry.
                LogHelper.Instance.WriteError(ex, "更新提醒状态出错:" + dllName, LogType.Error);
            }
        }

        #endregion
    }
}
