/*
 * Data-contract envelope of an MF response with an exception member and an EntityItem result;
 * ToString prints the exception, a newline, then the result, and a null member prints as empty
 * text.
 */
using System.Diagnostics;
using System.Runtime.Serialization;
using PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.Interfaces;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.MFRestAPI.Model
{
    /// <summary>
    /// Finalna odpowiedz z RestAPI GovMF
    /// </summary>
    [DataContract, DebuggerDisplay("{ToString(),nq}")]
    public class EntityResponse : IResponse<EntityItem>
	{
		[DataMember(Name = "exception", EmitDefaultValue = false)] public IRemoteException Exception { get; set; }
		[DataMember(Name = "result", EmitDefaultValue = false)] public EntityItem Result { get; set; }
		
        public override string 
            ToString() =>
			$"{Exception}\n{Result}";
    }
}
