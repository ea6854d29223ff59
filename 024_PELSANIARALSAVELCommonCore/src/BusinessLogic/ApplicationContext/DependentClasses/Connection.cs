/*
 * Turns a connection string in one of two formats into a SqlConnection, choosing the parser by
 * product code. It also exposes the server, database, login and password it parsed. OFFI and PRYM
 * use a positional comma-separated format, while Fakturka, RCP and PRWNET go through key/value
 * parsing. Both paths finish in SetConnectionProperties, so the public properties always match the
 * connection string that was built. The connection is created here but not opened.
 */
using PELSANIA.RALSAVEL.Common.Base.Extensions;
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace PELSANIA.RALSAVEL.Common.Core.BusinessLogic.ApplicationContext.DependentClasses
{															
	public class Connection
	{
		public IDbConnection DbConnection { get; private set; }

		public String Server { get; private set; }

		public String DataBase { get; private set; }

		public String Login { get; private set; }

		public String Password { get; private set; }

		/// <summary>
		/// Copied to ConnectTimeout only on the key/value path; in SqlClient, 0 means wait with no
		/// time limit.
		/// </summary>
		private readonly Int32 ConnectionTimeout = 0;

		public Connection(string connectionString, ProductCodeId productCodeId)
		{
			// A null or empty string throws ArgumentException before any product-specific parsing.
			if(String.IsNullOrEmpty(connectionString))
				throw new ArgumentException(String.Format("Parametr '{0}' jest wymagany", nameof(connectionString)));

			switch (productCodeId)
			{
				case ProductCodeId.OFFI:
				case ProductCodeId.PRYM:
					DbConnection = CreateFromClarionConnectionString(connectionString);
					break;

				case ProductCodeId.Fakturka: // 027 sets Fakturka; its host sends "initial catalog=...; data source=..."
				case ProductCodeId.RCP:
					DbConnection = CreateFromBuilderConnectionString(connectionString);
					break;
				case ProductCodeId.PRWNET:
					DbConnection = CreateFromBuilderConnectionString(connectionString);
					break;
				// Any other product code throws, so each supported product needs a case here.
				default:
					throw new ArgumentException(String.Format("Nieobsługiwana wartość parametru '{0}'", nameof(productCodeId)));
			}
		}

		private IDbConnection CreateAccessDbConnection(String connectionString)
		{
			return new OleDbConnection(connectionString);
		}

		private IDbConnection CreateFromClarionConnectionString(String connectionString)
		{
			String value;

			// Only the text before the first semicolon is used, split by commas into server,
			// database, login and password. For example, "srv,db,u,p;x" gives DataSource srv,
			// InitialCatalog db, UserID u, Password p. "srv,db" switches to integrated security,
			// and "srv" alone throws because the database is missing.
			String[] parms = connectionString.Split(';');
			String[] sqlParms = parms[0].Split(',');

			SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder();

			sqlConnectionStringBuilder.DataSource = sqlParms.TryGetValue(0, out value) ? value : throw new ArgumentException("Nazwa serwera jest wymagana.");
			sqlConnectionStringBuilder.InitialCatalog = sqlParms.TryGetValue(1, out value) ? value : throw new ArgumentException("Nazwa bazy danych jest wymagana.");

			// A login at index 2 makes a password at index 3 mandatory. With no login, Windows
			// integrated security is used instead.
			if(sqlParms.TryGetValue(2, out value))
			{
				sqlConnectionStringBuilder.UserID = value;
				sqlConnectionStringBuilder.Password = sqlParms.TryGetValue(3, out value) ? value : throw new ArgumentException("Hasło użytkownika jest wymagane.");
			}
			else
				sqlConnectionStringBuilder.IntegratedSecurity = true;

			SetConnectionProperties(sqlConnectionStringBuilder);

			return new SqlConnection(sqlConnectionStringBuilder.ConnectionString);
		}

		private IDbConnection CreateFromBuilderConnectionString(String connectionString)
		{
			// DbConnectionStringBuilder matches keys without regard to case, so "Data Source" and
			// "data source" are found alike.
			DbConnectionStringBuilder dbConnectionStringBuilder = new DbConnectionStringBuilder();
			dbConnectionStringBuilder.ConnectionString = connectionString;
			SqlConnectionStringBuilder sqlConnectionStringBuilder = new SqlConnectionStringBuilder();

			Object value = null;
			// When an "Extended properties" key exists, the builder is reloaded from that value,
			// and server, database, uid and pwd are read from inside it. For example, Extended
			// properties="server=s;database=d;uid=u;pwd=p" yields s, d, u and p. Missing keys
			// become empty strings instead of throwing, unlike the comma-separated path.
			if(dbConnectionStringBuilder.ContainsKey("Extended properties"))
			{
				dbConnectionStringBuilder.ConnectionString = dbConnectionStringBuilder.TryGetValue("Extended properties", out value) ? value.ToString() : "";
				sqlConnectionStringBuilder.DataSource = dbConnectionStringBuilder.TryGetValue("server", out value) ? value.ToString() : "";
				sqlConnectionStringBuilder.InitialCatalog = dbConnectionStringBuilder.TryGetValue("database", out value) ? value.ToString() : "";

				if(dbConnectionStringBuilder.TryGetValue("uid", out value))
				{
					sqlConnectionStringBuilder.UserID = value.ToString();
					sqlConnectionStringBuilder.Password = dbConnectionStringBuilder.TryGetValue("pwd", out value) ? value.ToString() : "";
				}
				else
					sqlConnectionStringBuilder.IntegratedSecurity = true;
			}
			else
			{
				// Without extended properties, the standard key names are read, and missing values
				// again default to empty strings.
				sqlConnectionStringBuilder.DataSource = dbConnectionStringBuilder.TryGetValue("data source", out value) ? value.ToString() : "";
				sqlConnectionStringBuilder.InitialCatalog = dbConnectionStringBuilder.TryGetValue("initial catalog", out value) ? value.ToString() : "";

				if(dbConnectionStringBuilder.TryGetValue("user id", out value))
				{
					sqlConnectionStringBuilder.UserID = value.ToString();
					sqlConnectionStringBuilder.Password = dbConnectionStringBuilder.TryGetValue("password", out value) ? value.ToString() : "";
				}
				else
					sqlConnectionStringBuilder.IntegratedSecurity = true;
			}

			// Timeout and application name are set only on this path; the comma-separated path
			// keeps the builder defaults.
			sqlConnectionStringBuilder.ConnectTimeout = ConnectionTimeout;
			sqlConnectionStringBuilder.ApplicationName = String.Format("RALSAVEL Businesslink");

			SetConnectionProperties(sqlConnectionStringBuilder);

			return new SqlConnection(sqlConnectionStringBuilder.ConnectionString);
		}

		private void SetConnectionProperties(SqlConnectionStringBuilder sqlConnectionStringBuilder)
		{
			// Copies the builder values so the public properties match the connection string.
			// Under integrated security, Login and Password are empty strings.
			this.Server = sqlConnectionStringBuilder.DataSource;
			this.DataBase = sqlConnectionStringBuilder.InitialCatalog;
			this.Login = sqlConnectionStringBuilder.UserID;
			this.Password = sqlConnectionStringBuilder.Password;
		}
	}
}
