using PELSANIA.RALSAVEL.RD.WPVAT.API.Extensions;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Interfaces;
using System;
using System.Xml.Serialization;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Entities
{
  /// <summary>
  /// Decyzja (odmowa, przywrócenie, wykreślenie): data i podstawa prawna.
  /// </summary>
  [Serializable]
  public class EncjaPrawna : IRandomizable
  {
    public DateTime? Data { get; set; }
    public string Podstawa { get; set; }
    [XmlIgnore] public bool DataSpecified => Data.HasValue;
    [XmlIgnore] public bool IsEmpty => Data == null && string.IsNullOrEmpty(Podstawa);

    public EncjaPrawna() { }
    public EncjaPrawna(EncjaPrawna encjaPrawna) { Assign(encjaPrawna?.Data, encjaPrawna?.Podstawa); }

    public void Assign(DateTime? data, string podstawa)
    {
      Data = data;
      Podstawa = podstawa;
    }

    public void FillRandom() => Assign(Rnd.Date(), Rnd.TextAlphaDigit(200, 1));

    public override string ToString() => $"Data:{Data},Podstawa:{Podstawa}";
  }
}
