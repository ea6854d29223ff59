using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Exceptions;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Extensions;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.Interfaces;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model
{
    /// <summary>
    /// Podmiot (subject) w odpowiedzi RestAPI GovMF
    /// </summary>
    [DataContract, DebuggerDisplay("{ToString(),nq}")]
    public class Entity
    {
        [DataMember(Name = "name")] public string Name { get; set; }
        [DataMember(Name = "nip")] public string Nip { get; set; }
        [DataMember(Name = "statusVat")] public string StatusVat { get; set; }
        [DataMember(Name = "regon")] public string Regon { get; set; }
        [DataMember(Name = "pesel")] public string Pesel { get; set; }
        [DataMember(Name = "krs")] public string Krs { get; set; }
        [DataMember(Name = "residenceAddress")] public string ResidenceAddress { get; set; }
        [DataMember(Name = "workingAddress")] public string WorkingAddress { get; set; }
        [DataMember(Name = "representatives")] public List<EntityPerson> Representatives { get; set; }
        [DataMember(Name = "authorizedClerks")] public List<EntityPerson> AuthorizedClerks { get; set; }
        [DataMember(Name = "partners")] public List<EntityPerson> Partners { get; set; }
        [DataMember(Name = "registrationLegalDate")] public DateTime? RegistrationLegalDate { get; set; }
        [DataMember(Name = "registrationDenialDate")] public DateTime? RegistrationDenialDate { get; set; }
        [DataMember(Name = "registrationDenialBasis")] public string RegistrationDenialBasis { get; set; }
        [DataMember(Name = "restorationDate")] public DateTime? RestorationDate { get; set; }
        [DataMember(Name = "restorationBasis")] public string RestorationBasis { get; set; }
        [DataMember(Name = "removalDate")] public DateTime? RemovalDate { get; set; }
        [DataMember(Name = "removalBasis")] public string RemovalBasis { get; set; }
        [DataMember(Name = "accountNumbers")] public List<string> AccountNumbers { get; set; }
        [DataMember(Name = "hasVirtualAccounts")] public bool? HasVirtualAccounts { get; set; }

        public override string ToString() => this.MembersValues();
    }

    /// <summary>
    /// Osoba (reprezentant, prokurent, wspólnik) w odpowiedzi RestAPI GovMF
    /// </summary>
    [DataContract]
    public class EntityPerson
    {
        [DataMember(Name = "firstName")] public string FirstName { get; set; }
        [DataMember(Name = "lastName")] public string LastName { get; set; }
        [DataMember(Name = "pesel")] public string Pesel { get; set; }
        [DataMember(Name = "nip")] public string Nip { get; set; }
        [DataMember(Name = "companyName")] public string CompanyName { get; set; }
    }

    /// <summary>
    /// Błąd zwracany przez RestAPI GovMF: {"code":"WL-113","message":"..."}
    /// </summary>
    [DataContract]
    public class Exception : IRemoteException
    {
        [DataMember(Name = "code")] public string Code { get; set; }
        [DataMember(Name = "message")] public string Message { get; set; }

        public RestException ToRestException() => new RestException(Code, Message);
        public override string ToString() => $"{Code}:{Message}";
    }
}
