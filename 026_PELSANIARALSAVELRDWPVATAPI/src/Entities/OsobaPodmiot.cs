/*
 * Holds one person or entity record (first name, surname, PESEL, NIP, entity name) for XML
 * serialization. PESEL and NIP objects are excluded from XML and reach it only through string
 * wrapper properties over their BasePlain value. Every constructor except the parameterless one
 * wraps PESEL and NIP in new instances, so the record never shares those objects with its source.
 * FillRandom replaces every field with generated values for test data.
 */
using PELSANIA.RALSAVEL.RD.Entity;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Extensions;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Interfaces;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model;
using System;
using System.Xml.Serialization;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Entities
{
  [Serializable]
  public class OsobaPodmiot : IRandomizable
  {
    /// <summary>
    /// The getter passes BasePlain through NullIfEmpty before XML serialization sees it. The setter
    /// writes into the existing PESEL object, so it relies on PESEL never being null; the
    /// initializer below guarantees that for the default constructor.
    /// </summary>
    [XmlElement("PESEL")]
    public string PESELText
    {
      get => PESEL.BasePlain.NullIfEmpty();
      set => PESEL.BasePlain = value;
    }
    [XmlElement("NIP")]
    public string NIPText
    {
      get => NIP.BasePlain.NullIfEmpty();
      set => NIP.BasePlain = value;
    }
    public string Imie { get; set; }
    public string Nazwisko { get; set; }
    [XmlIgnoreAttribute]
    public PESEL PESEL { get; set; } = new PESEL();
    [XmlIgnoreAttribute]
    public NIP NIP { get; set; } = new NIP();

    public string NazwaPodmiotu { get; set; }

    public OsobaPodmiot()
    {

    }

    /// <summary>
    /// Throws on null instead of producing an empty copy, which matters because
    /// OsobyPodmioty.Assign calls this for each list element.
    /// </summary>
    public OsobaPodmiot(OsobaPodmiot osobaPodmiot)
    {
      if (osobaPodmiot == null) throw new ArgumentNullException(nameof(osobaPodmiot));

      Imie = osobaPodmiot.Imie;
      Nazwisko = osobaPodmiot.Nazwisko;
      PESEL = new PESEL(osobaPodmiot.PESEL);
      NIP = new NIP(osobaPodmiot.NIP);
      NazwaPodmiotu = osobaPodmiot.NazwaPodmiotu;
    }

    /// <summary>
    /// Unlike the other constructors, there is no null check here; the null-handling of new PESEL
    /// and new NIP decides what null arguments do.
    /// </summary>
    public OsobaPodmiot(string imie, string nazwisko, PESEL pESEL, NIP nIP, string nazwaPodmiotu)
    {
      Imie = imie;
      Nazwisko = nazwisko;
      PESEL = new PESEL(pESEL);
      NIP = new NIP(nIP);
      NazwaPodmiotu = nazwaPodmiotu;
    }

    public OsobaPodmiot(EntityPerson entityPerson)
    {
      if (entityPerson == null) throw new ArgumentNullException(nameof(entityPerson));

      Imie = entityPerson.FirstName;
      Nazwisko = entityPerson.LastName;
      PESEL = new PESEL(entityPerson.Pesel);
      NIP = new NIP(entityPerson.Nip);
      NazwaPodmiotu = entityPerson.CompanyName;
    }

    public void FillRandom()
    {
      Imie = Rnd.TextAlpha(60, 1);
      Nazwisko = Rnd.TextAlpha(160, 1);
      PESEL = PESEL.GetRandom();
      NIP = NIP.GetRandom();
      NazwaPodmiotu = Rnd.TextAlpha(255, 1);
    }

    public override string ToString() => $@"Imie:{Imie},Nazwisko:{Nazwisko},PESEL:{PESEL},NIP:{NIP},Nazwa podmiotu:{NazwaPodmiotu}";
  }
}
