/*
 * Describes one grid column: a database field name, a display name, visibility, an optional extra
 * sort field whose direction can be inverted, a sort priority, a sort order and an untyped Value.
 * The shorter constructors chain into the seven-argument one, which defaults to visible, no extra
 * field, not inverted, priority -1 and Ascending. SortPriorityComparison orders columns so that
 * those without a priority come before prioritised ones, which then ascend by priority. Clone
 * makes a shallow copy.
 */
using System;

using System.Windows.Forms;

 

namespace HERO_Controls
{
 public class hFiltredGridColumn : ICloneable   {
   //-----------------------------------------------------------
   public hFiltredGridColumn()
   {
   }
   //-----------------------------------------------------------
   public hFiltredGridColumn(string pDatabaseName, string pDisplayName) : this(pDatabaseName, pDisplayName, true, "",false, -1, SortOrder.Ascending)
   {
   }
   //-----------------------------------------------------------
   public hFiltredGridColumn(string pDatabaseName, string pDisplayName, bool pVisible) : this(pDatabaseName, pDisplayName, pVisible, "",false, -1, SortOrder.Ascending)
   {
   }
   //-----------------------------------------------------------
   public hFiltredGridColumn(string pDatabaseName, string pDisplayName, bool pVisible, int pSortPriority, SortOrder pSortOrder) : this(pDatabaseName, pDisplayName, pVisible, "", false, pSortPriority, pSortOrder)
   {
   }
  //-----------------------------------------------------------
  public hFiltredGridColumn(string pDatabaseName, string pDisplayName, bool pVisible, string pAdditionalSortField, bool pAdditionalSortFieldInverted, int pSortPriority, SortOrder pSortOrder)
  {
    _DatabaseName = pDatabaseName;
    _DisplayName = pDisplayName;
    _Visible = pVisible;
    _AdditionalSortField = pAdditionalSortField;
    _AdditionalSortFieldInverted = pAdditionalSortFieldInverted;
    _SortPriority = pSortPriority;
    _SortOrder = pSortOrder;
  }
   //-----------------------------------------------------------
   private string _DatabaseName = "";
   public string DatabaseName
   {
     get { return _DatabaseName; }
     set { _DatabaseName = value; }
   }
   //-----------------------------------------------------------
   private string _DisplayName = "";
   public string DisplayName
   {
     get { return _DisplayName; }
     set { _DisplayName = value; }
   }
   //-----------------------------------------------------------
   private bool _Visible = true;
   public bool Visible
   {
     get { return _Visible; }
    set { _Visible = value; }
   }
   //--------------------------------------------------------- 
   private string _AdditionalSortField = ""; 
   /// <summary>
   /// Name of an extra field that the sort string places before DatabaseName for this column; an
   /// empty string means there is none.
   /// </summary>
   public string AdditionalSortField
   {
     get { return _AdditionalSortField; }
    set { _AdditionalSortField = value; }
   }
   //-----------------------------------------------------------
   private bool _AdditionalSortFieldInverted = false; 
   /// <summary>
   /// When true, the extra field is sorted opposite to SortOrder, while DatabaseName still follows
   /// SortOrder.
   /// </summary>
   public bool AdditionalSortFieldInverted
   {
     get { return _AdditionalSortFieldInverted; }
     set { _AdditionalSortFieldInverted = value; }
   }
   //----------------------------------------------------------
   private int _SortPriority = -1;
   /// <summary>
   /// A negative value means the column takes no part in sorting; 0 and above give its place in the
   /// sort, with lower values first.
   /// </summary>
   public int SortPriority
   {
     get { return _SortPriority; }
    set { _SortPriority = value; }
   }
   //-----------------------------------------------------------
   private object _Value; 
   public object Value
   {
     get { return _Value; }
    set { _Value = value; }
   }
   //---------------------------------------------------------
   private SortOrder _SortOrder = SortOrder.Ascending;
   public SortOrder SortOrder
   {
     get { return _SortOrder; }
     set { _SortOrder = value; }
   }

  //-----------------------------------------------------------
  public static int SortPriorityComparison(hFiltredGridColumn x, hFiltredGridColumn y)
  {
    // Usable as a Comparison delegate for List.Sort. Nulls come first, then columns with a
    // negative priority, which compare equal to each other, then the rest by priority. For
    // example, priorities 2, -1, 0 end up in the order -1, 0, 2.
    try
    {
      if (x != null && y != null)
      {
        if (x.SortPriority >= 0 && y.SortPriority >= 0)
          // ==== both x and y have SortPriority
          return x.SortPriority.CompareTo(y.SortPriority);
        else if (x.SortPriority < 0 && y.SortPriority < 0)
          return 0;
        else if (x.SortPriority >= 0)
          // ==== x has sortPrority y not
          return 1;
        else
          // ==== x has NO sortPrority but y has
          return -1;
      }
      else if (x == null && y == null)
        return 0;
      else if (y == null)
        return 1;
      else
        return -1;
    }
    catch
    {
      return 0;
    }
  }

   //------------------------------------------------------------
   #region ICloneable Members

   public object Clone()
   {
     try
     {
       // MemberwiseClone copies fields shallowly, so an object held in Value is shared between the
       // clone and the original.
       return MemberwiseClone();
     }
     catch (Exception ex)
     {
       throw ex;
     }
   }

   #endregion
 }
}
