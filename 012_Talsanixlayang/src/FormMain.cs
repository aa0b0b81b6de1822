/*
 * Builds a pull-sample entry screen for one order. On load it reads the order's recorded rows from
 * view_BillOutExpendTab and creates three rows of numbered buttons: 12 for the QS prefix and 10
 * each for QSLD and JTLD. In each row only the next unrecorded count is enabled. A QS button
 * submits at once with the amount held in its tag; QSLD and JTLD buttons first switch to a save
 * mode that unlocks a memo box for a typed weight, then submit on the second click. Every
 * submission goes through PullSampleImpl.Pullsample, and on a return of 1 the per-prefix tables
 * are requeried so btnRefresh can enable the following button.
 */
using Talsanix.Core;
using Talsanix.Util;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using Talsanix.Control;
using Talsanix.Control.Model;
using DevExpress.XtraEditors;
using Talsanix.Model;
using Talsanix.Business.Impl;
using Talsanix.Business;

namespace Talsanix.layang
{
    public partial class FormMain : BaseForm
    {      
        /// <summary>
        /// Per-button state kept in each button's Tag, so one shared click handler per row can tell
        /// which prefix, count and amount the clicked button stands for.
        /// </summary>
        class LyAttributes
        {
            /// <summary>
            /// Prefix for the row the button belongs to: "QS", "QSLD" or "JTLD".
            /// </summary>
            public string TmQzTag { get; set; }
            /// <summary>
            /// Amount already stored for this count, or 0 when no stored row matched.
            /// </summary>
            public decimal qsAmount { get; set; }
            /// <summary>
            /// Count the button submits; starts as the button's 1-based position and is replaced by
            /// the stored qscount when a row exists.
            /// </summary>
            public int qsCount { get; set; }
            /// <summary>
            /// Memo box whose text the QSLD and JTLD handlers parse as the weight on save.
            /// </summary>
            public MemoEdit mem { get; set; }
        }
        /// <summary>
        /// 确色大张按钮
        /// </summary>
        SimpleButton[] qsButton = new SimpleButton[12];
        /// <summary>
        /// 确色拉样按钮
        /// </summary>
        SimpleButton[] qsldButton = new SimpleButton[10];
        /// <summary>
        /// 机台大张按钮
        /// </summary>
        SimpleButton[] jtldButton = new SimpleButton[10];
        /// <summary>
        ///所有Memo集合
        /// </summary>
        MemoEdit[] mem = new MemoEdit[12];
            /// <summary>
            /// 条码前置字段
            /// </summary>
        string[] tmqz = new string[] { "QS", "QSLD", "JTLD" };
        /// <summary>
        ///  班组
        /// </summary>
        string bz = "1班";
        /// <summary>
        ///  班次
        /// </summary>
        string bc = "白班";
        /// <summary>
        ///  机台编码
        /// </summary>
        int jtid = 56;
        /// <summary>
        /// Every stored row for the current order across all three prefixes, used only to prefill
        /// the button tags in FormLoad.
        /// </summary>
        public DataTable dt = new DataTable();
        /// <summary>
        /// QS rows for the order sorted by qscount descending, so row 0 holds the highest count
        /// recorded; requeried after every successful save.
        /// </summary>
        public DataTable qsDt = new DataTable();
        public DataTable qslDt = new DataTable();
        public DataTable jtDt = new DataTable();
        /// <summary>
        /// Order ID read from SysModel; every query and every Pullsample call is scoped to it.
        /// </summary>
        string gdbillid;
        /// <summary>
        /// 拉样显示信息对象
        /// </summary>
        public DynamicLaYangModel SysModel;
        /// <summary>
        /// Fields filled by a click handler just before it calls Pullsample; they hold the values
        /// of the most recent submission.
        /// </summary>
        string TmQzTag;
        int qsCount;
        decimal qsAmount;
        int operatorid;
        string operatorname;
        /// <summary>
        /// Highest recorded count for a prefix, which btnRefresh reuses as the zero-based index of
        /// the next button to enable.
        /// </summary>
        int cutCount;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs first, then the buttons are built and each row's next button is
            // enabled.
            base.OnLoad(e);
            try
            {
                FormLoad();
                //刷新按钮
                foreach (string flag in tmqz)
                {
                    // Runs once per prefix so each of the three rows gets its starting button
                    // enabled.
                    btnRefresh(flag);
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere in building or refreshing is logged and shown to the user
                // instead of leaving OnLoad by an exception.
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
            finally
            {
                // In finally, so it runs whether loading finished or threw.
                WaitForm.HideForm();
            }
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside the quoted SQL literal, e.g.
            // ab'c becomes ab''c; null stays null, which string.Format writes as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// SysModel must be assigned before the form loads, because gdbillid is read from it here.
        /// </summary>
        private void FormLoad()
        {
            //订单ID
            gdbillid = SysModel.gdbillid;
            //当前登录人名称
            operatorname = ERPInfo.Instance.UserName;
            // If the user ID does not parse, operatorid stays 0 and that value is sent with every
            // submission.
            int.TryParse(ERPInfo.Instance.UserId, out operatorid);
            if (!DBConfig.Instance.CreateConnection())
            {
                // Without a connection no buttons are built and the method returns early.
                return;
            }
            dt = SqlHelper.ExecuteDataTable(string.Format("select qscount,amount,TmQz from view_BillOutExpendTab where gdbillid='{0}'", EscapeSql(gdbillid)));
            queryDataTable();
            // X offset for QS buttons that wrap onto the second line.
            int qsX = 0;
            int i = 0;
            while (i < qsButton.Length)
            {
                qsButton[i] = new SimpleButton();
                // Buttons whose offset i*80 stays below 530 go on the first line: i = 0..6 gives x
                // = 4..484 at y = 5. From i = 7 on (offset 560) they wrap to y = 79, with qsX
                // giving x = 4, 84, 164, 244, 324.
                int qsy = i * 80;
                if (qsy < 530)
                {
                    qsButton[i].Text = (i + 1).ToString();
                    qsButton[i].Location = new Point(qsy + 4, 5);
                    qsButton[i].Size = new Size(75, 70);
                    qsButton[i].Parent = qs_panel;
                    qsButton[i].Enabled = false;
                    qsButton[i].Click += new EventHandler(QsButton_Click);
                }
                else
                {
                    qsButton[i].Text = (i + 1).ToString();
                    qsButton[i].Location = new Point(qsX + 4, 79);
                    qsButton[i].Size = new Size(75, 70);
                    qsButton[i].Parent = qs_panel;
                    qsButton[i].Enabled = false;
                    qsButton[i].Click += new EventHandler(QsButton_Click);
                    qsX += 80;
                }
                //张数/重量
                LabelControl labtotal = new LabelControl();
                // Caption placed to the right of the second QS line, at x = 403; it is added on
                // every pass of the loop at the same position.
                labtotal.Location = new Point(403, 79);
                labtotal.Size = new Size(157, 70);
                labtotal.Text = "张数/重量";
                labtotal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
                labtotal.AutoSizeMode = LabelAutoSizeMode.None;
                labtotal.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                qs_panel.Controls.Add(labtotal);
                //确色大张
                LyAttributes ts = new LyAttributes();
                ts.TmQzTag = "QS";
                ts.qsCount = i + 1;
                // Filters the order's rows to this prefix first, because CopyToDataTable throws on
                // an empty row set; when nothing matches, table is null and the tag keeps amount
                // 0.
                DataTable table = (dt.Select("TmQz='QS'") != null && dt.Select("TmQz='QS'").Length > 0) ? dt.Select("TmQz='QS'").CopyToDataTable() : null;
                if ((table != null && table.Rows.Count > 0))
                {
                    // Looks up the stored row for this count; only the first match is used.
                    DataRow[] rows = table.Select(string.Format("qscount='{0}'", i + 1));
                    if (rows.Length > 0)
                    {
                        ts.qsAmount = Convert.ToDecimal(rows[0]["amount"]);
                        ts.qsCount = Convert.ToInt32(rows[0]["qscount"]);
                    }
                }                
                ts.mem = mem[i];
                qsButton[i].Tag = ts;

                qs_panel.Controls.Add(qsButton[i]);
                i += 1;
            }
            int j = 0;
            while (j < qsldButton.Length)
            {
                qsldButton[j] = new SimpleButton();
                // Each QSLD button gets a memo box directly below it (y = 55) at the same x =
                // (j+1)*55, so button 1 sits at x = 55.
                mem[j] = new MemoEdit();
                qsldButton[j].Text = (j + 1).ToString();
                qsldButton[j].Location = new Point((j + 1) * 55, 0);
                mem[j].Location = new Point((j + 1) * 55, 55);
                mem[j].Enabled = false;
                qsldButton[j].Parent = qsld_panel;
                qsldButton[j].Size = new Size(50, 55);
                qsldButton[j].Enabled = false;
                mem[j].Size = new Size(50, 55);
                mem[j].BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
                mem[j].Properties.ScrollBars = ScrollBars.None;
                mem[j].Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                mem[j].Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                qsldButton[j].TabIndex = j + 1;
                // All QSLD buttons share one handler; the tag set below tells them apart.
                qsldButton[j].Click += new EventHandler(QsdzButton_Click);
                //确色拉样
                LyAttributes ts = new LyAttributes();
                ts.TmQzTag = "QSLD";
                ts.qsCount = j + 1;
                DataTable table = (dt.Select("TmQz='QSLD'") != null && dt.Select("TmQz='QSLD'").Length > 0) ? dt.Select("TmQz='QSLD'").CopyToDataTable() : null;
                if ((table != null && table.Rows.Count > 0))
                {
                    DataRow[] rows = table.Select(string.Format("qscount='{0}'", j + 1));
                    if (rows.Length > 0)
                    {
                        ts.qsAmount = Convert.ToDecimal(rows[0]["amount"]);
                        ts.qsCount = Convert.ToInt32(rows[0]["qscount"]);
                    }
                }
                ts.mem = mem[j];
                qsldButton[j].Tag = ts;
                
                // Shows the stored amount with up to two decimals, e.g. 12.50 becomes "12.5" and a
                // count with no stored row shows "0".
                mem[j].Text = ts.qsAmount.ToString("0.##");
                qsld_panel.Controls.Add(qsldButton[j]);
                qsld_panel.Controls.Add(mem[j]);
                j += 1;
            }
            int k = 0;
            while (k < jtldButton.Length)
            {
                jtldButton[k] = new SimpleButton();
                // The JTLD memo boxes are stored in the same mem array as the QSLD ones, under the
                // same indexes.
                mem[k] = new MemoEdit();
                jtldButton[k].Text = (k + 1).ToString();
                jtldButton[k].Location = new Point((k + 1) * 55, 4);
                mem[k].Location = new Point((k + 1) * 55, 59);
                mem[k].Enabled = false;
                jtldButton[k].Parent = jtld_panel;
                jtldButton[k].Size = new Size(50, 55);
                jtldButton[k].Enabled = false;
                mem[k].Size = new Size(50, 55);
                mem[k].BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
                mem[k].Properties.ScrollBars = ScrollBars.None;
                mem[k].Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                mem[k].Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
                // The memo's TabIndex holds the 1-based count, and JtdzButton_Click later reads it
                // back to restore the button caption after a save.
                mem[k].TabIndex = k + 1;
                jtldButton[k].Click += new EventHandler(JtdzButton_Click);
                //机台大张
                LyAttributes ts = new LyAttributes();
                ts.TmQzTag = "JTLD";
                ts.qsCount = k + 1;
                DataTable table = (dt.Select("TmQz='JTLD'") != null && dt.Select("TmQz='JTLD'").Length > 0) ? dt.Select("TmQz='JTLD'").CopyToDataTable() : null;
                if ((table != null && table.Rows.Count > 0))
                {
                    DataRow[] rows = table.Select(string.Format("qscount='{0}'", k + 1));
                    if (rows.Length > 0)
                    {
                        ts.qsAmount = Convert.ToDecimal(rows[0]["amount"]);
                        // DataRow lookup by name falls back to a case-insensitive match, so
                        // "qsCount" finds the qscount column.
                        ts.qsCount = Convert.ToInt32(rows[0]["qsCount"]);
                    }
                }
                ts.mem = mem[k];
                jtldButton[k].Tag = ts;

                mem[k].Text = ts.qsAmount.ToString("0.##");
                jtld_panel.Controls.Add(jtldButton[k]);
                jtld_panel.Controls.Add(mem[k]);
                k += 1;
            }
        }
        /// <summary>
        /// 查询各条码前置字段最大数量
        /// </summary>
        private void queryDataTable()
        {
            // Descending order puts the highest recorded count first, which btnRefresh reads as
            // Rows[0].
            qsDt = SqlHelper.ExecuteDataTable(string.Format("select qscount,amount from view_BillOutExpendTab where gdbillid='{0}'AND TmQz='QS'  order by qscount desc", EscapeSql(gdbillid)));
            qslDt = SqlHelper.ExecuteDataTable(string.Format("select qscount,amount from view_BillOutExpendTab where gdbillid='{0}'AND TmQz='QSLD'  order by qscount desc", EscapeSql(gdbillid)));
            jtDt = SqlHelper.ExecuteDataTable(string.Format("select qscount,amount from view_BillOutExpendTab where gdbillid='{0}'AND TmQz='JTLD'  order by qscount desc", EscapeSql(gdbillid)));
        }
        /// <summary>
        /// 初始化按钮状态
        /// </summary>
        /// <param name="flag">条码前置字段</param>
        private void btnRefresh(string flag)
        {
            // Rows are only ever enabled here, never disabled; the click handlers disable the
            // button they submitted.
            string qs = "QS";
            if (qs.Equals(flag ?? ""))
            {
                if (qsDt != null)
                {
                    if (qsDt.Rows.Count == 0)
                    {
                        // No rows recorded for this prefix, so the first button (count 1) is the
                        // one to start with.
                        qsButton[0].Enabled = true;
                    }
                    else
                    {
                        // The highest stored count, used as a zero-based index, picks the next
                        // button: with counts up to 3 recorded, qsButton[3], labelled "4", is
                        // enabled.
                        cutCount = Convert.ToInt32(qsDt.Rows[0]["qscount"]);
                        // Once every count in the row is recorded, cutCount reaches the array
                        // length and no button is enabled.
                        if (cutCount < qsButton.Length)
                        {
                            qsButton[cutCount].Enabled = true;
                        }
                    }
                }
            }
            string qsld = "QSLD";
            if (qsld.Equals(flag ?? ""))
            {
                if (qslDt != null)
                {
                    if (qslDt.Rows.Count == 0)
                    {
                        qsldButton[0].Enabled = true;
                    }
                    else
                    {
                        cutCount = Convert.ToInt32(qslDt.Rows[0]["qscount"]);
                        if (cutCount < qsldButton.Length)
                        {
                            qsldButton[cutCount].Enabled = true;
                        }
                    }
                }
            }
            string jtld = "JTLD";
            if (jtld.Equals(flag ?? ""))
            {
                if (jtDt != null)
                {
                    if (jtDt.Rows.Count == 0)
                    {
                        jtldButton[0].Enabled = true;
                    }
                    else
                    {
                        cutCount = Convert.ToInt32(jtDt.Rows[0]["qscount"]);
                        if (cutCount < jtldButton.Length)
                        {
                            jtldButton[cutCount].Enabled = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 确色大张事件
        /// </summary>
        private void QsButton_Click(object sender, EventArgs e)
        {
            // The count comes from the button caption, which FormLoad set to the 1-based position.
            SimpleButton sb = (SimpleButton)sender;
            LyAttributes ts = sb.Tag as LyAttributes;
            //次数
            qsCount = Convert.ToInt32(sb.Text);
            //当前次数对应的张数
            qsAmount = ts.qsAmount;
            //条码前置符
            TmQzTag = ts.TmQzTag;           
            string msg = string.Empty;
            // A return of 1 means success; any other value leaves the reason in msg.
            int b = PullSampleImpl.Pullsample(gdbillid, TmQzTag, qsCount, qsAmount, operatorid, operatorname, bz, bc, jtid, ref msg);
            if (b == 1)
            {
                // The tables are requeried before btnRefresh so it sees the count just saved and
                // enables the next button.
                queryDataTable();
                sb.Enabled = false;
                btnRefresh(TmQzTag);
                MessageUtil.Show("执行成功!");
            }
            else
            {
                // Refreshes on failure too, using the tables from before the attempt.
                btnRefresh(TmQzTag);
                MessageUtil.Show(msg);                
            }
        }
        /// <summary>
        /// 确色拉样事件
        /// </summary>
        private void QsdzButton_Click(object sender, EventArgs e)
        {
            SimpleButton sb = (SimpleButton)sender;
            LyAttributes ts = sb.Tag as LyAttributes;
            // The first click only puts the button into save mode and unlocks its memo; the second
            // click, with caption "保存", submits the typed weight.
            if (sb.Text != "保存")
            {
                sb.Text = "保存";
                ts.mem.Enabled = true;
            }
            else
            {
                // Empty or non-numeric memo text is rejected before anything is saved. Parsing
                // follows the current culture.
                if (!decimal.TryParse(ts.mem.Text, out qsAmount))
                {
                    MessageUtil.Show("请输入正确的重量!");
                    return;
                }
                // Count and prefix come from the tag rather than the caption, because the caption
                // now reads "保存".
                qsCount = ts.qsCount;
                TmQzTag = ts.TmQzTag;
                string msg = string.Empty;
                int b = PullSampleImpl.Pullsample(gdbillid, TmQzTag, qsCount, qsAmount, operatorid, operatorname, bz, bc, jtid, ref msg);
                if (b == 1)
                {
                    queryDataTable();
                    sb.Enabled = false;
                    ts.mem.Enabled = false;
                    // Restores the numeric caption that save mode replaced.
                    sb.Text = qsCount + "";
                    MessageUtil.Show("执行成功!");
                    btnRefresh(TmQzTag);
                }
                else
                {
                    // On failure the button stays in save mode with the memo unlocked, so the
                    // weight can be corrected and saved again.
                    MessageUtil.Show(msg);
                }
            }
        }
        /// <summary>
        /// 机台大张事件
        /// </summary>
        private void JtdzButton_Click(object sender, EventArgs e)
        {
            SimpleButton sb = (SimpleButton)sender;
            LyAttributes ts = sb.Tag as LyAttributes;
            // Same two-click flow as the QSLD row: the first click enables the memo and the second
            // saves it.
            if (sb.Text != "保存")
            {
                sb.Text = "保存";
                ts.mem.Enabled = true;
            }
            else
            {
                if (!decimal.TryParse(ts.mem.Text, out qsAmount))
                {
                    MessageUtil.Show("请输入正确的重量!");
                    return;
                }
                qsCount = ts.qsCount;
                TmQzTag = ts.TmQzTag;
                string msg = string.Empty;
                int b = PullSampleImpl.Pullsample(gdbillid, TmQzTag, qsCount, qsAmount, operatorid, operatorname, bz, bc, jtid, ref msg);
                if (b == 1)
                {
                    queryDataTable();
                    sb.Enabled = false;
                    ts.mem.Enabled = false;
                    // The memo's TabIndex, set to k+1 in FormLoad, gives back the button's
                    // original number as its caption.
                    sb.Text = ts.mem.TabIndex + "";
                    MessageUtil.Show("执行成功!");
                    btnRefresh(TmQzTag);
                }
                else
                {
                    // The button and memo stay in save mode so the user can retry.
                    MessageUtil.Show(msg);
                }
            }
        }
    }
}
