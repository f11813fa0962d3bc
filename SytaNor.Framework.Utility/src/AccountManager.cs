/*
 * Fills the given account in place from the user's settings file, overwriting its values with what
 * SettingsManager.GetSetting returns for each settings path. The SMS, letter and fax sender
 * objects that the account already holds are changed directly, and no new ones are made. The
 * method returns nothing, so callers read the reloaded values from the same account object.
 */
using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.Utility
{
    /// <summary>
    /// Brings a user account up to the user's settings file: credentials and reseller, and the SMS,
    /// letter and fax senders that the registration writes (sms/*, delivery/*, fax/*).
    /// </summary>
    public static class AccountManager
    {
        /// <summary>
        /// Account and its SMSSenderAccount, LetterSenderAccount and FaxSenderAccount must not be
        /// null, or the first dereference throws a NullReferenceException.
        /// </summary>
        public static void ReloadAccount(UserAccount Account)
        {
            Account.Username = SettingsManager.GetSetting("settings/sytanor/username");
            Account.Password = SettingsManager.GetSetting("settings/sytanor/password");
            Account.ResellerCode = SettingsManager.GetSetting("settings/sytanor/reseller");
            Account.ResellerLocation = SettingsManager.GetSetting("settings/sytanor/reseller_location");
            Account.ZipPassword = SettingsManager.GetSetting("settings/sytanor/zipPassword");
            // Only the exact text "1" turns auto-update on, so "true", "yes" or an empty value all
            // give false.
            Account.AutoUpdate = SettingsManager.GetSetting("settings/sytanor/autoupdate") == "1";
            Account.ContactsFolderName = SettingsManager.GetSetting("settings/contactsfolder/name");
            Account.ContactsFolderID = SettingsManager.GetSetting("settings/contactsfolder/id");

            Account.SMSSenderAccount.From = SettingsManager.GetSetting("settings/sms/smsfrom");

            // The registration stores the province under delivery/prov and the country under
            // delivery/state.
            LetterSender letter = Account.LetterSenderAccount;
            letter.FirstName = SettingsManager.GetSetting("settings/delivery/firstname");
            letter.LastName = SettingsManager.GetSetting("settings/delivery/lastname");
            letter.Company = SettingsManager.GetSetting("settings/delivery/enterprise");
            letter.Address = SettingsManager.GetSetting("settings/delivery/address");
            letter.HouseNumber = SettingsManager.GetSetting("settings/delivery/houseNumber");
            letter.Zip = SettingsManager.GetSetting("settings/delivery/cap");
            letter.City = SettingsManager.GetSetting("settings/delivery/city");
            letter.State = SettingsManager.GetSetting("settings/delivery/prov");
            letter.Country = SettingsManager.GetSetting("settings/delivery/state");

            FaxSender fax = Account.FaxSenderAccount;
            fax.FirstName = SettingsManager.GetSetting("settings/fax/firstname");
            fax.LastName = SettingsManager.GetSetting("settings/fax/lastname");
            fax.Company = SettingsManager.GetSetting("settings/fax/enterprise");
            fax.FaxNumber = SettingsManager.GetSetting("settings/fax/faxnumber");
        }
    }
}
