internal partial class Module1
{
	/// <summary>
	/// Stores x, y and z as three consecutive doubles at byte offsets 0, 8 and 16. The pointer must
	/// therefore have room for 24 bytes. qm_ptset does the same three writes.
	/// </summary>
	internal static unsafe void qm_vrset(double* v, double x, double y, double z)
	{
		*v = x;
		*(double*)((nint)v + 8L) = y;
		*(double*)((nint)v + 16L) = z;
	}

	/// <summary>
	/// Copies the three doubles in x, y, z order. Each line reads a slot and then writes the same
	/// slot, so calling it with p equal to pfrom leaves the point unchanged.
	/// </summary>
	internal static unsafe void qm_ptcpy(double* p, double* pfrom)
	{
		*p = *pfrom;
		*(double*)((nint)p + 8L) = *(double*)((nint)pfrom + 8L);
		*(double*)((nint)p + 16L) = *(double*)((nint)pfrom + 16L);
	}

	/// <summary>
	/// Has the same body as qm_ptcpy, so the two copies can be swapped for one another.
	/// </summary>
	internal static unsafe void qm_vrcpy(double* v, double* vfrom)
	{
		*v = *vfrom;
		*(double*)((nint)v + 8L) = *(double*)((nint)vfrom + 8L);
		*(double*)((nint)v + 16L) = *(double*)((nint)vfrom + 16L);
	}

	/// <summary>
	/// Builds the vector from p1 to p2 one component at a time. For example, p1 = (1, 2, 3) and p2
	/// = (4, 6, 8) give v = (3, 4, 5). Each component is read before its own slot is written, so v
	/// may be the same address as p1 or p2.
	/// </summary>
	internal static unsafe void qm_vrbuild(double* v, double* p1, double* p2)
	{
		*v = *p2 - *p1;
		*(double*)((nint)v + 8L) = *(double*)((nint)p2 + 8L) - *(double*)((nint)p1 + 8L);
		*(double*)((nint)v + 16L) = *(double*)((nint)p2 + 16L) - *(double*)((nint)p1 + 16L);
	}

	internal static unsafe double qm_dotproduct(double* u, double* v)
	{
		// The terms are added y first, then x, then z. A different order could change the last
		// bits of a double result. For u = v = (1, 2, 2) the sum is 4 + 1 + 4 = 9.
		return (*(double*)((nint)u + 8L) * *(double*)((nint)v + 8L)) + (*u * *v) + (*(double*)((nint)u + 16L) * *(double*)((nint)v + 16L));
	}

	internal static unsafe qm_curve_realpoint* qmcurve_rp_at(qm_curve* cu, int i)
	{
		// The base address is kept as a 32-bit int at byte 91 of the curve, and real points are 30
		// bytes apart from it. So i = 2 lands 60 bytes past the base. Nothing here checks i
		// against a count.
		return (qm_curve_realpoint*)((i * 30) + *(int*)((nint)cu + 91L));
	}

	internal static unsafe qm_curve_realpoint* qmcurve_rp_at_const(qm_curve* cu, int i)
	{
		// Computes exactly what qmcurve_rp_at computes, and it also returns a writable pointer.
		return (qm_curve_realpoint*)((i * 30) + *(int*)((nint)cu + 91L));
	}

