/*
 * Shared collection results: file_name[i] names the image at file_addr[i].
 */
namespace lansalor
{
    //采集结果：图片地址和文件名
    static class pub
    {
        public static string[] file_addr = new string[0];
        public static string[] file_name = new string[0];
    }
}
