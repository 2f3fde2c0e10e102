namespace HERO_Controls
{
  /// <summary>
  /// Where the mouse is for a control: away from it, over it, or pressing it. Out comes first, so
  /// a new hControlManager or hLed starts with the mouse away.
  /// </summary>
  public enum E_MouseState
  {
    Out,
    In,
    Clicked
  }
}
