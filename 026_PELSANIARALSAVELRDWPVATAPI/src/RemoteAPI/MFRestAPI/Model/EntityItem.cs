/*
 * Data-contract shape of the result element in an MF response, carrying the request identifier and
 * the subject entity from the JSON members requestId and subject; members left at their default
 * are not emitted.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.Interfaces;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model
{
    /// <summary>
    /// Właściwość składowa result w finalnej odpowiedzi z RestAPI GovMF
    /// </summary>
    [DataContract, DebuggerDisplay("{ToString(),nq}")]
    public class EntityItem : IEntity
    {
        [DataMember(Name = "requestId", EmitDefaultValue = false)] public string RequestId { get; set; }
        [DataMember(Name = "subject", EmitDefaultValue = false)] public Entity Subject { get; set; }

        public sealed override string 
            ToString() =>
            $"Podmiot{Subject},Identyfikator:{RequestId}";
    }
}
