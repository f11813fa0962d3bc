namespace SytaNor.Framework.Utility.SytaNor.Wrapper.Users {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UsersSoap", Namespace="Wrapper.Users")]
    public class Users : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Users/Login", RequestNamespace="Wrapper.Users", ResponseNamespace="Wrapper.Users", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Login(string Username, string Password) {
            object[] results = this.Invoke("Login", new object[] {
                        Username,
                        Password});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Users/Register", RequestNamespace="Wrapper.Users", ResponseNamespace="Wrapper.Users", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Register(string Username, string Password, string Company, string FirstName, string LastName, string Title, string Address, string City, string State, string Zip, string Country, string PhoneHome, string PhoneWork, string PhoneMobile, string Fax, string EmailHome, string EmailWork, string WebSite, string VatOrTaxIdentificationNumber) {
            object[] results = this.Invoke("Register", new object[] {
                        Username,
                        Password,
                        Company,
                        FirstName,
                        LastName,
                        Title,
                        Address,
                        City,
                        State,
                        Zip,
                        Country,
                        PhoneHome,
                        PhoneWork,
                        PhoneMobile,
                        Fax,
                        EmailHome,
                        EmailWork,
                        WebSite,
                        VatOrTaxIdentificationNumber});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Users/CheckActivationCode", RequestNamespace="Wrapper.Users", ResponseNamespace="Wrapper.Users", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckActivationCode(string Username, string Password, string ActivationCode) {
            object[] results = this.Invoke("CheckActivationCode", new object[] {
                        Username,
                        Password,
                        ActivationCode});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Users/CheckSingleUserActivationCode", RequestNamespace="Wrapper.Users", ResponseNamespace="Wrapper.Users", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckSingleUserActivationCode(string Username, string Password, string ActivationCode, string LicenceCode) {
            object[] results = this.Invoke("CheckSingleUserActivationCode", new object[] {
                        Username,
                        Password,
                        ActivationCode,
                        LicenceCode});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Users/GetUserData", RequestNamespace="Wrapper.Users", ResponseNamespace="Wrapper.Users", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetUserData(string Username, string Password) {
            object[] results = this.Invoke("GetUserData", new object[] {
                        Username,
                        Password});
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("Wrapper.Users/CheckCredit", RequestNamespace="Wrapper.Users", ResponseNamespace="Wrapper.Users", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckCredit(string Username, string Password) {
            object[] results = this.Invoke("CheckCredit", new object[] {
                        Username,
                        Password});
            return ((string)(results[0]));
        }
    }
}
