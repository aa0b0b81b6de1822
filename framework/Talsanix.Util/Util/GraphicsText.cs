/*
 * Draws text rotated about a point on a Graphics the caller assigns; the int overload forwards to
 * the float one.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Talsanix.Util
{
    /// <summary>
    /// 以一点为中心旋转绘制文字（水印）
    /// </summary>
    public class GraphicsText
    {
        public Graphics Graphics { get; set; }

        public void DrawString(string text, Font font, SolidBrush brush, PointF point, StringFormat format, int angle)
        {
            DrawString(text, font, brush, point, format, (float)angle);
        }

        /// <summary>
        /// 在 point 处按 angle 度旋转绘制
        /// </summary>
        public void DrawString(string text, Font font, SolidBrush brush, PointF point, StringFormat format, float angle)
        {
            if (Graphics == null || string.IsNullOrEmpty(text))
            {
                return;
            }
            // Saving and restoring the state keeps the translation and rotation from affecting
            // later drawing on the same Graphics, even if DrawString throws.
            GraphicsState state = Graphics.Save();
            try
            {
                // Translating first moves the origin to point, so the rotation turns the text
                // about that point. The text is then drawn at the new origin, and the StringFormat
                // alignment decides how it sits around the point.
                Graphics.TranslateTransform(point.X, point.Y);
                Graphics.RotateTransform(angle);
                Graphics.DrawString(text, font, brush, PointF.Empty, format);
            }
            finally
            {
                Graphics.Restore(state);
            }
        }
    }
}
