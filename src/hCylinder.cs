/*
 * Draws a cylinder-shaped level gauge as a WinForms control: a body filled up to the current
 * level, a surface ellipse at that level, optional alarm and advise ellipses, an outline and an
 * optional text box. The level is an absolute value measured against Capacity, while the alarm and
 * advise thresholds and the cap height are kept as percentages. Every vertical position is derived
 * from OrientationHeight, which swaps Width and Height when the cylinder is turned 90 or 270
 * degrees. OnPaint builds all shapes in one upright frame and then applies a translate and rotate
 * transform, so the same geometry serves all four orientations. Transparent and
 * CylinderOrientation go through OnResize, which rebuilds the window Region from RefreshOutline;
 * the other setters simply repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using HERO_Utilities;
using ColorConversion = HERO_Utilities.ColorConversion;
using System.ComponentModel;

namespace HERO_Controls
{
    /// <summary>
    /// A UserControl that paints everything itself in OnPaint and holds no child controls; all
    /// geometry is recomputed from the current size on each paint.
    /// </summary>
    public class hCylinder : UserControl
    {
        /// <summary>
        /// Absolute level in the same units as _Capacity. CurrentLevelPerc is derived from both, so
        /// changing Capacity changes the drawn percentage while this value stays the same.
        /// </summary>
        private double _CurrentLevel = 0;

        // Gen//
        private double _Capacity = 1000;
        /// <summary>
        /// When true, OnResize clips the control to the cylinder silhouette through Region, so the
        /// corners outside the shape stop being part of the control.
        /// </summary>
        private bool _Transparent = false;

        // Fill
        private Color _BorderColor = Color.Black;
        private Color _FillColor = Color.Red;
        /// <summary>
        /// When false, both gradient ends are _FillColor, so the gradient brushes paint a flat
        /// color.
        /// </summary>
        private bool _UseGradientFillColor = true;
        /// <summary>
        /// Also used as the inset of every shape in OnPaint, so a wider border shrinks the body,
        /// surface and level ellipses inward. The stroke is centred on the path, so the inset keeps
        /// its outer half inside the client area.
        /// </summary>
        private float _BorderWidth = 1;

        // Livelli
        private bool _ShowAlarmLevel = true;
        /// <summary>
        /// The thresholds are stored as percentages of capacity, and AlarmLevel and AdviseLevel
        /// convert them to and from absolute values. With the default Capacity of 1000, 5% and 15%
        /// mean 50 and 150.
        /// </summary>
        private double _AlarmLevelPerc = 5;
        private bool _ShowAdviseLevel = true;
        private double _AdviseLevelPerc = 15;

        // Chiave
        private bool _ShowText = false;

        //Alarme
        private Color _AlarmColor = Color.Red;
        private Color _AdviseColor = Color.Yellow;
        /// <summary>
        /// When true, both level lines are drawn in the inverse of _FillColor, and _AlarmColor and
        /// _AdviseColor are ignored.
        /// </summary>
        private bool _AlarmAdviseInvertFillColor = false;
        private System.Drawing.Drawing2D.DashStyle _BorderDushStyle = System.Drawing.Drawing2D.DashStyle.Solid;
        private System.Drawing.Drawing2D.DashStyle _AlarmDushStyle = System.Drawing.Drawing2D.DashStyle.Solid;
        private System.Drawing.Drawing2D.DashStyle _AdviseDushStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        private float _AlarmLineWitdh = 1;
        private float _AdviseLineWitdh = 1;

        /// <summary>
        /// Height of the elliptical caps as a percentage of OrientationHeight. For example, 10% of
        /// a 200-pixel-tall upright cylinder gives 20-pixel-tall ellipses, and the caps scale when
        /// the control is resized.
        /// </summary>
        private double _ArcHeightPerc = 10;

        /// <summary>
        /// _CylinderOrientation turns the whole shape, while _TextOrientation is the on-screen
        /// direction of the text only. OnPaint subtracts the first from the second to get the
        /// rotation still owed to the text.
        /// </summary>
        private E_CylinderOrientation _CylinderOrientation = E_CylinderOrientation.Normal;
        private E_CylinderOrientation _TextOrientation = E_CylinderOrientation.Normal;
        /// <summary>
        /// These clamp the text box width as a percentage of the axis the text runs along. That
        /// axis is OrientationWidth for a net text rotation of 0 or 180 and OrientationHeight for
        /// 90 or 270.
        /// </summary>
        private float _TextMaxWidthPerc = 75;
        private float _TextMinWidthPerc = 10;
        private Color _TextBoxBackColor = Color.White;

        /// <summary>
        /// Passed to ChangeColorLuminance to derive the second gradient color from _FillColor.
        /// </summary>
        private double _GradientLuminanceOffsetPerc = 25;

        /// <summary>
        /// The region shape built by RefreshOutline. It is owned by this control and disposed each
        /// time it is rebuilt.
        /// </summary>
        private GraphicsPath _OutLine;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Fields already carry the defaults, and all geometry is computed on demand from the
        /// current size, so nothing size-dependent is set up here.
        /// </summary>
        public hCylinder()
        {
            InitializeComponent();

        }

        #region Props

        [Category("Fill")]
        [Description("")]
        public double GradientLuminanceOffsetPerc
        {
            get { return _GradientLuminanceOffsetPerc; }
            set
            {
                _GradientLuminanceOffsetPerc = value;

                // Refresh invalidates the control and repaints it at once. Every assignment
                // therefore triggers a full OnPaint, so setting many properties in a row repaints
                // once per assignment.
                this.Refresh();
            }
        }


        // Cat.Misc //
        [Category("General")]
        [Description("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float ArcHeight
        {
            get
            {
                // For example, an OrientationHeight of 200 with _ArcHeightPerc at 10 gives 20.
                // Because only the percentage is stored, the pixel height follows the control
                // size.
                return (float)(OrientationHeight * _ArcHeightPerc / 100);
            }
            set
            {
                // Se ho una base conosciuta
                if (OrientationHeight > 0)
                {
                    // For example, 30 pixels on an OrientationHeight of 200 stores 15%. Before the
                    // control has a size there is no base to relate to, so 0% is stored. The
                    // property is hidden from serialization because ArcHeightPerc carries the
                    // persisted value.
                    _ArcHeightPerc = (value * 100) / OrientationHeight;
                }
                else
                {
                    _ArcHeightPerc = 0;
                }

                this.Refresh();
            }
        }

        // Cat.Fill //
        [Category("Fill")]
        [Description("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double CurrentLevelPerc
        {
            get
            {
                // Se ho un livello e c è capienza
                if (_CurrentLevel > 0 && _Capacity > 0)
                {
                    // For example, a level of 250 with a capacity of 1000 reads 25. A level above
                    // capacity reads over 100 here, and it is clamped only when drawn, by
                    // GetTopByPercHeight.
                    return (_CurrentLevel * 100) / _Capacity;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // For example, 40% of 1000 stores 400. The value is not clamped, and with Capacity
                // at 0 the stored level is always 0.
                _CurrentLevel = _Capacity * value / 100;

                this.Refresh();
            }
        }

        // Cat.Allarmi //
        [Category("Alarm")]
        [Description("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double AlarmLevel
        {
            get
            {
                // Converts the stored percentage back to an absolute value, e.g. 5% of 1000 is 50.
                return _Capacity * _AlarmLevelPerc / 100;
            }
            set
            {
                // Stored as a percentage of capacity. A non-positive value or capacity stores 0.
                if (_Capacity > 0 && value > 0)
                {
                    // For example, an AlarmLevel of 80 with a Capacity of 1000 stores 8%. Because
                    // the percentage is what is kept, a later change to Capacity moves the
                    // absolute alarm level with it.
                    _AlarmLevelPerc = (value * 100) / _Capacity;
                }
                else
                {
                    _AlarmLevelPerc = 0;
                }

                this.Refresh();
            }
        }

        // Cat.Avvisi //
        [Category("Advise")]
        [Description("")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double AdviseLevel
        {
            get
            {
                return _Capacity * _AdviseLevelPerc / 100;
            }
            set
            {
                if (_Capacity > 0 && value > 0)
                {
                    // Same conversion as AlarmLevel: an AdviseLevel of 150 with a Capacity of 1000
                    // stores 15%.
                    _AdviseLevelPerc = (value * 100) / _Capacity;
                }
                else
                {
                    _AdviseLevelPerc = 0;
                }

                this.Refresh();
            }
        }

        // Cat.misc //
        [Category("General")]
        [Description("")]
        public double Capacity
        {
            get { return _Capacity; }
            set
            {
                // Alarm and advise stay as percentages, so their absolute levels scale with the
                // new capacity. _CurrentLevel keeps its absolute value, so its percentage changes:
                // a level of 250 goes from 25% to 50% when Capacity drops from 1000 to 500.
                _Capacity = value;

                this.Refresh();
            }
        }

        #region Cat.Fill

        [Category("Fill")]
        [Description("")]
        public double CurrentLevel
        {
            get { return _CurrentLevel; }
            set
            {
                // Not clamped. A value above Capacity draws a full body. A value of zero or less
                // draws no body because OnPaint checks _CurrentLevel > 0, but the surface ellipse
                // is still drawn at the bottom.
                _CurrentLevel = value;

                this.Refresh();
            }
        }

        #endregion


        #region Cat.Alarm

        [Category("Alarm")]
        [Description("")]
        public double AlarmLevelPerc
        {
            get { return _AlarmLevelPerc; }
            set
            {
                // Not range-checked. Values outside 0 to 100 are clamped only when
                // GetTopByPercHeight turns them into a position.
                _AlarmLevelPerc = value;

                this.Refresh();
            }
        }

        #endregion

        #region Cat.Advise

        [Category("Advise")]
        [Description("")]
        public double AdviseLevelPerc
        {
            get { return _AdviseLevelPerc; }
            set
            {
                _AdviseLevelPerc = value;

                this.Refresh();
            }
        }

        #endregion

        #region Cat.Borders

        // Cat.Borders //
        [Category("General")]
        [Description("")]
        public Color BorderColor
        {
            get { return _BorderColor; }
            set
            {
                _BorderColor = value;

                this.Refresh();
            }
        }

        #endregion

        #region Cat.Fill

        [Category("Fill")]
        [Description("")]
        public Color FillColor
        {
            get { return _FillColor; }
            set
            {
                _FillColor = value;

                this.Refresh();
            }
        }

        [Category("Fill")]
        [Description("")]
        public bool UseGradientFillColor
        {
            get { return _UseGradientFillColor; }
            set
            {
                _UseGradientFillColor = value;

                this.Refresh();
            }
        }

        #endregion

        #region Cat.Border

        // Cat.Border //
        [Category("General")]
        [Description("")]
        public float BorderWidth
        {
            get { return _BorderWidth; }
            set
            {
                // Changes both the stroke and the inset of every shape drawn in OnPaint.
                // RefreshOutline does not use it, so the Region is unaffected.
                _BorderWidth = value;

                this.Refresh();
            }
        }


        // Cat.Trasp //
        [Category("General")]
        [Description("")]
        public bool Transparent
        {
            get { return _Transparent; }
            set
            {
                _Transparent = value;
                // Calls OnResize rather than Refresh because the Region must be built or removed;
                // OnResize also repaints. The null argument is what reaches base.OnResize.
                OnResize(null);
            }
        }

        #endregion

        #region Cat.Alarm

        // Cat.Alarm //
        [Category("Alarm")]
        [Description("")]
        public bool ShowAlarmLevel
        {
            get { return _ShowAlarmLevel; }
            set
            {
                _ShowAlarmLevel = value;
                this.Refresh();
            }
        }


        #endregion

        #region Cat.Advise

        // Cat.Advise //
        [Category("Advise")]
        [Description("")]
        public bool ShowAdviseLevel
        {
            get { return _ShowAdviseLevel; }
            set
            {
                _ShowAdviseLevel = value;

                this.Refresh();
            }
        }


        #endregion

        #region Cat.Text

        // Cat.Text //
        [Category("Text")]
        [Description("")]
        public bool ShowText
        {
            get { return _ShowText; }
            set
            {
                _ShowText = value;

                this.Refresh();
            }
        }

        #endregion

        #region Cat.Alarm

        // Cat.Alarm //
        [Category("Alarm")]
        [Description("")]
        public Color AlarmColor
        {
            get { return _AlarmColor; }
            set
            {
                _AlarmColor = value;

                this.Refresh();
            }
        }

        #endregion

        #region Cat.Advise

        // Cat.Advise //
        [Category("Advise")]
        [Description("")]
        public Color AdviseColor
        {
            get { return _AdviseColor; }
            set
            {
                _AdviseColor = value;

                this.Refresh();
            }
        }

        #endregion

        #region Cat.Alarm

        // Cat.Alarm //
        [Category("Alarm")]
        [Description("")]
        public bool AlarmAdviseInvertFillColor
        {
            get { return _AlarmAdviseInvertFillColor; }
            set
            {
                _AlarmAdviseInvertFillColor = value;

                this.Refresh();
            }
        }

        #endregion

        #region Cat.Border

        [Category("General")]
        [Description("")]
        public System.Drawing.Drawing2D.DashStyle BorderDushStyle
        {
            get { return _BorderDushStyle; }
            set
            {
                _BorderDushStyle = value;

                this.Refresh();
            }
        }

        #endregion

        #region Cat.Info

        // Cat.Alarm //
        [Category("Alarm")]
        [Description("")]
        public System.Drawing.Drawing2D.DashStyle AlarmDushStyle
        {
            get { return _AlarmDushStyle; }
            set
            {
                _AlarmDushStyle = value;

                this.Refresh();
            }
        }

        // Cat.Advise //
        [Category("Advise")]
        [Description("")]
        public System.Drawing.Drawing2D.DashStyle AdviseDushStyle
        {
            get { return _AdviseDushStyle; }
            set
            {
                _AdviseDushStyle = value;

                this.Refresh();
            }
        }

        // Cat.Alarm //
        [Category("Alarm")]
        [Description("")]
        public float AlarmLineWitdh
        {
            get { return _AlarmLineWitdh; }
            set
            {
                _AlarmLineWitdh = value;

                this.Refresh();
            }
        }

        // Cat.Advise //
        [Category("Advise")]
        [Description("")]
        public float AdviseLineWitdh
        {
            get { return _AdviseLineWitdh; }
            set
            {
                _AdviseLineWitdh = value;

                this.Refresh();
            }
        }

        #endregion



        #region Cat.Misc

        [Category("General")]
        [Description("")]
        public double ArcHeightPerc
        {
            get { return _ArcHeightPerc; }
            set
            {
                _ArcHeightPerc = value;

                this.Refresh();
            }
        }

        // Cat.Misc //
        [Category("General")]
        public E_CylinderOrientation CylinderOrientation
        {
            get { return _CylinderOrientation; }
            set
            {
                _CylinderOrientation = value;
                // The orientation decides which control dimension is the cylinder's length, so
                // ArcHeight and the outline Region change with it. OnResize rebuilds the Region
                // and repaints.
                OnResize(null);
            }
        }

        #endregion

        #region Cat.Text

        // Cat.Text //
        [Category("Text")]
        public E_CylinderOrientation TextOrientation
        {
            get { return _TextOrientation; }
            set
            {
                // Only the text rotation changes, not the silhouette, so a repaint is enough and
                // the Region is left alone.
                _TextOrientation = value;

                this.Refresh();
            }
        }

        // Cat.Text //
        [Category("Text")]
        [Description("")]
        public float TextMaxWidthPerc
        {
            get { return _TextMaxWidthPerc; }
            set
            {
                _TextMaxWidthPerc = value;
                this.Refresh();
            }
        }

        // Cat.Text //
        [Category("Text")]
        [Description("")]
        public float TextMinWidthPerc
        {
            get { return _TextMinWidthPerc; }
            set
            {
                _TextMinWidthPerc = value;

                this.Refresh();
            }
        }

        // Cat.Text //
        [Category("Text")]
        [Description("")]
        public Color TextBoxBackColor
        {
            get { return _TextBoxBackColor; }
            set
            {
                _TextBoxBackColor = value;
                // This color fills the rectangle behind the text before the string is drawn on it.
                this.Refresh();
            }
        }

        #endregion

        #region Read Only

        /// <summary>
        /// Position of the alarm level along the cylinder axis, in control coordinates; see
        /// GetInCylinderYPos for how the pixel value is derived.
        /// </summary>
        public int AlarmLevelInCylinderYPos
        {
            get
            {
                try
                {
                    return GetInCylinderYPos(_AlarmLevelPerc);
                }
                catch (Exception fx)
                {
                    throw fx;
                }
            }
        }

        public int AdviseLevelInCylinderYPos
        {
            get
            {
                try
                {
                    return GetInCylinderYPos(_AdviseLevelPerc);
                }
                catch (Exception fx)
                {
                    throw fx;
                }
            }
        }

        public int CurrentLevelInCylinderYPos
        {
            get
            {
                try
                {
                    return GetInCylinderYPos(this.CurrentLevelPerc);
                }
                catch (Exception fx)
                {
                    throw fx;
                }
            }
        }

        /// <summary>
        /// 100% maps to the centre line of the top cap, i.e. half an ArcHeight in from the end, and
        /// 0% maps to the centre line of the bottom cap.
        /// </summary>
        public int TopInCylinderYPos
        {
            get
            {
                try
                {
                    return GetInCylinderYPos(100);
                }
                catch (Exception fx)
                {
                    throw fx;
                }
            }
        }

        public int BottomInCylinderYPos
        {
            get
            {
                try
                {
                    return GetInCylinderYPos(0);
                }
                catch (Exception fx)
                {
                    throw fx;
                }
            }
        }



        /// <summary>
        /// Same as AlarmLevelInCylinderYPos but offset by the control's Top or Left, so the value
        /// is in the parent's coordinates.
        /// </summary>
        public int AlarmLevelAbsoluteYPos
        {
            get
            {
                try
                {
                    return GetAbsoluteYPos(_AlarmLevelPerc);
                }
                catch (Exception fx)
                {
                    throw fx;
                }
            }
        }

        public int AdviseLevelAbsoluteYPos
        {
            get
            {
                try
                {
                    return GetAbsoluteYPos(_AdviseLevelPerc);
                }
                catch (Exception fx)
                {
                    throw fx;
                }
            }
        }

        public int CurrentLevelAbsoluteYPos
        {
            get
            {
                try
                {
                    return GetAbsoluteYPos(this.CurrentLevelPerc);
                }
                catch (Exception fx)
                {
                    throw fx;
                }
            }
        }

        public int TopAbsoluteYPos
        {
            get
            {
                try
                {
                    return GetAbsoluteYPos(100);
                }
                catch (Exception fx)
                {
                    throw fx;
                }
            }
        }

        public int BottomAbsoluteYPos
        {
            get
            {
                try
                {
                    return GetAbsoluteYPos(0);
                }
                catch (Exception fx)
                {
                    throw fx;
                }
            }
        }

        #endregion

        /// <summary>
        /// Distance from the top of the upright frame to the upper edge of the surface ellipse for
        /// the current level.
        /// </summary>
        private float CurrentLevelTop
        {
            get { return GetTopByPercHeight(CurrentLevelPerc); }
        }



        /// <summary>
        /// Maps a percentage to the top edge of an ellipse-sized band, measured down from the top
        /// of the upright frame. The travel is OrientationHeight minus one ArcHeight, so 0% puts
        /// the band on the bottom and 100% on the top. For example, with a height of 200 and
        /// ArcHeight 20, sh is 180; 25% gives cl 45 and returns 135. Percentages outside 0 to 100
        /// are clamped to 0..sh.
        /// </summary>
        private float GetTopByPercHeight(double pPerc)
        {
            float ret = 0;
            try
            {
                // Altezza al netto dell' arco superiore aggiuntivo
                float sh = OrientationHeight - ArcHeight;

                // Perc di questi
                float cl = sh * (float)pPerc / 100;

                if (cl < 0)
                {
                    cl = 0;
                }
                if (cl > sh)
                {
                    cl = sh;
                }

                // Parto dall alto
                ret = sh - cl;
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        /// Length of the cylinder axis: the control's Height for Normal and Rotate180, its Width
        /// for Rotate90 and Rotate270. An enum value outside these four gives 0.
        /// </summary>
        private float OrientationHeight
        {
            get
            {
                float h = 0;

                switch (_CylinderOrientation)
                {
                    case E_CylinderOrientation.Normal:
                    case E_CylinderOrientation.Rotate180:
                        h = this.Height;
                        break;

                    case E_CylinderOrientation.Rotate90:
                    case E_CylinderOrientation.Rotate270:
                        h = this.Width;
                        break;
                }

                return h;
            }
        }

        /// <summary>
        /// The cross axis, i.e. the dimension that OrientationHeight does not use, so the ellipses
        /// span it.
        /// </summary>
        private float OrientationWidth
        {
            get
            {
                float h = 0;

                switch (_CylinderOrientation)
                {
                    case E_CylinderOrientation.Normal:
                    case E_CylinderOrientation.Rotate180:
                        h = this.Width;
                        break;
                    case E_CylinderOrientation.Rotate90:
                    case E_CylinderOrientation.Rotate270:
                        h = this.Height;
                        break;
                }

                return h;
            }
        }

        private Color GetInvertedColor(Color pColor)
        {
            // Used for both level lines when _AlarmAdviseInvertFillColor is set.
            return ColorConversion.ColorSpaceConverter.InvertColor(pColor);
        }

        private Color GetGradientSecondaryColor(Color pMainColor)
        {
            // Produces the second gradient end, clBot in OnPaint, from the main fill color and
            // _GradientLuminanceOffsetPerc.
            return ColorConversion.ColorSpaceConverter.ChangeColorLuminance(pMainColor, _GradientLuminanceOffsetPerc);
        }

        #region PosHelper

        /// <summary>
        /// Returns the centre line of a level ellipse: half the cap height plus the band top from
        /// GetTopByPercHeight, each truncated to int. The result is a screen Y for Normal and
        /// Rotate180 and a screen X for Rotate90 and Rotate270. For Rotate90 and Rotate180 the axis
        /// runs the other way on screen, so the value is mirrored against OrientationHeight. For
        /// example, with a height of 200, ArcHeight 20 and 25%, the result is 10 + 135 = 145
        /// upright and 200 - 145 = 55 for Rotate180.
        /// </summary>
        public int GetInCylinderYPos(double pPerc)
        {
            try
            {
                int yPos = (int)(ArcHeight / 2) + (int)GetTopByPercHeight(pPerc);

                switch (_CylinderOrientation)
                {
                    case E_CylinderOrientation.Rotate90:
                    case E_CylinderOrientation.Rotate180:
                        yPos = (int)OrientationHeight - yPos;
                        break;
                }

                return yPos;
            }
            catch (Exception fx)
            {
                throw fx;
            }

        }

        /// <summary>
        /// Adds Top for the upright orientations and Left for the sideways ones, because the axis
        /// runs along X there, giving a position in the parent's client coordinates.
        /// </summary>
        public int GetAbsoluteYPos(double pPerc)
        {
            try
            {
                int yPos = GetInCylinderYPos(pPerc);

                switch (_CylinderOrientation)
                {
                    case E_CylinderOrientation.Normal:
                    case E_CylinderOrientation.Rotate180:
                        yPos += this.Top;
                        break;

                    case E_CylinderOrientation.Rotate90:
                    case E_CylinderOrientation.Rotate270:
                        yPos += this.Left;
                        break;
                }

                return yPos;
            }
            catch (Exception fx)
            {
                throw fx;
            }

        }

        #endregion



        [Browsable(true)]
        [Category("Text")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Description("")]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                this.Refresh();
            }
        }

        #endregion

        /// <summary>
        /// The silhouette depends on size, so the Region is rebuilt on every resize when
        /// transparency is on. The old Region is disposed before being replaced. With transparency
        /// off the Region is cleared, so the full rectangle is the control again.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {

            try
            {
                // Se devo aggiornare il profilo
                if (_Transparent)
                {
                    RefreshOutline();

                    // If RefreshOutline failed, _OutLine is null and the previous Region is left
                    // in place.
                    if (_OutLine != null)
                    {
                        if (this.Region != null)
                        {
                            this.Region.Dispose();
                        }
                        this.Region = new Region(_OutLine);
                    }
                }
                else
                {
                    if (this.Region != null)
                    {
                        this.Region.Dispose();
                    }
                    this.Region = null;
                }

                this.Refresh();
                base.OnResize(e);

            }
            catch
            { }
        }

        /// <summary>
        /// Drawing order matters: body fill, then the surface ellipse over it, then the level
        /// lines, then the outline on top, and the text box last so it covers everything. The
        /// transform is reset at the end.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                GraphicsPath gp = null;

                // Offset dovuto a rotazione (se 90 o 270 lo scambio)
                int GlobalOffset = 0;

                // Set  Inizio //

                switch (_CylinderOrientation)
                {
                    // Translating before rotating keeps the rotated frame inside the client area.
                    // For 90, frame point (x, y) lands at screen (Width - y, x), so frame y runs
                    // across the control's width and frame x down its height.
                    case E_CylinderOrientation.Rotate90:
                        {
                            // Trans X
                            e.Graphics.TranslateTransform(this.Width, 0);
                        }
                        // Eseguo la rota
                        GlobalOffset = 90;
                        break;

                    // For 180, frame point (x, y) lands at screen (Width - x, Height - y), so the
                    // cylinder is drawn upside down in the same area.
                    case E_CylinderOrientation.Rotate180:
                        {
                            // Trans X\Y
                            e.Graphics.TranslateTransform(this.Width, this.Height);
                        }
                        // Eseguo la rota
                        GlobalOffset = 180;
                        break;

                    // For 270, frame point (x, y) lands at screen (y, Height - x).
                    case E_CylinderOrientation.Rotate270:
                        {
                            // Trans Y
                            e.Graphics.TranslateTransform(0, this.Height);
                        }
                        // Eseguo la rota
                        GlobalOffset = 270;
                        break;
                }

                // Normal skips rotation. All later geometry uses OrientationWidth and
                // OrientationHeight, which match whichever frame is now in effect.
                if (GlobalOffset != 0)
                {
                    e.Graphics.RotateTransform(GlobalOffset);
                }

                // Set  Fine //


                // Creo Grad Inizio //
                Color clTop = _FillColor;
                // With LinearGradientMode.Horizontal the blend runs across the frame's x axis,
                // from clBot at the left of the rectangle to clTop at its right, so it shades
                // across the cylinder rather than along it.
                Color clBot;

                if (_UseGradientFillColor)
                {
                    // Bottom è la secondaria
                    clBot = GetGradientSecondaryColor(_FillColor);
                }
                else
                {
                    // Used not gradient
                    clBot = _FillColor;
                }

                // The brush is laid over ClientRectangle, which is interpreted in the transformed
                // frame like every other shape.
                LinearGradientBrush lB = new LinearGradientBrush(this.ClientRectangle, clBot, clTop, LinearGradientMode.Horizontal);


                // Creo Grad Fine //


                // Se il liv e maggio di 0 disegno
                if (_CurrentLevel > 0)
                {

                    // The body path is the lower half of the bottom cap (0 to 180 sweeps through
                    // the bottom because y grows downward), then the upper half of an ellipse at
                    // the level. AddArc joins the two on the left, and CloseFigure joins them on
                    // the right.
                    gp = new GraphicsPath();
                    gp.AddArc(_BorderWidth, this.OrientationHeight - ArcHeight - _BorderWidth, OrientationWidth - (2 * _BorderWidth), ArcHeight, 0, 180);
                    // At 100% this arc's top is _BorderWidth, matching the top cap of the outline.
                    // At 0% it sits one ArcHeight above the bottom, on the bottom cap.
                    gp.AddArc(_BorderWidth, _BorderWidth + CurrentLevelTop, OrientationWidth - (2 * _BorderWidth), ArcHeight, 180, 180); // Inclu arco superiore
                    gp.CloseFigure();

                    e.Graphics.FillPath(lB, gp);
                    gp.Dispose();
                }
                // The surface ellipse drawn next is painted even when the level is zero or less.
                // CurrentLevelPerc then reads 0, so the ellipse sits on the bottom cap.
                lB.Dispose();

                // Creo Grad Inizio //
                // The brush spans four times the client size with its colours swapped, so the
                // surface ellipse shades the opposite way to the body and only the start of the
                // blend shows across it.
                lB = new LinearGradientBrush(new Rectangle(this.ClientRectangle.X, this.ClientRectangle.Y, this.ClientRectangle.Width * 4, this.ClientRectangle.Height * 4), clTop, clBot, LinearGradientMode.Horizontal);
                // Creo Grad Fine //

                // Riempi Ellisse
                e.Graphics.FillEllipse(lB, new RectangleF(_BorderWidth, _BorderWidth + CurrentLevelTop, OrientationWidth - (2 * _BorderWidth), ArcHeight));
                lB.Dispose();


                // Disegno la Linea di Alarme
                if (_ShowAlarmLevel && _AlarmLineWitdh > 0)
                {
                    // Each level line is a full ellipse the same size as the surface, drawn after
                    // the fill so it shows over the liquid.
                    Color alarmColor;

                    if (_AlarmAdviseInvertFillColor)
                    {
                        alarmColor = this.GetInvertedColor(_FillColor);
                    }
                    else
                    {
                        alarmColor = _AlarmColor;
                    }

                    Pen pLvlA = new Pen(alarmColor, _AlarmLineWitdh);
                    pLvlA.DashStyle = _AlarmDushStyle;
                    // For example, with a height of 200, ArcHeight 20 and an alarm at 5%, the band
                    // top is 180 - 9 = 171, plus the border inset.
                    e.Graphics.DrawEllipse(pLvlA, new RectangleF(_BorderWidth, _BorderWidth + GetTopByPercHeight(_AlarmLevelPerc), OrientationWidth - (2 * _BorderWidth), ArcHeight));
                    pLvlA.Dispose();
                }


                // Disegno la Linea di Avvviso
                if (_ShowAdviseLevel && _AdviseLineWitdh > 0)
                {
                    // Drawn after the alarm line, so where the two overlap the advise line is on
                    // top.
                    Color adviseColor;

                    if (_AlarmAdviseInvertFillColor)
                    {
                        adviseColor = this.GetInvertedColor(_FillColor);
                    }
                    else
                    {
                        adviseColor = _AdviseColor;
                    }

                    Pen pLvlA = new Pen(adviseColor, _AdviseLineWitdh);
                    pLvlA.DashStyle = _AdviseDushStyle;
                    e.Graphics.DrawEllipse(pLvlA, new RectangleF(_BorderWidth, _BorderWidth + GetTopByPercHeight(_AdviseLevelPerc), OrientationWidth - (2 * _BorderWidth), ArcHeight));
                    pLvlA.Dispose();
                }



                // Contorno 

                // Pen BordPen
                Pen bordPen = new Pen(_BorderColor, _BorderWidth);
                bordPen.DashStyle = _BorderDushStyle;

                // Riempimento
                gp = new GraphicsPath();
                // The silhouette is the bottom half of the bottom cap and the top half of the top
                // cap, closed into the side lines. A separate open figure then adds the lower half
                // of the top cap so the top reads as a full ellipse.
                gp.AddArc(_BorderWidth, this.OrientationHeight - ArcHeight - _BorderWidth, OrientationWidth - (2 * _BorderWidth), ArcHeight, 0, 180);
                gp.AddArc(_BorderWidth, _BorderWidth, OrientationWidth - (2 * _BorderWidth), ArcHeight, 180, 180); // Inclu arco superiore
                gp.CloseFigure();
                // Aggiungo contorno sup
                gp.AddArc(_BorderWidth, _BorderWidth, OrientationWidth - (2 * _BorderWidth), ArcHeight, 0, 180); // Inclu arco superiore

                // DrawPath strokes every figure in gp with the same dashed pen, including the
                // extra top arc.
                e.Graphics.DrawPath(bordPen, gp);
                bordPen.Dispose();
                gp.Dispose();


                // Testo Inizio //
                if (_ShowText)
                {
                    // The text is centred in its box horizontally and vertically; the box is sized
                    // from TextRenderer's measurement of Text in the control's Font.
                    StringFormat sf = new StringFormat();
                    sf.Alignment = StringAlignment.Center;
                    sf.LineAlignment = StringAlignment.Center;

                    // Main size
                    Size mainSize = TextRenderer.MeasureText(this.Text, this.Font);

                    // Calc
                    int textOrientationDeg = 0;

                    // Normal, or any value not listed, leaves textOrientationDeg at 0.
                    switch (_TextOrientation)
                    {
                        case E_CylinderOrientation.Rotate90:
                            textOrientationDeg = 90;
                            break;
                        case E_CylinderOrientation.Rotate180:
                            textOrientationDeg = 180;
                            break;
                        case E_CylinderOrientation.Rotate270:
                            textOrientationDeg = 270;
                            break;
                    }

                    // Rotate for calc
                    int FinalDeg = textOrientationDeg - GlobalOffset;
                    // FinalDeg is the rotation still needed on top of the cylinder's own. For
                    // example, text at 90 on a cylinder at 270 gives -180, which becomes 180; text
                    // at Normal on a cylinder at 90 gives 270, so the text ends up upright on
                    // screen.
                    if (FinalDeg < 0)
                    {
                        FinalDeg += 360;
                    }


                    // Valori Max e Min
                    int minW = 0;
                    int maxW = 0;

                    // orgn is the centre of the frame. For the 90 and 270 cases its X and Y are
                    // swapped, because the extra rotation exchanges the axes; the translations
                    // below then map it back to the centre.
                    Point orgn = new Point((int)(OrientationWidth / 2), (int)(OrientationHeight / 2));
                    int temp = orgn.X;

                    // For 0 and 180 the centre is moved down by half an ArcHeight. The 180
                    // translation by OrientationHeight + ArcHeight maps that point to
                    // OrientationHeight/2 + ArcHeight/2 as well, so both land at the same spot.
                    switch (FinalDeg)
                    {
                        case 90:
                            // For 90 and 270 the text runs along the cylinder axis, so its width
                            // limits come from OrientationHeight.
                            minW = (int)(OrientationHeight * _TextMinWidthPerc / 100);
                            maxW = (int)(OrientationHeight * _TextMaxWidthPerc / 100);
                            e.Graphics.TranslateTransform(OrientationWidth, 0);
                            orgn.X = orgn.Y;
                            orgn.Y = temp;
                            break;

                        case 180:
                            minW = (int)(OrientationWidth * _TextMinWidthPerc / 100);
                            maxW = (int)(OrientationWidth * _TextMaxWidthPerc / 100);
                            orgn.Y = orgn.Y + (int)(ArcHeight / 2); // Ad arco inf (totale)
                            e.Graphics.TranslateTransform(OrientationWidth, OrientationHeight + ArcHeight);
                            break;

                        case 270:
                            minW = (int)(OrientationHeight * _TextMinWidthPerc / 100);
                            maxW = (int)(OrientationHeight * _TextMaxWidthPerc / 100);
                            e.Graphics.TranslateTransform(0, OrientationHeight);
                            orgn.X = orgn.Y;
                            orgn.Y = temp;
                            break;
                        default:
                            minW = (int)(OrientationWidth * _TextMinWidthPerc / 100);
                            maxW = (int)(OrientationWidth * _TextMaxWidthPerc / 100);
                            orgn.Y = orgn.Y + (int)(ArcHeight / 2); // Ad arco inf (totale)
                            break;
                    }


                    if (FinalDeg != 0)
                    {
                        e.Graphics.RotateTransform(FinalDeg);
                    }

                    // Valori Max e Min
                    if (mainSize.Width > maxW)
                    {
                        // The max is applied before the min, so if the min exceeds the max the min
                        // wins. For example, a width of 200 gives a max of 150 and a min of 20, so
                        // a 180-wide text box becomes 150. The height is not clamped.
                        mainSize.Width = maxW;
                    }

                    if (mainSize.Width < minW)
                    {
                        mainSize.Width = minW;
                    }

                    // Rettangolo da disegnare
                    Rectangle recTextBox = new Rectangle(
                        // Mi metto al centro sposto alla meta di Heigth
                       orgn.X - (mainSize.Width / 2),
                        // "Rialzo" di 1/2
                      orgn.Y - (mainSize.Height / 2),
                      mainSize.Width,
                      mainSize.Height
                      );


                    // Brushes and the StringFormat are created per paint and disposed right after
                    // drawing. The text uses the control's ForeColor and Font.
                    SolidBrush textBoxBrush = new SolidBrush(this._TextBoxBackColor);
                    SolidBrush textBrush = new SolidBrush(this.ForeColor);
                    e.Graphics.FillRectangle(textBoxBrush, recTextBox);
                    e.Graphics.DrawString(this.Text, this.Font, textBrush, recTextBox, sf);
                    textBoxBrush.Dispose();
                    textBrush.Dispose();
                    sf.Dispose();

                }
                // Clears both the cylinder and the text transforms, so base.OnPaint and any Paint
                // handlers draw in plain control coordinates.
                e.Graphics.ResetTransform();
                // Testo Fine //


                base.OnPaint(e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the window-region shape directly in control coordinates, without a transform and
        /// without the border inset. The old _OutLine is disposed and cleared first so a failure
        /// leaves it null.
        /// </summary>
        private void RefreshOutline()
        {
            if (_OutLine != null)
            {
                _OutLine.Dispose();
            }
            _OutLine = null;

            try
            {
                GraphicsPath gp = new GraphicsPath();

                switch (_CylinderOrientation)
                {
                    case E_CylinderOrientation.Normal:
                    case E_CylinderOrientation.Rotate180:
                        {
                            // Upright cases: the same silhouette as OnPaint's outline, but at full
                            // width with no border inset. Rotate180 shares it because the shape is
                            // symmetric top to bottom.
                            gp.AddArc(0, OrientationHeight - ArcHeight, OrientationWidth, ArcHeight, 0, 180);
                            gp.AddArc(0, 0, OrientationWidth, ArcHeight, 180, 180);
                        }
                        break;
                    case E_CylinderOrientation.Rotate90:
                    case E_CylinderOrientation.Rotate270:
                        {
                            // The sideways cases are built directly on the control. Each cap is an
                            // ellipse ArcHeight wide and as tall as the control. Start angles 270
                            // and 90 take the right half of the right cap and the left half of the
                            // left cap. Rotate90 and Rotate270 share this because the silhouette
                            // is symmetric.
                            gp.AddArc(OrientationHeight - ArcHeight, 0, ArcHeight, OrientationWidth, 270, 180);
                            gp.AddArc(0, 0, ArcHeight, OrientationWidth, 90, 180);
                        }
                        break;
                }

                gp.CloseFigure();
                _OutLine = gp;
            }
            catch
            {
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container disposed in Dispose and selects font-based autoscaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }


        #region Enum

        /// <summary>
        /// Turns are clockwise in 90-degree steps, as applied by OnPaint; GDI+ positive angles turn
        /// clockwise on screen because y points down.
        /// </summary>
        public enum E_CylinderOrientation
        {
            Normal = 0,
            Rotate90 = 1,
            Rotate180 = 2,
            Rotate270 = 3
        }

        #endregion
    }
}
