namespace HERO_Controls
{
  /// <summary>
  /// Edits a hLinearGradientColor from the designer's property grid in a dialog of its own.
  /// </summary>
  public class hLinearGradientColorEditor : hPropertyGridEditor
  {
  }
}
