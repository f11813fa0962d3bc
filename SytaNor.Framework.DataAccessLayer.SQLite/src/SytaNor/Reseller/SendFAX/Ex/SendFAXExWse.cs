namespace SytaNor.Framework.DataAccessLayer.SQLite.SytaNor.Reseller.SendFAX.Ex {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1378")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SendFAXExSoap", Namespace="SytaNor.ServiceReseller.WebServices.SendFAXEx")]
    public class SendFAXExWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendFAXEx/Send", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendFAXEx", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendFAXEx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Send(string[] To, System.DateTime DeliveryTime, string HeaderName, string HeaderFax, string NotificationEmail) {
            object[] results = this.Invoke("Send", new object[] {
                        To,
                        DeliveryTime,
                        HeaderName,
                        HeaderFax,
                        NotificationEmail});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
