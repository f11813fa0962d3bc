namespace SytaNor.Framework.Utility.SytaNor.Reseller.SendPhone {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SendPhoneSoap", Namespace="SytaNor.ServiceReseller.WebServices.SendPhone")]
    public class SendPhoneWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendPhone/Send", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendPhone", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendPhone", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Send(string To, string Message, bool TextToSpeech, System.DateTime DeliveryTime) {
            object[] results = this.Invoke("Send", new object[] {
                        To,
                        Message,
                        TextToSpeech,
                        DeliveryTime});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
