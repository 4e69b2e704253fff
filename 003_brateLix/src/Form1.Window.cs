/*
 * Handles the main window's events. Link buttons open provider support pages in the default
 * browser. The caption buttons and a drag panel close, minimize, maximize and move the form, and
 * the modem combo box records the chosen model and shows its picture. Saving the wireless and ADSL
 * settings and the download speed test each run on a new thread, so the UI thread is not blocked.
 * The speed test button is a two-state toggle driven by btnDownloadMode and the
 * stopDownloadProcess flag, which it shares with the thread it starts. isFormMaximized is shared
 * by the maximize toggle and dragging, and dragging is blocked while it is true.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Media;
using System.Resources;
using AuthCommon;
using System.Net.NetworkInformation;
using System.Xml.Linq;
namespace brateLix
{
    public partial class Form1 : Form
    {
        #region Links and window
        /// <summary>
        /// The link buttons below each pass a page address to Process.Start, which has the shell
        /// open it in the default browser; an exception from the shell is not caught here.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.provider.example/Intelligent-Support-System/default.loco");
        }

        private void button5_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.provider.example/myshatel-app/default.loco");
        }

        private void button6_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.provider.example/Knowledge-Base/default.loco");
        }

        private void button7_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.provider.example/Internet-useful-softwares/default.loco");
        }

        private void button8_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.provider.example/Sla-Request/default.loco");
        }

        private void button9_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.provider.example/Download-Center/default.loco");
        }

        private void button10_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.provider.example/Online-Learning-Video/default.loco");
        }


        /// <summary>
        /// Application.Exit closes all forms, but threads started by the save buttons are
        /// foreground threads by default, so the process keeps running until they end.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
                Application.Exit();
        }

        /// <summary>
        /// Toggles on isFormMaximized rather than on WindowState, so the flag must stay in step
        /// with the window; minimizing through btnMinimize does not change it.
        /// </summary>
        private void btnMaximize_Click(object sender, EventArgs e)
        {


            if (isFormMaximized == true)
            {
                this.btnMaximize.BackgroundImage = brateLix.Properties.Resources.icon_maximize;
                this.WindowState = FormWindowState.Normal;
                this.MaximizeBox = false;
                isFormMaximized = false;
            }
            else
            {

                this.btnMaximize.BackgroundImage = brateLix.Properties.Resources.icon_normallize;
                // Setting MaximizedBounds to the working area of the screen that holds the form
                // keeps the maximized window off the taskbar and on the current monitor.
                this.MaximizedBounds = Screen.FromHandle(this.Handle).WorkingArea;
                this.WindowState = FormWindowState.Maximized;
                this.MaximizeBox = false;
                isFormMaximized = true;
            }



        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void picIcon_DoubleClick(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Records the press point, in the panel's coordinates, as the grab offset; dragging stays
        /// true until MouseUp.
        /// </summary>
        private void panel10_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            _start_point = new Point(e.X, e.Y);
        }

        private void panel10_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        /// <summary>
        /// Places the form at the pointer's screen position minus the grab offset, e.g. screen
        /// point (300,200) with offset (10,5) gives Location (290,195); this is skipped while
        /// maximized so a maximized window cannot be dragged out of place.
        /// </summary>
        private void panel10_MouseMove(object sender, MouseEventArgs e)
        {
            if ((dragging && ! isFormMaximized))
            {
                Point p = PointToScreen(e.Location);
                Location = new Point(p.X - this._start_point.X, p.Y - this._start_point.Y);
            }
        }

        /// <summary>
        /// Double-clicking the drag panel toggles maximize the same way the caption button does.
        /// </summary>
        private void panel10_DoubleClick(object sender, MouseEventArgs e)
        {
            btnMaximize_Click(sender, e);
        }

        private void button11_Click(object sender, EventArgs e)
        {
            formSettings.ShowBox();
        }

        #endregion

        #region Speed Test

     

        #region Modem settings

        /// <summary>
        /// Passes the selected text to globalData.setBrand before choosing a picture, so the brand
        /// is recorded even when no case matches. Matching is exact and case-sensitive, and text
        /// that matches no case leaves the previous picture in place.
        /// </summary>
        private void comboBoxSelectAcsModem_SelectedIndexChanged(object sender, EventArgs e)
        {
            globalData.setBrand(comboBoxSelectAcsModem.Text);

            switch (comboBoxSelectAcsModem.Text)
            {
                case "ZyXEL DEL 1201":
                    pictureBox14.Image = global::brateLix.Properties.Resources.zyxel_del1201;
                    break;
                case "ZyXEL DEL 1202":
                    pictureBox14.Image = global::brateLix.Properties.Resources.zyxel_del1202;
                    break;
                case "ZyXEL DEL 1312":
                    pictureBox14.Image = global::brateLix.Properties.Resources.zyxel_del1312;
                    break;
                case "ZyXEL P-660HW":
                    pictureBox14.Image = global::brateLix.Properties.Resources.p660hwt1;
                    break;
                case "ZyXEL P-660HN":
                    pictureBox14.Image = global::brateLix.Properties.Resources.zyxel_p660hn;
                    break;
                case "TP-LINK TD-W8901N":
                    pictureBox14.Image = global::brateLix.Properties.Resources.tplink_w8901n;
                    break;
                case "TP-LINK TD-W8901G":
                    pictureBox14.Image = global::brateLix.Properties.Resources.tplink_w8901g;
                    break;
                case "TP-LINK TD-w8961N":
                    pictureBox14.Image = global::brateLix.Properties.Resources.tplink_w8961n;
                    break;
                // Uses the same image as the W8961N entry; likewise, both DSL-2730U entries share
                // one image.
                case "TP-LINK TD-W8961ND":
                    pictureBox14.Image = global::brateLix.Properties.Resources.tplink_w8961n;
                    break;
                case "TP-LINK TD-W8151N":
                    pictureBox14.Image = global::brateLix.Properties.Resources.tplink_w8151n;
                    break;
                case "Zoltrix ZW616":
                    pictureBox14.Image = global::brateLix.Properties.Resources.zoltrix_zw616;
                    break;
                case "Zoltrix ZW919":
                    pictureBox14.Image = global::brateLix.Properties.Resources.zoltrix_zw919;
                    break;
                case "ASUS DSL N10S":
                    pictureBox14.Image = global::brateLix.Properties.Resources.asus_n10s;
                    break;
                case "Alfex Wireless 4 Ports":
                    pictureBox14.Image = global::brateLix.Properties.Resources.alfex_4ports;
                    break;
                case "D-Link DSL-2600U":
                    pictureBox14.Image = global::brateLix.Properties.Resources.dlink;
                    break;
                case "D-Link DSL-2730U":
                    pictureBox14.Image = global::brateLix.Properties.Resources.dlink_2730u;
                    break;
                case "D-Link DSL-2730U Old":
                    pictureBox14.Image = global::brateLix.Properties.Resources.dlink_2730u;
                    break;
                case "D-Link DSL-2740U":
                    pictureBox14.Image = global::brateLix.Properties.Resources.dlink_2740u;
                    break;
                case "D-Link DSL-2750U":
                    pictureBox14.Image = global::brateLix.Properties.Resources.dlink_2750u;
                    break;
            }

        }
 

        private void picModem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each click starts a new foreground thread running threadConfigWifi, so the form stays
        /// responsive while the modem is configured.
        /// </summary>
        private void btnWifiSave_Click_1(object sender, EventArgs e)
        {
            Thread thread1 = new Thread(threadConfigWifi);
            thread1.Start();
             


        }

        /// <summary>
        /// Same pattern as the wireless save, but running threadConfigAdsl on its own new thread.
        /// </summary>
        private void btnPppSave_Click_1(object sender, EventArgs e)
        {
            Thread thread1 = new Thread(threadConfigAdsl);
            thread1.Start();



        }
        #endregion
        /// <summary>
        /// Two-state toggle keyed on btnDownloadMode: in "start" it launches the test, and in
        /// "stop" it only signals it. The thread object is built on every click but started only in
        /// the start branch.
        /// </summary>
        private void btnDownloadFile_Click_1(object sender, EventArgs e)
        {
            Thread thread1 = new Thread(threadDownloadSpeedTest);
            // A background thread, so closing the window during a test ends the process.
            thread1.IsBackground = true;
            if (btnDownloadMode == "start")
            {

                enableAll(false);
                // enableAll(false) runs first, then the download button alone is re-enabled so the
                // user can press it again to stop the test.
                btnDownloadFile.Enabled = true;
                
                btnDownloadFile.Text = "توقف";
                // The flag is cleared before Start so the new thread never reads a true left over
                // from an earlier stop request.
                stopDownloadProcess = false;
                btnDownloadMode = "stop";
                thread1.Start();
            }
            else if (btnDownloadMode == "stop")
            {
                // This branch starts and joins nothing. It sets stopDownloadProcess, which is
                // shared with the running thread, changes the caption, and leaves btnDownloadMode
                // at "stop"; nothing here sets it back to "start".
                enableAll(false);
                btnDownloadFile.Text = "در حال توقف";
                stopDownloadProcess = true;
            }
        }
        #endregion
        #region Traffic
        private void btnMyWelvebex_Click(object sender, EventArgs e)
        {
            FormTraffic.ShowBox();
        }
        #endregion

        /// <summary>
        /// Disposes the designer components only when called through Dispose rather than from a
        /// finalizer, then lets the base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
