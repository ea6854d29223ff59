using System;
using System.Data;
using Global = PELSANIA.RALSAVEL.DMS.Library.Klasy.Global;

namespace PELSANIA.RALSAVEL.DMS.Library.Klasy
{
    // Dodanie operacji do logu systemowego.
    public class Log
    {
        // Dopuszczalne wartości dla atrybutu "level".
        public enum Level { Info, Details }

        // Dopuszczalne wartości dla atrybutu "status".
        public enum Status
        {
            Processing, Executed, Canceled, Aborted, Error, WaitsForRepeat, WaitsForEdit, CriticalError, TechnicalError
        }    

        private string strConnectionString = null;  // Parametry połączenia do bazy danych.
        private string strGroupId = null;           // Identyfikator grupy operacji.
        public string GroupId { get { return strGroupId; } }  // Identyfikator grupy (dla kolejnych wysyłek z okna).
        private string strSessionId = null;         // Identyfikator sesji.
        /// <summary>
        /// Nothing in this class ever sets this flag, so AccessErrorOccurred returns false unless
        /// another part of the class changes it.
        /// </summary>
        private bool accessError = false;
       
        // Konstruktor z parametrami ustawia interfejs dla logu z poziomu danej operacji.
        public Log(string connectionString, string groupId, string sessionId)
        {
            strConnectionString = connectionString;
            strGroupId = groupId;
            strSessionId = sessionId;
        }

        // Wyliczenie poziomu z numeru.
        public static Level GetLevel(int levelCode)
        {
            if (levelCode == 0) return Level.Info;
            if (levelCode == 1) return Level.Details;
            throw new Exception("Nieznany poziom. LevelCode = " + levelCode + ".");
        }
        
        // Wyliczenie numeru z poziomu.
        public static int GetCode(Level level)
        {
            if (level.Equals(Level.Info)) return 0;
            if (level.Equals(Level.Details)) return 1;
            throw new Exception("Nieznany poziom.");
        }
        
        // Wyliczenie numeru ze statusu.
        public static int? GetCode(Status status)
        {
            // Processing and Executed both map to null, so the mapping is lossy: GetStatus(null)
            // gives back Processing, never Executed.
            if (status.Equals(Status.Processing)) return null;
            if (status.Equals(Status.Executed)) return null;
            if (status.Equals(Status.Canceled)) return 0;
            if (status.Equals(Status.Aborted)) return -1;
            if (status.Equals(Status.Error)) return -2;
            if (status.Equals(Status.WaitsForRepeat)) return -3;
            if (status.Equals(Status.WaitsForEdit)) return -4;
            if (status.Equals(Status.CriticalError)) return -8;
            if (status.Equals(Status.TechnicalError)) return -9;
            throw new Exception("Nieznany status.");
        }
        
        // Wyliczenie statusu z numeru.
        public static Status GetStatus(int? code)
        {
            // Null always reads back as Processing, so an entry stored as Executed is reported as
            // Processing; a code without a case here, such as -5, throws.
            if (code == null) return Status.Processing;
            if (code == 0) return Status.Canceled;
            if (code == -1) return Status.Aborted;
            if (code == -2) return Status.Error;
            if (code == -3) return Status.WaitsForRepeat;
            if (code == -4) return Status.WaitsForEdit;
            if (code == -8) return Status.CriticalError;
            if (code == -9) return Status.TechnicalError;
            throw new Exception("Nieznany kod statusu.");
        }

        // Dodanie operacji do logu w odpowiedni komunikat.
        public static void Add(string connectionString, string groupId, string sessionId, string caption, string message, Status status, Level level, int? objectId, bool terminated)
        {
            try
            {
                // Parametry połączenia.
                if (string.IsNullOrEmpty(connectionString))
                    throw new Exception("Brak parametrów połączenia.");

                // Identyfikator sesji.
                if (string.IsNullOrEmpty(sessionId))
                    throw new Exception("Brak identyfikatora sesji.");
                
                // Wyliczenie poziomu logu.
                int levelCode = GetCode(level);
                int? statusCode = GetCode(status);

                // Utworzenie parametrów logu i dodanie komunikatu do logu
                bool isInlastCodes = false;
                // A nullable comparison with null is false, so Processing and Executed never set
                // the flag; only codes -2 and below (Error, WaitsForRepeat, WaitsForEdit,
                // CriticalError, TechnicalError) do, while Canceled (0) and Aborted (-1) do not.
                if (statusCode <= -2) isInlastCodes = true;
                ProceduryWbudowane.ZapiszDoLogu(connectionString, groupId, sessionId, caption, message, isInlastCodes, statusCode, levelCode, objectId, terminated);
            }
            catch (Exception ex)
            {
                // Every failure, including the guard checks above, is rethrown as a plain
                // Exception with only the message kept; the original type and stack trace are
                // lost.
                throw new Exception("Błąd zapisu do logu. " + ex.Message);
            }
        }

