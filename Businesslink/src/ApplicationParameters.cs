/*
 * Holds the start parameters as two nested groups, the database connection and the run settings,
 * plus one number at the top level. Both groups are created with the object, so reading through
 * Connection or Parameters does not meet null unless a caller assigns null.
 */
namespace WAPROBusinesslink
{
    /// <summary>The XML the ERP passes as the single start argument of the configuration program.</summary>
    public class ApplicationParameters
    {
        public ConnectionParameters Connection { get; set; } = new ConnectionParameters();
        public RunParameters Parameters { get; set; } = new RunParameters();
        public int ProductCodeId { get; set; }

        public class ConnectionParameters
        {
            public string Server { get; set; }
            public string DataBase { get; set; }
            public string Login { get; set; }
            public string Password { get; set; }
        }

        public class RunParameters
        {
            public int BufferId { get; set; }
            public int CompanyId { get; set; }
            public int Businesslink { get; set; }
            public int KseF { get; set; }
            public int UserId { get; set; }
            public string RunMethod { get; set; }
            public int BC { get; set; }
            public int Encrypt { get; set; }
            public int TrustCert { get; set; }
        }
    }
}
