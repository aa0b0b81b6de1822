/*
 * Keeps the system parameters from one settings row in a lazily created singleton. _loaded records
 * whether a read has succeeded. The first read of Instance creates the object and loads it, and a
 * failed load leaves defaults in place for a later retry. RefreshSystemParam reloads on demand,
 * and each Load reassigns every property, passing SystemParamReader a default for each.
 */
using System;
using System.Data;
using Talsanix.Business.SystemManager;
using Talsanix.Util;

namespace Talsanix.Business
{
    /// <summary>
    /// 系统参数（P_SystemTab），单例；切换账套或修改服务器设置后调用 RefreshSystemParam 重新加载
    /// </summary>
    public class SystemInfo
    {
        #region 单例

        /// <summary>
        /// Assigned only after Load has run, so the instance published here already has its
        /// parameters set.
        /// </summary>
        private static SystemInfo _instance;
        private static readonly object _lock = new object();

        public static SystemInfo Instance
        {
            get
            {
                // Double-checked locking: the outer test avoids the lock on normal reads, and the
                // inner test stops two threads that both saw null from creating two instances.
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            SystemInfo info = new SystemInfo();
                            info.Load();
                            _instance = info;
                        }
                    }
                }
                // 首次读取时还没有数据库连接的，连接建立后再读一次
                else if (!_instance._loaded && Talsanix.Core.SqlHelper._connection != null)
                {
                    lock (_lock)
                    {
                        // Rechecked under the lock so only one thread performs the late load.
                        if (!_instance._loaded) _instance.Load();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 是否已从数据库读到参数
        /// </summary>
        private bool _loaded;

        /// <summary>
        /// Private, so the only instance is the one the Instance getter creates.
        /// </summary>
        private SystemInfo()
        {
        }

        /// <summary>
        /// 重新加载系统参数
        /// </summary>
        public static void RefreshSystemParam()
        {
            // Goes through Instance, so the first call on a never-created singleton loads twice:
            // once when Instance creates it and once here.
            Instance.Load();
        }

        #endregion

        #region 参数

        /// <summary>是否启用MAC地址验证</summary>
        public bool MacEnabled { get; private set; }
        /// <summary>首次登录(空密码)强制修改密码</summary>
        public bool ForceUpdatePassword { get; private set; }
        /// <summary>验证密码强度</summary>
        public bool VerfyPasswordStrength { get; private set; }
        /// <summary>ERP 自动更新地址</summary>
        public string UpdateAddress { get; private set; }
        /// <summary>MES 自动更新地址</summary>
        public string MesUpdateAddress { get; private set; }
        /// <summary>版权信息</summary>
        public string CopyRight { get; private set; }
        /// <summary>客户名称</summary>
        public string ClientName { get; private set; }
        /// <summary>我的桌面地址</summary>
        public string DesktopUrl { get; private set; }
        /// <summary>首页标题菜单</summary>
        public string HeadMenuId { get; private set; }
        /// <summary>主界面模式(2:左侧树模式)</summary>
        public int DefaultMainTag { get; private set; }
        /// <summary>菜单栏触发方式(0:单击 1:悬停)</summary>
        public int MemuEventType { get; private set; }
        /// <summary>快捷通道插件(未设置时为 null)</summary>
        public string ShortCutDll { get; private set; }
        /// <summary>版本号</summary>
        public string Version { get; private set; }
        /// <summary>BS附件("1"时用网页查看附件)</summary>
        public string BsAttachFlag { get; private set; }
        /// <summary>附件下载地址</summary>
        public string AttachFileAddress { get; private set; }
        /// <summary>附件打开方式(1:先下载到临时目录)</summary>
        public int AttachOpenType { get; private set; }
        /// <summary>附件服务器目录</summary>
        public string ServerAttachPath { get; private set; }
        /// <summary>MES 自动刷新</summary>
        public bool IntervalEnable { get; private set; }
        /// <summary>MES 自动刷新间隔(分钟)</summary>
        public int Interval { get; private set; }
        /// <summary>MES 主界面分页方式(1:按天)</summary>
        public int MesMainType { get; private set; }
        /// <summary>OA/网页服务地址</summary>
        public string OAUrl { get; private set; }

        #endregion

        #region 加载

        private void Load()
        {
            // row stays null when the read throws. The assignments below still run with it, each
            // passing its own default.
            DataRow row = null;
            try
            {
                row = SystemParamReader.ReadSystemRow();
                // Set only when the read did not throw; this flag is what lets the Instance getter
                // retry later.
                _loaded = true;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, "读取系统参数出错", LogType.Error);
            }

            // Every property is reassigned on each load, so a refresh replaces all values,
            // including defaults left by an earlier failed read.
            MacEnabled = SystemParamReader.GetBool(row, "MacEnabled", false);
            ForceUpdatePassword = SystemParamReader.GetBool(row, "ForceUpdatePassword", false);
            VerfyPasswordStrength = SystemParamReader.GetBool(row, "VerfyPasswordStrength", false);
            UpdateAddress = SystemParamReader.GetString(row, "UpdateAddress", "");
            MesUpdateAddress = SystemParamReader.GetString(row, "MesUpdateAddress", "");
            CopyRight = SystemParamReader.GetString(row, "CopyRight", "");
            ClientName = SystemParamReader.GetString(row, "ClientName", "");
            DesktopUrl = SystemParamReader.GetString(row, "DesktopUrl", "");
            HeadMenuId = SystemParamReader.GetString(row, "HeadMenuId", "");
            DefaultMainTag = SystemParamReader.GetInt(row, "DefaultMainTag", 0);
            MemuEventType = SystemParamReader.GetInt(row, "MemuEventType", 0);
            // Unlike the other strings, this one defaults to null, so callers must test for null
            // rather than only for empty.
            ShortCutDll = SystemParamReader.GetString(row, "ShortCutDll", null);
            Version = SystemParamReader.GetString(row, "Version", "");
            BsAttachFlag = SystemParamReader.GetString(row, "BsAttachFlag", "0");
            AttachFileAddress = SystemParamReader.GetString(row, "AttachFileAddress", "");
            AttachOpenType = SystemParamReader.GetInt(row, "AttachOpenType", 0);
            ServerAttachPath = SystemParamReader.GetString(row, "ServerAttachPath", "");
            IntervalEnable = SystemParamReader.GetBool(row, "IntervalEnable", false);
            // Interval is the only integer with a non-zero default (5 minutes).
            Interval = SystemParamReader.GetInt(row, "Interval", 5);
            MesMainType = SystemParamReader.GetInt(row, "MesMainType", 0);
            OAUrl = SystemParamReader.GetString(row, "OAUrl", "");
        }

        #endregion
    }
}
