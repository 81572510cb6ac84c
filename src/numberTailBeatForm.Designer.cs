#pragma warning disable
namespace ChouJiang
{
    partial class numberTailBeatForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(numberTailBeatForm));
            this.pictureBox_main = new System.Windows.Forms.PictureBox();
            this.label01 = new System.Windows.Forms.Label();
            this.label02 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label03 = new System.Windows.Forms.Label();
            this.label04 = new System.Windows.Forms.Label();
            this.label05 = new System.Windows.Forms.Label();
            this.label06 = new System.Windows.Forms.Label();
            this.label07 = new System.Windows.Forms.Label();
            this.label08 = new System.Windows.Forms.Label();
            this.label09 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelTITLE = new System.Windows.Forms.Label();
            this.label_showINFO = new System.Windows.Forms.Label();
            this.timerINFOshow = new System.Windows.Forms.Timer(this.components);
            this.timerAUTOsave = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_main)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox_main
            // 
            this.pictureBox_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox_main.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox_main.Image")));
            this.pictureBox_main.Location = new System.Drawing.Point(0, 0);
            this.pictureBox_main.Name = "pictureBox_main";
            this.pictureBox_main.Size = new System.Drawing.Size(1932, 1092);
            this.pictureBox_main.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_main.TabIndex = 1;
            this.pictureBox_main.TabStop = false;
            // 
            // label01
            // 
            this.label01.Font = new System.Drawing.Font("楷体", 120F, System.Drawing.FontStyle.Bold);
            this.label01.ForeColor = System.Drawing.Color.Yellow;
            this.label01.Location = new System.Drawing.Point(34, 191);
            this.label01.Name = "label01";
            this.label01.Size = new System.Drawing.Size(200, 200);
            this.label01.TabIndex = 6;
            this.label01.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label02
            // 
            this.label02.Font = new System.Drawing.Font("楷体", 120F, System.Drawing.FontStyle.Bold);
            this.label02.ForeColor = System.Drawing.Color.Yellow;
            this.label02.Location = new System.Drawing.Point(246, 191);
            this.label02.Name = "label02";
            this.label02.Size = new System.Drawing.Size(200, 200);
            this.label02.TabIndex = 6;
            this.label02.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label03
            // 
            this.label03.Font = new System.Drawing.Font("楷体", 120F, System.Drawing.FontStyle.Bold);
            this.label03.ForeColor = System.Drawing.Color.Yellow;
            this.label03.Location = new System.Drawing.Point(458, 191);
            this.label03.Name = "label03";
            this.label03.Size = new System.Drawing.Size(200, 200);
            this.label03.TabIndex = 6;
            this.label03.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label04
            // 
            this.label04.Font = new System.Drawing.Font("楷体", 120F, System.Drawing.FontStyle.Bold);
            this.label04.ForeColor = System.Drawing.Color.Yellow;
            this.label04.Location = new System.Drawing.Point(670, 191);
            this.label04.Name = "label04";
            this.label04.Size = new System.Drawing.Size(200, 200);
            this.label04.TabIndex = 6;
            this.label04.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label05
            // 
            this.label05.Font = new System.Drawing.Font("楷体", 120F, System.Drawing.FontStyle.Bold);
            this.label05.ForeColor = System.Drawing.Color.Yellow;
            this.label05.Location = new System.Drawing.Point(882, 191);
            this.label05.Name = "label05";
            this.label05.Size = new System.Drawing.Size(200, 200);
            this.label05.TabIndex = 6;
            this.label05.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label06
            // 
            this.label06.Font = new System.Drawing.Font("楷体", 120F, System.Drawing.FontStyle.Bold);
            this.label06.ForeColor = System.Drawing.Color.Yellow;
            this.label06.Location = new System.Drawing.Point(36, 402);
            this.label06.Name = "label06";
            this.label06.Size = new System.Drawing.Size(200, 200);
            this.label06.TabIndex = 6;
            this.label06.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label07
            // 
            this.label07.Font = new System.Drawing.Font("楷体", 120F, System.Drawing.FontStyle.Bold);
            this.label07.ForeColor = System.Drawing.Color.Yellow;
            this.label07.Location = new System.Drawing.Point(248, 402);
            this.label07.Name = "label07";
            this.label07.Size = new System.Drawing.Size(200, 200);
            this.label07.TabIndex = 6;
            this.label07.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label08
            // 
            this.label08.Font = new System.Drawing.Font("楷体", 120F, System.Drawing.FontStyle.Bold);
            this.label08.ForeColor = System.Drawing.Color.Yellow;
            this.label08.Location = new System.Drawing.Point(460, 402);
            this.label08.Name = "label08";
            this.label08.Size = new System.Drawing.Size(200, 200);
            this.label08.TabIndex = 6;
            this.label08.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label09
            // 
            this.label09.Font = new System.Drawing.Font("楷体", 120F, System.Drawing.FontStyle.Bold);
            this.label09.ForeColor = System.Drawing.Color.Yellow;
            this.label09.Location = new System.Drawing.Point(672, 402);
            this.label09.Name = "label09";
            this.label09.Size = new System.Drawing.Size(200, 200);
            this.label09.TabIndex = 6;
            this.label09.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("楷体", 120F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.Yellow;
            this.label10.Location = new System.Drawing.Point(884, 402);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(200, 200);
            this.label10.TabIndex = 6;
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTITLE
            // 
            this.labelTITLE.Font = new System.Drawing.Font("楷体", 60F, System.Drawing.FontStyle.Bold);
            this.labelTITLE.ForeColor = System.Drawing.Color.Yellow;
            this.labelTITLE.Location = new System.Drawing.Point(248, 39);
            this.labelTITLE.Name = "labelTITLE";
            this.labelTITLE.Size = new System.Drawing.Size(750, 130);
            this.labelTITLE.TabIndex = 7;
            this.labelTITLE.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_showINFO
            // 
            this.label_showINFO.AutoSize = true;
            this.label_showINFO.Location = new System.Drawing.Point(1028, 1071);
            this.label_showINFO.Name = "label_showINFO";
            this.label_showINFO.Size = new System.Drawing.Size(221, 12);
            this.label_showINFO.TabIndex = 8;
            this.label_showINFO.Text = "最底部做信息提示；出现一秒钟后，消失";
            this.label_showINFO.Visible = false;
            // 
            // timerINFOshow
            // 
            this.timerINFOshow.Interval = 1000;
            this.timerINFOshow.Tick += new System.EventHandler(this.timerINFOshow_Tick);
            // 
            // timerAUTOsave
            // 
            this.timerAUTOsave.Interval = 1000;
            this.timerAUTOsave.Tick += new System.EventHandler(this.timerAUTOsave_Tick);
            // 
            // numberTailBeatForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1932, 1092);
            this.Controls.Add(this.label_showINFO);
            this.Controls.Add(this.labelTITLE);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label05);
            this.Controls.Add(this.label09);
            this.Controls.Add(this.label04);
            this.Controls.Add(this.label08);
            this.Controls.Add(this.label07);
            this.Controls.Add(this.label03);
            this.Controls.Add(this.label06);
            this.Controls.Add(this.label02);
            this.Controls.Add(this.label01);
            this.Controls.Add(this.pictureBox_main);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "numberTailBeatForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "numberBEAT";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numberBEAT_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_main)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox_main;
        private System.Windows.Forms.Label label01;
        private System.Windows.Forms.Label label02;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label03;
        private System.Windows.Forms.Label label04;
        private System.Windows.Forms.Label label05;
        private System.Windows.Forms.Label label06;
        private System.Windows.Forms.Label label07;
        private System.Windows.Forms.Label label08;
        private System.Windows.Forms.Label label09;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelTITLE;
        private System.Windows.Forms.Label label_showINFO;
        private System.Windows.Forms.Timer timerINFOshow;
        private System.Windows.Forms.Timer timerAUTOsave;
    }
}
