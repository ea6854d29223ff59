/*
 * Describes one call to the MF search-by-NIP endpoint for a given date; the date goes to the base
 * endpoint, and PrepareRequest fills the {nip} placeholder in the resource path from the stored
 * NIP's BasePlain value.
 */
using System;
using PELSANIA.RALSAVEL.RD.Base;
using PELSANIA.RALSAVEL.RD.Entity;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.Interfaces;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model;
using RestSharp;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.EndPoints
{
    internal class EndPointSerachNIP: EndPoint<EntityResponse, EntityItem, Model.Exception>
    {
        //https://wl-test.mf.gov.pl/api/search/nip/{nip}
        public override string Resource { get; } = "/api/search/nip/{nip}";
        public override IEndPointLimit Limit { get; } =  new EndPointLimit(1, 1);

        public NIP NIP { get; }

        public EndPointSerachNIP(NIP nIP, DateTime naDzien) : base(naDzien)
        {
            NIP = nIP;
        }

        public override void PrepareRequest(RestRequest restRequest)
        {
            base.PrepareRequest(restRequest);
            // The base preparation runs first; a blank NIP is rejected only when
            // Limit.ExactlyExpected(1) holds, otherwise the segment is filled with whatever
            // BasePlain holds.
            if (Limit.ExactlyExpected(1) && string.IsNullOrWhiteSpace(NIP.BasePlain))
                throw new System.Exception("W zapytaniu nie podano numeru NIP!");
            restRequest.AddUrlSegment("nip", NIP.BasePlain);
        }
        public override string ToString() =>$"{base.ToString()},NIP={NIP}";
    }
}
