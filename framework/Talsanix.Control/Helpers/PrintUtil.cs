/*
 * Writes a print file for a template. Each SELECT statement is run, and each result becomes an
 * HTML table under a title taken from the template file name. The file is saved in a temp folder
 * and opened for preview unless direct printing is requested. OnAfterPrint subscribers are called
 * at most once and then cleared, so callers must subscribe again before each print. LastPrintFile
 * keeps the path of the latest output.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using Talsanix.Business.Impl;
using Talsanix.Control;

namespace Talsanix.Util
{
    /// <summary>
    /// 模板打印(FastReport 模板 .frx)：报表引擎不在此处，以最简形式代替它：执行各数据SQL，把结果写成打印文件(HTML，不读模板的版式)并预览；打印完成触发 OnAfterPrint(一次)
    /// </summary>
    public static class PrintUtil
    {
        #region 属性
        /// <summary>
        /// 模板打印标记：打印文件名包含它时走模板打印，否则走 Delphi 打印
        /// </summary>
        public static string TemplateFlag = ".frx";
        /// <summary>
        /// 打印完成(每次打印后清空订阅，调用方每次打印前重新订阅)
        /// </summary>
        public static event EventHandler OnAfterPrint;
        /// <summary>
        /// 最后生成的打印文件
        /// </summary>
        public static string LastPrintFile { get; private set; }
        #endregion

        #region 打印
        /// <summary>
        /// 模板打印
        /// </summary>
        /// <param name="sqls">数据SQL(主表、明细…)</param>
        /// <param name="printFile">模板文件</param>
        /// <param name="isExcPrint">直接打印(不预览)</param>
        public static void FastReportPrint(List<string> sqls, string printFile, bool isExcPrint)
        {
            try
            {
                StringBuilder html = new StringBuilder();
                // A null printFile gives the title "打印". Otherwise folder and extension are
                // stripped, so "reports/Order.frx" gives "Order".
                string title = Path.GetFileNameWithoutExtension(printFile ?? "打印");
                html.Append("<html><head><meta charset=\"utf-8\"><title>").Append(WebUtility.HtmlEncode(title)).Append("</title></head><body>");
                html.Append("<h2>").Append(WebUtility.HtmlEncode(title)).Append("</h2>");
                foreach (string sql in sqls ?? new List<string>())
                {
                    // Blank or non-SELECT statements are skipped, and user placeholders are
                    // replaced before the query runs.
                    if (string.IsNullOrWhiteSpace(sql) || !ReplaceHelper.IsSelect(sql)) continue;
                    DataTable table = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceUserInfo(sql));
                    // A null result adds no table.
                    if (table == null) continue;
                    html.Append("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\" style=\"margin-bottom:12px\"><tr>");
                    foreach (DataColumn column in table.Columns) html.Append("<th>").Append(WebUtility.HtmlEncode(column.ColumnName)).Append("</th>");
                    html.Append("</tr>");
                    foreach (DataRow row in table.Rows)
                    {
                        html.Append("<tr>");
                        // Concatenating with "" turns null or DBNull cells into empty text, and
                        // every value is HTML-encoded.
                        foreach (DataColumn column in table.Columns) html.Append("<td>").Append(WebUtility.HtmlEncode(row[column] + "")).Append("</td>");
                        html.Append("</tr>");
                    }
                    html.Append("</table>");
                }
                html.Append("</body></html>");
                string dir = Path.Combine(Path.GetTempPath(), "TalsanixPrint");
                Directory.CreateDirectory(dir);
                // The millisecond timestamp gives consecutive prints of the same template separate
                // files.
                LastPrintFile = Path.Combine(dir, title + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".html");
                File.WriteAllText(LastPrintFile, html.ToString(), Encoding.UTF8);
                if (!isExcPrint)
                {
                    // A failure to open the preview is only logged, so the completion event still
                    // fires.
                    try { Process.Start(LastPrintFile); }
                    catch (Exception ex) { LogHelper.Instance.WriteLog("打印预览打开失败:" + ex.Message); }
                }
                // The handler is copied and the event cleared before invoking it. This means a
                // handler that subscribes for the next print is not wiped, and each subscriber
                // fires only once.
                EventHandler handler = OnAfterPrint;
                OnAfterPrint = null;
                if (handler != null) handler(LastPrintFile, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // On failure the subscriptions are cleared without being called.
                OnAfterPrint = null;
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
        #endregion
    }
}