	internal static unsafe qm_curve_dsgpoint* qmcurve_dp_at(qm_curve* cu, int i)
	{
		// Design points sit 39 bytes apart from the base address kept at byte 103, so i = 3 lands
		// 117 bytes past that base.
		return (qm_curve_dsgpoint*)((i * 39) + *(int*)((nint)cu + 103L));
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool qmcurve_is_fixed_shape(qm_curve* cu)
	{
		// All four shape tests read the same short at byte 119. Any positive code counts as a
		// fixed shape, so codes 1, 2 and anything above 2 all pass here, while 0 and negative
		// codes do not.
		return *(short*)((nint)cu + 119L) > 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool qmcurve_is_circle(qm_curve* cu)
	{
		return *(short*)((nint)cu + 119L) == 1;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool qmcurve_is_rectangle(qm_curve* cu)
	{
		return *(short*)((nint)cu + 119L) == 2;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool qmcurve_is_polygon(qm_curve* cu)
	{
		// A code of 3 or more counts as a polygon. Codes 1 and 2 never do, and every polygon also
		// passes qmcurve_is_fixed_shape.
		return *(short*)((nint)cu + 119L) > 2;
	}

	internal static unsafe int CurvePicPointArrayAdd(CGwCurvePicPointArray* a, qm_curve_picpoint* pItem)
	{
		// Casts the item array to the generic CGwArray and returns GwArrayAdd's result as an int.
		return (int)Module1.GwArrayAdd((CGwArray*)a, pItem);
	}

	internal static unsafe int CurvePicPointArrayInsertAt(CGwCurvePicPointArray* a, int i, qm_curve_picpoint* pItem)
	{
		return (int)Module1.GwArrayInsertAt((CGwArray*)a, i, pItem);
	}

	/// <summary>
	/// Has the same body as qm_vrset: three doubles at offsets 0, 8 and 16.
	/// </summary>
	internal static unsafe void qm_ptset(double* p, double x, double y, double z)
	{
		*p = x;
		*(double*)((nint)p + 8L) = y;
		*(double*)((nint)p + 16L) = z;
	}

	internal static unsafe qm_profilereftype* solid_profile_at(qm_solid* sd, int i)
	{
		// Profile references are 8 bytes apart from the base address kept as an int at byte 53 of
		// the solid, so i = 4 lands 32 bytes past it.
		return (qm_profilereftype*)((i * 8) + *(int*)((nint)sd + 53L));
	}

	internal static unsafe qm_curve_picpoint* CurvePicPointArrayGetAt(CGwCurvePicPointArray* a, int i)
	{
		// Casts the generic element pointer from GwArrayGetAt to the pic point type. The element's
		// actual type is not checked.
		return (qm_curve_picpoint*)Module1.GwArrayGetAt((CGwArray*)a, i);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool qm_isPureCopyVector(qm_posvector* v)
	{
		// The vector kind is a short at byte 35 of the position vector.
		short code = *(short*)((nint)v + 35L);
		bool result;
		// The range is inclusive. Codes 2, 3 and 4 give true, while 1, 5 and any negative code
		// give false.
		if (code >= 2 && code <= 4)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	internal static unsafe qm_variabletype* qm_var_at(qmodel* m, int i)
	{
		// Variables are 73 bytes apart from the base address kept at byte 2566 of the model. To
		// reach row j of variable i, call qm_var_at(m, i) and pass its result to qm_vrow_at.
		return (qm_variabletype*)((i * 73) + *(int*)((nint)m + 2566L));
	}

	internal static unsafe qm_variablerowtype* qm_vrow_at(qm_variabletype* v, int i)
	{
		// Rows are 12 bytes apart from the base address kept at byte 61 of the variable, so row 5
		// lands 60 bytes past it.
		return (qm_variablerowtype*)((i * 12) + *(int*)((nint)v + 61L));
	}

	internal static unsafe CGwPlaneAdjustmentArray* PlaneAdjustmentArrayInit(CGwPlaneAdjustmentArray* a)
	{
		// Returns a after initializing it, so the call can sit inside an expression or an
		// assignment.
		Module1.GwArrayInit((CGwArray*)a, 10);
		return a;
	}

	internal static unsafe int PlaneAdjustmentArrayAdd(CGwPlaneAdjustmentArray* a, qm_plane_adjustment* pItem)
	{
		return (int)Module1.GwArrayAdd((CGwArray*)a, pItem);
	}

	internal static unsafe qm_plane_adjustment* PlaneAdjustmentArrayGetAt(CGwPlaneAdjustmentArray* a, int i)
	{
		return (qm_plane_adjustment*)Module1.GwArrayGetAt((CGwArray*)a, i);
	}

	/// <summary>
	/// dek, dej, del, dem and den read five shorts laid out two bytes apart, at offsets 0, 2, 4, 6
	/// and 8 of the same object.
	/// </summary>
	internal static unsafe short dej(CQpd* a)
	{
		return *(short*)((nint)a + 2L);
	}

	internal static unsafe short dek(CQpd* a)
	{
		return *(short*)a;
	}

	internal static unsafe short del(CQpd* a)
	{
		return *(short*)((nint)a + 4L);
	}

	internal static unsafe short dem(CQpd* a)
	{
		return *(short*)((nint)a + 6L);
	}

	internal static unsafe short den(CQpd* a)
	{
		return *(short*)((nint)a + 8L);
	}

	internal static unsafe CQpd.connectionTypeId ConnectionTypeArrayGetAt(CQpdConnectionTypeArray* a, int i)
	{
		// The stored short is cast straight to the enum, with no check that it names a defined
		// member.
		return (CQpd.connectionTypeId)Module1.Int16ArrayGetAt((CInt16Array*)a, i);
	}

	internal static unsafe void ConnectionTypeArrayAdd(CQpdConnectionTypeArray* a, CQpd.connectionTypeId ctId)
	{
		// The cast to short keeps only the low 16 bits of ctId. A value outside the short range
		// therefore does not come back unchanged from ConnectionTypeArrayGetAt.
		Module1.Int16ArrayAdd((CInt16Array*)a, (short)ctId);
	}

	internal static unsafe CQpdConnectionTypeArray* ConnectionTypeArrayInit(CQpdConnectionTypeArray* a)
	{
		// Returns a after Int16ArrayInit so the call can be chained.
		Module1.Int16ArrayInit((CInt16Array*)a);
		return a;
	}

	internal static unsafe void ConnectionTypeArrayClear(CQpdConnectionTypeArray* a)
	{
		Module1.Int16ArrayClear((CInt16Array*)a);
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe CQpdConnectionTypeArray* ConnectionTypeArrayInit(CQpdConnectionTypeArray* a, CQpdConnectionTypeArray* b)
	{
		// Returns a after Int16ArrayInit has been given both arrays, so assignments can be chained.
		Module1.Int16ArrayInit((CInt16Array*)a, (CInt16Array*)b);
		return a;
	}

	internal static unsafe CQpdConnectionTypeArray* ConnectionTypeArrayAssign(CQpdConnectionTypeArray* a, CQpdConnectionTypeArray* b)
	{
		// Returns a after Int16ArrayAssign, so one assignment result can feed another.
		Module1.Int16ArrayAssign((CInt16Array*)a, (CInt16Array*)b);
		return a;
	}

	internal static unsafe int ObjArrayGetCount(CObjArray* a)
	{
		// The element count is the int at byte 4. DuctSeriesGetSizeCount depends on this offset
		// when it reads the count of the embedded size array directly.
		return *(int*)((nint)a + 4L);
	}

	internal static unsafe int ObjArrayGetId(CObjArray* a)
	{
		// The id is a separate int at byte 8, so ObjArraySetId never changes the count at byte 4.
		return *(int*)((nint)a + 8L);
	}

	internal static unsafe void ObjArraySetId(CObjArray* a, int id)
	{
		*(int*)((nint)a + 8L) = id;
	}

	internal static unsafe int ObjArrayGetItemId(CObjArray* a, int i)
	{
		return 0;
	}

	internal static unsafe char* ObjArrayGetItemCode(CObjArray* a, int i)
	{
		return Module1.WszGetEmptyString();
	}

	internal static unsafe char* ObjArrayGetItemDesc(CObjArray* a, int i)
	{
		return Module1.WszGetEmptyString();
	}

	internal static unsafe CBinArray* BinArrayAssign(CBinArray* a, CBinArray* b)
	{
		// After ObjArrayAssign, the int at offset 16 is copied explicitly, so a also takes b's
		// value there. The product family, size ref, fitting and fitting size assignments do not
		// copy offset 16.
		Module1.ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
		*(int*)((nint)a + 16L) = *(int*)((nint)b + 16L);
		return a;
	}

	internal static unsafe int PropertyValueGetId(CPropertyValue* a)
	{
		// The property value layout used here is: id int at 0, int value at 4, double at 8, text
		// string at 16 and description string at 24.
		return *(int*)a;
	}

	internal static unsafe void PropertyValueSetId(CPropertyValue* a, int id)
	{
		*(int*)a = id;
	}

	internal static unsafe char* PropertyValueGetDesc(CPropertyValue* a)
	{
		// The property value strings are read through WszGetText, while the other string getters
		// here use WszGetBuffer.
		return Module1.WszGetText((CWsz*)((nint)a + 24L));
	}

	internal static unsafe void PropertyValueSetDesc(CPropertyValue* a, char* desc)
	{
		// Writes the description at byte 24, the same slot that PropertyValueGetDesc reads.
		Module1.WszAssign((CWsz*)((nint)a + 24L), desc);
	}

	internal static unsafe int PropertyValueGetInt(CPropertyValue* a)
	{
		return *(int*)((nint)a + 4L);
	}

	internal static unsafe void PropertyValueSetInt(CPropertyValue* a, int i)
	{
		*(int*)((nint)a + 4L) = i;
	}

	internal static unsafe double PropertyValueGetDouble(CPropertyValue* a)
	{
		// The double starts at byte 8, right after the int at 4, so the int and double slots do
		// not overlap.
		return *(double*)((nint)a + 8L);
	}

	internal static unsafe void PropertyValueSetDouble(CPropertyValue* a, double v)
	{
		*(double*)((nint)a + 8L) = v;
	}

	internal static unsafe char* PropertyValueGetText(CPropertyValue* a)
	{
		// The text string sits at byte 16, eight bytes below the description, which matches the
		// spacing of the other string fields here.
		return Module1.WszGetText((CWsz*)((nint)a + 16L));
	}

	internal static unsafe void PropertyValueSetText(CPropertyValue* a, char* txt)
	{
		Module1.WszAssign((CWsz*)((nint)a + 16L), txt);
	}

	internal static unsafe CPropertyValue* PropertyValueArrayGetAt(CPropertyValueArray* a, int i)
	{
		// Casts the generic element pointer to CPropertyValue. The element's actual type is not
		// checked.
		return (CPropertyValue*)Module1.ObjArrayGetAt((CObjArray*)a, i);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool PropertyValueArrayAdd(CPropertyValueArray* a, CPropertyValue* pv)
	{
		// Returns ObjArrayAdd's bool unchanged. The overload that takes a whole array drops that
		// result.
		return Module1.ObjArrayAdd((CObjArray*)a, pv);
	}

	internal static unsafe void PropertyValueArrayAdd(CPropertyValueArray* a, CPropertyValueArray* pva)
	{
		// Passes the whole second array to ObjArrayAdd and ignores its result.
		Module1.ObjArrayAdd((CObjArray*)a, (CObjArray*)pva);
	}

	internal static unsafe CPropertyValueArray* PropertyValueArrayAssign(CPropertyValueArray* a, CPropertyValueArray* b)
	{
		Module1.ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
		return a;
	}

	/// <summary>
	/// The status is a single signed byte. 0 is the reset value that both ModifyStatusInit and
	/// ModifyStatusReset write.
	/// </summary>
	internal static unsafe CModifyStatus* ModifyStatusInit(CModifyStatus* a)
	{
		*(sbyte*)a = 0;
		// Returns a so the initializer can be chained.
		return a;
	}

	internal static unsafe void ModifyStatusReset(CModifyStatus* a)
	{
		*(sbyte*)a = 0;
	}

	internal static unsafe CModifyStatus.valueType ModifyStatusGetValue(CModifyStatus* a)
	{
		// The stored byte is signed and widens with its sign, so a stored -1 comes back as -1.
		return (CModifyStatus.valueType)(*(sbyte*)a);
	}

	internal static unsafe void ModifyStatusSetValue(CModifyStatus* a, CModifyStatus.valueType sts)
	{
		*(sbyte*)a = (sbyte)sts;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ModifyStatusIs(CModifyStatus* a, CModifyStatus.valueType sts)
	{
		// Storage truncates the status to one signed byte. Only values from -128 to 127 compare
		// equal after ModifyStatusSetValue stores them.
		return *(sbyte*)a == (int)sts;
	}

	/// <summary>
	/// Setting every field to zero gives shape 0 with zero dimensions, so DuctSizeIsRound reports
	/// true for a freshly initialized size.
	/// </summary>
	internal static unsafe CQpdDuctSize* DuctSizeInit(CQpdDuctSize* a)
	{
		*(short*)a = 0;
		*(short*)((nint)a + 2L) = 0;
		*(short*)((nint)a + 4L) = 0;
		// Returns a so the initializer can be chained.
		return a;
	}

	/// <summary>
	/// This is the one-dimension form. It sets shape 0 with width and height both equal to d, so d
	/// = 250 stores (0, 250, 250).
	/// </summary>
	internal static unsafe CQpdDuctSize* DuctSizeInit(CQpdDuctSize* a, short d)
	{
		*(short*)a = 0;
		*(short*)((nint)a + 4L) = d;
		*(short*)((nint)a + 2L) = d;
		return a;
	}

	/// <summary>
	/// This is the two-dimension form. It sets shape 1, so DuctSizeIsRectangular holds. w = 400 and
	/// h = 200 store (1, 400, 200).
	/// </summary>
	internal static unsafe CQpdDuctSize* DuctSizeInit(CQpdDuctSize* a, short w, short h)
	{
		*(short*)a = 1;
		*(short*)((nint)a + 2L) = w;
		*(short*)((nint)a + 4L) = h;
		return a;
	}

	/// <summary>
	/// Does the same three writes as DuctSizeInit(a), without returning a.
	/// </summary>
	internal static unsafe void DuctSizeReset(CQpdDuctSize* a)
	{
		*(short*)a = 0;
		*(short*)((nint)a + 2L) = 0;
		*(short*)((nint)a + 4L) = 0;
	}

	internal static unsafe short DuctSizeGetShape(CQpdDuctSize* a)
	{
		// The shape is a short at 0, the width a short at 2 and the height a short at 4, so the
		// size uses six bytes.
		return *(short*)a;
	}

	/// <summary>
	/// Only the shape code changes. Width and height keep their values, so switching to 0 does not
	/// make them equal the way DuctSizeInit(a, d) does.
	/// </summary>
	internal static unsafe void DuctSizeSetShape(CQpdDuctSize* a, short newShape)
	{
		*(short*)a = newShape;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool DuctSizeIsRound(CQpdDuctSize* a)
	{
		// Only shape 0 counts as round and only shape 1 as rectangular. Any other code passes
		// neither test.
		return *(short*)a == 0;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool DuctSizeIsRectangular(CQpdDuctSize* a)
	{
		return *(short*)a == 1;
	}

	internal static unsafe short DuctSizeGetWidth(CQpdDuctSize* a)
	{
		// After DuctSizeInit(a, d) or DuctSizeSet(a, d), width and height hold the same d, so
		// either getter returns it.
		return *(short*)((nint)a + 2L);
	}

	/// <summary>
	/// Writes only the width. On a round size the height keeps its old value, so the two can differ
	/// afterwards.
	/// </summary>
	internal static unsafe void DuctSizeSetWidth(CQpdDuctSize* a, short newWidth)
	{
		*(short*)((nint)a + 2L) = newWidth;
	}

	internal static unsafe short DuctSizeGetHeight(CQpdDuctSize* a)
	{
		return *(short*)((nint)a + 4L);
	}

	internal static unsafe void DuctSizeSetHeight(CQpdDuctSize* a, short newHeight)
	{
		*(short*)((nint)a + 4L) = newHeight;
	}

	/// <summary>
	/// In-place form of DuctSizeInit(a, d), with the same field values.
	/// </summary>
	internal static unsafe void DuctSizeSet(CQpdDuctSize* a, short d)
	{
		*(short*)a = 0;
		*(short*)((nint)a + 4L) = d;
		*(short*)((nint)a + 2L) = d;
	}

	/// <summary>
	/// In-place form of DuctSizeInit(a, w, h).
	/// </summary>
	internal static unsafe void DuctSizeSet(CQpdDuctSize* a, short w, short h)
	{
		*(short*)a = 1;
		*(short*)((nint)a + 2L) = w;
		*(short*)((nint)a + 4L) = h;
	}

	internal static unsafe CQpdDuctSize* DuctSizeArrayGetAt(CQpdDuctSizeArray* a, int i)
	{
		// Casts the generic element pointer to CQpdDuctSize without checking its type.
		return (CQpdDuctSize*)Module1.ObjArrayGetAt((CObjArray*)a, i);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool DuctSizeArrayAdd(CQpdDuctSizeArray* a, CQpdDuctSize* ds)
	{
		// Returns ObjArrayAdd's bool. The overload below that adds a whole array returns nothing.
		return Module1.ObjArrayAdd((CObjArray*)a, ds);
	}

	internal static unsafe void DuctSizeArrayAdd(CQpdDuctSizeArray* a, CQpdDuctSizeArray* dsa)
	{
		Module1.ObjArrayAdd((CObjArray*)a, (CObjArray*)dsa);
	}

	internal static unsafe void DuctSizeArrayClear(CQpdDuctSizeArray* a)
	{
		// Clears through BinArrayClear. The connection port, pipe size and object id arrays also
		// clear this way.
		Module1.BinArrayClear((CBinArray*)a);
	}

	internal static unsafe CQpdDuctSizeArray* DuctSizeArrayAssign(CQpdDuctSizeArray* a, CQpdDuctSizeArray* b)
	{
		// Same explicit copy of offset 16 after ObjArrayAssign as in BinArrayAssign.
		Module1.ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
		*(int*)((nint)a + 16L) = *(int*)((nint)b + 16L);
		return a;
	}

	internal static unsafe int dgp(CQpdConnectionPort* a)
	{
		// The short at byte 36 widens to int with its sign, so a stored -1 is returned as -1.
		return *(short*)((nint)a + 36L);
	}

	internal static unsafe CQpdConnectionPort* ConnectionPortArrayGetAt(CQpdConnectionPortArray* a, int i)
	{
		return (CQpdConnectionPort*)Module1.ObjArrayGetAt((CObjArray*)a, i);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ConnectionPortArrayAdd(CQpdConnectionPortArray* a, CQpdConnectionPort* cp)
	{
		return Module1.ObjArrayAdd((CObjArray*)a, cp);
	}

	internal static unsafe void ConnectionPortArrayAdd(CQpdConnectionPortArray* a, CQpdConnectionPortArray* cpa)
	{
		Module1.ObjArrayAdd((CObjArray*)a, (CObjArray*)cpa);
	}

	internal static unsafe void ConnectionPortArrayClear(CQpdConnectionPortArray* a)
	{
		Module1.BinArrayClear((CBinArray*)a);
	}

	internal static unsafe CQpdConnectionPortArray* ConnectionPortArrayAssign(CQpdConnectionPortArray* a, CQpdConnectionPortArray* b)
	{
		// Same explicit copy of offset 16 after ObjArrayAssign as in BinArrayAssign.
		Module1.ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
		*(int*)((nint)a + 16L) = *(int*)((nint)b + 16L);
		return a;
	}

	/// <summary>
	/// Pipe sizes hold three floats at offsets 0, 4 and 8. Init and Reset both zero all three, and
	/// CQpdSize uses the same layout.
	/// </summary>
	internal static unsafe CQpdPipeSize* PipeSizeInit(CQpdPipeSize* a)
	{
		*(float*)a = 0.000000f;
		*(float*)((nint)a + 4L) = 0.000000f;
		*(float*)((nint)a + 8L) = 0.000000f;
		return a;
	}

	internal static unsafe void PipeSizeReset(CQpdPipeSize* a)
	{
		*(float*)a = 0.000000f;
		*(float*)((nint)a + 4L) = 0.000000f;
		*(float*)((nint)a + 8L) = 0.000000f;
	}

	internal static unsafe float PipeSizeGetDim1(CQpdPipeSize* a)
	{
		// Dimension 1 is at 0, dimension 2 at 4 and dimension 3 at 8.
		return *(float*)a;
	}

	internal static unsafe void PipeSizeSetDim1(CQpdPipeSize* a, float d)
	{
		*(float*)a = d;
	}

	internal static unsafe float PipeSizeGetDim2(CQpdPipeSize* a)
	{
		return *(float*)((nint)a + 4L);
	}

	internal static unsafe void PipeSizeSetDim2(CQpdPipeSize* a, float d)
	{
		*(float*)((nint)a + 4L) = d;
	}

	internal static unsafe float PipeSizeGetDim3(CQpdPipeSize* a)
	{
		return *(float*)((nint)a + 8L);
	}

	internal static unsafe void PipeSizeSetDim3(CQpdPipeSize* a, float d)
	{
		*(float*)((nint)a + 8L) = d;
	}

	internal static unsafe CQpdPipeSize* PipeSizeArrayGetAt(CQpdPipeSizeArray* a, int i)
	{
		return (CQpdPipeSize*)Module1.ObjArrayGetAt((CObjArray*)a, i);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool PipeSizeArrayAdd(CQpdPipeSizeArray* a, CQpdPipeSize* ds)
	{
		return Module1.ObjArrayAdd((CObjArray*)a, ds);
	}

	internal static unsafe void PipeSizeArrayAdd(CQpdPipeSizeArray* a, CQpdPipeSizeArray* dsa)
	{
		Module1.ObjArrayAdd((CObjArray*)a, (CObjArray*)dsa);
	}

	internal static unsafe void PipeSizeArrayClear(CQpdPipeSizeArray* a)
	{
		Module1.BinArrayClear((CBinArray*)a);
	}

	internal static unsafe CQpdPipeSizeArray* PipeSizeArrayAssign(CQpdPipeSizeArray* a, CQpdPipeSizeArray* b)
	{
		// Same explicit copy of offset 16 after ObjArrayAssign as in BinArrayAssign.
		Module1.ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
		*(int*)((nint)a + 16L) = *(int*)((nint)b + 16L);
		return a;
	}

	internal static unsafe sbyte* ObjIdArrayGetAt(CQpdObjIdArray* a, int i)
	{
		// Returns the element's address as a byte pointer. The object id array has no single-item
		// add here, only the whole-array add below.
		return (sbyte*)Module1.ObjArrayGetAt((CObjArray*)a, i);
	}

	internal static unsafe void ObjIdArrayAdd(CQpdObjIdArray* a, CQpdObjIdArray* ida)
	{
		Module1.ObjArrayAdd((CObjArray*)a, (CObjArray*)ida);
	}

	internal static unsafe void ObjIdArrayClear(CQpdObjIdArray* a)
	{
		Module1.BinArrayClear((CBinArray*)a);
	}

	internal static unsafe CQpdObjIdArray* ObjIdArrayAssign(CQpdObjIdArray* a, CQpdObjIdArray* b)
	{
		// Same explicit copy of offset 16 after ObjArrayAssign as in BinArrayAssign.
		Module1.ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
		*(int*)((nint)a + 16L) = *(int*)((nint)b + 16L);
		return a;
	}

	/// <summary>
	/// Length is at 0, width at 4 and height at 8, in the same float layout as CQpdPipeSize.
	/// </summary>
	internal static unsafe CQpdSize* SizeInit(CQpdSize* a)
	{
		*(float*)a = 0.000000f;
		*(float*)((nint)a + 4L) = 0.000000f;
		*(float*)((nint)a + 8L) = 0.000000f;
		return a;
	}

	internal static unsafe void SizeReset(CQpdSize* a)
	{
		*(float*)a = 0.000000f;
		*(float*)((nint)a + 4L) = 0.000000f;
		*(float*)((nint)a + 8L) = 0.000000f;
	}

	/// <summary>
	/// The float overload stores its arguments exactly as given.
	/// </summary>
	internal static unsafe void SizeSet(CQpdSize* a, float len, float wid, float hei)
	{
		*(float*)a = len;
		*(float*)((nint)a + 4L) = wid;
		*(float*)((nint)a + 8L) = hei;
	}

	/// <summary>
	/// The double overload narrows each value to float. For example, 0.1 becomes the nearest float,
	/// and 1e40 becomes infinity.
	/// </summary>
	internal static unsafe void SizeSet(CQpdSize* a, double len, double wid, double hei)
	{
		*(float*)a = (float)len;
		*(float*)((nint)a + 4L) = (float)wid;
		*(float*)((nint)a + 8L) = (float)hei;
	}

	/// <summary>
	/// dhv, dhw and dhx return the buffers of strings at offsets 0, 8 and 16. dhy reads the short
	/// at 24, right after them.
	/// </summary>
	internal static unsafe char* dhv(CQpdProductFamilyRef* a)
	{
		return Module1.WszGetBuffer((CWsz*)a);
	}

	internal static unsafe char* dhw(CQpdProductFamilyRef* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 8L));
	}

	internal static unsafe char* dhx(CQpdProductFamilyRef* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 16L));
	}

	internal static unsafe short dhy(CQpdProductFamilyRef* a)
	{
		return *(short*)((nint)a + 24L);
	}

	internal static unsafe CQpdProductFamilyRef* ProductFamilyRefArrayGetAt(CQpdProductFamilyRefArray* a, int i)
	{
		return (CQpdProductFamilyRef*)Module1.ObjArrayGetAt((CObjArray*)a, i);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ProductFamilyRefArrayAdd(CQpdProductFamilyRefArray* a, CQpdProductFamilyRef* fr)
	{
		return Module1.ObjArrayAdd((CObjArray*)a, fr);
	}

	internal static unsafe void ProductFamilyRefArrayAdd(CQpdProductFamilyRefArray* a, CQpdProductFamilyRefArray* ra)
	{
		Module1.ObjArrayAdd((CObjArray*)a, (CObjArray*)ra);
	}

	internal static unsafe CQpdProductFamilyRefArray* ProductFamilyRefArrayAssign(CQpdProductFamilyRefArray* a, CQpdProductFamilyRefArray* b)
	{
		Module1.ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
		return a;
	}

	/// <summary>
	/// die, dif and dig return the buffers of strings at offsets 0, 8 and 16 of the size reference.
	/// </summary>
	internal static unsafe char* die(CQpdProductSizeRef* a)
	{
		return Module1.WszGetBuffer((CWsz*)a);
	}

	internal static unsafe char* dif(CQpdProductSizeRef* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 8L));
	}

	internal static unsafe char* dig(CQpdProductSizeRef* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 16L));
	}

	internal static unsafe CQpdDuctSize* ProductSizeRefGetDuctSize(CQpdProductSizeRef* a)
	{
		// Returns the address of the embedded duct size, not a copy. Its shape, width and height
		// lie at 24, 26 and 28 of the reference, so writes through the pointer change the
		// reference itself.
		return (CQpdDuctSize*)((nint)a + 24L);
	}

	internal static unsafe short dii(CQpdProductSizeRef* a)
	{
		// The short at byte 30 comes right after the six-byte duct size that starts at 24.
		return *(short*)((nint)a + 30L);
	}

	internal static unsafe CInt16Array* dij(CQpdProductSizeRef* a)
	{
		// Returns the address of the Int16 array embedded at byte 32, so changes made through it
		// stay in the reference.
		return (CInt16Array*)((nint)a + 32L);
	}

	internal static unsafe CQpdProductSizeRef* ProductSizeRefArrayGetAt(CQpdProductSizeRefArray* a, int i)
	{
		return (CQpdProductSizeRef*)Module1.ObjArrayGetAt((CObjArray*)a, i);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ProductSizeRefArrayAdd(CQpdProductSizeRefArray* a, CQpdProductSizeRef* sr)
	{
		return Module1.ObjArrayAdd((CObjArray*)a, sr);
	}

	internal static unsafe void ProductSizeRefArrayAdd(CQpdProductSizeRefArray* a, CQpdProductSizeRefArray* sa)
	{
		Module1.ObjArrayAdd((CObjArray*)a, (CObjArray*)sa);
	}

	internal static unsafe CQpdProductSizeRefArray* ProductSizeRefArrayAssign(CQpdProductSizeRefArray* a, CQpdProductSizeRefArray* b)
	{
		Module1.ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
		return a;
	}

	internal static unsafe CQpd.partClassId FittingGetPartClassId(CQpdFitting* a)
	{
		// The part class id is an int at byte 0. CQpdFittingSize keeps its part class id at the
		// same offset.
		return (CQpd.partClassId)(*(int*)a);
	}

	internal static unsafe void FittingSetPartClassId(CQpdFitting* a, CQpd.partClassId pcId)
	{
		*(int*)a = (int)pcId;
	}

	internal static unsafe char* FittingGetId(CQpdFitting* a)
	{
		// Fitting strings sit 8 bytes apart at offsets 4, 12, 20, 28 and 36. Short fields follow
		// from 44.
		return Module1.WszGetBuffer((CWsz*)((nint)a + 4L));
	}

	internal static unsafe void FittingSetId(CQpdFitting* a, char* id)
	{
		Module1.WszAssign((CWsz*)((nint)a + 4L), id);
	}

	internal static unsafe char* FittingGetCode(CQpdFitting* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 12L));
	}

	internal static unsafe void FittingSetCode(CQpdFitting* a, char* code)
	{
		Module1.WszAssign((CWsz*)((nint)a + 12L), code);
	}

	internal static unsafe char* FittingGetDesc(CQpdFitting* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 20L));
	}

	internal static unsafe void FittingSetDesc(CQpdFitting* a, char* desc)
	{
		Module1.WszAssign((CWsz*)((nint)a + 20L), desc);
	}

	internal static unsafe char* FittingGetRfa(CQpdFitting* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 28L));
	}

	internal static unsafe void FittingSetRfa(CQpdFitting* a, char* rfa)
	{
		Module1.WszAssign((CWsz*)((nint)a + 28L), rfa);
	}

	internal static unsafe char* FittingGetManufacturerName(CQpdFitting* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 36L));
	}

