namespace Talsanix.Data
{
    /// <summary>
    /// 动态加载的模块文件名
    /// </summary>
    public static class ResourceDynamic
    {
        /// <summary>
        /// 附件管理（图片浏览）
        /// </summary>
        public const string PhotoView = "Talsanix.PhotoView.dll";

        /// <summary>
        /// 网页版附件管理
        /// </summary>
        public const string PubBrower = "Talsanix.PubBrower.dll";

        /// <summary>
        /// 高拍仪采集
        /// </summary>
        public const string CmCapture = "Talsanix.CmCapture.dll";
    }
}
