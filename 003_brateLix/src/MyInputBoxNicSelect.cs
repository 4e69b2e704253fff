/*
 * Modal box that asks the user to pick one network card from a list, right to left.
 */
using System.Drawing;
using System.Windows.Forms;

namespace brateLix
{
    public class MyInputBoxNicSelect : MyDialog
    {
        private MyInputBoxNicSelect(string title, string text) : base(title, text)
        {
        }

        /// <summary>
        /// The chosen card's name, or null when none is chosen or the box is closed.
        /// </summary>
        public static string ShowBox(string title, string text, string[] cards, string ok)
        {
            using (MyInputBoxNicSelect box = new MyInputBoxNicSelect(title, text))
            {
                ComboBox list = new ComboBox { Location = new Point(12, 76), Size = new Size(396, 24), DropDownStyle = ComboBoxStyle.DropDownList };
                list.Items.AddRange(cards);
                box.Controls.Add(list);
                // Above the message label, which spans the dialog's top and would hide it.
                list.BringToFront();
                box.AcceptButton = box.addButton(ok, DialogResult.OK, 0);
                if (box.ShowDialog() != DialogResult.OK || list.SelectedItem == null)
                {
                    return null;
                }
                return (string)list.SelectedItem;
            }
        }
    }
}
