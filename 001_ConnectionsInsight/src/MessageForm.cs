using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConnectionsInsight
{
    /// <summary>
    /// The client's message box: an icon, a message, an optional second text and its buttons,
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
            Controls.AddRange(new Control[] { iconPictureBox, messageLabel, secondLabel, buttonPanel });
        }

        public void Configure(MessageBoxIcon icon, string message, string secondText, MessageBoxButtons buttons)
        {
            switch (icon)
            {
                case MessageBoxIcon.Hand: iconPictureBox.Image = SystemIcons.Hand.ToBitmap(); break;
                case MessageBoxIcon.Question: iconPictureBox.Image = SystemIcons.Question.ToBitmap(); break;
                case MessageBoxIcon.Exclamation: iconPictureBox.Image = SystemIcons.Exclamation.ToBitmap(); break;
                case MessageBoxIcon.Asterisk: iconPictureBox.Image = SystemIcons.Asterisk.ToBitmap(); break;
                default: iconPictureBox.Image = null; break;
            }
            messageLabel.Text = message;
            secondLabel.Text = secondText ?? "";
            buttonPanel.Controls.Clear();
            if (buttons == MessageBoxButtons.OKCancel)
                AddButtons(DialogResult.Cancel, DialogResult.OK);
            else if (buttons == MessageBoxButtons.YesNo)
                AddButtons(DialogResult.No, DialogResult.Yes);
            else
                AddButtons(DialogResult.OK);
        }

        private void AddButtons(params DialogResult[] results)
        {
            foreach (DialogResult result in results)
            {
                Button button = new Button();
                button.Text = result.ToString();
                button.DialogResult = result;
                buttonPanel.Controls.Add(button);
                AcceptButton = button;
            }
        }

        public DialogResult ShowCentered(IWin32Window owner)
        {
            return ShowDialog(owner);
        }
    }
}
