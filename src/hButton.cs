/*
 * Flat-style button whose painting goes to an hControlManager while that manager is enabled, and
 * to ordinary Button painting otherwise. The constructor builds the designer container first and
 * then creates a manager bound to this control. The Manager setter detaches the current manager's
 * events before adopting a replacement.
 */
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using HERO_Utilities;

namespace HERO_Controls
{
    public class hButton : System.Windows.Forms.Button
    {
        private System.ComponentModel.IContainer components = null;
        private hControlManager _Manager;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        }
        #endregion

        public hButton()
        {
            InitializeComponent();
            _Manager = new hControlManager(this);
        }

        public hControlManager Manager
        {
            get { return _Manager; }
            set
            {
                // The outgoing manager unhooks its events before it is dropped, and the new one is
                // then given this control as Parent.
                _Manager.UnHandleEvents();
                _Manager = null;
                _Manager = value;
                _Manager.Parent = this;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Exceptions from base or manager painting are swallowed, so a failed paint does not
            // propagate out of the paint cycle.
            try
            {
                base.OnPaint(e);

                if (_Manager.Enabled)
                {
                    _Manager.OnPaint(e);
                }
            }
            catch { }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // When enabled, the manager draws the background in place of the base implementation
            // rather than on top of it.
            if (_Manager.Enabled)
            {
                _Manager.OnPaintBackground(pevent);
            }
            else
            {
                base.OnPaintBackground(pevent);
            }
        }
    }
}
