/*
 * Unregistered reminder: once InitializeComponent creates lb1, it shows sysset.getMNum's machine
 * number, and bt1 closes the form.
 */
using System;
using System.Windows.Forms;

namespace lansalor
{
    //未注册提醒
    public partial class Form2 : Form
    {
        public Form2()
        {
            InitializeComponent();
            lb1.Text = "本软件未注册！\n\n机器码：" + sysset.getMNum();
        }

        private void bt1_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
