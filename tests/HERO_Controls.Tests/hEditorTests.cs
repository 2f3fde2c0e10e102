/*
 * Drives the designer's modal editors without a designer. Edit finds the editor declared on a
 * property and runs it with an EditorService, which shows the dialog, hands its PropertyGrid to
 * the test's callback and closes it. The tests check that edits made through the grid change the
 * very object the control holds, so the control restyles, and that the editor returns that same
 * object.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Xunit;

namespace HERO_Controls.Tests
{
  public class hEditorTests
  {
    /// <summary>
    /// Stands in for the property grid's dialog service: it looks into the dialog the editor shows
    /// and lets the test act on the PropertyGrid in it, as the user would.
    /// </summary>
    private class EditorService : IWindowsFormsEditorService, IServiceProvider
    {
      public Action<PropertyGrid> OnDialog;

      public object GetService(Type pServiceType)
      {
        // Only the editor service is offered, and it is this object, so the editor's dialog lands
        // in ShowDialog.
        return pServiceType == typeof(IWindowsFormsEditorService) ? this : null;
      }

      public DialogResult ShowDialog(Form pDialog)
      {
        pDialog.Show();
        // The dialog's only child is the PropertyGrid the editor added, so child 0 is cast
        // directly.
        OnDialog((PropertyGrid)pDialog.Controls[0]);
        pDialog.Close();
        return DialogResult.OK;
      }

      public void CloseDropDown()
      {
      }

      public void DropDownControl(Control pControl)
      {
      }
    }

    private static object Edit(object pOwner, string pProperty, Action<PropertyGrid> pOnDialog)
    {
      PropertyDescriptor property = TypeDescriptor.GetProperties(pOwner)[pProperty];
      UITypeEditor editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
      Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle());
      // The context is null, so the editor titles the dialog with the value's ToString.
      return editor.EditValue(null, new EditorService { OnDialog = pOnDialog }, property.GetValue(pOwner));
    }

    [Fact]
    public void Manager_dialog_opens_the_view_dialog_whose_edits_restyle_the_button()
    {
      using (hButton button = new hButton())
      using (Form form = hTest.Show(button))
      {
        object edited = Edit(button, "Manager", delegate (PropertyGrid managerGrid)
        {
          Assert.Same(button.Manager, managerGrid.SelectedObject);
          // Inside the manager dialog, the view's own editor is opened as a user would, so the
          // dialogs nest.
          Edit(button.Manager, "NormalView", delegate (PropertyGrid viewGrid)
          {
            TypeDescriptor.GetProperties(viewGrid.SelectedObject)["ForeColor"].SetValue(viewGrid.SelectedObject, Color.Red);
          });
        });

        Assert.Same(button.Manager, edited);
        // The view was edited in place, so the button already shows the new colour after both
        // dialogs close.
        Assert.Equal(Color.Red, button.ForeColor);
      }
    }

    [Fact]
    public void Gradient_dialog_edits_the_line_colour_in_place()
    {
      using (hLine line = new hLine())
      {
        hLinearGradientColor color = line.LineColor;

        object edited = Edit(line, "LineColor", delegate (PropertyGrid grid)
        {
          TypeDescriptor.GetProperties(grid.SelectedObject)["Angle"].SetValue(grid.SelectedObject, 90f);
        });

        // The same gradient comes back, and its angle changed in place.
        Assert.Same(color, edited);
        Assert.Equal(90f, color.Angle);
      }
    }
  }
}
