namespace ChouJiang
{
    partial class rollForm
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
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label_title = new System.Windows.Forms.Label();
            this.label_NO = new System.Windows.Forms.Label();
            this.timerAUTOsave = new System.Windows.Forms.Timer(this.components);
            this.labelINFO = new System.Windows.Forms.Label();
            this.timerINFOshow = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.Enabled = false;
            this.dataGridView1.Location = new System.Drawing.Point(0, 256);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(949, 275);
            this.dataGridView1.TabIndex = 100;
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label_title
            // 
            this.label_title.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_title.AutoSize = true;
            this.label_title.Font = new System.Drawing.Font("微软雅黑", 40F, System.Drawing.FontStyle.Bold);
            this.label_title.Location = new System.Drawing.Point(172, 83);
            this.label_title.Name = "label_title";
            this.label_title.Size = new System.Drawing.Size(516, 72);
            this.label_title.TabIndex = 1;
            this.label_title.Text = "未开启表格抽签功能";
            // 
            // label_NO
            // 
            this.label_NO.AutoSize = true;
            this.label_NO.ForeColor = System.Drawing.Color.Yellow;
            this.label_NO.Location = new System.Drawing.Point(902, 241);
            this.label_NO.Name = "label_NO";
            this.label_NO.Size = new System.Drawing.Size(35, 12);
            this.label_NO.TabIndex = 2;
            this.label_NO.Text = "00/00";
            // 
            // timerAUTOsave
            // 
            this.timerAUTOsave.Interval = 1000;
            this.timerAUTOsave.Tick += new System.EventHandler(this.timerAUTOsave_Tick);
            // 
            // labelINFO
            // 
            this.labelINFO.AutoSize = true;
            this.labelINFO.Font = new System.Drawing.Font("宋体", 9F);
            this.labelINFO.ForeColor = System.Drawing.Color.Yellow;
            this.labelINFO.Location = new System.Drawing.Point(12, 241);
            this.labelINFO.Name = "labelINFO";
            this.labelINFO.Size = new System.Drawing.Size(35, 12);
            this.labelINFO.TabIndex = 3;
            this.labelINFO.Text = "00/00";
            // 
            // timerINFOshow
            // 
            this.timerINFOshow.Interval = 1000;
            this.timerINFOshow.Tick += new System.EventHandler(this.timerINFOshow_Tick);
            // 
            // rollForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(949, 531);
            this.Controls.Add(this.labelINFO);
            this.Controls.Add(this.label_NO);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "rollForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "rollForm";
            this.Load += new System.EventHandler(this.rollForm_Load);
            this.Shown += new System.EventHandler(this.rollForm_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rollForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label_title;
        private System.Windows.Forms.Label label_NO;
        private System.Windows.Forms.Timer timerAUTOsave;
        private System.Windows.Forms.Label labelINFO;
        private System.Windows.Forms.Timer timerINFOshow;
    }
}
