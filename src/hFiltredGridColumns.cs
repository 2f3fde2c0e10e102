/*
 * Keeps grid columns in insertion order, looked up by DatabaseName through KeyedCollection, and
 * turns their sort settings into a comma-separated field list with ASC/DESC suffixes.
 * SetSortPriority sorts by a column: it flips that column's direction, gives it priority 0 and
 * renumbers the others from the priority-ordered list, setting hidden ones to -1.
 * GetSortedByPriorityList gives the order that GetSortString walks, and GetSortOrderSqlParameter
 * supplies the suffixes. SortedColumn holds the last column found by SetSortPriority.
 */
using System;
using System.Collections.Generic;

using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace HERO_Controls
{
  public class hFiltredGridColumns : KeyedCollection<string, hFiltredGridColumn>
   {
    //--------------------------------------------------------
    protected override string GetKeyForItem(hFiltredGridColumn item)
    {
      // DatabaseName is the key, compared with the default case-sensitive string comparer, so
      // adding a second column with the same name throws.
      return item.DatabaseName;
    }
     //--------------------------------------------------------
     public  int IndexOf(string pKey)
     {
       // Returns -1 instead of throwing when the key is absent, because the lookup's
       // KeyNotFoundException is swallowed by the catch.
       try
       {
         hFiltredGridColumn column = this[pKey];
         return base.IndexOf(column);
       }
       catch 
       {
         return -1;
       }
     }
     //--------------------------------------------------------
     public new hFiltredGridColumn this[string pKey]
     {
       get { return base[pKey]; }
       // Replaces the column at the key's position; assigning to an absent key throws
       // KeyNotFoundException rather than adding a column.
       set 
       {
         try
         {
           int index = this.IndexOf(pKey);
           if (index >= 0)
             this[index] = value;
           else
             throw new KeyNotFoundException();
         }
         catch (Exception ex)
         {
           throw ex;
         }
       }
     }
     //--------------------------------------------------------
     private hFiltredGridColumn _SortedColumn;
     public hFiltredGridColumn SortedColumn
     {
       get { return _SortedColumn; }
       // The value is not stored directly: it goes through SetSortPriority, which flips that
       // column's direction and renumbers priorities. Null is ignored.
       set
       {
         if (value != null)
         {
           SetSortPriority(value.DatabaseName, false);
         }
       }
     }
    //--------------------------------------------------------
    public List<hFiltredGridColumn> GetSortedByPriorityList()
    {
      try
      {
        // Sorts a copy, so the collection's own order is unchanged, though the items are the same
        // objects.
        List<hFiltredGridColumn> sortedColumns =new List<hFiltredGridColumn>(this);
        sortedColumns.Sort(hFiltredGridColumn.SortPriorityComparison);
        return sortedColumns;
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }
    //------------------------------------------------------
    public string GetSortString()
    {
      try
      {
        string sortString = "";

        List<hFiltredGridColumn> sortedColumns = GetSortedByPriorityList();
        for (int i = 0; i < sortedColumns.Count; i++)
        {
          string thisString = "";
          // Columns with a negative priority or a None order are skipped. Example: priority 0
          // column Name, Descending, with AdditionalSortField Code inverted gives "Code ASC, Name
          // DESC", and a priority 1 column Id, Ascending, then appends ", Id ASC".
          if (sortedColumns[i] != null && sortedColumns[i].SortPriority >= 0 &&  sortedColumns[i].SortOrder != SortOrder.None)
          {
            if (sortedColumns[i].AdditionalSortField != "")
            {
              thisString = sortedColumns[i].AdditionalSortField + GetSortOrderSqlParameter(sortedColumns[i].SortOrder, sortedColumns[i].AdditionalSortFieldInverted);
            }

            if (sortedColumns[i].DatabaseName != "")
            {
              if (thisString != "")
                thisString += ", ";

              thisString += sortedColumns[i].DatabaseName + GetSortOrderSqlParameter(sortedColumns[i].SortOrder, false);
            }

            if (thisString!="")
            {
              if (sortString!="")
                sortString += ", ";

              sortString += thisString;
            }

          }
        }

        return sortString;
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }
    //-----------------------------------------------------------
    public static string GetSortOrderSqlParameter(SortOrder pSortOrder)
    {
      try
      {
        return GetSortOrderSqlParameter(pSortOrder, false);
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }
     //-----------------------------------------------------------
    public static string GetSortOrderSqlParameter(SortOrder pSortOrder, bool pInvert)
    {
      try
      {
        string sortOrderSql = "";

        // pInvert swaps ASC and DESC. None, or any other value, gives an empty suffix.
        switch (pSortOrder)
        {
          case SortOrder.Ascending:
            if (!pInvert)
              sortOrderSql = " ASC";
            else
              sortOrderSql = " DESC";
            break;
          case SortOrder.Descending:
            if (!pInvert)
              sortOrderSql = " DESC";
            else
              sortOrderSql = " ASC";
            break;

          case SortOrder.None:
            break;

        }
        return sortOrderSql;
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }
    //-------------------------------------------------------------
    public hFiltredGridColumn SetSortPriority(string pKey)
    {
      return SetSortPriority(pKey, true);
    }
    //------------------
    public hFiltredGridColumn SetSortPriority(string pKey, bool pInvertOrder)
    {
       hFiltredGridColumn col =null;
      try
      {
        // Cleared first so that a missing key leaves it null when the lookup below throws.
        _SortedColumn=null ;
        col = this[pKey];
        _SortedColumn = this[pKey];
        // Any order other than Ascending, including None, becomes Ascending.
        switch  (col.SortOrder )
        {
          case SortOrder.Ascending:
            col.SortOrder = SortOrder.Descending;
            break;
          default:
            col.SortOrder = SortOrder.Ascending;
            break;
        }
        // Renumbers from the list sorted by the old priorities; the name match ignores case,
        // unlike the key lookup. Example: A=0, B=1 and hidden C=-1, choosing B, give the list C,
        // A, B. C is hidden and gets -1, A at index 1 gets 2, and B gets 0.
        List<hFiltredGridColumn> sortedColumns = GetSortedByPriorityList();
        for (int i = 0; i < sortedColumns.Count; i++)
        {
          if (sortedColumns[i].DatabaseName.Equals(pKey, StringComparison.OrdinalIgnoreCase))
          {
            sortedColumns[i].SortPriority = 0;
          }
          else if (sortedColumns[i].Visible)
            sortedColumns[i].SortPriority = i + 1;
          else
            sortedColumns[i].SortPriority = -1;
        }
      }
      catch
      {
        // A missing key returns null instead of throwing; changes made before a failure are kept.
        col = null ;
      }
      return col;
    }

  }
}
