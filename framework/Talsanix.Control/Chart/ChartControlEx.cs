/*
 * A GDI+ chart. SetCharts turns parameter rows into one setting per Y column. CreateChart applies
 * those settings to a DataTable, grouping rows into ChartSeries that hold labels, values and
 * source rows, and then repaints. OnPaint calls Draw, which lays out the title, legend and axes
 * and then draws either a single pie or a combined column/bar/line/area plot. While drawing, it
 * records a rectangle for each data point in _hitAreas, and OnMouseClick matches clicks against
 * those rectangles to set SelectedRow. SetCharts must be called before CreateChart for its
 * settings to apply, and clicks only resolve against the last drawn layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 图表：按图表参数(GetChartParams 的行：ChartType、ArgumentField(X)、ValueField(Y，可逗号分隔多列)、SeriesField(按该列分序列)、Title)
    /// 用 GDI+ 画出数据表的序列(柱形、条形、折线、面积、饼图)
    /// </summary>
    public class ChartControlEx : UserControl
    {
        #region 类型
        /// <summary>
        /// 图表类型
        /// </summary>
        public enum ChartKind { Column, Bar, Line, Area, Pie }

        /// <summary>
        /// 一个序列
        /// </summary>
        public class ChartSeries
        {
            /// <summary>
            /// Arguments, Values and Rows are parallel lists: index i holds one data point's X
            /// label, its Y value and the row it came from.
            /// </summary>
            public string Name;
            public ChartKind Kind;
            public List<string> Arguments = new List<string>();
            public List<double> Values = new List<double>();
            public List<DataRow> Rows = new List<DataRow>();
            public Color Color;
        }

        /// <summary>
        /// One configured Y column. When SeriesField names an existing column, the rows are split
        /// into one series per value of that column.
        /// </summary>
        private class ChartSeriesSetting
        {
            public ChartKind Kind;
            public string XField;
            public string YField;
            public string Name;
            public string SeriesField;
        }
        #endregion

        #region 字段与属性
        /// <summary>
        /// Series take colours in creation order, wrapping after eight. Pie slices take them by
        /// slice index.
        /// </summary>
        private static readonly Color[] Palette = { Color.SteelBlue, Color.DarkOrange, Color.SeaGreen, Color.IndianRed, Color.MediumPurple, Color.Goldenrod, Color.Teal, Color.SlateGray };
        private readonly List<ChartSeriesSetting> _settings = new List<ChartSeriesSetting>();
        private readonly List<ChartSeries> _series = new List<ChartSeries>();
        /// <summary>
        /// Cleared and rebuilt on every Draw, so clicks always match the last drawn layout.
        /// </summary>
        private readonly List<KeyValuePair<RectangleF, DataRow>> _hitAreas = new List<KeyValuePair<RectangleF, DataRow>>();

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 当前序列
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ChartSeries> Series { get { return _series; } }
        /// <summary>
        /// 最后点击的数据点所在行
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataRow SelectedRow { get; private set; }
        #endregion

        #region 构造
        public ChartControlEx()
        {
            // Double-buffered, with a full repaint on resize, because Draw clears the surface and
            // redraws everything each time.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this.BackColor = Color.White;
            this.Size = new Size(500, 300);
        }
        #endregion

        #region 设置
        /// <summary>
        /// 图表参数(DataTable、DataRow 或 DataRow[])
        /// </summary>
        public void SetCharts(object chartParams)
        {
            // Settings are replaced but Title is not, so a Title that is already set takes
            // precedence over titles in the parameters.
            _settings.Clear();
            IEnumerable<DataRow> rows = null;
            if (chartParams is DataTable) rows = (chartParams as DataTable).Rows.Cast<DataRow>();
            else if (chartParams is DataRow) rows = new[] { chartParams as DataRow };
            else if (chartParams is IEnumerable<DataRow>) rows = chartParams as IEnumerable<DataRow>;
            // Any other argument type is ignored and leaves no settings, so CreateChart falls back
            // to its default layout.
            if (rows == null) return;
            foreach (DataRow row in rows)
            {
                string title = ConfigRow.Str(row, "title");
                if (!string.IsNullOrEmpty(title) && string.IsNullOrEmpty(Title)) Title = title;
                // Each comma-separated value field becomes one setting, with seriesname entries
                // matched by position. For example, valuefield "qty,amt" with seriesname
                // "Quantity" gives series named "Quantity" and "amt".
                string[] yFields = ConfigRow.Str(row, "valuefield").Split(',');
                string[] names = ConfigRow.Str(row, "seriesname").Split(',');
                for (int i = 0; i < yFields.Length; i++)
                {
                    if (string.IsNullOrWhiteSpace(yFields[i])) continue;
                    _settings.Add(new ChartSeriesSetting
                    {
                        Kind = ParseChartType(ConfigRow.Str(row, "charttype")),
                        XField = ConfigRow.Str(row, "argumentfield").Trim(),
                        YField = yFields[i].Trim(),
                        Name = i < names.Length && !string.IsNullOrWhiteSpace(names[i]) ? names[i].Trim() : yFields[i].Trim(),
                        SeriesField = ConfigRow.Str(row, "seriesfield").Trim()
                    });
                }
            }
        }

        private static ChartKind ParseChartType(string text)
        {
            // Matching is case-insensitive after trimming. Unknown or empty text gives Column.
            switch ((text ?? "").Trim().ToLower())
            {
                case "line": case "spline": case "1": case "折线": return ChartKind.Line;
                case "pie": case "doughnut": case "2": case "饼图": return ChartKind.Pie;
                case "bar": case "3": case "条形": return ChartKind.Bar;
                case "area": case "4": case "面积": return ChartKind.Area;
                default: return ChartKind.Column;
            }
        }
        #endregion

        #region 数据
        /// <summary>
        /// 按参数生成序列；没有参数时第一列为 X，其余数值列各为一个柱形序列
        /// </summary>
        public void CreateChart(DataTable table)
        {
            try
            {
                _series.Clear();
                SelectedRow = null;
                if (table != null && table.Columns.Count > 0)
                {
                    // Settings whose Y column is absent from this table are dropped. If none
                    // remain, the default layout is built.
                    List<ChartSeriesSetting> settings = _settings.Where(s => table.Columns.Contains(s.YField)).ToList();
                    if (settings.Count == 0)
                    {
                        string x = table.Columns[0].ColumnName;
                        // Default layout: the first column is X, and every later numeric column
                        // becomes a Column series; non-numeric columns are skipped.
                        foreach (DataColumn column in table.Columns.Cast<DataColumn>().Skip(1).Where(c => IsNumeric(c.DataType)))
                            settings.Add(new ChartSeriesSetting { Kind = ChartKind.Column, XField = x, YField = column.ColumnName, Name = column.ColumnName });
                    }
                    // Deleted rows are excluded because reading their values throws.
                    List<DataRow> rows = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
                    foreach (ChartSeriesSetting setting in settings)
                    {
                        bool split = !string.IsNullOrEmpty(setting.SeriesField) && table.Columns.Contains(setting.SeriesField);
                        // The group key is the SeriesField value as a string (null gives "") or,
                        // without splitting, the setting name. Groups keep the order in which
                        // their keys first appear.
                        foreach (var group in rows.GroupBy(r => split ? r[setting.SeriesField] + "" : setting.Name))
                        {
                            ChartSeries series = new ChartSeries { Name = group.Key, Kind = setting.Kind, Color = Palette[_series.Count % Palette.Length] };
                            foreach (DataRow row in group)
                            {
                                double value;
                                // A value that does not parse, including an empty value, becomes
                                // 0, since TryParse sets 0 on failure.
                                double.TryParse(row[setting.YField] + "", out value);
                                // The X label comes from XField when that column exists; otherwise
                                // it is the point's 1-based position within the series.
                                series.Arguments.Add(!string.IsNullOrEmpty(setting.XField) && table.Columns.Contains(setting.XField) ? row[setting.XField] + "" : (series.Values.Count + 1) + "");
                                series.Values.Add(value);
                                series.Rows.Add(row);
                            }
                            _series.Add(series);
                        }
                    }
                }
                // Repaints even when the table is null, which clears the drawing.
                Invalidate();
            }
            catch (Exception ex)
            {
                // Errors are logged and shown; _series may be left partly filled.
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }

        private static bool IsNumeric(Type type)
        {
            return type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(decimal) || type == typeof(double) || type == typeof(float);
        }
        #endregion

        #region 绘图
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            try
            {
                // Painting errors are only logged, so a bad paint does not throw out of the paint
                // handler.
                Draw(e.Graphics, ClientRectangle);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
            }
        }

        /// <summary>
        /// 画到指定画布(也可用于导出图片)
        /// </summary>
        public void Draw(Graphics g, Rectangle bounds)
        {
            _hitAreas.Clear();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(BackColor);
            // Plot margins are 50 left, 30 top, 120 right for the legend and 40 bottom, with at
            // least 10×10. For example, 500×300 gives a 330×230 area at (50,30).
            RectangleF area = new RectangleF(bounds.X + 50, bounds.Y + 30, Math.Max(10, bounds.Width - 170), Math.Max(10, bounds.Height - 70));
            if (!string.IsNullOrEmpty(Title))
                g.DrawString(Title, new Font(Font, FontStyle.Bold), Brushes.Black, bounds.X + bounds.Width / 2f - g.MeasureString(Title, Font).Width / 2, bounds.Y + 6);
            if (_series.Count == 0) return;
            DrawLegend(g, new PointF(area.Right + 15, area.Top));
            // Any pie series turns the whole chart into a pie of the first such series; the other
            // series are not drawn.
            ChartSeries pie = _series.FirstOrDefault(s => s.Kind == ChartKind.Pie);
            if (pie != null)
            {
                DrawPie(g, pie, area);
                return;
            }
            // The union of labels across all series, in first-seen order; each label gets one
            // slot.
            List<string> arguments = _series.SelectMany(s => s.Arguments).Distinct().ToList();
            // The range always includes 0: values 5 and 20 give 0..20, and values -3 and 8 give
            // -3..8.
            double max = Math.Max(0, _series.SelectMany(s => s.Values).DefaultIfEmpty(0).Max());
            double min = Math.Min(0, _series.SelectMany(s => s.Values).DefaultIfEmpty(0).Min());
            // When all values are equal to 0 the range would be empty, so max becomes min+1 to
            // avoid dividing by zero.
            if (max - min < 1e-9) max = min + 1;
            // The chart is horizontal only when every series is Bar; mixing Bar with other kinds
            // draws vertically.
            bool horizontal = _series.All(s => s.Kind == ChartKind.Bar);
            g.DrawLine(Pens.Gray, area.Left, area.Bottom, area.Right, area.Bottom);
            g.DrawLine(Pens.Gray, area.Left, area.Top, area.Left, area.Bottom);
            // Five tick labels at the quarters, so 0..20 gives 0, 5, 10, 15, 20.
            for (int i = 0; i <= 4; i++)
            {
                double v = min + (max - min) * i / 4;
                float p = horizontal ? area.Left + area.Width * i / 4 : area.Bottom - area.Height * i / 4;
                string text = v.ToString("0.##");
                if (horizontal) g.DrawString(text, Font, Brushes.Gray, p - 10, area.Bottom + 2);
                else g.DrawString(text, Font, Brushes.Gray, bounds.X + 2, p - 7);
            }
            int count = Math.Max(1, arguments.Count);
            float slot = (horizontal ? area.Height : area.Width) / count;
            List<ChartSeries> barSeries = _series.Where(s => s.Kind == ChartKind.Column || s.Kind == ChartKind.Bar).ToList();
            for (int a = 0; a < arguments.Count; a++)
            {
                float start = (horizontal ? area.Top : area.Left) + slot * a;
                if (horizontal) g.DrawString(arguments[a], Font, Brushes.Black, bounds.X + 2, start + slot / 2 - 7);
                else g.DrawString(arguments[a], Font, Brushes.Black, start + 2, area.Bottom + 2);
                // Bars fill 80% of a slot, shared evenly among the bar series, with 10% margin
                // before them. For example, a slot of 66 with 2 series gives width 26.4, with bars
                // starting at +6.6 and +33.
                float width = slot * 0.8f / Math.Max(1, barSeries.Count);
                for (int s = 0; s < barSeries.Count; s++)
                {
                    // IndexOf finds the first match, so if a label repeats within a series, only
                    // its first value is drawn as a bar.
                    int index = barSeries[s].Arguments.IndexOf(arguments[a]);
                    if (index < 0) continue;
                    double value = barSeries[s].Values[index];
                    // zero is the baseline's fraction of the range, and bars span from it to the
                    // value, so negatives extend below or left. For min -3, max 8 and value 5,
                    // zero is 0.273 and ratio is 0.727.
                    float zero = (float)((0 - min) / (max - min));
                    float ratio = (float)((value - min) / (max - min));
                    RectangleF rect = horizontal
                        ? new RectangleF(area.Left + area.Width * Math.Min(zero, ratio), start + slot * 0.1f + width * s, area.Width * Math.Abs(ratio - zero), width)
                        : new RectangleF(start + slot * 0.1f + width * s, area.Bottom - area.Height * Math.Max(zero, ratio), width, area.Height * Math.Abs(ratio - zero));
                    using (Brush brush = new SolidBrush(barSeries[s].Color)) g.FillRectangle(brush, rect);
                    _hitAreas.Add(new KeyValuePair<RectangleF, DataRow>(rect, barSeries[s].Rows[index]));
                }
            }
            foreach (ChartSeries series in _series.Where(s => s.Kind == ChartKind.Line || s.Kind == ChartKind.Area))
            {
                List<PointF> points = new List<PointF>();
                for (int i = 0; i < series.Values.Count; i++)
                {
                    int a = arguments.IndexOf(series.Arguments[i]);
                    // Points sit at the centre of their label's slot and are joined in the series'
                    // row order, not in slot order. Lines are always laid out vertically.
                    PointF point = new PointF(area.Left + slot * a + slot / 2, area.Bottom - (float)((series.Values[i] - min) / (max - min)) * area.Height);
                    points.Add(point);
                    // Each point gets a 10×10 click box centred on it.
                    _hitAreas.Add(new KeyValuePair<RectangleF, DataRow>(new RectangleF(point.X - 5, point.Y - 5, 10, 10), series.Rows[i]));
                }
                if (points.Count == 0) continue;
                if (series.Kind == ChartKind.Area && points.Count > 1)
                {
                    // The area polygon is closed down to the bottom edge of the plot, not to the
                    // zero line.
                    List<PointF> polygon = new List<PointF>(points) { new PointF(points.Last().X, area.Bottom), new PointF(points.First().X, area.Bottom) };
                    using (Brush brush = new SolidBrush(Color.FromArgb(120, series.Color))) g.FillPolygon(brush, polygon.ToArray());
                }
                using (Pen pen = new Pen(series.Color, 2))
                {
                    // A single point gets only its marker.
                    if (points.Count > 1) g.DrawLines(pen, points.ToArray());
                    foreach (PointF point in points) g.FillEllipse(new SolidBrush(series.Color), point.X - 3, point.Y - 3, 6, 6);
                }
            }
        }

        private void DrawPie(Graphics g, ChartSeries series, RectangleF area)
        {
            // Only positive values make up the total. Non-positive slices are skipped, and nothing
            // is drawn when the total is not positive.
            double total = series.Values.Where(v => v > 0).Sum();
            if (total <= 0) return;
            float size = Math.Min(area.Width, area.Height);
            RectangleF rect = new RectangleF(area.Left + (area.Width - size) / 2, area.Top + (area.Height - size) / 2, size, size);
            // Slices start at -90 degrees (top) and run clockwise. For example, values 1 and 3
            // sweep 90 and 270 degrees and are labelled 25% and 75%.
            float angle = -90;
            for (int i = 0; i < series.Values.Count; i++)
            {
                if (series.Values[i] <= 0) continue;
                float sweep = (float)(series.Values[i] / total * 360);
                using (Brush brush = new SolidBrush(Palette[i % Palette.Length])) g.FillPie(brush, rect.X, rect.Y, rect.Width, rect.Height, angle, sweep);
                double middle = (angle + sweep / 2) * Math.PI / 180;
                // Labels sit at two-thirds of the radius (size/3) along each slice's middle angle.
                PointF label = new PointF(rect.X + rect.Width / 2 + (float)Math.Cos(middle) * size / 3, rect.Y + rect.Height / 2 + (float)Math.Sin(middle) * size / 3);
                g.DrawString(series.Arguments[i] + " " + (series.Values[i] / total).ToString("P0"), Font, Brushes.White, label.X - 20, label.Y - 7);
                // Only a 20×20 box around the label is clickable, not the whole slice.
                _hitAreas.Add(new KeyValuePair<RectangleF, DataRow>(new RectangleF(label.X - 10, label.Y - 10, 20, 20), series.Rows[i]));
                angle += sweep;
            }
        }

        private void DrawLegend(Graphics g, PointF origin)
        {
            ChartSeries pie = _series.FirstOrDefault(s => s.Kind == ChartKind.Pie);
            // A pie's legend lists its labels in slice colours; otherwise the legend lists the
            // series names and colours.
            List<KeyValuePair<string, Color>> items = pie != null
                ? pie.Arguments.Select((a, i) => new KeyValuePair<string, Color>(a, Palette[i % Palette.Length])).ToList()
                : _series.Select(s => new KeyValuePair<string, Color>(s.Name, s.Color)).ToList();
            for (int i = 0; i < items.Count; i++)
            {
                using (Brush brush = new SolidBrush(items[i].Value)) g.FillRectangle(brush, origin.X, origin.Y + i * 18, 12, 12);
                g.DrawString(items[i].Key, Font, Brushes.Black, origin.X + 16, origin.Y + i * 18 - 1);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // The first matching box wins, so bars take precedence over line points drawn over
            // them. A click outside every box leaves SelectedRow unchanged.
            foreach (KeyValuePair<RectangleF, DataRow> item in _hitAreas)
            {
                if (item.Key.Contains(e.Location))
                {
                    SelectedRow = item.Value;
                    break;
                }
            }
        }
        #endregion
    }
}