	internal static unsafe void FittingSetManufacturerName(CQpdFitting* a, char* manufName)
	{
		Module1.WszAssign((CWsz*)((nint)a + 36L), manufName);
	}

	/// <summary>
	/// The short at 44 is followed by the shorts that dje, djf, djg and djh read at 46, 48, 50 and
	/// 52.
	/// </summary>
	internal static unsafe short FittingGetShNmb(CQpdFitting* a)
	{
		return *(short*)((nint)a + 44L);
	}

	internal static unsafe void FittingSetShNmb(CQpdFitting* a, short shNmb)
	{
		*(short*)((nint)a + 44L) = shNmb;
	}

	internal static unsafe short dje(CQpdFitting* a)
	{
		return *(short*)((nint)a + 46L);
	}

	internal static unsafe short djf(CQpdFitting* a)
	{
		return *(short*)((nint)a + 48L);
	}

	internal static unsafe short djg(CQpdFitting* a)
	{
		return *(short*)((nint)a + 50L);
	}

	internal static unsafe short djh(CQpdFitting* a)
	{
		return *(short*)((nint)a + 52L);
	}

	internal static unsafe CQpdFitting* FittingArrayGetAt(CQpdFittingArray* a, int i)
	{
		return (CQpdFitting*)Module1.ObjArrayGetAt((CObjArray*)a, i);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool FittingArrayAdd(CQpdFittingArray* a, CQpdFitting* ft)
	{
		return Module1.ObjArrayAdd((CObjArray*)a, ft);
	}

	internal static unsafe void FittingArrayAdd(CQpdFittingArray* a, CQpdFittingArray* fa)
	{
		Module1.ObjArrayAdd((CObjArray*)a, (CObjArray*)fa);
	}

	internal static unsafe CQpdFittingArray* FittingArrayAssign(CQpdFittingArray* a, CQpdFittingArray* b)
	{
		Module1.ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
		return a;
	}

	internal static unsafe CQpd.partClassId FittingSizeGetPartClassId(CQpdFittingSize* a)
	{
		return (CQpd.partClassId)(*(int*)a);
	}

	internal static unsafe void FittingSizeSetPartClassId(CQpdFittingSize* a, CQpd.partClassId pcId)
	{
		*(int*)a = (int)pcId;
	}

	internal static unsafe sbyte* djo(CQpdFittingSize* a)
	{
		// Returns the address at byte 4 rather than reading a value. The next field used here
		// starts at 35, 31 bytes later.
		return (sbyte*)((nint)a + 4L);
	}

	internal static unsafe char* FittingSizeGetCode(CQpdFittingSize* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 66L));
	}

	internal static unsafe void FittingSizeSetCode(CQpdFittingSize* a, char* code)
	{
		Module1.WszAssign((CWsz*)((nint)a + 66L), code);
	}

	internal static unsafe sbyte* djr(CQpdFittingSize* a)
	{
		// Also returns an address, this one at byte 35. The code string that FittingSizeGetCode
		// reads starts at 66, 31 bytes further on.
		return (sbyte*)((nint)a + 35L);
	}

	internal static unsafe char* FittingSizeGetDesc(CQpdFittingSize* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 74L));
	}

	internal static unsafe void FittingSizeSetDesc(CQpdFittingSize* a, char* desc)
	{
		Module1.WszAssign((CWsz*)((nint)a + 74L), desc);
	}

	internal static unsafe CQpd.fittingLengthClassId FittingSizeGetLengthClassId(CQpdFittingSize* a)
	{
		// The length, shape and two alignment class ids are 4-byte ints at 82, 86, 90 and 94. The
		// float length follows at 98.
		return (CQpd.fittingLengthClassId)(*(int*)((nint)a + 82L));
	}

	internal static unsafe void FittingSizeSetLengthClassId(CQpdFittingSize* a, CQpd.fittingLengthClassId id)
	{
		*(int*)((nint)a + 82L) = (int)id;
	}

	internal static unsafe CQpd.fittingShapeClassId FittingSizeGetShapeClassId(CQpdFittingSize* a)
	{
		return (CQpd.fittingShapeClassId)(*(int*)((nint)a + 86L));
	}

	internal static unsafe void FittingSizeSetShapeClassId(CQpdFittingSize* a, CQpd.fittingShapeClassId id)
	{
		*(int*)((nint)a + 86L) = (int)id;
	}

	internal static unsafe CQpd.fittingAlignmentClassId FittingSizeGetFirstAlignmentClassId(CQpdFittingSize* a)
	{
		// Offsets 90 and 94 hold two separate values of the same alignment enum;
		// FittingSizeGetSecondAlignmentClassId reads the second one.
		return (CQpd.fittingAlignmentClassId)(*(int*)((nint)a + 90L));
	}

	internal static unsafe void FittingSizeSetFirstAlignmentClassId(CQpdFittingSize* a, CQpd.fittingAlignmentClassId id)
	{
		*(int*)((nint)a + 90L) = (int)id;
	}

	internal static unsafe CQpd.fittingAlignmentClassId FittingSizeGetSecondAlignmentClassId(CQpdFittingSize* a)
	{
		return (CQpd.fittingAlignmentClassId)(*(int*)((nint)a + 94L));
	}

	internal static unsafe void FittingSizeSetSecondAlignmentClassId(CQpdFittingSize* a, CQpd.fittingAlignmentClassId id)
	{
		*(int*)((nint)a + 94L) = (int)id;
	}

	internal static unsafe float FittingSizeGetLength(CQpdFittingSize* a)
	{
		return *(float*)((nint)a + 98L);
	}

	internal static unsafe void FittingSizeSetLength(CQpdFittingSize* a, float L_mm)
	{
		*(float*)((nint)a + 98L) = L_mm;
	}

	internal static unsafe CQpdConnectionPortArray* FittingSizeGetConnectionPorts(CQpdFittingSize* a)
	{
		// Returns the address of the connection port array embedded at byte 110, not a copy. The
		// variable set at 130 is returned the same way.
		return (CQpdConnectionPortArray*)((nint)a + 110L);
	}

	internal static unsafe CQbVariableSet* FittingSizeGetVariableSet(CQpdFittingSize* a)
	{
		return (CQbVariableSet*)((nint)a + 130L);
	}

	internal static unsafe CQpdFittingSize* FittingSizeArrayGetAt(CQpdFittingSizeArray* a, int i)
	{
		// Casts the generic element pointer to CQpdFittingSize without checking its type.
		return (CQpdFittingSize*)Module1.ObjArrayGetAt((CObjArray*)a, i);
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool FittingSizeArrayAdd(CQpdFittingSizeArray* a, CQpdFittingSize* fs)
	{
		return Module1.ObjArrayAdd((CObjArray*)a, fs);
	}

	internal static unsafe void FittingSizeArrayAdd(CQpdFittingSizeArray* a, CQpdFittingSizeArray* fsa)
	{
		Module1.ObjArrayAdd((CObjArray*)a, (CObjArray*)fsa);
	}

	internal static unsafe CQpdFittingSizeArray* FittingSizeArrayAssign(CQpdFittingSizeArray* a, CQpdFittingSizeArray* b)
	{
		Module1.ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
		return a;
	}

	internal static unsafe int DuctSeriesGetId(CQpdDuctSeries* a)
	{
		// The series layout used here is: int id at 0, strings at 4, 12, 20 and 28, the float K at
		// 36, the flex byte at 40, the size array at 43 and the status byte at 79.
		return *(int*)a;
	}

	internal static unsafe void DuctSeriesSetId(CQpdDuctSeries* a, int id)
	{
		*(int*)a = id;
	}

	internal static unsafe char* DuctSeriesGetSeriesId(CQpdDuctSeries* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 4L));
	}

	internal static unsafe void DuctSeriesSetSeriesId(CQpdDuctSeries* a, char* id)
	{
		Module1.WszAssign((CWsz*)((nint)a + 4L), id);
	}

	internal static unsafe char* DuctSeriesGetCode(CQpdDuctSeries* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 12L));
	}

	internal static unsafe void DuctSeriesSetCode(CQpdDuctSeries* a, char* code)
	{
		Module1.WszAssign((CWsz*)((nint)a + 12L), code);
	}

	internal static unsafe char* DuctSeriesGetDesc(CQpdDuctSeries* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 20L));
	}

	internal static unsafe void DuctSeriesSetDesc(CQpdDuctSeries* a, char* desc)
	{
		Module1.WszAssign((CWsz*)((nint)a + 20L), desc);
	}

	internal static unsafe char* DuctSeriesGetMaterial(CQpdDuctSeries* a)
	{
		return Module1.WszGetBuffer((CWsz*)((nint)a + 28L));
	}

	internal static unsafe void DuctSeriesSetMaterial(CQpdDuctSeries* a, char* mate)
	{
		Module1.WszAssign((CWsz*)((nint)a + 28L), mate);
	}

	internal static unsafe float DuctSeriesGetK(CQpdDuctSeries* a)
	{
		return *(float*)((nint)a + 36L);
	}

	internal static unsafe void DuctSeriesSetK(CQpdDuctSeries* a, float k)
	{
		*(float*)((nint)a + 36L) = k;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool DuctSeriesGetIsFlex(CQpdDuctSeries* a)
	{
		// Any nonzero byte reads as true, while DuctSeriesSetIsFlex only ever writes 0 or 1.
		return *(sbyte*)((nint)a + 40L) != 0;
	}

	internal static unsafe void DuctSeriesSetIsFlex(CQpdDuctSeries* a, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool isFlex)
	{
		*(sbyte*)((nint)a + 40L) = (sbyte)((byte)(isFlex ? 1 : 0));
	}

	internal static unsafe CModifyStatus.valueType DuctSeriesGetModifyStatus(CQpdDuctSeries* a)
	{
		// Reads the signed status byte at 79, which keeps the same one-byte range and sign as a
		// CModifyStatus value.
		return (CModifyStatus.valueType)(*(sbyte*)((nint)a + 79L));
	}

	internal static unsafe void DuctSeriesSetModifyStatus(CQpdDuctSeries* a, CModifyStatus.valueType v)
	{
		*(sbyte*)((nint)a + 79L) = (sbyte)v;
	}

	internal static unsafe int DuctSeriesGetSizeCount(CQpdDuctSeries* a)
	{
		// Reads the same field that ObjArrayGetCount reads from the duct size array embedded at
		// offset 43, since 43 + 4 = 47.
		return *(int*)((nint)a + 47L);
	}

	internal static unsafe CQpdDuctSize* DuctSeriesGetSize(CQpdDuctSeries* a, int i)
	{
		// Every size operation works on the object array embedded at byte 43, and i is passed
		// straight through to ObjArrayGetAt.
		return (CQpdDuctSize*)Module1.ObjArrayGetAt((CObjArray*)((nint)a + 43L), i);
	}

	internal static unsafe void DuctSeriesTruncateSizes(CQpdDuctSeries* a)
	{
		// Passes 0 to ObjArrayTruncate. DuctSeriesDeleteSizes calls a different routine,
		// ObjArrayDeleteAll, on the same embedded array.
		Module1.ObjArrayTruncate((CObjArray*)((nint)a + 43L), 0);
	}

	internal static unsafe void DuctSeriesDeleteSizes(CQpdDuctSeries* a)
	{
		Module1.ObjArrayDeleteAll((CObjArray*)((nint)a + 43L));
	}

	internal static unsafe void DuctSeriesAddSize(CQpdDuctSeries* a, CQpdDuctSize* ds)
	{
		// Drops the bool that ObjArrayAdd returns, unlike DuctSizeArrayAdd, which passes it on.
		Module1.ObjArrayAdd((CObjArray*)((nint)a + 43L), ds);
	}

	internal static unsafe void DuctSeriesInsertSize(CQpdDuctSeries* a, int i, CQpdDuctSize* ds)
	{
		// Forwards i to ObjArrayInsertAt without checking it here.
		Module1.ObjArrayInsertAt((CObjArray*)((nint)a + 43L), i, ds);
	}

	internal static unsafe void DuctSeriesRemoveSize(CQpdDuctSeries* a, int i)
	{
		// Forwards i to ObjArrayRemoveAt without checking it here. The count at byte 47 is then
		// whatever that routine leaves.
		Module1.ObjArrayRemoveAt((CObjArray*)((nint)a + 43L), i);
	}
}
