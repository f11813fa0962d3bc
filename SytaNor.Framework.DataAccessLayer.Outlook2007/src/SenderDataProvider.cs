/*
 * Talks to the user and VoIP web services for account work: checking a login, registering,
 * checking an activation code, reading a user's profile and reading credit. Every call opens its
 * own proxy in a using block, points it at the URL from the UserWebServiceUrl or VoipWebServiceUrl
 * app setting, and disposes it when the call returns. The validation calls start from a passing
 * Validation and turn the service's "OK" or "KO - nnn" reply into at most one Error. The credit
 * calls return the reply string unchanged, or "KO - 101" when anything throws.
 */
namespace SytaNor.Framework.DataAccessLayer.Outlook2007
{
    using System;
    using System.Data;
    using global::SytaNor.Framework.EntitiesAndCollections.Entities;
    using global::SytaNor.Framework.Utility;
    using System.Configuration;

    /// <summary>
    /// Holds no fields: each method builds, uses and disposes its own proxy, so the methods can be
    /// called in any order and do not affect one another.
    /// </summary>
    public class SenderDataProvider : ISytaNorSenderDataProvider
    {
        /// <summary>
        /// Only the exact reply "OK" passes. Replies are matched as whole strings, so "KO - 280"
        /// gives Invalid_Username and "KO - 284" gives Invalid_Password. Any other reply, null
        /// included, gives Generic_Error, because a switch on a null string matches no case and
        /// falls to default.
        /// </summary>
        public Validation CheckRegistration(string Username, string Password)
        {
            // Starts as validated. Each failing branch below both adds its error and sets
            // Validated to false, so a returned Validation holds errors exactly when it is not
            // validated.
            Validation val = new Validation(true);
            Error err;

            // create a user webservice object
            try
            {
                // The proxy is created inside the try. A failure to build it, to reach the service
                // or to read its reply therefore ends in the catch below rather than escaping to
                // the caller.
                using (Utility.SytaNor.Wrapper.Users.Users wsUser = new Utility.SytaNor.Wrapper.Users.Users())
                {
                    wsUser.Url = ConfigurationManager.AppSettings["UserWebServiceUrl"];

                    // check if the user is present in the database and if is right
                    string res = wsUser.Login(Username, Password);

                    // check the return
                    switch (res)
                    {
                        case "OK":
                            break;
                        case "KO - 280":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Invalid_Username;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 284":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Invalid_Password;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        default:
                            err = new Error();
                            err.ErrorType = ErrorTypes.Generic_Error;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                    }
                    
                }

            }
            catch (Exception ex)
            {

                // Every exception is reported the same way, whatever its cause (network, service
                // or reply), so callers see Database_Connection_Problem_Occurs for all of them.
                err = new Error();
                err.ErrorType = ErrorTypes.Database_Connection_Problem_Occurs;
                val.ErrorCollection.Add(err);
                val.Validated = false;
            }


            return val;
        }

