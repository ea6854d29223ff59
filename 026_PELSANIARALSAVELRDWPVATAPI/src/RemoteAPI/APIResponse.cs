using System.IO;
using System.Xml.Serialization;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.Interfaces;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI
{
  /// <summary>
  /// Wynik wywołania serwisu z identyfikatorem zapytania (requestId).
  /// </summary>
  public class APIResponse<T> : IAPIResponse
  {
    public string RequestID { get; }
    public T Result { get; }
    public bool IsNull => Result == null;

    public APIResponse(string requestID, T result)
    {
      RequestID = requestID;
      Result = result;
    }

    public string ToXmlString()
    {
      using (var writer = new StringWriter())
      {
        new XmlSerializer(typeof(T)).Serialize(writer, Result);
        return writer.ToString();
      }
    }

    public override string ToString() => $"Identyfikator:{RequestID},{Result}";
  }
}
