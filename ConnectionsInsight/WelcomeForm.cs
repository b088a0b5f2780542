/*
 * A borderless dialog that shows a logo and a welcome message picked by the UI language, then
 * sizes itself to fit that message. InitializeComponent builds the controls and wires the Load,
 * Paint and button Click handlers. Load later fills the image and RTF text from embedded resources
 * before measuring the text, so the layout math sees the final content. Each button sets
 * DialogResult and closes, so a caller of ShowDialog can tell which one was pressed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ConnectionsInsight
{
    public class WelcomeForm : Form
    {
        private IContainer components;
        private PictureBox logoPictureBox;
        private Button okButton;
        private Button cancelButton;
        private RichTextBox messageRichTextBox;

        public WelcomeForm()
        {
            InitializeComponent();
        }

        private void WelcomeForm_Load(object sender, EventArgs e)
        {
            // Set application title
            Text = Properties.Resources.ResourceManager.GetString("ConnectionsInsightWithTrademark");

            // Set logo image
            Bitmap logo = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("ConnectionsInsight.Images.ConnectionsInsightLogo.bmp"));
            // Pixels of exactly this color become transparent, letting the logo blend with the
            // form behind it.
            logo.MakeTransparent(Color.FromArgb(239, 247, 250));
            logoPictureBox.Image = logo;

            // Set welcome message
            if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ja")
            {
                // The match uses only the two-letter language name, so every regional variant of a
                // listed language shares one file, and any other language gets the English
                // message.
                messageRichTextBox.LoadFile(Assembly.GetExecutingAssembly().GetManifestResourceStream("ConnectionsInsight.Resources.WelcomeMessage_ja.rtf"), RichTextBoxStreamType.RichText);
            }
            else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "ko")
            {
                messageRichTextBox.LoadFile(Assembly.GetExecutingAssembly().GetManifestResourceStream("ConnectionsInsight.Resources.WelcomeMessage_ko.rtf"), RichTextBoxStreamType.RichText);
            }
            else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "zh")
            {
                // Every Chinese culture gets this file.
                messageRichTextBox.LoadFile(Assembly.GetExecutingAssembly().GetManifestResourceStream("ConnectionsInsight.Resources.WelcomeMessage_zh-CHS.rtf"), RichTextBoxStreamType.RichText);
            }
            else
            {
                messageRichTextBox.LoadFile(Assembly.GetExecutingAssembly().GetManifestResourceStream("ConnectionsInsight.Resources.WelcomeMessage_en-US.rtf"), RichTextBoxStreamType.RichText);
            }

            // Adjust form size
            int maxY = 0;
            // Checks every character to find the top of the lowest line. With empty text, maxY
            // stays 0, leaving room for one line.
            for (int i = 0; i < messageRichTextBox.Text.Length; i++)
            {
                // The result is the character's top-left in client coordinates, so the largest Y
                // marks the top of the last visible line.
                Point point = messageRichTextBox.GetPositionFromCharIndex(i);
                if (point.Y > maxY) maxY = point.Y;
            }

            // Adds one font line plus 3 px below the last line's top. For example, maxY 120 with a
            // 15 px font gives a height of 138.
            messageRichTextBox.Size = new Size(messageRichTextBox.Size.Width, maxY + (int)messageRichTextBox.Font.GetHeight() + 3);
            // Buttons sit 25 px below the resized box, so this must run after the height is set.
            okButton.Location = new Point(okButton.Location.X, messageRichTextBox.Location.Y + messageRichTextBox.Size.Height + 25);
            cancelButton.Location = new Point(cancelButton.Location.X, messageRichTextBox.Location.Y + messageRichTextBox.Size.Height + 25);
            // The form ends 20 px below the OK button, so this depends on the button positions set
            // above.
            Size = new Size(Size.Width, okButton.Location.Y + okButton.Size.Height + 20);
        }

        private void WelcomeForm_Paint(object sender, PaintEventArgs e)
        {
            // The outline is drawn by hand because the form has no border. Subtracting 1 keeps the
            // right and bottom edges visible.
            using (Pen pen = new Pen(Color.Teal))
                e.Graphics.DrawRectangle(pen, 0, 0, Size.Width - 1, Size.Height - 1);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // ShowDialog returns this value to the caller; Cancel works the same way with
            // DialogResult.Cancel.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Only items held in the container are released here; controls in the Controls
            // collection are disposed by the base Form.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources sets sizes, positions and text from the form's resources for the current
        /// culture, giving the starting layout that Load then adjusts. The BeginInit and
        /// SuspendLayout calls pair with EndInit and ResumeLayout at the end, so these properties
        /// are set without layout passes in between.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WelcomeForm));
            logoPictureBox = new PictureBox();
            okButton = new Button();
            cancelButton = new Button();
            messageRichTextBox = new RichTextBox();
            ((ISupportInitialize)logoPictureBox).BeginInit();
            this.SuspendLayout();
            // 
            // logoPictureBox
            // 
            resources.ApplyResources(logoPictureBox, "logoPictureBox");
            logoPictureBox.Name = "logoPictureBox";
            logoPictureBox.TabStop = false;
            // 
            // okButton
            // 
            resources.ApplyResources(okButton, "okButton");
            okButton.Name = "okButton";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += new EventHandler(okButton_Click);
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.Name = "cancelButton";
            cancelButton.UseVisualStyleBackColor = true;
            cancelButton.Click += new EventHandler(cancelButton_Click);
            // 
            // messageRichTextBox
            // 
            messageRichTextBox.BackColor = Color.FromArgb(226, 234, 243);
            messageRichTextBox.BorderStyle = BorderStyle.None;
            resources.ApplyResources(messageRichTextBox, "messageRichTextBox");
            messageRichTextBox.Name = "messageRichTextBox";
            messageRichTextBox.ReadOnly = true;
            // 
            // WelcomeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(226, 234, 243);
            this.Controls.Add(messageRichTextBox);
            this.Controls.Add(cancelButton);
            this.Controls.Add(okButton);
            this.Controls.Add(logoPictureBox);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "WelcomeForm";
            this.Load += new EventHandler(WelcomeForm_Load);
            this.Paint += new PaintEventHandler(WelcomeForm_Paint);
            ((ISupportInitialize)logoPictureBox).EndInit();
            this.ResumeLayout(false);
        }
    }
}
