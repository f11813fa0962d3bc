/*
 * Handles sender login, registration, activation and profile or credit lookups by calling a remote
 * user web service and a VoIP service, while keeping no sender locally. Each call creates a fresh
 * Users or Voip proxy, points it at a URL read from the application settings, calls one operation
 * and disposes the proxy. Status replies such as "OK" or "KO - nnn" are turned into a Validation
 * that starts as passed and is marked failed, usually with one added Error, when the reply is not
 * a success. Only CheckRegistration catches exceptions; the other methods let proxy, configuration
 * and data errors reach the caller.
 */
using System;
using System.Data;
using System.Configuration;
using SytaNor.Framework.Utility.SytaNor.Wrapper.Users;
using SytaNor.Framework.EntitiesAndCollections.Collections;
using SytaNor.Framework.EntitiesAndCollections.Entities;
using SytaNor.Framework.Utility.SytaNor.Wrapper.Voip;

namespace SytaNor.Framework.DataAccessLayer.SQLite
{
  public class SenderDataProvider : ISytaNorSenderDataProvider
  {
    /// <summary>
    /// As in the Outlook back-end, no sender is stored here: LoadSender returns an empty Consumer
    /// and InsertSender keeps nothing.
    /// </summary>
    public Consumer LoadSender()
    {
      return new Consumer();
    }

    public void InsertSender(Consumer sender)
    {
    }

    /// <summary>
    /// Every exception here, including a missing URL setting or a network failure, is caught and
    /// reported as ErrorOnLogin, so this method returns a Validation instead of throwing.
    /// </summary>
    public Validation CheckRegistration(String Username, String Password)
    {
      Validation validation = new Validation(true);
      Users objUsers;
      Error error;

      try
      {
        using(objUsers = new Users())
        {
          objUsers.Url = ConfigurationManager.AppSettings["UserWebServiceUrl"];
          // Login replies with a status string; "OK" leaves the Validation passed with an empty
          // ErrorCollection.
          switch(objUsers.Login(Username, Password))
          {
            case "OK":
              break;
            // For Login "KO - 280" means the sender does not exist; the activation checks below
            // read the same code as UserCreditNotExisting.
            case "KO - 280":
              error = new Error();
              error.ErrorType = ErrorTypes.SenderNotExist;
              validation.ErrorCollection.Add(error);
              validation.Validated = false;
              break;
            case "KO - 284":
              error = new Error();
              error.ErrorType = ErrorTypes.SenderNotCorrectPassord;
              validation.ErrorCollection.Add(error);
              validation.Validated = false;
              break;
            // Any unlisted reply, for example "KO - 999", also fails the Validation with one added
            // Error.
            default:
              error = new Error();
              error.ErrorType = ErrorTypes.Ok;
              validation.ErrorCollection.Add(error);
              validation.Validated = false;
              break;
          }
        }
      }
      catch(Exception ex)
      {
        error = new Error();
        error.ErrorType = ErrorTypes.ErrorOnLogin;
        validation.ErrorCollection.Add(error);
        validation.Validated = false;
      }

      return validation;
    }

