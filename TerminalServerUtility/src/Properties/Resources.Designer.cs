namespace TerminalServerUtility.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TerminalServerUtility.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap _274_003 {
            get {
                object obj = ResourceManager.GetObject("274-003", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap about1 {
            get {
                object obj = ResourceManager.GetObject("about1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap application_form_add {
            get {
                object obj = ResourceManager.GetObject("application_form_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap application_form_delete {
            get {
                object obj = ResourceManager.GetObject("application_form_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap arrow_refresh_small {
            get {
                object obj = ResourceManager.GetObject("arrow_refresh_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap B_click1 {
            get {
                object obj = ResourceManager.GetObject("B_click1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap B_on1 {
            get {
                object obj = ResourceManager.GetObject("B_on1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bell {
            get {
                object obj = ResourceManager.GetObject("bell", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap BuilderDialog_delete {
            get {
                object obj = ResourceManager.GetObject("BuilderDialog_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap bullet_key {
            get {
                object obj = ResourceManager.GetObject("bullet_key", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Chat_Alt48 {
            get {
                object obj = ResourceManager.GetObject("Chat_Alt48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Columns {
            get {
                object obj = ResourceManager.GetObject("Columns", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap computer_delete {
            get {
                object obj = ResourceManager.GetObject("computer_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap computer_edit {
            get {
                object obj = ResourceManager.GetObject("computer_edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap control_stop {
            get {
                object obj = ResourceManager.GetObject("control_stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap EnvelopeHS {
            get {
                object obj = ResourceManager.GetObject("EnvelopeHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap excel48 {
            get {
                object obj = ResourceManager.GetObject("excel48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Filter2HS {
            get {
                object obj = ResourceManager.GetObject("Filter2HS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap image_add {
            get {
                object obj = ResourceManager.GetObject("image_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap image_delete {
            get {
                object obj = ResourceManager.GetObject("image_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap image_edit {
            get {
                object obj = ResourceManager.GetObject("image_edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap key_add {
            get {
                object obj = ResourceManager.GetObject("key_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap key_delete {
            get {
                object obj = ResourceManager.GetObject("key_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap key_go {
            get {
                object obj = ResourceManager.GetObject("key_go", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap link_break {
            get {
                object obj = ResourceManager.GetObject("link_break", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap List_BulletsHS {
            get {
                object obj = ResourceManager.GetObject("List_BulletsHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap mstscax_dll_I345e_0409_16_48_8bit {
            get {
                object obj = ResourceManager.GetObject("mstscax.dll_I345e_0409_16_48_8bit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PayPal {
            get {
                object obj = ResourceManager.GetObject("PayPal", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ProcessImage {
            get {
                return ResourceManager.GetString("ProcessImage", resourceCulture);
            }
        }

        internal static string ProcessObjetsUser {
            get {
                return ResourceManager.GetString("ProcessObjetsUser", resourceCulture);
            }
        }

        internal static string ProcessPageFileUsage {
            get {
                return ResourceManager.GetString("ProcessPageFileUsage", resourceCulture);
            }
        }

        internal static string ProcessPeakPageFileSystem {
            get {
                return ResourceManager.GetString("ProcessPeakPageFileSystem", resourceCulture);
            }
        }

        internal static string ProcessPeakWorkingSetSize {
            get {
                return ResourceManager.GetString("ProcessPeakWorkingSetSize", resourceCulture);
            }
        }

        internal static string ProcessProcessID {
            get {
                return ResourceManager.GetString("ProcessProcessID", resourceCulture);
            }
        }

        internal static string ProcessServeur {
            get {
                return ResourceManager.GetString("ProcessServeur", resourceCulture);
            }
        }

        internal static string ProcessSessionID {
            get {
                return ResourceManager.GetString("ProcessSessionID", resourceCulture);
            }
        }

        internal static string ProcessThread {
            get {
                return ResourceManager.GetString("ProcessThread", resourceCulture);
            }
        }

        internal static string ProcessUser {
            get {
                return ResourceManager.GetString("ProcessUser", resourceCulture);
            }
        }

        internal static string ProcessVirtualSize {
            get {
                return ResourceManager.GetString("ProcessVirtualSize", resourceCulture);
            }
        }

        internal static string ProcessWorkingSetSize {
            get {
                return ResourceManager.GetString("ProcessWorkingSetSize", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap refresh {
            get {
                object obj = ResourceManager.GetObject("refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap server_add {
            get {
                object obj = ResourceManager.GetObject("server_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap server_delete {
            get {
                object obj = ResourceManager.GetObject("server_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap server_go {
            get {
                object obj = ResourceManager.GetObject("server_go", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string SessionBitsPerPixel {
            get {
                return ResourceManager.GetString("SessionBitsPerPixel", resourceCulture);
            }
        }

        internal static string SessionClientBuildNumber {
            get {
                return ResourceManager.GetString("SessionClientBuildNumber", resourceCulture);
            }
        }

        internal static string SessionClientName {
            get {
                return ResourceManager.GetString("SessionClientName", resourceCulture);
            }
        }

        internal static string SessionCompressionRation {
            get {
                return ResourceManager.GetString("SessionCompressionRation", resourceCulture);
            }
        }

        internal static string SessionHorizontalResolution {
            get {
                return ResourceManager.GetString("SessionHorizontalResolution", resourceCulture);
            }
        }

        internal static string SessionID {
            get {
                return ResourceManager.GetString("SessionID", resourceCulture);
            }
        }

        internal static string SessionIdleTime {
            get {
                return ResourceManager.GetString("SessionIdleTime", resourceCulture);
            }
        }

        internal static string SessionIncomingBytes {
            get {
                return ResourceManager.GetString("SessionIncomingBytes", resourceCulture);
            }
        }

        internal static string SessionLogonTime {
            get {
                return ResourceManager.GetString("SessionLogonTime", resourceCulture);
            }
        }

        internal static string SessionOutgoingBytes {
            get {
                return ResourceManager.GetString("SessionOutgoingBytes", resourceCulture);
            }
        }

        internal static string SessionRemoteAddress {
            get {
                return ResourceManager.GetString("SessionRemoteAddress", resourceCulture);
            }
        }

        internal static string SessionServeur {
            get {
                return ResourceManager.GetString("SessionServeur", resourceCulture);
            }
        }

        internal static string SessionState {
            get {
                return ResourceManager.GetString("SessionState", resourceCulture);
            }
        }

        internal static string SessionUser {
            get {
                return ResourceManager.GetString("SessionUser", resourceCulture);
            }
        }

        internal static string SessionVerticalResolution {
            get {
                return ResourceManager.GetString("SessionVerticalResolution", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap Shutdown48 {
            get {
                object obj = ResourceManager.GetObject("Shutdown48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TableHS {
            get {
                object obj = ResourceManager.GetObject("TableHS", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap user {
            get {
                object obj = ResourceManager.GetObject("user", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string UserIdleTime {
            get {
                return ResourceManager.GetString("UserIdleTime", resourceCulture);
            }
        }

        internal static string UserLogonTime {
            get {
                return ResourceManager.GetString("UserLogonTime", resourceCulture);
            }
        }

        internal static string UserServer {
            get {
                return ResourceManager.GetString("UserServer", resourceCulture);
            }
        }

        internal static string UserSession {
            get {
                return ResourceManager.GetString("UserSession", resourceCulture);
            }
        }

        internal static string UserSessionId {
            get {
                return ResourceManager.GetString("UserSessionId", resourceCulture);
            }
        }

        internal static string UserState {
            get {
                return ResourceManager.GetString("UserState", resourceCulture);
            }
        }

        internal static string UserUser {
            get {
                return ResourceManager.GetString("UserUser", resourceCulture);
            }
        }
    }
}
