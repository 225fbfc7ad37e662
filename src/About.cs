/*
 * Shows a fixed-size dialog with the product version and license text, which the constructor
 * writes into the read-only rich text box that the designer part creates. Clicking the picture
 * box, or a link detected inside that text, passes an address to Help.ShowHelp with this form as
 * parent. The OK button closes the dialog by setting DialogResult, and because it is also the
 * AcceptButton, pressing Enter does the same.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace StripPhoric
{
    public partial class About : Form
    {
        public About()
        {
            // Must run first, because it creates richTextBoxAbout; assigning its Text before this
            // call would throw a NullReferenceException.
            InitializeComponent();

            // The text is built once, from MainForm.VERSION and literals, and is not changed
            // afterwards. A doubled \r\n leaves a blank line between paragraphs. RichTextBox
            // detects URLs by default, so the web address in this text becomes a link that raises
            // LinkClicked.
            this.richTextBoxAbout.Text = 
                "StripPhoric " + MainForm.VERSION + "\r\n" +
                "Copyright © 2009 Mimetra. All rights reserved.\r\n" +
                "http://www.vendor-site.example/\r\n" +
                "\r\n" +
                "LICENSE AGREEMENT\r\n" +
                "\r\n" +
                "\"Author\" herein refers to Mimetra (the creator of StripPhoric).\r\n" +
                "\"Software\" refers to all files included with and installed by StripPhoric.\r\n" +
                "\r\n" +
                "Except where otherwise noted, all of the documentation and Software is copyrighted " +
                "by Mimetra (the Author)." +
                "\r\n" +
                "\r\n" +
                "The Software is being distributed under license. " +
                "Use and distribution of the Software is permitted " +
                "and free of charge provided that all of the following terms are accepted:" +
                "\r\n" +
                "\r\n" +
                "1. The Author grants you a non-exclusive license to use the Software subject to " +
                "your compliance with all of the terms and conditions of this License." +
                "\r\n" +
                "\r\n" +
                "2. You are only granted a license for the machine-readable, object code portion of " +
                "the Software. You will not modify, enhance, reverse engineer or otherwise alter " +
                "the Software from its current state." +
                "\r\n" +
                "\r\n" +
                "3. You will not have any proprietary rights of the Software. You acknowledge " +
                "and agree that the Author retains all copyrights and other proprietary " +
                "rights of the Software." +
                "\r\n" +
                "\r\n" +
                "4. The Software is provided \"as-is,\" without any express or implied warranty. " +
                "In no event shall the Author be held liable for any direct, indirect, or consequental " +
                "damages arising from the use of the Software." +
                "\r\n" +
                "\r\n" +
                "5. All redistributions of the Software's files must be in their original, unmodified installer package. " +
                "Distributions of modified or repackaged versions of the files is not permitted without express written permission of the Author." +
                "\r\n" +
                "\r\n" +
                "6. All redistributions of the Software's files must retain all copyright notices and web site addresses that are currently in place, " +
                "and must include this list of conditions without modification." +
                "\r\n" +
                "\r\n" +
                "7. None of the Software's files may be redistributed for profit or as part of another software package " +
                "without express written permission of the Author." +
                "\r\n" +
                "\r\n" +
                "8. Use of the Software within the scope of this license is free of charge and no royalty or licensing fees shall " +
                "be payable by you. Use beyond the scope of this license shall constitute copyright infringement." +
                "\r\n" +
                "\r\n" +
                "9. This license shall be effective and bind you upon your downloading of the Software." +
                "\r\n" +
                "\r\n" +
                "10. The Author reserves the right to modify this agreement in the future." +
                "\r\n" +
                "\r\n" +
                "If you do not agree to all of the above terms, you are not permitted to use the Software " +
                "in any way, and all copies of it must be deleted from your system(s).";
        }

        /// <summary>
        /// The hand cursor set in the designer marks the picture as clickable; the fixed address is
        /// opened through Help.ShowHelp, not through a browser call made here.
        /// </summary>
        private void pictureBoxMimetra_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, "http://www.vendor-site.example");
        }

        /// <summary>
        /// The designer gives the button no DialogResult value, so this handler is what closes the
        /// dialog. When the form is shown with ShowDialog, setting DialogResult closes it and makes
        /// ShowDialog return OK.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// e.LinkText is the link exactly as it appears in the text, and it is passed unchanged to
        /// Help.ShowHelp.
        /// </summary>
        private void richTextBoxAbout_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Help.ShowHelp(this, e.LinkText);
        }
    }
}
