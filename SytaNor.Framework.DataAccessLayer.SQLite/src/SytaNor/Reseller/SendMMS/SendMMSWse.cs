namespace SytaNor.Framework.DataAccessLayer.SQLite.SytaNor.Reseller.SendMMS {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1378")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SendMMSSoap", Namespace="SytaNor.ServiceReseller.WebServices.SendMMS")]
    public class SendMMSWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendMMS/Send", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendMMS", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendMMS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Send(string To, string Subject, string Message, System.DateTime DeliveryTime, string NotificationEmail) {
            object[] results = this.Invoke("Send", new object[] {
                        To,
                        Subject,
                        Message,
                        DeliveryTime,
                        NotificationEmail});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
