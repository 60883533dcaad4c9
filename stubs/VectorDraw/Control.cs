// Stand-in for the CAD component (not the real library): the drawing control. It paints its document's
// layout with GDI+, fitted to the view extents, picks figures on click and lets a caller pick a rectangle.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using Matrix = VectorDraw.Geometry.Matrix;

namespace VectorDraw.Professional.Control
{
    using vdDocument = VectorDraw.Professional.vdObjects.vdDocument;

    public delegate void GripSelectionModifiedEventHandler(object sender, vdLayout layout, vdSelection gripSelection);

    public class VectorDrawBaseControl : System.Windows.Forms.Control
    {
        vdDocument document;
        // Rectangle picking (vdActionUtility.getUserRectViewCS).
        bool picking, pickCancelled;
        readonly List<gPoint> pickPoints = new List<gPoint>();
        Point mouse;

        public VectorDrawBaseControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        public vdDocument ActiveDocument
        {
            get { EnsureDocument(); return document; }
        }

        public void EnsureDocument()
        {
            if (document != null) return;
            document = new vdDocument();
            document.View = this;
            document.RedrawRequested += OnDocumentRedraw;
        }

        public bool DisableVdrawDxf { get; set; }
        public bool EnableAutoGripOn { get; set; }
        public event GripSelectionModifiedEventHandler GripSelectionModified;

        public void Redraw() { Invalidate(); }

        void OnDocumentRedraw(object sender, EventArgs e)
        {
            if (!IsDisposed) Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && document != null)
            {
                document.RedrawRequested -= OnDocumentRedraw;
                if (document.View == this) document.View = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>The current world-to-pixel map: the view extents (or the entities' extents) fitted to the client area.</summary>
        internal ViewMap CurrentMap()
        {
            Rectangle rc = ClientRectangle;
            RectangleF area = new RectangleF(rc.X + 8, rc.Y + 8, Math.Max(1, rc.Width - 16), Math.Max(1, rc.Height - 16));
            Box ext = document == null ? null : (document.ViewExtents ?? Extents.Of(document.ActiveLayOut.Entities));
            if (ext == null)
            {
                ViewMap m = new ViewMap();
                m.Px = area.X + area.Width / 2; m.Py = area.Y + area.Height / 2;
                return m;
            }
            double x0, y0, x1, y1;
            BoxUtil.Bounds(ext, out x0, out y0, out x1, out y1);
            return ViewMap.Fit(x0, y0, x1, y1, area);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            if (document == null) return;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            ViewMap map = CurrentMap();
            GdiSink sink = new GdiSink(g, map, false);
            Matrix identity = new Matrix();
            foreach (vdFigure f in document.ActiveLayOut.Entities)
                f.Emit(sink, identity, Color.Black);

            // The grip selection is drawn again, highlighted.
            vdSelection grips = GripSelectionOrNull();
            if (grips != null && grips.Count > 0)
            {
                GdiSink hi = new GdiSink(g, map, false) { Override = Color.FromArgb(0, 120, 215), PenWidth = 2f };
                for (int i = 0; i < grips.Count; i++)
                    grips[i].Emit(hi, identity, Color.Black);
            }

            if (picking && pickPoints.Count == 1)
            {
                PointF a = map.ToScreen(pickPoints[0].x, pickPoints[0].y);
                using (Pen pen = new Pen(Color.FromArgb(0, 120, 215)) { DashStyle = DashStyle.Dash })
                    g.DrawRectangle(pen, Math.Min(a.X, mouse.X), Math.Min(a.Y, mouse.Y), Math.Abs(a.X - mouse.X), Math.Abs(a.Y - mouse.Y));
            }

            string prompt = document.PromptText;
            if (!string.IsNullOrEmpty(prompt))
            {
                Font font = Font ?? SystemFonts.DefaultFont;
                SizeF size = g.MeasureString(prompt, font);
                RectangleF r = new RectangleF(4, ClientSize.Height - size.Height - 8, size.Width + 8, size.Height + 4);
                using (Brush back = new SolidBrush(Color.FromArgb(255, 255, 225)))
                    g.FillRectangle(back, r);
                g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                g.DrawString(prompt, font, Brushes.Black, r.X + 4, r.Y + 2);
            }
            base.OnPaint(e);
        }

        vdSelection GripSelectionOrNull()
        {
            vdSelections all = document.Selections;
            return all != null && all.Count > 0 ? all[all.Count - 1] : null;
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Escape || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (picking && e.KeyCode == Keys.Escape) { pickCancelled = true; e.Handled = true; }
            base.OnKeyDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            mouse = e.Location;
            if (picking && pickPoints.Count == 1) Invalidate();
            base.OnMouseMove(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (CanFocus) Focus();
            if (picking)
            {
                if (e.Button == MouseButtons.Right) pickCancelled = true;
                else if (e.Button == MouseButtons.Left)
                {
                    double x, y;
                    CurrentMap().ToWorld(e.X, e.Y, out x, out y);
                    pickPoints.Add(new gPoint(x, y));
                    mouse = e.Location;
                    Invalidate();
                }
            }
            else if (EnableAutoGripOn && e.Button == MouseButtons.Left && document != null)
            {
                PickAt(e.Location);
            }
            base.OnMouseDown(e);
        }

        /// <summary>Puts the top-level figure nearest the point (within a few pixels) into the grip selection.</summary>
        void PickAt(Point p)
        {
            ViewMap map = CurrentMap();
            double x, y;
            map.ToWorld(p.X, p.Y, out x, out y);
            double bestDistance = 5.0 / map.Scale;
            vdFigure best = null;
            Matrix identity = new Matrix();
            foreach (vdFigure f in document.ActiveLayOut.Entities)
            {
                PickSink ps = new PickSink(x, y);
                f.Emit(ps, identity, Color.Black);
                if (ps.Best <= bestDistance) { bestDistance = ps.Best; best = f; }
            }
            vdSelection grips = document.Selections.GetGripSelection();
            grips.RemoveAll();
            if (best != null) grips.AddItem(best, false);
            Invalidate();
            GripSelectionModifiedEventHandler handler = GripSelectionModified;
            if (handler != null) handler(this, document.ActiveLayOut, grips);
        }

        /// <summary>Waits (pumping messages) for two clicks; false when cancelled by Esc / right click or the control goes away.</summary>
        internal bool PickRectangle(out double x0, out double y0, out double x1, out double y1)
        {
            x0 = y0 = x1 = y1 = 0;
            if (picking || IsDisposed || !IsHandleCreated || !Visible) return false;
            picking = true;
            pickCancelled = false;
            pickPoints.Clear();
            Cursor old = Cursor;
            try
            {
                Cursor = Cursors.Cross;
                Form form = FindForm();
                if (form != null) form.Activate();
                if (CanFocus) Focus();
                Invalidate();
                while (!pickCancelled && pickPoints.Count < 2 && !IsDisposed && Visible)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            finally
            {
                picking = false;
                if (!IsDisposed) { Cursor = old; Invalidate(); }
            }
            if (pickCancelled || pickPoints.Count < 2) return false;
            x0 = Math.Min(pickPoints[0].x, pickPoints[1].x); x1 = Math.Max(pickPoints[0].x, pickPoints[1].x);
            y0 = Math.Min(pickPoints[0].y, pickPoints[1].y); y1 = Math.Max(pickPoints[0].y, pickPoints[1].y);
            return true;
        }
    }
}