        /// <summary>
        /// Sends every profile field of the consumer in one Register call. Each reply code from "KO
        /// - 288" to "KO - 299" maps to its own ErrorType, so the caller learns which field the
        /// service refused. As in CheckRegistration, any exception becomes
        /// Database_Connection_Problem_Occurs.
        /// </summary>
        public Validation Register(Consumer UserToRegister)
        {
            Validation val = new Validation(true);
            Error err;

            // create a user webservice object
            try
            {
                using (Utility.SytaNor.Wrapper.Users.Users wsUser = new Utility.SytaNor.Wrapper.Users.Users())
                {
                    wsUser.Url = System.Configuration.ConfigurationManager.AppSettings["UserWebServiceUrl"];

                    // register the user
                    string res = wsUser.Register(UserToRegister.Username, 
                        UserToRegister.Password, 
                        UserToRegister.CompanyName, 
                        UserToRegister.FirstName, 
                        UserToRegister.LastName, 
                        UserToRegister.Title, 
                        UserToRegister.Address, 
                        UserToRegister.City, 
                        UserToRegister.State, 
                        UserToRegister.Zip, 
                        UserToRegister.Country, 
                        UserToRegister.PhoneHome, 
                        UserToRegister.PhoneWork, 
                        UserToRegister.PhoneMobile, 
                        UserToRegister.Fax, 
                        UserToRegister.EmailHome, 
                        UserToRegister.EmailWork, 
                        UserToRegister.WebSite, 
                        UserToRegister.VatOrTaxIdentificationNumber);

                    // check the return
                    switch (res)
                    {
                        case "KO - 299":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Username_Already_Exist;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 298":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Username_Length_Invalid;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 297":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Password_Length_Invalid;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 296":
                            err = new Error();
                            err.ErrorType = ErrorTypes.FirstName_Length_Invalid;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 295":
                            err = new Error();
                            err.ErrorType = ErrorTypes.LastName_Length_Invalid;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 294":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Invalid_Email_Format;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 293":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Invalid_EmailWork_Format;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 292":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Invalid_Document_Numer;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 291":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Invalid_Phone_Format;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 290":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Invalid_PhoneWork_Format;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 289":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Invalid_PhoneMobile_Format;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 288":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Invalid_Fax_Format;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;


                        // Any other reply passes only when its first two characters are "OK", so
                        // an OK followed by more text is accepted. A reply shorter than two
                        // characters makes Substring throw, and a null reply makes the call throw
                        // too. Both cases end in the catch as Database_Connection_Problem_Occurs
                        // rather than Generic_Error.
                        default:
                            if (res.Substring(0, 2) != "OK")
                            {
                                err = new Error();
                                err.ErrorType = ErrorTypes.Generic_Error;
                                val.ErrorCollection.Add(err);
                                val.Validated = false;
                            }
                            break;
                    }

                }

            }
            catch (Exception ex)
            {

                err = new Error();
                err.ErrorType = ErrorTypes.Database_Connection_Problem_Occurs;
                val.ErrorCollection.Add(err);
                val.Validated = false;
            }


            return val;
        }

        /// <summary>
        /// Follows the same pattern as CheckRegistration: only an exact "OK" passes. "KO - 280" is
        /// an unknown username, "KO - 278" an incorrect activation code, and anything else
        /// Generic_Error.
        /// </summary>
        public Validation CheckActivationCode(string Username, string Password, string ActivationCode)
        {
            Validation val = new Validation(true);
            Error err;
            // create a user webservice object
            try
            {
                using (Utility.SytaNor.Wrapper.Users.Users UserWrapper = new Utility.SytaNor.Wrapper.Users.Users())
                {
                    UserWrapper.Url = System.Configuration.ConfigurationManager.AppSettings["UserWebServiceUrl"];

                    // check if the activation code inserted by the user is correct
                    string res = UserWrapper.CheckActivationCode(Username, Password, ActivationCode);

                    // check the return
                    switch (res)
                    {
                        case "OK":
                            break;
                        case "KO - 280":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Invalid_Username;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        case "KO - 278":
                            err = new Error();
                            err.ErrorType = ErrorTypes.Incorrect_Activation_Code;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                        default:
                            err = new Error();
                            err.ErrorType = ErrorTypes.Generic_Error;
                            val.ErrorCollection.Add(err);
                            val.Validated = false;
                            break;
                    }
                    
                }

            }
            catch (Exception ex)
            {
                err = new Error();
                err.ErrorType = ErrorTypes.Database_Connection_Problem_Occurs;
                val.ErrorCollection.Add(err);
                val.Validated = false;
            }
            return val;
        }

