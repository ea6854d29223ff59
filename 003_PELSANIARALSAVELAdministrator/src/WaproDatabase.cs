using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;

namespace PELSANIA.RALSAVEL.Administrator
{
  /// <summary>
  /// Wraps one SQL Server connection whose source is either a WaproAdmin or an own connection
  /// string, never both.
  /// </summary>
  [DebuggerDisplay("{ToString(),nq}")]
  public class WaproDatabase : Component
  {
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool adminAutoOpenClose = true;
    /// <summary>
    /// Baza danych jest otwierana i zamykana przez <see cref="WaproAdmin"/>.
    /// </summary>
    [Category("Connection")]
    [Description("Baza danych jest otwierana i zamykana przez WaproAdmin.")]
    public bool AdminAutoOpenClose { get { return adminAutoOpenClose; } set { adminAutoOpenClose = value; } }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private WaproAdmin waproAdmin;
    /// <summary>
    /// Instancja <see cref="WaproAdmin"/> obsługująca baze danych.
    /// </summary>
    [DefaultValue(null)]
    [Category("Connection")]
    [Description("Instancja WaproAdmin obsługująca baze danych.")]
    internal WaproAdmin WaproAdmin
    {
      get
      {
        return waproAdmin;
      }
      set
      {
        // Connection string and WaproAdmin exclude each other; an empty string counts as unset.
        if ((value != null) && (connectionString != null) && (connectionString != ""))
          throw new Exception("Can't set WaproAdmin, connection string is used!");
        // Unhook the old instance first so its login events no longer open or close this database.
        if (waproAdmin != null)
        {
          waproAdmin.BeforeLogin -= WaproAdmin_BeforeLogin;
          waproAdmin.AfterLogin -= WaproAdmin_AfterLogin;
          waproAdmin.BeforeLogout -= WaproAdmin_BeforeLogout;
          waproAdmin.AfterLogout -= WaproAdmin_AfterLogout;
        }
        // Any connection opened for the previous WaproAdmin is closed before switching.
        if (AdminAutoOpenClose)
          Close();
        waproAdmin = value;
        if (waproAdmin != null)
        {
          waproAdmin.BeforeLogin += WaproAdmin_BeforeLogin;
          waproAdmin.AfterLogin += WaproAdmin_AfterLogin;
          waproAdmin.BeforeLogout += WaproAdmin_BeforeLogout;
          waproAdmin.AfterLogout += WaproAdmin_AfterLogout;
        }
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private String connectionString = null;
    /// <summary>
    /// Łańcuch połączenia do bazy danych.
    /// </summary>
    [DefaultValue(null)]
    [Category("Connection")]
    [Description("Łańcuch połączenia do bazy danych.")]
    public String ConnectionString { get { return (WaproAdmin != null) ? WaproAdmin.Parametry.ConnectionString : connectionString; } set { if (WaproAdmin != null) throw new Exception("Can't set connection string, WaproAdmin is used!"); if ((value == null) || (value == "")) throw new Exception("Can't set empty connection string!"); Close(); connectionString = value; } }

    /// <summary>
    /// Połączenie do bazy danych jest otwarte.
    /// </summary>
    [Category("Connection")]
    [Description("Połączenie do bazy danych jest otwarte.")]
    public bool IsOpened { get; protected set; }

    [Browsable(false)]
    public SqlConnection Connection { get; protected set; }

    private string fServerName;
    public String ServerName
    {
      get
      {
        // Cached after the first non-blank result; it needs an open Connection on first read.
        if (String.IsNullOrWhiteSpace(fServerName))
        {
          fServerName = GetServerName();
        }

        return fServerName;
      }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] private List<IWaproDatabaseConnectable> components;

    public WaproDatabase()
    {
      components = new List<IWaproDatabaseConnectable>();
    }

    public WaproDatabase(string connectionString)
      : this()
    {
      ConnectionString = connectionString;
    }

    internal WaproDatabase(WaproAdmin waproAdmin)
      : this()
    {
      WaproAdmin = waproAdmin;
    }

    /// <summary>
    /// Otwiera bazę danych.
    /// </summary>
    public virtual void Open()
    {
      // Reopening always closes first, so components get a disconnect before the new connect.
      Close();

      if (beforeOpen != null)
      {
        CancelEventArgs e = new CancelEventArgs();
        beforeOpen(this, e);
        // A cancelled BeforeOpen leaves the database closed, because Close already ran.
        if (e.Cancel)
          return;
      }

      Connection = new SqlConnection(ConnectionString);
      Connection.Open();
      IsOpened = true;
      // IsOpened is set before components connect, so components that read it during connect see
      // the database as open.
      ConnectComponents();

      if (afterOpen != null)
        afterOpen(this, new EventArgs());
    }

    /// <summary>
    /// Zamyka bazę danych.
    /// </summary>
    public virtual void Close()
    {
      if (IsOpened)
      {
        // A cancelled BeforeClose keeps the connection and components as they are.
        if (beforeClose != null)
        {
          CancelEventArgs e = new CancelEventArgs();
          beforeClose(this, e);
          if (e.Cancel)
            return;
        }

        // Components are disconnected while the connection still exists, so they can finish their
        // own work on it.
        DisconnectComponents();


        if (Connection != null)
        {
          // Clearing the pool drops the pooled physical connection, so the next Open makes a new
          // login rather than reusing one.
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
    public void Register(IWaproDatabaseConnectable component)
    {
      // Null or duplicate registrations are ignored; a late registrant is connected at once if the
      // database is already open.
      if ((component == null) || (components.Contains(component)))
        return;
      components.Add(component);
      // A disposed component unregisters itself through ComponentDisposed.
      component.Disposed += ComponentDisposed;
      if (IsOpened)
        component.ConnectToDatabase(this);
    }

    /// <summary>
    /// Usuwa komponent obsługujący połączenie z bazą danych
    /// </summary>
    /// <param name="component">Komponent obsługujący połączenie z bazą danych.</param>
    public void UnRegister(IWaproDatabaseConnectable component)
    {
      if ((component == null) || (!components.Contains(component)))
        return;
      if (IsOpened)
        component.DisconnectFromDatabase(this);
      component.Disposed -= ComponentDisposed;
      components.Remove(component);
    }

    /// <summary>
    /// Zwraca wartość serwisową SPID bieżącego połączenia.
    /// </summary>
    /// <returns>Wartość serwisowa SPID.</returns>
    public short GetSPID()
    {
      using (SqlCommand cmd = new SqlCommand("Select @@SPID", Connection))
      {
        // @@SPID is returned by the server as smallint, so the cast to short matches it.
        return (short)cmd.ExecuteScalar();
      }
    }

    /// <summary>
    /// Zwraca wartość serwisową HOST_NAME bieżącego połączenia.
    /// </summary>
    /// <returns>Wartość serwisowa HOST_NAME.</returns>
    public string GetHostName()
    {
      using (SqlCommand cmd = new SqlCommand("Select HOST_NAME()", Connection))
      {
        return (string)cmd.ExecuteScalar();
      }
    }

    /// <summary>
    /// Zwraca wartość serwisową HOST_ID bieżącego połączenia.
    /// </summary>
    /// <returns>Wartość serwisowa HOST_ID.</returns>
    public string GetHostID()
    {
      using (SqlCommand cmd = new SqlCommand("Select HOST_ID()", Connection))
      {
        return (string)cmd.ExecuteScalar();
      }
    }

    /// <summary>
    /// Zwraca wartość serwisową CONNECTIONPROPERTY('client_net_address') bieżącego połączenia.
    /// </summary>
    /// <returns>Wartość serwisowa CONNECTIONPROPERTY('client_net_address').</returns>
    public string GetClientNetAddress()
    {
      using (SqlCommand cmd = new SqlCommand("Select CONNECTIONPROPERTY('client_net_address')", Connection))
      {
        return (string)cmd.ExecuteScalar();
      }
    }

    /// <summary>
    /// Zwraca Nazwa serwera SQL
    /// </summary>
    /// <returns>Wartość serwisowa SERVERPROPERTY('ServerName').</returns>
    public String GetServerName()
    {
      // Reads the server name and strips the instance suffix unless the configured server name
      // also names the instance.
      String connectionStr = "";
      string selectInstanceName = null;
      bool isNamePassed;

      // Needs an open Connection; without WaproAdmin the connection's data source stands for the
      // configured server.
      using (SqlCommand cmd = new SqlCommand("Select SERVERPROPERTY('ServerName'), SERVERPROPERTY('InstanceName') ;", Connection))
      {
        using (System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader())
        {
          while (dr.Read())
          {
            connectionStr = (string)dr.GetValue(0)??"";
            selectInstanceName = dr.GetValue(1).ToString()??"";
          }
        }
      }

      // Example: server "HOST\\INST" with configured server "HOST" gives "HOST"; configured
      // "host\\inst" keeps "HOST\\INST".
      string configuredServer = WaproAdmin != null ? WaproAdmin.Parametry.Server : Connection.DataSource;
      isNamePassed = (configuredServer.ToUpper().Contains("\\" + selectInstanceName.ToUpper()));
      if (!isNamePassed)
      {
        connectionStr = connectionStr.Replace("\\" + selectInstanceName, "");
      }

      return connectionStr;
    }




    /// <summary>
    /// Połącz zarejestrowane komponenty.
    /// </summary>
    protected virtual void ConnectComponents()
    {
      foreach (var component in components)
      {
        // Components bound to a UI thread are called on that thread through ISynchronizeInvoke.
        if (component.InvokeRequired)
          component.Invoke(new Action(() => component.ConnectToDatabase(this)), null);
        else
          component.ConnectToDatabase(this);
      }
    }

    /// <summary>
    /// Rozłącz zarejestrowane komponenty.
    /// </summary>
    protected virtual void DisconnectComponents()
    {
      foreach (var component in components)
      {
        if (component.InvokeRequired)
          component.Invoke(new Action(() => component.DisconnectFromDatabase(this)), null);
        else
          component.DisconnectFromDatabase(this);
      }
    }

    #region Event handlers
    private void ComponentDisposed(object sender, EventArgs e)
    {
      UnRegister(sender as IWaproDatabaseConnectable);
    }
    #endregion

    /// <returns>Komponent jako <see cref="String"/>.</returns>
    public override string ToString()
    {
      return (WaproAdmin != null) ? WaproAdmin.ToString() : ConnectionString;
    }

    /// <summary>
    /// Closing and detaching from WaproAdmin run on an explicit Dispose only: on the finalizer
    /// thread, Close would raise events and reach sessions and components that may be gone.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        Close();
        WaproAdmin = null;
      }
      base.Dispose(disposing);
    }



    #region Events
    /// <summary>
    /// Zdarzenie przed otwarciem bazy danych.
    /// </summary>
    [Category("Open/Close")]
    [Description("Zdarzenie przed otwarciem bazy danych.")]
    public event CancelEventHandler BeforeOpen { add { beforeOpen += value; } remove { beforeOpen -= value; } }
    /// <summary>
    /// Zdarzenie po otwarciu bazy danych.
    /// </summary>
    [Category("Open/Close")]
    [Description("Zdarzenie po otwarciu bazy danych.")]
    public event EventHandler AfterOpen { add { afterOpen += value; } remove { afterOpen -= value; } }
    /// <summary>
    /// Zdarzenie przed zamknięciem bazy danych.
    /// </summary>
    [Category("Open/Close")]
    [Description("Zdarzenie przed zamknięciem bazy danych.")]
    public event CancelEventHandler BeforeClose { add { beforeClose += value; } remove { beforeClose -= value; } }
    /// <summary>
    /// Zdarzenie po zamknięciu bazy danych.
    /// </summary>
    [Category("Open/Close")]
    [Description("Zdarzenie po zamknięciu bazy danych.")]
    public event EventHandler AfterClose { add { afterClose += value; } remove { afterClose -= value; } }

    protected CancelEventHandler beforeOpen;
    protected EventHandler afterOpen;
    protected CancelEventHandler beforeClose;
    protected EventHandler afterClose;

    private void WaproAdmin_BeforeLogin(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Any connection is closed before a new login; a failed close cancels the login and the
      // exception still propagates.
      if (AdminAutoOpenClose)
      {
        try
        {
          Close();
        }
        catch
        {
          e.Cancel = true;
          throw;
        }
      }
    }

    private void WaproAdmin_AfterLogin(object sender, System.EventArgs e)
    {
      // Open runs only after a login has finished, so ConnectionString comes from the new
      // parameters.
      if (AdminAutoOpenClose)
        Open();
    }

    private void WaproAdmin_BeforeLogout(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // A failed close cancels the logout and rethrows, so a logout never leaves an open
      // connection behind.
      if (AdminAutoOpenClose)
      {
        try
        {
          Close();
        }
        catch
        {
          e.Cancel = true;
          throw;
        }
      }
    }

    private void WaproAdmin_AfterLogout(object sender, System.EventArgs e)
    {
    }
    #endregion
  }
}
