using System;
using System.Security.Principal;

namespace SytaNor.Framework.EntitiesAndCollections.Entities
{
    /// <summary>
    /// A user is also an IPrincipal, so it can be passed wherever a principal is expected.
    /// </summary>
    public interface IUser : IPrincipal, IEntity
    {
        string UserCode { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        bool Active { get; set; }
        string CompanyName { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string CompleteName { get; }
        string Title { get; set; }
        string Address { get; set; }
        string City { get; set; }
        string State { get; set; }
        string Zip { get; set; }
        string Country { get; set; }
        string PhoneHome { get; set; }
        string PhoneWork { get; set; }
        string PhoneMobile { get; set; }
        string Fax { get; set; }
        string EmailHome { get; set; }
        string EmailWork { get; set; }
        DateTime RegistrationDate { get; set; }
        string WebSite { get; set; }
        string VatOrTaxIdentificationNumber { get; set; }
        /// <summary>
        /// 0 = Private; 1 = Company
        /// </summary>
        bool Private0OrCompany1 { get; set; }
        /// <summary>
        /// Codice rivenditore al quale è venduto l'utenza o '' se non collegato ad alcun rivenditore.
        /// </summary>
        string ResellerCode { get; set; }
        /// <summary>
        /// Tipologia di utenza
        /// </summary>
        UserType Type { get; }

        /// <summary>
        /// Effettua il confronto con l'utenza corrente e quella passata come parametro.
        /// L'utenza corrente è uguale a quella passata come parametro se gli userCode sono uguali.
        /// </summary>
        /// <param name="user">utenza da confrontare con l'utenza corrente</param>
        bool Equals(User user);
    }
}
