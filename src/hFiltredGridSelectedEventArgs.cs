/*
 * Event arguments that carry an hFiltredGridColumns collection, together with the handler delegate
 * type that receives a sender and these arguments.
 */
using System;

namespace HERO_Controls
{
  public class hFiltredGridSelectedEventArgs : EventArgs
  {

    #region "Props"
    private hFiltredGridColumns _Values;
    public hFiltredGridColumns Values
    {
      get { return _Values; }
      set { _Values = value; }
    }
    #endregion

    public hFiltredGridSelectedEventArgs()
    {
      
    }
        
    public hFiltredGridSelectedEventArgs(hFiltredGridColumns pValues)
    {
      // Stores the reference passed in; the collection is not copied.
      this._Values = pValues;      
    }
	 
  }

  public delegate void hFiltredGridSelectedEventHendler(object sender, hFiltredGridSelectedEventArgs e);
}
