/*
 * Builds one window that shows each HERO_Controls control with sample settings, for trying them by
 * hand. Main sets up the controls, puts the LED inside the combo container and points a
 * PropertyGrid at the button so its manager, views and gradients can be edited live. The filtered
 * grid reads a SQLite file that CreateSampleDatabase makes in the temp folder, and it connects
 * only once the form has been shown. Application.Run blocks until the form closes, and the using
 * block then disposes it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace HERO_Controls.Example
{
  /// <summary>
  /// One form holding each HERO_Controls control, with a PropertyGrid on the button where the
  /// designer editors open.
  /// </summary>
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();

      hButton button = new hButton();
      button.SetBounds(10, 10, 120, 40);
      button.Text = "hButton";
      // The hover and clicked views take over from the normal view as the mouse enters or presses
      // the button. Setting them here means the PropertyGrid opens on a button whose states
      // already differ.
      button.Manager.MouseHoverView.ForeColor = Color.DarkOrange;
      button.Manager.MouseClickedView.ForeColor = Color.White;
      button.Manager.MouseClickedView.BackColor.Color1 = Color.DodgerBlue;

      hLabel label = new hLabel();
      label.SetBounds(140, 10, 120, 40);
      label.Text = "hLabel";
      label.Manager.MouseHoverView.ForeColor = Color.DarkOrange;

      hLed led = new hLed();
      led.SetBounds(20, 40, 40, 40);
      led.SelectedColor = 1;
      led.InvertCenterPointOnClick = true;

      hComboContainer container = new hComboContainer();
      container.SetBounds(10, 60, 250, 100);
      container.Text = "hComboContainer";
      // The LED's bounds are relative to the container, so it sits at (20, 40) inside it and not
      // on the form.
      container.Controls.Add(led);

      hCylinder cylinder = new hCylinder();
      cylinder.SetBounds(270, 10, 100, 200);
      cylinder.CurrentLevelPerc = 60;
      // ShowText only turns the caption on. The caption is whatever Text holds, so "60 %" is kept
      // in step with CurrentLevelPerc by hand.
      cylinder.ShowText = true;
      cylinder.Text = "60 %";

      hLine line = new hLine();
      line.SetBounds(10, 170, 250, 20);
      line.LineColor.Color1 = Color.DodgerBlue;
      // Mono clips a child control's painting to its Region but leaves the rest of it black.
      line.Transparent = false;

      hMultipleImage image = new hMultipleImage();
      image.SetBounds(380, 10, 100, 100);
      image.ImageLayout = ImageLayout.Zoom;
      image.Images.Add(SystemIcons.Information.ToBitmap());
      image.Images.Add(SystemIcons.Warning.ToBitmap());
      // The index picks one of the two bitmaps added above, and 0 shows the first.
      image.SelectedImage = 0;

      hFiltredGrid grid = new hFiltredGrid();
      grid.SetBounds(10, 220, 470, 330);
      grid.ConnectionType = hFiltredGrid.E_ConnectionType.SQLite;
      // The path comes from CreateSampleDatabase, so the file exists before the grid ever opens
      // it.
      grid.ConnectionString = "Data Source=" + CreateSampleDatabase() + ";Version=3;";
      grid.TableName = "People";
      grid.GridColumns.Add(new hFiltredGridColumn("Id", "Id", false));
      grid.GridColumns.Add(new hFiltredGridColumn("Name", "Name", true, 0, SortOrder.Ascending));
      grid.GridColumns.Add(new hFiltredGridColumn("City", "City"));

      PropertyGrid properties = new PropertyGrid();
      properties.SetBounds(490, 10, 390, 540);
      // Selecting the button makes its Manager and the views inside it editable through the dialog
      // editors.
      properties.SelectedObject = button;

      using (Form form = new Form())
      {
        form.Text = "HERO_Controls";
        form.ClientSize = new Size(890, 560);
        form.Controls.AddRange(new Control[] { button, label, container, cylinder, line, image, grid, properties });
        // The query is deferred until the window is on screen, so a failing connection happens
        // after the form exists.
        form.Shown += delegate { grid.Connect(); };
        Application.Run(form);
      }
    }

    /// <summary>
    /// Creates People(Id, Name, City) with a few rows in the temp folder when the file is missing,
    /// and returns its path.
    /// </summary>
    static string CreateSampleDatabase()
    {
      // The name is fixed, so every run reuses the same file. The table and rows are written only
      // on the first run, and deleting the file makes the next run create it again.
      string path = Path.Combine(Path.GetTempPath(), "HERO_Controls_People.db");
      if (!File.Exists(path))
      {
        // New=True lets the provider create the missing file on open.
        using (SqliteConnection connection = new SqliteConnection("Data Source=" + path + ";Version=3;New=True;"))
        {
          connection.Open();
          using (SqliteCommand command = new SqliteCommand("CREATE TABLE People (Id INTEGER PRIMARY KEY, Name TEXT, City TEXT)", connection))
          {
            command.ExecuteNonQuery();
          }
          // Each row is a name and a city. Id is left out of the insert, so INTEGER PRIMARY KEY
          // numbers the five rows.
          string[,] people = { { "Alice Martin", "Paris" }, { "Bruno Keller", "Berlin" }, { "Carla Rossi", "Rome" }, { "Jean-Paul Girard", "Paris" }, { "Olga Nowak", "Warsaw" } };
          for (int i = 0; i < people.GetLength(0); i++)
          {
            // Parameters carry the values, so names with quotes or hyphens need no escaping.
            using (SqliteCommand command = new SqliteCommand("INSERT INTO People (Name, City) VALUES (@Name, @City)", connection))
            {
              command.Parameters.AddWithValue("@Name", people[i, 0]);
              command.Parameters.AddWithValue("@City", people[i, 1]);
              command.ExecuteNonQuery();
            }
          }
        }
      }
      // An existing file is returned as it is, without checking that it still holds the People
      // table.
      return path;
    }
  }
}
