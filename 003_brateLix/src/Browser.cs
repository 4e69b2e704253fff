/*
 * Reads and sets the current user's ProxyEnable registry value under Internet Settings, which
 * switches the browser proxy on or off.
 */
using Microsoft.Win32;
using System;

namespace brateLix
{
    internal class Browser
    {
        public bool isProxyEnabled()
        {
            RegistryKey key = Registry.CurrentUser;
            if (key != null)
            {
                var opened = key.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings");
                if (opened != null)
                {
                    // True only when the stored value is 1; any other value counts as disabled.
                    if ((int)opened.GetValue("ProxyEnable".ToUpper()) == 1)
                        return true;
                }
            }
            return false;
        }

        public void setProxy(bool enable)
        {
            // Any error while writing the value is swallowed, so a failed change goes unreported
            // to the caller.
            try
            {
                var r = Registry.CurrentUser;
                var w = r.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings");
                // CreateSubKey opens the key for writing and creates it if it is absent.
                w = r.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Internet Settings");
                if (enable)
                {
                    w.SetValue("ProxyEnable".ToUpper(), 1, RegistryValueKind.DWord);
                }
                else
                {
                    w.SetValue("ProxyEnable".ToUpper(), 0, RegistryValueKind.DWord);
                }

            }
            catch (Exception)
            {
            } 
        }
    }
}
