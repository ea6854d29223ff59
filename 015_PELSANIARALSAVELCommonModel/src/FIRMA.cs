/*
 * Maps a company record as an XPLiteObject, so there is no optimistic-lock field and no deferred
 * deletion. Besides its key, names and tax number, it exposes the buffered documents that
 * reference it and a digits-only copy of the tax number.
 */
using System;
using DevExpress.Xpo;
using System.ComponentModel.DataAnnotations;
using PELSANIA.RALSAVEL.Common.Model.Base;
using PELSANIA.RALSAVEL.Common.Model.BUF;
using System.Text.RegularExpressions;

namespace PELSANIA.RALSAVEL.Common.Model
{
    public class FIRMA : XPLiteObject
    {
        int fID_FIRMY;
        string fNAZWA;
        string fNAZWA_PELNA;
        string fNIP;

        /// <summary>
        /// NonPersistent keeps this out of the table, so it is recomputed from NIP on every read.
        /// </summary>
        [NonPersistent()]
        [Display(Name = "NIP", AutoGenerateField = false)]
        public string NIPCleared
        {
            get
            {
                // Strips every non-digit character, so "PL 123-456-78-90" becomes "1234567890". A
                // null NIP yields an empty string instead of throwing.
                return Regex.Replace(NIP != null ? NIP : "", "[^0-9]", "");
            }
        }

        public FIRMA(Session session)
            : base(session)
        {
        }

        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }

        /// <summary>
        /// Key(true) makes XPO assign the identity when the object is first saved.
        /// </summary>
        [DevExpress.Xpo.Key(true)]
        public int ID_FIRMY
        {
            get
            {
                return fID_FIRMY;
            }
            set
            {
                SetPropertyValue<int>("ID_FIRMY", ref fID_FIRMY, value);
            }
        }

        [Size(50)]
        [Display(Name = "Nazwa")]
        public string NAZWA
        {
            get
            {
                return fNAZWA;
            }
            set
            {
                SetPropertyValue<string>("NAZWA", ref fNAZWA, value);
            }
        }

        [Size(250)]
        [Display(Name = "Nazwa pełna")]
        public string NAZWA_PELNA
        {
            get
            {
                return fNAZWA_PELNA;
            }
            set
            {
                SetPropertyValue<string>("NAZWA_PELNA", ref fNAZWA_PELNA, value);
            }
        }

        /// <summary>
        /// Size(20) caps the column length; longer values fail on save depending on the database,
        /// and they are not trimmed here.
        /// </summary>
        [Size(20)]
        [Display(Name = "Nip")]
        public string NIP
        {
            get
            {
                return fNIP;
            }
            set
            {
                SetPropertyValue<string>("NIP", ref fNIP, value);
            }
        }

        /// <summary>
        /// The FIRMA-BUF_DOKUMENT name must match a FIRMA reference on BUF_DOKUMENT. GetCollection
        /// loads the related rows lazily on first access.
        /// </summary>
        [DevExpress.Xpo.Association("FIRMA-BUF_DOKUMENT")]
        public XPCollection<BUF_DOKUMENT> BufDokumenty
        {
            get
            {
                return GetCollection<BUF_DOKUMENT>("BufDokumenty");
            }
        }
    }
}
