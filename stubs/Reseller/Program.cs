// Stand-in for the reseller's web services, a server that can't be had here: Users (the sign-in
// service, a plain stand-in), Voip, SendSMS(Ex), SendFAX(Ex), SendPhone(Ex), SendLetter(Ex) and
// SendMMS, with the update address and the recharge page. It listens on http://127.0.0.1:<Port>/ and
// answers the SOAP 1.1 calls of the client's proxies (reply namespace = the call's namespace). It
// keeps accounts and their credit in memory, writes each new account's activation code and each job
// to its console, gives a job code for each send and takes a price per recipient off the credit.
// The licence call CheckSingleUserActivationCode always refuses. No payments are taken.
// Start: mono Reseller.exe [Key=Value ...]; the keys are those of Reseller.exe.config.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using CryptoInterop;

namespace Reseller
{
    class Account
    {
        public string Password;
        public string ActivationCode;
        public string VoipPassword;
        public decimal Credit;
        public decimal VoipCredit;
        public DateTime RegistrationDate = DateTime.Now;
        public Dictionary<string, string> Data = new Dictionary<string, string>();
    }

    static class Program
    {
        const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";
        const string WsseNs = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd";
        const string DimeNs = "urn:Microsoft.Web.Services2.Dime";

        static readonly string[] UserFields = { "FirstName", "LastName", "Company", "Title", "Address", "City", "State", "Zip", "Country", "PhoneHome", "PhoneWork", "PhoneMobile", "Fax", "EmailHome", "EmailWork", "WebSite", "VatOrTaxIdentificationNumber" };

        // Price per recipient, in euro, of each send service (the last part of its address).
        static readonly Dictionary<string, decimal> Prices = new Dictionary<string, decimal> {
            { "sendsms", 0.10m }, { "sendsmsex", 0.10m }, { "sendfax", 0.20m }, { "sendfaxex", 0.20m },
            { "sendphone", 0.15m }, { "sendphoneex", 0.15m }, { "sendletter", 1.00m }, { "sendletterex", 1.00m },
            { "sendmms", 0.30m } };

        // The client reads credit as "OK - 1.234,50" (the SQLite SpeditionDataProvider.ConvertCredit).
        static readonly NumberFormatInfo CreditFormat = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "." };

        static readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        static readonly Random Random = new Random();
        static NameValueCollection settings;
        static int lastJob = 100000;

