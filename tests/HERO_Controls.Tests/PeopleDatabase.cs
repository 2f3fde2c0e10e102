/*
 * Gives each test its own SQLite file holding People(Id, Name, City) with five rows, which is
 * created in the constructor and deleted with its folder by Dispose. A test reads ConnectionString
 * and hands it to the control under test.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace HERO_Controls.Tests
{
  /// <summary>
  /// A SQLite file in a temp folder holding People(Id, Name, City) with five rows.
  /// </summary>
  public class PeopleDatabase : IDisposable
  {
    /// <summary>
    /// A new GUID per instance gives each test a folder of its own, so tests never share or clash
    /// over a file.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "HERO_Controls.Tests." + Guid.NewGuid().ToString("N"));

    public string ConnectionString
    {
      get { return "Data Source=" + Path.Combine(Folder, "people.db") + ";Version=3;"; }
    }

    public PeopleDatabase()
    {
      Directory.CreateDirectory(Folder);
      // One name contains an apostrophe, which shows values with quotes pass through the
      // parameters intact.
      string[,] people = { { "Alice Martin", "Paris" }, { "Bruno Keller", "Berlin" }, { "Carla Rossi", "Rome" },
                           { "Jean-Paul Girard", "Paris" }, { "Brian O'Neil", "Dublin" } };
      // ConnectionString already ends in ";", so appending New=True there yields a valid string
      // that creates the file.
      using (SqliteConnection connection = new SqliteConnection(ConnectionString + "New=True;"))
      {
        connection.Open();
        new SqliteCommand("CREATE TABLE People (Id INTEGER PRIMARY KEY, Name TEXT, City TEXT)", connection).ExecuteNonQuery();
        for (int i = 0; i < people.GetLength(0); i++)
        {
          SqliteCommand insert = new SqliteCommand("INSERT INTO People (Name, City) VALUES (@Name, @City)", connection);
          insert.Parameters.AddWithValue("@Name", people[i, 0]);
          insert.Parameters.AddWithValue("@City", people[i, 1]);
          insert.ExecuteNonQuery();
        }
      }
    }

    public void Dispose()
    {
      // Pooled connections are cleared first, so none keeps the database file open while the
      // folder is deleted.
      SqliteConnection.ClearAllPools();
      Directory.Delete(Folder, true);
    }
  }
}
