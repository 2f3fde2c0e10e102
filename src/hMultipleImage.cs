/*
 * Shows one image chosen by index from a list, or a default image when the index falls outside the
 * list, and animates it through ImageAnimator when it has several timed frames, as an animated GIF
 * does. Changes to the index or the default image go through SelectNewImage. It stops animation on
 * the old image, picks the new one and starts animation again when allowed, so only the current
 * image is registered with the animator. The animator's frame callback only invalidates.
 * PaintImage advances the frame and then places the image according to ImageLayout and four edge
 * offsets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HERO_Controls
{
    public class hMultipleImage : UserControl
    {
        private IContainer components;
        /// <summary>
        /// The setter replaces the list without reselecting, so the shown image changes only when
        /// SelectedImage or DefaultImage is set afterwards.
        /// </summary>
        protected List<Image> _Images = new List<Image>();
        /// <summary>
        /// -1 selects no list entry, so the default image is shown.
        /// </summary>
        private int _SelectedImage = -1;
        /// <summary>
        /// The image both drawn and registered with the animator; StopAnimation unregisters
        /// whatever this holds, so it must not change before animation is stopped.
        /// </summary>
        private Image _CurrentImage;
        private Image _DefaultImage;
        /// <summary>
        /// Kept so StopAnimate receives the same delegate instance that was passed to Animate.
        /// </summary>
        private EventHandler _AnimationHendler;
        /// <summary>
        /// True only between a successful Animate call and the next StopAnimation.
        /// </summary>
        private bool _Animating;
        private bool _AllowAnimation = true;
        private ImageLayout _ImageLayout = ImageLayout.Stretch;
        /// <summary>
        /// These offsets shrink the drawing area only for the Stretch and Zoom layouts.
        /// </summary>
        private float _ImageTopOffset;
        private float _ImageLeftOffset;
        private float _ImageRightOffset;
        private float _ImageBottomOffset;

        public hMultipleImage()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            // The animator holds the frame handler, and through it this control, until it stops.
            this.StopAnimation();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }

        #region Properties

        public float ImageTopOffset
        {
            get { return _ImageTopOffset; }
            set
            {
                _ImageTopOffset = value;
                this.Refresh();
            }
        }

        public float ImageLeftOffset
        {
            get { return _ImageLeftOffset; }
            set
            {
                _ImageLeftOffset = value;
                this.Refresh();
            }
        }

        public float ImageRightOffset
        {
            get { return _ImageRightOffset; }
            set
            {
                _ImageRightOffset = value;
                this.Refresh();
            }
        }

        public float ImageBottomOffset
        {
            get { return _ImageBottomOffset; }
            set
            {
                _ImageBottomOffset = value;
                this.Refresh();
            }
        }

        public bool AllowAnimation
        {
            get
            {
                return _AllowAnimation;
            }
            set
            {
                _AllowAnimation = value;

                // Takes effect at once. If the current image is null or not animatable,
                // StartAnimation does nothing and IsAnimating stays false.
                if (_AllowAnimation && !_Animating)
                    this.StartAnimation();
                else if (!_AllowAnimation && _Animating)
                    this.StopAnimation();
            }
        }

        public bool IsAnimating
        {
            get
            {
                return _Animating;
            }
        }

        /// <summary>
        /// The setter does not repaint, so a new layout appears at the next paint.
        /// </summary>
        public ImageLayout ImageLayout
        {
            get
            {
                return _ImageLayout;
            }
            set
            {
                _ImageLayout = value;
            }
        }

        public virtual Image DefaultImage
        {
            get
            {
                return _DefaultImage;
            }
            set
            {
                _DefaultImage = value;
                this.SelectNewImage();
            }
        }

        /// <summary>
        /// Hidden keeps the designer from writing the list into generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Advanced)]
        public virtual List<Image> Images
        {
            get
            {
                return _Images;
            }
            set
            {
                _Images = value;
            }
        }

        public int SelectedImage
        {
            get
            {
                return _SelectedImage;
            }
            set
            {
                // Assigning the same index is ignored, so replacing the entry at the current index
                // is not picked up until the index changes or DefaultImage is set.
                if (value != _SelectedImage)
                {
                    _SelectedImage = value;
                    this.SelectNewImage();
                }
            }
        }

        #endregion Properties

        /// <summary>
        /// Only requests a repaint; the frame itself is advanced in PaintImage during painting.
        /// </summary>
        private void OnFrameChanged(object o, EventArgs e)
        {
            try
            {
                this.Invalidate();
            }
            catch { }
        }

        private void SelectNewImage()
        {
            try
            {
                // Stops before _CurrentImage changes, because StopAnimation unregisters the image
                // that field currently holds.
                this.StopAnimation();

                // Any index outside the list, including -1, falls back to the default image; if
                // that is null too, only the background is painted.
                if (_SelectedImage >= 0 && _SelectedImage < _Images.Count)
                    _CurrentImage = _Images[_SelectedImage];
                else
                    _CurrentImage = _DefaultImage;

                this.StartAnimation();
                this.Refresh();
            }
            catch { }
        }

        private void StopAnimation()
        {
            try
            {
                if (_Animating && _CurrentImage != null)
                {
                    ImageAnimator.StopAnimate(_CurrentImage, _AnimationHendler);
                    _AnimationHendler = null;
                }
            }
            catch { }
            // Cleared even if StopAnimate threw, so a later StartAnimation can register again.
            _Animating = false;
        }

        private void StartAnimation()
        {
            try
            {
                // CanAnimate is true only for images with several timed frames, so still images
                // never register with the animator.
                if (!_Animating && _CurrentImage != null && _AllowAnimation &&
                    ImageAnimator.CanAnimate(_CurrentImage))
                {
                    _Animating = true;
                    _AnimationHendler = new EventHandler(this.OnFrameChanged);
                    ImageAnimator.Animate(_CurrentImage, _AnimationHendler);
                }
            }
            catch { }
        }

        #region Overrides

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                if (_CurrentImage != null)
                    this.PaintImage(e);
            }
            catch { }
        }

        protected virtual void PaintImage(PaintEventArgs e)
        {
            try
            {
                // UpdateFrames moves the image to the frame that is due now; without it the first
                // frame would stay on screen although frame callbacks keep invalidating.
                if (_Animating)
                    ImageAnimator.UpdateFrames(_CurrentImage);

                RectangleF rectImageSize = this.ClientRectangle;

                // Starts from the client size: X and Y take the left and top offsets, and both
                // sides' offsets come off the width and height. For 200x100 with all offsets 10,
                // the result is (10,10) with size 180x80.
                rectImageSize.X = _ImageLeftOffset;
                rectImageSize.Y = _ImageTopOffset;
                rectImageSize.Width = rectImageSize.Width - (_ImageLeftOffset + _ImageRightOffset);
                rectImageSize.Height = rectImageSize.Height - (_ImageTopOffset + _ImageBottomOffset);

                switch (_ImageLayout)
                {
                    // Center ignores the offsets and draws at native size around the control's
                    // midpoint, so a larger image is cropped equally on each side.
                    case ImageLayout.Center:
                        e.Graphics.DrawImage(_CurrentImage,
                            new PointF((this.Width / 2f) - (_CurrentImage.Width / 2f),
                                (this.Height / 2f) - (_CurrentImage.Height / 2f)));
                        break;

                    // None and Tile both draw at native size from the top-left corner, and Tile
                    // writes a notice over the image.
                    case ImageLayout.None:
                        e.Graphics.DrawImage(_CurrentImage, new Point(0, 0));
                        break;

                    case ImageLayout.Stretch:
                        e.Graphics.DrawImage(_CurrentImage, rectImageSize);
                        break;

                    case ImageLayout.Tile:
                        e.Graphics.DrawImage(_CurrentImage, new Point(0, 0));
                        e.Graphics.DrawString("Tile not supported", this.Font, Brushes.Black, new PointF(0f, 0f));
                        break;

                    case ImageLayout.Zoom:

                        // Scale factors per axis; the smaller one is chosen so the whole image
                        // fits while keeping its aspect ratio. bWidthIsSmaller means height
                        // governs.
                        float fTempZoomWidth = rectImageSize.Width / _CurrentImage.Width;
                        float fTempZoomHeight = rectImageSize.Height / _CurrentImage.Height;

                        bool bWidthIsSmaller = false;

                        // Example: an area of 180x80 with a 90x20 image gives factors 2 and 4.
                        // 90*4 exceeds 180, so the flag is false. The image fills the width at
                        // 180x40, and Y is 10+40-20=30.
                        if (fTempZoomWidth > fTempZoomHeight)
                        {
                            if (_CurrentImage.Height * fTempZoomWidth <= rectImageSize.Height)
                                bWidthIsSmaller = false;
                            else
                                bWidthIsSmaller = true;
                        }
                        else
                        {
                            if (_CurrentImage.Width * fTempZoomHeight <= rectImageSize.Width)
                                bWidthIsSmaller = true;
                            else
                                bWidthIsSmaller = false;
                        }

                        RectangleF rectTempZoomImage = new RectangleF();

                        // Fills the area's height and centers the scaled width horizontally within
                        // the offset area.
                        if (bWidthIsSmaller)
                        {
                            rectTempZoomImage.Y = rectImageSize.Y;
                            rectTempZoomImage.Height = rectImageSize.Height;
                            rectTempZoomImage.Width = _CurrentImage.Width * fTempZoomHeight;
                            rectTempZoomImage.X = rectImageSize.X +
                                (rectImageSize.Width / 2f) -
                                rectTempZoomImage.Width / 2f;
                        }
                        else
                        {
                            // Fills the area's width and centers the scaled height vertically
                            // within the offset area.
                            rectTempZoomImage.X = rectImageSize.X;
                            rectTempZoomImage.Width = rectImageSize.Width;
                            rectTempZoomImage.Height = _CurrentImage.Height * fTempZoomWidth;
                            rectTempZoomImage.Y = rectImageSize.Y +
                                (rectImageSize.Height / 2f) -
                                rectTempZoomImage.Height / 2f;
                        }

                        e.Graphics.DrawImage(this._CurrentImage, rectTempZoomImage);

                        break;
                }
            }
            catch { }
        }

        #endregion Overrides
    }
}
