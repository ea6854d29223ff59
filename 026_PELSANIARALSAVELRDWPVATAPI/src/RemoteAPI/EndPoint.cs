using System;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.Interfaces;
using RestSharp;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI
{
  /// <summary>
  /// Wywołanie REST na dzień naDzien (parametr date=rrrr-mm-dd, wymagany przez API MF).
  /// </summary>
  internal abstract class EndPoint<TResponse, TItem, TException> : IEndPoint
    where TResponse : IResponse<TItem>, new() where TItem : IEntity where TException : IRemoteException, new()
  {
    public DateTime NaDzien { get; }
    public abstract string Resource { get; }
    public virtual Method Method => Method.GET;
    public Type ResponseType => typeof(TResponse);
    public string RequestID { get; internal set; }
    public abstract IEndPointLimit Limit { get; }

    protected EndPoint(DateTime naDzien)
    {
      NaDzien = naDzien;
    }

    public virtual void PrepareRequest(RestRequest restRequest) =>
      restRequest.AddQueryParameter("date", NaDzien.ToString("yyyy-MM-dd"));

    public override string ToString() => $"{Method} {Resource},Na dzień={NaDzien:yyyy-MM-dd},Identyfikator={RequestID}";
  }

  /// <summary>
  /// Dopuszczalna liczba elementów w zapytaniu; null - bez ograniczenia.
  /// </summary>
  internal class EndPointLimit : IEndPointLimit
  {
    public int? MinNumberOfElements { get; }
    public int? MaxNumberOfElements { get; }

    public EndPointLimit(int? min, int? max)
    {
      MinNumberOfElements = min;
      MaxNumberOfElements = max;
    }

    public bool IsInRange(int count) => (MinNumberOfElements == null || count >= MinNumberOfElements) && (MaxNumberOfElements == null || count <= MaxNumberOfElements);
    public bool ExactlyExpected(int count) => MinNumberOfElements == count && MaxNumberOfElements == count;
  }
}
