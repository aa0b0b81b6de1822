/*
 * Loads an image by copying the file's bytes into memory first, so the file is not held open while
 * the image is in use.
 */
using System.Drawing;
using System.IO;

namespace Talsanix.Util
{
    public static class ImageHelper
    {
        /// <summary>
        /// 读入图片（先读到内存，不占用文件）
        /// </summary>
        public static Image ReadImage(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            return Image.FromStream(new MemoryStream(bytes));
        }
    }
}