        // Dodanie operacji do logu.
        public void Add(string caption, string message, Status status, Level level, int? objectId, bool terminated)
        {           
            // Validation happens in the static overload, so an instance built with a null
            // connection string or session id fails only when Add is called.
            Add(strConnectionString, strGroupId, strSessionId, caption, message, status, level, objectId, terminated);
        }

        // Dodanie operacji do logu.
        public void Add(string caption, string message, Status status, Level level)
        {
            Add(strConnectionString, strGroupId, strSessionId, caption, message, status, level, null, false);
        }

        // Pobranie komunikatów logu
        public static string GetMessage(string connectionString, string sessionId, Level level, bool withFormat)
        {
            string msg = "";

            try
            {
                // Wyliczenie poziomu logu.
                int levelCode = GetCode(level);

                // Odczytanie komunikatów logu z bazy.
                DataTable dtMessages = ProceduryWbudowane.PobierzOperacjeZLogu(connectionString, sessionId, levelCode);

                // Jeżeli istnieje jakiś komunikat.
                int rowsCount = dtMessages.Rows.Count;
                if (rowsCount > 0)
                {
                    // Pobranie statusu
                    string status = dtMessages.Rows[0]["STATUS"].ToString();

                    // Formatowanie komunikatu.
                    for (int i = 0; i < rowsCount; i++)
                    {
                        // Pobranie komunikatu.
                        string et = dtMessages.Rows[i]["KOMUNIKAT"].ToString();
                        et = et.Trim();

                        // Pominięcie pustych wierszy.
                        if (et != "")
                        {
                            // Dodanie kropek na końcu.
                            et = et.Replace(".. ", ". ");
                            // The marker makes the ending uniform: "Done" becomes "Done.|" and
                            // "Done." becomes "Done..|", which the next step collapses, so each
                            // message ends with exactly one period before the marker is turned
                            // into ". ".
                            et += ".|";
                            et = et.Replace("..|", ".|");

                            // Trochę czytelniej w logu.
                            et = et.Replace(".|", ". ");

                            // Dodanie do komunikatu.
                            msg += et;
                            // The newline is skipped only for the last row, so an empty last row
                            // leaves a trailing newline, which the Trim below removes.
                            if (i < rowsCount - 1) msg += "\n";
                        }
                    }

                    // Usunięcie spacji z początku i końca komunikatu
                    msg = msg.Trim();

                    // Na poziomie info dodanie statusu do informacji.
                    if (level.Equals(Log.Level.Info))
                    {
                        if (msg != "")
                        {
                            
                            // The separator is added only when there is text, so a log with no
                            // messages yields just the status, with no leading space or newline.
                            if (withFormat) msg += "\n";
                            else msg += " ";
                        }
                        if (status.Trim() != "")
                        {
                            // The period is appended only to the status, and the status is added
                            // only when it does not already end in '.'; if it does, it is left out
                            // of the message altogether.
                            if (status[status.Length - 1] != '.')
                                msg = msg + status + ".";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrowing keeps only the message and drops the original exception type and
                // stack trace.
                throw new Exception(ex.Message);
            }

            return msg;
        }

        // Pobranie komunikatów logu
        public string GetMessage(Level level, bool withFormat)
        {
            // Komunikaty logu.
            if (string.IsNullOrEmpty(strSessionId))
                throw new Exception("Brak identyfikatora sesji dla logu.");
            string msg = GetMessage(strConnectionString, strSessionId, level, withFormat);
            return msg;
        }

        // Sprawdzenie, czy wystąpił błąd dostępu.
        public bool AccessErrorOccurred()
        {
            return accessError;
        }
    }
}
