/*
 * Looks up records in a separate update database, named by RalsavelUpdateDbName, for one product
 * code, company and connection. The constructor resolves the GUID row of the connected database at
 * once, so construction succeeds only if that row exists exactly once. GetJob then uses that GUID
 * to find a single job. Both lookups go through GetRecords, which opens the shared connection if
 * it is closed, maps rows with DBMapper and closes the connection again.
 */
using PELSANIA.RALSAVEL.Common.Base.Helpers.DBHelpers;
using PELSANIA.RALSAVEL.Common.Model.WaproUpdate;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace PELSANIA.RALSAVEL.Common.Core.RalsavelUpdate
{
    public class RalsavelUpdateViewModel
    {
        public ProductCodeId ProductCodeId { get; private set; }
        public int CompanyId { get; private set; }
        /// <summary>
        /// The name of whatever database the given connection targets; it is the key for the GUID
        /// lookup.
        /// </summary>
        public string DbName { get => DbConnection.Database; }
        public DatabaseGuid DatabaseGuid { get; private set; }
        /// <summary>
        /// Static and mutable: changing it sends every later query of every instance to another
        /// database name.
        /// </summary>
        public static string RalsavelUpdateDbName = "RALSAVEL_UPDATE";

        public IDbConnection DbConnection { get; private set; }

        public RalsavelUpdateViewModel(ProductCodeId productCodeId, int companyId, IDbConnection dBConnection)
        {
            this.ProductCodeId = productCodeId;
            this.CompanyId = companyId;
            this.DbConnection = dBConnection;
            // Must come after the connection is assigned, because the lookup reads DbName from
            // DbConnection.
            this.DatabaseGuid = GetDataBaseGuid();
        }

        public Job GetJob(string jobName)
        {
            try
            {
                // The database name, the product code as its integer value and the company id are
                // formatted into the text; the GUID and job name are passed as parameters.
                string query = string.Format
                                (@"Select job_id
                                    ,job_name
                                    ,category_id
                                    ,prev_run
                                    ,next_run
                                    ,predefined
                                    ,use_guid_user
                                    ,general
                                    ,database_guid
                                    ,guid_user
                                    ,user_name
                                    ,prg_kod
                                    ,company_name
                                    ,company_id
                                    ,job_key
                                    ,enabled
                                    ,running 
                                From {0}.dbo.WAPROERP_US_JOBS
                                Where database_guid = @databaseGuid
                                  And job_name = @jobName
                                  And prg_kod = {1}
                                  And company_id = {2}", RalsavelUpdateDbName, (int)ProductCodeId, CompanyId);

                // A null GUID or job name is sent as an empty string, so each parameter has a
                // value.
                var list = GetRecords<Job>(query,
                    new SqlParameter("@databaseGuid", (object)DatabaseGuid.Guid ?? string.Empty),
                    new SqlParameter("@jobName", (object)jobName ?? string.Empty));
                // Exactly one row is required. No rows or several rows raise an exception, which
                // the catch below wraps with the job name and update database name.
                if (list.Count == 0)
                    throw new Exception("Brak zadania '" + jobName + "'");
                if (list.Count > 1)
                    throw new Exception("Zadanie o nazwie '" + jobName + "' występuje więcej niż jeden raz.");

                Job job = list.FirstOrDefault();

                return job;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd pobrania informacji o zadaniu '" + jobName + "' z bazy danych '" + RalsavelUpdateDbName + "'.", ex);
            }
        }

        private DatabaseGuid GetDataBaseGuid()
        {
            try
            {
                string query = "Select database_guid, database_name, database_id From " + RalsavelUpdateDbName + ".dbo.WAPROERP_US_DATABASE_GUIDS Where database_name = @databaseName";
                var list = GetRecords<DatabaseGuid>(query, new SqlParameter("@databaseName", (object)DbName ?? string.Empty));
                if (list.Count == 0)
                    throw new Exception("Brak informacji o bazie danych '" + DbName + "'");
                if (list.Count > 1)
                    throw new Exception("Baza o nazwie '" + DbName + "' występuje więcej niż jeden raz.");

                DatabaseGuid data = list.FirstOrDefault();

                return data;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd pobrania informacji o bazie danych z bazy danych '" + RalsavelUpdateDbName + "'.", ex);
            }
        }

        /// <summary>
        /// The connection must be a SqlConnection because of the cast. Every row of the reader is
        /// mapped into a new T through DBMapper.
        /// </summary>
        private List<T> GetRecords<T>(string query, params SqlParameter[] parameters) where T : class, new()
        {
            List<T> list = new List<T>();

            if (DbConnection.State == ConnectionState.Closed)
                DbConnection.Open();

            using (SqlCommand command = new SqlCommand(query, (SqlConnection)DbConnection))
            {
                command.CommandType = CommandType.Text;
                command.Parameters.AddRange(parameters);
                SqlDataReader reader = command.ExecuteReader();

                DBMapper<T> mapper = new DBMapper<T>();
                list.AddRange(mapper.MapFromReader(reader));
            }

            // Closes the connection after a successful read even if it was open before the call,
            // so callers cannot rely on it staying open.
            DbConnection.Close();

            return list;
        }
    }
}
