namespace ChouJiang
{
    partial class setRollForm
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
            this.dataGridView_ini = new System.Windows.Forms.DataGridView();
            this.Column_section = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.button_save = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ini)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_ini
            // 
            this.dataGridView_ini.AllowUserToAddRows = false;
            this.dataGridView_ini.AllowUserToDeleteRows = false;
            this.dataGridView_ini.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_ini.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_section,
            this.Column_key,
            this.Column_value});
            this.dataGridView_ini.Location = new System.Drawing.Point(12, 12);
            this.dataGridView_ini.Name = "dataGridView_ini";
            this.dataGridView_ini.RowHeadersVisible = false;
            this.dataGridView_ini.RowTemplate.Height = 23;
            this.dataGridView_ini.Size = new System.Drawing.Size(760, 500);
            this.dataGridView_ini.TabIndex = 0;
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
            // button_save
            // 
            this.button_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_save.Location = new System.Drawing.Point(692, 522);
            this.button_save.Name = "button_save";
            this.button_save.Size = new System.Drawing.Size(80, 28);
            this.button_save.TabIndex = 1;
            this.button_save.Text = "保存";
            this.button_save.Click += new System.EventHandler(this.button_save_Click);
            // 
            // setRollForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.dataGridView_ini);
            this.Name = "setRollForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "表格抽签设置";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_ini)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_ini;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_section;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_key;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_value;
        private System.Windows.Forms.Button button_save;
    }
}
