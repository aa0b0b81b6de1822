/*
 * Loads a named background image from the Images folder under the program path, trying several
 * extensions in turn. If none loads, it falls back to a plain light-blue bitmap sized for that
 * use, so callers always get an image.
 */
using System;
using System.Drawing;
using System.IO;

namespace Talsanix.Util
{
    /// <summary>
    /// 界面背景图
    /// </summary>
    public enum BitMapEnum
    {
        loginbg,
        logobg,
        submenubg,
        submenubg_tip
    }

    public static class BitMapHelper
    {
        /// <summary>
        /// 取程序目录 Images 下同名的图片（.png/.jpg/.bmp），没有时给一张空白图
        /// </summary>
        public static Image getBitmap(BitMapEnum type)
        {
            // The order makes loginbg.png win over loginbg.jpg. A file that exists but fails to
            // load is logged, and the next extension is tried.
            foreach (string ext in new[] { ".png", ".jpg", ".bmp" })
            {
                // The enum name becomes the file name, so BitMapEnum.logobg with .png ends in
                // Images, the separator and logobg.png.
                string path = PubUtil.AbsolutelyPath + "Images" + Path.DirectorySeparatorChar + type + ext;
                if (File.Exists(path))
                {
                    try
                    {
                        return ImageHelper.ReadImage(path);
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Instance.WriteError(ex, "读取图片" + path, LogType.Error);
                    }
                }
            }
            return Blank(type);
        }

        private static Image Blank(BitMapEnum type)
        {
            Size size;
            switch (type)
            {
                case BitMapEnum.loginbg: size = new Size(600, 400); break;
                case BitMapEnum.logobg: size = new Size(300, 60); break;
                case BitMapEnum.submenubg: size = new Size(800, 500); break;
                // submenubg_tip falls to this 400x60 default.
                default: size = new Size(400, 60); break;
            }
            // A new bitmap is created on every call, so each caller gets and owns its own image.
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.FromArgb(235, 241, 250));
            }
            return bitmap;
        }
    }
}
