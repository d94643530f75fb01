/*
 * Runs whole collections through Form1 while the web stub serves saved pages and images: a full
 * download, a page that cannot be fetched and a page without images.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace tests
{
    //采集：经过webstub下载data/里的单品页和图片
    public class collect
    {
        const string url = "http://detail.1688.com/offer/43147456874.html";
        static readonly string images = Path.Combine(ui.data, "cbu01.alicdn.com/img/ibank/2015/201/455");

        /// <summary>
        /// Dialog texts map to buttons by DialogResult name: the upgrade offer is ignored, opening
        /// the folder is declined, and everything else gets OK.
        /// </summary>
        static DialogResult answer(string text)
        {
            if (text == "版本已升级，想下载最新版本") { return DialogResult.Ignore; }
            if (text.StartsWith("是否打开下载目录")) { return DialogResult.No; }
            return DialogResult.OK;
        }

        static void click(Form f, string page, string folder)
        {
            ui.get(f, "tb1").Text = page;
            ui.get(f, "tb2").Text = folder;
            ((Button)ui.get(f, "bt3")).PerformClick();
        }

        [Fact]
        public void collect_downloads_the_gallery_into_the_offer_folder()
        {
            string folder = ui.fresh();
            string status = "";
            // done keeps the latest lb5 text, so the assertion sees the status that ended the run.
            ui.run(f => click(f, url, folder), answer, f => { status = ui.get(f, "lb5").Text; return status.Contains("下载完毕"); });
            Assert.Equal(" 下载完毕！3/3", status);
            // The prompt joins the offer folder with a backslash; the file checks below use a
            // forward slash.
            Assert.Contains("是否打开下载目录\n\n" + folder + "\\1688_43147456874", ui.said);
            string dir = folder + "/1688_43147456874";
            Assert.Equal(3, Directory.GetFiles(dir).Length);
            foreach (string image in Directory.GetFiles(images, "*.jpg"))
            {
                // Each saved jpg must be byte-identical to the served one.
                Assert.Equal(File.ReadAllBytes(image), File.ReadAllBytes(dir + "/" + Path.GetFileName(image)));
            }
        }

        [Fact]
        public void collect_of_a_page_that_cannot_be_fetched_says_so()
        {
            string folder = ui.fresh();
            ui.run(f => click(f, "http://detail.1688.com/offer/1.html", folder), answer, f => ui.said.Contains("下载失败！"), 20);
            // No timeout entry means the failure message ended the run within 20 seconds.
            Assert.DoesNotContain("timeout", ui.said);
            // A failed fetch must leave no offer folder behind.
            Assert.Empty(Directory.GetFileSystemEntries(folder));
        }

        [Fact]
        public void collect_of_a_page_without_a_gallery_says_there_is_no_data()
        {
            ui.run(f => click(f, "http://detail.1688.com/offer/2.html", ui.fresh()), answer, f => ui.said.Count > 0, 20);
            Assert.Equal(new[] { "无相关数据" }, ui.said);
        }
    }
}
