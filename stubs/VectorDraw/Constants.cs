// Stand-in for the CAD component (not the real library): the enumerations the program uses and the
// namespaces it only imports.

namespace VectorDraw.Professional { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.PublicClasses { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.ActionUtilities { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.ModelConstructionTools { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.Utilities { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.vdDimensions { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.vdUCS { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.vdViewPort { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.vdDocument { internal static class NamespaceMarker { } }
namespace VectorDraw.Professional.vdXDatas { internal static class NamespaceMarker { } }

namespace VectorDraw.Actions
{
    public enum StatusCode { Success }
}

namespace VectorDraw.Professional.Constants
{
    /// <summary>Polyline flags; both names mean a closed outline.</summary>
    public enum VdConstPlineFlag { PlFlagCLOSE, Closed }
    public enum VdConstDimType { dimAligned, dimAngular3P, dimRadial, dimRotated, dim_Angular3P, dim_Rotated }
    public enum VdConstDimTextMovement { MoveLineWithText, Move, Centerline, vdCenter }
    public enum VdConstDimTextHorRot { vdAlignTextHor }
    /// <summary>Horizontal justification: left (VdTextAlignLeft), centre (the three centre names) or right.</summary>
    public enum VdConstHorJust { VdTextHorCenter, VdTextAlignLeft, VdTextAlignCenter, VdTextMid, Right }
    /// <summary>Vertical justification: baseline / bottom (three names), middle or top.</summary>
    public enum VdConstVerJust { VdTextVerBaseLine, VdTextAlignBottom, VdTextAlignVCenter, vdTextBottom, Top }
    public enum VdConstFill { VdFillModePattern }
    public enum VdConstLineWeight { LW_DEFAULT = -3, LW_BYBLOCK = -2 }
}
