using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono wants one control at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HERO_Controls.Tests
{
  /// <summary>
  /// What a program does with the controls: shows them on a form, moves the mouse, clicks and
  /// types through their own On... methods, and looks at what they paint.
  /// </summary>
  internal static class hTest
  {
    public static Form Show(params Control[] pControls)
    {
      Form form = new Form();
      form.ClientSize = new Size(400, 400);
      form.Controls.AddRange(pControls);
      form.Show();
      Application.DoEvents();
      return form;
    }

    public static void Raise(Control pControl, string pMethod, EventArgs pArgs)
    {
      pControl.GetType().GetMethod(pMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public,
                                   null, new Type[] { pArgs.GetType() }, null)
              .Invoke(pControl, new object[] { pArgs });
    }

    public static MouseEventArgs Mouse(MouseButtons pButton)
    {
      return new MouseEventArgs(pButton, 1, 5, 5, 0);
    }

    /// <summary>
    /// The control's own painting, background first, into a bitmap of its size. The control must
    /// sit at 0,0 on its parent.
    /// </summary>
    public static Bitmap Draw(Control pControl)
    {
      Bitmap bitmap = new Bitmap(pControl.Width, pControl.Height);
      pControl.DrawToBitmap(bitmap, new Rectangle(0, 0, pControl.Width, pControl.Height));
      return bitmap;
    }
  }
}
