/*
 * Prefills the inherited password form with the current user's id and name from ERPInfo, puts the
 * name in the title, and requires the old password.
 */
using Talsanix.Model;

namespace Talsanix.Main.View
{
    /// <summary>
    /// 主界面修改当前用户的密码：先验证原密码
    /// </summary>
    public class FrmUpdatePassword : FrmPassword
    {
        public FrmUpdatePassword()
        {
            UserId = ERPInfo.Instance.UserId;
            UserName = ERPInfo.Instance.UserName;
            Text = "修改密码 - " + UserName;
            RequireOldPassword = true;
        }
    }
}
