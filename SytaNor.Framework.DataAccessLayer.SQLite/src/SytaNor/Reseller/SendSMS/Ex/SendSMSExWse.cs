namespace SytaNor.Framework.DataAccessLayer.SQLite.SytaNor.Reseller.SendSMS.Ex {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1378")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SendSMSExSoap", Namespace="SytaNor.ServiceReseller.WebServices.SendSMSEx")]
    public class SendSMSExWse : Microsoft.Web.Services2.WebServicesClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("SytaNor.ServiceReseller.WebServices.SendSMSEx/Send2", RequestNamespace="SytaNor.ServiceReseller.WebServices.SendSMSEx", ResponseNamespace="SytaNor.ServiceReseller.WebServices.SendSMSEx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Xml.XmlNode Send2(string From, bool IsNumeric, string[] To, string Message, bool IsUnicodeLatin, bool IsUnicode, bool MultiPart, System.DateTime DeliveryTime, string NotificationEmail) {
            object[] results = this.Invoke("Send2", new object[] {
                        From,
                        IsNumeric,
                        To,
                        Message,
                        IsUnicodeLatin,
                        IsUnicode,
                        MultiPart,
                        DeliveryTime,
                        NotificationEmail});
            return ((System.Xml.XmlNode)(results[0]));
        }
    }
}
