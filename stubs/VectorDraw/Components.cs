// Stand-in for the CAD component (not the real library): a component that owns a document of its own,
// for drawings handled off screen.

namespace VectorDraw.Professional.Components
{
    using System.ComponentModel;
    using VectorDraw.Professional.vdObjects;

    public class vdDocumentComponent : Component
    {
        vdDocument document = new vdDocument();

        public vdDocument Document { get { return document; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing && document != null) document.Clear();
            base.Dispose(disposing);
        }
    }
}
