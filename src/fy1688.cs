/*
 * Reads 1688 offer pages: nr fills the shared pub arrays with image addresses and names, and
 * base_mulu creates the per-offer folder.
 */
using System;
using System.IO;

namespace lansalor
{
    static class fy1688
    {
        //从单品图片区读取图片地址和文件名
        public static bool nr(string neirong, string url)
        {
            // Each non-empty line of Form1.jpgtourl's result is one address; file_name gets the
            // matching name at the same index.
            pub.file_addr = Form1.jpgtourl(neirong).Split(new string[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            pub.file_name = new string[pub.file_addr.Length];
            for (int i = 0; i < pub.file_addr.Length; i++)
            {
                pub.file_name[i] = Form1.jpgtofilename(pub.file_addr[i]).Replace(System.Environment.NewLine, "");
            }
            return true;
        }
        //单品目录：保存目录\1688_单品编号
        public static string base_mulu(string path, string url)
        {
            // Example: …/offer/43147456874.html?spm=x loses its prefix, ".h" turns into "/" and
            // the cut at the first "/" leaves 43147456874.
            string newname = url.Replace("http://detail.1688.com/offer/", "");
            newname = newname.Replace(".h", "/");
            if (newname.IndexOf("/") > 0) { newname = newname.Substring(0, newname.IndexOf("/")); }
            path = path + "\\" + "1688_" + newname;
            if (!(Directory.Exists(path)))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }
}
