/*
 * Draws a round indicator light. The selected entry of a color list fills an ellipse with a radial
 * gradient, and its bright spot sits at a percentage position inside the control. An optional
 * border is stroked with a horizontal gradient. Mouse enter, leave, down and up update a shared
 * mouse state, and when the matching invert flag is set the bright spot is mirrored through the
 * control's center while hovered or left-clicked. Resizing, and setting Circle or Transparent, can
 * force the height to match the width and clip the control to an elliptical region.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections.Generic;
using HERO_Utilities.ColorConversion;

namespace HERO_Controls
{
    public class hLed : UserControl
    {
        #region Fields

        private IContainer components;
        /// <summary>
        /// Palette that SelectedColor indexes into; the constructor seeds it with two greens, so by
        /// default index 0 is the dark one and 1 the light one.
        /// </summary>
        private List<Color> _Colors = new List<Color>();
        /// <summary>
        /// Starts at 0. OnPaint checks the range again because Colors can be replaced by a shorter
        /// list without this index changing.
        /// </summary>
        private int _SelectedColor;
        private bool _Transparent = true;
        private bool _InvertCenterPointOnMouseHover = false;
        private bool _InvertCenterPointOnClick = false;
        /// <summary>
        /// Read by GetCurrentCenterPoint to decide whether the bright spot is mirrored; changed
        /// only through ChangeMouseState.
        /// </summary>
        private E_MouseState _MouseState;
        /// <summary>
        /// Luminance shift handed to ChangeColorLuminance to derive the second gradient color from
        /// the selected color.
        /// </summary>
        private double _InternalGradientOffset = 30;
        private double _BorderGradientOffset = 20;
        /// <summary>
        /// Bright-spot position as a percentage of width and height; 35 places it up and left of
        /// the center.
        /// </summary>
        private float _CenterPointPercX = 35;
        private float _CenterPointPercY = 35;
        private float _BorderWidth = 1f;
        private Color _BorderColor = Color.Black;
        private bool _Circle = true;

        #endregion Fields 

        #region Constructors (1) 

        public hLed()
        {
            InitializeComponent();
            _Colors.Add(Color.DarkOliveGreen);
            _Colors.Add(Color.LightGreen);
            // OnPaint draws everything itself, background erasing is skipped, and drawing goes to
            // an off-screen buffer first to avoid flicker.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.DoubleBuffer, true);
        }

        #endregion Constructors 

        #region Properties (12) 

        public bool Circle
        {
            get
            {
                return _Circle;
            }
            set
            {
                _Circle = value;
                // Runs the resize logic so the square constraint and clipping region apply at once
                // instead of at the next real resize.
                this.OnResize(EventArgs.Empty);
            }
        }
        public float BorderWidth
        {
            get { return _BorderWidth; }
            set
            {
                _BorderWidth = value;
                this.Refresh();
            }
        }
        public Color BorderColor
        {
            get
            {
                return _BorderColor;
            }
            set
            {
                _BorderColor = value;
                this.Refresh();
            }
        }
        public float CenterPointPercX
        {
            get
            {
                return _CenterPointPercX;
            }
            set
            {
                _CenterPointPercX = value;
                this.Refresh();
            }
        }
        public float CenterPointPercY
        {
            get
            {
                return _CenterPointPercY;
            }
            set
            {
                _CenterPointPercY = value;
                this.Refresh();
            }
        }
        /// <summary>
        /// Unlike most setters, these two do not repaint; the change shows at the next repaint.
        /// </summary>
        public bool InvertCenterPointOnMouseHover
        {
            get
            {
                return _InvertCenterPointOnMouseHover;
            }
            set
            {
                _InvertCenterPointOnMouseHover = value;
            }
        }
        public bool InvertCenterPointOnClick
        {
            get
            {
                return _InvertCenterPointOnClick;
            }
            set
            {
                _InvertCenterPointOnClick = value;
            }
        }
        public double InternalGradientOffset
        {
            get { return _InternalGradientOffset; }
            set
            {
                _InternalGradientOffset = value;
                this.Refresh();
            }
        }
        public double BorderGradientOffset
        {
            get { return _BorderGradientOffset; }
            set
            {
                _BorderGradientOffset = value;
                this.Refresh();
            }
        }
    
        [Category("Led")]
        public bool Transparent
        {
            get
            {
                return _Transparent;
            }
            set
            {
                _Transparent = value;
                // Goes through the resize path, which builds or removes the elliptical region.
                this.OnResize(null);
            }
        }
        /// <summary>
        /// The setter swaps the list without repainting or touching SelectedColor; OnPaint falls
        /// back to DarkGreen if the index no longer fits.
        /// </summary>
        public List<Color> Colors
        {
            get
            {
                return _Colors;
            }
            set
            {
                _Colors = value;
            }
        }
        public int SelectedColor
        {
            get
            {
                return _SelectedColor;
            }
            set
            {
                // Out-of-range values are ignored and the previous index is kept; with the two
                // default colors, setting 2 or -1 changes nothing.
                if (value >= 0 && value < _Colors.Count)
                {
                    _SelectedColor = value;
                    this.Refresh();
                }
            }
        }

        #endregion Properties 

        #region Methods

        /// <summary>
        /// Converts the percentages to pixels, then, in the In or Clicked state with the matching
        /// flag set, mirrors the point through the center. For a 100x100 control at 35%, the point
        /// is (35,35), or (65,65) when mirrored. In any other state the unmirrored point is used.
        /// </summary>
        private PointF GetCurrentCenterPoint()
        {
            try
            {
                PointF pOutPutPoint = new PointF();

                pOutPutPoint.X = (this.Width * _CenterPointPercX) / 100f;
                pOutPutPoint.Y = (this.Height * _CenterPointPercY) / 100f;

                switch (_MouseState)
                {
                    case E_MouseState.In:
                        if (_InvertCenterPointOnMouseHover)
                        {
                            pOutPutPoint.X = this.Width - pOutPutPoint.X;
                            pOutPutPoint.Y = this.Height - pOutPutPoint.Y;
                        }
                        break;

                    case E_MouseState.Clicked:
                        if (_InvertCenterPointOnClick)
                        {
                            pOutPutPoint.X = this.Width - pOutPutPoint.X;
                            pOutPutPoint.Y = this.Height - pOutPutPoint.Y;
                        }
                        break;

                    default:
                        break;
                }
                return pOutPutPoint;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void ChangeMouseState(E_MouseState pMouseState)
        {
            ChangeMouseState(pMouseState, false);
        }

        /// <summary>
        /// Repaints only when the state actually changes, unless forced, so repeated enter or up
        /// events do not trigger redundant synchronous repaints.
        /// </summary>
        private void ChangeMouseState(E_MouseState pMouseState, bool pForceToSet)
        {
            try
            {
                if (pForceToSet || pMouseState != _MouseState)
                {
                    _MouseState = pMouseState;
                    this.Refresh();
                }
            }
            catch { }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                // Fallback used when the index is outside the list, for example when the list is
                // empty.
                Color cStartColor = Color.DarkGreen;
                if (_SelectedColor >= 0 && _SelectedColor < _Colors.Count)
                    cStartColor = _Colors[_SelectedColor];

                PointF pCenterPoint = this.GetCurrentCenterPoint();
                Color cEndColor = ColorSpaceConverter.ChangeColorLuminance(cStartColor, _InternalGradientOffset);

                HSL hsl1 = ColorSpaceConverter.RGBtoHSL(cStartColor);
                HSL hsl2 = ColorSpaceConverter.RGBtoHSL(cEndColor);

                // Swaps so the center color is never darker than the edge color, whatever the sign
                // of InternalGradientOffset; the highlight therefore sits at the center point.
                if (hsl1.Luminance > hsl2.Luminance)
                {
                    Color cTemp = cStartColor;
                    cStartColor = cEndColor;
                    cEndColor = cTemp;
                }

                GraphicsPath grPath = new GraphicsPath();
                // The ellipse fits the client rectangle, so with Circle off and unequal sides it
                // becomes an oval.
                grPath.AddEllipse(this.ClientRectangle);

                PathGradientBrush pbTemp = new PathGradientBrush(grPath);
                pbTemp.CenterColor = cEndColor;
                pbTemp.SurroundColors = new Color[] { cStartColor };
                // The center point uses the same coordinates as the path, so the pixel values from
                // GetCurrentCenterPoint map directly onto the ellipse.
                pbTemp.CenterPoint = pCenterPoint;
                e.Graphics.FillPath(pbTemp, grPath);
                pbTemp.Dispose();
                grPath.Dispose();

                if (_BorderWidth != 0f)
                {
                    // A zero angle runs the border gradient left to right, from BorderColor to a
                    // luminance-shifted copy of it.
                    LinearGradientBrush lb1 = new LinearGradientBrush(ClientRectangle, _BorderColor,
                        ColorSpaceConverter.ChangeColorLuminance(_BorderColor, _BorderGradientOffset), 0f);

                    Pen p1 = new Pen(lb1);
                    p1.Width = _BorderWidth;

                    // A pen strokes centered on the outline, so the ellipse is inset by half the
                    // pen width on each side to keep the whole border inside the client area and
                    // the clipping region. A 4-pixel border on 100x100 draws at (2,2) with size
                    // 96x96.
                    RectangleF boundaries = this.ClientRectangle;

                    boundaries.X = boundaries.X + _BorderWidth / 2;
                    boundaries.Y = boundaries.Y + _BorderWidth / 2;
                    boundaries.Width = boundaries.Width - (_BorderWidth);
                    boundaries.Height = boundaries.Height - (_BorderWidth);


                    e.Graphics.DrawEllipse(p1, boundaries);
                    p1.Dispose();
                    lb1.Dispose();
                }
            }
            catch { }
        }

        protected override void OnResize(EventArgs e)
        {
            try
            {
                // Width wins: setting Height raises another resize, which runs this method again
                // with equal sides, and a height-only drag snaps back to the width.
                if (this._Circle)
                {
                    if (this.Height != this.Width)
                        this.Height = this.Width;
                }

                // The region clips both drawing and mouse hit-testing to the ellipse, so the
                // corners show the parent and clicks there do not reach the control.
                if (_Transparent)
                {
                    
                    GraphicsPath pTransparentPath = new GraphicsPath();
                    pTransparentPath.AddEllipse(this.ClientRectangle);
                    // The old region is disposed before it is replaced.
                    if (this.Region != null)
                        this.Region.Dispose();
                    this.Region = new Region(pTransparentPath);
                    pTransparentPath.Dispose();
                }
                else
                {
                    if (this.Region != null)
                        this.Region.Dispose();
                    this.Region = null;
                }
                // Repaints so the gradient is rebuilt for the new size and region.
                this.Refresh();
            }
            catch { }
            base.OnResize(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                // Releasing a button returns to the In state, which ends the clicked look while
                // the pointer is still considered inside.
                this.ChangeMouseState(E_MouseState.In);
            }
            catch { }
            base.OnMouseUp(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                // Only the left button enters the Clicked state; other buttons leave the state
                // unchanged.
                if (e.Button == MouseButtons.Left)
                    this.ChangeMouseState(E_MouseState.Clicked);
            }
            catch { }
            base.OnMouseDown(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                this.ChangeMouseState(E_MouseState.Out);
            }
            catch { }
            base.OnMouseLeave(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            try
            {
                this.ChangeMouseState(E_MouseState.In);
            }
            catch { }
            base.OnMouseEnter(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion Methods 
    }
}
