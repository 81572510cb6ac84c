namespace ChouJiang
{
    partial class helpForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label_help = new System.Windows.Forms.Label();
            this.button_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_help
            // 
            this.label_help.Dock = System.Windows.Forms.DockStyle.Top;
            this.label_help.Font = new System.Drawing.Font("宋体", 12F);
            this.label_help.Location = new System.Drawing.Point(0, 0);
            this.label_help.Name = "label_help";
            this.label_help.Padding = new System.Windows.Forms.Padding(12);
            this.label_help.Size = new System.Drawing.Size(460, 250);
            this.label_help.TabIndex = 0;
            this.label_help.Text = "空格：开始抽签 / 停止抽签\r\n" +
                "N：保存本轮抽签结果（已保存的轮次不再保存）\r\n" +
                "←：上一轮（第 1 轮回到最后一轮）\r\n" +
                "→：下一轮（最后一轮回到第 1 轮）\r\n" +
                "S：打开表格抽签设置\r\n" +
                "U：重新读取设置，回到第 1 轮\r\n" +
                "F1：打开本帮助\r\n" +
                "Esc：关闭窗口（抽签中或等待自动保存时无效）";
            // 
            // button_close
            // 
            this.button_close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_close.Location = new System.Drawing.Point(190, 260);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(80, 28);
            this.button_close.TabIndex = 1;
            this.button_close.Text = "关闭";
            // 
            // helpForm
            // 
            this.AcceptButton = this.button_close;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_close;
            this.ClientSize = new System.Drawing.Size(460, 300);
            this.Controls.Add(this.button_close);
            this.Controls.Add(this.label_help);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "helpForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "表格抽签帮助";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_help;
        private System.Windows.Forms.Button button_close;
    }
}
