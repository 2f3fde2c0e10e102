/*
 * Checks the gradient colour: which brush it hands out, when it raises Changed, and how its clones
 * treat listeners and the angle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Xunit;

namespace HERO_Controls.Tests
{
  public class hLinearGradientColorTests
  {
    [Fact]
    public void Gradient_or_solid_brush_and_Changed_on_each_edit()
    {
      hLinearGradientColor color = new hLinearGradientColor(Color.Red, Color.Blue, 45);
      int changed = 0;
      color.Changed += delegate { changed++; };
      Rectangle rect = new Rectangle(0, 0, 10, 10);

      Assert.IsType<LinearGradientBrush>(color.GetBrush(rect));
      color.UseGradient = false;
      color.Color1 = Color.Green;
      SolidBrush brush = Assert.IsType<SolidBrush>(color.GetBrush(new RectangleF(rect.Location, rect.Size)));
      Assert.Equal(Color.Green, brush.Color);
      // One Changed per property set (UseGradient, then Color1); asking for brushes raises none.
      Assert.Equal(2, changed);
    }

    [Fact]
    public void Clone_keeps_the_listeners_and_the_inverted_clone_turns_half_round_without_them()
    {
      hLinearGradientColor color = new hLinearGradientColor(Color.Red, Color.Blue, 45);
      int changed = 0;
      color.Changed += delegate { changed++; };

      hLinearGradientColor clone = color.GetClone();
      hLinearGradientColor inverted = color.GetIvertedClone();
      clone.Angle = 10;
      inverted.Angle = 10;

      // Only the plain clone carries the original's listener, so its Angle change is the single
      // count; the inverted clone's change adds nothing.
      Assert.Equal(1, changed);
      Assert.Equal(45, color.Angle);
      Assert.Equal(Color.Blue, inverted.Color2);
      // The inverted clone keeps both colours and adds half a turn to the angle: 45 + 180 = 225.
      Assert.Equal(225, color.GetIvertedClone().Angle);
    }
  }
}
