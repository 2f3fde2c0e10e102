namespace HERO_Controls
{
  /// <summary>
  /// Edits a hMouseStateView from the designer's property grid in a dialog of its own.
  /// </summary>
  public class hMouseStateViewEditor : hPropertyGridEditor
  {
  }
}
