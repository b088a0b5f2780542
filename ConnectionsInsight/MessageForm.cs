/*
 * A fixed-size modal message dialog built in code. Configure sets the icon, the message and an
 * optional second line, then ShowCentered shows the dialog over its owner, positioned by
 * CenterParent. Only Hand selects the stop icon; any other icon value shows the asterisk. Its
 * single OK button closes the dialog with DialogResult.OK and also answers the Enter key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConnectionsInsight
{
    /// <summary>
    /// The client's message box: an icon, a message, an optional second text and an OK button,
    /// shown modal and centred on its owner.
    /// </summary>
    public class MessageForm : Form
    {
        private PictureBox iconPictureBox = new PictureBox();
        private Label messageLabel = new Label();
        private Label secondLabel = new Label();
        private FlowLayoutPanel buttonPanel = new FlowLayoutPanel();

        public MessageForm()
        {
            Text = Properties.Resources.ResourceManager.GetString("ConnectionsInsightWithTrademark");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 150);
            iconPictureBox.SetBounds(15, 15, 32, 32);
            messageLabel.SetBounds(60, 15, 345, 50);
            secondLabel.SetBounds(60, 65, 345, 40);
            buttonPanel.SetBounds(10, 110, 400, 35);
            buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            Button okButton = new Button();
            // The caption is the enum name OK, not a localised resource string.
            okButton.Text = DialogResult.OK.ToString();
            okButton.DialogResult = DialogResult.OK;
            buttonPanel.Controls.Add(okButton);
            AcceptButton = okButton;
            Controls.AddRange(new Control[] { iconPictureBox, messageLabel, secondLabel, buttonPanel });
        }

        public void Configure(MessageBoxIcon icon, string message, string secondText, MessageBoxButtons buttons)
        {
            // ToBitmap makes a new bitmap on every call.
            iconPictureBox.Image = (icon == MessageBoxIcon.Hand ? SystemIcons.Hand : SystemIcons.Asterisk).ToBitmap();
            messageLabel.Text = message;
            // A null second text becomes empty, so text from a previous message is not left
            // behind.
            secondLabel.Text = secondText ?? "";
        }

        public void ShowCentered(IWin32Window owner)
        {
            // Blocks until the user closes the dialog. The one instance is reused, so Configure
            // must run before each show.
            ShowDialog(owner);
        }
    }
}
