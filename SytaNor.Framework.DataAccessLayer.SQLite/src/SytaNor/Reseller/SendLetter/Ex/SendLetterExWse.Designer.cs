namespace SytaNor.Framework.DataAccessLayer.SQLite.SytaNor.Reseller.SendLetter.Ex {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1378")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SendLetterExSoap", Namespace="SytaNor.ServiceReseller.WebServices.SendLetterEx")]
    public class SendLetterExWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        private System.Threading.SendOrPostCallback SendOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendFromPersonalPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendWithPreviewOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendFromPersonalPageWithPreviewOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendFroPersonalPageWithPreviewExOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendWitBullettinOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public SendLetterExWse() {
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event SendCompletedEventHandler SendCompleted;
        
        public event SendFromPersonalPageCompletedEventHandler SendFromPersonalPageCompleted;
        
        public event SendWithPreviewCompletedEventHandler SendWithPreviewCompleted;
        
        public event SendFromPersonalPageWithPreviewCompletedEventHandler SendFromPersonalPageWithPreviewCompleted;
        
        public event SendFroPersonalPageWithPreviewExCompletedEventHandler SendFroPersonalPageWithPreviewExCompleted;
        
        public event SendWitBullettinCompletedEventHandler SendWitBullettinCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetterEx/Send", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetterEx", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetterEx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Send(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, string FirstPageText, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail) {
            object[] results = this.Invoke("Send", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        FirstPageText,
                        MailMerge,
                        DeliveryTime,
                        NotificationEmail});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void SendAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, string FirstPageText, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail) {
            this.SendAsync(From, To, OnlyFrontPrint, ColourPrint, StampType, FirstPageText, MailMerge, DeliveryTime, NotificationEmail, null);
        }
        
        public void SendAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, string FirstPageText, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail, object userState) {
            if ((this.SendOperationCompleted == null)) {
                this.SendOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendOperationCompleted);
            }
            this.InvokeAsync("Send", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        FirstPageText,
                        MailMerge,
                        DeliveryTime,
                        NotificationEmail}, this.SendOperationCompleted, userState);
        }
        
        private void OnSendOperationCompleted(object arg) {
            if ((this.SendCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendCompleted(this, new SendCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetterEx/SendFromPersonalPage", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetterEx", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetterEx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode SendFromPersonalPage(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail) {
            object[] results = this.Invoke("SendFromPersonalPage", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        MailMerge,
                        DeliveryTime,
                        NotificationEmail});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void SendFromPersonalPageAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail) {
            this.SendFromPersonalPageAsync(From, To, OnlyFrontPrint, ColourPrint, StampType, MailMerge, DeliveryTime, NotificationEmail, null);
        }
        
        public void SendFromPersonalPageAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail, object userState) {
            if ((this.SendFromPersonalPageOperationCompleted == null)) {
                this.SendFromPersonalPageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendFromPersonalPageOperationCompleted);
            }
            this.InvokeAsync("SendFromPersonalPage", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        MailMerge,
                        DeliveryTime,
                        NotificationEmail}, this.SendFromPersonalPageOperationCompleted, userState);
        }
        
        private void OnSendFromPersonalPageOperationCompleted(object arg) {
            if ((this.SendFromPersonalPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendFromPersonalPageCompleted(this, new SendFromPersonalPageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetterEx/SendWithPreview", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetterEx", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetterEx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode SendWithPreview(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, string FirstPageText, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail) {
            object[] results = this.Invoke("SendWithPreview", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        FirstPageText,
                        MailMerge,
                        DeliveryTime,
                        NotificationEmail});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void SendWithPreviewAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, string FirstPageText, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail) {
            this.SendWithPreviewAsync(From, To, OnlyFrontPrint, ColourPrint, StampType, FirstPageText, MailMerge, DeliveryTime, NotificationEmail, null);
        }
        
        public void SendWithPreviewAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, string FirstPageText, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail, object userState) {
            if ((this.SendWithPreviewOperationCompleted == null)) {
                this.SendWithPreviewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendWithPreviewOperationCompleted);
            }
            this.InvokeAsync("SendWithPreview", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        FirstPageText,
                        MailMerge,
                        DeliveryTime,
                        NotificationEmail}, this.SendWithPreviewOperationCompleted, userState);
        }
        
        private void OnSendWithPreviewOperationCompleted(object arg) {
            if ((this.SendWithPreviewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendWithPreviewCompleted(this, new SendWithPreviewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetterEx/SendFromPersonalPageWithPreview" +
            "", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetterEx", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetterEx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode SendFromPersonalPageWithPreview(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail) {
            object[] results = this.Invoke("SendFromPersonalPageWithPreview", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        MailMerge,
                        DeliveryTime,
                        NotificationEmail});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void SendFromPersonalPageWithPreviewAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail) {
            this.SendFromPersonalPageWithPreviewAsync(From, To, OnlyFrontPrint, ColourPrint, StampType, MailMerge, DeliveryTime, NotificationEmail, null);
        }
        
        public void SendFromPersonalPageWithPreviewAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail, object userState) {
            if ((this.SendFromPersonalPageWithPreviewOperationCompleted == null)) {
                this.SendFromPersonalPageWithPreviewOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendFromPersonalPageWithPreviewOperationCompleted);
            }
            this.InvokeAsync("SendFromPersonalPageWithPreview", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        MailMerge,
                        DeliveryTime,
                        NotificationEmail}, this.SendFromPersonalPageWithPreviewOperationCompleted, userState);
        }
        
        private void OnSendFromPersonalPageWithPreviewOperationCompleted(object arg) {
            if ((this.SendFromPersonalPageWithPreviewCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendFromPersonalPageWithPreviewCompleted(this, new SendFromPersonalPageWithPreviewCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetterEx/SendFroPersonalPageWithPreviewEx" +
            "", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetterEx", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetterEx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode SendFroPersonalPageWithPreviewEx(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail, string PreviewCode) {
            object[] results = this.Invoke("SendFroPersonalPageWithPreviewEx", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        MailMerge,
                        DeliveryTime,
                        NotificationEmail,
                        PreviewCode});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void SendFroPersonalPageWithPreviewExAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail, string PreviewCode) {
            this.SendFroPersonalPageWithPreviewExAsync(From, To, OnlyFrontPrint, ColourPrint, StampType, MailMerge, DeliveryTime, NotificationEmail, PreviewCode, null);
        }
        
        public void SendFroPersonalPageWithPreviewExAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, bool MailMerge, System.DateTime DeliveryTime, string NotificationEmail, string PreviewCode, object userState) {
            if ((this.SendFroPersonalPageWithPreviewExOperationCompleted == null)) {
                this.SendFroPersonalPageWithPreviewExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendFroPersonalPageWithPreviewExOperationCompleted);
            }
            this.InvokeAsync("SendFroPersonalPageWithPreviewEx", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        MailMerge,
                        DeliveryTime,
                        NotificationEmail,
                        PreviewCode}, this.SendFroPersonalPageWithPreviewExOperationCompleted, userState);
        }
        
        private void OnSendFroPersonalPageWithPreviewExOperationCompleted(object arg) {
            if ((this.SendFroPersonalPageWithPreviewExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendFroPersonalPageWithPreviewExCompleted(this, new SendFroPersonalPageWithPreviewExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetterEx/SendWitBullettin", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetterEx", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetterEx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode SendWitBullettin(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, string FirstPageText, string PaymentBullettinCode, bool MailMerge, bool CreateFirstPage, bool Preview, System.DateTime DeliveryTime, string NotificationEmail) {
            object[] results = this.Invoke("SendWitBullettin", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        FirstPageText,
                        PaymentBullettinCode,
                        MailMerge,
                        CreateFirstPage,
                        Preview,
                        DeliveryTime,
                        NotificationEmail});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void SendWitBullettinAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, string FirstPageText, string PaymentBullettinCode, bool MailMerge, bool CreateFirstPage, bool Preview, System.DateTime DeliveryTime, string NotificationEmail) {
            this.SendWitBullettinAsync(From, To, OnlyFrontPrint, ColourPrint, StampType, FirstPageText, PaymentBullettinCode, MailMerge, CreateFirstPage, Preview, DeliveryTime, NotificationEmail, null);
        }
        
        public void SendWitBullettinAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, string FirstPageText, string PaymentBullettinCode, bool MailMerge, bool CreateFirstPage, bool Preview, System.DateTime DeliveryTime, string NotificationEmail, object userState) {
            if ((this.SendWitBullettinOperationCompleted == null)) {
                this.SendWitBullettinOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendWitBullettinOperationCompleted);
            }
            this.InvokeAsync("SendWitBullettin", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        FirstPageText,
                        PaymentBullettinCode,
                        MailMerge,
                        CreateFirstPage,
                        Preview,
                        DeliveryTime,
                        NotificationEmail}, this.SendWitBullettinOperationCompleted, userState);
        }
        
        private void OnSendWitBullettinOperationCompleted(object arg) {
            if ((this.SendWitBullettinCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendWitBullettinCompleted(this, new SendWitBullettinCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
