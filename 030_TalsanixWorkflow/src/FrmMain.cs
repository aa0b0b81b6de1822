/*
 * Builds a Word design document from database rows, and can also convert a chosen Word file to
 * PDF. The start button first runs Initialization on the UI thread, which opens the connection,
 * resets WORDtAGID in P_SYSTEMTAB and sets up the progress bar. Only if that sets NewInitSuccess
 * does it start a background thread that runs Mulu. Mulu reads header, title and style settings,
 * then calls Worddata for tag ids 1 to 49. It turns each returned table into a title with text, a
 * picture or a Word table in the body section, adds a table of contents and a cover page, saves a
 * timestamped .docx and opens it. The worker thread reaches the log and the progress bar only
 * through Invoke.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Spire.Doc;
using Spire.Doc.Fields;
using System.Threading;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;
using Spire.Doc.Documents;
using System.Linq;
using System.Collections.Generic;
using System.Net;
using HorizontalAlignment = Spire.Doc.Documents.HorizontalAlignment;
using BorderStyle = Spire.Doc.Documents.BorderStyle;




namespace Talsanix.Workflow
{
    public partial class FrmMain : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set to true only by Initialization, after the connection opens and the reset update
        /// succeeds; btn_start_Click clears it first and starts generation only when it is true
        /// again.
        /// </summary>
        bool NewInitSuccess = false;
        /// <summary>
        /// Progress bar maximum; Initialization sets it to 1 and Mulu steps once after every block
        /// is written, so the bar jumps from 0% to 100% in one step.
        /// </summary>
        private int fileCount;

        public string modelCound = string.Empty;//模块ID
        /// <summary>
        /// Used in the success log line and as the first part of the output file name.
        /// </summary>
        public string modelName = string.Empty;//模块名称
        /// <summary>
        /// Mulu reads only its row count, for the first log line of a run.
        /// </summary>
        DataTable masterdt = new DataTable();//主表 表头
        public FrmMain()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Loads a Word file picked through a save dialog, writes it as a PDF and opens the result.
        /// The dialog only supplies a path, and LoadFromFile needs a file that already exists
        /// there.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog openFileDialog1 = new SaveFileDialog();
                openFileDialog1.Title = "选择需要转换的ptf文件";
                openFileDialog1.Filter = "Word文件(*.doc)|*.Docx";
                DialogResult result = openFileDialog1.ShowDialog();
                if (result == DialogResult.OK)
                {
                    WaitForm.ShowForm("word转换中,请稍后...");
                    Document doc = new Document();
                    // Spire.Doc reads the whole file here; a load failure goes to the catch, which
                    // rethrows it to the caller.
                    doc.LoadFromFile(openFileDialog1.FileName);//从Word文件路径中加载Word文档

                    //保存为PDF格式
                    doc.SaveToFile("Sample.pdf", FileFormat.PDF);
                    // The PDF always gets the same relative name, so it lands in the current
                    // working directory and replaces the previous one; FileViewer ignores any
                    // error from opening it.
                    FileViewer("Sample.pdf");
                }
            }
            catch (Exception)
            {

                throw;
            }
            finally
            {
                // Runs on every path out of the try, including a rethrown exception.
                WaitForm.HideForm();
            }


        }


        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialization()
        {
            // Runs on the UI thread, so it may write through RefreshLog directly; any exception is
            // logged, and NewInitSuccess then keeps the false value btn_start_Click gave it.
            try
            {
                RefreshLog(DateTime.Now + "正在初始化平台.\r\n");




                if (DBConfig.Instance.CreateConnection())
                {
                    // The statement has no WHERE clause, so WORDtAGID is cleared on every row of
                    // P_SYSTEMTAB before generation begins; string.Format is given no arguments.
                    SqlHelper.ExecuteNonQuery(string.Format("UPDATE P_SYSTEMTAB SET WORDtAGID=0"));
                    NewInitSuccess = true;
                    RefreshLog(DateTime.Now + "初始化平台成功.\r\n");

                    // One unit of work per run, matching the single PerformStep at the end of
                    // Mulu.
                    fileCount = 1;


                    this.lbl_progress.Value = 0;
                    // Blocks style shows the actual Value; MarqueeAnimationSpeed only affects
                    // Marquee style, so setting it here changes nothing on screen.
                    this.lbl_progress.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
                    this.lbl_progress.Maximum = fileCount;

                    this.lbl_progress.Minimum = 0;
                    this.lbl_progress.MarqueeAnimationSpeed = 100;
                    this.lbl_progress.Step = 1;
                    this.lbl_progress.Text = "0%";
                    lbl_progress.Refresh();



                }
                else
                {
                    // CreateConnection returned false without throwing; the flag stays false and
                    // btn_start_Click returns without starting a thread.
                    RefreshLog(DateTime.Now + " 初始化平台失败.\r\n");
                }

            }
            catch (Exception err)
            {
                RefreshLog(DateTime.Now + string.Format("初始化失败.原因:{0}.\r\n", err.Message));
            }
        }


        /// <summary>
        /// Call only from the UI thread, since it touches txtLog directly. Appending rebuilds the
        /// whole Text string, then moving the caret to the end and scrolling keeps the newest line
        /// in view.
        /// </summary>
        public void RefreshLog(string msg)
        {
            this.txtLog.Text += msg;
            this.txtLog.Select(this.txtLog.TextLength, 0);
            this.txtLog.ScrollToCaret();
        }


        public void RefreshLogUIThread(string msg)
        {
            // Invoke runs the append on the UI thread and blocks the worker until it finishes, so
            // log lines appear in the order the worker writes them.
            this.Invoke(new EventHandler(delegate
            {
                txtLog.Text += msg;
                txtLog.Select(txtLog.TextLength, 0);
                txtLog.ScrollToCaret();
            }));
        }

        /// 展示事件
        private void FileViewer(string fileName)
        {
            try
            {
                // Opens the file with its associated program; every exception is swallowed, so a
                // failed open leaves nothing in the log.
                System.Diagnostics.Process.Start(fileName);
            }
            catch
            {
            }
        }

        /// 获取word数据
        private DataSet Worddata(string modid, int tagid, int mid)
        {
            // Parameters are bound by name to pr_system_File01: modid as VarChar(15), tagid and
            // Mid as Int.
            SqlParameter[] param = new SqlParameter[]{

                        new SqlParameter("@modid", SqlDbType.VarChar,15),  
            new SqlParameter("@tagid", SqlDbType.Int),
                       new SqlParameter("@Mid", SqlDbType.Int),
                };
            param[0].Value = modid;
            param[1].Value = tagid;
            param[2].Value = mid;
            // Each table in the returned set becomes one block in Mulu; a set with no tables, or
            // with empty tables, adds nothing to the document.
            DataSet dt = SqlHelper.ExecuteDataSet(CommandType.StoredProcedure, "pr_system_File01", "#ba_firstpage", param);
            return dt;
        }


        /// <summary>
        /// 生成设计文档
        /// </summary>
        public void Mulu()
        {


            // Runs on the worker thread started by btn_start_Click, so it touches controls only
            // through Invoke; it opens the connection again before reading settings.
            DBConfig.Instance.CreateConnection();
            // Row 0 of this result becomes the page header text; if P_SYSTEMTAB is empty, the
            // Rows[0] access below throws, which ends the run and is logged by the thread's catch.
            DataTable Head = SqlHelper.ExecuteDataTable("select Erp_ItemInfo from p_systemtab");//表头名称

            DataTable ISGET = SqlHelper.ExecuteDataTable("select ERP_WORDTitle from p_systemtab");//查看表头配置
            // Cover name: the first subsystem linked through P_FormMenuConfigTab to any modid in
            // P_ConveWordTmpTab, with '-ERP流程' appended; if nothing matches, the cover shows an
            // empty string in its place.
            DataTable title = SqlHelper.ExecuteDataTable("select top 1 SubSysName+'-ERP流程' as name from P_SubSystemTab where SubSysId in(select SubSysId from P_FormMenuConfigTab where PurviewId in( select  modid from P_ConveWordTmpTab))");//标题
            RefreshLogUIThread(string.Format("开始生成设计文件：（共需要转换设计模块：{0}）\r\n", masterdt.Rows.Count));



            //初始化文档
            RefreshLogUIThread(string.Format("开始智能生成:.\r\n"));
            // Three sections in fixed order: sec1 is the cover, sec2 holds the table of contents
            // and sec3 the body with page header and footer. Sections[1] later refers to sec2.
            Document document = new Document();

            Section sec1 = document.AddSection();
            Section sec2 = document.AddSection();//分页
            Section sec3 = document.AddSection();//页眉页脚

            //标题1样式
            Style style = document.AddStyle(BuiltinStyle.Heading1);
            // Heading1 and Heading2 are applied to the cover paragraphs at the end of Mulu.
            style.CharacterFormat.Font = new Font("FangSong", 24);
            style.CharacterFormat.TextColor = Color.Black;
            style.CharacterFormat.Bold = true;

            //标题2样式
            Style para_style_heading2 = document.AddStyle(BuiltinStyle.Heading2);
            para_style_heading2.CharacterFormat.Font = new Font("FangSong", 16);
            para_style_heading2.CharacterFormat.TextColor = Color.Black;

            ///页眉页脚
            Style para_style = document.AddStyle(BuiltinStyle.Header);
            para_style.CharacterFormat.Font = new Font("Microsoft Yahei", 10);
            para_style.CharacterFormat.TextColor = Color.FromArgb(42, 123, 136);
            // Borders and alignment exist only on paragraph styles, so they are set only when the
            // Header style is one.
            if (para_style is ParagraphStyle)
            {
                (para_style as ParagraphStyle).ParagraphFormat.Borders.Bottom.BorderType = BorderStyle.Single;
                (para_style as ParagraphStyle).ParagraphFormat.Borders.Bottom.Color = Color.FromArgb(42, 123, 136);
                (para_style as ParagraphStyle).ParagraphFormat.Borders.Bottom.LineWidth = 1.5f;
                (para_style as ParagraphStyle).ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Left;
            }
            // Header and footer content is added only to sec3, the section that receives every
            // generated block.
            HeaderFooter header = sec3.HeadersFooters.Header;

            //添加段落文本到页眉
            Paragraph pheader = header.AddParagraph();
            sec1.PageSetup.HeaderDistance = 7;
            sec2.PageSetup.HeaderDistance = 7;
            sec1.PageSetup.FooterDistance = 7;
            sec2.PageSetup.FooterDistance = 7;
            // Adding "" turns a DBNull value into empty text instead of failing; the same pattern
            // is used for every database value in this method.
            pheader.AppendText(Head.Rows[0]["Erp_ItemInfo"] + "");
            pheader.ApplyStyle(BuiltinStyle.Header);

            #region 页脚区域
            HeaderFooter footer = sec3.HeadersFooters.Footer;


            //添加段落文本到页脚
            Paragraph pfooter = footer.AddParagraph();
            TextRange footerText = pfooter.AppendText("地址：示例省示例市示例路1号                 电话：000-00000000/000" +
                "-00000000             ");
            // Page and page-count fields, so the footer ends with the current page, ' of ' and the
            // total number of pages.
            pfooter.AppendField("页码", FieldType.FieldPage);
            pfooter.AppendText(" of ");
            pfooter.AppendField("总页数", FieldType.FieldNumPages);
            pfooter.Format.Borders.Top.BorderType = BorderStyle.Single;
            pfooter.Format.Borders.Top.Color = Color.FromArgb(42, 123, 136);
            pfooter.Format.Borders.Top.LineWidth = 1.5f;
            sec3.PageSetup.FooterDistance = 7;
            sec3.PageSetup.HeaderDistance = 7;
            #endregion

            #region 样式设置

            // Style settings come from the P_WordFileSetTab row with Mid 0; Rows[0] throws if no
            // such row exists.
            DataTable dtSetting = SqlHelper.ExecuteDataTable(string.Format("select * from P_WordFileSetTab where Mid='{0}'", 0));
            DataRow style1 = dtSetting.Rows[0];

            // Title, Subtitle, Emphasis and Quote are the four styles that fontmodid 1 to 4 select
            // for block titles. Size goes through Convert.ToInt32 and bold through
            // Convert.ToBoolean, so those columns need text such as '12' and 'True'.
            Style Stytlesetting = document.AddStyle(BuiltinStyle.Title);
            Stytlesetting.CharacterFormat.Font = new Font(style1["TitleFont1"] + "", Convert.ToInt32(style1["TitleFontSize1"] + ""));
            Stytlesetting.CharacterFormat.Bold = Convert.ToBoolean(style1["TitleFontBoid1"] + "");
            Stytlesetting.CharacterFormat.TextColor = Color.FromName(style1["TitleFontColor1"] + "");




            Style Stytlesetting1 = document.AddStyle(BuiltinStyle.Subtitle);
            Stytlesetting1.CharacterFormat.Font = new Font(style1["TitleFont2"] + "", Convert.ToInt32(style1["TitleFontSize2"] + ""));
            Stytlesetting1.CharacterFormat.TextColor = Color.FromName(style1["TitleFontColor2"] + "");

            Stytlesetting1.CharacterFormat.Bold = Convert.ToBoolean(style1["TitleFontBoid2"] + "");




            Style Stytlesetting3 = document.AddStyle(BuiltinStyle.Emphasis);
            Stytlesetting3.CharacterFormat.Font = new Font(style1["TitleFont3"] + "", Convert.ToInt32(style1["TitleFontSize3"] + ""));
            Stytlesetting3.CharacterFormat.TextColor = Color.FromName(style1["TitleFontColor3"] + "");

            Stytlesetting3.CharacterFormat.Bold = Convert.ToBoolean(style1["TitleFontBoid3"] + "");



            // Normal is applied to the header-row cells of type 1 tables.
            Style Stytlesettingem = document.AddStyle(BuiltinStyle.Normal);
            Stytlesettingem.CharacterFormat.Font = new Font(style1["GridHeadFont"] + "", Convert.ToInt32(style1["GridHeadFontSize"] + ""));

            Stytlesettingem.CharacterFormat.Bold = Convert.ToBoolean(style1["GridHeadFontBoid"] + "");


            // Quote styles the body text of type 2 blocks and every data cell of a table.
            Style Stytlesettingrow = document.AddStyle(BuiltinStyle.Quote);
            Stytlesettingrow.CharacterFormat.Font = new Font(style1["TexFontItalic"] + "", Convert.ToInt32(style1["TextFontSize"] + ""));
            Stytlesettingrow.CharacterFormat.Bold = Convert.ToBoolean(style1["Textfontboid"] + "");
            Stytlesettingrow.CharacterFormat.TextColor = Color.FromName(style1["TextfontColor"] + "");






            //创建项目符号列表样式
            ListStyle style6 = new ListStyle(document, ListType.Bulleted);
            style6.Name = "bulletList";



            document.ListStyles.Add(style6);


            #endregion



            #region 生成文档

            // Requests tag ids 1 to 49 in turn, always with Mid 0. Blocks are written in tag
            // order, then in table order within each result.
            for (int i = 1; i < 50; i++)
            {

                DataSet ds = Worddata(modelCound, i, 0);


                for (int j = 0; j < ds.Tables.Count; j++)
                {
                    DataTable dt = ds.Tables[j];
                    // Tables that are null or have no rows produce nothing.
                    if (dt == null || dt.Rows.Count == 0)
                    {
                        continue;
                    }

                    // dt1 keeps every column, so metadata such as TABLETYPE and ROWHEIGHT can
                    // still be read per row. The loop removes those columns from dt, leaving only
                    // the columns shown in the Word table. Enumerating the copy also avoids
                    // changing the collection being iterated.
                    DataTable dt1 = dt.Copy();

                    foreach (DataColumn d in dt1.Columns)
                    {
                        if (d.ColumnName.Equals("TABLETYPE") || d.ColumnName.Equals("TITLENAME") || d.ColumnName.Equals("TITLECONTENT") || d.ColumnName.Equals("ROWHEIGHT") || d.ColumnName.Equals("TITLEIMG") || d.ColumnName.Equals("fontmodid") || d.ColumnName.Equals("Cellmerge"))
                            dt.Columns.Remove(d.ColumnName);
                    }



                    // Created before the branch, so in the table case the title sits above the
                    // table that AddTable appends afterwards.
                    Paragraph para3 = sec3.AddParagraph();
                    // && binds tighter than ||, so type 2 always takes this branch, while type 3
                    // takes it only with a single row. Multi-row type 3 blocks, type 1 and any
                    // other type become tables.
                    if (dt1.Rows[0]["TABLETYPE"] + "" == "2" || dt1.Rows[0]["TABLETYPE"] + "" == "3" && dt1.Rows.Count == 1)
                    {




                        switch (dt1.Rows[0]["TABLETYPE"] + "")
                        {
                            case "2":
                                para3.AppendText(dt1.Rows[0]["TITLENAME"] + "");

                                // A fontmodid outside 1 to 4 leaves the title paragraph in its
                                // default style.
                                switch (dt1.Rows[0]["fontmodid"] + "")
                                {
                                    case "1":
                                        para3.ApplyStyle(BuiltinStyle.Title);
                                        break;

                                    case "2":
                                        para3.ApplyStyle(BuiltinStyle.Subtitle);
                                        break;
                                    case "3":
                                        para3.ApplyStyle(BuiltinStyle.Emphasis);
                                        break;
                                    case "4":
                                        para3.ApplyStyle(BuiltinStyle.Quote);
                                        break;
                                }
                                para3 = sec3.AddParagraph();
                                // TITLECONTENT from the first row goes into its own paragraph
                                // below the title, always in Quote style.
                                TextRange text3 = para3.AppendText(dt1.Rows[0]["TITLECONTENT"] + "");

                                para3.ApplyStyle(BuiltinStyle.Quote);
                                  
                                   
                                break;
                            case "3":
                                para3.AppendText(dt1.Rows[0]["TITLENAME"] + "");
                                para3.Format.HorizontalAlignment = HorizontalAlignment.Left;
                                switch (dt1.Rows[0]["fontmodid"] + "")
                                {
                                    case "1":
                                        para3.ApplyStyle(BuiltinStyle.Title);
                                        break;
                                    case "2":
                                        para3.ApplyStyle(BuiltinStyle.Subtitle);
                                        break;
                                    case "3":
                                        para3.ApplyStyle(BuiltinStyle.Emphasis);
                                        break;
                                    case "4":
                                        para3.ApplyStyle(BuiltinStyle.Quote);
                                        break;

                                }
                                para3 = sec3.AddParagraph();
                                // Downloads the picture from the TITLEIMG URL synchronously on the
                                // worker thread. A failure here is not caught locally, so it ends
                                // the whole run and is logged by the thread's catch.
                                Image image = Image.FromStream(WebRequest.Create(dt1.Rows[0]["TITLEIMG"] + "").GetResponse().GetResponseStream());

                                // No width or height is set here, unlike pictures placed in table
                                // cells.
                                var picture = para3.AppendPicture(image);



                                break;

                        }
                    }

                    else
                    {
                        //创建表格
                        Table table3 = sec3.AddTable(true);
                        para3.AppendText(dt1.Rows[0]["TITLENAME"] + "");

                        switch (dt1.Rows[0]["fontmodid"] + "")
                        {
                            case "1":
                                para3.ApplyStyle(BuiltinStyle.Title);
                                break;

                            case "2":
                                para3.ApplyStyle(BuiltinStyle.Subtitle);
                                break;
                            case "3":
                                para3.ApplyStyle(BuiltinStyle.Emphasis);
                                break;
                            case "4":
                                para3.ApplyStyle(BuiltinStyle.Quote);
                                break;


                        }
                        // Indents the table by 34 from the left.
                        table3.TableFormat.LeftIndent = 34;

                        bool isHeadRow = false;
                        // Display column names taken from dt; copying them lets the header loop
                        // strip a width suffix without renaming the DataTable columns.
                        List<string> str = new List<string>();
                        foreach (object c in dt.Columns)
                        {
                            str.Add(c + "");
                        }
                        if (dt1.Rows[0]["TABLETYPE"] + "" == "1")
                        {



                            // One extra row on top holds the column names; isHeadRow records this
                            // one-row offset, which the data rows and merge ranges follow.
                            table3.ResetCells(dt.Rows.Count + 1, dt.Columns.Count);
                            TableRow headerRow = table3.Rows[0];
                            headerRow.IsHeader = true;
                            headerRow.Height = 20;
                            headerRow.HeightType = TableRowHeightType.Exactly;
                            // Header background comes from the GridHeadFontColor setting, read as
                            // a color name.
                            headerRow.RowFormat.BackColor = Color.FromName(style1["GridHeadFontColor"] + "");







                            for (int a = 0; a < str.Count; a++)
                            {



                                // When the last three characters of a column name are all digits,
                                // they set the column width. For example, '名称120' gives suffix
                                // '120', header text '名称' and width 120. A name that is exactly
                                // three digits is tested whole and leaves empty header text.
                                string widthSuffix = str[a].Substring(str[a].Length > 3 ? str[a].Length - 3 : 0); //判断列名是否是制定长度
                                bool hasWidth = System.Text.RegularExpressions.Regex.IsMatch(widthSuffix, @"^\d+$");//判断是否有制定长度格式

                                headerRow.Cells[a].CellFormat.VerticalAlignment = VerticalAlignment.Middle;//设置内容垂直



                                Paragraph CP = headerRow.Cells[a].AddParagraph();
                                CP.Format.HorizontalAlignment = HorizontalAlignment.Center;//设置表头水平
                                if (hasWidth)
                                {
                                    str[a] = str[a].Substring(0, str[a].Length - 3);
                                    // Sets the width on the header cell; data cells get the same
                                    // value in the row loop.
                                    table3[0, a].Width = int.Parse(widthSuffix);
                                }

                                //设置单元格内容格式


                                table3[0, a].Paragraphs[0].ApplyStyle(BuiltinStyle.Normal);

                                // Header text is bold on top of the Normal style.
                                TextRange text1 = CP.AppendText(str[a]);
                                text1.CharacterFormat.Bold = true;
                            }
                            isHeadRow = true;
                        }
                        else
                        {
                            table3.ResetCells(dt.Rows.Count, dt.Columns.Count);
                        }

                        // dt and dt1 hold the same rows in the same order, so row r's height, type
                        // and image URL come from dt1.Rows[r].
                        for (int r = 0; r < dt.Rows.Count; r++)
                        {


                            TableRow tableRow = isHeadRow ? table3.Rows[r + 1] : table3.Rows[r];
                            tableRow.HeightType = TableRowHeightType.Exactly;
                            tableRow.RowFormat.BackColor = Color.Empty ;
                            // Row height is exact and comes from ROWHEIGHT, which must convert to
                            // an integer.
                            tableRow.Height = Convert.ToInt32(dt1.Rows[r]["ROWHEIGHT"] + "");


                            for (int c = 0; c < dt.Columns.Count; c++)
                            {
                                string colName = dt.Columns[c].ColumnName;
                                string widthSuffix = colName.Substring(colName.Length > 3 ? colName.Length - 3 : 0); //判断列名是否是制定长度
                                bool hasWidth = System.Text.RegularExpressions.Regex.IsMatch(widthSuffix, @"^\d+$");//判断是否有制定长度格式

                                tableRow.Cells[c].CellFormat.VerticalAlignment = VerticalAlignment.Middle;//设置内容垂直
                                // Cell text is the value as a string; a DBNull value becomes
                                // empty.
                                tableRow.Cells[c].AddParagraph().AppendText(dt.Rows[r][c] + "");

                                // In type 3 tables, a cell whose whole text is '图片' is a
                                // placeholder that is replaced by the row's TITLEIMG picture.
                                if (dt1.Rows[r]["TABLETYPE"] + "" == "3" && dt.Rows[r][c] + "" == "图片")
                                {

                                    try
                                    {
                                      
                                            // Searches the whole document, ignoring case and
                                            // matching whole words, and blanks the text of the
                                            // match returned. Errors here or in the download are
                                            // shown through MessageUtil, and generation goes on
                                            // with the next cell.
                                            var resultCollections = document.FindString("图片", false, true);
                                            var resultRange = resultCollections.GetAsOneRange();
                            
                                            resultRange.Text = "";

                                            tableRow.Cells[c].Paragraphs[0].Format.HorizontalAlignment = HorizontalAlignment.Center;
                                            Image image = Image.FromStream(WebRequest.Create(dt1.Rows[r]["TITLEIMG"] + "").GetResponse().GetResponseStream());

                                            var picture = tableRow.Cells[c].Paragraphs[0].AppendPicture(image);  //在段落位置追加图片
                                            float a = (float)image.Width / image.Height;  //获取图片原始宽高比、
                                            // Picture height is six sevenths of the row height,
                                            // and the width keeps the image's aspect ratio scaled
                                            // from the full row height. For example, ROWHEIGHT 70
                                            // and a 200×100 image give height 70 - 10 = 60 and
                                            // width 70 × 2 = 140.
                                            picture.Height = Convert.ToInt32(dt1.Rows[r]["ROWHEIGHT"] + "") - Convert.ToSingle(dt1.Rows[r]["ROWHEIGHT"] + "") / 7;  //设置图片高
                                            picture.Width = Convert.ToInt32(dt1.Rows[r]["ROWHEIGHT"] + "") * a;  //使宽高比等于原始宽高比
                                    }
                                    catch (Exception cg)
                                    {

                                        MessageUtil.Show(cg);
                                    }



                                }



                                if (hasWidth)
                                {


                                    // Applies the width suffix from the column name, the same
                                    // value given to the header cell.
                                    tableRow.Cells[c].Width = int.Parse(widthSuffix);
                                }

                             
                                //设置单元格内容格式
                                table3[isHeadRow ? r + 1 : r, c].Paragraphs[0].ApplyStyle(BuiltinStyle.Quote);

                            }
                        }


                        #region 合并单元格

                        // Merges come only from the first row's Cellmerge value, written as
                        // 'rows,cols|rows,cols:text:text'. Each rows and cols part is 'start-end',
                        // and each text goes into the top-left cell of its range.
                        if (dt1.Columns.Contains("Cellmerge"))
                        {

                            // An empty or whitespace value skips merging; continue moves straight
                            // on to the next table of the result.
                            if (string.IsNullOrWhiteSpace(dt1.Rows[0]["Cellmerge"] + ""))
                                continue;
                            try
                            {
                                // Splits at the first ':', with ranges before it and texts after.
                                // For example, '0-1,0-2|2-2,1-3:Total:Sum' gives ranges '0-1,0-2'
                                // and '2-2,1-3' and texts 'Total' and 'Sum'.
                                int indexsplit = dt1.Rows[0]["Cellmerge"].ToString().IndexOf(":");
                                string str4 = dt1.Rows[0]["Cellmerge"].ToString().Substring(0, indexsplit);
                                string str5 = dt1.Rows[0]["Cellmerge"].ToString().Substring(indexsplit + 1);
                                string[] strSz = str5.Trim().TrimEnd(':').Split(':');//数值
                                string[] strRc = str4.Trim().TrimEnd('|').Split('|');//R,C
                                // The z-th range is paired with the z-th text. A parse failure or
                                // missing text is caught below and stops the remaining merges for
                                // this table.
                                for (int z = 0; z < strRc.Count(); z++)
                                {

                                    int tob = 0;

                                    string[] splitStr = strRc[z].Trim().Split(',');

                                    int indexR = splitStr[0].IndexOf("-");
                                    int indexC = splitStr[1].IndexOf("-");
                                    int startRow = tob = int.Parse(splitStr[0].Substring(0, indexR));
                                    int endRow = int.Parse(splitStr[0].Substring(indexR + 1));
                                    // Range rows count data rows from 0, so with a header row they
                                    // shift down by one; '0-1' becomes table rows 1 to 2.
                                    if (isHeadRow)
                                    {
                                        tob = startRow = startRow + 1;
                                        endRow = endRow + 1;
                                    }
                                    int startCol = int.Parse(splitStr[1].Substring(0, indexC));
                                    int endCol = int.Parse(splitStr[1].Substring(indexC + 1));

                                    //清空文本
                                    table3[tob, startCol].Paragraphs.Clear();

                                    table3[tob, startCol].AddParagraph().AppendText(strSz[z]);
                                    table3[tob, startCol].Paragraphs[0].Format.HorizontalAlignment = HorizontalAlignment.Center;
                                    // For several rows, each row from startRow to endRow is merged
                                    // across startCol to endCol, then column startCol is merged
                                    // downward. The first example range merges columns 0 to 2 in
                                    // rows 1 and 2, then column 0 over rows 1 and 2. A single row
                                    // gets only the horizontal merge, and endRow below startRow
                                    // merges nothing.
                                    if (endRow - startRow > 0)
                                    {
                                        while (!(endRow - startRow < 0))
                                        {
                                            table3.ApplyHorizontalMerge(startRow, startCol, endCol);

                                            startRow++;
                                        }

                                        // tob still holds the first row, because the loop has
                                        // moved startRow past endRow.
                                        table3.ApplyVerticalMerge(startCol, tob, endRow);
                                    }
                                    else if (endRow - startRow == 0)
                                    {
                                        table3.ApplyHorizontalMerge(startRow, startCol, endCol);
                                    }


                                }
                            }
                            catch (Exception ce)
                            {
                                // Logged through Invoke because this runs on the worker thread;
                                // merges already applied to the table remain.
                                RefreshLogUIThread(DateTime.Now + string.Format("生成失败.原因:{0}.\r\n", ce.Message));


                            }

                        }


                        #endregion
                    }
                }
            }
            #region 生成目录


            // A single step on the UI thread after all tag ids; with fileCount 1, Value becomes 1
            // and Text becomes '100%'.
            this.Invoke((EventHandler)delegate {

                this.lbl_progress.PerformStep();


                double totalCount = fileCount;//总数
                double currCount = this.lbl_progress.Value;//当前
                this.lbl_progress.Text = ((currCount / totalCount) * 100).ToString() + "%";
                lbl_progress.Refresh();



            });



            RefreshLogUIThread(string.Format("{0}=========》生成成功.\r\n", modelName));



            // A relative path, so the file lands in the current working directory; the
            // yyyyMMddHHmmss stamp gives runs in different seconds different names.
            string path = modelName + "word文档" + DateTime.Now.ToString("yyyyMMddHHmmss") + "Sample.docx";

            Paragraph paragraph = sec2.AddParagraph();
            TextRange text = paragraph.AppendText("目 录");
            text.CharacterFormat.Bold = true;

            text.CharacterFormat.TextColor = Color.CadetBlue;
            // Sections[1] is sec2; the heading paragraph is placed at index 0 so that the table of
            // contents is appended to it.
            document.Sections[1].Paragraphs.Insert(0, paragraph);
            paragraph.Format.HorizontalAlignment = HorizontalAlignment.Center;

            //插入文档目录
            //添加普通样式的目录（包含标题等级1至9） 
            document.Sections[1].Paragraphs[0].AppendTOC(1, 9);
            document.Sections[1].Paragraphs[0].ApplyStyle(BuiltinStyle.Title);
            // Builds the table of contents from the headings present now; the cover paragraphs are
            // added to sec1 only after this update.
            document.UpdateTableOfContents();

            #endregion
            // Six empty paragraphs push the cover title down the page; the seventh holds the
            // title.
            Paragraph pgh = sec1.AddParagraph();
            pgh = sec1.AddParagraph();
            pgh = sec1.AddParagraph();
            pgh = sec1.AddParagraph();

            pgh = sec1.AddParagraph();
            pgh = sec1.AddParagraph();

            pgh = sec1.AddParagraph();
            pgh.Format.HorizontalAlignment = HorizontalAlignment.Center;

            // The configured title, a line break and the subsystem name share one Heading1
            // paragraph.
            pgh.AppendText(ISGET.Rows[0]["ERP_WORDTitle"] + "\n");

            pgh.AppendText(title.Rows.Count > 0 ? title.Rows[0]["name"] + "" : "");

            pgh.ApplyStyle(BuiltinStyle.Heading1);


            pgh = sec1.AddParagraph();
            pgh = sec1.AddParagraph();
            pgh.Format.HorizontalAlignment = HorizontalAlignment.Center;
            // Year and month are joined without zero padding, so one- or two-digit months follow
            // the year; the trailing line breaks push '初稿' further down.
            pgh.AppendText("（ERP-" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + ")\n\n\n\n\n\n\n\n\n\n\n\n");
            pgh.ApplyStyle(BuiltinStyle.Heading2);

            pgh = sec1.AddParagraph();
            pgh.AppendText("初稿");

            pgh.ApplyStyle(BuiltinStyle.Heading1);




            //保存并打开文档
            document.SaveToFile(path, FileFormat.Docx);

            // Opens the saved file with its associated program; errors from opening are ignored.
            WordDocViewer(path);
            #endregion
        }





        /// <summary>
        ///打开生成的文档
        /// </summary>
        /// <param name="fileName"></param>
        public static void WordDocViewer(string fileName)
        {
            try
            {
                // Behaves like FileViewer but is static; every exception from starting the viewer
                // is swallowed.
                System.Diagnostics.Process.Start(fileName);
            }
            catch
            {
            }
        }



        /// <summary>
        /// Initialization runs synchronously first; only on success is Mulu started on a thread.
        /// </summary>
        private void btn_start_Click(object sender, EventArgs e)
        {

            NewInitSuccess = false;
            this.Initialization();//初始化平台
            if (!NewInitSuccess)
                return;

            try
            {
                Thread th = new Thread(() =>
                {
                    try
                    {
                        // An exception from Mulu ends that run and is only reported in the log,
                        // through Invoke.
                        Mulu();
                    }
                    catch (Exception ex)
                    {
                        RefreshLogUIThread(DateTime.Now + string.Format("生成失败.原因:{0}.\r\n", ex.Message));
                    }
                });//生成word
                // A background thread does not keep the process alive once all foreground threads
                // have ended.
                th.IsBackground = true;
                th.Start();
            }
            catch (Exception)
            {
                throw;
            }

        }

        private void btn_getout_Click(object sender, EventArgs e)
        {
            Close();
        }

    }
}
