/*
 * Checks the line control's painting and its clipping region: the line colour and dash style on
 * the drawn bitmap, and which points each orientation keeps.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Xunit;

namespace HERO_Controls.Tests
{
  public class hLineTests
  {
    [Fact]
    public void Line_is_drawn_in_its_colour_on_a_transparent_band()
    {
      using (hLine line = new hLine())
      using (Form form = hTest.Show(line))
      {
        line.Size = new Size(100, 20);
        line.LineWidth = 4;
        line.LineColor.UseGradient = false;
        line.LineColor.Color1 = Color.Red;

        Assert.Equal(Color.Red.ToArgb(), hTest.Draw(line).GetPixel(50, 10).ToArgb());
        Assert.True(line.Region.IsVisible(50, 10));
        // A 4-pixel line across a 20-high band puts y=10 on the line, and y=2, eight pixels off,
        // outside the region.
        Assert.False(line.Region.IsVisible(50, 2));

        line.LineDashStyle = DashStyle.Dash;
        line.LineColor = new hLinearGradientColor(Color.Blue, Color.Blue);
        // The first dash starts at the left end, so x=2 is painted in the newly assigned blue.
        Assert.Equal(Color.Blue.ToArgb(), hTest.Draw(line).GetPixel(2, 10).ToArgb());
      }
    }

    [Theory]
    [InlineData(hLine.E_LineOrientation.Horizontal, 50, 5)]
    [InlineData(hLine.E_LineOrientation.Vertical, 5, 50)]
    [InlineData(hLine.E_LineOrientation.DiagonalLeftToRight, 90, 10)]
    [InlineData(hLine.E_LineOrientation.DiagonalRightToLeft, 10, 10)]
    public void Band_follows_the_orientation(hLine.E_LineOrientation pOrientation, int pOffX, int pOffY)
    {
      using (hLine line = new hLine())
      {
        line.Size = new Size(100, 100);
        line.LineOrientation = pOrientation;

        Assert.True(line.Region.IsVisible(50, 50));
        // Each off point lies away from the line: beside a straight line, or in the corner a
        // diagonal does not cross (top right for left-to-right, top left for right-to-left).
        Assert.False(line.Region.IsVisible(pOffX, pOffY));

        line.Transparent = false;
        Assert.Null(line.Region);
      }
    }
  }
}
