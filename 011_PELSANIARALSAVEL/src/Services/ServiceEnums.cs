namespace PELSANIA.RALSAVEL.Services
{
    /// <summary>
    ///     Typ uruchomienia usługi (sc start= auto/demand/disabled/delayed-auto; rejestr Start 2/3/4, DelayedAutostart).
    /// </summary>
    public enum EnumServiceStartType { Auto, Demand, Disabled, DelayedAuto }

    /// <summary>
    ///     Kontrola błędów usługi (rejestr ErrorControl).
    /// </summary>
    public enum ServiceErrorControl { Ignore = 0, Normal = 1, Severe = 2, Critical = 3 }
}

namespace PELSANIA.RALSAVEL.ServicesManager
{
    /// <summary>
    ///     Waga komunikatu stanu w interfejsie użytkownika.
    /// </summary>
    public enum StatusMessageType { Information, Warning, Error }
}
