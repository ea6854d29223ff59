/*
 * Defines the export processing status and error codes. All error codes are negative.
 */
namespace PELSANIA.RALSAVEL.RD.WPVAT.API.ExportAPI.Enumerators
{
  public enum StatusPrzetwarzania
  {
    Przetworzono = 1
  }

  public enum KodyBledow
  {
    BladSQL = -3,
    BladHTTP = -4,
    BladREST = -5,
    BladInny = -10,

  }
}
