namespace HERO_Controls
{
  /// <summary>
  /// Edits a hControlManager from the designer's property grid in a dialog of its own.
  /// </summary>
  public class hControlManagerEditor : hPropertyGridEditor
  {
  }
}
