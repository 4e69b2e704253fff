/*
 * Modal box that asks for one line of text, right to left.
 */
using System.Drawing;
using System.Windows.Forms;

namespace brateLix
{
    public class myInputBox : MyDialog
    {
        private myInputBox(string title, string text) : base(title, text)
        {
        }

        /// <summary>
        /// The text typed, or null when it is empty or the box is closed.
        /// </summary>
        public static string ShowBox(string title, string text, string ok)
        {
            using (myInputBox box = new myInputBox(title, text))
            {
                TextBox input = new TextBox { Location = new Point(12, 76), Size = new Size(396, 24), RightToLeft = RightToLeft.No };
                box.Controls.Add(input);
                // Above the message label, which spans the dialog's top and would hide it.
                input.BringToFront();
                box.AcceptButton = box.addButton(ok, DialogResult.OK, 0);
                if (box.ShowDialog() != DialogResult.OK || input.Text.Trim().Length < 1)
                {
                    return null;
                }
                return input.Text.Trim();
            }
        }
    }
}
