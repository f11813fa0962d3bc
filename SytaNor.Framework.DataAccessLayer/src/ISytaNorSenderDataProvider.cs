/*
 * Sender account contract: load or save the local sender as a Consumer, and check credit, fetch
 * user data, register and validate activation with a username and password.
 */
using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorSenderDataProvider
    {
        Consumer LoadSender();
        void InsertSender(Consumer sender);

        string CheckCredit(string username, string password);
        string CheckVoipCredit(string username, string password);
        Consumer GetUserData(string username, string password);
        /// <summary>
        /// Registration and activation checks answer with a Validation, while the credit checks
        /// return plain strings.
        /// </summary>
        Validation Register(Consumer userToRegister);
        Validation CheckRegistration(string username, string password);
        Validation CheckActivationCode(string username, string password, string activationCode);
        Validation CheckActivationCodeAndlicence(string username, string password, string activationCode, string licenceCode);

    }
}
