/*
 * Exposes the library's application-scoped settings through one shared instance. The only setting
 * read here is the web service URL. Its built-in default applies unless configuration supplies
 * another value.
 */
namespace KinectAntiTheft_BL.Properties
{
    /// <summary>
    /// Application settings; the host's App.config may point the service URL elsewhere.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that access from several threads is serialized; the
        /// static initializer builds it once.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://logcollectorazure.cloudapp.net/LogUser.asmx")]
        public string KinectAntiTheft_BL_net_cloudapp_logcollectorazure_LogUser
        {
            get
            {
                // The value is looked up by this exact setting name and cast to string.
                return ((string)(this["KinectAntiTheft_BL_net_cloudapp_logcollectorazure_LogUser"]));
            }
        }
    }
}
