namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Exceptions
{
  /// <summary>
  /// Błąd zgłoszony przez zdalne RestAPI (kod i komunikat serwisu) albo błąd HTTP.
  /// </summary>
  public class RestException : System.Exception
  {
    public string Code { get; }

    public RestException(string code, string message) : base(message)
    {
      Code = code;
    }

    public override string ToString() => $"{Code}:{Message}";
  }
}
