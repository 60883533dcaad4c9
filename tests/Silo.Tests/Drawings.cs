using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;
using 自定义实体;
using 料仓;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Silo.Tests
{
    /// <summary>
    /// Opens a drawing set from the shipped type 11 template through the main window, as 新建 does.
    /// </summary>
    static class Drawings
    {
        public static string Template
        {
            get { return Application.StartupPath + "\\Data\\料仓图纸\\11\\11.vdcl"; }
        }

        public static frmMain NewSet()
        {
            frmMain main = new frmMain();
            main.Show();
            main.新建(Template);
            return main;
        }

        public static vdDocument Doc(OPClass drawing)
        {
            return drawing.窗体.vdraw.ActiveDocument;
        }

        public static string Text(vdDocument doc, ulong handle)
        {
            vdFigure fig = doc.ActiveLayOut.Entities.First(f => f.HandleId == handle);
            return fig is vdText ? ((vdText)fig).TextString : ((vdDimension)fig).dimText;
        }

        public static T Find<T>(vdDocument doc) where T : vdFigure
        {
            return doc.ActiveLayOut.Entities.OfType<T>().Single();
        }

        /// <summary>
        /// The figures a shape draws, built as the view builds them when it paints.
        /// </summary>
        public static vdEntities Figures(vdShape shape)
        {
            vdEntities figures = null;
            shape.FillShapeEntities(ref figures);
            return figures;
        }

        /// <summary>
        /// Reads a form's private field, such as a designer control.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Calls a form's private event handler, as its control's event would.
        /// </summary>
        public static void Raise(object owner, string handler, params object[] args)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Makes fig the grip selection of form's drawing, as a click on it does, and raises the
        /// form's handler with it.
        /// </summary>
        public static void Pick(frmChild form, vdFigure fig)
        {
            vdDocument doc = form.vdraw.ActiveDocument;
            // The first click makes the drawing's grip selection.
            if (doc.Selections.Count == 0)
            {
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form.vdraw, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) });
            }
            VectorDraw.Professional.vdCollections.vdSelection selection = doc.Selections[doc.Selections.Count - 1];
            selection.RemoveAll();
            selection.AddItem(fig, true);
            Raise(form, "vdraw_GripSelectionModified", form.vdraw, null, selection);
        }

        /// <summary>
        /// Types text into a grid cell the way a user does, then ends the edit.
        /// </summary>
        public static void Edit(C1FlexGrid grid, int row, int col, string text)
        {
            DataGridView view = grid.Controls.OfType<DataGridView>().Single();
            view.CurrentCell = view[col - 1, row - 1];
            view.BeginEdit(true);
            view.EditingControl.Text = text;
            grid.FinishEditing();
        }

        /// <summary>
        /// Runs act on the dialog T once its modal loop is idle, as a user working it would.
        /// </summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    Application.Idle -= idle;
                    act(dialog);
                }
            };
            Application.Idle += idle;
        }

        public static int RowOf(C1FlexGrid grid, string paramName)
        {
            for (int r = 1; r < grid.Rows.Count; r++)
            {
                if ((string)grid[r, 1] == paramName)
                {
                    return r;
                }
            }
            return -1;
        }
    }
}
