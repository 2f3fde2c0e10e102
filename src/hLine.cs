using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;

namespace HERO_Controls
{
  /// <summary>
  /// The hLine control draws a line according to the properties selected. If Transparent is true (default) it will display as a line. If false, it displays as a rectangle.
  /// </summary>
  public partial class hLine : UserControl, IContainerControl
  {
    /// <summary>
    /// Indicates the angle the line is drawn in.
    /// </summary>
    public enum E_LineOrientation
    {
      /// <summary>
      /// Draw the line horizontally.
      /// </summary>
      Horizontal,
      /// <summary>
      /// Draw the line vertically.
      /// </summary>
      Vertical,
      /// <summary>
      /// Draw the line left-to-right crossing the entire control from the top left corner to the lower right corner.
      /// </summary>
      DiagonalLeftToRight,
      /// <summary>
      /// Draw the line right-to-left crossing the entire control from the top right corner to the lower left corner. 
      /// </summary>
      DiagonalRightToLeft
    }

    DashStyle _LineDashStyle;
    float _LineWidth = 2;
    hLinearGradientColor _LineColor = new hLinearGradientColor();
    bool _Transparent = true;
    E_LineOrientation _LineOrientation;

    /// <summary>
    /// Creates a new hLine object.
    /// </summary>
    public hLine()
    {
      InitializeComponent();
      // Edits to the colour object's own properties raise Changed, which repaints the control.
      this._LineColor.Changed += new EventHandler(_LineColor_Changed);
    }

    /// <summary>
    /// The width of the line in pixels. If Transparent is true, it will also be the width of the line. If Transparent is false, it will be the thickness of the line border.
    /// </summary>
    [Category("Line")]
    public float LineWidth
    {
      get
      {
        return _LineWidth;
      }
      set
      {
        _LineWidth = value;
        // Width, Transparent and orientation change the clip shape, so these setters rebuild the
        // Region through OnResize. Color and dash style only repaint.
        OnResize(null);
      }
    }

    /// <summary>
    /// The colors used to draw the line.
    /// </summary>
    [Category("Line")]
    public hLinearGradientColor LineColor
    {
      get
      {
        return _LineColor;
      }
      set
      {
        _LineColor.Changed -= new EventHandler(_LineColor_Changed);
        _LineColor = value;
        _LineColor.Changed += new EventHandler(_LineColor_Changed);
        this.Refresh();
      }
    }

    /// <summary>
    /// Indicates whether or not to display as a line or a rectangle. True means it will display as a line.
    /// </summary>
    [Category("Line")]
    public bool Transparent
    {
      get
      {
        return _Transparent;
      }
      set
      {
        _Transparent = value;
        OnResize(null);
      }
    }

    /// <summary>
    /// Indicates the dash style of the line.
    /// </summary>
    [Category("Line")]
    public DashStyle LineDashStyle
    {
      get
      {
        return _LineDashStyle;
      }
      set
      {
        _LineDashStyle = value;
        this.Refresh();
      }
    }

    /// <summary>
    /// Indicates the angle the line is draw.
    /// </summary>
    [Category("Line")]
    public E_LineOrientation LineOrientation
    {
      get
      {
        return _LineOrientation;
      }
      set
      {
        _LineOrientation = value;
        OnResize(null);
      }
    }

