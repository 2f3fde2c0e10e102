/*
 * Checks the column collection behind the filtered grid without any form or database. It covers
 * how the sort string is built from each column's priority, order and additional field, and how
 * choosing a column renumbers the others. It also covers how the static comparison ranks null and
 * unsorted columns, and how keyed access behaves. Each test builds its own hFiltredGridColumns, so
 * nothing is shared between them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace HERO_Controls.Tests
{
  public class hFiltredGridColumnsTests
  {
    [Fact]
    public void Sort_string_puts_the_additional_field_first()
    {
      hFiltredGridColumns columns = new hFiltredGridColumns();
      columns.Add(new hFiltredGridColumn("A", "A", true, "B", true, 0, SortOrder.Ascending));

      // The additional field B is inverted, so it runs opposite to A: A is ascending, so B comes
      // out DESC, placed before A's own term.
      Assert.Equal("B DESC, A ASC", columns.GetSortString());
    }

    /// <summary>
    /// B carries the additional field C, not inverted. Priority order, then None and negative
    /// priorities left out.
    /// </summary>
    [Theory]
    [InlineData(1, SortOrder.Ascending, 0, SortOrder.Descending, "C DESC, B DESC, A ASC")]
    [InlineData(0, SortOrder.None, 1, SortOrder.Ascending, "C ASC, B ASC")]
    [InlineData(0, SortOrder.Descending, -1, SortOrder.Ascending, "A DESC")]
    public void Sort_string_follows_the_priorities(int pPriorityA, SortOrder pOrderA, int pPriorityB, SortOrder pOrderB, string pExpected)
    {
      hFiltredGridColumns columns = new hFiltredGridColumns();
      columns.Add(new hFiltredGridColumn("A", "A", true, pPriorityA, pOrderA));
      columns.Add(new hFiltredGridColumn("B", "B", true, "C", false, pPriorityB, pOrderB));

      // Row one: B at priority 0 comes before A at 1, and its not-inverted field C takes B's own
      // direction, giving C DESC, B DESC, then A ASC.
      Assert.Equal(pExpected, columns.GetSortString());
    }

    /// <summary>
    /// A at 0, B at 1, C unsorted: choosing B puts it first and flips its order, A follows the old
    /// ranking, and C gets a place only when it is visible.
    /// </summary>
    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, -1)]
    public void Chosen_column_comes_first_and_the_rest_are_renumbered(bool pCVisible, int pCPriority)
    {
      hFiltredGridColumns columns = new hFiltredGridColumns();
      columns.Add(new hFiltredGridColumn("A", "A", true, 0, SortOrder.Ascending));
      columns.Add(new hFiltredGridColumn("B", "B", true, 1, SortOrder.Ascending));
      columns.Add(new hFiltredGridColumn("C", "C", pCVisible));

      // B was at 1 and ascending; choosing it moves it to 0 and flips it to descending. A goes to
      // 2 either way, while C gets 1 when shown and -1 when hidden.
      Assert.Same(columns["B"], columns.SetSortPriority("B"));

      Assert.Same(columns["B"], columns.SortedColumn);
      Assert.Equal(SortOrder.Descending, columns["B"].SortOrder);
      Assert.Equal(0, columns["B"].SortPriority);
      Assert.Equal(2, columns["A"].SortPriority);
      Assert.Equal(pCPriority, columns["C"].SortPriority);
      // An unknown name gives null and also clears SortedColumn, so the previous choice does not
      // survive.
      Assert.Null(columns.SetSortPriority("Nope"));
      Assert.Null(columns.SortedColumn);
    }

    /// <summary>
    /// int.MinValue stands for a null column.
    /// </summary>
    [Theory]
    [InlineData(int.MinValue, int.MinValue, 0)]
    [InlineData(int.MinValue, 0, -1)]
    [InlineData(0, int.MinValue, 1)]
    [InlineData(-1, 0, -1)]
    [InlineData(0, -1, 1)]
    [InlineData(-1, -2, 0)]
    [InlineData(2, 1, 1)]
    public void Unsorted_and_null_columns_come_before_sorted_ones(int pPriorityX, int pPriorityY, int pExpected)
    {
      hFiltredGridColumn x = pPriorityX == int.MinValue ? null : new hFiltredGridColumn("X", "X", true, pPriorityX, SortOrder.Ascending);
      hFiltredGridColumn y = pPriorityY == int.MinValue ? null : new hFiltredGridColumn("Y", "Y", true, pPriorityY, SortOrder.Ascending);

      // The expected signs follow Comparison<T>: null before any column, a negative priority
      // before 0, two negatives equal, and among sorted columns the larger priority last (2
      // against 1 gives 1).
      Assert.Equal(pExpected, hFiltredGridColumn.SortPriorityComparison(x, y));
    }

    [Fact]
    public void Keyed_access_keeps_positions_and_refuses_a_missing_key()
    {
      hFiltredGridColumns columns = new hFiltredGridColumns();
      columns.Add(new hFiltredGridColumn("A", "A"));
      columns.Add(new hFiltredGridColumn("B", "B"));
      hFiltredGridColumn replacement = new hFiltredGridColumn("B", "Bee");

      // The setter replaces the column at B's position rather than appending, so index 1 holds the
      // replacement; a key not present throws instead of adding.
      columns["B"] = replacement;

      Assert.Equal(1, columns.IndexOf("B"));
      Assert.Same(replacement, columns[1]);
      Assert.Equal(-1, columns.IndexOf("Nope"));
      Assert.Throws<KeyNotFoundException>(() => columns["Nope"] = replacement);
    }
  }
}
