using Microsoft.Web.Services2;
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web.Services.Description;

namespace SytaNor.Framework.Utility.SytaNor.Wrapper.Voip {
    using System.Xml.Serialization;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VoipSoap", Namespace="Wrapper.Voip")]
    public class Voip : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        private System.Threading.SendOrPostCallback CheckPhoneNumberOperationCompleted;
        
        private System.Threading.SendOrPostCallback BeginCallOperationCompleted;
        
        private System.Threading.SendOrPostCallback EndCallOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetVoipConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetVoipConfigurationOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckVoipCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback PurchaseVoipOperationCompleted;
        
        private System.Threading.SendOrPostCallback PurchaseVoipCCOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public Voip() {
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(this.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event CheckPhoneNumberCompletedEventHandler CheckPhoneNumberCompleted;
        
        /// <remarks/>
        public event BeginCallCompletedEventHandler BeginCallCompleted;
        
        /// <remarks/>
        public event EndCallCompletedEventHandler EndCallCompleted;
        
        /// <remarks/>
        public event GetVoipConfigurationCompletedEventHandler GetVoipConfigurationCompleted;
        
        /// <remarks/>
        public event SetVoipConfigurationCompletedEventHandler SetVoipConfigurationCompleted;
        
        /// <remarks/>
        public event CheckVoipCreditCompletedEventHandler CheckVoipCreditCompleted;
        
        /// <remarks/>
        public event PurchaseVoipCompletedEventHandler PurchaseVoipCompleted;
        
        /// <remarks/>
        public event PurchaseVoipCCCompletedEventHandler PurchaseVoipCCCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Voip/CheckPhoneNumber", RequestNamespace="Wrapper.Voip", ResponseNamespace="Wrapper.Voip", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckPhoneNumber(string Number, string VoipProvider) {
            object[] results = this.Invoke("CheckPhoneNumber", new object[] {
                        Number,
                        VoipProvider});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CheckPhoneNumberAsync(string Number, string VoipProvider) {
            this.CheckPhoneNumberAsync(Number, VoipProvider, null);
        }
        
        /// <remarks/>
        public void CheckPhoneNumberAsync(string Number, string VoipProvider, object userState) {
            if ((this.CheckPhoneNumberOperationCompleted == null)) {
                this.CheckPhoneNumberOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckPhoneNumberOperationCompleted);
            }
            this.InvokeAsync("CheckPhoneNumber", new object[] {
                        Number,
                        VoipProvider}, this.CheckPhoneNumberOperationCompleted, userState);
        }
        
        private void OnCheckPhoneNumberOperationCompleted(object arg) {
            if ((this.CheckPhoneNumberCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckPhoneNumberCompleted(this, new CheckPhoneNumberCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Voip/BeginCall", RequestNamespace="Wrapper.Voip", ResponseNamespace="Wrapper.Voip", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string BeginCall(string To, string Username, string Password, string Provider, string Uri) {
            object[] results = this.Invoke("BeginCall", new object[] {
                        To,
                        Username,
                        Password,
                        Provider,
                        Uri});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void BeginCallAsync(string To, string Username, string Password, string Provider, string Uri) {
            this.BeginCallAsync(To, Username, Password, Provider, Uri, null);
        }
        
        /// <remarks/>
        public void BeginCallAsync(string To, string Username, string Password, string Provider, string Uri, object userState) {
            if ((this.BeginCallOperationCompleted == null)) {
                this.BeginCallOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginCallOperationCompleted);
            }
            this.InvokeAsync("BeginCall", new object[] {
                        To,
                        Username,
                        Password,
                        Provider,
                        Uri}, this.BeginCallOperationCompleted, userState);
        }
        
        private void OnBeginCallOperationCompleted(object arg) {
            if ((this.BeginCallCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BeginCallCompleted(this, new BeginCallCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Voip/EndCall", RequestNamespace="Wrapper.Voip", ResponseNamespace="Wrapper.Voip", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string EndCall(string JobCode, string To, int CallLength, string Username, string Password, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] FilesData, string sFileNames, string FileSizes) {
            object[] results = this.Invoke("EndCall", new object[] {
                        JobCode,
                        To,
                        CallLength,
                        Username,
                        Password,
                        FilesData,
                        sFileNames,
                        FileSizes});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void EndCallAsync(string JobCode, string To, int CallLength, string Username, string Password, byte[] FilesData, string sFileNames, string FileSizes) {
            this.EndCallAsync(JobCode, To, CallLength, Username, Password, FilesData, sFileNames, FileSizes, null);
        }
        
        /// <remarks/>
        public void EndCallAsync(string JobCode, string To, int CallLength, string Username, string Password, byte[] FilesData, string sFileNames, string FileSizes, object userState) {
            if ((this.EndCallOperationCompleted == null)) {
                this.EndCallOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEndCallOperationCompleted);
            }
            this.InvokeAsync("EndCall", new object[] {
                        JobCode,
                        To,
                        CallLength,
                        Username,
                        Password,
                        FilesData,
                        sFileNames,
                        FileSizes}, this.EndCallOperationCompleted, userState);
        }
        
        private void OnEndCallOperationCompleted(object arg) {
            if ((this.EndCallCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EndCallCompleted(this, new EndCallCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Voip/GetVoipConfiguration", RequestNamespace="Wrapper.Voip", ResponseNamespace="Wrapper.Voip", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetVoipConfiguration(string Username, string Password) {
            object[] results = this.Invoke("GetVoipConfiguration", new object[] {
                        Username,
                        Password});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetVoipConfigurationAsync(string Username, string Password) {
            this.GetVoipConfigurationAsync(Username, Password, null);
        }
        
        /// <remarks/>
        public void GetVoipConfigurationAsync(string Username, string Password, object userState) {
            if ((this.GetVoipConfigurationOperationCompleted == null)) {
                this.GetVoipConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVoipConfigurationOperationCompleted);
            }
            this.InvokeAsync("GetVoipConfiguration", new object[] {
                        Username,
                        Password}, this.GetVoipConfigurationOperationCompleted, userState);
        }
        
        private void OnGetVoipConfigurationOperationCompleted(object arg) {
            if ((this.GetVoipConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVoipConfigurationCompleted(this, new GetVoipConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Voip/SetVoipConfiguration", RequestNamespace="Wrapper.Voip", ResponseNamespace="Wrapper.Voip", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetVoipConfiguration(string Username, string Password) {
            object[] results = this.Invoke("SetVoipConfiguration", new object[] {
                        Username,
                        Password});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void SetVoipConfigurationAsync(string Username, string Password) {
            this.SetVoipConfigurationAsync(Username, Password, null);
        }
        
        /// <remarks/>
        public void SetVoipConfigurationAsync(string Username, string Password, object userState) {
            if ((this.SetVoipConfigurationOperationCompleted == null)) {
                this.SetVoipConfigurationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetVoipConfigurationOperationCompleted);
            }
            this.InvokeAsync("SetVoipConfiguration", new object[] {
                        Username,
                        Password}, this.SetVoipConfigurationOperationCompleted, userState);
        }
        
        private void OnSetVoipConfigurationOperationCompleted(object arg) {
            if ((this.SetVoipConfigurationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetVoipConfigurationCompleted(this, new SetVoipConfigurationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Voip/CheckVoipCredit", RequestNamespace="Wrapper.Voip", ResponseNamespace="Wrapper.Voip", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckVoipCredit(string username, string password) {
            object[] results = this.Invoke("CheckVoipCredit", new object[] {
                        username,
                        password});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CheckVoipCreditAsync(string username, string password) {
            this.CheckVoipCreditAsync(username, password, null);
        }
        
        /// <remarks/>
        public void CheckVoipCreditAsync(string username, string password, object userState) {
            if ((this.CheckVoipCreditOperationCompleted == null)) {
                this.CheckVoipCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckVoipCreditOperationCompleted);
            }
            this.InvokeAsync("CheckVoipCredit", new object[] {
                        username,
                        password}, this.CheckVoipCreditOperationCompleted, userState);
        }
        
        private void OnCheckVoipCreditOperationCompleted(object arg) {
            if ((this.CheckVoipCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckVoipCreditCompleted(this, new CheckVoipCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Voip/PurchaseVoip", RequestNamespace="Wrapper.Voip", ResponseNamespace="Wrapper.Voip", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PurchaseVoip(string username, string password, double CreditPurchased, int PaymentType) {
            object[] results = this.Invoke("PurchaseVoip", new object[] {
                        username,
                        password,
                        CreditPurchased,
                        PaymentType});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PurchaseVoipAsync(string username, string password, double CreditPurchased, int PaymentType) {
            this.PurchaseVoipAsync(username, password, CreditPurchased, PaymentType, null);
        }
        
        /// <remarks/>
        public void PurchaseVoipAsync(string username, string password, double CreditPurchased, int PaymentType, object userState) {
            if ((this.PurchaseVoipOperationCompleted == null)) {
                this.PurchaseVoipOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPurchaseVoipOperationCompleted);
            }
            this.InvokeAsync("PurchaseVoip", new object[] {
                        username,
                        password,
                        CreditPurchased,
                        PaymentType}, this.PurchaseVoipOperationCompleted, userState);
        }
        
        private void OnPurchaseVoipOperationCompleted(object arg) {
            if ((this.PurchaseVoipCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PurchaseVoipCompleted(this, new PurchaseVoipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Voip/PurchaseVoipCC", RequestNamespace="Wrapper.Voip", ResponseNamespace="Wrapper.Voip", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string PurchaseVoipCC(string username, string password, double CreditPurchased) {
            object[] results = this.Invoke("PurchaseVoipCC", new object[] {
                        username,
                        password,
                        CreditPurchased});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void PurchaseVoipCCAsync(string username, string password, double CreditPurchased) {
            this.PurchaseVoipCCAsync(username, password, CreditPurchased, null);
        }
        
        /// <remarks/>
        public void PurchaseVoipCCAsync(string username, string password, double CreditPurchased, object userState) {
            if ((this.PurchaseVoipCCOperationCompleted == null)) {
                this.PurchaseVoipCCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPurchaseVoipCCOperationCompleted);
            }
            this.InvokeAsync("PurchaseVoipCC", new object[] {
                        username,
                        password,
                        CreditPurchased}, this.PurchaseVoipCCOperationCompleted, userState);
        }
        
        private void OnPurchaseVoipCCOperationCompleted(object arg) {
            if ((this.PurchaseVoipCCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PurchaseVoipCCCompleted(this, new PurchaseVoipCCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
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
