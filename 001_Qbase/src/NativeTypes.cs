// Opaque declarations of the product's native types: the C*, gm_*, qm_*, qd_* and qmodel
// structs, gdiPlusMemoryBitmap, the two typed CGwArrays, GcRootString and the fixed-size native
// arrays. Module1 reaches them only through pointers and byte offsets, never by value, so each is
// declared with no fields. The nested enums are the ones the helpers cast to; they name only the
// members the code uses.

internal struct CBinArray { }
internal struct CByteBuffer { }
internal struct CDoubleArray { }
internal struct CFileUpdateInfo { }
internal struct CFileUpdateInfoArray { }
internal struct CFloatArray { }
internal struct CGmArc { }
internal struct CGmAttribute { }
internal struct CGmCircle { }
internal struct CGmColor { }
internal struct CGmConnectionPoint { }
internal struct CGmCoordSystem { }
internal struct CGmDoubleArray { }
internal struct CGmEdgeFragment { }
internal struct CGmEdgeFragmentArray { }
internal struct CGmEllipse { }
internal struct CGmEye { }
internal struct CGmHide
{
	internal enum hideStatus { }
}

internal struct CGmLine { }
internal struct CGmModel { }
internal struct CGmModelArray { }
internal struct CGmNode { }
internal struct CGmPlane { }
internal struct CGmPoint { }
internal struct CGmPointArray { }
internal struct CGmPointArrayArray { }
internal struct CGmPolyArea { }
internal struct CGmPolyAreaArray { }
internal struct CGmPolyVertex { }
internal struct CGmPolyline { }
internal struct CGmPrimitive { }
internal struct CGmRing { }
internal struct CGmRingArc { }
internal struct CGmText { }
internal struct CGmVector { }
internal struct CGmVertexRing { }
internal struct CGmVertexRingArea { }
internal struct CGmVertexRingAreaArray { }
internal struct CGmVertexRingArray { }
internal struct CGwArray { }
internal struct CInt16Array { }
internal struct CInt32Array { }
internal struct CModifyStatus
{
	internal enum valueType { }
}

internal struct CObjArray { }
internal struct CPropertyValue { }
internal struct CPropertyValueArray { }
internal struct CQ3dGeometry { }
internal struct CQDiagram { }
internal struct CQXmlTag { }
internal struct CQbStreamBuffer { }
internal struct CQbVariableSet { }
internal struct CQiBuf { }
internal struct CQinet { }
internal struct CQinetHandle { }
internal struct CQlg { }
internal struct CQmdTagArray { }
internal struct CQmodel { }
internal struct CQmodelRfa { }
/// <summary>
/// QmrConnectionPointInit clears all 124 bytes of a connection point. The nine doubles from offset
/// 4 take 72 bytes and end at 76, where the four shorts begin.
/// </summary>
internal struct CQmrConnectionPoint { }
/// <summary>
/// CoordSystemInit clears 119 bytes. The origin and the x and y axes are nine doubles from offset
/// 8, which take 72 bytes and end at 80, where the id array begins.
/// </summary>
internal struct CQmrCoordSystem { }
/// <summary>
/// DsgPlaneInit clears 84 bytes. The point at 20 and the normal at 44 are three doubles each, 24
/// bytes, so the normal ends at 68, where the value starts. The name at 76 runs to the block's end
/// at 84.
/// </summary>
internal struct CQmrDsgPlane
{
	internal enum planeDirectionId { }
}

internal struct CQmrPoint { }
/// <summary>
/// ProfileCurveAssign copies the 82 bytes field by field. Its double loop runs at offsets 26, 34,
/// 42, 50, 58, 66 and 74, seven doubles: the width, vz's three from 34 and vx's three from 58, the
/// last ending exactly at byte 82.
/// </summary>
internal struct CQmrProfileCurve
{
	internal enum profileTypeId { Line1, Line2, Arc2 }
}

/// <summary>
/// ProfilePointInit clears 60 bytes. The x, y and z doubles start at 0, 8 and 16 and end at 24,
/// where the id array begins.
/// </summary>
internal struct CQmrProfilePoint
{
	internal enum profilePointTypeId { }
}

/// <summary>
/// SolidInit clears 137 bytes. The origin and two vectors are nine doubles from 49, which take 72
/// bytes and end at 121, where the first text starts; the second text at 129 runs to the end at
/// 137.
/// </summary>
internal struct CQmrSolid
{
	internal enum solidTypeId { }
}

/// <summary>
/// VariableInit clears 22 bytes. A new variable therefore has a null link, an empty name at 4, and
/// a value type, flag and value of zero.
/// </summary>
internal struct CQmrVariable
{
	internal enum valueTypeId { }
}

