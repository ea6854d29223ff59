/*
 * Groups registration input into plain settable properties: a partner tax number, admin and user
 * person details, an owner subject, a developer-mode flag and an activation code. The nested
 * person and subject classes only hold fields and do no validation.
 */
namespace PELSANIA.RALSAVEL.Common.Core.BusinessLink
{
    public class RegistrationInfo
    {
        public string PartnerNIP { get; set; }
        public PersonRegistrationInfo Admin { get; set; }
        public PersonRegistrationInfo User { get; set; }
        public SubjectRegistrationInfo Owner { get; set; }
        public bool DeveloperMode { get; set; }
        public string ActivationCode { get; internal set; }

        /// <summary>
        /// Creates Admin, User and Owner up front so callers can fill in their fields without null
        /// checks. ActivationCode stays null until code in the same assembly sets it.
        /// </summary>
        public RegistrationInfo()
        {
            Admin = new PersonRegistrationInfo();
            User = new PersonRegistrationInfo();
            Owner = new SubjectRegistrationInfo();
        }
    }

    public class PersonRegistrationInfo
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
    }

    public class SubjectRegistrationInfo
    {
        public string NIP { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
    }
}
