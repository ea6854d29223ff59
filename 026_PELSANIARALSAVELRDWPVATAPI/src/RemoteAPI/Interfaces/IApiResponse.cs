/*
 * Response contract exposing request ID, a null check and XML text.
 */
namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.Interfaces
{
  interface IAPIResponse
  {
    string RequestID { get; }
    bool IsNull { get; }
    string ToXmlString();
  }
}
