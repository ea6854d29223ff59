/*
 * Contract for remote errors that convert to a RestException.
 */
using PELSANIA.RALSAVEL.RD.WPVAT.API.Exceptions;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.Interfaces
{
  public interface IRemoteException
  {
    RestException ToRestException();
  }

  
}
