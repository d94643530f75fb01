namespace lansalor
{
    partial class Form2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lb1 = new System.Windows.Forms.Label();
            this.bt1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lb1
            // 
            this.lb1.Font = new System.Drawing.Font("宋体", 9F);
            this.lb1.Location = new System.Drawing.Point(12, 12);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(300, 60);
            this.lb1.TabIndex = 0;
            // 
            // bt1
            // 
            this.bt1.Font = new System.Drawing.Font("宋体", 9F);
            this.bt1.Location = new System.Drawing.Point(125, 80);
            this.bt1.Name = "bt1";
            this.bt1.Size = new System.Drawing.Size(75, 24);
            this.bt1.TabIndex = 1;
            this.bt1.Text = "确定";
            this.bt1.UseVisualStyleBackColor = true;
            this.bt1.Click += new System.EventHandler(this.bt1_Click);
            // 
            // Form2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkOrange;
            this.ClientSize = new System.Drawing.Size(324, 116);
            this.Controls.Add(this.bt1);
            this.Controls.Add(this.lb1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "Form2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "注册提醒";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lb1;
        private System.Windows.Forms.Button bt1;
    }
}
