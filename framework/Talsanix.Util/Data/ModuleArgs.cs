namespace Talsanix.Control
{
    /// <summary>
    /// 打开模块时的参数格式
    /// </summary>
    public static class ModuleArgs
    {
        /// <summary>
        /// 标题~用户编号~用户名~权限~模块编码，按 '~' 拆成参数数组，模块自己的参数接在后面
        /// </summary>
        public const string DefaultArgs = "{0}~{1}~{2}~{3}~{4}";

        /// <summary>
        /// 附件管理的主键值参数
        /// </summary>
        public const string PubPhotoViewArgs = "{0}";
    }
}
