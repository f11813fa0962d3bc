using System.Diagnostics;
using System.Web.Services;
using System.ComponentModel;
using System.Web.Services.Protocols;
using System;
using System.Xml.Serialization;
using System.Xml;

namespace SytaNor.Framework.Utility.SytaNor.Reseller.SendLetter
{
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SendLetterSoap", Namespace="SytaNor.ServiceReseller.WebServices.SendLetter")]
    public class SendEvteRexse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        private System.Threading.SendOrPostCallback SetJobTakenByOperatorOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetJobDeliveredToPTOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendFromPersonalPageOperationCompleted;
        
        private System.Threading.SendOrPostCallback ConversionErrorOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPreviewUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback ApplyPreviewChangesOperationCompleted;
        
        private System.Threading.SendOrPostCallback ManageConsumerLetterOperationCompleted;
        
        private System.Threading.SendOrPostCallback SendDataSetToSrOperationCompleted;
        
        private System.Threading.SendOrPostCallback CompleteSentOperationCompleted;
        
        private System.Threading.SendOrPostCallback CalculateLetterPriceOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public SendEvteRexse() {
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

        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public event SetJobTakenByOperatorCompletedEventHandler SetJobTakenByOperatorCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetter/SetJobTakenByOperator", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetJobTakenByOperator(string MergeCode, System.DateTime TakenTyme) {
            object[] results = this.Invoke("SetJobTakenByOperator", new object[] {
                        MergeCode,
                        TakenTyme});
            return ((string)(results[0]));
        }
        
        public void SetJobTakenByOperatorAsync(string MergeCode, System.DateTime TakenTyme) {
            this.SetJobTakenByOperatorAsync(MergeCode, TakenTyme, null);
        }
        
