/*
 * Holds a user's registration details as independently settable strings: name, company, two
 * address lines, city, state, zip code, country, phone and email.
 */
namespace ATSIICore.RegistrationInfo
{
    /// <summary>
    /// Interface describing the registration data of a user.
    /// </summary>
    public interface IRegistrationInfo
    {
        string FirstName { get; set; }
        string LastName { get; set; }
        string Company { get; set; }
        string Address { get; set; }
        string Address2 { get; set; }
        string City { get; set; }
        string State { get; set; }
        string ZipCode { get; set; }
        string Country { get; set; }
        string PhoneNumber { get; set; }
        string EmailAddress { get; set; }
    }
}
