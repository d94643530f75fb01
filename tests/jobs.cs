/*
 * Checks Form1's start-up notice, folder browsing, the unregistered reminder and input validation,
 * each through ui.run with scripted dialog answers.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using lansalor;
using Xunit;

namespace tests
{
    public class jobs
    {
        const string notice = "下载程序需要服务器端(www.lansalor.com)支持:点击确定继续,取消退出程序";

        [Fact]
        public void start_asks_once_and_shows_the_desktop_folder()
        {
            // Removing the settings folder makes this a first start: one notice and the Desktop as
            // the save folder; the second run must show no dialog at all.
            if (Directory.Exists(ui.home + "/lansalor")) { Directory.Delete(ui.home + "/lansalor", true); }
            string tb2 = null;
            ui.run(f => { }, t => DialogResult.OK, f => { tb2 = ui.get(f, "tb2").Text; return true; });
            Assert.Equal(new[] { notice }, ui.said);
            Assert.Equal(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), tb2);

            ui.run(f => { }, t => DialogResult.OK, f => true);
            Assert.Empty(ui.said);
        }

        [Fact]
        public void browse_saves_the_folder_for_the_next_start()
        {
            // The faked folder dialog returns ui.folder, and the next start must show it again in
            // tb2.
            ui.folder = ui.fresh();
            string tb2 = null;
            ui.run(f => ((Button)ui.get(f, "bt2")).PerformClick(), t => DialogResult.OK, f => { tb2 = ui.get(f, "tb2").Text; return ui.said.Contains("FolderBrowserDialog"); });
            Assert.Equal(ui.folder, tb2);

            ui.run(f => { }, t => DialogResult.OK, f => { tb2 = ui.get(f, "tb2").Text; return true; });
            Assert.Equal(ui.folder, tb2);
        }

        [Fact]
        public void unregistered_copy_gets_the_reminder_with_its_machine_number()
        {
            // Waits up to 40 seconds; the last dialog must be Form2's label with this machine's
            // number.
            ui.run(f => { }, t => DialogResult.OK, f => ui.said.Any(s => s.StartsWith("Form2:")), 40);
            Assert.Equal("Form2:本软件未注册！\n\n机器码：" + sysset.getMNum(), ui.said.Last());
        }

        /// <summary>
        /// Cases: a non-1688 address, a 1688 address that is not an offer page (answered No), and
        /// an empty folder, which gives two messages in order.
        /// </summary>
        [Theory]
        [InlineData("http://item.taobao.com/item.htm?id=1", "tmp", "该版本目前只支持：1688网，更多功能可去官方网站下载高级版本")]
        [InlineData("http://shop.1688.com/", "tmp", "您输入的单品地址不符合规范\n\n是否继续下载?")]
        [InlineData("http://detail.1688.com/offer/43147456874.html", "", "选择保存路径！|目录路径错误！")]
        public void collect_checks_its_input(string url, string folder, string expected)
        {
            // "tmp" only marks that a fresh folder is used; an empty value leaves tb2 empty.
            if (folder != "") { folder = ui.fresh(); }
            ui.run(f => { ui.get(f, "tb1").Text = url; ui.get(f, "tb2").Text = folder; ((Button)ui.get(f, "bt3")).PerformClick(); },
                t => t.StartsWith("您输入的单品地址") ? DialogResult.No : DialogResult.OK,
                f => ui.said.Count > 0);
            // The start-up notice is left out, so each case holds whether or not it appears.
            Assert.Equal(expected.Split('|'), ui.said.Where(t => t != notice));
            // Nothing may be written into the given folder.
            if (folder != "") { Assert.Empty(Directory.GetFileSystemEntries(folder)); }
        }
    }
}
