/*
 * Fetches the grid columns of a module detail page from BaseModuleImpl.GetGridColumns, converting
 * the page id text to an int with 0 as fallback.
 */
using System.Data;

namespace Talsanix.Business.Impl
{
    /// <summary>
    /// 报表：明细页的列配置
    /// </summary>
    public static class ReportImpl
    {
        #region 列配置

        /// <summary>
        /// 模块某个明细页(页 id)的列配置
        /// </summary>
        public static DataTable GetReportDetailColumns(string moduleCode, string pageId)
        {
            return BaseModuleImpl.GetGridColumns(moduleCode, ImplHelper.ToInt(pageId, 0));
        }

        #endregion
    }
}
