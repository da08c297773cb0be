using System.Data.SqlClient;
using System.Diagnostics;
using System.Management;
using System.Security.AccessControl;
using System.Windows.Forms;
using static System.Windows.Forms.VisualStyles.VisualStyleElement;


namespace POSRest.Properties
{
    [System.Runtime.CompilerServices.CompilerGenerated()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.6.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string pairingAuthToken
        {
            get
            {
                return ((string)(this["pairingAuthToken"]));
            }
            set
            {
                this["pairingAuthToken"] = value;
            }
        }

        /**
         * Last configured Clover Station endpoint or WebSocket IP address
         */
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string lastWSEndpoint
        {
            get
            {
                return ((string)(this["lastWSEndpoint"]));
            }
            set
            {
                this["lastWSEndpoint"] = value;
            }
        }

        /**
         * Last configured WebSocket port
         */
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string lastWSPort
        {
            get
            {
                return ((string)(this["lastWSPort"]));
            }
            set
            {
                this["lastWSPort"] = value;
            }
        }
    }
}
