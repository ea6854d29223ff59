namespace PELSANIA.RALSAVEL.Administrator
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Wyjątek do obsługi sytuacji krytycznych
    /// </summary>
    [Serializable]
    public class RalsavelAdminCriticalException : RalsavelAdminException
    {
        /// <summary>
        /// Derives from RalsavelAdminException, so a handler for the base type also catches this
        /// one.
        /// </summary>
        public RalsavelAdminCriticalException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Wyjątek do obsługi sytuacji krytycznych (niemożność dalszej pracy)
    /// </summary>
    [Serializable]
    public class RalsavelAdminException : Exception
    {
        /// <summary>
        /// Base of the admin exceptions; being Serializable lets them cross serialization
        /// boundaries.
        /// </summary>
        public RalsavelAdminException(string message) : base(message) { }
    }

    /// <summary>
    /// Wyjątek do obsługi sytuacji krytycznych (niemożność dalszej pracy bez zalogowania się)
    /// </summary>
    [Serializable]
    public class RalsavelAdminNotLoggedInException : RalsavelAdminException
    {
        /// <summary>
        /// Also derives from RalsavelAdminException, so catch this before the base type when it
        /// needs its own handling.
        /// </summary>
        public RalsavelAdminNotLoggedInException(string message) : base(message) { }
    }


    /// <summary>
    /// Interfejs do obsługi łączenia z bazą danych
    /// </summary>
    public interface IRalsavelDatabaseConnectable : IComponent, ISynchronizeInvoke
    {
        /// <summary>
        /// Metoda wywoływana w przypadku połączenia do bazy danych
        /// </summary>
        /// <param name="db">obiekt do bazy do podłączenia</param>
        void ConnectToDatabase(RalsavelDatabase db);
        /// <summary>
        /// Metoda wywoływana w przypadku rozłączania z bazą danych
        /// </summary>
        /// <param name="db">obiekt bazy, który teraz będzie rozłączony</param>
        void DisconnectFromDatabase(RalsavelDatabase db);
    }

    /// <summary>
    /// Interfejs do obsługi łączenia z bazą danych XPO
    /// </summary>
    public interface IRalsavelXPDatabaseConnectable : IComponent, ISynchronizeInvoke
    {
        /// <summary>
        /// Metoda wywoływana w przypadku połączenia do bazy danych
        /// </summary>
        /// <param name="db">obiekt do bazy do podłączenia</param>
        void ConnectToDatabase(RalsavelXPDatabase db);
        /// <summary>
        /// Metoda wywoływana w przypadku rozłączania z bazą danych
        /// </summary>
        /// <param name="db">obiekt bazy, który teraz będzie rozłączony</param>
        void DisconnectFromDatabase(RalsavelXPDatabase db);
    }
}
