/*
 * Uses generated web-service proxies to check logins, register accounts, confirm activation codes,
 * read account details and query credit balances. Each method creates its own proxy, sets its Url
 * from an app setting, makes one call and disposes the proxy, so no connection or state is shared
 * between methods. The validating methods turn the service's string reply into a Validation that
 * starts valid. On a reply they do not accept, they add one typed Error and clear Validated. The
 * data and credit methods return the service result with no status check.
 */
using System;
using SytaNor.Framework.DataAccessLayer;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using System.Data;


using SytaNor.Framework.EntitiesAndCollections.Collections;
using System.Configuration;
using Wrapper = SytaNor.Framework.Utility.SytaNor.Wrapper;

namespace SytaNor.Framework.DataAccessLayer.Windows
{
    public class SenderDataProvider : ISytaNorSenderDataProvider
    {


        #region ISytaNorSenderDataProvider Members

        /// <summary>
        /// Maps the Login reply to a Validation. Any exception raised inside the try, including one
        /// from the proxy or the service call, is caught and reported as a Webservice_Error entry
        /// instead of being thrown. Callers therefore always get a Validation back from this
        /// method.
        /// </summary>
        public Validation CheckRegistration(string Username, string Password)
        {
            // The object is valid until a branch below marks it otherwise. Each failing branch
            // adds exactly one Error.
            Validation validation = new Validation(true);
            try
            {
                using (Wrapper.Users.Users users = new Wrapper.Users.Users())
                {
                    // The address comes from the UserWebServiceUrl app setting. Every method in
                    // this class that uses the Users proxy reads that same key.
                    users.Url = ConfigurationManager.AppSettings["UserWebServiceUrl"];

                    string strRes = users.Login(Username, Password);

                    // The reply is matched exactly, so only the literal "OK" passes. Any reply
                    // that is not listed here, such as "ok" or "KO - 300", ends up as
                    // Global_error.
                    switch (strRes)
                    {
                        case "OK":
                            break;
                        case "KO - 280":
                            Error error =new Error();

                            error.ErrorType = ErrorTypes.Wrong_username_or_password;
                            validation.ErrorCollection.Add(error);
                            validation.Validated = false;
                            break;
                        case "KO - 284":
                            Error error1 = new Error();

                            error1.ErrorType = ErrorTypes.Account_not_activated;
                            validation.ErrorCollection.Add(error1);
                            validation.Validated = false;
                            break;
                        default:
                            Error error2 = new Error();
                            error2.ErrorType = ErrorTypes.Global_error;
                            validation.ErrorCollection.Add(error2);
                            validation.Validated = false;
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                 Error error=new Error();
                error.ErrorType = ErrorTypes.Webservice_Error;
                validation.ErrorCollection.Add(error);
                validation.Validated = false;
            }
            return validation;
        }

      

        /// <summary>
        /// Sends every Consumer field to the service and maps the reply. Nothing here catches
        /// exceptions, so a service or configuration failure reaches the caller after the finally
        /// block has disposed the proxy. A null UserToRegister causes a NullReferenceException when
        /// its properties are read.
        /// </summary>
        public Validation Register( Consumer UserToRegister)
        {
            Validation validation = new Validation(true);
            // The proxy is created before the try so that the finally block below can dispose it.
            // That pairing does the work of a using block.
            Wrapper.Users.Users users = new Wrapper.Users.Users();
            try
            {
                users.Url = ConfigurationManager.AppSettings["UserWebServiceUrl"];

                string strRes = users.Register(UserToRegister.Username, UserToRegister.Password,
                                                      UserToRegister.CompanyName,
                                                      UserToRegister.FirstName, UserToRegister.LastName,
                                                      UserToRegister.Title, UserToRegister.Address,
                                                      UserToRegister.City, UserToRegister.State,
                                                      UserToRegister.Zip, UserToRegister.Country,
                                                      UserToRegister.PhoneHome, UserToRegister.PhoneWork,
                                                      UserToRegister.PhoneMobile, UserToRegister.Fax,
                                                      UserToRegister.EmailHome, UserToRegister.EmailWork,
                                                      UserToRegister.WebSite,
                                                      UserToRegister.VatOrTaxIdentificationNumber);
                // Each code from "KO - 299" down to "KO - 288" maps to its own Username_exists_*
                // error type. For example, "KO - 295" gives Username_exists_5 and "KO - 289" gives
                // Username_exists_second_9. The enum member names are used exactly as declared.
                switch (strRes)
                {
                    case "KO - 299":
                        Error error = new Error();

                        error.ErrorType = ErrorTypes.Username_exists_first_9;
                        validation.Validated = false;
                        validation.ErrorCollection.Add(error);
                        break;
                    case "KO - 298":
                        Error error1 = new Error();

                        error1.ErrorType = ErrorTypes.Username_exists_second_8;
                         validation.Validated = false;
                         validation.ErrorCollection.Add(error1);
                        break;
                    case "KO - 297":
                        Error error2 = new Error();

                        error2.ErrorType = ErrorTypes.Username_exists_7;
                       validation.Validated = false;
                       validation.ErrorCollection.Add(error2);
                        break;
                    case "KO - 296":
                        Error error3 = new Error();

                        error3.ErrorType = ErrorTypes.Username_exists_6;
                      validation.Validated = false;
                       validation.ErrorCollection.Add(error3);
                        break;
                    case "KO - 295":
                        Error error4 = new Error();

                        error4.ErrorType = ErrorTypes.Username_exists_5;
                       validation.Validated = false;
                       validation.ErrorCollection.Add(error4);
                        break;
                    case "KO - 294":
                        Error error5 = new Error();

                        error5.ErrorType = ErrorTypes.Username_exists_4;
                       validation.Validated = false;
                       validation.ErrorCollection.Add(error5);
                        break;
                    case "KO - 293":
                        Error error6 = new Error();

                        error6.ErrorType = ErrorTypes.Username_exists_3;
                        validation.Validated = false;
                        validation.ErrorCollection.Add(error6);
                        break;
                    case "KO - 292":
                        Error error7 = new Error();

                        error7.ErrorType = ErrorTypes.Username_exists_2;
                        validation.Validated = false;
                        validation.ErrorCollection.Add(error7);
                        break;
                    case "KO - 291":
                        Error error8 = new Error();

                        error8.ErrorType = ErrorTypes.Username_exists_1;
                       validation.Validated = false;
                       validation.ErrorCollection.Add(error8);
                        break;
                    case "KO - 290":
                        Error error9 = new Error();

                        error9.ErrorType = ErrorTypes.Username_exists_0;
                       validation.Validated = false;
                       validation.ErrorCollection.Add(error9);
                        break;
                    case "KO - 289":
                        Error error10 = new Error();

                        error10.ErrorType = ErrorTypes.Username_exists_second_9;
                        validation.Validated = false;
                        validation.ErrorCollection.Add(error10);
                        break;
                    case "KO - 288":
                        Error error11 = new Error();

                        error11.ErrorType = ErrorTypes.Username_exists__second_8;
                       validation.Validated = false;
                       validation.ErrorCollection.Add(error11);
                        break;
                    default:
                        // Any reply that starts with "OK" counts as success, so "OK" followed by
                        // more text passes. That is looser than the exact match in
                        // CheckRegistration. Any other unlisted reply adds Global_error.
                        if (strRes.Substring(0, 2) != "OK")
                        {
                            Error error12 = new Error();
                            error12.ErrorType = ErrorTypes.Global_error;
                            validation.Validated = false;
                            validation.ErrorCollection.Add(error12);
                        }
                        break;
                }
            }
            finally
            {
                if (users != null)
                    users.Dispose();
            }
            return validation;
        }

        /// <summary>
        /// Validates an activation code against the user's credentials. "KO - 280" means the same
        /// thing here as it does for Login, and "KO - 278" marks a wrong activation code. Like
        /// Register, this method lets exceptions propagate after disposing the proxy.
        /// </summary>
        public Validation CheckActivationCode(string Username, string Password,string ActivationCode)
        {
            Validation validation = new Validation(true);
            Wrapper.Users.Users users = new Wrapper.Users.Users();
            try
            {
                users.Url = ConfigurationManager.AppSettings["UserWebServiceUrl"];

                string strRes = users.CheckActivationCode(Username, Password,ActivationCode);

                switch (strRes)
                {
                    // As in CheckRegistration, only the exact reply "OK" leaves the result valid.
                    case "OK":
                        break;
                    case "KO - 280":
                        Error error =new Error();
                        error.ErrorType = ErrorTypes.Wrong_username_or_password;
                         validation.Validated = false;
                         validation.ErrorCollection.Add(error);
                        break;
                    case "KO - 278":
                        Error error1 = new Error();

                        error1.ErrorType = ErrorTypes.Wrong_activation_code;
                         validation.Validated = false;
                         validation.ErrorCollection.Add(error1);
                        break;
                    default:
                        Error error2 = new Error();
                        error2.ErrorType = ErrorTypes.Global_error;
                        validation.Validated = false;
                        validation.ErrorCollection.Add(error2);
                        break;
                }
            }
            finally
            {
                if (users != null)
                    users.Dispose();
            }
            return validation;
        }

        /// <summary>
        /// Builds a Consumer from the first row of the first table in the returned DataSet.
        /// Username and Password are copied from the arguments rather than from that row. Each
        /// named column must exist in the row or the indexer throws. Title and WebSite are not
        /// read, so they keep the values that a new Consumer has. There is no status check, and
        /// exceptions propagate to the caller.
        /// </summary>
        public Consumer GetUserData(string Username, string Password)
        {
            Consumer consumer = new Consumer();
            using (Wrapper.Users.Users users = new Wrapper.Users.Users())
            {
                users.Url = ConfigurationManager.AppSettings["UserWebServiceUrl"];

                DataSet ds = users.GetUserData(Username, Password);

                consumer.Username = Username;
                consumer.Password = Password;
                // Text columns go through ToString, so a DBNull value becomes an empty string
                // rather than null.
                consumer.FirstName = ds.Tables[0].Rows[0]["FirstName"].ToString();
                consumer.LastName = ds.Tables[0].Rows[0]["LastName"].ToString();
                consumer.CompanyName = ds.Tables[0].Rows[0]["Company"].ToString();
                consumer.Address = ds.Tables[0].Rows[0]["Address"].ToString();
                consumer.City = ds.Tables[0].Rows[0]["City"].ToString();
                consumer.State = ds.Tables[0].Rows[0]["State"].ToString();
                consumer.Zip = ds.Tables[0].Rows[0]["Zip"].ToString();
                consumer.Country = ds.Tables[0].Rows[0]["Country"].ToString();
                consumer.PhoneHome = ds.Tables[0].Rows[0]["PhoneHome"].ToString();
                consumer.PhoneWork = ds.Tables[0].Rows[0]["PhoneWork"].ToString();
                consumer.PhoneMobile = ds.Tables[0].Rows[0]["PhoneMobile"].ToString();
                consumer.Fax = ds.Tables[0].Rows[0]["Fax"].ToString();
                consumer.EmailHome = ds.Tables[0].Rows[0]["EmailHome"].ToString();
                consumer.EmailWork = ds.Tables[0].Rows[0]["EmailWork"].ToString();
                // Unlike the text columns, a DBNull value here makes Convert throw
                // InvalidCastException, so a row that contains one cannot be loaded.
                consumer.RegistrationDate = Convert.ToDateTime(ds.Tables[0].Rows[0]["RegistrationDate"]);
                consumer.VatOrTaxIdentificationNumber = ds.Tables[0].Rows[0]["VatOrTaxIdentificationNumber"].ToString();
                // A numeric column converts as non-zero to true. For example, 1 gives true and 0
                // gives false.
                consumer.Private0OrCompany1 = Convert.ToBoolean(ds.Tables[0].Rows[0]["Private0OrCompany1"]);
            }
            return consumer;
        }

        /// <summary>
        /// Returns the service's credit reply as a raw string, without parsing or validating it.
        /// The value is captured before the using block disposes the proxy.
        /// </summary>
        public string CheckCredit(string Username, string Password)
        {
            using (Wrapper.Users.Users users = new Wrapper.Users.Users())
            {
                users.Url = ConfigurationManager.AppSettings["UserWebServiceUrl"];
                
                string strRes = users.CheckCredit(Username, Password);

                return strRes;
            }
        }


        /// <summary>
        /// Same pattern as CheckCredit, but it uses the Voip proxy and takes its address from the
        /// separate VoipWebServiceUrl app setting.
        /// </summary>
        public string CheckVoipCredit(string Username, string Password)
        {
            using (Wrapper.Voip.Voip voip = new Wrapper.Voip.Voip())
            {
                voip.Url = ConfigurationManager.AppSettings["VoipWebServiceUrl"];

                string strRes = voip.CheckVoipCredit (Username, Password);

                return strRes;
            }
        }
        #endregion

        /// <summary>
        /// Returns a new, empty Consumer without contacting any service.
        /// </summary>
        public Consumer LoadSender()
        {
            return new Consumer();
        }

        public void InsertSender(Consumer sender)
        {
        }

        #region ISytaNorSenderDataProvider Members


        public Validation CheckActivationCodeAndlicence(string username, string password, string activationCode,string licenceCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
