/*
 * Holds the registration state in zt and opens pages of the program's site; a failed browser
 * launch is silently ignored.
 */
namespace lansalor
{
    static class usr
    {
        public static int zt = 0; //1：已注册

        //打开官方网站页面
        public static void openpage(string page)
        {
            try
            {
                System.Diagnostics.Process.Start("http://www.lansalor.com/" + page);
            }
            catch
            {
            }
        }
    }
}
