/*
 * Declares a disposable asynchronous client contract for querying taxpayer data on a given date.
 * Each query has a single-NIP form and a batch form taking Podmioty. All results are wrapped in
 * APIResponse.
 */
using PELSANIA.RALSAVEL.RD.Entity;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Entities;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Enumerators;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI;
using System;
using System.Threading.Tasks;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.Interfaces
{
  public interface IAPICaller : IDisposable
  {
    SystemZdalny SystemZdalny { get; }  
    Task<APIResponse<Podmiot>> DanePodatnika(NIP nIP, DateTime naDzien);
    Task<APIResponse<Podmioty>> DanePodatnikow(Podmioty podmioty, DateTime naDzien);
    /// <summary>
    /// The status is nullable, so a response can carry no status value at all.
    /// </summary>
    Task<APIResponse<CzynnyPodatnikStatus?>> CzynnyPodatnikStatus(NIP nIP, DateTime naDzien);
    Task<APIResponse<Podmioty>> CzynnyPodatnikStatus(Podmioty podmioty, DateTime naDzien);
    Task<APIResponse<RachunekBankowyStan>> RachunekBankowyStatus(NIP nIP, IBAN iBAN, DateTime naDzien);
    Task<APIResponse<Podmioty>> RachunekBankowyStatus(Podmioty podmioty, DateTime naDzien);
  }

}
