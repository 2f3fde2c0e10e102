/*
 * Runs the filtered grid against a SQLite source from the PeopleDatabase fixture, which xUnit
 * creates once and shares across every test of the class. Each test builds a grid through Grid and
 * shows it on a form, so the grid and its find box have handles, then calls Connect. It then
 * drives the grid through FindText, FilterText, FindType and raised key, click and header events.
 * Names reads back the shown rows, so filters and sort order can be compared as lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace HERO_Controls.Tests
{
  public class hFiltredGridTests : IClassFixture<PeopleDatabase>
  {
    private readonly PeopleDatabase _People;

    public hFiltredGridTests(PeopleDatabase pPeople)
    {
      _People = pPeople;
    }

    /// <summary>
    /// Only the source changes between tests: pTableName may be a bare table name or a whole
    /// SELECT, as Connect_shows_the_table_or_the_query checks.
    /// </summary>
    private hFiltredGrid Grid(string pTableName)
    {
      hFiltredGrid grid = new hFiltredGrid();
      grid.ConnectionType = hFiltredGrid.E_ConnectionType.SQLite;
      grid.ConnectionString = _People.ConnectionString;
      grid.TableName = pTableName;
      return grid;
    }

    private static void Enter(hFiltredGrid pGrid)
    {
      // Enter is sent as a carriage return through the find box's own OnKeyPress, found by its
      // control name txtFind.
      hTest.Raise(pGrid.Controls["txtFind"], "OnKeyPress", new KeyPressEventArgs('\r'));
    }

    private static List<string> Names(hFiltredGrid pGrid)
    {
      List<string> names = new List<string>();
      foreach (DataGridViewRow row in pGrid.Grid.Rows)
      {
        // The cast expects the Name column to hold strings; each shown row adds one entry, in grid
        // order.
        names.Add((string)row.Cells["Name"].Value);
      }
      return names;
    }

    [Fact]
    public void Typing_a_name_start_completes_it_and_Enter_selects_the_row()
    {
      using (hFiltredGrid grid = Grid("People"))
      using (Form form = hTest.Show(grid))
      {
        hFiltredGridSelectedEventArgs selected = null;
        grid.Selected += delegate (object sender, hFiltredGridSelectedEventArgs e) { selected = e; };
        Assert.True(grid.Connect());

        // A typed prefix completes to the whole name and moves the current row to it (index 3
        // here); Enter then raises Selected with that row's values.
        grid.FindText = "jea";
        Assert.Equal("Jean-Paul Girard", grid.FindText);
        Assert.Equal(3, grid.Grid.CurrentRow.Index);
        Enter(grid);

        Assert.Equal("Paris", selected.Values["City"].Value);
        // The Id comes back boxed as a long, as SQLite integers are read as Int64, so the expected
        // value is 4L; a boxed int 4 would not compare equal.
        Assert.Equal(4L, selected.Values["Id"].Value);
        Assert.True(grid.Disconnect());
        Assert.False(grid.IsConnected);
      }
    }

    /// <summary>
    /// A table name, a SELECT of its own, and a table that is not there.
    /// </summary>
    [Theory]
    [InlineData("People", true, 5, 3)]
    [InlineData("select Name, City from People where City = 'Paris'", true, 2, 2)]
    [InlineData("Nope", false, 0, 0)]
    public void Connect_shows_the_table_or_the_query(string pTableName, bool pConnected, int pRows, int pColumns)
    {
      using (hFiltredGrid grid = Grid(pTableName))
      using (Form form = hTest.Show(grid))
      {
        // A missing table makes Connect return false and leaves the grid with no rows and no
        // columns.
        Assert.Equal(pConnected, grid.Connect());
        Assert.Equal(pConnected, grid.IsConnected);
        Assert.Equal(pRows, grid.Grid.RowCount);
        Assert.Equal(pColumns, grid.Grid.ColumnCount);
      }
    }

    /// <summary>
    /// A start match, an inner word after a separator, the same word when only first words count,
    /// and no match at all.
    /// </summary>
    [Theory]
    [InlineData("bru", false, "Bruno Keller", true)]
    [InlineData("gir", false, "Girard", true)]
    [InlineData("gir", true, "gir", false)]
    [InlineData("zz", false, "zz", false)]
    public void Find_completes_from_a_word_start(string pTyped, bool pOnlyFirstWord, string pFound, bool pMatched)
    {
      using (hFiltredGrid grid = Grid("People"))
      using (Form form = hTest.Show(grid))
      {
        grid.FindOnlyIfFirstWord = pOnlyFirstWord;
        grid.Connect();

        grid.FindText = pTyped;

        // An inner word matched after a separator completes to that word alone, not to the whole
        // name. With FindOnlyIfFirstWord set, the typed text stays as it is and IsFindMatched is
        // false.
        Assert.Equal(pFound, grid.FindText);
        Assert.Equal(pMatched, grid.IsFindMatched);
      }
    }

    [Fact]
    public void StartWithFilter_hides_other_rows_until_the_text_is_cleared()
    {
      using (hFiltredGrid grid = Grid("select Name, City from People"))
      using (Form form = hTest.Show(grid))
      {
        grid.FindType = hFiltredGrid.E_FindType.StartWithFilter;
        grid.Connect();

        // With StartWithFilter the rows are filtered rather than just positioned; clearing the
        // text brings all five rows back.
        grid.FindText = "pa";
        Assert.Equal(new List<string> { "Alice Martin", "Jean-Paul Girard" }, Names(grid));

        grid.FindText = "";
        Assert.Equal(5, grid.Grid.RowCount);
      }
    }

    [Fact]
    public void Switching_to_FindFirst_drops_the_StartWithFilter_rows_filter()
    {
      using (hFiltredGrid grid = Grid("select Name, City from People"))
      using (Form form = hTest.Show(grid))
      {
        grid.FindType = hFiltredGrid.E_FindType.StartWithFilter;
        // Nothing keeps an unmatched text in the find box, so the StartWithFilter filter goes on
        // hiding every row until FindType changes.
        grid.NotMatchedManagement = hFiltredGrid.E_NotMatchedManagement.Nothing;
        grid.Connect();
        grid.FindText = "qq";
        Assert.Equal(0, grid.Grid.RowCount);

        grid.FindType = hFiltredGrid.E_FindType.FindFirst;

        Assert.Equal(5, grid.Grid.RowCount);
      }
    }

    [Fact]
    public void Filter_box_matches_text_holding_a_quote()
    {
      using (hFiltredGrid grid = Grid("select Name, City from People"))
      using (Form form = hTest.Show(grid))
      {
        grid.Connect();
        grid.IsFilterVisible = true;

        // The apostrophe in the typed text still leads to a match, leaving one row and
        // IsFilterMatched true.
        grid.FilterText = "o'n";

        Assert.Equal(new List<string> { "Brian O'Neil" }, Names(grid));
        Assert.True(grid.IsFilterMatched);
      }
    }

    /// <summary>
    /// Enter on text that matched nothing: GoToFilter moves it into the shown filter box, Nothing
    /// leaves it where it is.
    /// </summary>
    [Theory]
    [InlineData(hFiltredGrid.E_NotMatchedManagement.GoToFilter, "", "zz", true)]
    [InlineData(hFiltredGrid.E_NotMatchedManagement.Nothing, "zz", "", false)]
    public void Enter_on_an_unmatched_text(hFiltredGrid.E_NotMatchedManagement pManagement, string pFind, string pFilter, bool pFilterVisible)
    {
      using (hFiltredGrid grid = Grid("select Name, City from People"))
      using (Form form = hTest.Show(grid))
      {
        int selected = 0;
        grid.Selected += delegate { selected++; };
        grid.NotMatchedManagement = pManagement;
        grid.Connect();

        grid.FindText = "zz";
        Enter(grid);

        Assert.Equal(pFind, grid.FindText);
        Assert.Equal(pFilter, grid.FilterText);
        Assert.Equal(pFilterVisible, grid.IsFilterVisible);
        // Selected is not raised on an unmatched Enter, whichever management is chosen.
        Assert.Equal(0, selected);
      }
    }

    [Fact]
    public void Grid_columns_give_captions_hide_columns_and_sort_on_header_click()
    {
      using (hFiltredGrid grid = Grid("People"))
      using (Form form = hTest.Show(grid))
      {
        grid.GridColumns.Add(new hFiltredGridColumn("Id", "Id", false));
        grid.GridColumns.Add(new hFiltredGridColumn("Name", "Full name", true, 0, SortOrder.Descending));
        grid.GridColumns.Add(new hFiltredGridColumn("City", "Town"));
        hFiltredGridSelectedEventArgs selected = null;
        grid.Selected += delegate (object sender, hFiltredGridSelectedEventArgs e) { selected = e; };
        grid.GridSelectionMode = hFiltredGrid.E_GridSelectionMode.SingleClick;
        grid.Connect();

        Assert.False(grid.Grid.Columns["Id"].Visible);
        Assert.Equal("Town", grid.Grid.Columns["City"].HeaderText);
        // Name is sorted descending at priority 0 from the start, so the first row is the name
        // that sorts last.
        Assert.Equal("Jean-Paul Girard", Names(grid)[0]);

        // Row index -1 is the header row in DataGridView event arguments, and column 2 is City.
        // The test expects City to become the sort, shown with a descending glyph.
        hTest.Raise(grid.Grid, "OnColumnHeaderMouseClick",
                    new DataGridViewCellMouseEventArgs(2, -1, 0, 0, hTest.Mouse(MouseButtons.Left)));
        Assert.Equal("Carla Rossi", Names(grid)[0]);
        Assert.Equal(SortOrder.Descending, grid.Grid.Columns["City"].HeaderCell.SortGlyphDirection);

        grid.FindText = "bri";
        // In SingleClick mode a cell click on the current row raises Selected. Its Values is the
        // grid's own GridColumns collection, and the hidden Id column carries a null Value.
        hTest.Raise(grid.Grid, "OnCellClick", new DataGridViewCellEventArgs(1, grid.Grid.CurrentRow.Index));
        Assert.Same(grid.GridColumns, selected.Values);
        Assert.Equal("Dublin", selected.Values["City"].Value);
        Assert.Null(selected.Values["Id"].Value);
      }
    }
  }
}
