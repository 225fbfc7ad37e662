namespace StripPhoric
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonStrip = new System.Windows.Forms.Button();
            this.checkBoxKeepBasics = new System.Windows.Forms.CheckBox();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.buttonAbout = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // buttonStrip
            // 
            this.buttonStrip.Location = new System.Drawing.Point(12, 12);
            this.buttonStrip.Name = "buttonStrip";
            this.buttonStrip.Size = new System.Drawing.Size(280, 40);
            this.buttonStrip.TabIndex = 0;
            this.buttonStrip.Text = "&Strip Files...";
            this.buttonStrip.UseVisualStyleBackColor = true;
            this.buttonStrip.Click += new System.EventHandler(this.buttonStrip_Click);
            // 
            // checkBoxKeepBasics
            // 
            this.checkBoxKeepBasics.AutoSize = true;
            this.checkBoxKeepBasics.Location = new System.Drawing.Point(12, 58);
            this.checkBoxKeepBasics.Name = "checkBoxKeepBasics";
            this.checkBoxKeepBasics.Size = new System.Drawing.Size(280, 17);
            this.checkBoxKeepBasics.TabIndex = 1;
            this.checkBoxKeepBasics.Text = "&Keep basics (JFIF, ICC, cHRM, gAMA, pHYs)";
            this.checkBoxKeepBasics.UseVisualStyleBackColor = true;
            // 
            // buttonUpdate
            // 
            this.buttonUpdate.Location = new System.Drawing.Point(12, 84);
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Size = new System.Drawing.Size(137, 23);
            this.buttonUpdate.TabIndex = 2;
            this.buttonUpdate.Text = "Check for &Updates";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // buttonAbout
            // 
            this.buttonAbout.Location = new System.Drawing.Point(155, 84);
            this.buttonAbout.Name = "buttonAbout";
            this.buttonAbout.Size = new System.Drawing.Size(137, 23);
            this.buttonAbout.TabIndex = 3;
            this.buttonAbout.Text = "&About";
            this.buttonAbout.UseVisualStyleBackColor = true;
            this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "JPEG and PNG images (*.jpg;*.jpeg;*.png)|*.jpg;*.jpeg;*.png";
            this.openFileDialog.Multiselect = true;
            this.openFileDialog.Title = "Strip Files";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 119);
            this.Controls.Add(this.buttonAbout);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.checkBoxKeepBasics);
            this.Controls.Add(this.buttonStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "StripPhoric";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonStrip;
        private System.Windows.Forms.CheckBox checkBoxKeepBasics;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Button buttonAbout;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