    /// <summary>
    /// Sends every profile field of the Consumer to the service in a single call; exceptions are
    /// not caught here, so they reach the caller once the finally block has disposed the proxy.
    /// </summary>
    public Validation Register(Consumer UserToRegister)
    {
      Validation validation = new Validation(true);
      Users objUsers;
      Error error;

      objUsers = new Users();
      try
      {
        objUsers.Url = ConfigurationManager.AppSettings["UserWebServiceUrl"];
        string result = objUsers.Register(UserToRegister.Username, UserToRegister.Password, UserToRegister.CompanyName,
                                 UserToRegister.FirstName, UserToRegister.LastName, UserToRegister.Title,
                                 UserToRegister.Address, UserToRegister.City, UserToRegister.State,
                                 UserToRegister.Zip, UserToRegister.Country, UserToRegister.PhoneHome,
                                 UserToRegister.PhoneWork, UserToRegister.PhoneMobile, UserToRegister.Fax,
                                 UserToRegister.EmailHome, UserToRegister.EmailWork, UserToRegister.WebSite,
                                 UserToRegister.VatOrTaxIdentificationNumber);
        // Each listed code from "KO - 299" down to "KO - 288" maps to exactly one ErrorTypes value
        // and fails the Validation; the comment above each case names the service step it reports.
        switch(result)
        {
          //UserSenderInserted
          case "KO - 299":
            error = new Error();
            error.ErrorType = ErrorTypes.ErrorOnInsertUserSender;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          //UserSenderExisting
          case "KO - 298":
            error = new Error();
            error.ErrorType = ErrorTypes.UserSenderExisting;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          //CheckRegisterVariables
          case "KO - 297":
            error = new Error();
            error.ErrorType = ErrorTypes.UserSenderVariablesEmpty;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          //InsertCreditUserSender
          case "KO - 296":
            error = new Error();
            error.ErrorType = ErrorTypes.ErrorOnInsertCreditUserSender;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          //CodeGenerator
          case "KO - 295":
            error = new Error();
            error.ErrorType = ErrorTypes.ErrorOnCodeGenerator;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          //UserSenderActiveSmsCreditFalse
          case "KO - 294":
            error = new Error();
            error.ErrorType = ErrorTypes.UserSenderActiveSmsCreditFalse;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          //UserSenderActiveEmailCreditFalse
          case "KO - 293":
            error = new Error();
            error.ErrorType = ErrorTypes.UserSenderActiveEmailCreditFalse;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          //CheckUserSenderRegisterCredit
          case "KO - 292":
            error = new Error();
            error.ErrorType = ErrorTypes.UserSenderRegisterCreditPermitExceeding;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          //CheckConsumerVariables
          case "KO - 291":
            error = new Error();
            error.ErrorType = ErrorTypes.ConsumerVariablesEmpty;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          //ConsumerExisting
          case "KO - 290":
            error = new Error();
            error.ErrorType = ErrorTypes.ConsumerExisting;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          //ConsumerInserted
          case "KO - 289":
            error = new Error();
            error.ErrorType = ErrorTypes.ErrorOnInsertConsumer;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          //InsertCreditConsumer
          case "KO - 288":
            error = new Error();
            error.ErrorType = ErrorTypes.ErrorOnInsertCreditConsumer;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          default:
            // Unlisted replies count as success only if they begin with "OK": for "OK - 12"
            // Substring(0, 2) gives "OK" and the Validation stays passed, while "KO - 301" adds
            // ErrorOnRegisterSender.
            if(result.Substring(0, 2) != "OK")
            {
              error = new Error();
              error.ErrorType = ErrorTypes.ErrorOnRegisterSender;
              validation.ErrorCollection.Add(error);
              validation.Validated = false;
            }
            break;
        }
      }
      finally
      {
        // Disposing in finally releases the proxy whether the service call returned or threw.
        if(objUsers != null)
          objUsers.Dispose();
      }
      return validation;
    }

    /// <summary>
    /// Follows the same pattern as Register with activation meanings: "KO - 280" becomes
    /// UserCreditNotExisting, "KO - 278" ActivationCodeNotValid, and any other reply than "OK"
    /// ErrorOnActivation.
    /// </summary>
    public Validation CheckActivationCode(String Username, String Password, String ActivationCode)
    {
      Validation validation = new Validation(true);
      Users objUsers;
      Error error;

      objUsers = new Users();
      try
      {
        objUsers.Url = ConfigurationManager.AppSettings["UserWebServiceUrl"];
        switch(objUsers.CheckActivationCode(Username, Password, ActivationCode))
        {
          case "OK":
            break;
          case "KO - 280":
            error = new Error();
            error.ErrorType = ErrorTypes.UserCreditNotExisting;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          case "KO - 278":
            error = new Error();
            error.ErrorType = ErrorTypes.ActivationCodeNotValid;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          default:
            error = new Error();
            error.ErrorType = ErrorTypes.ErrorOnActivation;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
        }
      }
      finally
      {
        if(objUsers != null)
          objUsers.Dispose();
      }
      return validation;
    }

