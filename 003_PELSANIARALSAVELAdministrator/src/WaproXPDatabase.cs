/*
 * Extends WaproDatabase with a DevExpress XPO layer. Open builds a SQL connection, fills a fresh
 * ReflectionDictionary from DataStoreSchema, and wraps a connection provider in a
 * ThreadSafeDataLayer. Sessions and units of work from the GetNew methods are tracked in Sessions
 * until they are disposed. Close rolls back and disposes any that are still open, then releases
 * the data layer and the connection. Components of the XP interface have their own list: they are
 * connected after the base components and disconnected before them. DataLayer is set only between
 * Open and Close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Metadata;
using DevExpress.Xpo.Metadata.Helpers;

namespace PELSANIA.RALSAVEL.Administrator
{
  public class WaproXPDatabase : WaproDatabase, IXPDictionaryProvider
  {
    /// <summary>
    /// Globalny dataLayer dla bazy danych.
    /// </summary>
    [Browsable(false)] public IDataLayer DataLayer { get; protected set; }

    /// <summary>
    /// Built once from whatever Dictionary holds at first read; Open and Close do not reset it, but
    /// assigning null makes the next read rebuild it.
    /// </summary>
    private IDataLayer inMemoryDataLayer;
    /// <summary>
    /// Dataslayer dla bazy danych w pamięci.
    /// </summary>
    [Browsable(false)]
    public IDataLayer InMemoryDataLayer 
    {
      get { if (inMemoryDataLayer == null) inMemoryDataLayer = GetNewInMemoryDataLayer(); return inMemoryDataLayer; }
      set { inMemoryDataLayer = value; }
    }

    /// <summary>
    /// Dostawca połączenia.
    /// </summary>
    [Browsable(false)] public IDataStore ConnectionProvider { get; protected set; }

    /// <summary>
    /// Natywny MSSqlConnectionProvider.
    /// </summary>
    public MSSqlConnectionProvider NativeConnectionProvider { get { return (DataLayer as ThreadSafeDataLayer).ConnectionProvider as MSSqlConnectionProvider; } }

    /// <summary>
    /// Słownik obiektów XPO.
    /// </summary>
    [Browsable(false)] public XPDictionary Dictionary { get; protected set; }

    /// <summary>
    /// Obiekty XPO.
    /// </summary>
    [Browsable(false)] public object[] DataStoreSchema { get; protected set; }

    /// <summary>
    /// Lista otwartych sesji.
    /// </summary>
    [Browsable(false)] public List<Session> Sessions { get; protected set; }

    /// <summary>
    /// Kept apart from the base class's private list; the base list holds IWaproDatabaseConnectable
    /// components and is handled by the base Register.
    /// </summary>
    private List<IWaproXPDatabaseConnectable> components;

    /// <summary>
    /// The base constructor assigns no connection string or WaproAdmin, so one must be supplied
    /// before Open.
    /// </summary>
    public WaproXPDatabase()
    {
      components = new List<IWaproXPDatabaseConnectable>();
      Sessions = new List<Session>();
      Dictionary = new ReflectionDictionary();
      // The parameterless form takes its schema from this assembly, so Open builds the dictionary
      // from it.
      Dictionary.GetDataStoreSchema(Assembly.GetExecutingAssembly());
      // Makes Open take the Assembly branch and rebuild the dictionary from this same assembly.
      DataStoreSchema = new Assembly[] { Assembly.GetExecutingAssembly() };
    }

    /// <summary>
    /// The base constructor sets ConnectionString, which calls the overridden Close before Sessions
    /// and components are assigned; this works only because IsOpened is still false then. An empty
    /// or null string throws there.
    /// </summary>
    public WaproXPDatabase(string connectionString, params XPClassInfo[] types)
      : base(connectionString)
    {
      components = new List<IWaproXPDatabaseConnectable>();
      Sessions = new List<Session>();
      // Stored as object; Open checks the runtime array type to choose the matching
      // GetDataStoreSchema overload. Dictionary stays null until Open.
      DataStoreSchema = types;
    }

    public WaproXPDatabase(string connectionString, params Type[] types)
      : base(connectionString)
    {
      components = new List<IWaproXPDatabaseConnectable>();
      Sessions = new List<Session>();
      DataStoreSchema = types;
    }

    public WaproXPDatabase(string connectionString, params Assembly[] assemblies)
      : base(connectionString)
    {
      components = new List<IWaproXPDatabaseConnectable>();
      Sessions = new List<Session>();
      DataStoreSchema = assemblies;
    }

    /// <summary>
    /// As with the connection-string forms, the base WaproAdmin setter may call Close before these
    /// fields exist, which does nothing while IsOpened is false.
    /// </summary>
    internal WaproXPDatabase(WaproAdmin waproAdmin, params XPClassInfo[] types)
      : base(waproAdmin)
    {
      components = new List<IWaproXPDatabaseConnectable>();
      Sessions = new List<Session>();
      DataStoreSchema = types;
    }

    internal WaproXPDatabase(WaproAdmin waproAdmin, params Type[] types)
      : base(waproAdmin)
    {
      components = new List<IWaproXPDatabaseConnectable>();
      Sessions = new List<Session>();
      DataStoreSchema = types;
    }

    internal WaproXPDatabase(WaproAdmin waproAdmin, params Assembly[] assemblies)
      : base(waproAdmin)
    {
      components = new List<IWaproXPDatabaseConnectable>();
      Sessions = new List<Session>();
      DataStoreSchema = assemblies;
    }

    /// <summary>
    /// Runs on the finalizer thread, so it leaves Close, its event handlers and other objects
    /// alone, as Dispose(false) does.
    /// </summary>
    ~WaproXPDatabase()
    {
      Dispose(false);
    }

    public override void Open() 
    {
      Close();

      // Close has already run, so a cancelled BeforeOpen leaves the database closed rather than in
      // its earlier state.
      if (beforeOpen != null)
      {
        CancelEventArgs e = new CancelEventArgs();
        beforeOpen(this, e);
        if (e.Cancel)
          return;
      }

      Connection = new SqlConnection(ConnectionString);
      Connection.Open();

      DataLayer = XpoDefault.GetDataLayer(Connection, DevExpress.Xpo.DB.AutoCreateOption.SchemaAlreadyExists);
      // A new dictionary on every Open, so the one built by the parameterless constructor is
      // replaced.
      Dictionary = new ReflectionDictionary();
      if (DataStoreSchema is XPClassInfo[])
        Dictionary.GetDataStoreSchema((XPClassInfo[])DataStoreSchema);
      else if (DataStoreSchema is Type[])
        Dictionary.GetDataStoreSchema((Type[])DataStoreSchema);
      else if (DataStoreSchema is Assembly[])
        Dictionary.GetDataStoreSchema((Assembly[])DataStoreSchema);
      // SchemaAlreadyExists stops XPO from creating tables; the provider works over the same
      // Connection opened above.
      ConnectionProvider = XpoDefault.GetConnectionProvider(Connection, DevExpress.Xpo.DB.AutoCreateOption.SchemaAlreadyExists);
      // The dictionary is filled before this layer is built over it.
      DataLayer = new ThreadSafeDataLayer(Dictionary, ConnectionProvider); 
      // DataLayer is ready before components are connected, so they can create sessions in
      // ConnectToDatabase.
      IsOpened = true;
      ConnectComponents();

      if (afterOpen != null)
        afterOpen(this, new EventArgs());
    }

    public override void Close()
    {
      if (IsOpened)
      {
        if (beforeClose != null)
        {
          CancelEventArgs e = new CancelEventArgs();
          beforeClose(this, e);
          if (e.Cancel)
            return;
        }

        // Components are disconnected first, while sessions and the data layer still exist.
        DisconnectComponents();

        foreach (Session session in Sessions)
          if (session != null)
          {
            // Unhooked before Dispose, since SessionDisposed would remove the session from
            // Sessions during this foreach and break the enumeration.
            session.Disposed -= SessionDisposed;
            if (session.Connection != null)
            {
              // Uncommitted work is rolled back, not committed.
              if (session.InTransaction)
                session.RollbackTransaction();
              session.Connection.Close();
              session.Connection.Dispose();
            }
            session.Dispose();
          }
        // Cleared after the loop, not inside it, for the same enumeration reason.
        Sessions.Clear();

        if (DataLayer != null)
          DataLayer.Dispose();
        DataLayer = null;
        ConnectionProvider = null;
        // After Close, DataLayer and Dictionary are null, so GetNew methods without an explicit
        // dataLayer, and GetNewInMemoryDataLayer, get a null layer or dictionary.
        Dictionary = null;

        if (Connection != null)
        {
          // Removes this connection string's pooled connections so they are not reused after
          // Close.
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
    /// Dodaje komponent obsługujący połączenie z bazą danych.
    /// </summary>
    /// <param name="component">Komponent obsługujący połączenie z bazą danych.</param>
    public void Register(IWaproXPDatabaseConnectable component)
    {
      // Null or already registered components are ignored, so Register can be called more than
      // once.
      if ((component == null) || (components.Contains(component)))
        return;
      components.Add(component);
      // A disposed component unregisters itself through ComponentDisposed.
      component.Disposed += ComponentDisposed;
      // Registering while open connects at once; otherwise the next Open connects it.
      if (IsOpened)
        component.ConnectToDatabase(this);
    }

    /// <summary>
    /// Usuwa komponent obsługujący połączenie z bazą danych
    /// </summary>
    /// <param name="component">Komponent obsługujący połączenie z bazą danych.</param>
    public void UnRegister(IWaproXPDatabaseConnectable component)
    {
      if ((component == null) || (!components.Contains(component)))
        return;
      // Disconnects only while open, since a closed database has already disconnected every
      // component.
      if (IsOpened)
        component.DisconnectFromDatabase(this);
      component.Disposed -= ComponentDisposed;
      components.Remove(component);
    }

    /// <summary>
    /// Połącz zarejestrowane komponenty.
    /// </summary>
    protected override void ConnectComponents()
    {
      // Base components first; DisconnectComponents undoes this in reverse order.
      base.ConnectComponents();
      foreach (var component in components)
      {
        if (component.InvokeRequired)
          component.Invoke(new Action(() => component.ConnectToDatabase(this)), null);
        else
          component.ConnectToDatabase(this);
      }
    }

    /// <summary>
    /// Rozłącz zarejestrowane komponenty.
    /// </summary>
    protected override void DisconnectComponents()
    {
      foreach (var component in components)
      {
        if (component.InvokeRequired)
          component.Invoke(new Action(() => component.DisconnectFromDatabase(this)), null);
        else
          component.DisconnectFromDatabase(this);
      }
      base.DisconnectComponents();
    }

    #region Event handlers
    /// <summary>
    /// A sender that is not this interface becomes null, which UnRegister ignores.
    /// </summary>
    private void ComponentDisposed(object sender, EventArgs e)
    {
      UnRegister(sender as IWaproXPDatabaseConnectable);
    }

    protected void SessionDisposed(object sender, EventArgs e)
    {
      // Keeps Sessions limited to undisposed sessions, so Close handles only those.
      Sessions.Remove((Session)sender);
    }
    #endregion

    /// <summary>
    /// Tworzy nową sesję do bazy danych.
    /// </summary>
    /// <returns>Session do bazy danych.</returns>
    public Session GetNewSession(IDataLayer dataLayer = null, LockingOption lockingOption = LockingOption.Optimistic)
    {
      // An explicit dataLayer overrides the shared DataLayer, for example InMemoryDataLayer; a
      // session on another layer is still tracked and disposed by Close.
      var session = new Session(dataLayer ?? DataLayer);
      Sessions.Add(session);
      session.LockingOption = lockingOption;
      session.TrackPropertiesModifications = true;
      // Disposing the session removes it from Sessions; otherwise Close disposes it.
      session.Disposed += SessionDisposed;
      return session;
    }

    /// <summary>
    /// Tworzy nową jednostkę pracy (z automatycznie zagnieżdżonymi transakcjami) do bazy danych.
    /// </summary>
    /// <returns>Jednostka pracy do bazy danych.</returns>
    public UnitOfWork GetNewUnitOfWork(IDataLayer dataLayer = null, LockingOption lockingOption = LockingOption.Optimistic)
    {
      var uow = new UnitOfWork(dataLayer ?? DataLayer);
      uow.LockingOption = lockingOption;
      (uow as Session).TrackPropertiesModifications = true;
      // UnitOfWork derives from Session, so it is tracked and closed like any session.
      Sessions.Add(uow as Session);
      uow.Disposed += SessionDisposed;
      return uow;
    }

    /// <summary>
    /// Tworzy nową jednostkę pracy (z przesłaniem stanu na serwer w razie potrzeby) do bazy danych.
    /// </summary>
    /// <returns>Jednostka pracy do bazy danych.</returns>
    public ExplicitUnitOfWork GetNewExplicitUnitOfWork(IDataLayer dataLayer = null, LockingOption lockingOption = LockingOption.Optimistic)
    {
      var exUow = new ExplicitUnitOfWork(dataLayer ?? DataLayer);
      Sessions.Add(exUow as Session);
      exUow.LockingOption = lockingOption;
      (exUow as Session).TrackPropertiesModifications = true;
      exUow.Disposed += SessionDisposed;
      return exUow;
    }

    /// <summary>
    /// Tworzy nowy DataLayer w pamięci.
    /// </summary>
    /// <returns>Nowy DataLayer w pamięci.</returns>
    public IDataLayer GetNewInMemoryDataLayer()
    {
      // A new in-memory store and layer on each call, unlike the cached InMemoryDataLayer; it uses
      // the current Dictionary.
      return new ThreadSafeDataLayer(Dictionary, new InMemoryDataStore(AutoCreateOption.SchemaOnly));
    }
  }
}
