/*
 * Maps a row that links a Guid key to a database name and a numeric database id, and exposes the
 * job, step, schedule and mail-configuration rows that reference it. pobierz_wersje_programu turns
 * the version text reported by Data into an integer. sprawdzpoprawnowscbazy compares the stored
 * name and id with the databases Data lists on the server. Where one of the two still matches, it
 * repairs the other and commits immediately; in every other case it throws.
 */
using System;
using System.Collections.Generic;
using DevExpress.Xpo;

namespace zarzadzanieUslugamiBase.WAPRO_UPDATE
{
    [PersistentAttribute("WAPROERP_US_DATABASE_GUIDS")]
    public class dbDATABASE_GUIDS : XPLiteObject
    {

        private Guid fdatabase_guid;
        [Key]
        public Guid database_guid
        {
            get { return fdatabase_guid; }
            set { SetPropertyValue<Guid>("database_guid", ref fdatabase_guid, value); }
        }

        private string fdatabase_name;
        [Size(255)]
        public string database_name
        {
            get { return fdatabase_name; }
            set { SetPropertyValue<string>("database_name", ref fdatabase_name, value); }
        }

        private int fdatabase_id;
        public int database_id
        {
            get { return fdatabase_id; }
            set { SetPropertyValue<int>("database_id", ref fdatabase_id, value); }
        }

        /// <summary>
        /// Each association collection returns the rows of that type whose reference points to this
        /// row; XPO loads it when it is first read.
        /// </summary>
        [Association("dbSCHEDULESReferencesdbDATABASE_GUIDS")]
        public XPCollection<dbSCHEDULES> dbSCHEDULESCollection
        {
            get { return GetCollection<dbSCHEDULES>("dbSCHEDULESCollection"); }
        }

        [Association("dbJOBSTEPSReferencesdbDATABASE_GUIDS")]
        public XPCollection<dbJOBSTEPS> dbJOBSTEPSCollection
        {
            get { return GetCollection<dbJOBSTEPS>("dbJOBSTEPSCollection"); }
        }

        [Association("dbJOBMAILCONFIGReferencesdbDATABASE_GUIDS")]
        public XPCollection<dbJOBMAILCONFIG> dbJOBMAILCONFIGCollection
        {
            get { return GetCollection<dbJOBMAILCONFIG>("dbJOBMAILCONFIGCollection"); }
        }

        [Association("dbJOBReferencesdbDATABASE_GUIDS")]
        public XPCollection<dbJOBS> dbJOBSCollection
        {
            get { return GetCollection<dbJOBS>("dbJOBSCollection"); }
        }

        public string pobierz_nazwe_bazy()
        {
            return database_name;
        }

        /// <summary>
        /// Asks Data.wersja_bazy for this database's version text and deletes the dots, so "2.10.3"
        /// becomes 2103. Null or empty text returns 0, and so does text that is still not an
        /// integer after the dots are removed, such as "2.1a".
        /// </summary>
        public int pobierz_wersje_programu(string _serwer, bool _uwierzytelnianieWind, int _prg_kod)
        {

          

            string wersja = Data.wersja_bazy(_serwer, _uwierzytelnianieWind, pobierz_nazwe_bazy(), _prg_kod);
            if (string.IsNullOrEmpty(wersja))
                return 0;
            wersja = wersja.Replace(".", "");
            int wersja_p = 0;
            if (int.TryParse(wersja, out wersja_p))
                return wersja_p;

            return 0;

        }

        /// <summary>
        /// Any mismatch that cannot be repaired throws an exception whose message asks the user to
        /// log in to the application and open the automatic-tasks option. Repairs call Save and
        /// then CommitTransaction on this object's session.
        /// </summary>
        public void sprawdzpoprawnowscbazy(string _serwer, bool _uwierzytelnianieWind)
        {
            try
            {
                if (string.IsNullOrEmpty(database_name))
                    throw new Exception("Brak nazwy bazy danych w tabeli DATABASE_GUIDS");

               
                List<BazaNaSerwerze> lista_baz = Data.zwrocListeBaz(_serwer, _uwierzytelnianieWind);
                // Names are compared by ToUpper on both sides, so a stored "abc" matches a server
                // database "ABC".
                BazaNaSerwerze znalezionabaza = lista_baz.Find(en => en.nazwa.ToUpper() == database_name.ToUpper());
                if (znalezionabaza == null)
                {
                    // Name not found: if a stored id exists and matches a server database, the
                    // database is treated as renamed. For example, stored name A with id 7 and
                    // server database B with id 7 make the stored name B.
                    if (database_id != 0)
                    {
                        BazaNaSerwerze znalezionabazaid = lista_baz.Find(en => en.id == database_id);
                        if (znalezionabazaid == null)
                            throw new Exception("Nie znaleziono bazy danych " + database_name + " na serwerze " + _serwer + ". Aby rozwiązać problem zaloguj się do aplikacji i przejdź do opcji WAPRO Czynności automatyczne");
                        database_name = znalezionabazaid.nazwa;
                        Save();
                        Session.CommitTransaction();
                    }
                    else
                        throw new Exception("Nie znaleziono bazy danych " + database_name + " na serwerze " + _serwer + ". Aby rozwiązać problem zaloguj się do aplikacji i przejdź do opcji WAPRO Czynności automatyczne");
                }
                else
                {

                    // First successful name match with no stored id: the server's id is stored, so
                    // the comparison below then passes.
                    if (database_id == 0)
                    {
                        database_id = znalezionabaza.id;
                        Save();
                        Session.CommitTransaction();
                    }

                    // The name matches but the ids differ. For example, stored A with id 7, while
                    // the server has A with id 9 and C with id 7, throws naming C as the previous
                    // database; if id 7 is not on the server at all, the error reports a wrong id.
                    if (database_id != znalezionabaza.id)
                    {
                        BazaNaSerwerze poprzedniabaza = lista_baz.Find(en => en.id == database_id);
                        if (poprzedniabaza == null)
                        {
                            throw new Exception("Bazy danych " + database_name + " na serwerze " + _serwer + " ma błędne id. Aby rozwiązać problem zaloguj się do aplikacji i przejdź do opcji WAPRO Czynności automatyczne");
                        }
                        throw new Exception("Baza danych przypisana do zadania jest nieprawidłowa. Poprzednia baza danych: " + poprzedniabaza.nazwa + ", obecna baza danych " + database_name + ". Aby rozwiązać problem zaloguj się do aplikacji i przejdź do opcji WAPRO Czynności automatyczne");
                    }

            
                }
            }
            catch
            {
                throw;
            }


        }

        public dbDATABASE_GUIDS(Session session) : base(session) { }
        public override void AfterConstruction() { base.AfterConstruction(); }

    }
}
