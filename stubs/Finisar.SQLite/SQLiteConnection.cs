// Stand-in for the Finisar SQLite provider's connection: it hands every member on to a
// Mono.Data.Sqlite connection made from the same connection string.
using System.Data;

namespace Finisar.SQLite
{
  /// <summary>
  /// A SQLite connection. Mono's SqliteConnection is sealed, so it is wrapped, not derived from.
  /// </summary>
  public class SQLiteConnection : IDbConnection
  {
    #region "Constructor's"

    public SQLiteConnection(string pConnectionString)
    {
      _Connection = new Mono.Data.Sqlite.SqliteConnection(pConnectionString);
    }
    #endregion

    #region "Members"

    private Mono.Data.Sqlite.SqliteConnection _Connection;

    #endregion

    #region "Properties"

    /// <summary>
    /// The wrapped connection, for the commands that SQLiteDataAdapter builds.
    /// </summary>
    internal Mono.Data.Sqlite.SqliteConnection Connection
    {
      get { return _Connection; }
    }

    public string ConnectionString
    {
      get { return _Connection.ConnectionString; }
      set { _Connection.ConnectionString = value; }
    }

    public int ConnectionTimeout
    {
      get { return _Connection.ConnectionTimeout; }
    }

    public string Database
    {
      get { return _Connection.Database; }
    }

    public ConnectionState State
    {
      get { return _Connection.State; }
    }
    #endregion

    #region "public functions"

    public IDbTransaction BeginTransaction()
    {
      return _Connection.BeginTransaction();
    }

    public IDbTransaction BeginTransaction(IsolationLevel pIsolationLevel)
    {
      return _Connection.BeginTransaction(pIsolationLevel);
    }

    public void ChangeDatabase(string pDatabaseName)
    {
      _Connection.ChangeDatabase(pDatabaseName);
    }

    public void Close()
    {
      _Connection.Close();
    }

    public IDbCommand CreateCommand()
    {
      return _Connection.CreateCommand();
    }

    public void Open()
    {
      _Connection.Open();
    }

    public void Dispose()
    {
      _Connection.Dispose();
    }
    #endregion
  }
}
