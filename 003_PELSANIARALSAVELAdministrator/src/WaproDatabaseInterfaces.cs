using System;
using System.ComponentModel;

namespace PELSANIA.RALSAVEL.Administrator
{
  /// <summary>
  /// Interfejs komponentu obsługującego połączeni z bazą danych.
  /// </summary>
  public interface IWaproDatabaseConnectable : IComponent, IDisposable, ISynchronizeInvoke
  {
    /// <summary>
    /// Called on the component's own thread when InvokeRequired, after the connection is open.
    /// </summary>
    void ConnectToDatabase(WaproDatabase db);
    /// <summary>
    /// Called before the connection is closed, while it is still usable.
    /// </summary>
    void DisconnectFromDatabase(WaproDatabase db);
  }

  /// <summary>
  /// Interfejs komponentu obsługującego połączeni z bazą danych.
  /// </summary>
  public interface IWaproXPDatabaseConnectable : IComponent, IDisposable, ISynchronizeInvoke
  {
    /// <summary>
    /// Called after the plain components connect, once DataLayer is ready.
    /// </summary>
    void ConnectToDatabase(WaproXPDatabase db);
    /// <summary>
    /// Called before the plain components and before sessions are disposed.
    /// </summary>
    void DisconnectFromDatabase(WaproXPDatabase db);
  }
}
