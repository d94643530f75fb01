/*
 * Takes a product-page URL from tb1, downloads its images and saves them into a per-item folder
 * under the directory in tb2. bt3_Click checks the input and calls PageLoad. PageLoad first reads
 * a remote control text that can stop the run or change the ad page. It then fetches the product
 * page, cuts out the image-list HTML with neirong_titlejpg and passes it to fy1688.nr, which fills
 * pub.file_addr and pub.file_name. Each entry is then started as an asynchronous download whose
 * completions OnDownloadFileCompleted counts against int100 to drive the progress bar, the button
 * text and the final prompt. Form1_Load_1 and timer1_Tick keep showing Form2 until usr.zt becomes
 * 1.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Management;
using System.Net.NetworkInformation;
using System.Diagnostics;
using System.Threading; 
using System.Xml; 

namespace lansalor
{
    public partial class Form1 : Form
    { int finishFileCount = 0;
        /// <summary>
        /// Number of files a run expects, taken from pub.file_addr.Length. It is the divisor for
        /// progress, and the Ignore branch of DownloadFileas lowers it to 5. finishFileCount counts
        /// completions against it and is reset at the start of each click.
        /// </summary>
        int int100 = 0;
        /// <summary>
        /// Set by tb2's TextChanged handler; xmulu saves the save directory only while this is
        /// true, then clears it.
        /// </summary>
        bool tb2change;
        /// <summary>
        /// Default ad address. PageLoad may replace it with text found between the {adshow} and
        /// {endadshow} markers, and only a value different from this default is navigated to.
        /// </summary>
        string xturl = "http://www.lansalor.com/ard.asp";
        /// <summary>
        /// Folder-name prefix that bt3_Click sets for two host patterns and clears on every other
        /// accepted URL; xmulu's last branch uses it.
        /// </summary>
        string showmulu = "";
        /// <summary>
        /// Cleared by each bt3_Click and set by xmulu to the id it extracts from the URL.
        /// </summary>
        string itemid = "";
        
        public Form1()
        {
            InitializeComponent();
          
        }
       
        private void down_lansalor(string str)
        {
     
        }
        

        /// <summary>
        /// The URL is read from tb1.Text; the argument is not read. The method runs synchronously
        /// on the UI thread, so the window does not respond while the HTTP requests block.
        /// </summary>
        private void PageLoad(string str)
        {
            prgb1.Visible = true;
            string url = tb1.Text;

            string sssm = "";
            string linkaa = "";
           
            try
            {

                sssm ="http://t.lansalor.com/link201501.html?key=";
                // A failure here throws, and the empty catch below skips every marker check, so
                // the run goes on to the product page.
                linkaa = lansalorurllong(sssm);
                // The "11" prefix moves a marker found at the very start of the reply from index 0
                // to index 2, so the "> 1" and "< 1" tests below treat it as present. For example,
                // a reply of "{(*1.6*)}" gives index 2, not 0.
                linkaa = "11" + linkaa;
                // Without the version marker, the user is told to update and the run stops before
                // any download.
                if (linkaa.IndexOf("{(*1.6*)}") < 1)
                {
                    MessageBox.Show("请下载最新版本！");
                    usr.openpage("");
                    return;
                }
                if (linkaa.IndexOf("{errshow}") > 1)
                {
                    // 9 is the length of "{errshow}". Everything after the marker is shown as the
                    // message, and then a download page opens.
                    linkaa = linkaa.Substring(linkaa.IndexOf("{errshow}")+9, linkaa.Length - (linkaa.IndexOf("{errshow}") + 9));
                    MessageBox.Show(linkaa);
                    Process.Start("http://www.lansalor.com/softdown2015.html");
                    return;
                }
                if (linkaa.IndexOf("{adshow}") > 1 && linkaa.IndexOf("{endadshow}") > 1)
                {
                    // 8 is the length of "{adshow}". The text between the two markers becomes the
                    // new ad address.
                    xturl=linkaa.Substring(linkaa.IndexOf("{adshow}") + 8, linkaa.IndexOf("{endadshow}") - (linkaa.IndexOf("{adshow}") + 8)) ;
                }
                 WebClient c1 = new WebClient();
                string pathaa = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\lansalor\\link.temp";
                // Downloads the control text a second time into link.temp in the Documents
                // subfolder. No completion handler is attached and the result is not read here.
                c1.DownloadFileAsync(new Uri(sssm), pathaa);
            }
            catch { }
            // The ad is shown only for a changed address that starts with the site's own host, and
            // only while the browser is not already on that host. The slash padding keeps
            // Substring(0, 22) from throwing when the current URL is shorter than 22 characters.
            if (xturl.Length > 22 && xturl != "http://www.lansalor.com/ard.asp" && (webb1.Url.ToString() + "////////////////////////////////////////").Substring(0, 22) != "http://www.lansalor.com" && xturl.Substring(0, 23) == "http://www.lansalor.com")
            {
                webb1.Navigate(xturl);
                webb1.Visible = true;
            }
            linkaa = "";
            try
            {
                // Any failure, from the request or from the extraction, shows "download failed",
                // hides the progress bar and ends the run.
                linkaa = neirong_titlejpg(lansalorurl(url));
            }
            catch {
                MessageBox.Show("下载失败！");
                prgb1.Visible = false;
                return;
            }
            bool shtrue = false;
            try
            {
                // fy1688.nr decides whether the extracted HTML yields files. An exception here is
                // reported and counts as no result.
                if (fy1688.nr(linkaa, url))
                {
                    shtrue = true;
                }
            }
            catch {
                MessageBox.Show("下载错误1688.com");
                shtrue = false;
            }

            if (shtrue)
            {
                  // int100 is fixed before any download starts, because completions can arrive as
                  // soon as the first file is queued.
                  int100= pub.file_addr.Length;
                  prgb1.Visible = true;
                      
                if (pub.file_addr.Length < 1)
                {
                   
                    int100 = 0;

                }
                else
                {
                    prgb1.Visible = true;
                }
                string path = null;
                // Called for its side effects: it saves an edited save directory and creates the
                // item folder under tb2. The folder actually used for downloads comes from
                // fy1688.base_mulu on the next line.
                xmulu("1");//记录路径
                path = fy1688.base_mulu(loadfile.lansalorset("0", "0", "0"), url);

                for (int i = 0; i < pub.file_addr.Length; i++)
                {

                    // Empty address slots are skipped, but they still count toward int100.
                    if (pub.file_addr[i] != "")
                    {

                        DownloadFileas(pub.file_addr[i], pub.file_name[i], path);
                    }
                }
               

                // With zero files, nothing was queued, so the progress bar is hidden here;
                // otherwise OnDownloadFileCompleted hides it when the count is reached.
                if (int100 == 0)
                {
                   MessageBox.Show("无相关数据");
                   prgb1.Visible = false;
                }
                else
                {  if (int100 > 10)
                   {lb6.Text = "采集完成，正在下载："; }
                }

            }
        }
        /// <summary>
        /// Chooses an extraction pattern by the host found in tb1.Text, not by the page text. It
        /// returns HTML that holds the image list, an empty string, or the placeholder "cuole1688"
        /// when every fallback finds nothing.
        /// </summary>
        public string neirong_titlejpg(string newtext)
        {
            string newText1 = "";
            string newText2 = "";
            if (tb1.Text.IndexOf("1688.com") > 0)
            {
                // The pattern starts at an <i> element containing the "image can be enlarged" hint
                // and keeps the first match; the cut at </ul> below trims it.
                string regexstr = "<i.*图片可放大.*</i>(.|\\n)*(</ul>)+?";
                MatchCollection mcs = Regex.Matches(newtext, regexstr, RegexOptions.IgnoreCase);
                if (mcs.Count > 0)
                {
                    newText1 = newText1 + mcs[0].Value;

                }

            }
            else if (tb1.Text.IndexOf("taobao.com") > 0)
            {
                string regexstr = "id=\"detail\"(.|\\n)*(</ul>)+?";
                MatchCollection mcs = Regex.Matches(newtext, regexstr, RegexOptions.IgnoreCase);
                if (mcs.Count > 0)
                {
                    newText1 = newText1 + mcs[0].Value;

                }
            }
            else if (tb1.Text.IndexOf("tmall.com") > 0)
            {

                string regexstr = "class=\"tb-selected[^>]*?>(.|\\n)*</ul>";
                MatchCollection mcs = Regex.Matches(newtext, regexstr, RegexOptions.IgnoreCase);
                if (mcs.Count > 0)
                {
                    newText1 = newText1 + mcs[0].Value;

                }


            }
            if (newText1.IndexOf("</ul>") > 0)
            {
                // Keeps the text up to and including the first </ul>; the 5 is the length of that
                // tag.
                newText1 = newText1.Substring(0, newText1.IndexOf("</ul>") + 5);
            }
            if (newText1.IndexOf("</ul>") > 0)
            {
                newText1 = newText1.Substring(0, newText1.IndexOf("</ul>") + 5);
            }
            newText2 = newText1;
            // Fallback when the first extraction holds neither "jpg" nor "cdn.com". Up to three
            // rounds try a <ul> match, each on the page with the previous match removed.
            if (newText2.IndexOf("jpg") < 0 && newText2.IndexOf("cdn.com") < 0)
            {
                // With a greedy body and an optional closing tag, this match runs from the first
                // <ul> to the end of the text.
                string regexstr = "<ul>(.|\\n)*(</ul>)?";
                MatchCollection mcs = Regex.Matches(newtext, regexstr, RegexOptions.IgnoreCase);
                if (mcs.Count > 0)
                {
                    newText2 = mcs[0].Value;

                }
                if (newText2 == "")
                {
                    // The placeholder keeps the following Replace from receiving an empty search
                    // string, which String.Replace rejects with an exception.
                    newText2 = "cuole1688";
                }
                string ssstr = newtext.Replace(newText2, "");
                if (newText2.IndexOf("jpg") < 0 && newText2.IndexOf("cdn.com") < 0)
                {
                    newText2 = "";
                     regexstr = "<ul>(.|\\n)*(</ul>)?";
                     mcs = Regex.Matches(ssstr, regexstr, RegexOptions.IgnoreCase);
                    if (mcs.Count > 0)
                    {
                        newText2 = newText2 + mcs[0].Value;

                    }
                    if (newText2 == "")
                    {
                        newText2 = "cuole1688";
                    }
                    ssstr = newtext.Replace(newText2, "");
                }

                if (newText2.IndexOf("jpg") < 0 && newText2.IndexOf("cdn.com") < 0)
                {
                    newText2 = "";
                    regexstr = "<ul>(.|\\n)*(</ul>)?";
                    mcs = Regex.Matches(ssstr, regexstr, RegexOptions.IgnoreCase);
                    if (mcs.Count > 0)
                    {
                        newText2 = newText2 + mcs[0].Value;

                    }
                    if (newText2 == "")
                    {
                        newText2 = "cuole1688";
                    }
                    ssstr = newtext.Replace(newText2, "");
                }
                newText1 = newText2;
               // Used when the image-upload path appears after character 500. The 450 characters
               // that start 500 before it are swapped for a marker token; for example, an index of
               // 1200 replaces characters 700 to 1149. The match then starts at that token.
               if (ssstr.IndexOf("alicdn.com/bao/uploaded") > 500)
               {
                    newText1 = "";
                   string xtstr5 = ssstr.Substring(ssstr.IndexOf("alicdn.com/bao/uploaded") - 500, 450);
                   ssstr = ssstr.Replace(xtstr5, "chagege180965336999");
                   xtstr5 = "chagege180965336999";
                   
                   regexstr = xtstr5 + "(.|\n)*(</ul>)?";
                    mcs = Regex.Matches(ssstr, regexstr, RegexOptions.IgnoreCase);
                    if (mcs.Count > 0)
                    {
                        // A match is kept only if it contains an <li> and a </ul>, and then only
                        // up to the first </ul>.
                        if (mcs[0].Value.IndexOf("<li") > 0 && mcs[0].Value.IndexOf("</ul>") > 0)
                        {

                            newText1 = newText1 + mcs[0].Value.Substring(0, mcs[0].Value.IndexOf("</ul>") + 5);

                        }

                    }
                    if (newText1 == "")
                    {
                        newText1 = "cuole1688";
                    }
                   // Removes the marker token so it does not reach the caller.
                   newText1=newText1.Replace(xtstr5, "");

               }
            }
            return newText1;
        }
        public bool Validatedata(string input)
        {
            // The pattern is not anchored, so any http or https address anywhere in the input is
            // enough for true.
            return Regex.IsMatch(input, @"http(s)?://([\w+\.])+[\w-]+(//[\w-.//?%&=]*)?");
        }
        //获取html中图片的地址
        public static string jpgtourl(string newtext)
        {
            // Returns the image URLs found in the text, one per line, with duplicates by file name
            // left out.
            string newText1 = "";
           // Adds a quote before each ")" so that an address inside url(...) ends at a quote and
           // can be captured by the pattern below.
           newtext = newtext.Replace(")", "\")");
            // The check is "> 0", so text that begins with "http" at index 0 is not scanned.
            if (newtext.IndexOf("http") > 0)
            {
                // The match is lazy and stops at the first quote, caret or whitespace character;
                // inside the class, "^" is a literal because it is not first.
                string regexstr = "http(.*?)['\"^\\s]";
                MatchCollection mcs = Regex.Matches(newtext, regexstr, RegexOptions.IgnoreCase);

                for (int i = 0; i < mcs.Count; i++)
                {
                    string str = mcs[i].Value.ToLower();
                    if (str.IndexOf(".jpg") > 0 || str.IndexOf(".gif") > 0 || str.IndexOf(".tif") > 0 || str.IndexOf(".png") > 0 || str.IndexOf(".bmp") > 0 || str.IndexOf(".jpeg") > 0)
                    {
                        int xx1 = mcs[i].Value.Length;
                        xx1--;
                        // Drops the last character, which is the terminator the pattern consumed.
                        string str2 = mcs[i].Value.Substring(0, xx1);
                        if (xx1 > 5)
                        {

                            // Removes the 400x400 thumbnail suffix, so "a.jpg_400x400.jpg" becomes
                            // "a.jpg".
                            str2 = str2.Replace(".jpg_400x400.", ".");
                            string regexstr2 = "[.]{1}[a-zA-Z0-9_]{4,15}[.]{1}";
                            
                            MatchCollection mcs2 = Regex.Matches(jpgtofilename(str2), regexstr2, RegexOptions.IgnoreCase);

                            if (mcs2.Count > 0)
                            {
                                regexstr2 = mcs2[0].Value + "jjjjjjj";
                                if (regexstr2.IndexOf("Q90") >= 0 || regexstr2.IndexOf("x") >= 0 || regexstr2.IndexOf("jpg") >= 0)
                                {
                                    // A dot-delimited segment of 4 to 15 characters in the file
                                    // name that contains "Q90", "x" or "jpg" is collapsed to one
                                    // dot; for example, "a.400x400.jpg" becomes "a.jpg".
                                    str2 = str2.Replace(mcs2[0].Value, ".");
                                }
                            }
                            // The length includes the line break that jpgtofilename appends.
                            int ii2 = jpgtofilename(str2).Length;
                            // Keeps a URL from two named image paths, or one whose file-name
                            // length is above 25. The file name must not already be in the output,
                            // and the URL must be under 500 characters and outside several
                            // excluded paths and summary thumbnails.
                            if ((((str.IndexOf("aliimg.com/img/ibank") > 0 || ii2 > 25) || str.IndexOf("aobaocdn.com/imgextra") > 0) && newText1.IndexOf(jpgtofilename(str2)) < 1) && str2.IndexOf(".alicdn.com/tps") < 0 && str2.IndexOf("taobaocdn.com/app") < 0  && str2.Length < 500 && str2.IndexOf("img.taobao.com") < 0 && str2.IndexOf(".summ.jpg") < 0)
                            {


                                newText1 = newText1 + str2 + System.Environment.NewLine;
                            }

                        }
                    }
                }
            }

            return newText1;

        }
        //从完整URL中读取文件名
        public static string jpgtofilename(string newtext)
        {
            // For each line of input, returns the last path segment with any query cut off. Each
            // name is followed by a line break, and empty names are dropped.
            string newName1 = "";
            string newText1 = "";
            string[] newText2 = Regex.Split(newtext, System.Environment.NewLine);
            foreach (string str in newText2)
            {
                newName1 = str;
                if (newName1 != "")
                {
                    string[] xxs = Regex.Split(newName1, "/");
                    for (int ii = 0; ii < xxs.Length; ii++)
                    {
                        if (xxs[ii].IndexOf("?") > 0 || xxs[ii].IndexOf("?") > 0 || ii == (xxs.Length - 1))
                        {
                            newName1 = xxs[ii];
                            break;
                        }

                    }
                    // "(" and ")" become "?", so the truncation below also cuts at them.
                    newName1 = newName1.Replace("/", "?");
                    newName1 = newName1.Replace("(", "?");
                    newName1 = newName1.Replace(")", "?");
                    if (newName1 == "?")
                    {
                        //原将酒文件名为？
                        newName1 = "_" + ".jpg";
                    }
                    if ((newName1.IndexOf("?")) > 0)
                    {

                        // Keeps the text before the first "?", so "a.jpg?x=1" becomes "a.jpg". A
                        // name that begins with "?" is left unchanged because the test is "> 0".
                        newName1 = newName1.Substring(0, (newName1.IndexOf("?")));


                    }

                }
                if (newName1 != "")
                {
                    newText1 = newText1 + newName1 + System.Environment.NewLine;
                }
            }


            return newText1;
        }
        //文件下载
        // subpath ＝ 子目录
        //tb2.text ＝ 主目录
        
        public void DownloadFileas(string address, string fileName, string subpath)
        {
            string ss = null;
            ss = address;
            // Joins the folder and file name. The two passes collapse doubled backslashes, so runs
            // of up to four become one.
            string ss2 = subpath + "\\" + fileName;
            ss2 = ss2.Replace("\\\\", "\\");
            ss2 = ss2.Replace("\\\\", "\\");
            // Returns silently when the file name would resolve outside subpath, for example a
            // name containing "..\".
            if (!IsInsideFolder(subpath, ss2))
            {
                return;
            }
            
            // Once the clock's year passes the year in the condition, every file shows this dialog
            // before it is queued. Abort exits the process, Retry skips the file, and Ignore
            // queues it under a lower limit.
            if (DateTime.Now.Year > 2015)
            {

                DialogResult xz2;
                xz2 = MessageBox.Show("版本已升级，想下载最新版本", "版本错误", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
                if (xz2 == DialogResult.Abort)
                {
                    MessageBox.Show("点击了按钮”终止“，程序将自动关闭退出");
                    System.Environment.Exit(0);
                    return;
                }
                else if (xz2 == DialogResult.Retry) { MessageBox.Show("点击了按钮”重试“，建议你下载最新版本再试"); return; }
                else if (xz2 == DialogResult.Ignore) { MessageBox.Show("点击了按钮”忽略“，下载文件可能不完整（最多下载6张）");
                // Lowers the expected total to 5, which changes the progress and completion checks
                // in OnDownloadFileCompleted. Files are queued only while finishFileCount is at
                // most that value.
                if (int100 > 5) { int100 = 5; }
                    if (finishFileCount <= int100)
                    {
                        WebClient wc2 = new WebClient();
                        wc2.DownloadFileCompleted += new AsyncCompletedEventHandler(OnDownloadFileCompleted);
                        wc2.DownloadFileAsync(new Uri(ss), ss2);
                    }

                
                }
                
            }
            else
            {


                // Every file gets its own WebClient and starts at once. There is no limit on
                // concurrent downloads and no cancellation.
                WebClient wc3 = new WebClient();
                wc3.DownloadFileCompleted += new AsyncCompletedEventHandler(OnDownloadFileCompleted);
                wc3.DownloadFileAsync(new Uri(ss), ss2);


               
            }
        }
        private static bool IsInsideFolder(string folder, string path)
        {
            // An empty folder resolves to the root of the current drive. The trailing separator
            // keeps "C:\a" from matching "C:\ab\x", and the comparison ignores case.
            string baseDir = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "\\" : folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }
        private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Each finished download increments the count, including downloads that failed or were
            // cancelled, because e.Error is not read. The same count updates the percentage in
            // both branches; for example, 3 of 8 gives 37.
            finishFileCount++;
            if (int100 > 0)
            {
                if (finishFileCount >= int100)
                {
                    bt3.Text = "采集";
                    // The bar is set only below 100, so it never receives the full value before it
                    // is hidden.
                    if (finishFileCount * 100 / int100 < 100)
                    {
                        prgb1.Value = finishFileCount * 100 / int100;
                    }
                    lb5.Text = " " + "下载完毕！" + finishFileCount.ToString() + "/" + int100.ToString();
                    string rod = tb2.Text;
                    // xmulu is called again here, so it recreates the item folder and may save the
                    // save directory once more.
                    if (xmulu("1") != "")
                    {
                        rod = rod + "\\" + xmulu("1");
                    }
                    // Combined with the outer test, this holds only when the count exactly equals
                    // int100, so later completions do not repeat the prompt.
                    if (finishFileCount > 0 && (finishFileCount - int100) < 1)
                    {

                        string sssm = "http://t.lansalor.com/link201501.asp?vs=1688&d=2015key=";

                           WebClient c1 = new WebClient();

                            // Downloads a file into the Documents subfolder; the result is not
                            // read here.
                            c1.DownloadFileAsync(new Uri(sssm), System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\lansalor\\1688.set");

                        if ( MessageBox.Show("是否打开下载目录\n\n" + rod, "下载完成！", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                        {
                           Process.Start("explorer.exe", "\"" + rod + "\"");
                        }

                    }
                     
                    lb6.Text = "";
                   prgb1.Visible = false;
                }
                else
                {
                    // Within two files of the total, the button returns to its normal text.
                    // Otherwise "..." makes bt3_Click refuse a new run.
                    if (int100 - finishFileCount <= 2)
                    {
                        bt3.Text = "采集";

                    }
                    else
                    {
                        bt3.Text = "...";
                    }
                    if (finishFileCount * 100 / int100 < 100)
                    {
                        prgb1.Value = finishFileCount * 100 / int100;
                    }
                    lb5.Text = "已经转入后台下载：" + "完成文件下载" + finishFileCount.ToString() + "/" + int100.ToString();
                }
            }
        }
        //判断目录是否存在，如果不存在就新建
        private void checkpath(string str)
        {//判断目录是否存在

            // Creates the whole path if any part is missing. An empty or invalid path throws, and
            // bt3_Click relies on that exception.
            if (!(Directory.Exists(str)))
            {
                Directory.CreateDirectory(str);
            }

        }
        /// <summary>
        /// Dispatches on a string code and always ensures the Documents subfolder exists first. "0"
        /// loads the saved directory into tb2, or the Desktop if none is saved, and returns the
        /// settings path. "1" and "2" write text files. "3" saves the directory and returns the
        /// text it saved. "4" returns the link.temp path without reading it. tcoding is not read.
        /// </summary>
        private string readandsavepath(string str, string neirong, string tcoding)
        {
            string path1 = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            path1 = path1 + "\\lansalor";
            string strpath = "";
            if (!(Directory.Exists(path1)))
            {

                Directory.CreateDirectory(path1);
            }
            switch (str)
            {
                case "0": //读取设置信息
                    strpath = path1 + "\\tulaodiset.ini";
                    path1 = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                    if (File.Exists(strpath))
                    {
                        tb2.Text = File.ReadAllText(strpath, Encoding.GetEncoding("gb2312"));


                    }
                    else { tb2.Text =path1; }
                    break;
                case "1"://保存目录
                    strpath = path1 + "\\st2.txt";
                    // Writing uses GB2312, the same encoding mode "0" reads with, so the saved
                    // path round-trips.
                    File.WriteAllText(strpath, neirong, Encoding.GetEncoding("GB2312"));
                    break;
                case "2":
                    //保存本站错误
                    strpath = path1 + "\\st3.laodi";
                    File.WriteAllText(strpath, neirong, Encoding.GetEncoding("GB2312"));
                    break;
                case "3":
                    //保存设置信息
                    strpath = path1 + "\\tulaodiset.ini";

                    File.WriteAllText(strpath, neirong, Encoding.GetEncoding("GB2312"));
                    // Returning the saved text lets callers write tb2.Text = readandsavepath("3",
                    // ...) in one step.
                    strpath = neirong;
                    break;
                case "4":
                    //读取注册信息
                    strpath = path1 + "\\link.temp";

                    break;


                default:
                    break;
            }
            return strpath;
        }
        /// <summary>
        /// Synchronous GET with a 60-second timeout. The body is always decoded as GBK, whatever
        /// charset the response declares. Network and HTTP errors surface as exceptions for the
        /// caller to handle.
        /// </summary>
        private string lansalorurllong(string url)
        {
            //根据url创建HttpWebRequest对象             
            Uri httpURL = new Uri(url);
            HttpWebRequest objWebRequest = (HttpWebRequest)System.Net.WebRequest.Create(httpURL);
            
            objWebRequest.Timeout = 60000;
            objWebRequest.UserAgent = @"User-Agent:Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705";
            objWebRequest.Accept = "*/*";
            objWebRequest.KeepAlive = true;
            objWebRequest.Headers.Add("Accept-Language", "zh-cn,en-us;q=0.5");//这句非常重要，没有会出现response超时的错误            
          
            using (HttpWebResponse objWebResponse = (HttpWebResponse)objWebRequest.GetResponse())
            using (Stream objStream = objWebResponse.GetResponseStream())
            using (StreamReader objStreamReader = new StreamReader(objStream,System.Text.Encoding.GetEncoding("gbk")))
            {
            string _strResult = objStreamReader.ReadToEnd();
            objStreamReader.Close();
            objStream.Close();
            objWebResponse.Close();

            return _strResult;
            }
        }
       
        /// <summary>
        /// Same request as lansalorurllong but with a 10-second timeout; it is used for product
        /// pages.
        /// </summary>
        private string lansalorurl(string url)
        {
            //根据url创建HttpWebRequest对象             
            Uri httpURL = new Uri(url);
            HttpWebRequest objWebRequest = (HttpWebRequest)System.Net.WebRequest.Create(httpURL);

            objWebRequest.Timeout = 10000;
            objWebRequest.UserAgent = @"User-Agent:Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705";
            objWebRequest.Accept = "*/*";
            objWebRequest.KeepAlive = true;
            objWebRequest.Headers.Add("Accept-Language", "zh-cn,en-us;q=0.5");//这句非常重要，没有会出现response超时的错误            
          
            using (HttpWebResponse objWebResponse = (HttpWebResponse)objWebRequest.GetResponse())
            using (Stream objStream = objWebResponse.GetResponseStream())
            using (StreamReader objStreamReader = new StreamReader(objStream, System.Text.Encoding.GetEncoding("gbk")))
            {
            string _strResult = objStreamReader.ReadToEnd();
            objStreamReader.Close();
            objStream.Close();
            objWebResponse.Close();

            return _strResult;
            }
        }
        private void bt3_Click(object sender, EventArgs e)
        {
            prgb1.Value = 0;
            itemid = "";
            // "..." is set while downloads are in progress, so this blocks overlapping runs.
            if (bt3.Text == "...")
            {

                MessageBox.Show("操作频繁或程序正在下载，请稍后再试！");
                return;

            }

            bt3.Text = "采集"; 
            finishFileCount = 0;
            string url = tb1.Text;
            //判断路径是否存在
            if (tb2.Text == "")
            {
                // An empty directory only shows a message here; checkpath then throws on the empty
                // path, and the catch below ends the click.
                MessageBox.Show("选择保存路径！");
            }
            try
            {
                checkpath(tb2.Text);
            }
            catch
            {
                MessageBox.Show("目录路径错误！");
                return;
            }
            // The dash padding keeps Substring(0, 7) from throwing on inputs shorter than seven
            // characters.
            if ((url + "----------").Substring(0, 7) != "http://")
            { tb1.Text = "http://" + url;
            url = "http://" + url;
            }
            // Only URLs containing ".1688.com" after their first character go on; all others stop
            // here.
            bool http = (url.IndexOf(".1688.com") > 0);
            if (!http)
            {

                MessageBox.Show("该版本目前只支持：1688网，更多功能可去官方网站下载高级版本");
                return;
            }
            else
            { showmulu = "";
                // A second, broader pattern check. A URL that fails it can still go on if the user
                // answers Yes.
                http = (url.IndexOf("item.taobao.com") > 0);
                http=http || (url.IndexOf("detail.tmall.com") > 0);
                http = http || (url.IndexOf("detail.1688.com") > 0);
                http = http || (url.IndexOf(".tmall.hk") > 0);

                http = http || (url.IndexOf("tw.taobao.com/item") > 0);
                if ((url.IndexOf("tw.taobao.com/item") > 0)) { showmulu = "taobao_tw"; }
                http = http || (url.IndexOf("detail.tmall.hk") > 0);
                if ((url.IndexOf("detail.tmall.hk") > 0)) { showmulu = "tmall_hk"; }
                
               if (!http)
                {
                    if (MessageBox.Show("您输入的单品地址不符合规范\n\n" + "是否继续下载?", "地址错误：", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {


                    }
                    else { return; }
                
                
                }
                prgb1.Visible = true;
                PageLoad(url);
            }
        }
        /// <summary>
        /// 获取更新XML文件的上次更新时间
        /// </summary>
        /// <param name="Dir">更新XML文件路径</param>
        /// <returns>返回更新时间</returns>
        private string GetTheLastUpdateTime(string Dir)
        {
            string Times = "";
            // Returns an empty string when the file is missing, and null when an UpdateTime
            // element has no Date attribute.
            string Two_xml = Dir + "\\AutoUpdater.xml";
            if (!File.Exists(Two_xml))
                return Times;

            FileStream fs = new FileStream(Two_xml, FileMode.Open);
            XmlTextReader reader = new XmlTextReader(fs);

            while (reader.Read())
            {
                // Stops at the first node named UpdateTime, whether it is an element or another
                // node type.
                if (reader.Name == "UpdateTime")
                {
                    Times = reader.GetAttribute("Date");
                    break;
                }
            }
            reader.Close();
            return Times;
        }


        private void Form1_Load_1(object sender, EventArgs e)
        {
            // timer1 fires every 15 seconds and keeps showing Form2 until usr.zt is 1.
            timer1.Start();
            timer1.Enabled = true;

            try
            { string sd2 = null;
               
                sd2 = loadfile.lansalorset("1688r", "", "");
                // A stored value that matches sysset.getRNum() marks the user as allowed without a
                // network call.
                if (sd2 == sysset.getRNum())
                {


                    usr.zt = 1;
                }
                else
                {
                    timer1.Stop();
               
                    // Otherwise the server reply must equal this exact string. Any other reply,
                    // including the empty one from a failed request, restarts the timer.
                    if (syscheack("LS_KEY_1688") == "WELRIRA{T}121226396{T}")
                    {
                        usr.zt = 1;
                        timer1.Stop();
                       
                    }
                    else {


                        timer1.Start();
                    
                    }

                }

            }
            catch {
                // Any exception shows Form2 modally once, with the timer paused so no tick opens a
                // second copy.
                timer1.Stop();
              
                Form2 f2 = new Form2();
                f2.ShowDialog();
                timer1.Start();
            }
            finishFileCount = 0;
            tb2change = false;
            // On first run the Documents subfolder is missing, and choosing Cancel ends the
            // process before any settings are read.
            if (!Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\lansalor"))
            {

                if (MessageBox.Show("下载程序需要服务器端(www.lansalor.com)支持:点击确定继续,取消退出程序", "下载注意事项：", System.Windows.Forms.MessageBoxButtons.OKCancel)!=System.Windows.Forms.DialogResult.OK)
                {
                System.Environment.Exit(0);
                }
            }
            // Fills tb2 with the saved directory. Because this changes tb2.Text, tb2change becomes
            // true.
            readandsavepath("0", "", "gbk");
            if (tb2.Text == "")
            {
                tb2.Text = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }
        }
        //将网址转换成目录名称
        private string xmulu(string str)
        {
            // Assigning tb2.Text raises TextChanged, which sets tb2change again, so the flag has
            // to be cleared after the assignment.
            if (tb2change)
            {
                tb2.Text = readandsavepath("3", tb2.Text, "GB2312");
                tb2change = false;
            }//记录路径

            int xx1 = 0;
            int xx2 = 0;
            string newname = tb1.Text;
            string newname2 = newname ;
            // Only this copy is cut to 499 characters, and the host tests below use it.
            if (newname2.Length > 500)
            {
                newname2 = newname2.Substring(0, 499);
            }
             if (newname2.IndexOf("http://detail.1688.com/offer/") >= 0)
            {
                newname = newname.Replace("http://detail.1688.com/offer/", "");
                // Turning ".h" into "/" cuts off the extension at the next step; for example,
                // "12345.html" becomes "12345/tml", then "12345", then "1688_12345".
                newname = newname.Replace(".h", "/");
                xx2 = newname.IndexOf("/");
                if (xx2 > 0) { newname = newname.Substring(0, xx2); }
                itemid = newname;
                newname = "1688_" + newname;
            }
           else if (newname2.IndexOf("item.taobao.com") >= 0)
            {
                itemid = newname;
                newname = newname2;
                xx1 = newname.IndexOf("?id=");
                if (xx1 < 0) { xx1 = newname2.IndexOf("&id="); }
                if (xx1 < 0) { xx1 = 0; }
                if (xx1 > 0)
                {
                    // Takes the text after the 4-character "?id=" or "&id=" and drops the final
                    // character.
                    newname = newname.Substring(xx1 + 4, newname.Length - xx1 - 5);
                } xx1 = newname.IndexOf("&");
                if (xx1 < 0) { xx1 = 0; }
                if (xx1 > 0)
                {
                    newname = newname.Substring(0, xx1);
                }
                newname = newname.Replace(".h", "/");
                xx2 = newname.IndexOf("/");
                if (xx2 > 0) { newname = newname.Substring(0, xx2); }
                itemid = newname;
                newname = "TaoBao_" + newname;
            }
            else if (newname2.IndexOf("detail.tmall.com") >= 0)
            {
                
                newname = newname2;
                xx1 = newname.IndexOf("?id=");
                if (xx1 < 0) { xx1 = newname2.IndexOf("&id="); }
                if (xx1 < 0) { xx1 = 0; }
                if (xx1 > 0)
                {
                    // Takes everything after "id=", then cuts at the first "&", so "?id=77&x=1"
                    // yields "77".
                    newname = newname.Substring(xx1 + 4, newname.Length - (xx1 + 4));
                }
                xx2 = newname.IndexOf("&");
                if (xx2 < 0) { xx2 = 0; }
                if (xx2 > 0)
                {
                    newname = newname.Substring(0, xx2);
                }
                newname = newname.Replace(".h", "/");
                xx2 = newname.IndexOf("/");
                if (xx2 > 0) { newname = newname.Substring(0, xx2); }
                itemid = newname;
                newname = "Tmall_" + newname;
            }
            else if (showmulu != "")
            {
                newname = newname2;
                xx1 = newname.IndexOf("?id=");
                if (xx1 < 0) { xx1 = newname2.IndexOf("&id="); }
                if (xx1 < 0) { xx1 = 0; }
                if (xx1 > 0)
                {
                    newname = newname.Substring(xx1 + 4, newname.Length - (xx1 + 4));
                }
                xx2 = newname.IndexOf("&");
                if (xx2 < 0) { xx2 = 0; }
                if (xx2 > 0)
                {
                    newname = newname.Substring(0, xx2);
                }
                newname = newname.Replace(".h", "/");
                xx2 = newname.IndexOf("/");
                if (xx2 > 0) { newname = newname.Substring(0, xx2); }
                itemid = newname;
                newname = showmulu + "_" + newname;
            }
            // When no branch matched, the whole URL is sanitised here. The replacements below
            // remove characters that Windows does not allow in file names.
            newname = newname.Replace(":", "_");
            if (newname == "")
                newname = "test";

            newname = newname.Replace("?", "§");
            newname = newname.Replace("*", "♥");
         
            newname = newname.Replace("#", "");
            newname = newname.Replace("/", "_");
            newname = newname.Replace(".", "_");
            newname = newname.Replace("/", "_");
            newname = newname.Replace("=", "den");
            newname = newname.Replace("&", "lian");
            
            newname = newname.Replace("\\", "_");
            newname = newname.Replace("\"", "_");
            newname = newname.Replace("<", "_");
            newname = newname.Replace(">", "_");
            newname = newname.Replace("|", "_");
            // Longer names keep their last 50 characters, where the item id sits.
            if (newname.Length > 50)
            { newname = newname.Substring(newname.Length - 50, 50); }
            // Creates the item folder under the save directory; a missing or invalid tb2 path
            // makes this throw.
            checkpath(tb2.Text + "\\" + newname);
            return newname;
        }


        /// <summary>
        /// 获取CPU信息
        /// </summary>
        /// <returns></returns>
        public string GetCpuInfo()
        {
            string str = " ";
            // Reads ProcessorId through WMI. With several processors the last one wins, and with
            // none the result is a single space.
            using (ManagementClass cimobject1 = new ManagementClass("Win32_Processor"))
            {
                ManagementObjectCollection moc1 = cimobject1.GetInstances();
                foreach (ManagementObject mo in moc1)
                {
                    str = mo.Properties["ProcessorId"].Value.ToString();
                    mo.Dispose();
                }
            }
            return (str.ToString());
        }


        //选择文件夹路径
        private void bt2_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.SelectedPath = "C:";
            folderBrowserDialog1.ShowNewFolderButton = true;
            folderBrowserDialog1.Description = "请选择输出目录";
            // Setting tb2.Text raises TextChanged, so the next xmulu call saves the directory
            // again. The second assignment writes the same text, which mode "3" returns.
            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                tb2.Text = folderBrowserDialog1.SelectedPath;
                 tb2.Text = readandsavepath("3", folderBrowserDialog1.SelectedPath, "GB2312");//记录路径

            }
        }

        private void bt1_Click(object sender, EventArgs e)
        {
            tb1.Text = "";
        }

        private void tb2_change(object sender, EventArgs e)
        {
            // Only records the change; xmulu does the saving.
            tb2change = true;
        }

        private string syscheack(string linshow)
        {
            string url = "http://www.lansalor.com/tldtalk/AD_TG/pd.asp";
            // The form body carries the key, the machine number from sysset.getMNum() and the
            // current date.
            string postString = "linshow=" + linshow + "&jiqikey=" + sysset.getMNum() + "&datetime=" + DateTime.Now.ToString("yyyy-MM-dd") + "&";

            WebClient client = new WebClient();
            client.Headers.Add("Content-Type", "application/x-www-form-urlencoded");

            byte[] postData = Encoding.UTF8.GetBytes(postString);

            string _strResult = "";
            try
            {
                // Any failure leaves the result empty, which the load check treats as no match.
                byte[] responseData = client.UploadData(url, "POST", postData);
                _strResult = Encoding.GetEncoding("UTF-8").GetString(responseData);
            }
            catch
            {

            }
            
            return _strResult;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Once usr.zt is 1 the tick returns without restarting, so the dialog stops appearing.
            if (usr.zt == 1)
            { return; }
            // Stopping first keeps ticks from opening more dialogs while Form2 is open; the timer
            // restarts only if the user is still not allowed.
            timer1.Stop();
            Form2 f2 = new Form2();
            f2.ShowDialog();
            if (usr.zt == 1)
            { return; }
            timer1.Start();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //按照关联的方式打开文件

            try
            {
                // Opens the page in the default browser with the machine number; a failure to
                // start it is ignored.
                System.Diagnostics.Process.Start("http://www.lansalor.com/tldtalk/AD_TG/pdcome.asp?jqm=" + sysset.getMNum() + "&" + "comelink=LS_KEY_1688" + "&" + "vs=" + "201508");
            }
            catch
            {
            }
        }

      
    }
}
