/*
 * Test harness: runs a real Form1 with its own message loop on a UI thread, calls its worker
 * methods from the test thread (as the click handlers' threads do), answers the modal dialogs in
 * order, and changes the program's settings in the test's configuration file.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using brateLix;

namespace brateLix.Tests
{
    public sealed class FormHarness : IDisposable
    {
        public Form1 Form;
        /// <summary>Texts of the dialogs answered so far, in order.</summary>
        public readonly List<string> Dialogs = new List<string>();
        private readonly Queue<string> answers = new Queue<string>();
        private volatile bool closed;

        /// <summary>
        /// Puts the stand-ins of Windows' tools (stubs/bin) first on PATH, as the start command does.
        /// </summary>
        static FormHarness()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !System.IO.Directory.Exists(System.IO.Path.Combine(dir, "stubs")))
                dir = System.IO.Path.GetDirectoryName(dir.TrimEnd('/'));
            Stubs = System.IO.Path.Combine(dir, "stubs");
            Environment.SetEnvironmentVariable("PATH", System.IO.Path.Combine(Stubs, "bin") + ":" + Environment.GetEnvironmentVariable("PATH"));
            // Every server the program reaches is on this machine; no name is looked up elsewhere.
            foreach (string name in new[] { "rasana", "welvebex", "google", "shatelland", "welvebexDns1", "globalDns2", "modemIpAddress" })
                Setting(name, "127.0.0.1");
            Setting("updateServerUrl", "http://127.0.0.1:8931/version.txt");
            Setting("downloadServerUrl", "http://127.0.0.1:8931/download.bin");
            Setting("requestManager", "https://127.0.0.1:9000/Services/requestManager");
            // Mono's machine registry (the update policy) beside the stand-ins' state, not in /etc/mono;
            // set before the registry is first used, as Mono reads it once.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", System.IO.Path.Combine(Environment.GetEnvironmentVariable("STUBS_STATE_DIR") ?? "/tmp/bratelix-stubs", "registry"));
            // As on Windows, the current user's Internet Settings hold ProxyEnable (0 where none was).
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings"))
                if (key.GetValue("PROXYENABLE") == null) key.SetValue("PROXYENABLE", 0, RegistryValueKind.DWord);
        }

        /// <summary>The stubs/ folder of this checkout.</summary>
        public static readonly string Stubs;

        public FormHarness()
        {
            var shown = new ManualResetEventSlim();
            var ui = new Thread(() =>
            {
                Form = new Form1();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert(shown.Wait(30000), "Form1 did not open");
            // The start-up update check runs on; a test begins once it has ended.
            Get<Thread>("threadUpdate").Join();
            new Thread(answerDialogs) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Answers for the next dialogs: "yes" presses the accept button, "no" the cancel button,
        /// "close" closes it, and any other text is typed or chosen in it and then accepted.
        /// </summary>
        public void Answer(params string[] texts)
        {
            lock (answers) foreach (string t in texts) answers.Enqueue(t);
        }

        /// <summary>Calls a method of the form on the calling thread, as a worker thread does.</summary>
        public object Call(string method, params object[] args)
        {
            try
            {
                return typeof(Form1).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(Form, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(Form1).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, value);
        }

        public T OnUi<T>(Func<T> read)
        {
            return (T)Form.Invoke(read);
        }

        public void OnUi(Action act)
        {
            Form.Invoke(act);
        }

        public string Log
        {
            get { return OnUi(() => Get<TextBox>("txtLog").Text); }
        }

        /// <summary>Writes a setting into the configuration file that Option and Url read.</summary>
        public static void Setting(string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove(key);
            config.AppSettings.Settings.Add(key, value);
            // Beside the file, then in its place in one step: under Mono a save that meets a read of
            // the file (Option and Url read it anew each time) empties it.
            System.IO.File.Delete(config.FilePath + ".new"); // SaveAs writes over an old file without shortening it
            config.SaveAs(config.FilePath + ".new", ConfigurationSaveMode.Modified);
            System.IO.File.Replace(config.FilePath + ".new", config.FilePath, null);
            ConfigurationManager.RefreshSection("appSettings");
        }

        private void answerDialogs()
        {
            while (!closed)
            {
                Thread.Sleep(100);
                lock (answers) if (answers.Count == 0) continue;
                try
                {
                    Form.Invoke((MethodInvoker)delegate
                    {
                        foreach (Form dialog in Application.OpenForms)
                        {
                            if (dialog != Form && dialog.Visible && dialog.Modal)
                            {
                                string answer;
                                lock (answers) answer = answers.Dequeue();
                                answerDialog(dialog, answer);
                                break;
                            }
                        }
                    });
                }
                catch (Exception)
                {
                    // the form is closing
                }
            }
        }

        private void answerDialog(Form dialog, string answer)
        {
            var texts = new List<string>();
            foreach (Control c in dialog.Controls)
            {
                if (c is Label) texts.Add(c.Text);
                if (c is TextBox && answer != "yes" && answer != "no" && answer != "close") c.Text = answer;
                if (c is ComboBox) ((ComboBox)c).SelectedItem = answer;
            }
            lock (Dialogs) Dialogs.Add(string.Join(" ", texts));
            if (answer == "close") dialog.Close();
            else if (answer == "no") ((Button)dialog.CancelButton).PerformClick();
            else ((Button)dialog.AcceptButton).PerformClick();
        }

        private static void Assert(bool condition, string message)
        {
            if (!condition) throw new InvalidOperationException(message);
        }

        public void Dispose()
        {
            closed = true;
            try
            {
                Form.Invoke((MethodInvoker)Form.Close);
            }
            catch (Exception)
            {
            }
        }
    }
}
