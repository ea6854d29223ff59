using System;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    /// <summary>
    /// Wyjątek programu.
    /// </summary>
    public class ExitException : Exception
    {
        private string exitCode;
        private string details = "";

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="exitCode">Kod wyjścia.</param>
        public ExitException(string exitCode)
        {
            this.exitCode = exitCode;
        }
        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="exitCode">Kod wyjścia.</param>
        /// <param name="details">Szczegóły błędu.</param>
        public ExitException(string exitCode, string details)
        {
            this.exitCode = exitCode;
            this.details = details;
        }
        /// <summary>
        /// Konstruktor. Zapis do logu.
        /// </summary>
        /// <param name="log">Log</param>
        /// <param name="caption">Caption</param>
        /// <param name="message">Message</param>
        /// <param name="status">Status</param>
        /// <param name="level">Level</param>
        /// <param name="objectId">ObjectId</param>
        /// <param name="terminated">Terminated</param>
        /// <param name="emergencyExitCode">Kod wyjścia w przypadku jeżeli log nie zadziała. Inicjalizacja. Warunek koniczny: wywołanie funkcji musi być opakowane try-catch. </param>
        public ExitException(Log log, string caption, string message, Log.Status status, Log.Level level
            , int? objectId, bool terminated, string emergencyExitCode)
        {
            // This constructor tries to log the message; if logging fails it throws an
            // ExitException with emergencyExitCode, so the call site must be inside try-catch.
            exception(log, caption, message, status, level, objectId, terminated, emergencyExitCode);
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="log">Log</param>
        /// <param name="caption">Caption</param>
        /// <param name="message">Message</param>
        /// <param name="status">Status</param>
        /// <param name="level">Level</param>
        /// <param name="objectId">ObjectId</param>
        /// <param name="terminated">Terminated</param>
        public ExitException(Log log, string caption, string message, Log.Status status, Log.Level level
            , int? objectId, bool terminated)
        {
            exception(log, caption, message, status, level, objectId, terminated);
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="log">Log</param>
        /// <param name="caption">Caption</param>
        /// <param name="message">Message</param>
        /// <param name="status">Status</param>
        /// <param name="level">Level</param>
        /// <param name="terminated">Terminated</param>
        public ExitException(Log log, string caption, string message, Log.Status status, Log.Level level
            , bool terminated)
        {
            exception(log, caption, message, status, level, null, terminated);
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="log">Log</param>
        /// <param name="caption">Caption</param>
        /// <param name="message">Message</param>
        /// <param name="status">Status</param>
        /// <param name="level">Level</param>
        public ExitException(Log log, string caption, string message, Log.Status status, Log.Level level)
        {
            exception(log, caption, message, status, level, null, false);
        }

        private void exception(Log log, string caption, string message, Log.Status status, Log.Level level
            , int? objectId, bool terminated)
        {
            exception(log, caption, message, status, level, objectId, terminated, null);
        }

        /// <summary>
        /// Writes to the log first; a null log or a failed write throws the emergency code or -16
        /// instead. The exit code then comes from the status code. With no status code and
        /// terminated set, objectId is used, and a missing objectId logs an error. Any failure here
        /// throws -15.
        /// </summary>
        private void exception(Log log, string caption, string message, Log.Status status, Log.Level level
            , int? objectId, bool terminated, string emergencyExitCode)
        {
            try
            {
                if (log == null) throw new Exception("Log jest null.");
                log.Add(caption, message, status, level, objectId, terminated);

                details = message;
            }
            catch (Exception)
            {
                if (!string.IsNullOrEmpty(emergencyExitCode))
                    throw new ExitException(emergencyExitCode, message);
                else
                    throw new ExitException("-16");
            }

            try
            {
                int? statusCode = Log.GetCode(status);
                if (statusCode != null)
                    exitCode = statusCode.ToString();
                else
                {
                    exitCode = "";

                    if (terminated)
                    {
                        if (objectId != null)
                            exitCode = objectId.ToString();
                        else throw new ExitException(log, "Zakończenie", "Błąd założeń. Zakończono bez przekazania id obiektu."
                            , Log.Status.TechnicalError, Log.Level.Details);

                        new ExitException(exitCode, message);
                    }
                }
            }
            catch (Exception)
            {
                throw new ExitException("-15");
            }
        }

        /// <summary>
        /// Konstruktor kopiujący.
        /// </summary>
        /// <param name="ex">ExitException</param>
        public ExitException(ExitException ex)
        {
            exitCode = ex.getExitCode();
            details = ex.getDetails();
        }

        /// <summary>
        /// Zwraca kod wyjścia.
        /// </summary>
        /// <returns>Kod wyjścia.</returns>
        public string getExitCode()
        {
            return exitCode;
        }

        /// <summary>
        /// Waliduje kod wyjścia.
        /// </summary>
        /// <returns>Kod wyjścia zgodny z Log.Status. Wyjątek: null, -1.</returns>
        public int? getStatusCode()
        {
            // Empty codes and positive values, which are object ids, give null. A non-numeric code
            // throws -14.
            int? code = null;

            if (string.IsNullOrEmpty(exitCode))
                return null;

            try
            {
                code = int.Parse(exitCode);

                if (code > 0)
                    return null;
            }
            catch
            {
                throw new ExitException("-14");
            }

            return code;
        }

        /// <summary>
        /// Sprawdza czy wystąpił błąd.
        /// Zwraca true jeżeli wystąpił błąd. 
        /// </summary>
        /// <param name="forStatusOnly">Sprawdź tylko na podstawie statusu. -1 Bład techniczny jest ignorowany (zwróci false)</param>
        /// <returns>Jeżeli true - wystąpił błąd.</returns>
        public bool errorOccurred(bool forStatusOnly)
        {
            int? statusCode = getStatusCode();
            if (statusCode == null)
                return false;

            int? errorCode = Log.GetCode(Log.Status.Error);
            int? techErrorCode = Log.GetCode(Log.Status.TechnicalError);

            // Relies on the error code being above the technical error code: with forStatusOnly
            // only the range between them counts; otherwise any code up to the error code counts.
            if (forStatusOnly && (statusCode >= techErrorCode && statusCode <= errorCode))
                return true;

            if (!forStatusOnly && statusCode <= errorCode)
                return true;

            return false;
        }

        /// <summary>
        /// Sprawdza czy wystąpił błąd techniczny.
        /// Zwraca true jeżeli wystąpił błąd. 
        /// </summary>
        /// <returns>Jeżeli true - wystąpił błąd techniczny.</returns>
        public bool technicalErrorOccurred()
        {
            int? statusCode = getStatusCode();

            if (statusCode == null)
                return false;

            int? techErrorCode = Log.GetCode(Log.Status.TechnicalError);

            // Only codes below the technical error code count, so the technical error status
            // itself returns false.
            if (statusCode < techErrorCode)
                return true;

            return false;
        }

        /// <summary>
        /// Zwraca szczegóły wyjątku.
        /// </summary>
        /// <returns>Szczegóły wyjątku.</returns>
        public string getDetails()
        {
            return details;
        }
    }
}
