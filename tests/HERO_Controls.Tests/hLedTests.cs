/*
 * Tests the round LED control: its light and dark painted areas, the mirrored highlight on hover,
 * mouse events reaching subscribed handlers, and its square, clipped shape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace HERO_Controls.Tests
{
  public class hLedTests
  {
    [Fact]
    public void Centre_is_lighter_than_the_border_and_mirrors_on_hover()
    {
      using (hLed led = new hLed())
      using (Form form = hTest.Show(led))
      {
        led.Size = new Size(40, 40);
        led.Colors = new List<Color> { Color.Red };
        led.BorderWidth = 2;
        led.InvertCenterPointOnMouseHover = true;

        Bitmap bitmap = hTest.Draw(led);
        // (14,14) lies up and left of centre in the bright spot, while (20,38) sits inside the
        // 2-pixel border at the bottom, which is painted dark.
        Assert.True(bitmap.GetPixel(14, 14).GetBrightness() > 0.7f);
        Assert.True(bitmap.GetPixel(20, 38).GetBrightness() < 0.3f);
        Assert.True(bitmap.GetPixel(14, 14).GetBrightness() > bitmap.GetPixel(26, 26).GetBrightness());

        hTest.Raise(led, "OnMouseEnter", EventArgs.Empty);
        bitmap = hTest.Draw(led);
        // 26 is 40 minus 14, the point mirrored through the centre (20,20); on hover the bright
        // spot moves there.
        Assert.True(bitmap.GetPixel(26, 26).GetBrightness() > bitmap.GetPixel(14, 14).GetBrightness());
      }
    }

    [Fact]
    public void Mouse_events_reach_the_forms_handlers()
    {
      using (hLed led = new hLed())
      using (Form form = hTest.Show(led))
      {
        List<string> seen = new List<string>();
        // Each handler records its event, so the order checks that all four events reach the
        // handlers in sequence.
        led.MouseEnter += delegate { seen.Add("Enter"); };
        led.MouseDown += delegate { seen.Add("Down"); };
        led.MouseUp += delegate { seen.Add("Up"); };
        led.MouseLeave += delegate { seen.Add("Leave"); };

        hTest.Raise(led, "OnMouseEnter", EventArgs.Empty);
        hTest.Raise(led, "OnMouseDown", hTest.Mouse(MouseButtons.Left));
        hTest.Raise(led, "OnMouseUp", hTest.Mouse(MouseButtons.Left));
        hTest.Raise(led, "OnMouseLeave", EventArgs.Empty);

        Assert.Equal(new[] { "Enter", "Down", "Up", "Leave" }, seen);
      }
    }

    [Fact]
    public void Circle_keeps_it_square_and_Transparent_clips_it()
    {
      using (hLed led = new hLed())
      {
        led.Size = new Size(50, 20);
        // The control is never shown; a 50x20 size comes back 50 high, so the width sets both
        // sides, and the region leaves out the corner but keeps the centre.
        Assert.Equal(50, led.Height);
        Assert.False(led.Region.IsVisible(1, 1));
        Assert.True(led.Region.IsVisible(25, 25));

        led.Transparent = false;
        Assert.Null(led.Region);
      }
    }
  }
}