        public void SetJobTakenByOperatorAsync(string MergeCode, System.DateTime TakenTyme, object userState) {
            if ((this.SetJobTakenByOperatorOperationCompleted == null)) {
                this.SetJobTakenByOperatorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetJobTakenByOperatorOperationCompleted);
            }
            this.InvokeAsync("SetJobTakenByOperator", new object[] {
                        MergeCode,
                        TakenTyme}, this.SetJobTakenByOperatorOperationCompleted, userState);
        }
        
        private void OnSetJobTakenByOperatorOperationCompleted(object arg) {
            if ((this.SetJobTakenByOperatorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetJobTakenByOperatorCompleted(this, new SetJobTakenByOperatorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public event SetJobDeliveredToPTCompletedEventHandler SetJobDeliveredToPTCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetter/SetJobDeliveredToPT", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string SetJobDeliveredToPT(string MergeCode, System.DateTime TakenTyme) {
            object[] results = this.Invoke("SetJobDeliveredToPT", new object[] {
                        MergeCode,
                        TakenTyme});
            return ((string)(results[0]));
        }
        
        public void SetJobDeliveredToPTAsync(string MergeCode, System.DateTime TakenTyme) {
            this.SetJobDeliveredToPTAsync(MergeCode, TakenTyme, null);
        }
        
        public void SetJobDeliveredToPTAsync(string MergeCode, System.DateTime TakenTyme, object userState) {
            if ((this.SetJobDeliveredToPTOperationCompleted == null)) {
                this.SetJobDeliveredToPTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetJobDeliveredToPTOperationCompleted);
            }
            this.InvokeAsync("SetJobDeliveredToPT", new object[] {
                        MergeCode,
                        TakenTyme}, this.SetJobDeliveredToPTOperationCompleted, userState);
        }
        
        private void OnSetJobDeliveredToPTOperationCompleted(object arg) {
            if ((this.SetJobDeliveredToPTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetJobDeliveredToPTCompleted(this, new SetJobDeliveredToPTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public event SendCompletedEventHandler SendCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetter/Send", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Send(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, string FirstPageText, bool MailMerge, System.DateTime DeliveryTime) {
            object[] results = this.Invoke("Send", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        FirstPageText,
                        MailMerge,
                        DeliveryTime});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void SendAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, string FirstPageText, bool MailMerge, System.DateTime DeliveryTime) {
            this.SendAsync(From, To, OnlyFrontPrint, ColourPrint, StampType, FirstPageText, MailMerge, DeliveryTime, null);
        }
        
        public void SendAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, string FirstPageText, bool MailMerge, System.DateTime DeliveryTime, object userState) {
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
                        DeliveryTime}, this.SendOperationCompleted, userState);
        }
        
        private void OnSendOperationCompleted(object arg) {
            if ((this.SendCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendCompleted(this, new SendCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public event SendFromPersonalPageCompletedEventHandler SendFromPersonalPageCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetter/SendFromPersonalPage", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode SendFromPersonalPage(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, bool MailMerge, System.DateTime DeliveryTime) {
            object[] results = this.Invoke("SendFromPersonalPage", new object[] {
                        From,
                        To,
                        OnlyFrontPrint,
                        ColourPrint,
                        StampType,
                        MailMerge,
                        DeliveryTime});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void SendFromPersonalPageAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, bool MailMerge, System.DateTime DeliveryTime) {
            this.SendFromPersonalPageAsync(From, To, OnlyFrontPrint, ColourPrint, StampType, MailMerge, DeliveryTime, null);
        }
        
        public void SendFromPersonalPageAsync(System.Xml.XmlNode From, System.Xml.XmlNode To, bool OnlyFrontPrint, bool ColourPrint, string StampType, bool MailMerge, System.DateTime DeliveryTime, object userState) {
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
                        DeliveryTime}, this.SendFromPersonalPageOperationCompleted, userState);
        }
        
        private void OnSendFromPersonalPageOperationCompleted(object arg) {
            if ((this.SendFromPersonalPageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendFromPersonalPageCompleted(this, new SendFromPersonalPageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public event ConversionErrorCompletedEventHandler ConversionErrorCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetter/ConversionError", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ConversionError(string JobCode) {
            object[] results = this.Invoke("ConversionError", new object[] {
                        JobCode});
            return ((string)(results[0]));
        }
        
        public void ConversionErrorAsync(string JobCode) {
            this.ConversionErrorAsync(JobCode, null);
        }
        
        public void ConversionErrorAsync(string JobCode, object userState) {
            if ((this.ConversionErrorOperationCompleted == null)) {
                this.ConversionErrorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConversionErrorOperationCompleted);
            }
            this.InvokeAsync("ConversionError", new object[] {
                        JobCode}, this.ConversionErrorOperationCompleted, userState);
        }
        
        private void OnConversionErrorOperationCompleted(object arg) {
            if ((this.ConversionErrorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConversionErrorCompleted(this, new ConversionErrorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public event GetPreviewUserCompletedEventHandler GetPreviewUserCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetter/GetPreviewUser", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPreviewUser(string JobCode) {
            object[] results = this.Invoke("GetPreviewUser", new object[] {
                        JobCode});
            return ((string)(results[0]));
        }
        
        public void GetPreviewUserAsync(string JobCode) {
            this.GetPreviewUserAsync(JobCode, null);
        }
        
        public void GetPreviewUserAsync(string JobCode, object userState) {
            if ((this.GetPreviewUserOperationCompleted == null)) {
                this.GetPreviewUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPreviewUserOperationCompleted);
            }
            this.InvokeAsync("GetPreviewUser", new object[] {
                        JobCode}, this.GetPreviewUserOperationCompleted, userState);
        }
        
        private void OnGetPreviewUserOperationCompleted(object arg) {
            if ((this.GetPreviewUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPreviewUserCompleted(this, new GetPreviewUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public event ApplyPreviewChangesCompletedEventHandler ApplyPreviewChangesCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetter/ApplyPreviewChanges", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ApplyPreviewChanges(string Action, string JobCode) {
            this.Invoke("ApplyPreviewChanges", new object[] {
                        Action,
                        JobCode});
        }
        
        public void ApplyPreviewChangesAsync(string Action, string JobCode) {
            this.ApplyPreviewChangesAsync(Action, JobCode, null);
        }
        
        public void ApplyPreviewChangesAsync(string Action, string JobCode, object userState) {
            if ((this.ApplyPreviewChangesOperationCompleted == null)) {
                this.ApplyPreviewChangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnApplyPreviewChangesOperationCompleted);
            }
            this.InvokeAsync("ApplyPreviewChanges", new object[] {
                        Action,
                        JobCode}, this.ApplyPreviewChangesOperationCompleted, userState);
        }
        
        private void OnApplyPreviewChangesOperationCompleted(object arg) {
            if ((this.ApplyPreviewChangesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ApplyPreviewChangesCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public event ManageConsumerLetterCompletedEventHandler ManageConsumerLetterCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetter/ManageConsumerLetter", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet ManageConsumerLetter(System.Data.DataSet ds) {
            object[] results = this.Invoke("ManageConsumerLetter", new object[] {
                        ds});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void ManageConsumerLetterAsync(System.Data.DataSet ds) {
            this.ManageConsumerLetterAsync(ds, null);
        }
        
        public void ManageConsumerLetterAsync(System.Data.DataSet ds, object userState) {
            if ((this.ManageConsumerLetterOperationCompleted == null)) {
                this.ManageConsumerLetterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnManageConsumerLetterOperationCompleted);
            }
            this.InvokeAsync("ManageConsumerLetter", new object[] {
                        ds}, this.ManageConsumerLetterOperationCompleted, userState);
        }
        
        private void OnManageConsumerLetterOperationCompleted(object arg) {
            if ((this.ManageConsumerLetterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ManageConsumerLetterCompleted(this, new ManageConsumerLetterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public event SendDataSetToSrCompletedEventHandler SendDataSetToSrCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetter/SendDataSetToSr", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet SendDataSetToSr(System.Data.DataSet ds, string MergeCode) {
            object[] results = this.Invoke("SendDataSetToSr", new object[] {
                        ds,
                        MergeCode});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void SendDataSetToSrAsync(System.Data.DataSet ds, string MergeCode) {
            this.SendDataSetToSrAsync(ds, MergeCode, null);
        }
        
        public void SendDataSetToSrAsync(System.Data.DataSet ds, string MergeCode, object userState) {
            if ((this.SendDataSetToSrOperationCompleted == null)) {
                this.SendDataSetToSrOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendDataSetToSrOperationCompleted);
            }
            this.InvokeAsync("SendDataSetToSr", new object[] {
                        ds,
                        MergeCode}, this.SendDataSetToSrOperationCompleted, userState);
        }
        
        private void OnSendDataSetToSrOperationCompleted(object arg) {
            if ((this.SendDataSetToSrCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SendDataSetToSrCompleted(this, new SendDataSetToSrCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public event CompleteSentCompletedEventHandler CompleteSentCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetter/CompleteSent", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void CompleteSent(System.Data.DataSet ds, string RetVal) {
            this.Invoke("CompleteSent", new object[] {
                        ds,
                        RetVal});
        }
        
        public void CompleteSentAsync(System.Data.DataSet ds, string RetVal) {
            this.CompleteSentAsync(ds, RetVal, null);
        }
        
        public void CompleteSentAsync(System.Data.DataSet ds, string RetVal, object userState) {
            if ((this.CompleteSentOperationCompleted == null)) {
                this.CompleteSentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCompleteSentOperationCompleted);
            }
            this.InvokeAsync("CompleteSent", new object[] {
                        ds,
                        RetVal}, this.CompleteSentOperationCompleted, userState);
        }
        
        private void OnCompleteSentOperationCompleted(object arg) {
            if ((this.CompleteSentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CompleteSentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [method: System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public event CalculateLetterPriceCompletedEventHandler CalculateLetterPriceCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendLetter/Calculate", RequestElementName="Calculate", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", ResponseElementName="CalculateResponse", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendLetter", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("CalculateResult")]
        public System.Xml.XmlNode CalculateLetterPrice(int NumberOfLetters, int PagesPerLetter, bool ColourPrint, bool OnlyFrontPrint, string StampType) {
            object[] results = this.Invoke("CalculateLetterPrice", new object[] {
                        NumberOfLetters,
                        PagesPerLetter,
                        ColourPrint,
                        OnlyFrontPrint,
                        StampType});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        public void CalculateLetterPriceAsync(int NumberOfLetters, int PagesPerLetter, bool ColourPrint, bool OnlyFrontPrint, string StampType) {
            this.CalculateLetterPriceAsync(NumberOfLetters, PagesPerLetter, ColourPrint, OnlyFrontPrint, StampType, null);
        }
        
        public void CalculateLetterPriceAsync(int NumberOfLetters, int PagesPerLetter, bool ColourPrint, bool OnlyFrontPrint, string StampType, object userState) {
            if ((this.CalculateLetterPriceOperationCompleted == null)) {
                this.CalculateLetterPriceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCalculateLetterPriceOperationCompleted);
            }
            this.InvokeAsync("CalculateLetterPrice", new object[] {
                        NumberOfLetters,
                        PagesPerLetter,
                        ColourPrint,
                        OnlyFrontPrint,
                        StampType}, this.CalculateLetterPriceOperationCompleted, userState);
        }
        
        private void OnCalculateLetterPriceOperationCompleted(object arg) {
            if ((this.CalculateLetterPriceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CalculateLetterPriceCompleted(this, new CalculateLetterPriceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
