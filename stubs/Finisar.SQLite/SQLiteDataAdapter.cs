// Stand-in for the Finisar SQLite provider's data adapter: its select command is a
// Mono.Data.Sqlite command, and DbDataAdapter does the filling.
using System.Data.Common;

namespace Finisar.SQLite
{
  /// <summary>
  /// Fills a DataSet from one SELECT on a SQLiteConnection.
  /// </summary>
  public class SQLiteDataAdapter : DbDataAdapter
  {
    #region "Constructor's"

    public SQLiteDataAdapter(string pSelectText, SQLiteConnection pConnection)
    {
      SelectCommand = new Mono.Data.Sqlite.SqliteCommand(pSelectText, pConnection.Connection);
    }
    #endregion
  }
}
