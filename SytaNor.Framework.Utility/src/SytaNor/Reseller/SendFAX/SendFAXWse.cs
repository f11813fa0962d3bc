namespace SytaNor.Framework.Utility.SytaNor.Reseller.SendFAX {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SendFAXSoap", Namespace="SytaNor.ServiceReseller.WebServices.SendFAX")]
    public class SendFAXWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendFAX/Send", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendFAX", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendFAX", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Send(string[] To, System.DateTime DeliveryTime, string HeaderName, string HeaderFax) {
            object[] results = this.Invoke("Send", new object[] {
                        To,
                        DeliveryTime,
                        HeaderName,
                        HeaderFax});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
