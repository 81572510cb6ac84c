namespace ChouJiang
{
    partial class numberTailBeatSettingsForm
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
            this.dataGridView_settings = new System.Windows.Forms.DataGridView();
            this.dataGridView_round = new System.Windows.Forms.DataGridView();
            this.Column_section = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_roundSection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_roundKey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_roundValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_save = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_settings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_round)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_settings
            // 
            this.dataGridView_settings.AllowUserToAddRows = false;
            this.dataGridView_settings.AllowUserToDeleteRows = false;
            this.dataGridView_settings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_settings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_section,
            this.Column_key,
            this.Column_value});
            this.dataGridView_settings.Location = new System.Drawing.Point(12, 12);
            this.dataGridView_settings.Name = "dataGridView_settings";
            this.dataGridView_settings.RowHeadersVisible = false;
            this.dataGridView_settings.RowTemplate.Height = 23;
            this.dataGridView_settings.Size = new System.Drawing.Size(760, 296);
            this.dataGridView_settings.TabIndex = 0;
            // 
            // Column_section
            // 
            this.Column_section.HeaderText = "节";
            this.Column_section.Name = "Column_section";
            this.Column_section.ReadOnly = true;
            this.Column_section.Width = 120;
            // 
            // Column_key
            // 
            this.Column_key.HeaderText = "键";
            this.Column_key.Name = "Column_key";
            this.Column_key.ReadOnly = true;
            this.Column_key.Width = 260;
            // 
            // Column_value
            // 
            this.Column_value.HeaderText = "值";
            this.Column_value.Name = "Column_value";
            this.Column_value.Width = 360;
            // 
            // dataGridView_round
            // 
            this.dataGridView_round.AllowUserToAddRows = false;
            this.dataGridView_round.AllowUserToDeleteRows = false;
            this.dataGridView_round.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_round.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_roundSection,
            this.Column_roundKey,
            this.Column_roundValue});
            this.dataGridView_round.Location = new System.Drawing.Point(12, 318);
            this.dataGridView_round.Name = "dataGridView_round";
            this.dataGridView_round.RowHeadersVisible = false;
            this.dataGridView_round.RowTemplate.Height = 23;
            this.dataGridView_round.Size = new System.Drawing.Size(760, 194);
            this.dataGridView_round.TabIndex = 1;
            // 
            // Column_roundSection
            // 
            this.Column_roundSection.HeaderText = "轮次";
            this.Column_roundSection.Name = "Column_roundSection";
            this.Column_roundSection.ReadOnly = true;
            this.Column_roundSection.Width = 120;
            // 
            // Column_roundKey
            // 
            this.Column_roundKey.HeaderText = "键";
            this.Column_roundKey.Name = "Column_roundKey";
            this.Column_roundKey.ReadOnly = true;
            this.Column_roundKey.Width = 260;
            // 
            // Column_roundValue
            // 
            this.Column_roundValue.HeaderText = "值";
            this.Column_roundValue.Name = "Column_roundValue";
            this.Column_roundValue.Width = 360;
            // 
            // button_save
            // 
            this.button_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_save.Location = new System.Drawing.Point(692, 522);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(80, 28);
            this.button_save.TabIndex = 2;
            this.button_save.Text = "保存";
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // numberTailBeatSettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.dataGridView_round);
            this.Controls.Add(this.dataGridView_settings);
            this.Name = "numberTailBeatSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "号码尾数抽签设置";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_settings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_round)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_settings;
        private System.Windows.Forms.DataGridView dataGridView_round;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_section;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_key;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_roundSection;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_roundKey;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_roundValue;
        private System.Windows.Forms.Button button_save;
    }
}