    /// <summary>
    /// Responds to the PaintEvent of the Form.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
      try
      {
        Brush myBrush = null;
        RectangleF myRectangle = new RectangleF(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width, this.ClientRectangle.Height);

        //determine which brush to use
        if (_LineColor.UseGradient)
        {
          float myAngle = _LineColor.Angle;
          switch (_LineOrientation)
          {
            case E_LineOrientation.Horizontal:
              // LinearGradientBrush at angle 0 blends left to right. Adding 90 for a horizontal
              // line makes the blend run top to bottom, across the line's thickness, as it already
              // does for a vertical line.
              myAngle += 90;
              break;
            case E_LineOrientation.Vertical:
              //no change
              break;
            case E_LineOrientation.DiagonalLeftToRight:
              //no change
              break;
            case E_LineOrientation.DiagonalRightToLeft:
              //no change
              break;
          }
          // The gradient spans the whole client rectangle, not just the stroke.
          myBrush = new LinearGradientBrush(myRectangle, _LineColor.Color1, _LineColor.Color2, myAngle);
        }
        else
        {
          myBrush = new SolidBrush(_LineColor.Color1);
        }

        //draw the line
        Pen myPen = new Pen(myBrush, _LineWidth);
        myPen.DashStyle = _LineDashStyle;
        switch (_LineOrientation)
        {
          case E_LineOrientation.Horizontal:
            // Height / 2 is integer division (59 gives 29), matching the clip rectangle built in
            // OnResize.
            e.Graphics.DrawLine(myPen, 0, this.Height / 2, this.Width, this.Height / 2);
            break;
          case E_LineOrientation.Vertical:
            e.Graphics.DrawLine(myPen, this.Width / 2, 0, this.Width / 2, this.Height);
            break;
          case E_LineOrientation.DiagonalLeftToRight:
            e.Graphics.DrawLine(myPen, 0, 0, this.Width, this.Height);
            break;
          case E_LineOrientation.DiagonalRightToLeft:
            e.Graphics.DrawLine(myPen, this.Width, 0, 0, this.Height);
            break;
        }
        myPen.Dispose();
        myBrush.Dispose();
      }
      catch { }

      //propagate the event
      base.OnPaint(e);
    }


    /// <summary>
    /// Response to the ResizeEvent of the Form.
    /// </summary>
    /// <param name="e"></param>
    protected override void OnResize(EventArgs e)
    {
      try
      {
        if (_Transparent)
        {
          //use the path to determine the clip region
          float myDiagonalOffset = (float)Math.Sqrt(Math.Pow(_LineWidth, 2) / 2);
          GraphicsPath  myPath = new GraphicsPath();
          switch (_LineOrientation)
          {
            case E_LineOrientation.Horizontal:
              myPath.AddRectangle(new RectangleF(0, this.Height / 2 - _LineWidth / 2, this.Width, _LineWidth));
              break;
            case E_LineOrientation.Vertical:
              myPath.AddRectangle(new RectangleF(this.Width/2 - _LineWidth/2, 0, _LineWidth, this.Height));
              break;
            case E_LineOrientation.DiagonalLeftToRight:
              myPath.AddPolygon(new PointF[] { new PointF(0, myDiagonalOffset), new PointF(myDiagonalOffset, 0), new PointF(this.Width, this.Height - myDiagonalOffset), new PointF(this.Width - myDiagonalOffset, this.Height)});
              break;
            case E_LineOrientation.DiagonalRightToLeft:
              myPath.AddPolygon(new PointF[] { new PointF(0, this.Height - myDiagonalOffset), new PointF(myDiagonalOffset, this.Height), new PointF(this.Width, myDiagonalOffset), new PointF(this.Width - myDiagonalOffset, 0)});
              break;
          }
          // The Region cuts the window to the band shape, so everything outside the band shows the
          // parent and ignores the mouse. The old Region is disposed first.
          if (this.Region != null)
          {
            this.Region.Dispose();
          }
          this.Region = new Region(myPath);
          myPath.Dispose();
        }
        else
        {
          //use the wole control
          if (this.Region != null)
          {
            // The old Region is disposed before being cleared. A null Region makes the whole
            // control rectangle visible again.
            this.Region.Dispose();
            this.Region = null;
          }
        }

        //invalidate everything
        this.Refresh();
      }
      catch { }
      //propagate the event
      base.OnResize(e);
    }

    /// <summary>
    /// Response to the PaintBackgroundEvent of the Form
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
      try
      {
        if (_Transparent)
        {
          // The whole client area is filled with Color1, but only the part inside the Region is
          // seen. The band under the line, including any gaps between dashes, therefore shows
          // Color1.
          Brush myBackBrush = new SolidBrush(this._LineColor.Color1);
          e.Graphics.FillRectangle(myBackBrush, this.ClientRectangle);
          myBackBrush.Dispose();
        }
        else
        {
          // Without a Region the full rectangle is visible, so the normal background shows around
          // the line.
          base.OnPaintBackground(e);
        }
      }
      catch { }
    }

    /// <summary>
    /// When the Color changes, the Control is refreshed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void _LineColor_Changed(object sender, EventArgs e)
    {
      try
      {
        this.Refresh();
      }
      catch { }
    }
  }
}
