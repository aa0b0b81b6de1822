namespace Talsanix.AutoUpdate
{
    /// <summary>
    /// 自动升级
    /// </summary>
    public interface IAutoUpdater
    {
        /// <summary>按升级地址的升级列表取回较新的文件</summary>
        void Update();

        /// <summary>恢复升级前的文件</summary>
        void RollBack();
    }
}
