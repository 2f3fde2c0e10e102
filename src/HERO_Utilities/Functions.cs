using System;
using System.Drawing;
using System.Windows.Forms;

namespace HERO_Utilities.Statics
{
  /// <summary>
  /// Helpers shared by the controls.
  /// </summary>
  public static class Functions
  {
    #region "public functions"

    /// <summary>
    /// Sets the control's font, in its current family and style, to the largest size from
    /// pMaxFontSize down to pMinFontSize in half-point steps at which pText fits the client size,
    /// or to pMinFontSize when none fits. The text itself is not set.
    /// </summary>
    public static void WriteFitToSizeText(Control pControl, float pMaxFontSize, float pMinFontSize, string pText)
    {
      try
      {
        Font fitFont = null;
        for (float fontSize = pMaxFontSize; fitFont == null; fontSize -= 0.5f)
        {
          bool isLast = fontSize <= pMinFontSize;
          Font font = new Font(pControl.Font.FontFamily, isLast ? pMinFontSize : fontSize, pControl.Font.Style);
          Size textSize = TextRenderer.MeasureText(pText, font);
          if (isLast || (textSize.Width <= pControl.ClientSize.Width && textSize.Height <= pControl.ClientSize.Height))
          {
            fitFont = font;
          }
          else
          {
            font.Dispose();
          }
        }
        pControl.Font = fitFont;
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }
    #endregion
  }
}
