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

    /// <summary>Picks an index colour (1-255), ByLayer or ByBlock into the vdColor given; written only on OK.</summary>
    public class frmColor : Form
    {
        const int Cell = 16, Columns = 24;
        readonly vdColor target;
        readonly Panel grid = new Panel();
        readonly Label current = new Label();
        int chosen;          // the ToInt32 value picked
        int chosenIndex;     // its index, 0 for ByLayer/ByBlock/RGB

        public frmColor(vdColor color)
        {
            target = color ?? new vdColor();
            chosen = target.ToInt32();
            chosenIndex = IndexOf(chosen);

            Text = "Select Color";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(Columns * Cell + 24, 12 * Cell + 100);

            grid.Location = new Point(12, 12);
            grid.Size = new Size(Columns * Cell + 1, 11 * Cell + 8);
            grid.Paint += PaintGrid;
            grid.MouseDown += (s, e) => { int i = HitIndex(e.Location); if (i > 0) Choose(IndexColor(i).ToInt32()); };
            grid.MouseDoubleClick += (s, e) => { if (HitIndex(e.Location) > 0) { DialogResult = DialogResult.OK; Close(); } };
            typeof(Panel).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(grid, true, null);

            int y = grid.Bottom + 10;
            Button byLayer = new Button { Text = "ByLayer", Location = new Point(12, y), Size = new Size(80, 24) };
            byLayer.Click += (s, e) => Choose(new vdColor(vdColor.ColorType.ByLayer).ToInt32());
            Button byBlock = new Button { Text = "ByBlock", Location = new Point(98, y), Size = new Size(80, 24) };
            byBlock.Click += (s, e) => Choose(unchecked((int)0xC1000000));
            current.Location = new Point(190, y + 4);
            current.Size = new Size(ClientSize.Width - 202, 20);

            y += 36;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(ClientSize.Width - 172, y), Size = new Size(75, 24) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(ClientSize.Width - 87, y), Size = new Size(75, 24) };
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new System.Windows.Forms.Control[] { grid, byLayer, byBlock, current, ok, cancel });
            UpdateLabel();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK) target.FromInt32(chosen);
            base.OnFormClosed(e);
        }

        static vdColor IndexColor(int index)
        {
            vdColor c = new vdColor();
            c.ColorIndex = index;
            return c;
        }

        static int IndexOf(int value)
        {
            uint top = (uint)value >> 24;
            if (top == 0xC3) return value & 0xFF;
            if (top == 0xC5) return 7;
            return 0;
        }

        void Choose(int value)
        {
            chosen = value;
            chosenIndex = IndexOf(value);
            UpdateLabel();
            grid.Invalidate();
        }

        void UpdateLabel()
        {
            vdColor c = new vdColor();
            c.FromInt32(chosen);
            current.Text = "Color: " + c;
        }

        // Row 0: indexes 1-9 then 250-255; rows 1-10: indexes 10-249, 24 per row.
        static Rectangle CellOf(int index)
        {
            int col, row;
            if (index < 10) { col = index - 1; row = 0; }
            else if (index >= 250) { col = index - 250 + 12; row = 0; }
            else { col = (index - 10) % Columns; row = 1 + (index - 10) / Columns; }
            return new Rectangle(col * Cell, row * Cell + (row > 0 ? 8 : 0), Cell, Cell);
        }

        static int HitIndex(Point p)
        {
            for (int i = 1; i <= 255; i++)
                if (CellOf(i).Contains(p)) return i;
            return 0;
        }

        void PaintGrid(object sender, PaintEventArgs e)
        {
            for (int i = 1; i <= 255; i++)
            {
                Rectangle r = CellOf(i);
                Color c = IndexColor(i).AsSystemColor();
                using (Brush b = new SolidBrush(c.IsEmpty ? Color.Black : Color.FromArgb(255, c)))
                    e.Graphics.FillRectangle(b, r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2);
                e.Graphics.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width - 1, r.Height - 1);
                if (i == chosenIndex)
                {
                    e.Graphics.DrawRectangle(Pens.Black, r.X, r.Y, r.Width - 1, r.Height - 1);
                    e.Graphics.DrawRectangle(Pens.White, r.X + 1, r.Y + 1, r.Width - 3, r.Height - 3);
                }
            }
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
