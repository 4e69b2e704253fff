/*
 * Strongly typed access to the images in Resources.resx, in the form Visual Studio generates.
 */
namespace brateLix.Properties {

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("brateLix.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap alfex_4ports {
            get {
                object obj = ResourceManager.GetObject("alfex_4ports", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap arrow {
            get {
                object obj = ResourceManager.GetObject("arrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap asus_n10s {
            get {
                object obj = ResourceManager.GetObject("asus_n10s", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap contact_cs_tehran {
            get {
                object obj = ResourceManager.GetObject("contact_cs_tehran", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap contact_to_cs {
            get {
                object obj = ResourceManager.GetObject("contact_to_cs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap contact_with_sales {
            get {
                object obj = ResourceManager.GetObject("contact_with_sales", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap dlink {
            get {
                object obj = ResourceManager.GetObject("dlink", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap dlink_2730u {
            get {
                object obj = ResourceManager.GetObject("dlink_2730u", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap dlink_2740u {
            get {
                object obj = ResourceManager.GetObject("dlink_2740u", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap dlink_2750u {
            get {
                object obj = ResourceManager.GetObject("dlink_2750u", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap error_new {
            get {
                object obj = ResourceManager.GetObject("error_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_acs {
            get {
                object obj = ResourceManager.GetObject("icon_acs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_chat2 {
            get {
                object obj = ResourceManager.GetObject("icon_chat2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_clear {
            get {
                object obj = ResourceManager.GetObject("icon_clear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_close1 {
            get {
                object obj = ResourceManager.GetObject("icon_close1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_diagnose {
            get {
                object obj = ResourceManager.GetObject("icon_diagnose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_maximize {
            get {
                object obj = ResourceManager.GetObject("icon_maximize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_maximize1 {
            get {
                object obj = ResourceManager.GetObject("icon_maximize1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_minimize {
            get {
                object obj = ResourceManager.GetObject("icon_minimize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_modem {
            get {
                object obj = ResourceManager.GetObject("icon_modem", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_normallize {
            get {
                object obj = ResourceManager.GetObject("icon_normallize", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_reboot1 {
            get {
                object obj = ResourceManager.GetObject("icon_reboot1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_settings {
            get {
                object obj = ResourceManager.GetObject("icon_settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_settings1 {
            get {
                object obj = ResourceManager.GetObject("icon_settings1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_speedtest {
            get {
                object obj = ResourceManager.GetObject("icon_speedtest", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_support {
            get {
                object obj = ResourceManager.GetObject("icon_support", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_tools {
            get {
                object obj = ResourceManager.GetObject("icon_tools", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap icon_update {
            get {
                object obj = ResourceManager.GetObject("icon_update", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap idle_new {
            get {
                object obj = ResourceManager.GetObject("idle_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap loading__6_ {
            get {
                object obj = ResourceManager.GetObject("loading__6_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap loading__6_1 {
            get {
                object obj = ResourceManager.GetObject("loading__6_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap logo1 {
            get {
                object obj = ResourceManager.GetObject("logo1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap logo12 {
            get {
                object obj = ResourceManager.GetObject("logo12", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap p660hwt1 {
            get {
                object obj = ResourceManager.GetObject("p660hwt1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_0 {
            get {
                object obj = ResourceManager.GetObject("percent_0", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_10 {
            get {
                object obj = ResourceManager.GetObject("percent_10", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_15 {
            get {
                object obj = ResourceManager.GetObject("percent_15", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_20 {
            get {
                object obj = ResourceManager.GetObject("percent_20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_25 {
            get {
                object obj = ResourceManager.GetObject("percent_25", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_30 {
            get {
                object obj = ResourceManager.GetObject("percent_30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_35 {
            get {
                object obj = ResourceManager.GetObject("percent_35", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_40 {
            get {
                object obj = ResourceManager.GetObject("percent_40", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_45 {
            get {
                object obj = ResourceManager.GetObject("percent_45", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_5 {
            get {
                object obj = ResourceManager.GetObject("percent_5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_50 {
            get {
                object obj = ResourceManager.GetObject("percent_50", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_55 {
            get {
                object obj = ResourceManager.GetObject("percent_55", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_60 {
            get {
                object obj = ResourceManager.GetObject("percent_60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_65 {
            get {
                object obj = ResourceManager.GetObject("percent_65", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_70 {
            get {
                object obj = ResourceManager.GetObject("percent_70", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_75 {
            get {
                object obj = ResourceManager.GetObject("percent_75", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_80 {
            get {
                object obj = ResourceManager.GetObject("percent_80", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_85 {
            get {
                object obj = ResourceManager.GetObject("percent_85", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_90 {
            get {
                object obj = ResourceManager.GetObject("percent_90", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap percent_95 {
            get {
                object obj = ResourceManager.GetObject("percent_95", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap tick_new {
            get {
                object obj = ResourceManager.GetObject("tick_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap tplink_w8151n {
            get {
                object obj = ResourceManager.GetObject("tplink_w8151n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap tplink_w8901g {
            get {
                object obj = ResourceManager.GetObject("tplink_w8901g", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap tplink_w8901n {
            get {
                object obj = ResourceManager.GetObject("tplink_w8901n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap tplink_w8961n {
            get {
                object obj = ResourceManager.GetObject("tplink_w8961n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoltrix_zw616 {
            get {
                object obj = ResourceManager.GetObject("zoltrix_zw616", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoltrix_zw919 {
            get {
                object obj = ResourceManager.GetObject("zoltrix_zw919", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zyxel_del1201 {
            get {
                object obj = ResourceManager.GetObject("zyxel_del1201", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zyxel_del1202 {
            get {
                object obj = ResourceManager.GetObject("zyxel_del1202", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zyxel_del1312 {
            get {
                object obj = ResourceManager.GetObject("zyxel_del1312", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zyxel_p660hn {
            get {
                object obj = ResourceManager.GetObject("zyxel_p660hn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
