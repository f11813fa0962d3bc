/*
 * Checks a phone number against a named VoIP operator and returns a string result.
 */
namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorVoipDataProvider
    {
        string  CheckPhoneNumber(string phoneNumber, string voipOperator);
    }
}
