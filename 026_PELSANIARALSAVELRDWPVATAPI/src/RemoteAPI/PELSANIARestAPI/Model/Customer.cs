using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PELSANIA.RALSAVEL.RD.WPVAT.API.RemoteAPI.PELSANIARestAPI.Model
{
  /// <summary>
  /// Wpis serwisu PELSANIA (SyvafenBusinessSolutions): NIP, rachunek i jego stan ("Aktywny"/"Nieaktywny").
  /// </summary>
  [DataContract]
  public class Customer
  {
    [DataMember(Name = "customer")] public CustomerData _Customer { get; set; }

    [DataContract]
    public class CustomerData
    {
      [DataMember(Name = "nip")] public string Nip { get; set; }
      [DataMember(Name = "bankAccount")] public string BankAccount { get; set; }
      [DataMember(Name = "customerState")] public string CustomerState { get; set; }
    }
  }

  [CollectionDataContract]
  public class CustomerList : List<Customer> { }
}
