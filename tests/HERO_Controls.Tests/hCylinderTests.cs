/*
 * Checks hCylinder's painting, clipping and level arithmetic. The first tests read pixels from
 * hTest.Draw to find the fluid gradient, the inverted alarm line and the caption box. The rest
 * check the Region cut when Transparent is on, how levels convert against Capacity into
 * percentages, and where a level lies along the axis for each orientation.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace HERO_Controls.Tests
{
  public class hCylinderTests
  {
    [Fact]
    public void Fluid_shades_from_light_to_fill_colour_with_inverted_level_lines()
    {
      using (hCylinder cylinder = new hCylinder())
      using (Form form = hTest.Show(cylinder))
      {
        cylinder.Size = new Size(60, 200);
        cylinder.FillColor = Color.Red;
        cylinder.CurrentLevelPerc = 50;
        cylinder.AlarmAdviseInvertFillColor = true;

        Bitmap bitmap = hTest.Draw(cylinder);

        // At y 130 the 50 % fluid is drawn. On the left the red is lightened, so G is about 120
        // and R stays 255, while on the right it is the full fill colour with G near 0.
        Color left = bitmap.GetPixel(4, 130);
        Color right = bitmap.GetPixel(55, 130);
        Assert.Equal(255, left.R);
        Assert.InRange(left.G, 100, 140);
        Assert.Equal(255, right.R);
        Assert.InRange(right.G, 0, 20);
        // The alarm line's ellipse (5 %) tops out at y 172 in the middle of the tank.
        Assert.Equal(Color.Cyan.ToArgb(), bitmap.GetPixel(30, 172).ToArgb());
      }
    }

    [Fact]
    public void Caption_box_is_drawn_when_ShowText_is_on()
    {
      using (hCylinder cylinder = new hCylinder())
      using (Form form = hTest.Show(cylinder))
      {
        cylinder.Size = new Size(60, 200);
        cylinder.Text = "60 %";
        cylinder.TextBoxBackColor = Color.Blue;

        // The box is centred half an arc below the middle, as wide as the text.
        int boxLeft = 30 - TextRenderer.MeasureText(cylinder.Text, cylinder.Font).Width / 2;
        // ShowText starts off, so no box is drawn at first.
        Assert.NotEqual(Color.Blue.ToArgb(), hTest.Draw(cylinder).GetPixel(boxLeft + 1, 110).ToArgb());
        cylinder.ShowText = true;
        Assert.Equal(Color.Blue.ToArgb(), hTest.Draw(cylinder).GetPixel(boxLeft + 1, 110).ToArgb());
      }
    }

    /// <summary>
    /// The outline region follows the cylinder upright or turned a quarter.
    /// </summary>
    [Theory]
    [InlineData(hCylinder.E_CylinderOrientation.Normal, 60, 200)]
    [InlineData(hCylinder.E_CylinderOrientation.Rotate90, 200, 60)]
    public void Transparent_cuts_the_corners(hCylinder.E_CylinderOrientation pOrientation, int pWidth, int pHeight)
    {
      using (hCylinder cylinder = new hCylinder())
      {
        cylinder.Size = new Size(pWidth, pHeight);
        cylinder.CylinderOrientation = pOrientation;
        cylinder.Transparent = true;

        // Transparent clips the rectangle's corner at (1, 1) and keeps the centre, in both
        // orientations.
        Assert.False(cylinder.Region.IsVisible(1, 1));
        Assert.True(cylinder.Region.IsVisible(pWidth / 2, pHeight / 2));

        cylinder.Transparent = false;
        Assert.Null(cylinder.Region);
      }
    }

    [Fact]
    public void Levels_convert_against_capacity()
    {
      using (hCylinder cylinder = new hCylinder())
      {
        cylinder.Size = new Size(60, 200);
        cylinder.CurrentLevel = 250;
        cylinder.AlarmLevel = 100;
        cylinder.ArcHeight = 30;
        // 250 giving 25 % implies a capacity of 1000, so 100 gives 10 %. The arc of 30 is 15 % of
        // the 200-pixel height.
        Assert.Equal(25, cylinder.CurrentLevelPerc);
        Assert.Equal(10, cylinder.AlarmLevelPerc);
        Assert.Equal(15, cylinder.ArcHeightPerc);

        cylinder.Capacity = 0;
        cylinder.AdviseLevel = 100;
        cylinder.CurrentLevelPerc = 50;
        // A zero Capacity turns every level and percentage into 0.
        Assert.Equal(0, cylinder.CurrentLevelPerc);
        Assert.Equal(0, cylinder.CurrentLevel);
        Assert.Equal(0, cylinder.AdviseLevelPerc);
        // The empty level sits half an arc up from the bottom: 200 - 30 / 2 = 185.
        Assert.Equal(185, cylinder.CurrentLevelInCylinderYPos);
      }
    }

    /// <summary>
    /// Axis 200, arc 20, 25 %: 145 from the top upright; turned, measured from the end the paint
    /// puts on top; offset by Top, or by Left when turned a quarter.
    /// </summary>
    [Theory]
    [InlineData(hCylinder.E_CylinderOrientation.Normal, 145, 152)]
    [InlineData(hCylinder.E_CylinderOrientation.Rotate90, 55, 66)]
    [InlineData(hCylinder.E_CylinderOrientation.Rotate180, 55, 62)]
    [InlineData(hCylinder.E_CylinderOrientation.Rotate270, 145, 156)]
    public void Level_positions_follow_the_orientation(hCylinder.E_CylinderOrientation pOrientation, int pInCylinder, int pAbsolute)
    {
      using (hCylinder cylinder = new hCylinder())
      {
        bool upright = pOrientation == hCylinder.E_CylinderOrientation.Normal || pOrientation == hCylinder.E_CylinderOrientation.Rotate180;
        cylinder.Bounds = upright ? new Rectangle(11, 7, 60, 200) : new Rectangle(11, 7, 200, 60);
        cylinder.CylinderOrientation = pOrientation;

        // Half the 20-pixel arc is cut off at each end, leaving 180 pixels from y 190 to y 10. 25
        // % is 45 pixels, so upright the level is 190 - 45 = 145. Turned, it is measured from the
        // other end, 200 - 145 = 55.
        Assert.Equal(pInCylinder, cylinder.GetInCylinderYPos(25));
        // Top 7 is added when upright and Left 11 when turned a quarter: 145 + 7 = 152, 55 + 11 =
        // 66, 55 + 7 = 62, 145 + 11 = 156.
        Assert.Equal(pAbsolute, cylinder.GetAbsoluteYPos(25));
      }
    }
  }
}
