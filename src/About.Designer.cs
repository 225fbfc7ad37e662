namespace StripPhoric
{
    partial class About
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(About));
            this.pictureBoxMimetra = new System.Windows.Forms.PictureBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.richTextBoxAbout = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMimetra)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxMimetra
            // 
            this.pictureBoxMimetra.BackColor = System.Drawing.Color.Black;
            this.pictureBoxMimetra.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxMimetra.BackgroundImage")));
            this.pictureBoxMimetra.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxMimetra.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxMimetra.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxMimetra.InitialImage = null;
            this.pictureBoxMimetra.Location = new System.Drawing.Point(12, 12);
            this.pictureBoxMimetra.Name = "pictureBoxMimetra";
            this.pictureBoxMimetra.Size = new System.Drawing.Size(280, 82);
            this.pictureBoxMimetra.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxMimetra.TabIndex = 0;
            this.pictureBoxMimetra.TabStop = false;
            this.pictureBoxMimetra.Click += new System.EventHandler(this.pictureBoxMimetra_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonOK.Location = new System.Drawing.Point(113, 232);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // richTextBoxAbout
            // 
            this.richTextBoxAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBoxAbout.Location = new System.Drawing.Point(12, 100);
            this.richTextBoxAbout.Name = "richTextBoxAbout";
            this.richTextBoxAbout.ReadOnly = true;
            this.richTextBoxAbout.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.richTextBoxAbout.Size = new System.Drawing.Size(280, 126);
            this.richTextBoxAbout.TabIndex = 2;
            this.richTextBoxAbout.Text = "";
            this.richTextBoxAbout.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBoxAbout_LinkClicked);
            // 
            // About
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 267);
            this.Controls.Add(this.richTextBoxAbout);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pictureBoxMimetra);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "About StripPhoric";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMimetra)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxMimetra;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.RichTextBox richTextBoxAbout;
    }
}
