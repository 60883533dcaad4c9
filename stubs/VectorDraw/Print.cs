// Stand-in for the CAD component (not the real library): printing a layout through System.Drawing.Printing,
// and the preview image of the page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;
using Matrix = VectorDraw.Geometry.Matrix;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>Page margins in millimetres.</summary>
    public struct MARGINS
    {
        public int Top, Bottom, Left, Right;
    }

    public class vdPrint
    {
        const int A4Width = 827, A4Height = 1169;   // hundredths of an inch
        readonly vdLayout layout;
        PrinterSettings settings;
        string paper;
        bool scaleToFit, center;

        internal vdPrint(vdLayout layout) { this.layout = layout; }

        public bool LandScape { get; set; }
        public MARGINS margins { get; set; }
        public bool OutInBlackWhite { get; set; }
        public Box PrintWindow { get; set; }

        public void CenterDrawingToPaper() { center = true; }

        public void PrintScaleToFit() { scaleToFit = true; }

        static bool HasPrinter() { return PrinterSettings.InstalledPrinters.Count > 0; }

        PrinterSettings Settings
        {
            get
            {
                if (settings == null && HasPrinter()) settings = new PrinterSettings();
                return settings;
            }
        }

        List<PaperSize> Papers()
        {
            List<PaperSize> list = new List<PaperSize>();
            PrinterSettings ps = Settings;
            if (ps != null && ps.IsValid)
                foreach (PaperSize size in ps.PaperSizes) list.Add(size);
            return list;
        }

        PaperSize FindPaper(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            foreach (PaperSize p in Papers())
                if (string.Equals(p.PaperName, name, StringComparison.OrdinalIgnoreCase)) return p;
            return null;
        }

        PaperSize CurrentPaper()
        {
            PaperSize p = FindPaper(paper);
            if (p != null) return p;
            PrinterSettings ps = Settings;
            return ps != null && ps.IsValid ? ps.DefaultPageSettings.PaperSize : null;
        }

        public StringArray GetPapers()
        {
            List<string> names = new List<string>();
            foreach (PaperSize p in Papers()) names.Add(p.PaperName);
            return MakeStringArray(names);
        }

        public string GetPaper()
        {
            PaperSize p = CurrentPaper();
            return p != null ? p.PaperName : "";
        }

        public void SelectPaper(string paper)
        {
            PaperSize p = FindPaper(paper);
            if (p != null) this.paper = p.PaperName;
        }

        public DialogResult PrinterSetup()
        {
            if (!HasPrinter() || Settings == null) return DialogResult.Abort;
            using (PrintDialog dlg = new PrintDialog())
            {
                dlg.PrinterSettings = Settings;
                dlg.UseEXDialog = true;
                DialogResult result = dlg.ShowDialog();
                if (result == DialogResult.OK)
                {
                    settings = dlg.PrinterSettings;
                    if (FindPaper(paper) == null) paper = null;
                }
                return result;
            }
        }

        /// <summary>Sends the page to the chosen printer; does nothing when there is none.</summary>
        public void PrintOut()
        {
            PrinterSettings ps = Settings;
            if (ps == null || !ps.IsValid) return;
            using (PrintDocument doc = new PrintDocument())
            {
                doc.PrinterSettings = ps;
                doc.DefaultPageSettings.Landscape = LandScape;
                PaperSize size = FindPaper(paper);
                if (size != null) doc.DefaultPageSettings.PaperSize = size;
                doc.PrintPage += (s, e) =>
                {
                    Graphics g = e.Graphics;
                    g.PageUnit = GraphicsUnit.Pixel;
                    float dx = g.DpiX / 100f, dy = g.DpiY / 100f;
                    RectangleF page = new RectangleF(-e.PageSettings.HardMarginX * dx, -e.PageSettings.HardMarginY * dy,
                                                     e.PageBounds.Width * dx, e.PageBounds.Height * dy);
                    DrawPage(g, page, g.DpiX / 25.4f);
                    e.HasMorePages = false;
                };
                doc.Print();
            }
        }

        /// <summary>An image of rect's size showing the sheet (white, in its orientation) with the drawing on it.</summary>
        public Image DrawToBitmap(float dpi, Rectangle rect, bool b)
        {
            int w = Math.Max(1, rect.Width), h = Math.Max(1, rect.Height);
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.FromArgb(128, 128, 128));
                PaperSize size = CurrentPaper();
                double pw = size != null && size.Width > 0 ? size.Width : A4Width;
                double ph = size != null && size.Height > 0 ? size.Height : A4Height;
                if (LandScape != pw > ph) { double t = pw; pw = ph; ph = t; }
                float room = 10;
                double scale = Math.Min((w - 2 * room) / pw, (h - 2 * room) / ph);
                if (!(scale > 0)) return bmp;
                float sw = (float)(pw * scale), sh = (float)(ph * scale);
                RectangleF sheet = new RectangleF((w - sw) / 2, (h - sh) / 2, sw, sh);
                using (Brush shadow = new SolidBrush(Color.FromArgb(80, 80, 80)))
                    g.FillRectangle(shadow, sheet.X + 3, sheet.Y + 3, sheet.Width, sheet.Height);
                g.FillRectangle(Brushes.White, sheet);
                g.DrawRectangle(Pens.Black, sheet.X, sheet.Y, sheet.Width, sheet.Height);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                DrawPage(g, sheet, (float)(scale * 100 / 25.4));
            }
            return bmp;
        }

        /// <summary>Draws the layout (or the print window) inside the sheet's margins; pixelsPerMm sizes margins and pens.</summary>
        void DrawPage(Graphics g, RectangleF sheet, float pixelsPerMm)
        {
            MARGINS m = margins;
            RectangleF area = new RectangleF(sheet.X + m.Left * pixelsPerMm, sheet.Y + m.Top * pixelsPerMm,
                                             sheet.Width - (m.Left + m.Right) * pixelsPerMm, sheet.Height - (m.Top + m.Bottom) * pixelsPerMm);
            if (area.Width < 1 || area.Height < 1 || layout == null) return;
            Box ext = PrintWindow ?? Extents.Of(layout.Entities);
            if (ext == null) return;
            double x0, y0, x1, y1;
            BoxUtil.Bounds(ext, out x0, out y0, out x1, out y1);
            ViewMap map = ViewMap.Fit(x0, y0, x1, y1, area);
            if (!scaleToFit) map.Scale = pixelsPerMm;            // one drawing unit = 1 mm on paper
            if (!center)
            {                                                    // drawing's lower left at the area's lower left
                map.Px = area.Left + (map.Cx - x0) * map.Scale;
                map.Py = area.Bottom - (map.Cy - y0) * map.Scale;
            }
            g.SetClip(PrintWindow != null ? Clip(map, x0, y0, x1, y1, area) : area);
            GdiSink sink = new GdiSink(g, map, OutInBlackWhite) { PenWidth = Math.Max(1f, 0.18f * pixelsPerMm) };
            Matrix identity = new Matrix();
            foreach (vdFigure f in layout.Entities) f.Emit(sink, identity, Color.Black);
            g.ResetClip();
        }

        static RectangleF Clip(ViewMap map, double x0, double y0, double x1, double y1, RectangleF area)
        {
            PointF a = map.ToScreen(x0, y1), c = map.ToScreen(x1, y0);
            return RectangleF.Intersect(area, RectangleF.FromLTRB(a.X, a.Y, c.X, c.Y));
        }

        static StringArray MakeStringArray(List<string> items)
        {
            StringArray array = new StringArray();
            foreach (string s in items) array.Add(s);
            return array;
        }
    }
}