internal struct CQpd
{
	internal enum connectionTypeId { }
	internal enum disciplineId { }
	internal enum fittingAlignmentClassId { }
	internal enum fittingLengthClassId { }
	internal enum fittingShapeClassId { }
	internal enum partClassId { }
}

internal struct CQpdAHUCalculator { }
internal struct CQpdAirDeviceDimData { }
internal struct CQpdConnectionPort { }
internal struct CQpdConnectionPortArray { }
internal struct CQpdConnectionTypeArray { }
internal struct CQpdCurve { }
internal struct CQpdDuctManifold { }
internal struct CQpdDuctSeries { }
internal struct CQpdDuctSeriesArray { }
internal struct CQpdDuctSize { }
internal struct CQpdDuctSizeArray { }
internal struct CQpdExcludeItem { }
internal struct CQpdExcludeItemArray { }
internal struct CQpdFanDpPoints { }
internal struct CQpdFanLwPoints { }
internal struct CQpdFitting { }
internal struct CQpdFittingArray { }
internal struct CQpdFittingSize { }
internal struct CQpdFittingSizeArray { }
internal struct CQpdGroup { }
internal struct CQpdGroupArray { }
internal struct CQpdInsuMaxSize { }
internal struct CQpdInsuMaxSizeArray { }
internal struct CQpdInsuSeries { }
internal struct CQpdInsuSeriesArray { }
internal struct CQpdLwProfile { }
internal struct CQpdObjIdArray { }
internal struct CQpdPipeManifold { }
internal struct CQpdPipeSeries { }
internal struct CQpdPipeSeriesArray { }
internal struct CQpdPipeSeriesSize { }
internal struct CQpdPipeSeriesSizeArray { }
internal struct CQpdPipeSize { }
internal struct CQpdPipeSizeArray { }
/// <summary>
/// ProductCalculatorReset writes a signed byte at 0 and an int at 1, so the block is packed with no
/// alignment padding. It leaves the bytes between the string at 21 and the one at 31 untouched.
/// </summary>
internal struct CQpdProductCalculator { }
internal struct CQpdProductFamilyRef { }
internal struct CQpdProductFamilyRefArray { }
internal struct CQpdProductSearch
{
	internal enum dataSourceId { }
}

internal struct CQpdProductSearchFilterArray { }
internal struct CQpdProductSearchFilterItem { }
/// <summary>
/// ProductSearchItemToManaged reads a search item only through its getters, narrows the part class
/// id to short, and copies code and desc into new managed strings.
/// </summary>
internal struct CQpdProductSearchItem { }
internal struct CQpdProductSearchResults { }
internal struct CQpdProductSizeRef { }
internal struct CQpdProductSizeRefArray { }
internal struct CQpdRectangleRange { }
internal struct CQpdSize { }
internal struct CQpdVariableSet { }
internal struct CQpdVariableSetItem { }
internal struct CSystemRegistry { }
internal struct CThisModule { }
/// <summary>
/// Module1 reaches a CWsz only through a pointer into the block that owns it.
/// ProductCalculatorReset, for example, passes WszClear the addresses at offsets 5, 13, 21, 31, 39
/// and 47, mostly 8 bytes apart, with a 10-byte gap from 21 to 31.
/// </summary>
internal struct CWsz { }
internal struct CWszArray { }
internal struct Cgm_allocator { }
internal struct CGwCurvePicPointArray { }
internal struct gdiPlusMemoryBitmap { }
internal struct gm_eyeinfo { }
internal struct gm_model { }
internal struct gm_node { }
internal struct gm_xycoordsystem { }
internal struct CGwPlaneAdjustmentArray { }
internal struct GcRootString { }
internal struct qd_colortype { }
internal struct qd_handle_type { }
internal struct qm_curve { }
internal struct qm_curve_dsgpoint { }
internal struct qm_curve_picpoint { }
internal struct qm_curve_realpoint { }
internal struct qm_distance_limits { }
internal struct qm_paramdeftype { }
internal struct qm_plane_adjustment { }
internal struct qm_posvector { }
internal struct qm_profilereftype { }
internal struct qm_solid { }
internal struct qm_variablerowtype { }
internal struct qm_variabletype { }
internal struct qmodel { }
internal struct qmodel_datatype { }

namespace FixedSizeArrays
{
	internal struct ConstDouble3 { }
	internal struct Double3 { }
	internal struct ConstCoordSystemRaw { }
	internal struct CoordSystemRaw { }
	internal struct CharBuffer200 { }
}
