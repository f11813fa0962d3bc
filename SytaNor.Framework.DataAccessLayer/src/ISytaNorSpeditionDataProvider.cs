/*
 * Dispatches one message of any of five kinds through a given UserAccount, with one Send overload
 * per kind, each returning a Result.
 */
using SytaNor.Framework.EntitiesAndCollections.Entities;

namespace SytaNor.Framework.DataAccessLayer
{
    public interface ISytaNorSpeditionDataProvider
    {
        Result Send(Fax item, UserAccount Account);
        Result Send(Sms item, UserAccount Account);
        Result Send(Letter item, UserAccount Account);
        Result Send(Voice item, UserAccount Account);
        Result Send(MMS item, UserAccount Account);

    }
}
