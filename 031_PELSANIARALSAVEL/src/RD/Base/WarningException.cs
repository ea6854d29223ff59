namespace PELSANIA.RALSAVEL.RD.Base
{
    /// <summary>
    ///     Ostrzeżenie dla użytkownika (np. usługi nie da się utworzyć); okna łapią je jako System.ComponentModel.WarningException.
    /// </summary>
    public class WarningException : System.ComponentModel.WarningException
    {
        public WarningException(string message) : base(message) { }
    }
}
