/*
 * Reads settings stored as GB2312 text in a lansalor folder under the Personal folder: key "0"
 * gives the save folder, or the Desktop when no file exists, and "1688r" gives the registration
 * text, or an empty string; any other key gives an empty string.
 */
using System.IO;
using System.Text;

namespace lansalor
{
    static class loadfile
    {
        //读取Form1.readandsavepath保存的设置
        public static string lansalorset(string str, string neirong, string tcoding)
        {
            string path1 = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\lansalor";
            string strpath = "";
            switch (str)
            {
                case "0": //保存目录
                    strpath = path1 + "\\tulaodiset.ini";
                    if (File.Exists(strpath))
                    {
                        // The whole file is returned as is, so any trailing newline stays part of
                        // the folder path.
                        return File.ReadAllText(strpath, Encoding.GetEncoding("gb2312"));
                    }
                    return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                case "1688r": //注册信息
                    strpath = path1 + "\\link.temp";
                    if (File.Exists(strpath))
                    {
                        return File.ReadAllText(strpath, Encoding.GetEncoding("gb2312"));
                    }
                    return "";
                default:
                    return "";
            }
        }
    }
}