		/// <summary>
		/// Builds a Consumer from the first row of the first table in the returned DataSet;
		/// Username and Password are copied from the arguments, not read from the data. An empty
		/// DataSet or a missing column makes the indexer throw, and nothing here catches it.
		/// </summary>
		public Consumer GetUserData(String Username, String Password)
		{
      Consumer user = new Consumer();
      using(Users udp = new Users())
      {
        udp.Url = ConfigurationManager.AppSettings["UserWebServiceUrl"];
        DataSet data = udp.GetUserData(Username, Password);
        user.Username = Username;
        user.Password = Password;
        // ToString turns a DBNull column into an empty string, so these text fields are never
        // null.
        user.FirstName = data.Tables[0].Rows[0]["FirstName"].ToString();
        user.LastName = data.Tables[0].Rows[0]["LastName"].ToString();
        user.CompanyName = data.Tables[0].Rows[0]["Company"].ToString();
        user.Address = data.Tables[0].Rows[0]["Address"].ToString();
        user.City = data.Tables[0].Rows[0]["City"].ToString();
        user.State = data.Tables[0].Rows[0]["State"].ToString();
        user.Zip = data.Tables[0].Rows[0]["Zip"].ToString();
        user.Country = data.Tables[0].Rows[0]["Country"].ToString();
        user.PhoneHome = data.Tables[0].Rows[0]["PhoneHome"].ToString();
        user.PhoneWork = data.Tables[0].Rows[0]["PhoneWork"].ToString();
        user.PhoneMobile = data.Tables[0].Rows[0]["PhoneMobile"].ToString();
        user.Fax = data.Tables[0].Rows[0]["Fax"].ToString();
        user.EmailHome = data.Tables[0].Rows[0]["EmailHome"].ToString();
        user.EmailWork = data.Tables[0].Rows[0]["EmailWork"].ToString();
        // Unlike the text fields, this conversion and the boolean one below throw on DBNull or on
        // a value that cannot be converted.
        user.RegistrationDate = Convert.ToDateTime(data.Tables[0].Rows[0]["RegistrationDate"]);
        user.VatOrTaxIdentificationNumber = data.Tables[0].Rows[0]["VatOrTaxIdentificationNumber"].ToString();
        user.Private0OrCompany1 = Convert.ToBoolean(data.Tables[0].Rows[0]["Private0OrCompany1"]);
      }
      return user;

		}

		/// <summary>
		/// Returns the service reply unchanged; the using block disposes the proxy after the reply
		/// has been read.
		/// </summary>
		public String CheckCredit(String Username, String Password)
		{
      using (Users u = new Users())
      {
        u.Url = ConfigurationManager.AppSettings["UserWebServiceUrl"];
        return u.CheckCredit(Username, Password);
      }
		}

		/// <summary>
		/// Uses a separate Voip proxy whose URL comes from the VoipWebServiceUrl setting rather
		/// than UserWebServiceUrl.
		/// </summary>
		public String CheckVoipCredit(String Username, String Password)
		{
      using (Voip v = new Voip())
      {
        v.Url = ConfigurationManager.AppSettings["VoipWebServiceUrl"];
        return v.CheckVoipCredit(Username, Password);
      }

		}

    /// <summary>
    /// Works like CheckActivationCode but also sends a licence code, through
    /// CheckSingleUserActivationCode.
    /// </summary>
    public Validation CheckActivationCodeAndlicence(string username, string password, string activationCode, string licenceCode)
    {
      Validation validation = new Validation(true);
      Users objUsers;
      Error error;

      objUsers = new Users();
      try
      {
        objUsers.Url = ConfigurationManager.AppSettings["UserWebServiceUrl"];
        switch (objUsers.CheckSingleUserActivationCode(username, password, activationCode, licenceCode))
        {
          case "OK":
            break;
          case "KO - 280":
            error = new Error();
            error.ErrorType = ErrorTypes.UserCreditNotExisting;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          case "KO - 278":
            error = new Error();
            error.ErrorType = ErrorTypes.ActivationCodeNotValid;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
          // "KO - 102" is the only failure that adds no Error: it stores the raw code in
          // Information, so a caller that inspects only ErrorCollection sees a failed Validation
          // with no errors.
          case "KO - 102":
            validation.Information = "KO - 102";
            validation.Validated = false;
            break;
          default:
            error = new Error();
            error.ErrorType = ErrorTypes.ErrorOnActivation;
            validation.ErrorCollection.Add(error);
            validation.Validated = false;
            break;
        }
      }
      finally
      {
        if(objUsers != null)
          objUsers.Dispose();
      }
      return validation;
    }
  }
}
