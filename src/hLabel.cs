/*
 * Label that paints through an hControlManager while the manager is enabled, just as hButton does,
 * and paints as an ordinary Label otherwise.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;

namespace HERO_Controls
{
	public class hLabel : System.Windows.Forms.Label
	{
		private hControlManager _Manager;
		private System.ComponentModel.IContainer components = null;

		public hLabel()
		{
			InitializeComponent();
			_Manager = new hControlManager(this);

		}

		public hControlManager Manager
		{
			get { return _Manager; }
			set
			{
				_Manager.UnHandleEvents();
				_Manager = null;				
				_Manager = value;
				_Manager.Parent = this;
			}
		}
 
		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				base.OnPaint(e);

				// Base painting runs first, so the manager's drawing lands on top of the standard
				// text.
				if (_Manager.Enabled)
				{
					_Manager.OnPaint(e);
				}
			}
			catch 
			{

			}
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			if (_Manager.Enabled)
				_Manager.OnPaintBackground(pevent);
			else
				base.OnPaintBackground(pevent);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		
			this.AutoSize=false;
			this.TextAlign = ContentAlignment.MiddleCenter;
		}
		#endregion

	}
}
