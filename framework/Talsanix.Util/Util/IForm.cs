using System.Windows.Forms;

namespace Talsanix.Util
{
    /// <summary>
    /// 动态模块的入口：每个模块的 DllBaseClass 实现它，构造时（string[] args）创建窗体
    /// </summary>
    public interface IForm
    {
        Form SubForm { get; set; }
    }
}
