/*
 * Modal question with a yes and a no button, right to left.
 */
using System.Drawing;
using System.Windows.Forms;

namespace brateLix
{
    public class MyDialog : Form
    {
        public MyDialog(string title, string text)
        {
            Text = title;
            RightToLeft = RightToLeft.Yes;
            RightToLeftLayout = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 150);
            Controls.Add(new Label { Text = text, Location = new Point(12, 12), Size = new Size(396, 90) });
        }

        /// <summary>
        /// Adds a button at position index (0 at the right) that closes the dialog with result.
        /// </summary>
        protected Button addButton(string text, DialogResult result, int index)
        {
            Button button = new Button { Text = text, DialogResult = result, Size = new Size(90, 28) };
            button.Location = new Point(ClientSize.Width - 102 - index * 100, ClientSize.Height - 40);
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// True when yes is pressed; no or closing the window gives false.
        /// </summary>
        public static bool ShowBox(string title, string text, string yes, string no)
        {
            using (MyDialog dialog = new MyDialog(title, text))
            {
                dialog.AcceptButton = dialog.addButton(yes, DialogResult.Yes, 0);
                dialog.CancelButton = dialog.addButton(no, DialogResult.No, 1);
                return dialog.ShowDialog() == DialogResult.Yes;
            }
        }
    }
}
