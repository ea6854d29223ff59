/*
 * Adds a DevExpress XPO layer on top of the SQL Server database component. Open builds a
 * ReflectionDictionary from DataStoreSchema, an array of XPClassInfo, Type or Assembly. It then
 * wraps the open SqlConnection in an XPO connection provider that expects the schema to exist
 * already and puts a ThreadSafeDataLayer on it before connecting components. Sessions and units of
 * work from the factory methods stay in Sessions until disposed, and Close rolls back, closes and
 * disposes those still there, then releases the data layers and the connection. XPO-aware
 * components register in a second list that is connected after the base list and disconnected
 * before it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Transactions;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Helpers;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.Metadata.Helpers;

namespace PELSANIA.RALSAVEL.Administrator
{
    /// <summary>
    /// RALSAVEL XPO baza danych
    /// </summary>
    public class RalsavelXPDatabase : RalsavelDatabase, IXPDictionaryProvider
    {
        /// <summary>
        /// Only this constructor builds a Dictionary up front; Open replaces it with one built from
        /// DataStoreSchema.
        /// </summary>
        public RalsavelXPDatabase()
            : base()
        {
            components = new List<IRalsavelXPDatabaseConnectable>();
            Sessions = new List<Session>();

            // Default dictionary - executing assembly
            Dictionary = new ReflectionDictionary();
            // GetExecutingAssembly returns the assembly containing this class, so its persistent
            // classes form the default schema.
            Dictionary.GetDataStoreSchema(new System.Reflection.Assembly[] { System.Reflection.Assembly.GetExecutingAssembly() });
            // Kept as the schema so Open loads the same assembly's classes when it rebuilds the
            // dictionary.
            DataStoreSchema = new System.Reflection.Assembly[] { System.Reflection.Assembly.GetExecutingAssembly() };
        }

        public RalsavelXPDatabase(string connectionString, params XPClassInfo[] types)
            : base(connectionString)
        {
            components = new List<IRalsavelXPDatabaseConnectable>();
            Sessions = new List<Session>();

            // An XPClassInfo[] fits into object[] by array covariance; Open checks the runtime
            // array type to choose the matching GetDataStoreSchema overload.
            DataStoreSchema = types;
        }

        public RalsavelXPDatabase(string connectionString, params Type[] types)
            : base(connectionString)
        {
            components = new List<IRalsavelXPDatabaseConnectable>();
            Sessions = new List<Session>();

            DataStoreSchema = types;
        }

        public RalsavelXPDatabase(string connectionString, params System.Reflection.Assembly[] assemblies)
            : base(connectionString)
        {
            components = new List<IRalsavelXPDatabaseConnectable>();
            Sessions = new List<Session>();

            DataStoreSchema = assemblies;
        }

        /// <summary>
        /// Konstruktor wewnętrzny.
        /// </summary>
        internal RalsavelXPDatabase(RalsavelAdmin ralsavelAdmin, params XPClassInfo[] types) : base(ralsavelAdmin)
        {
            components = new List<IRalsavelXPDatabaseConnectable>();
            Sessions = new List<Session>();

            DataStoreSchema = types;
        }

        /// <summary>
        /// Konstruktor wewnętrzny.
        /// </summary>
        internal RalsavelXPDatabase(RalsavelAdmin ralsavelAdmin, params Type[] types) : base(ralsavelAdmin)
        {
            components = new List<IRalsavelXPDatabaseConnectable>();
            Sessions = new List<Session>();
            
            DataStoreSchema = types;

        }

        /// <summary>
        /// Konstruktor wewnętrzny.
        /// </summary>
        internal RalsavelXPDatabase(RalsavelAdmin ralsavelAdmin, params System.Reflection.Assembly[] assemblies) : base(ralsavelAdmin)
        {
            components = new List<IRalsavelXPDatabaseConnectable>();
            Sessions = new List<Session>();

            DataStoreSchema = assemblies;
        }

        /// <summary>
        /// Runs on the finalizer thread, so it leaves Close, its event handlers and other objects
        /// alone, as Dispose(false) does.
        /// </summary>
        ~RalsavelXPDatabase()
        {
            Dispose(false);
        }

        /// <summary>
        /// Otwiera baze danych.
        /// </summary>
        public override void Open()
        {
            // Jeżeli baza jest już otwrta to zamknij.
            Close();

            // Repeats the base Open instead of calling it, so the dictionary, provider and data
            // layer are in place before IsOpened is set and components connect.
            if (beforeOpen != null)
            {
                CancelEventArgs e = new CancelEventArgs();

                beforeOpen(this, e);

                if (e.Cancel) return;
            }

            // Otwórz połączenie SQL.
            Connection = new SqlConnection(ConnectionString);
            Connection.Open();

            // Przygotuj dictionary.
            Dictionary = new ReflectionDictionary();

            // A schema of any other type leaves the dictionary without persistent classes.
            if (DataStoreSchema is XPClassInfo[])
                Dictionary.GetDataStoreSchema((XPClassInfo[])DataStoreSchema);
            else if (DataStoreSchema is Type[])
                Dictionary.GetDataStoreSchema((Type[])DataStoreSchema);
            else if (DataStoreSchema is System.Reflection.Assembly[])
                Dictionary.GetDataStoreSchema((System.Reflection.Assembly[])DataStoreSchema);

            // Utwórz connection provider.
            ConnectionProvider = XpoDefault.GetConnectionProvider(Connection, AutoCreateOption.SchemaAlreadyExists);

            // Utwórz zależną od sesji warstwę dostępu do danych XPO.
            DataLayer = new ThreadSafeDataLayer(Dictionary, ConnectionProvider);

            // Set only after DataLayer exists, so components connected next can create sessions
            // over it.
            IsOpened = true;

            // Podłącz komponenty.
            ConnectComponents();

            if (afterOpen != null)
                afterOpen(this, new EventArgs());
        }

        /// <summary>
        /// Zamyka baze danych.
        /// </summary>
        public override void Close()
        {
            // Same guard and cancellation as the base Close; a cancelled close keeps sessions and
            // data layers alive.
            if (IsOpened)
            {
                if (beforeClose != null)
                {
                    CancelEventArgs e = new CancelEventArgs();

                    beforeClose(this, e);

                    if (e.Cancel) return;
                }

                // Rozłącz komponenty.
                DisconnectComponents();

                // Each session's Disposed handler is removed before session.Dispose, so
                // SessionDisposed does not change Sessions while ForEach walks it; the list is
                // cleared afterwards. An open transaction is rolled back before the session's
                // connection is closed.
                Sessions.ForEach(delegate(Session session)
                {
                    if (session != null)
                    {
                        session.Disposed -= this.SessionDisposed;
                        if (session.Connection != null)
                        {
                            if (session.InTransaction) session.RollbackTransaction();
                            session.Connection.Close();
                            session.Connection.Dispose();
                        }
                        session.Dispose();
                    }
                });
                Sessions.Clear();


                // In memory data layer
                if (inMemoryDataLayer != null)
                {
                    // Dropping the cached in-memory layer makes the next InMemoryDataLayer read
                    // after reopening build one on the new Dictionary.
                    inMemoryDataLayer.Dispose();
                    inMemoryDataLayer = null;
                }

                // Zwolnij zasoby.
                if (DataLayer != null)
                    DataLayer.Dispose();
                DataLayer = null;


                ConnectionProvider = null;
                Dictionary = null;

                // Zamknij połączenie SQL.
                if (Connection != null)
                {
                    // As in the base class, ClearPool drops the pooled connections for this string
                    // before the connection is closed.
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
        /// Backing field for the lazily created InMemoryDataLayer.
        /// </summary>
        IDataLayer inMemoryDataLayer = null;

        /// <summary>
        /// XPO-aware components, kept apart from the base class's private list; the Register and
        /// UnRegister overloads here work on this list only.
        /// </summary>
        List<IRalsavelXPDatabaseConnectable> components = null;

        /// <summary>
        /// Rejestruje komponent podłączany do bazy danych.
        /// </summary>
        public void Register(IRalsavelXPDatabaseConnectable component)
        {
            // Same rules as the base Register: nulls and duplicates are ignored, and an open
            // database connects the component at once.
            if (component == null) return;
            if (components.Contains(component)) return;

            components.Add(component);
            component.Disposed += this.ComponentDisposed;

            if (IsOpened) component.ConnectToDatabase(this);
        }

        /// <summary>
        /// Wyrejestrowuje komponent.
        /// </summary>
        public void UnRegister(IRalsavelXPDatabaseConnectable component)
        {
            if (component == null) return;
            if (!components.Contains(component)) return;

            if (IsOpened) component.DisconnectFromDatabase(this);
            component.Disposed -= this.ComponentDisposed;
            components.Remove(component);
        }

        /// <summary>
        /// Podłącza komponenty.
        /// </summary>
        protected override void ConnectComponents()
        {
            // Base components are connected first and these second; DisconnectComponents undoes it
            // in the reverse order.
            base.ConnectComponents();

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
        protected override void DisconnectComponents()
        {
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

            // Base components are disconnected last, mirroring ConnectComponents.
            base.DisconnectComponents();
        }

        /// <summary>
        /// Zdarzenie przed usunięciem komponentu.
        /// </summary>
        private void ComponentDisposed(object sender, EventArgs e)
        {
            // Senders that are not XPO-aware components cast to null, which UnRegister ignores.
            UnRegister(sender as IRalsavelXPDatabaseConnectable);
        }

        protected void SessionDisposed(object sender, EventArgs e)
        {
            // Runs when a session handed out by the factory methods is disposed, so Sessions keeps
            // only sessions still in use.
            Sessions.Remove((Session)sender);
        }

        public Session GetNewSession(IDataLayer dataLayer = null, LockingOption lockingOption = LockingOption.Optimistic)
        {            
            // A passed layer, such as InMemoryDataLayer, is used instead of DataLayer; either way
            // the session is tracked and closed by Close.
            var session = new Session(dataLayer ?? this.DataLayer);
            Sessions.Add(session);
            session.LockingOption = lockingOption;
            session.TrackPropertiesModifications = true;
            session.Disposed += this.SessionDisposed;
            return session;
        }

        public UnitOfWork GetNewUnitOfWork(IDataLayer dataLayer = null, LockingOption lockingOption = LockingOption.Optimistic)
        {
            // Same locking, modification tracking and Sessions bookkeeping as GetNewSession, for a
            // UnitOfWork.
            var unitOfWork = new UnitOfWork(dataLayer ?? this.DataLayer);
            unitOfWork.LockingOption = lockingOption;
            unitOfWork.TrackPropertiesModifications = true; 
            Sessions.Add(unitOfWork);
            unitOfWork.Disposed += this.SessionDisposed;
            return unitOfWork;
        }
        
        /// <summary>
        /// http://documentation.devexpress.com/Xpo/DevExpressXpoExplicitUnitOfWorkTopic.aspx
        /// </summary>        
        public ExplicitUnitOfWork GetNewExplicitUnitOfWork(IDataLayer dataLayer = null, LockingOption lockingOption = LockingOption.Optimistic)
        {
            // Same settings and tracking again, for an ExplicitUnitOfWork.
            var explicitUnitOfWork = new ExplicitUnitOfWork(dataLayer ?? this.DataLayer);
            Sessions.Add(explicitUnitOfWork);
            explicitUnitOfWork.LockingOption = lockingOption;
            explicitUnitOfWork.TrackPropertiesModifications = true;
            explicitUnitOfWork.Disposed += this.SessionDisposed;
            return explicitUnitOfWork;
        }

        /// <summary>
        /// Each call builds a fresh in-memory store whose tables XPO may create from the current
        /// Dictionary; unlike the cached InMemoryDataLayer, Close does not dispose it.
        /// </summary>
        public IDataLayer GetNewInMemoryDataLayer() =>
            new ThreadSafeDataLayer(Dictionary, new InMemoryDataStore(AutoCreateOption.SchemaOnly));

        [Browsable(false)]
        public IDataLayer DataLayer { get; protected set; }

        [Browsable(false)]
        public IDataLayer InMemoryDataLayer { 
            get {
                // Created on the first read and cached until Close disposes it.
                if(inMemoryDataLayer == null)
                    inMemoryDataLayer = GetNewInMemoryDataLayer();
                return inMemoryDataLayer;
            } 
            set { inMemoryDataLayer = value; } 
        }

        [Browsable(false)]
        public XPDictionary Dictionary { get; protected set; }

        /// <summary>
        /// The XPO store over Connection, created in Open and cleared by Close.
        /// </summary>
        [Browsable(false)]
        public IDataStore ConnectionProvider { get; protected set; }
        
        /// <summary>
        /// DevExpress.Xpo.Helpers.BaseDataLayer
        /// http://www.devexpress.com/Support/Center/Example/Details/E1396/how-to-use-native-sql-with-the-orm-ado-net-data-access-layer
        /// </summary>
        public MSSqlConnectionProvider NativeConnectionProvider => ((BaseDataLayer)(DataLayer as ThreadSafeDataLayer))?.ConnectionProvider as MSSqlConnectionProvider;

        /// <summary>
        /// Every session, unit of work and explicit unit of work from the factory methods; each is
        /// removed on Dispose, and Close empties the list.
        /// </summary>
        [Browsable(false)]
        public List<Session> Sessions { get; protected set; }

        /// <summary>
        /// Holds the XPClassInfo[], Type[] or Assembly[] given to the constructor; Open reads it
        /// each time it rebuilds the dictionary.
        /// </summary>
        [Browsable(false)]
        public object[] DataStoreSchema { get; protected set; }
    }
}
