namespace SytaNor.Framework.DataAccessLayer.Windows.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.sms.example/wrapper/voip.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SytaNor_Framework_DataAccessLayer_Windows_SytaNor_Wrapper_Voip_Voip {
            get {
                return ((string)(this["SytaNor_Framework_DataAccessLayer_Windows_SytaNor_Wrapper_Voip_Voip"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.sms.example/wrapper/users.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SytaNor_Framework_DataAccessLayer_Windows_SytaNor_Wrapper_Users_Users {
            get {
                return ((string)(this["SytaNor_Framework_DataAccessLayer_Windows_SytaNor_Wrapper_Users_Users"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://192.168.0.1/SytaNor/ServiceReseller/WebServices/SendSMS.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SytaNor_Framework_DataAccessLayer_Windows_SytaNor_Reseller_SendSMS_SendSMS {
            get {
                return ((string)(this["SytaNor_Framework_DataAccessLayer_Windows_SytaNor_Reseller_SendSMS_SendSMS"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://192.168.0.1/SytaNor/ServiceReseller/WebServices/SendLetter.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SytaNor_Framework_DataAccessLayer_Windows_SytaNor_Reseller_SendLetter_SendLetter {
            get {
                return ((string)(this["SytaNor_Framework_DataAccessLayer_Windows_SytaNor_Reseller_SendLetter_SendLetter"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://192.168.0.1/SytaNor/ServiceReseller/WebServices/SendPhone.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SytaNor_Framework_DataAccessLayer_Windows_SytaNor_Reseller_SendPhone_SendPhone {
            get {
                return ((string)(this["SytaNor_Framework_DataAccessLayer_Windows_SytaNor_Reseller_SendPhone_SendPhone"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://192.168.0.1/SytaNor/ServiceReseller/WebServices/SendFAX.asmx")]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        public string SytaNor_Framework_DataAccessLayer_Windows_SytaNor_Reseller_SendFAX_SendFAX {
            get {
                return ((string)(this["SytaNor_Framework_DataAccessLayer_Windows_SytaNor_Reseller_SendFAX_SendFAX"]));
            }
        }
    }
}
