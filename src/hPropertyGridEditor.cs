using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace HERO_Controls
{
  /// <summary>
  /// Opens a small dialog holding a PropertyGrid on the value. The object is edited in place, so
  /// its owner's Changed handlers restyle the control while the user edits, and the same object is
  /// returned.
  /// </summary>
  public class hPropertyGridEditor : UITypeEditor
  {
    #region "Overrides"

    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
    {
      return UITypeEditorEditStyle.Modal;
    }

    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      try
      {
        IWindowsFormsEditorService editorService = null;
        if (provider != null)
        {
          editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
        }
        // Without the designer's service or an object there is nothing to edit.
        if (editorService != null && value != null)
        {
          using (Form dialog = new Form())
          {
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.SelectedObject = value;
            dialog.Text = (context != null && context.PropertyDescriptor != null) ? context.PropertyDescriptor.Name : value.ToString();
            dialog.Size = new Size(320, 420);
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.Controls.Add(grid);
            editorService.ShowDialog(dialog);
          }
        }
      }
      catch
      {
      }
      return value;
    }
    #endregion
  }
}
