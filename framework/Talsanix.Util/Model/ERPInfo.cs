/*
 * Keeps the session's login state in one object shared by the whole process: user, subsystem,
 * account book, workshop, machine, team and shift values, and the local MAC address. Instance
 * creates the object on first access under a lock. Every caller then shares the same changeable
 * properties, so a value set in one part of the program is seen everywhere else. WindowName is
 * rebuilt from the subsystem and account book on each read, while MacAddress is computed once and
 * then cached.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace Talsanix.Model
{
    /// <summary>
    /// 当前登录信息：用户、子系统、帐套、车间机台班组、本机 MAC 地址
    /// </summary>
    public sealed class ERPInfo
    {
        private static ERPInfo _instance = null;
        private static readonly object _lock = new object();
        private string _macAddress = null;

        public static ERPInfo Instance
        {
            get
            {
                // The check outside the lock avoids locking once the object exists. The second
                // check inside the lock stops two threads that both saw null from creating two
                // instances.
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            _instance = new ERPInfo();
                        }
                    }
                }
                return _instance;
            }
        }

        private ERPInfo()
        {
            UserId = string.Empty;
            UserName = string.Empty;
            Password = string.Empty;
            GroupId = string.Empty;
            // 登录时(选择子系统之前)按数字传给 Delphi_SetParams
            SubSysId = "0";
            SubSysName = string.Empty;
            AccountBook = string.Empty;
            SkinName = string.Empty;
            ClassName = string.Empty;
            WorkCJ = string.Empty;
            WorkJT = string.Empty;
            WorkBZ = string.Empty;
            WorkNo = string.Empty;
            WorkModid = string.Empty;
        }

        #region 用户

        public string UserId { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// 加密后的密码
        /// </summary>
        public string Password { get; set; }

        public string GroupId { get; set; }

        public string SkinName { get; set; }

        #endregion

        #region 系统

        public string SubSysId { get; set; }

        public string SubSysName { get; set; }

        /// <summary>
        /// 当前用户可用的子系统数
        /// </summary>
        public int SubMenuCount { get; set; }

        /// <summary>
        /// 帐套
        /// </summary>
        public string AccountBook { get; set; }

        /// <summary>
        /// 主窗口标题
        /// </summary>
        public string WindowName
        {
            get
            {
                // SubSysName "Sales" with AccountBook "A01" gives "Sales-A01". Both empty gives
                // "Talsanix", and an empty account book adds no dash.
                string name = string.IsNullOrEmpty(SubSysName) ? "Talsanix" : SubSysName;
                return string.IsNullOrEmpty(AccountBook) ? name : name + "-" + AccountBook;
            }
        }

        /// <summary>
        /// 明细表里标记新增行的列名
        /// </summary>
        public string isAddRows
        {
            get { return "isAddRows"; }
        }

        /// <summary>
        /// 本机网卡 MAC 地址（取第一块启用的物理网卡）
        /// </summary>
        public string MacAddress
        {
            get
            {
                if (_macAddress == null)
                {
                    try
                    {
                        // Keeps adapters that are not loopback and have a six-byte address, and
                        // sorts the ones that are up to the front. If none is up, the first
                        // adapter that is down is still chosen.
                        NetworkInterface nic = NetworkInterface.GetAllNetworkInterfaces()
                            .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length == 6)
                            .OrderByDescending(n => n.OperationalStatus == OperationalStatus.Up)
                            .FirstOrDefault();
                        // The bytes 0x00, 0x1A, 0x2B, 0x3C, 0x4D and 0x5E become
                        // "00-1A-2B-3C-4D-5E": upper-case hex pairs joined by dashes. When no
                        // adapter matches, the result is an empty string.
                        _macAddress = nic == null ? string.Empty : string.Join("-", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
                    }
                    catch (Exception ex)
                    {
                        Talsanix.Util.LogHelper.Instance.WriteError(ex);
                        // The empty result is cached just like a real address, so after a failure
                        // later reads return empty without querying the adapters again.
                        _macAddress = string.Empty;
                    }
                }
                return _macAddress;
            }
        }

        #endregion

        #region 车间

        /// <summary>
        /// 车间
        /// </summary>
        public string WorkCJ { get; set; }

        /// <summary>
        /// 机台
        /// </summary>
        public string WorkJT { get; set; }

        /// <summary>
        /// 班组
        /// </summary>
        public string WorkBZ { get; set; }

        /// <summary>
        /// 班次名称
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// 工号
        /// </summary>
        public string WorkNo { get; set; }

        /// <summary>
        /// 车间模块编码
        /// </summary>
        public string WorkModid { get; set; }

        #endregion
    }
}