        static void Main(string[] args)
        {
            settings = new NameValueCollection(ConfigurationManager.AppSettings);
            foreach (string arg in args)
            {
                int i = arg.IndexOf('=');
                if (i > 0)
                    settings[arg.Substring(0, i)] = arg.Substring(i + 1);
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + Setting("Port", "8765") + "/");
            listener.Start();
            Console.WriteLine("Reseller stand-in listening on http://127.0.0.1:{0}/", Setting("Port", "8765"));
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(delegate { Handle(context); });
            }
        }

        static string Setting(string key, string defaultValue)
        {
            return string.IsNullOrEmpty(settings[key]) ? defaultValue : settings[key];
        }

        static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath.ToLowerInvariant();
            string contentType = "text/html; charset=utf-8";
            string answer;
            try
            {
                if (request.HttpMethod == "POST" && path.EndsWith(".asmx"))
                {
                    contentType = "text/xml; charset=utf-8";
                    answer = Soap(Path.GetFileNameWithoutExtension(path), request.InputStream);
                }
                else if (path == "/update/version.txt")
                {
                    contentType = "text/plain; charset=utf-8";
                    answer = Setting("LatestVersion", "1.0.0.0") + "\r\n" + Setting("DownloadUrl", "http://127.0.0.1:" + Setting("Port", "8765") + "/update/");
                }
                else if (path.StartsWith("/recharge.aspx"))
                    answer = Recharge(request.QueryString["c"]);
                else if (path.StartsWith("/update/"))
                    answer = "<html><body><p>No newer version is published by this stand-in.</p></body></html>";
                else
                {
                    context.Response.StatusCode = 404;
                    answer = "<html><body><p>Not found.</p></body></html>";
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                context.Response.StatusCode = 500;
                answer = "<soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body><soap:Fault><faultcode>soap:Client</faultcode><faultstring>"
                    + SecurityElement.Escape(e.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>";
            }
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        static string Soap(string service, Stream input)
        {
            XmlDocument message = new XmlDocument();
            message.Load(input);
            XmlNamespaceManager names = new XmlNamespaceManager(message.NameTable);
            names.AddNamespace("soap", SoapNs);
            names.AddNamespace("wsse", WsseNs);
            names.AddNamespace("dime", DimeNs);
            XmlElement call = (XmlElement)message.SelectSingleNode("/soap:Envelope/soap:Body/*", names);
            Dictionary<string, XmlElement> args = new Dictionary<string, XmlElement>(StringComparer.OrdinalIgnoreCase);
            foreach (XmlNode node in call.ChildNodes)
                if (node is XmlElement)
                    args[node.LocalName] = (XmlElement)node;
            Func<string, string> arg = name => args.ContainsKey(name) ? args[name].InnerText : string.Empty;

            object result = null;
            lock (Accounts)
            {
                if (service == "users")
                    result = Users(call.LocalName, arg);
                else if (service == "voip")
                    result = Voip(call.LocalName, arg);
                else if (Prices.ContainsKey(service))
                    result = Send(service, call.LocalName, args, message, names);
            }
            if (result == null)
                throw new InvalidOperationException("Unknown operation " + service + "/" + call.LocalName);

            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNs);
                writer.WriteStartElement("soap", "Body", SoapNs);
                writer.WriteStartElement(call.LocalName + "Response", call.NamespaceURI);
                if (result is DataSet)
                    new XmlSerializer(typeof(DataSet), new XmlRootAttribute(call.LocalName + "Result") { Namespace = call.NamespaceURI }).Serialize(writer, result);
                else
                {
                    writer.WriteStartElement(call.LocalName + "Result", call.NamespaceURI);
                    if (result is XmlNode)
                        ((XmlNode)result).WriteTo(writer);
                    else
                        writer.WriteString((string)result);
                    writer.WriteEndElement();
                }
                writer.WriteEndDocument();
            }
            return text.ToString();
        }

        // The account, if the user exists and the password is right.
        static Account Find(string username, string password)
        {
            Account account;
            if (Accounts.TryGetValue(username ?? string.Empty, out account) && account.Password == password)
                return account;
            return null;
        }

        static string Credit(decimal amount)
        {
            return "OK - " + amount.ToString("N2", CreditFormat);
        }

        static object Users(string operation, Func<string, string> arg)
        {
            Account account = Find(arg("Username"), arg("Password"));
            switch (operation)
            {
                case "Login":
                    if (!Accounts.ContainsKey(arg("Username")))
                        return "KO - 280";
                    return account == null ? "KO - 284" : "OK";
                case "Register":
                    if (arg("Username").Length == 0 || arg("Password").Length == 0)
                        return "KO - 297";
                    if (Accounts.ContainsKey(arg("Username")))
                        return "KO - 298";
                    account = new Account();
                    account.Password = arg("Password");
                    foreach (string field in UserFields)
                        account.Data[field] = arg(field);
                    account.ActivationCode = Random.Next(10000000, 100000000).ToString();
                    account.Credit = account.VoipCredit = decimal.Parse(Setting("InitialCredit", "0"), CultureInfo.InvariantCulture);
                    Accounts[arg("Username")] = account;
                    Console.WriteLine("Registered {0}: activation code {1}", arg("Username"), account.ActivationCode);
                    return "OK";
                case "CheckActivationCode":
                    if (account == null)
                        return "KO - 280";
                    return account.ActivationCode == arg("ActivationCode") ? "OK" : "KO - 278";
                case "CheckSingleUserActivationCode":
                    return "KO - 102";
                case "GetUserData":
                    return UserData(account);
                case "CheckCredit":
                    return account == null ? "KO - 280" : Credit(account.Credit);
            }
            return null;
        }

        static DataSet UserData(Account account)
        {
            DataSet data = new DataSet("UserData");
            if (account == null)
                return data;
            DataTable table = data.Tables.Add("User");
            foreach (string field in UserFields)
                table.Columns.Add(field);
            table.Columns.Add("RegistrationDate", typeof(DateTime));
            table.Columns.Add("Private0OrCompany1", typeof(bool));
            DataRow row = table.NewRow();
            foreach (string field in UserFields)
                row[field] = account.Data[field];
            row["RegistrationDate"] = account.RegistrationDate;
            row["Private0OrCompany1"] = account.Data["Company"].Length > 0;
            table.Rows.Add(row);
            return data;
        }

        static object Voip(string operation, Func<string, string> arg)
        {
            Account account = Find(arg("Username"), arg("Password"));
            switch (operation)
            {
                case "CheckPhoneNumber":
                    string number = arg("Number").Trim();
                    if (number.StartsWith("+"))
                        number = "00" + number.Substring(1);
                    return new string(Array.FindAll(number.ToCharArray(), char.IsDigit));
                case "CheckVoipCredit":
                    return account == null ? "KO - 280" : Credit(account.VoipCredit);
                case "SetVoipConfiguration":
                    if (account == null)
                        return "KO - 280";
                    if (account.VoipPassword == null)
                        account.VoipPassword = Random.Next(10000000, 100000000).ToString();
                    return "OK";
                case "GetVoipConfiguration":
                    if (account == null)
                        return "KO - 280";
                    if (account.VoipPassword == null)
                        return "KO - VoIP not activated";
                    string displayName = (account.Data["FirstName"] + " " + account.Data["LastName"]).Trim();
                    string[] fields = { Setting("VoipProvider", "Reseller"), displayName, arg("Username"), arg("Username"), account.VoipPassword, "127.0.0.1", "127.0.0.1", "127.0.0.1" };
                    CryptoHelper crypto = new CryptoHelper();
                    StringBuilder answer = new StringBuilder("OK");
                    foreach (string field in fields)
                        answer.Append('|').Append(crypto.EncryptText(Setting("VoipKey", string.Empty), field));
                    return answer.ToString();
            }
            return null;
        }

        static XmlElement Send(string service, string operation, Dictionary<string, XmlElement> args, XmlDocument message, XmlNamespaceManager names)
        {
            string root = service.StartsWith("sendsms") ? "SendSMS" : service.StartsWith("sendphone") ? "SendPhone" : "Send";
            // The SQLite SpeditionDataProvider reads the errors of the Ex services and of SendMMS under SendPhone.
            string errorRoot = service.EndsWith("ex") || service == "sendmms" ? "SendPhone" : root;
            XmlElement token = (XmlElement)message.SelectSingleNode("/soap:Envelope/soap:Header/wsse:Security/wsse:UsernameToken", names);
            Account account = token == null ? null : Find(token["Username", WsseNs].InnerText, token["Password", WsseNs].InnerText);
            if (account == null)
                return Output(errorRoot, "Error", "Wrong username or password");
            int recipients = args.ContainsKey("To") ? Recipients(args["To"]) : 0;
            if (recipients == 0)
                return Output(errorRoot, "Error", "No recipients");
            XmlNodeList files = message.SelectNodes("/soap:Envelope/soap:Header/dime:Attachments/dime:Attachment", names);
            bool firstPage = args.ContainsKey("FirstPageText") && args["FirstPageText"].InnerText.Trim().Length > 0;
            if (files.Count == 0 && (service.StartsWith("sendfax") || (service.StartsWith("sendletter") && !firstPage)))
                return Output(errorRoot, "Error", "No document attached");
            decimal price = recipients * Prices[service];
            if (account.Credit < price)
                return Output(errorRoot, "Error", "Insufficient credit");
            account.Credit -= price;
            string jobCode = (++lastJob).ToString();
            Console.WriteLine("Job {0}: {1}/{2} by {3}, {4} recipient(s), {5} euro, credit left {6}",
                jobCode, service, operation, token["Username", WsseNs].InnerText, recipients, price.ToString("N2", CreditFormat), account.Credit.ToString("N2", CreditFormat));
            foreach (XmlElement file in files)
                Console.WriteLine("  attachment {0} ({1}, {2} bytes)", file.GetAttribute("Id"), file.GetAttribute("Type"), Convert.FromBase64String(file.InnerText).Length);
            return Output(root, "JobCode", jobCode);
        }

        // Recipients are a string array, a list split by ';' or ',', or the letter's <contatto> elements.
        static int Recipients(XmlElement to)
        {
            int contacts = to.SelectNodes(".//*[local-name()='contatto']").Count;
            if (contacts > 0)
                return contacts;
            int items = to.SelectNodes("*").Count;
            if (items > 0)
                return items;
            return to.InnerText.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        static XmlElement Output(string root, string name, string value)
        {
            XmlDocument document = new XmlDocument();
            XmlElement element = document.CreateElement(root);
            element.AppendChild(document.CreateElement("Output")).AppendChild(document.CreateElement(name)).InnerText = value;
            return element;
        }

        static string Recharge(string credentials)
        {
            string text = "Unknown account.";
            try
            {
                string[] pair = new CryptoHelper().DecryptText(Setting("RechargeKey", string.Empty), (credentials ?? string.Empty).Replace(' ', '+')).Split(new string[] { "[;]" }, StringSplitOptions.None);
                Account account;
                lock (Accounts)
                    account = Find(pair[0], pair[1]);
                if (account != null)
                    text = "Account " + pair[0] + ": credit " + account.Credit.ToString("N2", CreditFormat) + " euro.";
            }
            catch (Exception)
            {
            }
            return "<html><head><title>Recharge</title></head><body><h1>Recharge credit</h1><p>" + SecurityElement.Escape(text)
                + "</p><p>This stand-in takes no payments.</p></body></html>";
        }
    }
}
