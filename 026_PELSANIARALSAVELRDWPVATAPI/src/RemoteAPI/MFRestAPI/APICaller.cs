using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Threading.Tasks;
using PELSANIA.RALSAVEL.RD.Entity;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Entities;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Enumerators;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Exceptions;
using PELSANIA.RALSAVEL.RD.WPVAT.API.ExportAPI.Enumerators;
using PELSANIA.RALSAVEL.RD.WPVAT.API.Interfaces;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.Interfaces;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.EndPoints;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model;
using RestSharp;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI
{
  using Entity = Model.Entity;
  using StatusVAT = Enumerators.CzynnyPodatnikStatus;
  using StatusRachunku = Enumerators.RachunekBankowyStatus;

  /// <summary>
  /// Wywołania RestAPI GovMF (wykaz podatników VAT). Błąd serwisu zgłaszany jako RestException (kod WL-...).
  /// </summary>
  public class APICaller : IAPICaller
  {
    private readonly RestClient client;
    public SystemZdalny SystemZdalny { get; }

    public APICaller(RodzajSystemu rodzajSystemu)
    {
      SystemZdalny = new SystemZdalny(rodzajSystemu, DostawcaSystemu.MinisterstwoFinansow);
      ServicePointManager.SecurityProtocol |= SystemZdalny.ServiceConfig.SecurityProtocol;
      client = new RestClient(SystemZdalny.Url);
      if (SystemZdalny.ServiceConfig.CertificateRequired)
        client.RemoteCertificateValidationCallback = (s, certificate, chain, errors) => errors == SslPolicyErrors.None && SystemZdalny.CertificateValid(certificate);
    }

    public async Task<APIResponse<Podmiot>> DanePodatnika(NIP nIP, DateTime naDzien)
    {
      var item = await Szukaj(nIP, naDzien);
      // Brak podmiotu w wykazie (subject null) - jak w Podmioty.Update: BrakWRejestrze
      return new APIResponse<Podmiot>(item?.RequestId, item?.Subject == null ? new Podmiot(nIP, naDzien, StatusVAT.BrakWRejestrze) : new Podmiot(item.Subject, naDzien));
    }

    public async Task<APIResponse<StatusVAT?>> CzynnyPodatnikStatus(NIP nIP, DateTime naDzien)
    {
      var dane = await DanePodatnika(nIP, naDzien);
      return new APIResponse<StatusVAT?>(dane.RequestID, dane.Result.StatusVAT);
    }

    public async Task<APIResponse<RachunekBankowyStan>> RachunekBankowyStatus(NIP nIP, IBAN iBAN, DateTime naDzien)
    {
      var podmiot = (await DanePodatnika(nIP, naDzien)).Result;
      var rachunek = new RachunekBankowy(iBAN);
      // Przy skorygowanym statusie VAT rachunki nie są dopuszczane (Podmiot.StatusVATCorrected)
      rachunek.Status = podmiot.StatusVAT == StatusVAT.BrakWRejestrze ? StatusRachunku.BrakWRejestrze
        : !podmiot.StatusVATCorrected && podmiot.RachunkiBankowe.Contains(rachunek) ? StatusRachunku.JestNaLiscie : StatusRachunku.NieJestNaLiscie;
      return new APIResponse<RachunekBankowyStan>(null, new RachunekBankowyStan { NIP = new NIP(nIP), RachunekBankowy = rachunek, NaDzien = naDzien });
    }

    public Task<APIResponse<Podmioty>> DanePodatnikow(Podmioty podmioty, DateTime naDzien) => Update(podmioty, naDzien, false);

    public Task<APIResponse<Podmioty>> CzynnyPodatnikStatus(Podmioty podmioty, DateTime naDzien) => Update(podmioty, naDzien, false);

    public Task<APIResponse<Podmioty>> RachunekBankowyStatus(Podmioty podmioty, DateTime naDzien) => Update(podmioty, naDzien, true);

    /// <summary>
    /// EndPointSerachNIP przyjmuje dokładnie jeden NIP, więc jedno zapytanie na NIP.
    /// </summary>
    private async Task<APIResponse<Podmioty>> Update(Podmioty podmioty, DateTime naDzien, bool tylkoRachunkiBankowe)
    {
      var entities = new List<Entity>();
      var requestIds = new List<string>();
      foreach (var nIP in podmioty.NIPs.Distinct())
      {
        var item = await Szukaj(nIP, naDzien);
        requestIds.Add(item?.RequestId);
        if (item?.Subject != null) entities.Add(item.Subject);
      }
      podmioty.Update(entities, naDzien, tylkoRachunkiBankowe, Podmiot.CompareNIP);
      return new APIResponse<Podmioty>(string.Join(",", requestIds), podmioty);
    }

    private async Task<EntityItem> Szukaj(NIP nIP, DateTime naDzien)
    {
      var endPoint = new EndPointSerachNIP(nIP, naDzien);
      var item = (await Execute(endPoint)).Result;
      endPoint.RequestID = item?.RequestId;
      return item;
    }

    private async Task<TResponse> Execute<TResponse, TItem, TException>(EndPoint<TResponse, TItem, TException> endPoint)
      where TResponse : IResponse<TItem>, new() where TItem : IEntity where TException : IRemoteException, new()
    {
      var request = new RestRequest(endPoint.Resource, endPoint.Method);
      endPoint.PrepareRequest(request);
      var response = await client.ExecuteAsync<TResponse>(request);
      if (response.ResponseStatus != ResponseStatus.Completed)
        throw new RestException(KodyBledow.BladHTTP.ToString(), response.ErrorMessage);
      if (!response.IsSuccessful)
      {
        var error = client.Deserialize<TException>(response).Data?.ToRestException();
        throw error?.Code != null ? error : new RestException(((int)response.StatusCode).ToString(), response.StatusDescription);
      }
      if (response.Data?.Exception != null) throw response.Data.Exception.ToRestException();
      return response.Data;
    }

    public void Dispose() { }
  }
}