        /// <summary>
        /// Unlike the validation methods it does not translate failures: the catch rethrows, so a
        /// network error or an empty reply reaches the caller as an exception. Username and
        /// Password are copied from the arguments, not read from the reply.
        /// </summary>
        public Consumer GetUserData(string Username, string Password)
        {
            Consumer UserData = new Consumer();  

            try
            {
                using (Utility.SytaNor.Wrapper.Users.Users UserWrapper = new Utility.SytaNor.Wrapper.Users.Users())
                {
                    UserWrapper.Url = System.Configuration.ConfigurationManager.AppSettings["UserWebServiceUrl"];
                    // Every field below comes from the first row of the first table. A reply with
                    // no table or no row throws an index error at the first read, which the
                    // rethrow passes on.
                    DataSet dsUserData = UserWrapper.GetUserData(Username, Password);

                    UserData.Username = Username;
                    UserData.Password = Password;
                    // Text columns go through ToString, so a database null becomes an empty string
                    // instead of failing.
                    UserData.FirstName = dsUserData.Tables[0].Rows[0]["FirstName"].ToString();
                    UserData.LastName = dsUserData.Tables[0].Rows[0]["LastName"].ToString();
                    UserData.CompanyName = dsUserData.Tables[0].Rows[0]["Company"].ToString();
                    UserData.Address = dsUserData.Tables[0].Rows[0]["Address"].ToString();
                    UserData.City = dsUserData.Tables[0].Rows[0]["City"].ToString();
                    UserData.State = dsUserData.Tables[0].Rows[0]["State"].ToString();
                    UserData.Zip = dsUserData.Tables[0].Rows[0]["Zip"].ToString();
                    UserData.Country = dsUserData.Tables[0].Rows[0]["Country"].ToString();
                    UserData.PhoneHome = dsUserData.Tables[0].Rows[0]["PhoneHome"].ToString();
                    UserData.PhoneWork = dsUserData.Tables[0].Rows[0]["PhoneWork"].ToString();
                    UserData.PhoneMobile = dsUserData.Tables[0].Rows[0]["PhoneMobile"].ToString();
                    UserData.Fax = dsUserData.Tables[0].Rows[0]["Fax"].ToString();
                    UserData.EmailHome = dsUserData.Tables[0].Rows[0]["EmailHome"].ToString();
                    UserData.EmailWork = dsUserData.Tables[0].Rows[0]["EmailWork"].ToString();
                    // Unlike the text fields, a null date column makes Convert.ToDateTime throw,
                    // because DBNull cannot be converted to DateTime.
                    UserData.RegistrationDate = Convert.ToDateTime(dsUserData.Tables[0].Rows[0]["RegistrationDate"]);
                    UserData.VatOrTaxIdentificationNumber = dsUserData.Tables[0].Rows[0]["VatOrTaxIdentificationNumber"].ToString();
                    // Convert.ToBoolean turns a stored 0 into false and any other number into
                    // true; a null column throws here as well.
                    UserData.Private0OrCompany1 = Convert.ToBoolean(dsUserData.Tables[0].Rows[0]["Private0OrCompany1"]);
                }
            }
            catch(Exception ex)
            {
                throw;
            }

            return UserData;
        }

        /// <summary>
        /// Returns the service reply unchanged, so the caller parses it. Any exception, including a
        /// failed connection, becomes the fixed string "KO - 101" instead of propagating.
        /// </summary>
        public string CheckCredit(string Username, string Password)
        {
            try
            {
                using (Utility.SytaNor.Wrapper.Users.Users UserWrapper = new Utility.SytaNor.Wrapper.Users.Users())
                {
                    UserWrapper.Url = System.Configuration.ConfigurationManager.AppSettings["UserWebServiceUrl"];

                    string Credit = UserWrapper.CheckCredit(Username, Password);

                    // Returned from inside the using block; the proxy is still disposed on the way
                    // out.
                    return Credit;
                }
            }
            catch (System.Exception ex)
            {
                return "KO - 101";
            }
        }

        /// <summary>
        /// Works like CheckCredit, but through the VoIP proxy and the VoipWebServiceUrl setting,
        /// and returns the same "KO - 101" on any exception.
        /// </summary>
        public string CheckVoipCredit(string Username, string Password)
        {
            try
            {
                using (Utility.SytaNor.Wrapper.Voip.Voip VoipWrapper = new Utility.SytaNor.Wrapper.Voip.Voip())
                {
                    VoipWrapper.Url = System.Configuration.ConfigurationManager.AppSettings["VoipWebServiceUrl"];

                    string Credit = VoipWrapper.CheckVoipCredit(Username, Password);

                    return Credit;
                }
            }
            catch (System.Exception ex)
            {
                return "KO - 101";
            }
        }

        /// <summary>
        /// Returns a new, empty Consumer on every call; nothing is read from the services.
        /// </summary>
        public Consumer LoadSender()
        {            
            return new Consumer();
        }

        public void InsertSender(Consumer sender)
        {
        }

        #region ISytaNorSenderDataProvider Members


        public Validation CheckActivationCodeAndlicence(string username, string password, string activationCode, string licenceCode)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
