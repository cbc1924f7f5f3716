using System.Runtime.InteropServices;

// The model's list items, constructed in the raw buffers that ProfilePointListAppend,
// VariableListAppend, CoordSystemListAppend, DsgPlaneListAppend, ProfileCurveListAppend,
// SolidListAppend and QmrConnectionPointListAppend take from @new before they copy a record into
// them, and the product records. A constructor zeroes the whole block, as long as @new made it, so
// every field is zero: a null link, zero ids and values, and empty strings and id arrays (an empty
// CWsz is a null buffer pointer at +4; an empty typed array is count, capacity and a null data
// pointer at 0, 4 and 8), and the copy which follows can assign to them. Pointers take their full 8
// bytes, as the readers in Module1.ProfileCurvesAndSolids.cs read them, so a field that follows one
// at its 32-bit offset overlaps it.
internal unsafe partial class Module1
{
	/// <summary>
	/// Profile point (60 bytes): x, y, z at 0-16, id array at 24, link at 36, type at 40, value at
	/// 44, name at 52.
	/// </summary>
	internal static CQmrProfilePoint* ProfilePointInit(CQmrProfilePoint* a)
	{
		NativeMemory.Clear(a, 60);
		return a;
	}

	/// <summary>
	/// Variable (22 bytes): link at 0, name at 4, value type at 12, flag at 13, value at 14.
	/// </summary>
	internal static CQmrVariable* VariableInit(CQmrVariable* a)
	{
		NativeMemory.Clear(a, 22);
		return a;
	}

	/// <summary>
	/// Coordinate system (119 bytes): link at 0, id at 4, origin and x and y axes as nine doubles
	/// from 8 to 80, id array at 80, flags at 92-94, texts at 95, 103 and 111.
	/// </summary>
	internal static CQmrCoordSystem* CoordSystemInit(CQmrCoordSystem* a)
	{
		NativeMemory.Clear(a, 119);
		return a;
	}

	/// <summary>
	/// Design plane (84 bytes): link at 0, id and two reference ids at 4-12, direction at 16,
	/// point at 20, normal at 44, value at 68, name at 76.
	/// </summary>
	internal static CQmrDsgPlane* DsgPlaneInit(CQmrDsgPlane* a)
	{
		NativeMemory.Clear(a, 84);
		return a;
	}

	/// <summary>
	/// Profile curve (82 bytes): link at 0, start point at 4, ids at 8 and 12, type at 16, flags
	/// at 20 and 21, shorts at 22 and 24, width at 26, vz at 34 and vx at 58.
	/// </summary>
	internal static CQmrProfileCurve* ProfileCurveInit(CQmrProfileCurve* a)
	{
		NativeMemory.Clear(a, 82);
		return a;
	}

	/// <summary>
	/// Profile curve assignment, link included (ProfileCurveListAppend clears it afterwards). The
	/// start point at 4 is a reference into the profile-point chain and is copied as a pointer.
	/// Fields are copied in offset order, so overlapping ones end up as in b.
	/// </summary>
	internal static CQmrProfileCurve* ProfileCurveAssign(CQmrProfileCurve* a, CQmrProfileCurve* b)
	{
		byte* dst = (byte*)a;
		byte* src = (byte*)b;
		*(CQmrProfileCurve**)dst = *(CQmrProfileCurve**)src;
		*(CQmrProfilePoint**)(dst + 4) = *(CQmrProfilePoint**)(src + 4);
		*(int*)(dst + 8) = *(int*)(src + 8);
		*(int*)(dst + 12) = *(int*)(src + 12);
		*(int*)(dst + 16) = *(int*)(src + 16);
		*(dst + 20) = *(src + 20);
		*(dst + 21) = *(src + 21);
		*(short*)(dst + 22) = *(short*)(src + 22);
		*(short*)(dst + 24) = *(short*)(src + 24);
		// width, vz and vx
		for (int offset = 26; offset < 82; offset += 8)
		{
			*(double*)(dst + offset) = *(double*)(src + offset);
		}
		return a;
	}

	/// <summary>
	/// Solid (137 bytes): link at 0, id at 4, local flag at 8, type at 9, id arrays at 13 and 25,
	/// int at 37, value at 41, origin and two vectors from 49 to 121, texts at 121 and 129.
	/// </summary>
	internal static CQmrSolid* SolidInit(CQmrSolid* a)
	{
		NativeMemory.Clear(a, 137);
		return a;
	}

	/// <summary>
	/// Connection point (124 bytes): link at 0, point, direction and normal as nine doubles from 4
	/// to 76, four shorts at 76-82, id at 84, texts at 88, 96 and 104, id array at 112.
	/// </summary>
	internal static CQmrConnectionPoint* QmrConnectionPointInit(CQmrConnectionPoint* a)
	{
		NativeMemory.Clear(a, 124);
		return a;
	}

	/// <summary>
	/// Resets a product calculator: not set (flag 0), part class 0, the six strings at 5, 13, 21,
	/// 31, 39 and 47 emptied through WszClear, and the bytes at 55-58 cleared. The language id at
	/// 29, which has its own setter, is left as it is.
	/// </summary>
	internal static void ProductCalculatorReset(CQpdProductCalculator* a)
	{
		*(sbyte*)a = 0;
		*(int*)((byte*)a + 1) = 0;
		WszClear((CWsz*)((byte*)a + 5));
		WszClear((CWsz*)((byte*)a + 13));
		WszClear((CWsz*)((byte*)a + 21));
		WszClear((CWsz*)((byte*)a + 31));
		WszClear((CWsz*)((byte*)a + 39));
		WszClear((CWsz*)((byte*)a + 47));
		*((byte*)a + 55) = 0;
		*((byte*)a + 56) = 0;
		*((byte*)a + 57) = 0;
		*((byte*)a + 58) = 0;
	}

	/// <summary>
	/// Copies one native search result into its managed form, creating it when the slot is null (as
	/// it is in the array that ProductSearchResultsToManaged has just allocated or grown). The
	/// strings are copied, so the result stays valid after the native list is freed.
	/// </summary>
	internal static void ProductSearchItemToManaged(CQpdProductSearchItem* from, ref MagiQpdSrv.CProductSearchItem to)
	{
		if (to == null)
		{
			to = new MagiQpdSrv.CProductSearchItem();
		}
		to.typeId = ProductSearchItemGetTypeId(from);
		to.partClassId = (short)ProductSearchItemGetPartClassId(from);
		to.sm = ProductSearchItemGetSm(from);
		to.code = new string(ProductSearchItemGetCode(from));
		to.desc = new string(ProductSearchItemGetDesc(from));
	}
}
