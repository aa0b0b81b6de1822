/*
 * Builds a Word design document for one module or bill from content blocks stored in the database,
 * then opens the result. Clicking start runs Initialization on the UI thread, which connects,
 * clears a tag column, resolves the passed-in code to a display name and resets the progress bar.
 * Mulu runs on a background thread only when that step succeeds and a module code was stored. Mulu
 * uses Spire.Doc to build cover, contents and body sections, taking styles from a settings row and
 * content from a stored procedure called once per tag number, then saves a timestamped .docx and
 * opens it. Log lines from the worker go through RefreshLogUIThread, which marshals onto the UI
 * thread, while RefreshLog is for code already running there.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;

using Talsanix.Control;
using Talsanix.Business.Impl;
using Talsanix.Model;
using Talsanix.Util;
using DevExpress.XtraEditors;
using Talsanix.Core;
using System.Data;
using System.Data.SqlClient;
using DataTable = System.Data.DataTable;
using System.Windows.Forms;
using Spire.Doc;
using Spire.Doc.Documents;
using HorizontalAlignment = Spire.Doc.Documents.HorizontalAlignment;
using BorderStyle = Spire.Doc.Documents.BorderStyle;

namespace Talsanix.AutoWordFile
{
    public partial class FrmMain : BaseForm
    {
        public ModuleModel ModuleModel;//基础资料
        public BillModel BillModel;//单据
        /// <summary>
        /// Supplied by the caller before the start button is clicked. Initialization reads its Var
        /// ("单表" or "单据") to choose the lookup, and its ModuleCode as the code to resolve.
        /// </summary>
        public DynamicAutoWordFile Model;//传入的参数（1表单 或者单据 2编码）
        public FrmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Divisor for the progress percentage and the bar's Maximum. Initialization sets it to 1,
        /// so one completed step shows 100%.
        /// </summary>
        private int fileCount;//生成文件数量
        /// <summary>
        /// Set once the database connection succeeds; btn_start_Click will not start generation
        /// while it is false.
        /// </summary>
        private bool NewInitSuccess = false; //新平台初始化
        /// <summary>
        /// Module code copied from Model by Initialization and passed to the stored procedure by
        /// Mulu. While it is empty, generation does not start.
        /// </summary>
        public string modelCound = string.Empty;
        /// <summary>
        /// Used in the log and as the prefix of the output file name; taken from the module's
        /// MenuText or the bill's TypeName.
        /// </summary>
        public string modelName = string.Empty;
        DataTable masterdt = new DataTable();
        /// <summary>
        /// Converts a .docx at a path relative to the working directory into Sample.pdf in the
        /// working directory, then opens the PDF with the default program. It does not use the
        /// generation flow.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
          
            Document pdf = new Document();
            pdf.LoadFromFile(@"..\..\bin\Debug\Sample.docx");
            //Save doc file.
            pdf.SaveToFile("Sample.pdf", FileFormat.PDF);
            FileViewer("Sample.pdf");
           
           
        }

        #region 初始化

        /// <summary>
        /// 进程初始化
        /// </summary>
        private void Initialization()
        {
            // Any exception here, including one from the module or bill lookup, is logged and not
            // propagated. If it happens before NewInitSuccess is set, the start handler stops.
            try
            {
                RefreshLog(DateTime.Now + "正在初始化平台.\r\n");
                if (DBConfig.Instance.CreateConnection())
                {
                    // Sets WORDtAGID to 0 on every row of P_SYSTEMTAB before each run; the
                    // returned row count is not used.
                    var sql = Talsanix.Core.SqlHelper.ExecuteNonQuery(string.Format("UPDATE P_SYSTEMTAB SET WORDtAGID=0"));
                    NewInitSuccess = true;
                    RefreshLog(DateTime.Now + "初始化平台成功.\r\n");
                    // A run produces a single document, so the progress bar's maximum becomes 1.
                    fileCount = 1;
                    //判断传入的单表还是单据
                    if (Model.Var.Equals("单表") && !string.IsNullOrWhiteSpace(Model.Var))
                    {
                        // Resolves the code to a module definition. A missing FormKey counts as an
                        // invalid code and closes the form.
                        ModuleModel = new BaseAuditModel(MainImpl.GetSystemdllTab(Model.ModuleCode));
                        if (ModuleModel == null || string.IsNullOrEmpty(ModuleModel.FormKey))
                        {
                            MessageUtil.Show("无效的模块编号->" + Model.ModuleCode);
                            this.Close();
                            // Returning here skips the assignment of modelCound, so on a first
                            // click it stays empty and btn_start_Click stops before starting the
                            // worker.
                            return;
                        }
                        modelName = ModuleModel.MenuText;
                    }
                    else if (Model.Var.Equals("单据") && !string.IsNullOrWhiteSpace(Model.Var))
                    {
                        BillModel = new BillModel(BillImpl.GetBillInfo(Model.ModuleCode));
                        if (BillModel == null || string.IsNullOrEmpty(BillModel.FormKey))
                        {
                            MessageUtil.Show("无效的模块编号->" + Model.ModuleCode);
                            this.Close();
                            return;
                        }
                        modelName = BillModel.TypeName;
                    }
                    // Reached for any Var value, including one that matches neither branch; in
                    // that case modelName keeps its previous value.
                    modelCound = Model.ModuleCode;
                    // The bar goes back to 0, so a repeated run counts again from 0 of fileCount.
                    lbl_progress.Value = 0;
                    lbl_progress.Style = ProgressBarStyle.Blocks;
                    lbl_progress.Maximum = fileCount;
                    //把最小值设定为0.
                    lbl_progress.Minimum = 0;
                    //设置Marquee样式的动画每(1000毫秒)移动的速度.
                    lbl_progress.MarqueeAnimationSpeed = 100;
                    //设置每次增加的大小为1.
                    lbl_progress.Step = 1;
                    //用文本表示当前的进度.
                    lbl_progress.Text = "0%";
                    lbl_progress.Refresh();
                }
                else
                {
                    RefreshLog(DateTime.Now + " 初始化平台失败.\r\n");
                }
            }
            catch (Exception e)
            {
                RefreshLog(DateTime.Now + String.Format("初始化失败.原因:{0}.\r\n", e.Message));
            }
        }

        /// <summary>
        /// 刷新日志UI显示
        /// </summary>
        public void RefreshLog(string msg)
        {
            // Appends rather than replaces, then moves the caret to the end and scrolls so the
            // newest line is visible. It must be called on the UI thread.
            txtLog.Text += msg;
            txtLog.Select(txtLog.TextLength, 0);
            txtLog.ScrollToCaret();
        }

        /// <summary>
        /// Same update as RefreshLog, wrapped in Invoke so that it runs on the UI thread while the
        /// calling thread waits. Mulu and the worker's catch block use this version.
        /// </summary>
        public void RefreshLogUIThread(string msg)
        {
            //委托实现
            Invoke(new EventHandler((o, s) =>
            {
                txtLog.Text += msg;
                txtLog.Select(txtLog.TextLength, 0);
                txtLog.ScrollToCaret();
            }));
        }

        #endregion

        #region 平台文件处理
        //打开PDF
        private void FileViewer(string fileName)
        {
            try
            {
                // Opens the file with its associated program through the shell. Any failure, such
                // as no registered viewer, is silently ignored.
                System.Diagnostics.Process.Start(fileName);
            }
            catch
            {

            }
        }
        #region 平台数据处理

        /// <summary>
        /// Runs stored procedure pr_system_File01 for one module code, tag number and Mid, and
        /// returns every result set as a table of the DataSet. Mulu treats each table as one
        /// content block.
        /// </summary>
        private DataSet Worddata(string modid, int tagid, int mid)
        {
            SqlParameter[] paras = new SqlParameter[]{
                    new SqlParameter("@modid",SqlDbType.VarChar,15),
                    new SqlParameter("@tagid",SqlDbType.Int),
                    new SqlParameter("@Mid",SqlDbType.Int)};
            // The modid parameter is declared as VarChar of length 15.
            paras[0].Value = modid;
            paras[1].Value = tagid;
            paras[2].Value = mid;
            DataSet ds = Talsanix.Core.SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "pr_system_File01", "#ba_firstpage", paras);
            return ds;
        }

        #endregion

        #region Word生成文件夹


        /// <summary>
        /// 生成Word设计文档
        /// </summary>
        public void Mulu()
        {
            // The boolean result of this connection attempt is ignored.
            DBConfig.Instance.CreateConnection();
            // Three single-column reads: the page-header text, the cover title, and a subsystem
            // name for a module listed in P_ConveWordTmpTab. Rows[0] of the first two is read
            // directly later, so each needs a row; the third may be empty.
            var o = Talsanix.Core.SqlHelper.ExecuteDataTable("select Erp_ItemInfo from p_systemtab");
            var t = Talsanix.Core.SqlHelper.ExecuteDataTable("select ERP_WORDTitle from p_systemtab");
            var n = Talsanix.Core.SqlHelper.ExecuteDataTable("select top 1 SubSysName+'-ERP流程' as name from P_SubSystemTab where SubSysId in(select SubSysId from P_FormMenuConfigTab where PurviewId in( select  modid from P_ConveWordTmpTab))");
            RefreshLogUIThread(string.Format("开始生成设计文件：\r\n"));
            RefreshLogUIThread(string.Format("开始智能生成:.\r\n"));

            //创建Word文档并载入
            Document document = new Document();
            //封面节
            Section wordSection = document.AddSection();
            //目录节
            Section msection = document.AddSection();
            //正文节（含页眉页脚）
            Section txsection = document.AddSection();

            // Title and Subtitle are the styles applied to the cover paragraphs at the end of
            // Mulu.
            Style style = document.AddStyle(BuiltinStyle.Title);
            style.CharacterFormat.Font = new Font("FangSong", 24);
            style.CharacterFormat.TextColor = Color.Black;
            style.CharacterFormat.Bold = true;
            Style stylecx2 = document.AddStyle(BuiltinStyle.Subtitle);
            stylecx2.CharacterFormat.Font = new Font("FangSong", 16);
            stylecx2.CharacterFormat.TextColor = Color.Black;

            // IntenseReference is reused as the page-header style. Its bottom border is set only
            // when Spire returns a paragraph style, because only a ParagraphStyle carries
            // paragraph borders.
            Style stylecx = document.AddStyle(BuiltinStyle.IntenseReference);
            stylecx.CharacterFormat.Font = new Font("Microsoft Yahei", 10);
            stylecx.CharacterFormat.TextColor = Color.FromArgb(42, 123, 136);
            if (stylecx is ParagraphStyle)
            {
                var paraStyle = stylecx as ParagraphStyle;
                paraStyle.ParagraphFormat.Borders.Bottom.BorderType = BorderStyle.Single;
                paraStyle.ParagraphFormat.Borders.Bottom.Color = Color.FromArgb(42, 123, 136);
                paraStyle.ParagraphFormat.Borders.Bottom.LineWidth = 1.5f;
                paraStyle.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Left;
            }

            //创建当前页眉对象
            Spire.Doc.HeaderFooter header = txsection.HeadersFooters.Header;
            //创建段落
            Spire.Doc.Documents.Paragraph headerParagraph = header.AddParagraph();
            //设置页眉页脚与页面边界的距离
            wordSection.PageSetup.HeaderDistance = 7;
            // All three sections get header and footer distances of 7, but only the body section
            // receives header and footer content.
            msection.PageSetup.HeaderDistance = 7;
            wordSection.PageSetup.FooterDistance = 7;
            msection.PageSetup.FooterDistance = 7;
            //添加可重用的文本
            headerParagraph.AppendText("" + o.Rows[0]["Erp_ItemInfo"]);
            // The Erp_ItemInfo text repeats in the header of every page of the body section.
            headerParagraph.ApplyStyle(BuiltinStyle.IntenseReference);

            //创建当前页脚对象
            Spire.Doc.HeaderFooter footer = txsection.HeadersFooters.Footer;
            //创建段落
            Spire.Doc.Documents.Paragraph footerParagraph = footer.AddParagraph();              
            // The footer holds fixed contact text followed by PAGE and NUMPAGES fields joined by "
            // of ", which reads like "3 of 12" once the fields update. A top border in the header
            // colour sits above it.
            Spire.Doc.Fields.TextRange r0 = footerParagraph.AppendText("地址：示例省示例市示例区示例路1号                 电话：000-00000000             ");
            footerParagraph.AppendField("页码", FieldType.FieldPage);
            footerParagraph.AppendText(" of ");
            footerParagraph.AppendField("总页数", FieldType.FieldNumPages);
            footerParagraph.Format.Borders.Top.BorderType = BorderStyle.Single;
            footerParagraph.Format.Borders.Top.Color = Color.FromArgb(42, 123, 136);
            footerParagraph.Format.Borders.Top.LineWidth = 1.5f;
            //设置页脚到文档下边界的距离
            txsection.PageSetup.FooterDistance = 7;
            txsection.PageSetup.HeaderDistance = 7;
            // Typography comes from the P_WordFileSetTab row with Mid 0. dt.Rows[0] throws if that
            // row is missing, which ends the run.
            var sql = string.Format("select * from P_WordFileSetTab where Mid='{0}'", 0);
            DataTable dt = Talsanix.Core.SqlHelper.ExecuteDataTable(sql);
            DataRow sq = dt.Rows[0];
            Spire.Doc.Documents.Style tittle1 = document.AddStyle(BuiltinStyle.Heading1);
            // Each setting is concatenated with "", so DBNull becomes an empty string. int.Parse
            // and bool.Parse then throw on empty or malformed text, and the worker thread logs the
            // failure.
            tittle1.CharacterFormat.Font = new Font(sq["TitleFont1"] + "", int.Parse(sq["TitleFontSize1"] + ""));
            tittle1.CharacterFormat.Bold = bool.Parse(sq["TitleFontBoid1"] + "");
            // Color.FromName takes colour names such as "Red", so the colour columns must hold
            // names, not hex codes.
            tittle1.CharacterFormat.TextColor = Color.FromName(sq["TitleFontColor1"] + "");
            Spire.Doc.Documents.Style tittle2 = document.AddStyle(BuiltinStyle.Heading2);
            tittle2.CharacterFormat.Font = new Font(sq["TitleFont2"] + "", int.Parse(sq["TitleFontSize2"] + ""));
            tittle2.CharacterFormat.TextColor = Color.FromName(sq["TitleFontColor2"] + "");
            tittle2.CharacterFormat.Bold = bool.Parse(sq["TitleFontBoid2"] + "");
            Spire.Doc.Documents.Style tittle3 = document.AddStyle(BuiltinStyle.Heading3);
            tittle3.CharacterFormat.Font = new Font(sq["TitleFont3"] + "", int.Parse(sq["TitleFontSize3"] + ""));
            tittle3.CharacterFormat.TextColor = Color.FromName(sq["TitleFontColor3"]+"");
            tittle3.CharacterFormat.Bold = bool.Parse(sq["TitleFontBoid3"] + "");
            // The Normal style carries the table-header font; data cells get Quote, applied cell
            // by cell further down.
            Spire.Doc.Documents.Style TableStyle1 = document.AddStyle(BuiltinStyle.Normal);
            TableStyle1.CharacterFormat.Font = new Font(sq["GridHeadFont"]+"", int.Parse(sq["GridHeadFontSize"] + ""));
            TableStyle1.CharacterFormat.Bold = bool.Parse(sq["GridHeadFontBoid"] + "");

           
            // Quote is the body-text style. It formats the text under type-2 titles, every table
            // data cell, and titles whose fontmodid is 4.
            Spire.Doc.Documents.Style TextStyle = document.AddStyle(BuiltinStyle.Quote);
            TextStyle.CharacterFormat.Font = new Font(sq["TexFontItalic"] + "", int.Parse(sq["TextFontSize"] + ""));
            TextStyle.CharacterFormat.Bold = bool.Parse(sq["Textfontboid"] + "");
            TextStyle.CharacterFormat.TextColor = Color.FromName(sq["TextfontColor"]+"");
            //添加列表样式
            Spire.Doc.Documents.ListStyle bulletStyle = new Spire.Doc.Documents.ListStyle(document, ListType.Bulleted);
            //设置列表样式名称
            bulletStyle.Name = "bulletList";
            //添加样式
            document.ListStyles.Add(bulletStyle);

           
            // Tag numbers 1 to 49 are queried one by one, so the procedure runs 49 times per
            // generation. Every non-empty result table becomes one block, in tag order and then
            // result-set order.
            for (int j = 1; j < 50; j++)
            {
                DataSet dateSource = Worddata(modelCound, j, 0);
                for (int i = 0; i < dateSource.Tables.Count; i++)
                {
                    DataTable table = dateSource.Tables[i];
                    // Skipping empty tables also guarantees that copy.Rows[0] exists below.
                    if (table == null || table.Rows.Count == 0) continue;
                    // copy keeps the control columns (TABLETYPE, TITLENAME, ROWHEIGHT and the
                    // rest) for reading. Those columns are removed from table so only display
                    // columns remain for headers and cells. Looping over copy's columns lets
                    // table's collection change during the loop.
                    DataTable copy = table.Copy();
                    foreach (DataColumn c in copy.Columns)
                    {
                        if (c.ColumnName.Equals("TABLETYPE") || c.ColumnName.Equals("TITLENAME") || c.ColumnName.Equals("TITLECONTENT") || c.ColumnName.Equals("ROWHEIGHT") || c.ColumnName.Equals("TITLEIMG") || c.ColumnName.Equals("fontmodid") || c.ColumnName.Equals("Cellmerge"))
                            table.Columns.Remove(c.ColumnName);
                    }
                    // Every block starts with a title paragraph added before any table, so its
                    // heading sits above the table in the body.
                    Spire.Doc.Documents.Paragraph title = txsection.AddParagraph();
                    // TABLETYPE in the first row picks the layout. "2" gives a heading with text
                    // below it, and "3" with exactly one row gives a heading with a picture.
                    // Anything else, including "3" with several rows, is built as a table.
                    if (copy.Rows[0]["TABLETYPE"] + "" == "2" || (copy.Rows[0]["TABLETYPE"] + "" == "3" && copy.Rows.Count == 1))
                    {
                       
                        switch (copy.Rows[0]["TABLETYPE"] + "")
                        {
                            case "2":
                                title.AppendText(copy.Rows[0]["TITLENAME"] + "");
                               
                                // fontmodid maps 1 to 3 onto Heading1 to Heading3 and 4 onto
                                // Quote. Any other value leaves the paragraph's style unchanged.
                                switch (copy.Rows[0]["fontmodid"] + "")
                                {
                                    case "1":
                                        title.ApplyStyle(BuiltinStyle.Heading1);
                                        break;
                                    case "2":
                                        title.ApplyStyle(BuiltinStyle.Heading2);
                                        break;
                                    case "3":
                                        title.ApplyStyle(BuiltinStyle.Heading3);
                                        break;
                                    case "4":
                                        title.ApplyStyle(BuiltinStyle.Quote);
                                        break;

                                }
                                // The TITLECONTENT text goes into a new paragraph styled as Quote,
                                // under the heading.
                                title = txsection.AddParagraph();
                                Spire.Doc.Fields.TextRange TITLECONTENT = title.AppendText(copy.Rows[0]["TITLECONTENT"] + "");
                                title.ApplyStyle(BuiltinStyle.Quote);
                                break;
                            case "3":
                                title.AppendText(copy.Rows[0]["TITLENAME"] + "");
                                title.Format.HorizontalAlignment = HorizontalAlignment.Left;
                                switch (copy.Rows[0]["fontmodid"] + "")
                                {
                                    case "1":
                                        title.ApplyStyle(BuiltinStyle.Heading1);
                                        break;
                                    case "2":
                                        title.ApplyStyle(BuiltinStyle.Heading2);
                                        break;
                                    case "3":
                                        title.ApplyStyle(BuiltinStyle.Heading3);
                                        break;
                                    case "4":

                                        title.ApplyStyle(BuiltinStyle.Quote);
                                        break;

                                }
                                title = txsection.AddParagraph();
                                // Downloads the image synchronously from the URL in TITLEIMG. A
                                // network or image-format error throws out of Mulu and ends the
                                // whole run.
                                System.Drawing.Image TITLEIMG = System.Drawing.Image.FromStream(WebRequest.Create(copy.Rows[0]["TITLEIMG"] + "").GetResponse().GetResponseStream());
                                Spire.Doc.Fields.DocPicture imgg = title.AppendPicture(TITLEIMG);
                                break;
                        }

                    }
                    else
                    {
                        // The table follows the title paragraph; ResetCells below creates its rows
                        // and columns.
                        Spire.Doc.Table tableDoc = txsection.AddTable(true);
                        title.AppendText(copy.Rows[0]["TITLENAME"] + "");

                        switch (copy.Rows[0]["fontmodid"] + "")
                        {
                            case "1":
                                title.ApplyStyle(BuiltinStyle.Heading1);
                                break;
                            case "2":
                                title.ApplyStyle(BuiltinStyle.Heading2);
                                break;
                            case "3":
                                title.ApplyStyle(BuiltinStyle.Heading3);
                                break;
                            case "4":
                                title.ApplyStyle(BuiltinStyle.Quote);
                                break;
                        }
                        // Indents the table 34 points from the left margin.
                        tableDoc.TableFormat.LeftIndent = 34;
                        bool ck = false;
                        List<String> ls = new List<String>();
                        // ls holds the display column names in order, and cell index p lines up
                        // with these entries.
                        foreach (Object cloumn in table.Columns)
                        {
                            ls.Add(cloumn + "");
                        }
                        // Only type "1" gets a header row. ck records this, so every data-row
                        // index and merge-rule row below shifts down by one.
                        if (copy.Rows[0]["TABLETYPE"] + "" == "1")
                        {
                            //为表格增加行数和列数
                            tableDoc.ResetCells(table.Rows.Count + 1, table.Columns.Count);
                            //修改表格首行单元格背景颜色
                            Spire.Doc.TableRow FristRow = tableDoc.Rows[0];
                            FristRow.IsHeader = true;
                            //设置表格第一行行高
                            FristRow.Height = 20;
                            //定义表格第一行行高类型
                            FristRow.HeightType = TableRowHeightType.Exactly;
                            //定义表格第一行单元格底纹颜色
                            FristRow.RowFormat.BackColor = Color.FromName(sq["GridHeadFontColor"]+"");
                            //填充表头
                            for (int b = 0; b < ls.Count; b++)
                            {
                                #region
                                // The last three characters of a column name act as a width when
                                // they are all digits. "名称120" gives width 120 and header "名称".
                                // Names shorter than three characters are tested whole ("ID" is
                                // not numeric), and a name of exactly three digits leaves an empty
                                // header.
                                var colunwidth = ls[b].Substring((ls[b].Length > 3 ? ls[b].Length : 3) - 3);
                                bool isNumber = Regex.IsMatch(colunwidth, @"^\d+$");//判断字符串是否为数字
                                //字段头设置居中 垂直居中
                                FristRow.Cells[b].CellFormat.VerticalAlignment = VerticalAlignment.Middle;
                                Spire.Doc.Documents.Paragraph Sph = FristRow.Cells[b].AddParagraph();
                                Sph.Format.HorizontalAlignment = HorizontalAlignment.Center;
                                if (isNumber)
                                {
                                    ls[b] = ls[b].Substring(0, ls[b].Length - 3);
                                    tableDoc[0, b].Width = int.Parse(colunwidth);
                                }
                                // Applies Normal, which carries the table-header font, to the
                                // cell's first paragraph; bold is then set on the text run itself.
                                tableDoc[0, b].Paragraphs[0].ApplyStyle(BuiltinStyle.Normal);
                                Spire.Doc.Fields.TextRange TR = Sph.AppendText(ls[b]);
                                TR.CharacterFormat.Bold = true;
                                #endregion

                            }
                            ck = true;
                        }
                        else
                        { tableDoc.ResetCells(table.Rows.Count, table.Columns.Count); }

                        for (int x = 0; x < table.Rows.Count; x++)
                        {
                            // The table row index is x + 1 when a header row exists, otherwise x.
                            Spire.Doc.TableRow dataRow = ck ? tableDoc.Rows[x + 1] : tableDoc.Rows[x];
                            //设置表格数据行行高
                            dataRow.Height = 20;
                            //定义表格数据行行高类型
                            dataRow.HeightType = TableRowHeightType.Exactly;
                            //定义表格数据行单元格底纹颜色
                            dataRow.RowFormat.BackColor = Color.Empty;
                            // The fixed height of 20 is replaced by ROWHEIGHT from the matching
                            // row of copy, which must parse as an integer.
                            dataRow.Height = int.Parse(copy.Rows[x]["ROWHEIGHT"] + "");
                            for (int p = 0; p < table.Columns.Count; p++)
                            {
                                // Same width suffix test as the header, so a width-bearing column
                                // is sized in every data row as well.
                                var colunwidth = ls[p].Substring((ls[p].Length > 3 ? ls[p].Length : 3) - 3);
                                bool isNumber = Regex.IsMatch(colunwidth, @"^\d+$");//判断字符串是否为数字
                                //单元格垂直居中
                                dataRow.Cells[p].CellFormat.VerticalAlignment = VerticalAlignment.Middle;
                                ((Spire.Doc.Body)dataRow.Cells[p]).AddParagraph().AppendText(table.Rows[x][p] + "");
                                // Within a table, a row whose TABLETYPE is "3" and whose cell text
                                // is "图片" marks an image cell. The marker text is cleared and the
                                // picture from that row's TITLEIMG URL is added to the same
                                // paragraph.
                                if (copy.Rows[x]["TABLETYPE"] + "" == "3" && table.Rows[x][p] + "" == "图片")
                                {
                                    //替换标签
                                    Spire.Doc.Documents.TextSelection arr = document.FindString("图片", false, true);
                                    Spire.Doc.Fields.TextRange range = arr.GetAsOneRange();
                                    range.Text = "";

                                    dataRow.Cells[p].Paragraphs[0].Format.HorizontalAlignment = HorizontalAlignment.Center;
                                    System.Drawing.Image TITLEIMG = System.Drawing.Image.FromStream(WebRequest.Create(copy.Rows[x]["TITLEIMG"] + "").GetResponse().GetResponseStream());

                                    Spire.Doc.Fields.DocPicture imgg = dataRow.Cells[p].Paragraphs[0].AppendPicture(TITLEIMG);
                                    // Image size comes from the row height: height is ROWHEIGHT
                                    // minus a seventh, and width is ROWHEIGHT times the aspect
                                    // ratio. For ROWHEIGHT 70 and a 200×100 image, the ratio is 2,
                                    // height is 70 − 10 = 60 and width is 140.
                                    float width = (float)TITLEIMG.Width / (float)TITLEIMG.Height;
                                    imgg.Height = int.Parse(copy.Rows[x]["ROWHEIGHT"] + "") - float.Parse(copy.Rows[x]["ROWHEIGHT"] + "") / 7;
                                    imgg.Width = (int.Parse(copy.Rows[x]["ROWHEIGHT"] + "") * width);
                                }
                                if (isNumber)
                                {
                                    tableDoc[ck ? x + 1 : x, p].Width = int.Parse(colunwidth);
                                }
                                // Data cells use Quote, the body-text style from the settings row.
                                tableDoc[ck ? x + 1 : x, p].Paragraphs[0].ApplyStyle(BuiltinStyle.Quote);

                            }
                        }

                        // Merge rules come from the first row's Cellmerge value only.
                        if (copy.Columns.Contains("Cellmerge"))
                        {
                            // An empty rule means nothing is left for this block, so the loop
                            // moves to the next result table.
                            if (string.IsNullOrWhiteSpace(copy.Rows[0]["Cellmerge"] + "")) continue;
                            try
                            {
                                // Splits at the first ':' into rules, separated by '|', and texts,
                                // separated by ':', with the nth text belonging to the nth rule.
                                // Trailing separators are trimmed first, so "a|b|" and "x:y:" each
                                // yield two entries.
                                int s = copy.Rows[0]["Cellmerge"].ToString().IndexOf(":");
                                string xh = copy.Rows[0]["Cellmerge"].ToString().Substring(0, s);
                                string xl = copy.Rows[0]["Cellmerge"].ToString().Substring(s + 1);
                                string[] wz = xl.Trim().TrimEnd(':').Split(':');
                                string[] data = xh.Trim().TrimEnd('|').Split('|');
                                for (int c = 0; c < data.Count(); c++)
                                {
                                    int rowcount = 0;
                                    // Each rule reads "startRow-endRow,startCol-endCol"; SecRow
                                    // holds the start column and SecColumn the end column. For
                                    // example, "1-2,0-1" with text "合计" and a header row shifts
                                    // rows to 2–3 and puts "合计" centred in cell [2,0]. Columns 0–1
                                    // are then merged on rows 2 and 3, and column 0 is merged
                                    // vertically over rows 2–3.
                                    string[] arr = data[c].Trim().Split(',');
                                    int a = arr[0].IndexOf("-");
                                    int b = arr[1].IndexOf("-");
                                    int FirstRowStart=rowcount = int.Parse(arr[0].Substring(0, a));
                                    int FirstRow = int.Parse(arr[0].Substring(a + 1));
                                    if (ck)
                                    {
                                        rowcount = FirstRowStart = FirstRowStart + 1;
                                        FirstRow++;
                                    };
                                    int SecRow = int.Parse(arr[1].Substring(0, b));
                                    int SecColumn = int.Parse(arr[1].Substring(b + 1));
                                    // Any text already in the rule's first cell is replaced by the
                                    // rule text.
                                    tableDoc[rowcount, SecRow].Paragraphs.Clear();
                                    tableDoc[rowcount, SecRow].AddParagraph().AppendText(wz[c]);
                                    tableDoc[rowcount, SecRow].Paragraphs[0].Format.HorizontalAlignment = HorizontalAlignment.Center;

                                    // A multi-row rule merges horizontally on every row from start
                                    // to end inclusive, then merges the first column vertically. A
                                    // single-row rule needs one horizontal merge. An end row
                                    // before the start row only sets the text.
                                    if (FirstRow - FirstRowStart > 0)
                                    {
                                        for (; !(FirstRow - FirstRowStart < 0); FirstRowStart++)
                                        {

                                            tableDoc.ApplyHorizontalMerge(FirstRowStart, SecRow, SecColumn);
                                        }
                                        //跨行 纵向合并
                                        tableDoc.ApplyVerticalMerge(SecRow, rowcount, FirstRow);
                                    }
                                    else if (FirstRow - FirstRowStart == 0)
                                    {
                                        tableDoc.ApplyHorizontalMerge(FirstRowStart, SecRow, SecColumn);
                                    }

                                }

                            }
                            catch (Exception ex)
                            {
                                // A parse or index error in the rules appears in a message box
                                // with the full exception, and generation continues with the next
                                // block.
                                MessageUtil.Show("设置合并规则出错请检查：" + ex);
                            };
                        }
                    }

                }
               
            }
            // Marshalled with Invoke because Mulu runs on the worker thread. With fileCount 1, one
            // step gives value 1 and the text "100%".
            this.Invoke(new EventHandler(delegate
            {
                lbl_progress.PerformStep();

                double i = this.fileCount;
                double value = lbl_progress.Value;
                lbl_progress.Text = (value / i * 100) + "%";
                lbl_progress.Refresh();
            }));
            RefreshLogUIThread(string.Format("{0}=========》生成成功.\r\n", modelName));
            //创建目录

            string filename = modelName + "word文档" + DateTime.Now.ToString("yyyyMMddHHmmss") + "Sample.docx";
            // The contents section gets a centred "目 录" paragraph and a table of contents for
            // heading levels 1 to 9, appended to the section's first paragraph.
            // UpdateTableOfContents then fills it from the body's heading paragraphs.
            Spire.Doc.Documents.Paragraph Cataloging = msection.AddParagraph();
            Spire.Doc.Fields.TextRange catalog = Cataloging.AppendText("目 录");
            catalog.CharacterFormat.Bold = true;
            catalog.CharacterFormat.TextColor = System.Drawing.Color.CadetBlue;
            document.Sections[1].Paragraphs.Insert(0, Cataloging);
            Cataloging.Format.HorizontalAlignment = HorizontalAlignment.Center;
            document.Sections[1].Paragraphs[0].AppendTOC(1, 9);
            document.Sections[1].Paragraphs[0].ApplyStyle(BuiltinStyle.Heading1);
            document.UpdateTableOfContents();
            // The cover is built last, but sections keep their creation order, so it still comes
            // first. Seven paragraphs are added and only the seventh gets text; the first six
            // serve as vertical spacing.
            Spire.Doc.Documents.Paragraph Cover = wordSection.AddParagraph();
            Cover = wordSection.AddParagraph();
            Cover = wordSection.AddParagraph();
            Cover = wordSection.AddParagraph();
            Cover = wordSection.AddParagraph();
            Cover = wordSection.AddParagraph();
            Cover = wordSection.AddParagraph();
            Cover.Format.HorizontalAlignment = HorizontalAlignment.Center;
            Cover.AppendText(t.Rows[0]["ERP_WORDTitle"] + "\n");
            // The second cover line is the subsystem name, or empty when that query returned no
            // rows.
            Cover.AppendText(n.Rows.Count > 0 ? n.Rows[0]["name"] + "" : "");
            Cover.ApplyStyle(BuiltinStyle.Title);
            Cover = wordSection.AddParagraph();
            Cover = wordSection.AddParagraph();
            Cover.Format.HorizontalAlignment = HorizontalAlignment.Center;
            // Year and month are joined without padding, so month 3 adds one digit and month 11
            // adds two. The trailing newlines push the next paragraph down the page.
            Cover.AppendText("（ERP-" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + ")" + "\n\n\n\n\n\n\n\n\n\n\n\n");
            Cover.ApplyStyle(BuiltinStyle.Subtitle);
            Cover = wordSection.AddParagraph();
            Cover.AppendText("初稿");
           
            Cover.ApplyStyle(BuiltinStyle.Title);
            // Saved under a relative name in the working directory. The timestamp, down to the
            // second, keeps names distinct between runs, and the file is then opened with the
            // default program.
            document.SaveToFile(filename, FileFormat.Docx);
            WordDocViewer(filename);

            #endregion
        }

        /// <summary>
        /// Opens a file with its associated program; any error is swallowed.
        /// </summary>
        public static void WordDocViewer(string fileName)
        {
            try
            {
                Process.Start(fileName);

            }
            catch
            {
            }
        }

        #endregion

        #region 控件事件

        private void btn_start_Click(object sender, EventArgs e)
        {
            // Runs synchronously on the UI thread. Generation starts only if it connected and
            // stored a module code.
            Initialization();
            if (!NewInitSuccess || string.IsNullOrEmpty(modelCound)) return;
            try
            {
                //后台线程执行生成开发文档
                var t1 = new Thread(() =>
                {
                    try
                    {
                        Mulu();
                    }
                    catch (Exception ex)
                    {
                        RefreshLogUIThread(DateTime.Now + string.Format("生成失败.原因:{0}.\r\n", ex.Message));
                    }
                });
                // As a background thread, generation does not keep the process alive once the form
                // closes.
                t1.IsBackground = true;
                t1.Start();
            }
            catch (Exception)
            {

                // Only errors from creating or starting the thread reach this handler, and they
                // are rethrown unchanged.
                throw;
            }
          
        }
        private void btn_getout_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

    }
}
