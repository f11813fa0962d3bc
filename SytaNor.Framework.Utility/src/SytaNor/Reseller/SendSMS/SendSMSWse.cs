namespace SytaNor.Framework.Utility.SytaNor.Reseller.SendSMS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SendSMSSoap", Namespace="SytaNor.ServiceReseller.WebServices.SendSMS")]
    public class SendSMSWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendSMS/Send", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendSMS", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendSMS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Send(string From, bool IsNumeric, string To, string Message, bool IsJumbo, bool IsUnicode, bool MultiPart, int NumberOfMessages, System.DateTime DeliveryTime) {
            object[] results = this.Invoke("Send", new object[] {
                        From,
                        IsNumeric,
                        To,
                        Message,
                        IsJumbo,
                        IsUnicode,
                        MultiPart,
                        NumberOfMessages,
                        DeliveryTime});
            return ((System.Xml.XmlNode)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendSMS/SendSMS2", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendSMS", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendSMS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode SendSMS2(string From, bool IsNumeric, string[] To, string Message, bool IsJumbo, bool IsUnicode, bool MultiPart, System.DateTime DeliveryTime) {
            object[] results = this.Invoke("SendSMS2", new object[] {
                        From,
                        IsNumeric,
                        To,
                        Message,
                        IsJumbo,
                        IsUnicode,
                        MultiPart,
                        DeliveryTime});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
