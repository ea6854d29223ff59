using PELSANIA.RALSAVEL.RD.Entity;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Enumerators;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Extensions;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Interfaces;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.PELSANIARestAPI.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Entities
{
  using Entity = PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model.Entity;

  /// <summary>
  /// Rachunek bankowy podmiotu i jego status na wykazie; równe gdy ten sam numer.
  /// </summary>
  [Serializable]
  public class RachunekBankowy
  {
    [XmlIgnore] public IBAN IBAN { get; set; } = new IBAN();
    [XmlElement("IBAN")] public string IBANText { get => IBAN.BasePlain.NullIfEmpty(); set => IBAN.BasePlain = value; }
    public RachunekBankowyStatus? Status { get; set; }
    [XmlIgnore] public bool StatusSpecified => Status.HasValue;
    public bool Wirtualny { get; set; }

    public RachunekBankowy() { }
    public RachunekBankowy(IBAN iBAN) : this(iBAN, null, false) { }
    public RachunekBankowy(RachunekBankowy r) : this(r.IBAN, r.Status, r.Wirtualny) { }
    public RachunekBankowy(IBAN iBAN, RachunekBankowyStatus? status, bool wirtualny)
    {
      IBAN = new IBAN(iBAN);
      Status = status;
      Wirtualny = wirtualny;
    }

    /// <summary>
    /// Numer bez prefiksu kraju PL (MF podaje 26 cyfr).
    /// </summary>
    internal static string Numer(string iban) { var n = new IBAN(iban).BasePlain; return n.StartsWith("PL") ? n.Substring(2) : n; }

    public override bool Equals(object obj) => obj is RachunekBankowy r && Numer(r.IBAN.BasePlain) == Numer(IBAN.BasePlain);
    public override int GetHashCode() => Numer(IBAN.BasePlain).GetHashCode();
    public override string ToString() => $"IBAN:{IBAN},Status:{Status}";
  }

  [Serializable]
  public class RachunkiBankowe : List<RachunekBankowy>, IRandomizable
  {
    public IEnumerable<IBAN> IBANs => this.Select(r => r.IBAN);

    public RachunkiBankowe() { }
    public RachunkiBankowe(RachunkiBankowe rachunkiBankowe) { Assign(rachunkiBankowe); }
    public RachunkiBankowe(params RachunekBankowy[] rachunkiBankowe) { AddRange(rachunkiBankowe); }

    public void Assign(RachunkiBankowe rachunkiBankowe)
    {
      Clear();
      rachunkiBankowe?.ForEach(r => Add(new RachunekBankowy(r)));
    }

    /// <summary>
    /// Rachunki z wykazu MF (accountNumbers) - wszystkie są na liście.
    /// </summary>
    public void Assign(List<string> accountNumbers)
    {
      Clear();
      accountNumbers?.ForEach(n => Add(new RachunekBankowy(new IBAN(n), RachunekBankowyStatus.JestNaLiscie, false)));
    }

    public void SetStatusy(RachunekBankowyStatus status) => ForEach(r => r.Status = status);

    public void UpdateStatusy(Entity entity)
    {
      var numery = entity.AccountNumbers?.Select(RachunekBankowy.Numer).ToList() ?? new List<string>();
      ForEach(r => r.Status = numery.Contains(RachunekBankowy.Numer(r.IBAN.BasePlain)) ? RachunekBankowyStatus.JestNaLiscie : RachunekBankowyStatus.NieJestNaLiscie);
    }

    public void UpdateStatusy(Customer customer)
    {
      var numer = RachunekBankowy.Numer(customer._Customer.BankAccount);
      ForEach(r => { if (RachunekBankowy.Numer(r.IBAN.BasePlain) == numer) r.Status = customer._Customer.CustomerState.RestEnumTo<RachunekBankowyStatus>(); });
    }

    public void FillRandom()
    {
      Clear();
      for (int i = Rnd.Integer(1, 5); i > 0; i--)
        Add(new RachunekBankowy(new IBAN(Rnd.TextDigit(26, 26)), Rnd.Enum<RachunekBankowyStatus>(false), Rnd.Bool()));
    }

    public override string ToString() => this.MembersValues();
  }

  /// <summary>
  /// Stan jednego rachunku podmiotu na dzień.
  /// </summary>
  public class RachunekBankowyStan
  {
    public NIP NIP { get; set; }
    public RachunekBankowy RachunekBankowy { get; set; }
    public DateTime NaDzien { get; set; }
    public override string ToString() => $"NIP:{NIP},{RachunekBankowy},Na dzień:{NaDzien}";
  }
}
