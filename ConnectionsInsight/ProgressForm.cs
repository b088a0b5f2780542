/*
 * A modeless progress window driven by the main form's polling loops. Callers set the label, reset
 * and step the bar, choose whether Cancel shows, and read CancelRequested on each pass.
 * ShowCentered clears CancelRequested and places the window by hand over the owner on every call,
 * so a reused form starts fresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ConnectionsInsight
{
    /// <summary>
    /// A modeless progress window centred on its owner, with a label, a bar and a cancel button
    /// that sets CancelRequested.
    /// </summary>
    public class ProgressForm : Form
    {
        private Label label = new Label();
        private ProgressBar progressBar = new ProgressBar();
        private Button cancelButton = new Button();

        public bool CancelRequested { get; private set; }

        public ProgressForm()
        {
            Text = Properties.Resources.ResourceManager.GetString("ConnectionsInsightWithTrademark");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(360, 100);
            label.SetBounds(15, 10, 330, 20);
            progressBar.SetBounds(15, 35, 330, 20);
            // 600 matches the callers' 600 steps of 100 ms; IncrementProgressBarValue caps the
            // value there, because a value above Maximum would throw.
            progressBar.Maximum = 600;
            cancelButton.SetBounds(270, 65, 75, 25);
            cancelButton.Text = "Cancel";
            // Only sets a flag; the polling loop decides what cancelling does.
            cancelButton.Click += delegate { CancelRequested = true; };
            Controls.AddRange(new Control[] { label, progressBar, cancelButton });
        }

        public void SetLabelText(string text)
        {
            label.Text = text;
        }

        public void SetProgressBarValue(int value)
        {
            progressBar.Value = value;
        }

        public void IncrementProgressBarValue(int value)
        {
            progressBar.Value = Math.Min(progressBar.Maximum, progressBar.Value + value);
        }

        public void SetCancelButtonVisibility(bool visible)
        {
            cancelButton.Visible = visible;
        }

        public void ShowCentered(Form owner)
        {
            CancelRequested = false;
            // Owner at Left 100 and 800 wide, form 376 wide: X = 100 + (800 - 376) / 2 = 312; Y is
            // found the same way.
            Location = new Point(owner.Left + (owner.Width - Width) / 2, owner.Top + (owner.Height - Height) / 2);
            // A form that is already visible is only moved; a hidden owner, such as the main
            // window in the tray, is not used as the owner.
            if (!Visible)
                Show(owner.Visible ? owner : null);
        }
    }
}
