/*
 * Settings dialog for the modem's address, login and password. The values are saved in the
 * program's configuration file, where Option reads them; "[default]" means automatic.
 */
using System.Configuration;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace brateLix
{
    public class formSettings : MyDialog
    {
        private static readonly string[] keys = { "modemIpAddress", "modemLogin", "modemPassword" };
        private static readonly string[] labels = { "آدرس مودم", "نام کاربری مودم", "رمز عبور مودم" };

        private formSettings() : base("تنظیمات", "")
        {
            ClientSize = new Size(420, 170);
        }

        public static void ShowBox()
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            using (formSettings box = new formSettings())
            {
                TextBox[] inputs = new TextBox[keys.Length];
                for (int i = 0; i < keys.Length; i++)
                {
                    KeyValueConfigurationElement setting = config.AppSettings.Settings[keys[i]];
                    box.Controls.Add(new Label { Text = labels[i], Location = new Point(290, 14 + i * 34), Size = new Size(118, 24) });
                    inputs[i] = new TextBox { Name = keys[i], Text = setting == null ? "[default]" : setting.Value, Location = new Point(12, 12 + i * 34), Size = new Size(270, 24), RightToLeft = RightToLeft.No };
                    box.Controls.Add(inputs[i]);
                }
                // MyDialog's (empty) message label spans the fields: put it behind them.
                box.Controls[0].SendToBack();
                box.AcceptButton = box.addButton("ذخیره", DialogResult.OK, 0);
                box.CancelButton = box.addButton("انصراف", DialogResult.Cancel, 1);
                if (box.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                for (int i = 0; i < keys.Length; i++)
                {
                    config.AppSettings.Settings.Remove(keys[i]);
                    config.AppSettings.Settings.Add(keys[i], inputs[i].Text.Trim());
                }
                // Written beside the file and put in its place in one step: under Mono a save that
                // meets a read of the file (Option and Url read it anew each time) empties it.
                File.Delete(config.FilePath + ".new"); // SaveAs writes over an old file without shortening it
                config.SaveAs(config.FilePath + ".new", ConfigurationSaveMode.Modified);
                File.Replace(config.FilePath + ".new", config.FilePath, null);
                ConfigurationManager.RefreshSection("appSettings");
            }
        }
    }
}
