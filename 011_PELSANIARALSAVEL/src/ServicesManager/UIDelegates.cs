/*
 * Declares the delegate signatures the services manager uses to update its user interface: status
 * messages, text, progress maximum and increments, and log output.
 */
namespace PELSANIA.RALSAVEL.ServicesManager {

    /// <summary>
    /// Delegaty zmieniające stan kontrolek w interfejsie użytkownika
    /// </summary>
    public class UIDelegates {
        public delegate void SetStatusMessageDelegate(StatusMessageType statusMessageType, string messageFormat, params object[] args);
        public delegate void SetTextDelegate(string text);
        public delegate void SetProgressMaximumDelegate(int count);
        public delegate void IncrementProgressDelegate(bool successful);
        public delegate void WriteToLogDelegate(string text);
    }
}
