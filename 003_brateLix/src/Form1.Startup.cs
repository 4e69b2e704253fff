/*
 * The form's constructor, the state its other parts share, the start-up in Form1_Load and the
 * small window helpers (log panel, enabling the action buttons, sections, title, colours, speed
 * label) that the worker threads call. Helpers that touch controls go through Invoke, so they can
 * be called from any thread.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using brateLix.comm;
using brateLix.utlities;

namespace brateLix
{
    public partial class Form1 : Form
    {
        private Functions f = new Functions();
        private Network network = new Network();
        private Dns dns = new Dns();
        private Url url = new Url();
        private Option option = new Option();
        private Modem modem;
        private Windows windows = new Windows();
        private Browser browser = new Browser();
        private GlobalData globalData = new GlobalData();

        /// <summary>
        /// Answer of the last confirmation dialog, written inside Invoke and read by the worker.
        /// </summary>
        private bool ok = false;
        private bool askBeforeChange = false;
        private bool dnsObtainedAutomatically = false;
        private bool isSsidChanged = false;
        private bool isKeyChanged = false;
        private bool stopDownloadProcess = false;
        private bool isFormMaximized = false;
        private bool dragging = false;
        private bool checkUpdateInBackground = false;

        /// <summary>
        /// The address and DNS setup saved before a repair, so that a refusal can restore it.
        /// </summary>
        private string STACK_CURRENT_IP, STACK_CURRENT_SUBNETMASK, STACK_CURRENT_DEFAULTGATEWAY;
        private string STACK_CURRENT_PRIMARY_DNS, STACK_CURRENT_SECONDARY_DNS;
        private string user_input_ip;
        private string dropDownNicSelectedItem;
        private Point _start_point = new Point(0, 0);
        private string btnDownloadMode = "start";
        private Thread threadUpdate;

        public Form1()
        {
            InitializeComponent();
            modem = new Modem(globalData);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            dropDownSelectModem.Items.AddRange(new object[] { "ZyXEL DEL 1201", "ZyXEL P-660HW", "ZyXEL P-660HN", "TP-LINK TD-W8901N", "TP-LINK TD-W8901G", "TP-LINK TD-W8961N", "TP-LINK TD-W8961ND", "TP-LINK TD-W8151N", "Zoltrix ZW616", "Zoltrix ZW919", "ASUS DSL N10S", "Alfex Wireless 4 Ports", "D-Link DSL-2600U", "D-Link DSL-2730U", "D-Link DSL-2730U Old", "D-Link DSL-2740U", "D-Link DSL-2750U" });
            comboBoxSelectAcsModem.Items.AddRange(new object[] { "ZyXEL DEL 1201", "ZyXEL DEL 1202", "ZyXEL DEL 1312", "ZyXEL P-660HW", "ZyXEL P-660HN", "TP-LINK TD-W8901N", "TP-LINK TD-W8901G", "TP-LINK TD-w8961N", "TP-LINK TD-W8961ND", "TP-LINK TD-W8151N", "Zoltrix ZW616", "Zoltrix ZW919", "ASUS DSL N10S", "Alfex Wireless 4 Ports", "D-Link DSL-2600U", "D-Link DSL-2730U", "D-Link DSL-2730U Old", "D-Link DSL-2740U", "D-Link DSL-2750U" });
            string[] cards = network.getUpConnections("all");
            if (cards != null)
            {
                dropDownNic.Items.AddRange(cards);
            }
            for (int i = 1; i <= 13; i++)
            {
                dropDownWirelessChannel.Items.Add(i.ToString());
            }
            btnAutoCheck_Click(sender, e);
            lblAppTitle.Text = "نسخه " + f.getCurrentVersionName();

            checkUpdateInBackground = true;
            threadUpdate = new Thread(threadCheckForUpdate);
            threadUpdate.Start();
        }

        /// <summary>
        /// Appends one line to the log panel.
        /// </summary>
        public void notification(string text)
        {
            this.Invoke((MethodInvoker)(delegate ()
            {
                txtLog.AppendText(text + Environment.NewLine);
            }));
        }

        /// <summary>
        /// Enables or disables every button of the sections and the picture buttons of the modem
        /// section, so that no second request starts while one runs.
        /// </summary>
        public void enableAll(bool state)
        {
            this.Invoke((MethodInvoker)(delegate ()
            {
                setButtonsEnabled(tableLayoutPanel1, state);
                btnReboot.Enabled = state;
                btnResetFactory.Enabled = state;
                btnShowModemConsole.Enabled = state;
            }));
        }

        private void setButtonsEnabled(Control parent, bool state)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button)
                {
                    c.Enabled = state;
                }
                setButtonsEnabled(c, state);
            }
        }

        /// <summary>
        /// Shows or hides every section panel at once; the navigation handlers hide them all and
        /// then show their own.
        /// </summary>
        public void showSectionTwo(bool state)
        {
            panelAutoCheck.Visible = state;
            panelUtility.Visible = state;
            panelUtilityGeneral.Visible = state;
            panelSystemSettings.Visible = state;
            panelSpeedTestResult.Visible = state;
            panelOnlineChat.Visible = state;
            panelOnlineSupport.Visible = state;
            panelModemSettings.Visible = state;
            panelAcs.Visible = state;
        }

        public void setTitle(string title)
        {
            lblSectionTitle.Text = title;
        }

        /// <summary>
        /// An html colour such as "#007f95"; null or "" clears the colour.
        /// </summary>
        public void setColor(Button button, string html)
        {
            button.BackColor = ColorTranslator.FromHtml(html ?? "");
        }

        /// <summary>
        /// Shows a speed in KByte/s in the given colour and moves the meter to it.
        /// </summary>
        public void setDownloadSpeed(double kbps, Color color)
        {
            this.Invoke((MethodInvoker)(delegate ()
            {
                lblSpeedCounter.Text = kbps.ToString("000.00") + " KByte/s";
                lblSpeedCounter.ForeColor = color;
            }));
            setMeter(picMeterDownload, kbps);
        }
    }
}
