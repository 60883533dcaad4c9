// Stand-in for the CAD component (not the real library): user actions on the control showing a document
// (picking a rectangle with two clicks).
using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Professional.Control;

namespace VectorDraw.Professional.vdObjects
{
    public class vdActionUtility
    {
        readonly vdDocument document;

        internal vdActionUtility(vdDocument doc) { document = doc; }

        /// <summary>Two clicks in the document's control give a rectangle in drawing coordinates; Esc cancels.</summary>
        public StatusCode getUserRectViewCS(gPoint reference, out Box box)
        {
            box = null;
            VectorDrawBaseControl view = document == null ? null : document.View as VectorDrawBaseControl;
            double x0, y0, x1, y1;
            if (view == null || !view.PickRectangle(out x0, out y0, out x1, out y1))
                return (StatusCode)1;
            box = BoxUtil.Make(x0, y0, x1, y1);
            return StatusCode.Success;
        }
    }

    /// <summary>Box corners as four numbers, and a Box from two corners.</summary>
    internal static class BoxUtil
    {
        internal static void Bounds(Box b, out double x0, out double y0, out double x1, out double y1)
        {
            x0 = b.Min.x; y0 = b.Min.y;
            x1 = b.Max.x; y1 = b.Max.y;
        }

        internal static Box Make(double x0, double y0, double x1, double y1)
        {
            return new Box(new gPoint(x0, y0), new gPoint(x1, y1));
        }
    }
}
