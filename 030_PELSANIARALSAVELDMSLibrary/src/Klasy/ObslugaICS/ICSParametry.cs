/*
 * Fills an ICSObiekt for one session from the code/value rows that
 * ProceduryWbudowane.PobierzParametry returns. Pobierz offers every row to pobierzWartoscParametru
 * once per known code, so a field takes the value of the row whose code matches it, and a later
 * duplicate row overwrites an earlier one. After the loop, the ics_metoda value sets the
 * anulowanie flag. Any failure is rethrown as a plain Exception with a common prefix.
 */
using System;
using System.Data;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy.ObslugaICS
{
	/// <summary>
	/// Pobieranie parametrów obiektu ICS
	/// </summary>
	public class ICSParametry
	{
		private Global glob = null;
		private string idSesji = "";

		public ICSParametry(Global glob, string idSesji)
		{
			this.glob = glob;
			this.idSesji = idSesji;
		}

		/// <summary>
		/// Porównuje wiersz wejściowy (zawierający kod, wartość) z wartością kod dla parametru. Po dopasowaniu zmienna toWartosc otrzymuje wartość parametru.
		/// </summary>
		private void pobierzWartoscParametru(DataRow wierszKodWartosc, string jesliKod, ref string toWartosc)
		{
			// Both sides are lowercased, so a row with code ICS_UID matches "ics_uid". When the
			// codes differ, toWartosc keeps its previous value, which is why one row can be tested
			// against every code in turn.
			string code = wierszKodWartosc["kod"].ToString().ToLower();
			if (code == jesliKod.ToLower()) toWartosc = wierszKodWartosc["wartosc"].ToString();
		}

		/// <summary>
		/// Pobiera parametry ICS zdarzenia z bazy i ustawia je w obiekcie ICSObiekt.
		/// </summary>
		public ICSObiekt Pobierz()
		{
			ICSObiekt ics = new ICSObiekt();
			string icsMetoda = "";

			try
			{
				DataTable tablParametry = ProceduryWbudowane.PobierzParametry(glob, idSesji);
				// An empty result is an error rather than an ICSObiekt with default fields.
				if ((tablParametry == null) || (tablParametry.Rows.Count == 0)) throw new Exception("Nie znaleziono żadnych parametrów do utworzenia ICS.");

				for (int rParam = 0; rParam < tablParametry.Rows.Count; rParam++)
				{
					DataRow param = tablParametry.Rows[rParam];

					// The method value goes to a local because the object does not store it; it
					// only selects the anulowanie flag below.
					pobierzWartoscParametru(param, "ics_metoda", ref icsMetoda);

					pobierzWartoscParametru(param, "ics_uid", ref ics.UID);
					pobierzWartoscParametru(param, "ics_dataod", ref ics.dataOd);
					pobierzWartoscParametru(param, "ics_organizatorEmail", ref ics.organizatorEmail);
					pobierzWartoscParametru(param, "ics_organizatorNazwa", ref ics.organizatorNazwa);
					pobierzWartoscParametru(param, "ics_uczestnicyEmail", ref ics.uczestnicyEmail);
					pobierzWartoscParametru(param, "ics_czasod", ref ics.czasOd);
					pobierzWartoscParametru(param, "ics_datado", ref ics.dataDo);
					pobierzWartoscParametru(param, "ics_czasdo", ref ics.czasDo);
					pobierzWartoscParametru(param, "ics_tytul", ref ics.tytul);
					pobierzWartoscParametru(param, "ics_opis", ref ics.opis);
					pobierzWartoscParametru(param, "ics_miejsce", ref ics.miejsce);
				}

				// operacje dla wszystkich parametrów

				// ustalenie czy anulować czy nie
				if (string.IsNullOrEmpty(icsMetoda)) throw new Exception("Brak wartości parametru ICS_Metoda.");
                
				icsMetoda = icsMetoda.ToLower();

				// After ToLower, Zaproszenie gives anulowanie false and ANULOWANIE gives true; any
				// other non-empty value throws.
				if (icsMetoda == "zaproszenie") ics.anulowanie = false;
				else if (icsMetoda == "anulowanie") ics.anulowanie = true;
				else throw new Exception("Nieznana wartość parametru ICS_Metoda='" + icsMetoda + "'.");
			}
			catch(Exception exc)
			{
				throw new Exception("Błąd pobierania parametrów zdarzenia. " + exc.Message);
			}

			return ics;
		}
	}
}
