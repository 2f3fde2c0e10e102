/*
 * Checks hComboContainer. It exercises the header label, the first child control, which toggles
 * Opened on the chosen kind of click and swaps the opened and closed images. It also checks the
 * Region that clips the closed container to its header, the passing of text, colours and manager
 * to the header, and the choice between an ImageList index and an image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace HERO_Controls.Tests
{
  public class hComboContainerTests
  {
    [Fact]
    public void Header_click_closes_to_the_header_and_opens_again()
    {
      using (hComboContainer container = new hComboContainer())
      using (Form form = hTest.Show(container))
      {
        int raised = 0;
        container.OpenedChanged += delegate { raised++; };
        // The header is always child 0, and the tests reach it there.
        hLabel header = (hLabel)container.Controls[0];

        hTest.Raise(header, "OnClick", EventArgs.Empty);
        Assert.False(container.Opened);
        Assert.NotNull(header.Image);
        Assert.Same(container.ClosedImage, header.Image);
        // Closed, the region keeps only the header strip: (5, 5) lies in it and (5, 100) below it
        // is cut away.
        Assert.True(container.Region.IsVisible(5, 5));
        Assert.False(container.Region.IsVisible(5, 100));

        hTest.Raise(header, "OnClick", EventArgs.Empty);
        Assert.True(container.Opened);
        Assert.Same(container.OpenedImage, header.Image);
        // Opening drops the region entirely instead of widening it.
        Assert.Null(container.Region);
        // OpenedChanged fires for both toggles, the close and the reopen.
        Assert.Equal(2, raised);
      }
    }

    [Fact]
    public void Text_colours_and_manager_pass_to_the_header()
    {
      using (hComboContainer container = new hComboContainer())
      {
        hLabel header = (hLabel)container.Controls[0];
        hControlManager manager = new hControlManager();

        container.Text = "Header";
        container.ForeColor = Color.Green;
        container.BackColor = Color.Yellow;
        container.Manager = manager;

        Assert.Equal("Header", header.Text);
        Assert.Equal(Color.Green, header.ForeColor);
        Assert.Equal(Color.Yellow, header.BackColor);
        Assert.Same(manager, header.Manager);
      }
    }

    [Theory]
    [InlineData(hComboContainer.E_AutomaticOpenMode.None, "OnClick", true)]
    [InlineData(hComboContainer.E_AutomaticOpenMode.None, "OnDoubleClick", true)]
    [InlineData(hComboContainer.E_AutomaticOpenMode.DoubleClick, "OnClick", true)]
    [InlineData(hComboContainer.E_AutomaticOpenMode.DoubleClick, "OnDoubleClick", false)]
    public void Only_the_chosen_click_toggles(hComboContainer.E_AutomaticOpenMode pMode, string pClick, bool pOpened)
    {
      using (hComboContainer container = new hComboContainer())
      {
        container.AutomaticOpenMode = pMode;

        hTest.Raise(container.Controls[0], pClick, EventArgs.Empty);

        // The container starts opened. None ignores both clicks, and DoubleClick mode closes only
        // on a double click.
        Assert.Equal(pOpened, container.Opened);
      }
    }

    [Fact]
    public void Header_on_the_left_keeps_its_width_and_the_closed_region()
    {
      using (hComboContainer container = new hComboContainer())
      using (Form form = hTest.Show(container))
      {
        container.LabelLocation = hComboContainer.E_LabelLocation.Left;
        container.LabelHeight = 30;
        container.Opened = false;

        Control header = container.Controls[0];
        Assert.Equal(DockStyle.Left, header.Dock);
        // On the left, the header's width takes the LabelHeight value of 30. Closed, the region
        // keeps that left strip: (5, 200) stays visible and (100, 5) is cut away.
        Assert.Equal(30, header.Width);
        Assert.True(container.Region.IsVisible(5, 200));
        Assert.False(container.Region.IsVisible(100, 5));
      }
    }

    /// <summary>
    /// An index inside the ImageList wins; one past its end falls back to the image.
    /// </summary>
    [Theory]
    [InlineData(0, 0)]
    [InlineData(1, -1)]
    public void Image_index_is_used_when_the_list_holds_it(int pIndex, int pExpectedIndex)
    {
      using (hComboContainer container = new hComboContainer())
      using (ImageList images = new ImageList())
      {
        images.Images.Add(new Bitmap(16, 16));
        container.ImageList = images;
        container.ClosedImageIndex = pIndex;

        container.Opened = false;

        // Index 0 exists in the one-image list and is kept. Index 1 is past its end, so ImageIndex
        // becomes -1 and ClosedImage is shown instead.
        Assert.Equal(pExpectedIndex, container.ImageIndex);
        Assert.Equal(pExpectedIndex < 0, container.Image == container.ClosedImage);
      }
    }
  }
}
