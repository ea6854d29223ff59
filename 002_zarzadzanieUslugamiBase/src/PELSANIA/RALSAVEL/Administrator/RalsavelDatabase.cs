/*
 * Wraps one SQL Server connection in a designer component with an open and close lifecycle. Open
 * first closes any earlier connection and lets BeforeOpen cancel. It then opens a SqlConnection,
 * sets IsOpened and connects every registered IRalsavelDatabaseConnectable; Close undoes these
 * steps behind a cancellable BeforeClose. The connection string comes either from the component
 * itself or from an attached RalsavelAdmin's parameters, and the two setters refuse to combine
 * them. With AdminAutoOpenClose, the admin's login and logout events close the database and reopen
 * it after login, while the query methods read session and server facts over the open Connection.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Diagnostics;
using System.Collections.Generic;
using System.ServiceProcess;
using System.Management;
using System.Data;
using System.Data.SqlClient;

using DevExpress.Xpo;
using DevExpress.Data;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Helpers;
using DevExpress.Xpo.Metadata;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Administrator
{
    /// <summary>
    /// RALSAVEL baza danych
    /// </summary>
    [DebuggerDisplay("{ToString(),nq}")]
    public class RalsavelDatabase : Component
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RalsavelDatabase() : base()
        {
            // Every other constructor chains here, so Register, UnRegister and the connect loops
            // never meet a null list.
            components = new List<IRalsavelDatabaseConnectable>();
        }

        /// <summary>
        /// Costructor.
        /// </summary>
        public RalsavelDatabase(string connectionString) : this()
        {
            // Goes through the property setter, which throws on a null or empty string.
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Konstruktor wewnętrzny.
        /// </summary>
        internal RalsavelDatabase(RalsavelAdmin ralsavelAdmin) : this()
        {
            // Goes through the RalsavelAdmin setter, so the admin's login and logout events are
            // hooked from the start; nothing is opened here, and with AdminAutoOpenClose the
            // admin's AfterLogin opens it.
            RalsavelAdmin = ralsavelAdmin;
        }
        
        /// <summary>
        /// Otwiera baze danych.
        /// </summary>
        public virtual void Open()
        {            
            // Jeżeli baza jest już otwrta to zamknij.
            Close();
            
            // Cancelling BeforeOpen leaves the database closed, because the Close above has
            // already run.
            if (beforeOpen != null)
            {
                CancelEventArgs e = new CancelEventArgs();

                beforeOpen(this, e);

                if (e.Cancel) return;
            }

            // Otwórz połączenie SQL.
            Connection = new SqlConnection(ConnectionString);
            // If this throws, IsOpened stays false, no component is connected and AfterOpen is not
            // raised.
            Connection.Open();

            // Set before ConnectComponents so components connected in that loop already see an
            // open database.
            IsOpened = true;

            // Podłącz komponenty.
            ConnectComponents();

            if (afterOpen != null)
                afterOpen(this, new EventArgs());
        }

        /// <summary>
        /// Zamyka baze danych.
        /// </summary>
        public virtual void Close()
        {
            // Closing a database that is not open does nothing and raises no events, which lets
            // Open and the setters call Close unconditionally.
            if (IsOpened)
            {
                if (beforeClose != null)
                {
                    CancelEventArgs e = new CancelEventArgs();

                    beforeClose(this, e);

                    // A cancelled close leaves the connection, the components and IsOpened
                    // untouched.
                    if (e.Cancel) return;
                }

                // Rozłącz komponenty.
                DisconnectComponents();

                // Zamknij połączenie SQL.
                if (Connection != null)
                {
                    // ClearPool empties the pool for this connection's string, so the physical
                    // connections go away with Close instead of staying pooled.
                    SqlConnection.ClearPool(Connection);
                    Connection.Close();
                    Connection.Dispose();
                }
                Connection = null;

                IsOpened = false;

                if (afterClose != null) 
                    afterClose(this, new EventArgs());
            }
        }

        /// <summary>
        /// Rejestruje komponent podłączany do bazy danych.
        /// </summary>
        public void Register(IRalsavelDatabaseConnectable component)
        {
            // Null and already registered components are ignored, so registering twice still gives
            // one list entry and one Disposed handler.
            if (component == null) return;
            if (components.Contains(component)) return;

            components.Add(component);
            // Hooking Disposed makes a disposed component unregister itself through
            // ComponentDisposed.
            component.Disposed += this.ComponentDisposed;

            // A component registered while the database is open is connected at once; otherwise it
            // waits for the next Open.
            if (IsOpened) component.ConnectToDatabase(this);
        }

        /// <summary>
        /// Wyrejestrowuje komponent.
        /// </summary>
        public void UnRegister(IRalsavelDatabaseConnectable component)
        {
            if (component == null) return;
            if (!components.Contains(component)) return;

            // Disconnecting comes before removal so an open database never keeps a component
            // connected after it left the list.
            if (IsOpened) component.DisconnectFromDatabase(this);
            component.Disposed -= this.ComponentDisposed;
            components.Remove(component);
        }

        /// <summary>
        /// Na serwerze SQL, pobiera SPID (Server Process Id).
        /// </summary>
        public Int16 GetSPID()
        {
            // Needs an open Connection; @@SPID is a smallint, which matches the Int16 cast.
            using (SqlCommand command = new SqlCommand("Select @@SPID", this.Connection))
            {
                return (Int16)command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Na serwerze SQL, pobiera nazwę bieżącej sesji.
        /// </summary>
        public string GetHostName()
        {
            // Needs an open Connection; returns the workstation name the client sent when
            // connecting.
            using (SqlCommand command = new SqlCommand("Select HOST_NAME()", this.Connection))
            {
                return (string)command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Na serwerze SQL, pobiera ID bieżącej sesji.
        /// </summary>
        public string GetHostID()
        {
            using (SqlCommand command = new SqlCommand("Select HOST_ID()", this.Connection))
            {
                return (string)command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Na serwerze SQL, pobiera adres sieciowy klienta.
        /// </summary>
        public string GetClientNetAddress()
        {
            // CONNECTIONPROPERTY returns the client's address as this server connection sees it.
            using (SqlCommand command = new SqlCommand("Select CONNECTIONPROPERTY('client_net_address')", this.Connection))
            {
                return (string)command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Pobiera nazwę serwera na którym znajduje się substrukura
        /// </summary>
        public string GetServerName()
        {
            string serverName = "";
            string instanceName = null;
            // Both properties arrive in one row; InstanceName is NULL for a default instance, and
            // ToString turns that DBNull into an empty string.
            using (SqlCommand command = new SqlCommand("Select SERVERPROPERTY('ServerName'), SERVERPROPERTY('InstanceName') ;", this.Connection))
            {
                using (var dr = command.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        serverName = (string)dr.GetValue(0) ?? "";
                        instanceName = dr.GetValue(1).ToString() ?? "";
                    }
                }
            }

            // The configured name is the admin's Server parameter when an admin is attached,
            // otherwise the DataSource of the open connection.
            string configuredServer = this.RalsavelAdmin != null ? this.RalsavelAdmin.Parametry.Server : this.Connection.DataSource;
            // Removes the instance suffix only when the configured server name does not contain
            // it. Example: the server reports "HOST\INST" with instance "INST"; a configured
            // "HOST\INST" keeps "HOST\INST", while an alias "DBALIAS" gives "HOST".
            if (!configuredServer.ToUpper().Contains("\\" + instanceName.ToUpper()))
            {// w przypadku domyślnej instancji InstanceName jest null będzie puste
                serverName = serverName.Replace("\\" + instanceName, "");
            }
            return serverName;
        }

        /// <summary>
        /// Podłącza komponenty.
        /// </summary>
        protected virtual void ConnectComponents()
        {
            // Components are connected in registration order; one bound to another thread is
            // reached through its Invoke, which waits until ConnectToDatabase has finished there.
            foreach (var component in components)
            {
                if (component.InvokeRequired)
                    component.Invoke(new Action(() =>
                        {
                            component.ConnectToDatabase(this);
                        }), null);
                else
                    component.ConnectToDatabase(this);
            }
        }

        /// <summary>
        /// Odłącza komponenty.
        /// </summary>
        protected virtual void DisconnectComponents()
        {
            // Same marshalling as ConnectComponents; an exception from any component stops the
            // loop and propagates out of Close before the connection is closed.
            foreach (var component in components)
            {
                if (component.InvokeRequired) 
                    component.Invoke(new Action(() => 
                        {
                            component.DisconnectFromDatabase(this);
                        }), null);
                else
                    component.DisconnectFromDatabase(this);
            }
        }
        
        /// <summary>
        /// Zdarzenie przed usunięciem komponentu.
        /// </summary>
        private void ComponentDisposed(object sender, EventArgs e)
        {
            // The cast yields null for any other sender, which UnRegister ignores.
            UnRegister(sender as IRalsavelDatabaseConnectable);
        }

        /// <summary>
        /// ConnectionString lub RalsavelAdmin.
        /// </summary>
        public override string ToString()
        {
            // Supplies the text shown by the DebuggerDisplay attribute on the class.
            if (RalsavelAdmin == null)
                return ConnectionString;
            else
                return RalsavelAdmin.ToString();
        }

        /// <summary>
        /// Dispose. Closing and detaching run on an explicit Dispose only: on the finalizer thread,
        /// Close would raise events and reach sessions and components that may be gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
                // Assigning null through the setter removes this database's handlers from the old
                // admin's login and logout events.
                RalsavelAdmin = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Zdarzenie przed zalogowaniem.
        /// </summary>
        private void RalsavelAdmin_BeforeLogin(object sender, CancelEventArgs e)
        {
            // With AdminAutoOpenClose off, logins leave the database as it is.
            if (AdminAutoOpenClose)
            {
                try
                {
                    Close();
                }
                catch
                {
                    // A failing Close marks the login cancelled and still rethrows, so whoever
                    // raised BeforeLogin sees both the flag and the exception.
                    e.Cancel = true;
                    throw;
                }
            }
        }

        /// <summary>
        /// Zdarzenie po zalogowaniu.
        /// </summary>
        private void RalsavelAdmin_AfterLogin(object sender, EventArgs e)
        {
            // Open reads ConnectionString again, so it uses whatever the admin's parameters hold
            // after the login.
            if (AdminAutoOpenClose) Open();
        }

        /// <summary>
        /// Zdarzenie przed wylogowaniem.
        /// </summary>
        private void RalsavelAdmin_BeforeLogout(object sender, CancelEventArgs e)
        {
            if (AdminAutoOpenClose)
            {
                try
                {
                    Close();
                }
                catch
                {
                    // Same cancel-and-rethrow rule as for BeforeLogin.
                    e.Cancel = true;
                    throw;
                }
            }
        }

        /// <summary>
        /// Zdarzenie po wylogowaniu.
        /// </summary>
        private void RalsavelAdmin_AfterLogout(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Jeżeli ma być używany ralsavelAdmin, należy go przypisać w settingsie na designerze
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string connectionString = null;
        /// <summary>
        /// While an admin is attached the getter reads the admin's parameters and the local field
        /// is ignored; the setter only accepts a value while no admin is attached.
        /// </summary>
        [Category("Connection"), Description("Łańcuch połączenia do bazy danych."),
         DefaultValue(null)]
        public string ConnectionString
        {
            get
            {                
                if (RalsavelAdmin == null) return connectionString;
                else return RalsavelAdmin.Parametry.ConnectionString;
            }
            set
            {
                if (RalsavelAdmin != null)
                {
                    throw new Exception("Can't set connection string, RalsavelAdmin is used!");
                }
                if(value == null || value == "")
                    throw new Exception("Can't set empty connection string!");

                // The open connection is closed and components disconnected before the new string
                // is stored, so the next Open uses the new value.
                Close();

                connectionString = value;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Boolean adminAutoOpenClose = true;
        /// <summary>
        /// When true, assigning RalsavelAdmin closes the database, and the admin's BeforeLogin and
        /// BeforeLogout close it while AfterLogin reopens it.
        /// </summary>
        [Category("Connection"), Description("Baza danych jest otwierana i zamykana przez RalsavelAdmin.")]
        public Boolean AdminAutoOpenClose
        {
            get { return adminAutoOpenClose; }
            set { adminAutoOpenClose = value; }
        }

        [Category("Connection"), Description("Instancja RalsavelAdmin obsługująca baze danych."),
         DefaultValue(null)]
        internal RalsavelAdmin RalsavelAdmin
        {
            get { return ralsavelAdmin; }
            set
            {
                // An admin can only be attached while the local string is null or empty; clearing
                // the admin with null is always allowed.
                if (value != null && connectionString != null && connectionString != "")
                {
                    throw new Exception("Can't set RalsavelAdmin, connection string is used!");
                }
                // STARY RalsavelAdmin
                // Wyrejstruj zdarzenia.
                if (ralsavelAdmin != null)
                {
                    // Old handlers are removed first so the previous admin can no longer open or
                    // close this database.
                    ralsavelAdmin.BeforeLogin -= this.RalsavelAdmin_BeforeLogin;
                    ralsavelAdmin.AfterLogin -= this.RalsavelAdmin_AfterLogin;
                    ralsavelAdmin.BeforeLogout -= this.RalsavelAdmin_BeforeLogout;
                    ralsavelAdmin.AfterLogout -= this.RalsavelAdmin_AfterLogout;
                }

                // Dostęp do bazy danych zależny od loginu.
                if (AdminAutoOpenClose) Close();

                // Ustaw Admin.
                ralsavelAdmin = value;

                // NOWY RalsavelAdmin
                // Zarejstruj zdarzenia.
                if (ralsavelAdmin != null)
                {
                    // The new admin's handlers take over; the database is not opened here but on
                    // the admin's next AfterLogin.
                    ralsavelAdmin.BeforeLogin += this.RalsavelAdmin_BeforeLogin;
                    ralsavelAdmin.AfterLogin += this.RalsavelAdmin_AfterLogin;
                    ralsavelAdmin.BeforeLogout += this.RalsavelAdmin_BeforeLogout;
                    ralsavelAdmin.AfterLogout += this.RalsavelAdmin_AfterLogout;
                }
            }
        }

        #region Połączenie.

        /// <summary>
        /// Cache for ServerName; null or blank makes the next read query the server.
        /// </summary>
        private string fServerName = null;

        /// <summary>
        /// Pobiera nazwę serwera na którym znajduje się substruktura
        /// </summary>
        public string ServerName
        {
            get
            {
                // Close and Open do not clear the cache, so after the first non-blank result the
                // server is not queried again.
                if (string.IsNullOrWhiteSpace(fServerName))
                {
                    fServerName = GetServerName();
                }
                return fServerName;
            }
        }

        /// <summary>
        /// Baza danych jest otwarta.
        /// </summary>
        [Category("Connection"), Description("Połączenie do bazy danych jest otwarte.")]
        public Boolean IsOpened { get; protected set; }

        /// <summary>
        /// Private to this class, so a derived class keeps its own list of components.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        List<IRalsavelDatabaseConnectable> components = null;

        /// <summary>
        /// SqlConnection.
        /// </summary>
        [Browsable(false)]
        public SqlConnection Connection { get; protected set; }

        #endregion

        #region Eventy.

        /// <summary>
        /// The backing delegates are protected so an overriding Open or Close can raise the events
        /// itself with the same cancel checks.
        /// </summary>
        protected CancelEventHandler beforeOpen = null;

        /// <summary>
        /// Zdarzenie przed otwarciem baza danych.
        /// </summary>
        [Category("Open/Close"), Description("Zdarzenie przed otwarciem bazy danych.")]
        public event CancelEventHandler BeforeOpen
        {
            add { beforeOpen += value; }
            remove { beforeOpen -= value; }
        }

        protected EventHandler afterOpen = null;

        /// <summary>
        /// Zdarzenie po otwarciu bazy danych.
        /// </summary>
        [Category("Open/Close"), Description("Zdarzenie po otwarciu bazy danych.")]
        public event EventHandler AfterOpen
        {
            add { afterOpen += value; }
            remove { afterOpen -= value; }
        }

        protected CancelEventHandler beforeClose = null;

        /// <summary>
        /// Zdarzenie przed zamknięciem bazy danych.
        /// </summary>
        [Category("Open/Close"), Description("Zdarzenie przed zamknięciem bazy danych.")]
        public event CancelEventHandler BeforeClose
        {
            add { beforeClose += value; }
            remove { beforeClose -= value; }
        }

        protected EventHandler afterClose = null;

        /// <summary>
        /// Zdarzenie po zamknięciu bazy danych.
        /// </summary>
        [Category("Open/Close"), Description("Zdarzenie po zamknięciu bazy danych.")]
        public event EventHandler AfterClose
        {
            add { afterClose += value; }
            remove { afterClose -= value; }
        }

        #endregion

        // Pola.
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        RalsavelAdmin ralsavelAdmin = null;
    }
}
