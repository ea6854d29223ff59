using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using PELSANIA.RALSAVEL.RD.Base;
using PELSANIA.RALSAVEL.RD.Entity;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Enumerators;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Extensions;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Interfaces;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.PELSANIARestAPI.Model;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Entities
{
    using Entity = PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model.Entity;

    /// <summary>
    /// Właśność List<Podmiot>
    /// </summary>
    [Serializable, DebuggerDisplay("{ToString(),nq}")]
    public class Podmioty : List<Podmiot>, IRandomizable
    {
        /// <summary>
        /// Zwraca numery NIP zawarte w kolekcji
        /// </summary>
        public List<NIP> NIPs => this.Select(new Func<Podmiot, NIP>(p => p.NIP)).ToList<NIP>();

        /// <summary>
        /// Zwraca numery IBAN zawarte w kolekcji
        /// </summary>
        public List<IBAN> IBANs =>
            (from p in this.Select(new Func<Podmiot, RachunkiBankowe>(p => p.RachunkiBankowe))
                .SelectMany(new Func<RachunkiBankowe, IEnumerable<IBAN>>(r => r.IBANs))
                select p).ToList();

        /// <summary>
        /// Domyślny konstruktor
        /// </summary>
        public Podmioty()
        {
        }

        /// <summary>
        /// Konstruktor kopiujący
        /// </summary>
        /// <param name="podmioty"></param>
        public Podmioty(Podmioty podmioty)
        {
            // A null source gives an empty collection. Each entity is deep-copied through the
            // Podmiot copy constructor.
            podmioty?.ForEach(new Action<Podmiot>(p => { Add(new Podmiot(p)); }));
        }

        /// <summary>
        /// Konstrktuor ustawiający kolekcję
        /// </summary>
        /// <param name="podmioty"></param>
        public Podmioty(params Podmiot[] podmioty)
        {
            // Unlike the copy constructor, a null array here is not guarded, and a null element
            // fails in the Podmiot copy constructor.
            podmioty.ToList().ForEach(new Action<Podmiot>(p => { Add(new Podmiot(p)); }));
        }

        /// <summary>
        /// Konstruktor tworzący wpisy podmiotów na podstawie listy numerów NIP
        /// </summary>
        /// <param name="nIPy"></param>
        public Podmioty(DateTime naDzien, params NIP[] nIPy)
        {
            // Each entry has only a NIP and a date, with a null status and no bank accounts.
            nIPy.ToList().ForEach(new Action<NIP>(n => Add(new Podmiot(n, naDzien))));
        }

        /// <summary>
        /// Konstruktor tworzący wpisy podmiotów na podstawie zapytania MF Rest API dla wielu NIP
        /// </summary>
        /// <param name="entities">Lista podmiotów GovMF</param>
        /// <exception cref="ArgumentNullException">Argument wymagany</exception>
        public Podmioty(DateTime naDzien, List<Entity> entities)
        {
            // Each entity is run through CorrectStatusVAT by the Podmiot constructor, so statuses
            // come in already corrected.
            entities?.ForEach(new Action<Entity>(e => Add(new Podmiot(e, naDzien))));
        }

        /// <summary>
        /// Metoda dodająca lub aktualizująca dane podmiotu na podstawie wskazanych parametrów
        /// </summary>
        /// <param name="nIP">Numer NIP</param>
        /// <param name="naDzien">Data pobrań danych z GovMF</param>
        /// <param name="iBAN">Numer konta do dodania dla wskazanego podmiotu</param>
        /// <para>Jeżeli w kolekcji istnieje wpis o numerze NIP to wpis podmiotu jest nadpisywany.</para>
        public Podmiot AddOrUpdate(NIP nIP, DateTime naDzien, IBAN iBAN)
        {
            //Wyszukanie podmiotu
            var result = this.FirstOrDefault(p => p.NIP == nIP);
            // The same account object is used for a new entity and in the duplicate check, so a
            // new entity never gets the account twice.
            var rachunekBankowy = new RachunekBankowy(iBAN);
            if (result == null)
            {
                // A new entity gets a null status. For an existing entity, naDzien is ignored and
                // only the account is added.
                result = new Podmiot(nIP, naDzien,null,new[] {rachunekBankowy});
                Add(result);
            }
            // Contains relies on the equality of RachunekBankowy; the account is added only when
            // no equal one is present.
            if (!result.RachunkiBankowe.Contains(rachunekBankowy)) result.RachunkiBankowe.Add(rachunekBankowy);
            return result;
        }
        /// <summary>
        /// Aktualizuje listę podmiotów za pomocą zapytania MF.
        /// </summary>
        public void Update(List<Entity> entities, DateTime naDzien, bool tylkoRachunkiBankowe, Func<Entity, Podmiot, bool> compare)
        {
            //Większość NIP-ów będzie wykreślona, więc ustawiamy z góry status
            if (!tylkoRachunkiBankowe) this.SetStatusy(CzynnyPodatnikStatus.BrakWRejestrze);
            //Aktualizujemy dane
            ForEach(podmiot =>
            {
                //Jeśli nie zostaną one zmienione, tzn. brak było ich w serwisie, i tak rachunki będą wykreślone
                if (tylkoRachunkiBankowe) podmiot.RachunkiBankowe.SetStatusy(RachunekBankowyStatus.BrakWRejestrze);
                //Szukamy pasującego 
                var e = entities.FirstOrDefault(x => compare(x, podmiot));
                //Dla NIP zwraca z datą nowej rejestracji w przypadu skasowania rejestracji - SKREŚLENIA Z REJESTRU
                if (e != null)
                {
                    // Outside accounts-only mode every status is first set to BrakWRejestrze, so
                    // an entity matched by no entry keeps that status; in accounts-only mode its
                    // accounts stay marked BrakWRejestrze. Only the first match per entity is used.
                    if (tylkoRachunkiBankowe) podmiot.RachunkiBankowe.UpdateStatusy(e);
                    else podmiot.Assign(e, naDzien);
                }
            });
        }
        /// <summary>
        /// Aktualizuje listę podmiotów za pomocą zapytania do PELSANIA
        /// </summary>
        public void Update(CustomerList customers, DateTime naDzien, bool tylkoRachunkiBankowe, 
            Func<Customer, Podmiot, bool> compare)
        {
            //Większość NIP-ów będzie wykreślona, więc ustawiamy z góry status
            if (!tylkoRachunkiBankowe) this.SetStatusy(CzynnyPodatnikStatus.BrakWRejestrze);
            //Aktualizujemy dane
            ForEach(podmiot =>
            {
                //Jeśli nie zostaną one zmienione, tzn. brak było ich w serwisie, i tak rachunki będą wykreślone
                if (tylkoRachunkiBankowe) podmiot.RachunkiBankowe.SetStatusy(RachunekBankowyStatus.BrakWRejestrze);
                //Szukamy pasującego 

                var c = customers.FirstOrDefault(x => compare(x, podmiot));
                //Dla NIP zwraca z datą nowej rejestracji w przypadu skasowania rejestracji - SKREŚLENIA Z REJESTRU
                if (c != null)
                {
                    // In accounts-only mode, StatusVAT keeps its previous value, even
                    // for a matched customer.
                    if (tylkoRachunkiBankowe) podmiot.RachunkiBankowe.UpdateStatusy(c);
                    else podmiot.Assign(c, naDzien);
                }
            });
        }
        /// <summary>
        /// Czyści statusy podmiotów - ustawia NULL.
        /// </summary>
        public void ClearStatusy() =>
            ForEach(p => p.StatusVAT = null);

        /// <summary>
        /// Ustawia dla wszystkich platników statusy podanego typu.
        /// </summary>
        /// <param name="status">Typ statusu</param>
        public void SetStatusy(CzynnyPodatnikStatus status) =>
            ForEach(p => p.StatusVAT = status);

        /// <summary>
        /// Koryguje status w przypadku wykreślenia platnika, którego przywrócenie rejestracji jeszcze nie było znane (data > NaDzien)
        /// </summary>
        public void CorrectStatusVAT() =>
            ForEach(p => p.CorrectStatusVAT());

        /// <summary>
        /// Wypełnia losowymi danymi
        /// </summary>
        /// <para>Przydatne w po standardowych testach konstruktorów domyślnych.</para>
        public void FillRandom()
        {
            Clear();
            // The upper bound is drawn again on every pass, so the number of entities is not
            // uniform between 1 and 10.
            for (int i = 1; i <= Rnd.Integer(1, 10); i++)
            {
                // Each entity is filled separately, so entities never share child collections.
                var e = new Podmiot();
                e.FillRandom();
                Add(e);
            }
        }
        /// <summary>
        /// Zwraca serializowaną klasę - na potrzeby debugowania
        /// </summary>
        /// <returns></returns>
        public override string ToString() =>
            this.MembersValues();
    }

}
