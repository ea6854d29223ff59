/*
 * Maps a row of the table named in the Table attribute onto properties. Each property is tied to
 * its column by a Column attribute, so properties can be renamed freely, but column names must
 * match the database. The fields cover owner, tenant and partner identification, admin and user
 * contacts, application licence, service licence, status with error text and code, and several
 * numeric flags. The class has no behaviour; the code that reads or writes the table gives the
 * values their meaning.
 */
using System;

using System.ComponentModel.DataAnnotations.Schema;

namespace PELSANIA.RALSAVEL.Common.Core.BusinessObject
{
    [Table("WAPROERP_PELSANIA_USLUGIONLINE_TENANT_BUFOR")]
    public class Tenant
    {
        [Column("ID_BUFOR")]
        public int Id { get; set; }

        [Column("KOD_USLUGI")]
        public string ServiceType { get; set; }

        /// <summary>
        /// The property named Guid holds the TENANT_ID column, while Id holds ID_BUFOR; these are
        /// two separate identifiers.
        /// </summary>
        [Column("TENANT_ID")]
        public Guid Guid { get; set; }

        [Column("WLASCICIEL_NIP")]
        public string OwnerTaxId { get; set; }

        [Column("WLASCICIEL_NAZWA")]
        public string OwnerName { get; set; }

        [Column("WLASCICIEL_NAZWA_PELNA")]
        public string OwnerFullName { get; set; }

        [Column("DZIERZAWCA_NIP")]
        public string TenantTaxId { get; set; }

        [Column("DZIERZAWCA_NAZWA")]
        public string TenantName { get; set; }

        [Column("DZIERZAWCA_NAZWA_PELNA")]
        public string TenantFullName { get; set; }

        [Column("PARTNERA_NIP")]
        public string PartnerTaxId { get; set; }

        [Column("ADMIN_IMIE")]
        public string AdminName { get; set; }

        [Column("ADMIN_NAZWISKO")]
        public string AdminSurname { get; set; }

        [Column("ADMIN_EMAIL")]
        public string AdminEmail { get; set; }

        [Column("APLIKACJA_NUMER_LICENCJI")]
        public string AppLicenseNumber { get; set; }

        /// <summary>
        /// Typed as the ProductCodeId enum, so stored values must match its members.
        /// </summary>
        [Column("APLIKACJA_PRGKOD")]
        public ProductCodeId AppProductCodeId { get; set; }

        [Column("APLIKACJA_KOD_AKTYWACYJNY")]
        public string AppActivationCode { get; set; }

        [Column("APLIKACJA_STANOWISKA")]
        public int AppNumberOfPosts { get; set; }

        [Column("APLIKACJA_WARIANT")]
        public string AppVariant { get; set; }

        [Column("APLIKACJA_WERSJA")]
        public string AppVersion { get; set; }

        [Column("APLIKACJA_ZASOB")]
        public int AppResource { get; set; }


        /// <summary>
        /// A second licence group for the service, separate from the application licence group that
        /// starts at AppLicenseNumber.
        /// </summary>
        [Column("USLUGA_NUMER_LICENCJI")]
        public string ServiceLicenseNumber { get; set; }

        [Column("USLUGA_KOD_SYSTEMU")]
        public string ServiceSystemCode { get; set; }

        [Column("USLUGA_ROLA_LICENCJI")]
        public string ServiceRoleOfLicense { get; set; }


        [Column("KONFIGURACJA")]
        public string Configuration { get; set; }

        [Column("STATUS")]
        public short Status { get; set; }

        [Column("TRESC_BLEDU")]
        public string ErrorMessage { get; set; }

        [Column("KOD_BLEDU")]
        public int ErrorCode { get; set; }

        [Column("TRYB_DEV")]
        public bool DevMode { get; set; }

        /// <summary>
        /// Typed short, like Status, Branch, Hidden and BusinessCheck. Each property's CLR type
        /// must match its column's SQL type for rows to load.
        /// </summary>
        [Column("OKRES_PROBNY")]
        public short TrialPeriod { get; set; }

        [Column("UZYTKOWNIK_IMIE")]
        public string UserName { get; set; }

        [Column("UZYTKOWNIK_NAZWISKO")]
        public string UserSurname { get; set; }

        [Column("UZYTKOWNIK_EMAIL")]
        public string UserEmail { get; set; }   
        
        [Column("ODDZIAL")]
        public short Branch { get; set; }

        [Column("UKRYTY")]
        public short Hidden { get; set; }

        [Column("NIP_NADRZEDNY")]
        public string MasterTaxId { get; set; }

        [Column("NIP_WEWNETRZNY")]
        public string InnerTaxId { get; set; }

        [Column("ID_WEWNETRZNE")]
        public string InnerId { get; set; }

        [Column("CZYNNOSCI_WERSJA")]
        public string ActivitiesVersion { get; set; }

        [Column("BUSINESSCHECK")]
        public short BusinessCheck { get; set; }
    }
}
