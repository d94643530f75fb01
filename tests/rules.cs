/*
 * Checks the helpers without the UI: nr on a saved offer page, base_mulu, lansalorset with and
 * without its files, and Form1's private IsInsideFolder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using lansalor;
using Xunit;

namespace tests
{
    public class rules
    {
        const string url = "http://detail.1688.com/offer/43147456874.html";
        const string ibank = "http://cbu01.alicdn.com/img/ibank/2015/201/455/";

        [Fact]
        public void nr_lists_each_gallery_image_once_under_its_full_address()
        {
            string page = File.ReadAllText(Path.Combine(ui.data, "detail.1688.com/offer/43147456874.html"), Encoding.GetEncoding("gbk"));
            Assert.True(fy1688.nr(page, url));
            // Three gallery images in page order, each listed once with its full address; each
            // name is the last path part.
            Assert.Equal(new[] { ibank + "2077889901_1734567890.jpg", ibank + "2077889902_1734567890.jpg", ibank + "2077889903_1734567890.jpg" }, pub.file_addr);
            Assert.Equal(new[] { "2077889901_1734567890.jpg", "2077889902_1734567890.jpg", "2077889903_1734567890.jpg" }, pub.file_name);

            // A lone image outside the gallery yields empty arrays, replacing the previous call's
            // results.
            Assert.True(fy1688.nr("<ul><li><img src=\"http://img.china.alibaba.com/cms/logo.png\"/></li></ul>", url));
            Assert.Empty(pub.file_addr);
        }

        [Fact]
        public void base_mulu_makes_the_offer_folder()
        {
            string folder = ui.fresh();
            // The spm query falls away at the ".h" cut, leaving 43147456874 as the folder suffix.
            string path = fy1688.base_mulu(folder, url + "?spm=a261y.7663282.0.0");
            Assert.Equal(folder + "\\1688_43147456874", path);
            Assert.True(Directory.Exists(folder + "/1688_43147456874"));
        }

        [Fact]
        public void lansalorset_reads_the_saved_folder_and_registration()
        {
            // With both files deleted the defaults apply: the Desktop for "0" and an empty string
            // for "1688r"; deleting a missing file does not throw.
            string dir = ui.home + "/lansalor";
            Directory.CreateDirectory(dir);
            File.Delete(dir + "/tulaodiset.ini");
            File.Delete(dir + "/link.temp");
            Assert.Equal(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), loadfile.lansalorset("0", "0", "0"));
            Assert.Equal("", loadfile.lansalorset("1688r", "", ""));

            // A GB2312-encoded Chinese path must read back unchanged.
            File.WriteAllText(dir + "/tulaodiset.ini", "/tmp/图片", Encoding.GetEncoding("GB2312"));
            Assert.Equal("/tmp/图片", loadfile.lansalorset("0", "0", "0"));
        }

        /// <summary>
        /// Cases: a direct child is inside, a ".." step leaves the folder, and /tmp/ab is not
        /// inside /tmp/a despite the shared prefix.
        /// </summary>
        [Theory]
        [InlineData("/tmp/a", "/tmp/a\\x.jpg", true)]
        [InlineData("/tmp/a", "/tmp/a\\..\\x.jpg", false)]
        [InlineData("/tmp/a", "/tmp/ab\\x.jpg", false)]
        public void downloads_stay_inside_their_folder(string folder, string path, bool inside)
        {
            // Found by reflection as a non-public static method; if it is renamed, m is null and
            // Invoke throws.
            MethodInfo m = typeof(Form1).GetMethod("IsInsideFolder", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Equal(inside, m.Invoke(null, new object[] { folder, path }));
        }
    }
}
