/*
 * Connects XPO to the WAPRO_UPDATE database and maps two of its tables. ConnectionHelper builds
 * every data layer and provider it returns from a single fixed connection string that uses Windows
 * integrated authentication, so no user name or password passes through it. The mapped classes are
 * then read and written through sessions on that layer.
 */
using System;

using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;
using DevExpress.Xpo.DB.Helpers;

using PELSANIA.RALSAVEL;
using DevExpress.XtraLayout.Helpers;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    public static class ConnectionHelper
    {
        /// <summary>
        /// XpoProvider selects XPO's SQL Server provider. The server and catalog are fixed when
        /// compiled, so pointing the helper at another database means changing this constant.
        /// </summary>
        public const string ConnectionString = "XpoProvider=MSSqlServer;data source=sqlserver.example;integrated security=SSPI;initial catalog=WAPRO_UPDATE";

        /// <summary>
        /// Replaces the process-wide default data layer. It then clears the default session so that
        /// the next access to XpoDefault.Session builds a new session on this layer instead of
        /// reusing one bound to the old layer.
        /// </summary>
        public static void Connect(AutoCreateOption autoCreateOption)
        {
            XpoDefault.DataLayer = XpoDefault.GetDataLayer(ConnectionHelper.ConnectionString, autoCreateOption);
            XpoDefault.Session = null;
        }
        public static IDataStore GetConnectionProvider(AutoCreateOption autoCreateOption)
        {
            return XpoDefault.GetConnectionProvider(ConnectionHelper.ConnectionString, autoCreateOption);
        }
        /// <summary>
        /// This overload also hands back the objects the caller must dispose when it disconnects.
        /// </summary>
        public static IDataStore GetConnectionProvider(AutoCreateOption autoCreateOption, out IDisposable[] objectsToDisposeOnDisconnect)
        {
            return XpoDefault.GetConnectionProvider(ConnectionHelper.ConnectionString, autoCreateOption, out objectsToDisposeOnDisconnect);
        }
        public static IDataLayer GetDataLayer(AutoCreateOption autoCreateOption)
        {
            return XpoDefault.GetDataLayer(ConnectionHelper.ConnectionString, autoCreateOption);
        }
    }

    /// <summary>
    /// INFO and INFO2 have no Size, so XPO gives them its default 100-character width, while BAZA
    /// and WERSJA are widened to 255.
    /// </summary>
    [Persistent("WAPRO_UPDATE_BAZY")]
    public class WAPRO_UPDATE_BAZY : XPLiteObject
    {
        int fID;
        [Key(true)]
        public int ID
        {
            get { return fID; }
            set { SetPropertyValue<int>("ID", ref fID, value); }
        }
        int fPRG_KOD;
        public int PRG_KOD
        {
            get { return fPRG_KOD; }
            set { SetPropertyValue<int>("PRG_KOD", ref fPRG_KOD, value); }
        }
        string fBAZA;
        [Size(255)]
        public string BAZA
        {
            get { return fBAZA; }
            set { SetPropertyValue<string>("BAZA", ref fBAZA, value); }
        }
        string fWERSJA;
        [Size(255)]
        public string WERSJA
        {
            get { return fWERSJA; }
            set { SetPropertyValue<string>("WERSJA", ref fWERSJA, value); }
        }
        string fINFO;
        public string INFO
        {
            get { return fINFO; }
            set { SetPropertyValue<string>("INFO", ref fINFO, value); }
        }
        string fINFO2;
        public string INFO2
        {
            get { return fINFO2; }
            set { SetPropertyValue<string>("INFO2", ref fINFO2, value); }
        }
        DateTime fOST_AKTYWNOSC;
        public DateTime OST_AKTYWNOSC
        {
            get { return fOST_AKTYWNOSC; }
            set { SetPropertyValue<DateTime>("OST_AKTYWNOSC", ref fOST_AKTYWNOSC, value); }
        }
        public WAPRO_UPDATE_BAZY(Session session)
            : base(session)
        {
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

    /// <summary>
    /// Maps the WAPRODBSTATE table by its IDTAB key; PRGWER is limited to 20 characters by its Size
    /// attribute.
    /// </summary>
    [Persistent("WAPRODBSTATE")]
    public class dbWAPRODBSTATE : XPLiteObject
    {
        int fIDTAB;
        [Key(true)]
        public int IDTAB
        {
            get { return fIDTAB; }
            set { SetPropertyValue<int>("IDTAB", ref fIDTAB, value); }
        }
        string fPRGWER;
        [Size(20)]
        public string PRGWER
        {
            get { return fPRGWER; }
            set { SetPropertyValue<string>("PRGWER", ref fPRGWER, value); }
        }
        public dbWAPRODBSTATE(Session session)
            : base(session)
        {
        }
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }

}
