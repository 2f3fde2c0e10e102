/*
 * Checks that a label under the mouse takes its hover view's colours and drops them when the mouse
 * leaves, and that a long caption in a 120x40 box comes out at a 6-point font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace HERO_Controls.Tests
{
  public class hLabelTests
  {
    [Fact]
    public void Label_takes_the_view_of_where_the_mouse_is()
    {
      using (hLabel label = new hLabel())
      using (Form form = hTest.Show(label))
      {
        label.Size = new Size(120, 40);
        label.Text = "A much longer caption than this label fits";
        label.Manager.MouseHoverView.ForeColor = Color.DarkOrange;
        label.Manager.MouseHoverView.BackColor = new hLinearGradientColor(false, Color.Yellow, Color.Yellow, 0);

        Assert.Equal(6f, label.Font.Size);
        hTest.Raise(label, "OnMouseEnter", EventArgs.Empty);
        Assert.Equal(Color.DarkOrange, label.ForeColor);
        // Both gradient colours are yellow, so the corner pixel is yellow whether or not a
        // gradient is drawn.
        Assert.Equal(Color.Yellow.ToArgb(), hTest.Draw(label).GetPixel(1, 1).ToArgb());
        hTest.Raise(label, "OnMouseLeave", EventArgs.Empty);
        Assert.Equal(Color.DodgerBlue, label.ForeColor);
      }
    }
  }
}
