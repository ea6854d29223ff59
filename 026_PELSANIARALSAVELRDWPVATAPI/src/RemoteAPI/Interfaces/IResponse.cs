/*
 * Response contract pairing an IEntity result with an optional remote exception.
 */
namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.Interfaces
{
  interface IResponse<TResult> where TResult : IEntity
  {
    IRemoteException Exception { get; set; }
    TResult Result { get; set; }
  }
}
