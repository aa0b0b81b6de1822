using System.Windows.Forms;

namespace Talsanix.Main.Model
{
    /// <summary>
    /// 主窗体中已打开的模块（Id 为菜单编号，也是模块页签的 Tag）
    /// </summary>
    public class DllModule
    {
        public string Id { get; set; }

        public Form ModuleForm { get; set; }
    }
}
