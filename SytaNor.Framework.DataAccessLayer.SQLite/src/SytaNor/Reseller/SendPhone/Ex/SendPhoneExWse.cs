namespace SytaNor.Framework.DataAccessLayer.SQLite.SytaNor.Reseller.SendPhone.Ex {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1378")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SendPhoneExSoap", Namespace="SytaNor.ServiceReseller.WebServices.SendPhoneEx")]
    public class SendPhoneExWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendPhoneEx/Send", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendPhoneEx", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendPhoneEx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Send(string To, string Message, bool TextToSpeech, System.DateTime DeliveryTime, string NotificationEmail) {
            object[] results = this.Invoke("Send", new object[] {
                        To,
                        Message,
                        TextToSpeech,
                        DeliveryTime,
                        NotificationEmail});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
