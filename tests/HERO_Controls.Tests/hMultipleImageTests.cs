/*
 * Tests the multiple-image control: choosing an image by index, starting and stopping GIF
 * animation as the selection changes or the form closes, and falling back to DefaultImage for an
 * index with no image. It also checks how ImageLayout and the left offset place the image. Images
 * are either the embedded GIF or plain bitmaps from Filled.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace HERO_Controls.Tests
{
  public class hMultipleImageTests
  {
    /// <summary>
    /// A 1x1 GIF of two frames, red then blue.
    /// </summary>
    private static readonly byte[] TwoFrameGif =
    {
      0x47, 0x49, 0x46, 0x38, 0x39, 0x61, 0x01, 0x00, 0x01, 0x00, 0x80, 0x00, 0x00, 0xFF, 0x00, 0x00,
      0x00, 0x00, 0xFF, 0x21, 0xFF, 0x0B, 0x4E, 0x45, 0x54, 0x53, 0x43, 0x41, 0x50, 0x45, 0x32, 0x2E,
      0x30, 0x03, 0x01, 0x00, 0x00, 0x00, 0x21, 0xF9, 0x04, 0x00, 0x0A, 0x00, 0x00, 0x00, 0x2C, 0x00,
      0x00, 0x00, 0x00, 0x01, 0x00, 0x01, 0x00, 0x00, 0x02, 0x02, 0x44, 0x01, 0x00, 0x21, 0xF9, 0x04,
      0x00, 0x0A, 0x00, 0x00, 0x00, 0x2C, 0x00, 0x00, 0x00, 0x00, 0x01, 0x00, 0x01, 0x00, 0x00, 0x02,
      0x02, 0x4C, 0x01, 0x00, 0x3B
    };

    private static Bitmap Filled(Color pColor, int pWidth, int pHeight)
    {
      // The graphics object is released before returning, while the bitmap stays with the caller.
      Bitmap bitmap = new Bitmap(pWidth, pHeight);
      using (Graphics graphics = Graphics.FromImage(bitmap))
      {
        graphics.Clear(pColor);
      }
      return bitmap;
    }

    [Fact]
    public void Shows_the_selected_image_and_animates_a_gif()
    {
      using (hMultipleImage image = new hMultipleImage())
      using (Form form = hTest.Show(image))
      {
        image.Size = new Size(40, 40);
        image.Images.Add(Image.FromStream(new MemoryStream(TwoFrameGif)));
        image.Images.Add(Filled(Color.Blue, 10, 10));

        // Index 0 is the GIF, so selecting it starts animation; selecting the still bitmap at 1
        // stops it, and the blue image covers the centre.
        image.SelectedImage = 0;
        Assert.True(image.IsAnimating);
        image.SelectedImage = 1;
        Assert.False(image.IsAnimating);
        Assert.Equal(Color.Blue.ToArgb(), hTest.Draw(image).GetPixel(20, 20).ToArgb());
      }
    }

    [Fact]
    public void Closing_the_form_stops_the_animation()
    {
      // No using blocks here: closing a shown form disposes it and its child controls, which this
      // test relies on to stop the animation.
      hMultipleImage image = new hMultipleImage();
      Form form = hTest.Show(image);
      image.Images.Add(Image.FromStream(new MemoryStream(TwoFrameGif)));
      image.SelectedImage = 0;
      Assert.True(image.IsAnimating);

      form.Close();

      Assert.True(image.IsDisposed);
      Assert.False(image.IsAnimating);
    }

    [Fact]
    public void Index_out_of_range_shows_the_default_image()
    {
      using (hMultipleImage image = new hMultipleImage())
      using (Form form = hTest.Show(image))
      {
        image.Size = new Size(40, 40);
        image.Images.Add(Filled(Color.Blue, 10, 10));
        image.DefaultImage = Filled(Color.Green, 10, 10);

        // Only index 0 exists, so 1 is out of range and the green DefaultImage is drawn instead.
        image.SelectedImage = 1;

        Assert.Equal(Color.Green.ToArgb(), hTest.Draw(image).GetPixel(20, 20).ToArgb());
      }
    }

    /// <summary>
    /// A square image in a wide control is centred at full height; offsets are margins when
    /// stretched.
    /// </summary>
    [Theory]
    [InlineData(ImageLayout.Zoom, 0, 100, 25)]
    [InlineData(ImageLayout.Stretch, 20, 25, 10)]
    public void Layout_places_the_image(ImageLayout pLayout, int pLeftOffset, int pInsideX, int pOutsideX)
    {
      using (hMultipleImage image = new hMultipleImage())
      using (Form form = hTest.Show(image))
      {
        image.Size = new Size(200, 100);
        image.ImageLayout = pLayout;
        image.ImageLeftOffset = pLeftOffset;
        image.Images.Add(Filled(Color.Red, 100, 100));
        image.SelectedImage = 0;

        Bitmap bitmap = hTest.Draw(image);
        // Zoom scales the 100x100 image to full height and centres it in the 200-wide control,
        // spanning x 50 to 150: 100 is inside, 25 outside. Stretch with a left offset of 20 starts
        // at x 20: 25 is inside, 10 outside.
        Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(pInsideX, 50).ToArgb());
        Assert.NotEqual(Color.Red.ToArgb(), bitmap.GetPixel(pOutsideX, 50).ToArgb());
      }
    }
  }
}
