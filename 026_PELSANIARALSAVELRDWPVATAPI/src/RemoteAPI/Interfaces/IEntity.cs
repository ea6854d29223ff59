/*
 * Entity contract carrying a settable request ID and text form.
 */
namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.Interfaces
{
  interface IEntity
  {
    string RequestId { get; set; }
    string ToString();
  }
}
