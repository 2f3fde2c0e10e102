/*
 * Checks hButton's behaviour through its hControlManager. The tests cover which view's colours and
 * borders apply as the mouse enters, presses, releases and leaves, how the focus border swaps in,
 * and how text is fitted between font sizes. They also check that edits to the view in use restyle
 * the button at once, even after views, gradients or the whole manager are replaced. Protected
 * handlers are raised by name through hTest.Raise, and pixels are read from hTest.Draw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace HERO_Controls.Tests
{
  public class hButtonTests
  {
    [Fact]
    public void Button_takes_the_view_of_where_the_mouse_is()
    {
      using (hButton button = new hButton())
      using (Form form = hTest.Show(button))
      {
        button.Manager.MouseHoverView.ForeColor = Color.DarkOrange;
        button.Manager.MouseClickedView.ForeColor = Color.White;
        button.Manager.MouseClickedView.BorderWidth = 4;
        button.Manager.MouseClickedView.BorderColor.UseGradient = false;
        button.Manager.MouseClickedView.BorderColor.Color1 = Color.Red;
        button.Manager.MouseClickedView.UseFocusBorder = false;

        // Entering moves the button to the hover view, so its fore colour is the one set above.
        hTest.Raise(button, "OnMouseEnter", EventArgs.Empty);
        Assert.Equal(Color.DarkOrange, button.ForeColor);
        hTest.Raise(button, "OnMouseDown", hTest.Mouse(MouseButtons.Left));
        Assert.Equal(Color.White, button.ForeColor);
        // Pixel (1, 1) lies inside the 4-pixel border. With the gradient and focus border off,
        // that pixel can only be the clicked view's plain red border.
        Assert.Equal(Color.Red.ToArgb(), hTest.Draw(button).GetPixel(1, 1).ToArgb());
        hTest.Raise(button, "OnMouseUp", hTest.Mouse(MouseButtons.Left));
        Assert.Equal(Color.DarkOrange, button.ForeColor);
        hTest.Raise(button, "OnMouseLeave", EventArgs.Empty);
        // After leaving, the normal view applies again, and its default fore colour is DodgerBlue.
        Assert.Equal(Color.DodgerBlue, button.ForeColor);
      }
    }

    [Fact]
    public void Focus_border_replaces_the_border_while_focused()
    {
      using (hButton button = new hButton())
      using (Form form = hTest.Show(button))
      {
        hMouseStateView view = button.Manager.NormalView;
        view.BorderWidth = 4;
        view.BorderColor = new hLinearGradientColor(false, Color.Red, Color.Red, 0);
        view.FocusBorderWidth = 4;
        view.FocusBorderColor = new hLinearGradientColor(false, Color.Blue, Color.Blue, 0);

        // Losing focus first makes sure the plain border is drawn, whatever focus the shown form
        // gave the button.
        hTest.Raise(button, "OnLostFocus", EventArgs.Empty);
        Assert.Equal(Color.Red.ToArgb(), hTest.Draw(button).GetPixel(1, 1).ToArgb());
        hTest.Raise(button, "OnGotFocus", EventArgs.Empty);
        // With focus, the blue focus border of the same width is drawn in place of the red one.
        Assert.Equal(Color.Blue.ToArgb(), hTest.Draw(button).GetPixel(1, 1).ToArgb());
      }
    }

    /// <summary>
    /// Fits at the view's MaxFontSize, fits only lower down, fits at no size.
    /// </summary>
    [Theory]
    [InlineData("Hello", 10f, 10f)]
    [InlineData("Longer caption", 6.5f, 9.5f)]
    [InlineData("A much longer caption than this button fits", 6f, 6f)]
    public void Text_is_fitted_between_the_views_font_sizes(string pText, float pMinExpected, float pMaxExpected)
    {
      using (hButton button = new hButton())
      using (Form form = hTest.Show(button))
      {
        button.Size = new Size(120, 40);
        button.Text = pText;

        // With 10 as the top size, "Hello" fits at once, the middle caption only lower down, and
        // the long caption falls to the 6-point minimum.
        Assert.InRange(button.Font.Size, pMinExpected, pMaxExpected);
        Assert.True(button.Font.Bold);
        Size fitted = TextRenderer.MeasureText(pText, button.Font);
        // Only a size above the 6-point minimum is guaranteed to fit, so the long caption is
        // expected to overflow the 120-pixel width.
        Assert.Equal(pMaxExpected > 6f, fitted.Width <= 120);
        // A font half a point larger must overflow, which proves the fit chose the largest size
        // that fits and not just any size.
        if (button.Font.Size < 10f)
        {
          using (Font larger = new Font(button.Font.FontFamily, button.Font.Size + 0.5f, FontStyle.Bold))
          {
            Assert.True(TextRenderer.MeasureText(pText, larger).Width > 120);
          }
        }
      }
    }

    /// <summary>
    /// Only the left button clicks; a clicked view that keeps the fore colour shows the normal one.
    /// </summary>
    [Theory]
    [InlineData(MouseButtons.Left, true, "White")]
    [InlineData(MouseButtons.Right, true, "DarkOrange")]
    [InlineData(MouseButtons.Left, false, "DodgerBlue")]
    public void Clicked_state_follows_the_left_button(MouseButtons pButton, bool pChangeForeColor, string pExpected)
    {
      using (hButton button = new hButton())
      using (Form form = hTest.Show(button))
      {
        button.Manager.MouseHoverView.ForeColor = Color.DarkOrange;
        button.Manager.MouseClickedView.ForeColor = Color.White;
        button.Manager.MouseClickedView.ChangeForeColor = pChangeForeColor;

        hTest.Raise(button, "OnMouseEnter", EventArgs.Empty);
        // A right-button press leaves the button in the hover view (DarkOrange). A left press with
        // ChangeForeColor off shows the normal fore colour, not the hover one.
        hTest.Raise(button, "OnMouseDown", hTest.Mouse(pButton));

        Assert.Equal(Color.FromName(pExpected), button.ForeColor);
      }
    }

    [Fact]
    public void Editing_the_view_in_use_restyles_the_button()
    {
      using (hButton button = new hButton())
      using (Form form = hTest.Show(button))
      {
        button.Manager.NormalView.ForeColor = Color.Red;
        Assert.Equal(Color.Red, button.ForeColor);
        button.Manager.MouseHoverView.ForeColor = Color.Green;
        // Editing a view that is not in use leaves the button alone.
        Assert.Equal(Color.Red, button.ForeColor);

        hTest.Raise(button, "OnMouseEnter", EventArgs.Empty);
        // Now the hover view is in use, so changing its colour restyles the button straight away.
        button.Manager.MouseHoverView.ForeColor = Color.Blue;
        Assert.Equal(Color.Blue, button.ForeColor);
      }
    }

    [Fact]
    public void Views_and_gradients_set_anew_still_restyle_the_button()
    {
      using (hButton button = new hButton())
      using (Form form = hTest.Show(button))
      {
        button.Manager.NormalView = new hMouseStateView();
        button.Manager.NormalView.ForeColor = Color.Red;
        Assert.Equal(Color.Red, button.ForeColor);
        hTest.Raise(button, "OnMouseEnter", EventArgs.Empty);
        // Each replaced view must be hooked up like the one it replaces, so a colour set on it
        // right after still reaches the button.
        button.Manager.MouseHoverView = new hMouseStateView();
        button.Manager.MouseHoverView.ForeColor = Color.Green;
        Assert.Equal(Color.Green, button.ForeColor);
        hTest.Raise(button, "OnMouseDown", hTest.Mouse(MouseButtons.Left));
        button.Manager.MouseClickedView = new hMouseStateView();
        button.Manager.MouseClickedView.ForeColor = Color.Blue;
        Assert.Equal(Color.Blue, button.ForeColor);

        button.Manager.MouseClickedView.BackColor = new hLinearGradientColor();
        int changes = 0;
        button.Manager.Changed += delegate { changes++; };
        button.Manager.MouseClickedView.BackColor.Color1 = Color.Red;
        // Exactly one change event for one gradient edit shows the new gradient is hooked once,
        // not twice and not left unhooked.
        Assert.Equal(1, changes);
      }
    }

    [Fact]
    public void New_manager_takes_over_and_the_old_one_lets_go()
    {
      using (hButton button = new hButton())
      using (Form form = hTest.Show(button))
      {
        hControlManager oldManager = button.Manager;
        hControlManager newManager = new hControlManager();
        newManager.MouseHoverView.ForeColor = Color.Purple;

        button.Manager = newManager;
        hTest.Raise(button, "OnMouseEnter", EventArgs.Empty);
        Assert.Equal(Color.Purple, button.ForeColor);
        // Giving up the old manager resets it to Out instead of having it follow the mouse.
        Assert.Equal(E_MouseState.Out, oldManager.MouseState);

        // The old manager is detached, so editing it no longer restyles the button.
        oldManager.NormalView.ForeColor = Color.Red;
        Assert.Equal(Color.Purple, button.ForeColor);
      }
    }
  }
}
