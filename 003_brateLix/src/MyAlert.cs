/*
 * Modal message with one button, right to left.
 */
using System.Windows.Forms;

namespace brateLix
{
    public class MyAlert : MyDialog
    {
        private MyAlert(string title, string text) : base(title, text)
        {
        }

        /// <summary>
        /// True when the button is pressed; closing the window gives false.
        /// </summary>
        public static bool ShowBox(string title, string text, string ok)
        {
            using (MyAlert alert = new MyAlert(title, text))
            {
                alert.AcceptButton = alert.addButton(ok, DialogResult.OK, 0);
                return alert.ShowDialog() == DialogResult.OK;
            }
        }
    }
}
