/*
 * Drives Form1 like a user: the static constructor starts the web stub and routes WebRequest
 * through it, and run shows a new Form1 whose 100 ms timer answers each new dialog once, records
 * its text in said, then posts start and closes every form when done holds or time runs out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using lansalor;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    //像用户一样操作Form1：显示窗口，回答对话框；网络都经过stubs/webstub（数据在data/）
    static class ui
    {
        public static readonly string home = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        public static readonly string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        public static string folder = ""; //浏览对话框里选的目录
        public static List<string> said = new List<string>(); //对话框的文字

        static ui()
        {
            // Any other home makes the static constructor throw, so every test that uses ui fails
            // instead of touching a real home folder.
            Assert.Equal("/tmp/lansalor-tests-home", home); //tests.runsettings
            // Port 0 lets the system choose a free port, which is read back from the listener.
            int port = ((IPEndPoint)webstub.webstub.start(0, data).LocalEndpoint).Port;
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        public static string fresh()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lansalor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static Control get(Form form, string name)
        {
            // Only direct children are searched by Name; a missing control gives null.
            return form.Controls[name];
        }

        //显示Form1，窗口出现后执行start，直到done成立；对话框的文字记在said
        public static void run(Action<Form1> start, Func<string, DialogResult> answer, Func<Form1, bool> done, int seconds = 30)
        {
            said = new List<string>();
            // Kept across ticks so each dialog is answered only once, even if it is still open on
            // a later tick.
            HashSet<Form> answered = new HashSet<Form>();
            Form1 form = new Form1();
            bool started = false;
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // A Windows Forms timer ticks on the UI thread, so the handler can reach forms
            // directly.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible && !answered.Contains(f)).ToList();
                foreach (Form f in open)
                {
                    answered.Add(f);
                    if (f is Form2)
                    {
                        said.Add("Form2:" + get(f, "lb1").Text);
                        ((Button)get(f, "bt1")).PerformClick();
                    }
                    else if (f.GetType().Name == "MessageBoxForm")
                    {
                        string text = (string)field(f, "msgbox_text");
                        said.Add(text);
                        // The button whose text equals the DialogResult name, such as "No", is
                        // clicked; if none matches, First throws.
                        DialogResult r = answer(text);
                        ((Button[])field(f, "buttons")).First(b => b != null && b.Text == r.ToString()).PerformClick();
                    }
                    else if (f.GetType().Name == "DialogForm" && field(f, "owner") is FolderBrowserDialog)
                    {
                        FolderBrowserDialog d = (FolderBrowserDialog)field(f, "owner");
                        said.Add("FolderBrowserDialog");
                        // The private selectedPath gets ui.folder before OK is pressed.
                        d.GetType().GetField("selectedPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(d, folder);
                        ((Button)field(d, "okButton")).PerformClick();
                    }
                }
                // start runs once, after the main form is visible and the start-up dialogs are
                // answered; BeginInvoke runs it after this tick returns.
                if (!started && form.Visible && open.Count == 0)
                {
                    started = true;
                    form.BeginInvoke((Action)(() => start(form)));
                }
                else if ((started && open.Count == 0 && done(form)) || DateTime.Now > end)
                {
                    // Reached once started with no dialog open and done true, or at the deadline;
                    // the timeout entry lets tests tell the two apart.
                    if (DateTime.Now > end) { said.Add("timeout"); }
                    timer.Stop();
                    // A copy is iterated because closing forms changes OpenForms; closing Form1
                    // ends Application.Run.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { f.Close(); }
                }
            };
            timer.Start();
            Application.Run(form);
            timer.Dispose();
        }

        public static object field(object o, string name)
        {
            // Base types are walked because GetField does not return private fields declared on a
            // base class.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) { return f.GetValue(o); }
            }
            return null;
        }
    }
}
