// Stand-in for the CAD component (not the real library): plain dialogs to choose a colour, a line type
// or a line weight.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.Dialogs
{
    using vdDocument = VectorDraw.Professional.vdObjects.vdDocument;

    /// <summary>Picks ByLayer, ByBlock or a named index colour (1-7) into the vdColor given; written only on OK.</summary>
    public class frmColor : Form
    {
        readonly vdColor target;
        readonly ListBox list = new ListBox();
        readonly List<int> values = new List<int>();   // the ToInt32 value of each entry

        public frmColor(vdColor color)
        {
            target = color;
            GetLineTypeDialog.BuildListForm(this, list, "Select Color");
            values.Add(unchecked((int)0xC0000000));
            values.Add(unchecked((int)0xC1000000));
            for (int i = 1; i <= 7; i++) values.Add(unchecked((int)(0xC3000000u | (uint)i)));
            foreach (int v in values)
            {
                vdColor c = new vdColor();
                c.FromInt32(v);
                int row = list.Items.Add(c.ToString());
                if (v == target.ToInt32()) list.SelectedIndex = row;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK && list.SelectedIndex >= 0) target.FromInt32(values[list.SelectedIndex]);
            base.OnFormClosed(e);
        }
    }

    /// <summary>A modal list with OK / Cancel; the base of the line type and line weight dialogs.</summary>
    public class GetLineTypeDialog : Form
    {
        internal readonly ListBox listBox = new ListBox();

        internal GetLineTypeDialog() { BuildListForm(this, listBox, "Line Type"); }

        internal static void BuildListForm(Form form, ListBox list, string title)
        {
            form.Text = title;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.ClientSize = new Size(260, 300);
            list.Location = new Point(12, 12);
            list.Size = new Size(236, 240);
            list.IntegralHeight = false;
            list.DoubleClick += (s, e) => { if (list.SelectedIndex >= 0) { form.DialogResult = DialogResult.OK; form.Close(); } };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(92, 264), Size = new Size(75, 24) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(173, 264), Size = new Size(75, 24) };
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.Controls.AddRange(new System.Windows.Forms.Control[] { list, ok, cancel });
        }

        string selectedName;
        public string finalSelected
        {
            get
            {
                if (DialogResult == DialogResult.OK && listBox.SelectedItem != null) return listBox.SelectedItem.ToString();
                return selectedName;
            }
        }

        /// <summary>Lists the document's line types with <paramref name="selected"/> preselected; shown modally.</summary>
        public static GetLineTypeDialog Show(vdDocument document, IWin32Window owner, string selected, bool b)
        {
            GetLineTypeDialog dlg = new GetLineTypeDialog();
            dlg.selectedName = selected;
            if (document != null && document.LineTypes != null)
                foreach (vdLineType lt in document.LineTypes.Items)
                {
                    if (lt == null) continue;
                    int i = dlg.listBox.Items.Add(lt.ToString());
                    if (string.Equals(lt.ToString(), selected, StringComparison.OrdinalIgnoreCase)) dlg.listBox.SelectedIndex = i;
                }
            dlg.ShowDialog(owner);
            return dlg;
        }
    }

    public class GetLineWeightDialog : Form
    {
        static readonly int[] Standard = { 0, 5, 9, 13, 15, 18, 20, 25, 30, 35, 40, 50, 53, 60, 70, 80, 90, 100, 106, 120, 140, 158, 200, 211 };
        readonly ListBox list = new ListBox();
        readonly List<VdConstLineWeight> values = new List<VdConstLineWeight>();
        VdConstLineWeight selectedValue;

        internal GetLineWeightDialog() { GetLineTypeDialog.BuildListForm(this, list, "Line Weight"); }

        public VdConstLineWeight finalSelected
        {
            get
            {
                if (DialogResult == DialogResult.OK && list.SelectedIndex >= 0) return values[list.SelectedIndex];
                return selectedValue;
            }
        }

        static string Describe(VdConstLineWeight w)
        {
            if (w == VdConstLineWeight.LW_DEFAULT) return "Default";
            if (w == VdConstLineWeight.LW_BYBLOCK) return "By Block";
            return ((int)w / 100.0).ToString("0.00", CultureInfo.InvariantCulture) + " mm";
        }

        /// <summary>Lists the line weights with <paramref name="selected"/> preselected; shown modally.</summary>
        public static GetLineWeightDialog Show(vdDocument document, IWin32Window owner, VdConstLineWeight selected, bool b)
        {
            GetLineWeightDialog dlg = new GetLineWeightDialog();
            dlg.selectedValue = selected;
            dlg.values.Add(VdConstLineWeight.LW_DEFAULT);
            dlg.values.Add(VdConstLineWeight.LW_BYBLOCK);
            foreach (int w in Standard) dlg.values.Add((VdConstLineWeight)w);
            foreach (VdConstLineWeight w in dlg.values)
            {
                int i = dlg.list.Items.Add(Describe(w));
                if (w == selected) dlg.list.SelectedIndex = i;
            }
            dlg.ShowDialog(owner);
            return dlg;
        }
    }
}
