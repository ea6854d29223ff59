/*
 * Describes a REST endpoint: its resource, HTTP method, expected response type, request ID and
 * limits on how many elements one request may carry. PrepareRequest lets the endpoint configure a
 * RestSharp request before it is sent.
 */
using RestSharp;
using System;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.Interfaces
{
  interface IEndPoint
  {
    string Resource { get; }
    Method Method { get; }
    Type ResponseType { get; }
    string RequestID { get; }
    IEndPointLimit Limit { get; } 
    void PrepareRequest(RestRequest restRequest);
    string ToString();
  }

  /// <summary>
  /// Both bounds are nullable, so either side of the range can be absent.
  /// </summary>
  interface IEndPointLimit
  {
    int? MinNumberOfElements { get; }
    int? MaxNumberOfElements { get; }
    bool IsInRange(int count);
    bool ExactlyExpected(int count);
  }

}
