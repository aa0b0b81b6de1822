// Stand-in for DevExpress XtraSpreadsheet's SpreadsheetControl: Document.LoadDocument reads an .xls/.xlsx through ExcelDataReader and shows each sheet read-only in a tab.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using ExcelDataReader;

namespace DevExpress.Spreadsheet
{
    /// <summary>The workbook behind a spreadsheet control.</summary>
    public partial interface IWorkbook
    {
        /// <summary>Loads an .xls or .xlsx file; false when it cannot be read.</summary>
        bool LoadDocument(string fileName);
    }
}

namespace DevExpress.XtraSpreadsheet
{
    public partial class SpreadsheetControl : UserControl
    {
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly Label _message = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.Gray, Text = "(空工作簿)" };
        private bool _enabled = true;

        public SpreadsheetControl()
        {
            Document = new Workbook(this);
            _tabs.Alignment = TabAlignment.Bottom;
            Controls.Add(_message);
        }

        public IWorkbook Document { get; private set; }

        /// <summary>False makes the preview read-only without selection; the sheets can still be switched and scrolled.</summary>
        public new bool Enabled
        {
            get { return _enabled; }
            // This property hides Control.Enabled with new, so setting Enabled through a
            // Control-typed reference changes the base property and skips the grid update below.
            // In DevExpress, Enabled false blocks the control; here it only clears the selection
            // and hides its colour.
            set
            {
                _enabled = value;
                foreach (TabPage page in _tabs.TabPages)
                    foreach (Control c in page.Controls) ApplyEnabled(c as DataGridView);
            }
        }

        private void ApplyEnabled(DataGridView grid)
        {
            if (grid == null) return;
            grid.ReadOnly = true;
            if (!_enabled) grid.ClearSelection();
            grid.DefaultCellStyle.SelectionBackColor = _enabled ? SystemColors.Highlight : grid.DefaultCellStyle.BackColor;
            grid.DefaultCellStyle.SelectionForeColor = _enabled ? SystemColors.HighlightText : grid.DefaultCellStyle.ForeColor;
        }

        internal void ShowSheets(List<KeyValuePair<string, DataTable>> sheets, string error)
        {
            SuspendLayout();
            _tabs.TabPages.Clear();
            Controls.Clear();
            if (error != null || sheets.Count == 0)
            {
                _message.Text = error ?? "(空工作簿)";
                Controls.Add(_message);
                ResumeLayout();
                return;
            }
            foreach (KeyValuePair<string, DataTable> sheet in sheets)
            {
                TabPage page = new TabPage(sheet.Key);
                DataGridView grid = new DataGridView
                {
                    Dock = DockStyle.Fill,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    ReadOnly = true,
                    RowHeadersWidth = 50,
                    BackgroundColor = Color.White,
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None
                };
                grid.DataBindingComplete += delegate
                {
                    for (int i = 0; i < grid.Rows.Count; i++) grid.Rows[i].HeaderCell.Value = (i + 1).ToString();
                    foreach (DataGridViewColumn column in grid.Columns) column.SortMode = DataGridViewColumnSortMode.NotSortable;
                    ApplyEnabled(grid);
                };
                grid.SelectionChanged += delegate { if (!_enabled) grid.ClearSelection(); };
                grid.DataSource = sheet.Value;
                page.Controls.Add(grid);
                _tabs.TabPages.Add(page);
            }
            Controls.Add(_tabs);
            ResumeLayout();
        }
    }

    /// <summary>Reads every sheet of a workbook into a table whose columns are named A, B, C … like the sheet's.</summary>
    public partial class Workbook : IWorkbook
    {
        private readonly SpreadsheetControl _owner;

        internal Workbook(SpreadsheetControl owner) { _owner = owner; }

        public bool LoadDocument(string fileName)
        {
            List<KeyValuePair<string, DataTable>> sheets = new List<KeyValuePair<string, DataTable>>();
            try
            {
                using (FileStream stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
                {
                    do
                    {
                        DataTable table = new DataTable(reader.Name);
                        while (reader.Read())
                        {
                            while (table.Columns.Count < reader.FieldCount) table.Columns.Add(ColumnName(table.Columns.Count), typeof(string));
                            object[] values = new object[table.Columns.Count];
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                object v = reader.GetValue(i);
                                // Every cell becomes text: dates as yyyy-MM-dd HH:mm:ss with a
                                // midnight time dropped, and all other values through
                                // Convert.ToString. The file's number formats are not kept, unlike
                                // DevExpress, which loads typed cells with their formats.
                                values[i] = v == null ? null : v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss").Replace(" 00:00:00", "") : Convert.ToString(v);
                            }
                            table.Rows.Add(values);
                        }
                        sheets.Add(new KeyValuePair<string, DataTable>(string.IsNullOrEmpty(reader.Name) ? "Sheet" + (sheets.Count + 1) : reader.Name, table));
                    } while (reader.NextResult());
                }
            }
            catch (Exception ex)
            {
                _owner.ShowSheets(sheets, "无法读取文件：" + fileName + "\r\n" + ex.Message);
                return false;
            }
            _owner.ShowSheets(sheets, null);
            return true;
        }

        private static string ColumnName(int index)
        {
            string name = "";
            index++;
            while (index > 0)
            {
                int m = (index - 1) % 26;
                name = (char)('A' + m) + name;
                index = (index - 1) / 26;
            }
            return name;
        }
    }
}
