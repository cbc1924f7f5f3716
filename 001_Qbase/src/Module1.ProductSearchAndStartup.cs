/*
 * Gives typed access to native records by reading and writing fields at fixed byte offsets,
 * converts native search results and id arrays into managed arrays, and runs the module's load,
 * unload and lock bookkeeping. Collection wrappers cast their argument to CObjArray and pass the
 * work to ObjArrayGetAt, ObjArrayAdd and ObjArrayAssign, and ProductSearchResultsToManaged walks
 * such an array item by item. LanguageSupportInitialize raises UserCount and keeps a stage message
 * in a GCHandle slot, so a failure cleans up and reports the stage that was running.
 * OnDomainUnload and LanguageSupportCleanup lower UserCount, and the default domain is torn down
 * only when it reaches zero. The lock helpers share one monitor object, kept alive by
 * LockRefCount.
 */
using Gdiplus;
using System;
using System.Diagnostics;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// Returns the character buffer of the CWsz held at byte offset 13 of the calculator.
    /// </summary>
    internal static unsafe char* AhuCalculatorGetSecondText(CQpdAHUCalculator* a) { return WszGetBuffer((CWsz*)((System.IntPtr)(void*)a + 13)); }
    /// <summary>
    /// Resets through the product calculator routine by casting the pointer, so the AHU calculator
    /// must begin with the same layout as CQpdProductCalculator.
    /// </summary>
    internal static unsafe void AhuCalculatorReset(CQpdAHUCalculator* a) { ProductCalculatorReset((CQpdProductCalculator*)a); }
    /// <summary>
    /// The type id is the short at offset 0. ProductSearchItemSetDisciplineId and
    /// ProductSearchItemSetPartClassId both write the short at offset 2, which
    /// ProductSearchItemGetPartClassId reads back as a part class id.
    /// </summary>
    internal static unsafe short ProductSearchItemGetTypeId(CQpdProductSearchItem* a) { return *(short*)a; }
    internal static unsafe void ProductSearchItemSetTypeId(CQpdProductSearchItem* a, short typeId) { *(short*)a = typeId; }
    /// <summary>
    /// The enum is narrowed to short and stored in the same slot as the part class id, so the
    /// setter called last decides what ProductSearchItemGetPartClassId returns. For example,
    /// setting discipline id 3 and then reading the part class id gives (partClassId)3.
    /// </summary>
    internal static unsafe void ProductSearchItemSetDisciplineId(CQpdProductSearchItem* a, CQpd.disciplineId dId) { *(short*)((System.IntPtr)(void*)a + 2) = (short)dId; }
    internal static unsafe CQpd.partClassId ProductSearchItemGetPartClassId(CQpdProductSearchItem* a) { return (CQpd.partClassId)(*(short*)((System.IntPtr)(void*)a + 2)); }
    internal static unsafe void ProductSearchItemSetPartClassId(CQpdProductSearchItem* a, short pcId) { *(short*)((System.IntPtr)(void*)a + 2) = pcId; }
    /// <summary>
    /// The short at offset 4 sits between the type/part class slots and the remaining shorts.
    /// ProductSearchItemAssign copies it along with the other seven shorts.
    /// </summary>
    internal static unsafe short ProductSearchItemGetSm(CQpdProductSearchItem* a) { return *(short*)((System.IntPtr)(void*)a + 4); }
    internal static unsafe void ProductSearchItemSetSm(CQpdProductSearchItem* a, short sm) { *(short*)((System.IntPtr)(void*)a + 4) = sm; }
    /// <summary>
    /// Returns WszGetBuffer of the CWsz at offset 40. This is the same object
    /// ProductSearchItemSetCode replaces through WszAssign.
    /// </summary>
    internal static unsafe char* ProductSearchItemGetCode(CQpdProductSearchItem* a) { return WszGetBuffer((CWsz*)((System.IntPtr)(void*)a + 40)); }
    internal static unsafe void ProductSearchItemSetCode(CQpdProductSearchItem* a, char* wszCode) { WszAssign((CWsz*)((System.IntPtr)(void*)a + 40), wszCode); }
    /// <summary>
    /// The description string at 48 is the last of the five CWsz fields and follows the code string
    /// 8 bytes earlier.
    /// </summary>
    internal static unsafe char* ProductSearchItemGetDesc(CQpdProductSearchItem* a) { return WszGetBuffer((CWsz*)((System.IntPtr)(void*)a + 48)); }
    internal static unsafe void ProductSearchItemSetDesc(CQpdProductSearchItem* a, char* wszDesc) { WszAssign((CWsz*)((System.IntPtr)(void*)a + 48), wszDesc); }
    /// <summary>
    /// dtf reads the short at offset 14, the last of the eight shorts that ProductSearchItemAssign
    /// copies.
    /// </summary>
    internal static unsafe short dtf(CQpdProductSearchItem* a) { return *(short*)((System.IntPtr)(void*)a + 14); }

    /// <summary>
    /// Copies field by field: eight shorts at offsets 0–14, then five CWsz strings at 16–48 through
    /// WszAssign. A raw memory copy would share the string storage between a and b.
    /// </summary>
    internal static unsafe CQpdProductSearchItem* ProductSearchItemAssign(CQpdProductSearchItem* a, CQpdProductSearchItem* b)
    {
        *(short*)((System.IntPtr)(void*)a + 0) = *(short*)((System.IntPtr)(void*)b + 0);
        *(short*)((System.IntPtr)(void*)a + 2) = *(short*)((System.IntPtr)(void*)b + 2);
        *(short*)((System.IntPtr)(void*)a + 4) = *(short*)((System.IntPtr)(void*)b + 4);
        *(short*)((System.IntPtr)(void*)a + 6) = *(short*)((System.IntPtr)(void*)b + 6);
        *(short*)((System.IntPtr)(void*)a + 8) = *(short*)((System.IntPtr)(void*)b + 8);
        *(short*)((System.IntPtr)(void*)a + 10) = *(short*)((System.IntPtr)(void*)b + 10);
        *(short*)((System.IntPtr)(void*)a + 12) = *(short*)((System.IntPtr)(void*)b + 12);
        *(short*)((System.IntPtr)(void*)a + 14) = *(short*)((System.IntPtr)(void*)b + 14);
        // The CWsz fields are spaced 8 bytes apart, at 16, 24, 32, 40 and 48. The last two are the
        // code and description used by the getters above.
        WszAssign((CWsz*)((System.IntPtr)(void*)a + 16), (CWsz*)((System.IntPtr)(void*)b + 16));
        WszAssign((CWsz*)((System.IntPtr)(void*)a + 24), (CWsz*)((System.IntPtr)(void*)b + 24));
        WszAssign((CWsz*)((System.IntPtr)(void*)a + 32), (CWsz*)((System.IntPtr)(void*)b + 32));
        WszAssign((CWsz*)((System.IntPtr)(void*)a + 40), (CWsz*)((System.IntPtr)(void*)b + 40));
        WszAssign((CWsz*)((System.IntPtr)(void*)a + 48), (CWsz*)((System.IntPtr)(void*)b + 48));
        // Returning a lets a call be used like an assignment expression.
        return a;
    }

    /// <summary>
    /// The results are held as a generic object array, so the element comes back from ObjArrayGetAt
    /// and is cast back to an item pointer.
    /// </summary>
    internal static unsafe CQpdProductSearchItem* ProductSearchResultsGetAt(CQpdProductSearchResults* a, int i) { return (CQpdProductSearchItem*)ObjArrayGetAt((CObjArray*)a, i); }

    /// <summary>
    /// Adds a single item and returns ObjArrayAdd's result. The overload below appends a whole
    /// results array and returns nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProductSearchResultsAdd(CQpdProductSearchResults* a, CQpdProductSearchItem* si) { return ObjArrayAdd((CObjArray*)a, si); }
    internal static unsafe void ProductSearchResultsAdd(CQpdProductSearchResults* a, CQpdProductSearchResults* ra) { ObjArrayAdd((CObjArray*)a, (CObjArray*)ra); }

    /// <summary>
    /// Replaces the contents of a with those of b through ObjArrayAssign on the shared base array,
    /// then returns a.
    /// </summary>
    internal static unsafe CQpdProductSearchResults* ProductSearchResultsAssign(CQpdProductSearchResults* a, CQpdProductSearchResults* b)
    {
        ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
        return a;
    }

    /// <summary>
    /// dtn returns a pointer to the int at offset 0 so callers can write it. evl reads the same int
    /// by value.
    /// </summary>
    internal static unsafe int* dtn(CQpdProductSearchFilterItem* a) { return (int*)a; }
    internal static unsafe int evl(CQpdProductSearchFilterItem* a) { return *(int*)a; }
    /// <summary>
    /// The short at offset 4 comes right after the leading int, so the filter item is packed with
    /// no padding.
    /// </summary>
    internal static unsafe short dto(CQpdProductSearchFilterItem* a) { return *(short*)((System.IntPtr)(void*)a + 4); }
    /// <summary>
    /// dtp returns the CWsz object at offset 6 itself, while evm returns only its character buffer.
    /// </summary>
    internal static unsafe CWsz* dtp(CQpdProductSearchFilterItem* a) { return (CWsz*)((System.IntPtr)(void*)a + 6); }
    internal static unsafe char* evm(CQpdProductSearchFilterItem* a) { return WszGetBuffer((CWsz*)((System.IntPtr)(void*)a + 6)); }
    /// <summary>
    /// Returns the string array that starts at offset 50, which ProductSearchFilterItemAssign
    /// copies through WszArrayAssign.
    /// </summary>
    internal static unsafe CWszArray* dtq(CQpdProductSearchFilterItem* a) { return (CWszArray*)((System.IntPtr)(void*)a + 50); }

    /// <summary>
    /// Any nonzero byte at offset 58 reads as true. dts writes the flag back as a bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dtr(CQpdProductSearchFilterItem* a) { return *(byte*)((System.IntPtr)(void*)a + 58) != 0; }

    internal static unsafe void dts(CQpdProductSearchFilterItem* a, [MarshalAs(UnmanagedType.U1)] bool b) { *(bool*)((System.IntPtr)(void*)a + 58) = b; }

    /// <summary>
    /// Field-by-field copy of a filter item. The int at 0 and short at 4 are copied first, then the
    /// string at 6 through WszAssign, the int at 14, eight floats at 18–46, the string array at 50
    /// through WszArrayAssign, and the flag byte at 58. All offsets are packed, with no alignment
    /// padding.
    /// </summary>
    internal static unsafe CQpdProductSearchFilterItem* ProductSearchFilterItemAssign(CQpdProductSearchFilterItem* a, CQpdProductSearchFilterItem* b)
    {
        *(int*)((System.IntPtr)(void*)a + 0) = *(int*)((System.IntPtr)(void*)b + 0);
        *(short*)((System.IntPtr)(void*)a + 4) = *(short*)((System.IntPtr)(void*)b + 4);
        // The CWsz at 6 occupies 8 bytes, which is why the next int begins at 14.
        WszAssign((CWsz*)((System.IntPtr)(void*)a + 6), (CWsz*)((System.IntPtr)(void*)b + 6));
        *(int*)((System.IntPtr)(void*)a + 14) = *(int*)((System.IntPtr)(void*)b + 14);
        *(float*)((System.IntPtr)(void*)a + 18) = *(float*)((System.IntPtr)(void*)b + 18);
        *(float*)((System.IntPtr)(void*)a + 22) = *(float*)((System.IntPtr)(void*)b + 22);
        *(float*)((System.IntPtr)(void*)a + 26) = *(float*)((System.IntPtr)(void*)b + 26);
        *(float*)((System.IntPtr)(void*)a + 30) = *(float*)((System.IntPtr)(void*)b + 30);
        *(float*)((System.IntPtr)(void*)a + 34) = *(float*)((System.IntPtr)(void*)b + 34);
        *(float*)((System.IntPtr)(void*)a + 38) = *(float*)((System.IntPtr)(void*)b + 38);
        *(float*)((System.IntPtr)(void*)a + 42) = *(float*)((System.IntPtr)(void*)b + 42);
        *(float*)((System.IntPtr)(void*)a + 46) = *(float*)((System.IntPtr)(void*)b + 46);
        // The string array spans 50 to 57, so the flag byte lands at 58.
        WszArrayAssign((CWszArray*)((System.IntPtr)(void*)a + 50), (CWszArray*)((System.IntPtr)(void*)b + 50));
        *(bool*)((System.IntPtr)(void*)a + 58) = *(bool*)((System.IntPtr)(void*)b + 58);
        // Returns the destination so the copy can be chained like an assignment.
        return a;
    }

    /// <summary>
    /// Elements come from the generic object array and are cast back to filter item pointers.
    /// </summary>
    internal static unsafe CQpdProductSearchFilterItem* ProductSearchFilterArrayGetAt(CQpdProductSearchFilterArray* a, int i) { return (CQpdProductSearchFilterItem*)ObjArrayGetAt((CObjArray*)a, i); }

    /// <summary>
    /// Adds one filter item and passes back ObjArrayAdd's result. The overload below appends a
    /// whole filter array and returns nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ProductSearchFilterArrayAdd(CQpdProductSearchFilterArray* a, CQpdProductSearchFilterItem* fi) { return ObjArrayAdd((CObjArray*)a, fi); }
    internal static unsafe void ProductSearchFilterArrayAdd(CQpdProductSearchFilterArray* a, CQpdProductSearchFilterArray* fa) { ObjArrayAdd((CObjArray*)a, (CObjArray*)fa); }

    /// <summary>
    /// dty through due each test one bit of the int at offset 16, bits 0 to 6 in order. For
    /// example, a value of 37 (bits 0, 2 and 5) makes dty, dua and dud true and the other four
    /// false. Bits above 6 are not read by any of them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dty(CQpdProductSearchFilterArray* a) { bool b = (*(int*)((System.IntPtr)(void*)a + 16) & 1) != 0; return b; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dtz(CQpdProductSearchFilterArray* a) { bool b = ((*(int*)((System.IntPtr)(void*)a + 16)) >> 1 & 1) != 0; return b; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dua(CQpdProductSearchFilterArray* a) { bool b = ((*(int*)((System.IntPtr)(void*)a + 16)) >> 2 & 1) != 0; return b; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dub(CQpdProductSearchFilterArray* a) { bool b = ((*(int*)((System.IntPtr)(void*)a + 16)) >> 3 & 1) != 0; return b; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool duc(CQpdProductSearchFilterArray* a) { bool b = ((*(int*)((System.IntPtr)(void*)a + 16)) >> 4 & 1) != 0; return b; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dud(CQpdProductSearchFilterArray* a) { bool b = ((*(int*)((System.IntPtr)(void*)a + 16)) >> 5 & 1) != 0; return b; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool due(CQpdProductSearchFilterArray* a) { bool b = ((*(int*)((System.IntPtr)(void*)a + 16)) >> 6 & 1) != 0; return b; }

    /// <summary>
    /// Reads the int at offset 20, which follows the flag word at 16.
    /// </summary>
    internal static unsafe int duf(CQpdProductSearchFilterArray* a) { return *(int*)((System.IntPtr)(void*)a + 20); }

    /// <summary>
    /// dug and duh return narrow character pointers into the search record. The two regions start
    /// 10 bytes apart, at 0 and 10.
    /// </summary>
    internal static unsafe sbyte* dug(CQpdProductSearch* a) { return (sbyte*)a; }
    internal static unsafe sbyte* duh(CQpdProductSearch* a) { return (sbyte*)((System.IntPtr)(void*)a + 10); }
    /// <summary>
    /// dui and duj read the shorts at offsets 20 and 22.
    /// </summary>
    internal static unsafe short dui(CQpdProductSearch* a) { return *(short*)((System.IntPtr)(void*)a + 20); }
    internal static unsafe short duj(CQpdProductSearch* a) { return *(short*)((System.IntPtr)(void*)a + 22); }
    /// <summary>
    /// duk and evn return the same CInt16Array at offset 26 under two names.
    /// </summary>
    internal static unsafe CInt16Array* duk(CQpdProductSearch* a) { return (CInt16Array*)((System.IntPtr)(void*)a + 26); }
    internal static unsafe CInt16Array* evn(CQpdProductSearch* a) { return (CInt16Array*)((System.IntPtr)(void*)a + 26); }
    /// <summary>
    /// Stores the enum as a 32-bit int at offset 38, where dum, dun and duo compare it.
    /// </summary>
    internal static unsafe void ProductSearchSetDataSourceId(CQpdProductSearch* a, CQpdProductSearch.dataSourceId srcId) { *(int*)((System.IntPtr)(void*)a + 38) = (int)srcId; }

    /// <summary>
    /// The source id at offset 38 is written by ProductSearchSetDataSourceId. dum, dun and duo test
    /// for 1, 0 and 2 respectively, so any other value makes all three false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dum(CQpdProductSearch* a) { bool b = *(int*)((System.IntPtr)(void*)a + 38) == 1; return b; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dun(CQpdProductSearch* a) { bool b = *(int*)((System.IntPtr)(void*)a + 38) == 0; return b; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool duo(CQpdProductSearch* a) { bool b = *(int*)((System.IntPtr)(void*)a + 38) == 2; return b; }

    /// <summary>
    /// Clears the flag byte and writes a zero first character into each wide buffer, so both read
    /// as empty strings. The second buffer starts at 201 because the first holds 100 two-byte
    /// characters: 1 + 100 * 2 = 201.
    /// </summary>
    internal static unsafe CSystemRegistry* SystemRegistryInit(CSystemRegistry* a)
    {
        *(sbyte*)((System.IntPtr)(void*)a + 0) = 0;
        *(short*)((System.IntPtr)(void*)a + 1) = 0; // 1st elem is empty str - null terminated wsz
        *(short*)((System.IntPtr)(void*)a + 201) = 0;
        // Returns a so initialisation can be used in an expression.
        return a;
    }
    internal static unsafe void SystemRegistrySetApp(CSystemRegistry* a, char * vendorName, char* appName) // vendorName and appName wsz[100]
    {
        *(sbyte*)((System.IntPtr)(void*)a + 0) = 1; // app supported
        // wcscpy_s is bounded to the 100-character buffer. A name must fit in 99 characters plus
        // its terminator, because wcscpy_s reports an error rather than truncating.
        wcscpy_s((char *)((System.IntPtr)(void*)a + 1), 100, vendorName); // copy wide char string
        wcscpy_s((char *)((System.IntPtr)(void*)a + 201), 100, appName);
    }

    /// <summary>
    /// The float math wrappers all compute in double through System.Math and narrow the result back
    /// to float.
    /// </summary>
    internal static float ceil(float _X) { return (float)System.Math.Ceiling(_X); }
    internal static float floor(float _X) { return (float)System.Math.Floor(_X); }

    /// <summary>
    /// Zeroes the height at 4 and the width at 0 of a GDI+ SizeF, then returns it.
    /// </summary>
    internal static unsafe Gdiplus.SizeF* SizeFInit(Gdiplus.SizeF* a) { *(float*)((System.IntPtr)(void*)a + 4) = 0.0f; *(float*)((System.IntPtr)(void*)a + 0) = 0.0f; return a; }
    /// <summary>
    /// Zeroes all four floats of a RectF, which hold X, Y, Width and Height at offsets 0, 4, 8 and
    /// 12.
    /// </summary>
    internal static unsafe Gdiplus.RectF* RectFInit(Gdiplus.RectF* a) { *(float*)((System.IntPtr)(void*)a + 12) = 0.0f; *(float*)((System.IntPtr)(void*)a + 8) = 0.0f; *(float*)((System.IntPtr)(void*)a + 4) = 0.0f; *(float*)((System.IntPtr)(void*)a + 0) = 0.0f; return a; }
    /// <summary>
    /// Copies only the width and height, at 8 and 12, into the size's two floats. The position is
    /// ignored.
    /// </summary>
    internal static unsafe void RectFGetSize(Gdiplus.RectF* a, Gdiplus.SizeF* size)
    {
        *(float*)((System.IntPtr)(void*)size + 0) = *(float*)((System.IntPtr)(void*)a + 8);
        *(float*)((System.IntPtr)(void*)size + 4) = *(float*)((System.IntPtr)(void*)a + 12);
    }

    /// <summary>
    /// Passes the native handles stored at offset 0 of the graphics and pen objects to the flat
    /// GDI+ call. On failure the status is also written to offset 4 of the graphics object before
    /// being returned.
    /// </summary>
    internal static unsafe Gdiplus.Status GraphicsDrawLine(Gdiplus.Graphics* a, Gdiplus.Pen* pen, float x1, float y1, float x2, float y2) { Gdiplus.Status ret = GdipDrawLine(*(int*)((System.IntPtr)(void*)a + 0), *(int*)((System.IntPtr)(void*)pen + 0), x1, y1, x2, y2); if (ret != Gdiplus.Status.Ok) { *(int*)((System.IntPtr)(void*)a + 4) = (int)ret; return ret; } else return Gdiplus.Status.Ok; }

    /// <summary>
    /// Draws connected segments through count points using the same handle and status pattern as
    /// GraphicsDrawLine.
    /// </summary>
    internal static unsafe Gdiplus.Status GraphicsDrawLines(Gdiplus.Graphics* a, Gdiplus.Pen* pen, Gdiplus.PointF* points, int count) { Gdiplus.Status ret = GdipDrawLines(*(int*)((System.IntPtr)(void*)a + 0), *(int*)((System.IntPtr)(void*)pen + 0), points, count); if (ret != Gdiplus.Status.Ok) { *(int*)((System.IntPtr)(void*)a + 4) = (int)ret; return ret; } else return Gdiplus.Status.Ok; }

    /// <summary>
    /// Delegates the character search to FindChar with the same arguments.
    /// </summary>
    internal static unsafe sbyte* strchr(sbyte* _Str, int _Ch) { return FindChar(_Str, _Ch); }

    /// <summary>
    /// Reads the short at offset 1670 of the module record.
    /// </summary>
    internal static unsafe short duy(CThisModule* a) { return *(short*)((System.IntPtr)(void*)a + 1670); }

    /// <summary>
    /// Returns the absolute value through Math.Abs, computed in double and narrowed back to float.
    /// </summary>
    internal static float abs(float _X) { return (float)System.Math.Abs(_X); }

    /// <summary>
    /// Reads the int at the start of the profile record.
    /// </summary>
    internal static unsafe int dvh(CQpdLwProfile* a) { return *(int*)((System.IntPtr)(void*)a + 0); }

    /// <summary>
    /// dvi and dvj return wide character buffers at 160 and 760, 600 bytes or 300 characters apart.
    /// </summary>
    internal static unsafe char* dvi(CThisModule* a) { return (char*)((System.IntPtr)(void*)a + 160); }
    internal static unsafe char* dvj(CThisModule* a) { return (char*)((System.IntPtr)(void*)a + 760); }

    /// <summary>
    /// The exclude list is a generic object array, so elements are cast back to exclude item
    /// pointers.
    /// </summary>
    internal static unsafe CQpdExcludeItem* ExcludeItemArrayGetAt(CQpdExcludeItemArray* a, int i) { return (CQpdExcludeItem*)ObjArrayGetAt((CObjArray*)a, i); }

    /// <summary>
    /// Appends one exclude item and passes back ObjArrayAdd's result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ExcludeItemArrayAdd(CQpdExcludeItemArray* a, CQpdExcludeItem* ex) { return ObjArrayAdd((CObjArray*)a, ex); }

    /// <summary>
    /// dvo, dvp and dvq return writable pointers to the ints at 0, 4 and 8 of the group record.
    /// </summary>
    internal static unsafe int* dvo(CQpdGroup* a) { return (int*)((System.IntPtr)(void*)a + 0); }
    internal static unsafe int* dvp(CQpdGroup* a) { return (int*)((System.IntPtr)(void*)a + 4); }
    internal static unsafe int* dvq(CQpdGroup* a) { return (int*)((System.IntPtr)(void*)a + 8); }
    /// <summary>
    /// dvr returns the CWsz object at 22, while dvs returns the character buffer of the one at 30.
    /// </summary>
    internal static unsafe CWsz* dvr(CQpdGroup* a) { return (CWsz*)((System.IntPtr)(void*)a + 22); }
    internal static unsafe char* dvs(CQpdGroup* a) { return WszGetBuffer((CWsz*)((System.IntPtr)(void*)a + 30)); }
    /// <summary>
    /// Returns the 32-bit integer array embedded at offset 46.
    /// </summary>
    internal static unsafe CInt32Array* dvt(CQpdGroup* a) { return (CInt32Array*)((System.IntPtr)(void*)a + 46); }
    /// <summary>
    /// dvu and evp both return the CInt16Array at 58. dvv and evq both return the one at 102.
    /// </summary>
    internal static unsafe CInt16Array* dvu(CQpdGroup* a) { return (CInt16Array*)((System.IntPtr)(void*)a + 58); }
    internal static unsafe CInt16Array* evp(CQpdGroup* a) { return (CInt16Array*)((System.IntPtr)(void*)a + 58); }
    internal static unsafe CInt16Array* dvv(CQpdGroup* a) { return (CInt16Array*)((System.IntPtr)(void*)a + 102); }
    internal static unsafe CInt16Array* evq(CQpdGroup* a) { return (CInt16Array*)((System.IntPtr)(void*)a + 102); }
    /// <summary>
    /// The exclude items at 86 and the property values at 70 are embedded in the group record, not
    /// held by pointer.
    /// </summary>
    internal static unsafe CQpdExcludeItemArray* GroupGetExcludeItems(CQpdGroup* a) { return (CQpdExcludeItemArray*)((System.IntPtr)(void*)a + 86); }
    internal static unsafe CPropertyValueArray* GroupGetPropertyValues(CQpdGroup* a) { return (CPropertyValueArray*)((System.IntPtr)(void*)a + 70); }
    /// <summary>
    /// dvy and dvz reinterpret the ints at 14 and 18 as unsigned, so a stored -1 reads as
    /// 4294967295.
    /// </summary>
    internal static unsafe uint dvy(CQpdGroup* a) { return (uint)(*(int*)((System.IntPtr)(void*)a + 14)); }
    internal static unsafe uint dvz(CQpdGroup* a) { return (uint)(*(int*)((System.IntPtr)(void*)a + 18)); }

    /// <summary>
    /// Returns a writable pointer to the short at offset 12, which sits just before the int read by
    /// dvy.
    /// </summary>
    internal static unsafe short* dwa(CQpdGroup* a) { return (short*)((System.IntPtr)(void*)a + 12); }

    /// <summary>
    /// Group arrays hold groups as generic objects, so elements are cast back to group pointers.
    /// </summary>
    internal static unsafe CQpdGroup* GroupArrayGetAt(CQpdGroupArray* a, int i) { return (CQpdGroup*)ObjArrayGetAt((CObjArray*)a, i); }

    /// <summary>
    /// Appends one group and passes back ObjArrayAdd's result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GroupArrayAdd(CQpdGroupArray* a, CQpdGroup* g) { return ObjArrayAdd((CObjArray*)a, g); }

    /// <summary>
    /// Any nonzero byte at 2272 reads as true. dwg exposes the next byte, 2273, as a writable bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dwe(CThisModule* a) { return *(byte*)((System.IntPtr)(void*)a + 2272) != 0; }

    /// <summary>
    /// dwf, dwx and dwy return narrow buffers at 1360, 1460 and 1560, each 100 bytes apart.
    /// </summary>
    internal static unsafe sbyte* dwf(CThisModule* a) { return (sbyte*)((System.IntPtr)(void*)a + 1360); }
    internal static unsafe bool* dwg(CThisModule* a) { return (bool*)((System.IntPtr)(void*)a + 2273); }
    /// <summary>
    /// The buffer at 1664 begins right after the port int, which occupies 1660 to 1663.
    /// </summary>
    internal static unsafe sbyte* dwh(CThisModule* a) { return (sbyte*)((System.IntPtr)(void*)a + 1664); }

    /// <summary>
    /// Zeroes both coordinates of a PointF and returns it.
    /// </summary>
    internal static unsafe Gdiplus.PointF* cup(Gdiplus.PointF* a) { *(float*)((System.IntPtr)(void*)a + 4) = 0.0f; *(float*)((System.IntPtr)(void*)a + 0) = 0.0f; return a; }
    /// <summary>
    /// Draws the closed outline through count points, with the same handle and status pattern as
    /// the line calls.
    /// </summary>
    internal static unsafe Gdiplus.Status GraphicsDrawPolygon(Gdiplus.Graphics* a, Gdiplus.Pen* pen, Gdiplus.PointF* points, int count) { Gdiplus.Status ret = GdipDrawPolygon(*(int*)((System.IntPtr)(void*)a + 0), *(int*)((System.IntPtr)(void*)pen + 0), points, count); if (ret != Gdiplus.Status.Ok) { *(int*)((System.IntPtr)(void*)a + 4) = (int)ret; return ret; } else return Gdiplus.Status.Ok; }
    /// <summary>
    /// Reads the brush handle from offset 4, not offset 0 as for pens, and fills with the alternate
    /// fill mode.
    /// </summary>
    internal static unsafe Gdiplus.Status GraphicsFillPolygon(Gdiplus.Graphics* a, Gdiplus.Brush* brush, Gdiplus.PointF* points, int count) { Gdiplus.Status ret = GdipFillPolygon(*(int*)((System.IntPtr)(void*)a + 0), *(int*)((System.IntPtr)(void*)brush + 4), points, count, Gdiplus.FillMode.FillModeAlternate); if (ret != Gdiplus.Status.Ok) { *(int*)((System.IntPtr)(void*)a + 4) = (int)ret; return ret; } else return Gdiplus.Status.Ok; }

    /// <summary>
    /// Goes through Math.Sqrt, so a negative input gives NaN.
    /// </summary>
    internal static float sqrt(float _X) { return (float)System.Math.Sqrt(_X); }

    /// <summary>
    /// Reads the handle as a 32-bit int at 2274 and widens it to a pointer, so only the low 32 bits
    /// are stored.
    /// </summary>
    internal static unsafe HINSTANCE__* ThisModuleGetInstanceHandle(CThisModule* a) { return (HINSTANCE__*)(*(int*)((System.IntPtr)(void*)a + 2274)); }

    /// <summary>
    /// Natural logarithm through Math.Log. Zero gives negative infinity and a negative input gives
    /// NaN.
    /// </summary>
    internal static float log(float _X) { return (float)System.Math.Log(_X); }

    /// <summary>
    /// Returns the wide character buffer at the very start of the module record.
    /// </summary>
    internal static unsafe char* dww(CThisModule* a) { return (char*)((System.IntPtr)(void*)a + 0); }
    internal static unsafe sbyte* dwx(CThisModule* a) { return (sbyte*)((System.IntPtr)(void*)a + 1460); }
    internal static unsafe sbyte* dwy(CThisModule* a) { return (sbyte*)((System.IntPtr)(void*)a + 1560); }

    /// <summary>
    /// Returns the stored port only when it is positive. For example, a stored 0 gives 80 and a
    /// stored 8080 gives 8080.
    /// </summary>
    internal static unsafe int ThisModuleGetPort(CThisModule* a) { int i = *(int*)((System.IntPtr)(void*)a + 1660); if (i > 0) return i; else return 80; } //portNmb

    /// <summary>
    /// Stores any value unchecked. Storing 0 or a negative number makes ThisModuleGetPort return
    /// 80.
    /// </summary>
    internal static unsafe void ThisModuleSetPort(CThisModule* a, int portNmb) { *(int*)((System.IntPtr)(void*)a + 1660) = portNmb; }

    /// <summary>
    /// Both overloads pass the fixed buffer size of 200 to the sized CRT routines. strcat_s needs
    /// the buffer to already hold a terminated string.
    /// </summary>
    internal static unsafe int strcat_s(FixedSizeArrays.CharBuffer200* _Dest, sbyte* _Source) { return strcat_s((sbyte*)_Dest, 200, _Source); }
    internal static unsafe int strcpy_s(FixedSizeArrays.CharBuffer200* _Dest, sbyte* _Source) { return strcpy_s((sbyte*)_Dest, 200, _Source); }

    /// <summary>
    /// Base-10 logarithm through Math.Log10, with the same zero and negative results as log.
    /// </summary>
    internal static float log10(float _X) { return (float)System.Math.Log10(_X); }

    /// <summary>
    /// Raises _X to _Y in double precision, then narrows the result to float.
    /// </summary>
    internal static float pow(float _X, float _Y) { return (float)System.Math.Pow(_X, _Y); }

    /// <summary>
    /// The byte at 455 is read as signed and widened to short, so results range from -128 to 127.
    /// For example, a raw 0xFF reads as -1.
    /// </summary>
    internal static unsafe short dxe(CQpdLwProfile* a) { return *(sbyte*)((System.IntPtr)(void*)a + 455); }

    /// <summary>
    /// Sizes the managed array to the native count and then converts each item in place.
    /// </summary>
    internal static unsafe void ProductSearchResultsToManaged(CQpdProductSearchResults* fromNodes, ref MagiQpdSrv.CProductSearchItem[] toNodes)
    {
        int i = 0;
        // The count comes from the generic array base, so it matches the indices that
        // ProductSearchResultsGetAt accepts.
        int count = ObjArrayGetCount((CObjArray*)fromNodes);
        // A null array is allocated fresh. An existing one is resized, which keeps elements up to
        // the new count, so existing entries are handed to ProductSearchItemToManaged.
        if (toNodes == null)
        {
            toNodes = new MagiQpdSrv.CProductSearchItem[count];
        }
        else
        {
            System.Array.Resize(ref toNodes, count);
        }
        // The guard keeps the do-while from converting index 0 when the native array is empty.
        if (0 < count)
        {
            do
            {
                // The element is passed by ref, so ProductSearchItemToManaged can fill it or
                // replace it.
                ProductSearchItemToManaged(ProductSearchResultsGetAt(fromNodes, i), ref toNodes[i]);
                i++;
            }
            while (i < count);
        }
    }

    /// <summary>
    /// Resizes mngIds to the native count and casts each short to a unit id. An empty native array
    /// leaves a zero-length managed array.
    /// </summary>
    internal static unsafe void Int16ArrayToUnitIds(CInt16Array* natIds, ref MagiQpdSrv.unitId[] mngIds)
    {
        int i = 0;
        int count = Int16ArrayGetCount(natIds);
        if (count > 0)
        {
            System.Array.Resize(ref mngIds, count);
            if (0 < count)
            {
                do
                {
                    // The cast does not check that the short matches a named unitId member.
                    mngIds[i] = ((MagiQpdSrv.unitId)Int16ArrayGetAt(natIds, i));
                    i++;
                }
                while (i < count);
            }
        }
        else
        {
            // Array.Resize also creates the array when mngIds is null, so callers always get a
            // non-null result.
            System.Array.Resize(ref mngIds, 0);
        }
    }

    /// <summary>
    /// Returns false only while the recorded DllMain reason is 0 or 1 and the vcclrit reason is
    /// still unset.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSafeForManagedCode()
    {
        if (__native_dllmain_reason == uint.MaxValue)
            return true;
        if (__native_vcclrit_reason != uint.MaxValue)
            return true;
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    /// <summary>
    /// Raises both exceptions together, so a failure during cleanup does not hide the error that
    /// started it.
    /// </summary>
    internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadException(string errorMessage)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds handler to the module uninitialiser's list. LanguageSupportInitializeUninitializer
    /// registers OnDomainUnload this way.
    /// </summary>
    internal static void RegisterModuleUninitializer(System.EventHandler handler)
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Builds a managed Guid from the 16-byte native layout: a uint at 0, ushorts at 4 and 6, and
    /// eight single bytes at 8 to 15.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe System.Guid NativeGuidToGuid(_GUID* guid)
    {
        return new System.Guid(*(uint*)guid, *(ushort*)((System.IntPtr)(void*)guid + 4), *(ushort*)((System.IntPtr)(void*)guid + 6), *(byte*)((System.IntPtr)(void*)guid + 8), *(byte*)((System.IntPtr)(void*)guid + 9), *(byte*)((System.IntPtr)(void*)guid + 10), *(byte*)((System.IntPtr)(void*)guid + 11), *(byte*)((System.IntPtr)(void*)guid + 12), *(byte*)((System.IntPtr)(void*)guid + 13), *(byte*)((System.IntPtr)(void*)guid + 14), *(byte*)((System.IntPtr)(void*)guid + 15));
    }

    /// <summary>
    /// Ignores cookie and returns 0. The KeepAlive call changes no state.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe int DoNothingCallback(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when the first startup check passes and InitializedPerProcess is clear, or when the
    /// second passes, InitializedNative is clear and native startup has not begun.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsDefaultDomainInitialization()
    {
        return HasPerProcessInitializers() && !InitializedPerProcess || HasNativeInitializers() && !InitializedNative && __native_startup_state == __enative_startup_state.__uninitialized;
    }

    /// <summary>
    /// Uninitialisation is needed whenever the default domain was entered, whatever the other flags
    /// say.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsDefaultDomainUninitialization()
    {
        return EnteredDefaultDomain;
    }

    /// <summary>
    /// Clearing InitializedInDomain makes OnDomainUnload skip its teardown.
    /// </summary>
    internal static void ResetDomainInitialized()
    {
        InitializedInDomain = 0;
    }

    /// <summary>
    /// Setting UnloadStarted back to 0 lets the next unload event win the exchange in
    /// OnDomainUnload again.
    /// </summary>
    internal static void ResetDomainUninitialized()
    {
        UnloadStarted = 0;
    }

    internal static void ResetIsDefaultDomain()
    {
        IsDefaultDomain = false;
    }

    /// <summary>
    /// dyb, dyc, dyd and dye each set one progress field back to Idle.
    /// </summary>
    internal static void dyb()
    {
        cjo = CrtImplementationDetails.Progress.State.Idle;
    }

    internal static void dyc()
    {
        cjj = CrtImplementationDetails.Progress.State.Idle;
    }

    internal static void dyd()
    {
        cjr = CrtImplementationDetails.Progress.State.Idle;
    }

    internal static void dye()
    {
        cje = CrtImplementationDetails.Progress.State.Idle;
    }

    /// <summary>
    /// The message is assigned before the step runs, so a failure inside InitializeDefaultDomain is
    /// reported with this text.
    /// </summary>
    [SecurityCritical]
    internal static unsafe void LanguageSupportInitializeDefaultDomain(CrtImplementationDetails.LanguageSupport* ls)
    {
        GcRootStringAssign((GcRootString*)ls, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomain();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void LanguageSupportInitializeUninitializer(CrtImplementationDetails.LanguageSupport* ls)
    {
        GcRootStringAssign((GcRootString*)ls, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(OnDomainUnload);
    }

    /// <summary>
    /// Runs the per-domain exit callbacks. Its callers lower UserCount first and run the default
    /// domain teardown afterwards.
    /// </summary>
    [SecurityCritical]
    internal static void UninitializeAppDomain()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// The exit callbacks run before the flags are cleared. _cexit and the reset of the native
    /// startup state happen only when RanNativeStartup was set, so the CRT is shut down at most
    /// once.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int UninitializeDefaultDomainCallback(void* cookie)
    {
        _exit_callback();
        InitializedPerProcess = false;
        if (RanNativeStartup)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            RanNativeStartup = false;
        }
        // InitializedNative is cleared whether or not native startup ran here.
        InitializedNative = false;
        return 0;
    }

    /// <summary>
    /// Unload handler. Exchanging UnloadStarted from 0 to 1 lets only the first caller run the exit
    /// callbacks, even when several unload events fire. The extra teardown in
    /// UninitializeDefaultDomain runs only when this decrement brings UserCount to zero.
    /// </summary>
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static void OnDomainUnload(object source, System.EventArgs arguments)
    {
        if (InitializedInDomain != 0 && Interlocked.Exchange(ref UnloadStarted, 1) == 0)
        {
            bool lastUser = Interlocked.Decrement(ref UserCount) == 0;
            UninitializeAppDomain();
            if (lastUser)
            {
                UninitializeDefaultDomain();
            }
        }
    }

    /// <summary>
    /// Uses the same count and teardown order as OnDomainUnload but without the UnloadStarted
    /// guard. Any exception raised is wrapped together with innerException.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void LanguageSupportCleanup(CrtImplementationDetails.LanguageSupport* ls, System.Exception innerException)
    {
        try
        {
            bool lastUser = Interlocked.Decrement(ref UserCount) == 0;
            UninitializeAppDomain();
            if (lastUser)
            {
                UninitializeDefaultDomain();
            }
        }
        catch (System.Exception nestedException)
        {
            ThrowNestedModuleLoadException(innerException, nestedException);
        }
    }

    [SecurityCritical]
    internal static unsafe CrtImplementationDetails.LanguageSupport* LanguageSupportInit(CrtImplementationDetails.LanguageSupport* ls)
    {
        // The handle slot is at the start of ls, so every GcRootString call on ls uses the same
        // handle. LanguageSupportDestroy must free it.
        GcRootStringInit((GcRootString*)ls);
        return ls;
    }

    [SecurityCritical]
    internal static unsafe void LanguageSupportDestroy(CrtImplementationDetails.LanguageSupport* ls)
    {
        GcRootStringDestroy((GcRootString*)ls);
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static unsafe void LanguageSupportInitialize(CrtImplementationDetails.LanguageSupport* ls)
    {
        // The increment and the flag assignment sit in a finally block, which the runtime does not
        // interrupt with a thread abort, so registered always matches whether UserCount was
        // raised.
        bool registered = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            GcRootStringAssign((GcRootString*)ls, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref UserCount);
                registered = true;
            }
            // The core init steps replace the message as they go, so the text thrown below names
            // the stage that failed.
            LanguageSupportInitializeCore(ls);
        }
        catch (System.Exception innerException)
        {
            // Rolls back the count only if it was incremented. Otherwise the decrement in
            // LanguageSupportCleanup would push UserCount below its true value.
            if (registered)
            {
                LanguageSupportCleanup(ls, innerException);
            }
            // Throws with the message currently in the handle, wrapping the original exception.
            ThrowModuleLoadException(GcRootStringGet((GcRootString*)ls), innerException);
        }
    }

    /// <summary>
    /// Allocates an empty GCHandle and stores it in the native slot at address. The slot then holds
    /// the current error message for GcRootStringAssign and GcRootStringGet, and
    /// GcRootStringDestroy must free it.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe GcRootString* GcRootStringInit(GcRootString* address)
    {
        // Allocates a normal handle with no target. The target is set later by GcRootStringAssign.
        System.IntPtr value = (System.IntPtr)GCHandle.Alloc(null);
        *(void**)address = (void*)value;
        return address;
    }

    /// <summary>
    /// Frees the handle and nulls the slot, so a later GcRootStringDestroy or GcRootStringGet on
    /// the same slot finds no live handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void GcRootStringDestroy(GcRootString* address)
    {
        // Rebuilds the GCHandle from the pointer-sized value stored in the slot.
        System.IntPtr handleValue = new System.IntPtr(*(void**)address);
        GCHandle handle = (GCHandle)handleValue;
        handle.Free();
        *(void**)address = null;
    }

    /// <summary>
    /// Replaces the message held by the handle. LanguageSupportInitialize and the two init steps
    /// call it before each stage, so a failure reports the stage that was running.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe GcRootString* GcRootStringAssign(GcRootString* address, string value)
    {
        System.IntPtr handleValue = new System.IntPtr(*(void**)address);
        GCHandle handle = (GCHandle)handleValue;
        // Replaces the target on the same handle, so the slot's address stays valid for later
        // calls.
        handle.Target = value;
        return address;
    }

    [SecuritySafeCritical]
    internal static unsafe string GcRootStringGet(GcRootString* address)
    {
        System.IntPtr handleValue = new System.IntPtr(*(void**)address);
        GCHandle handle = (GCHandle)handleValue;
        // The target is always a string or null, since only GcRootStringAssign sets it.
        return (string)handle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe System.ValueType GetLockHandle()
    {
        // Returns the stored GCHandle boxed as a value, or null when LockHandle is unset.
        if (LockHandle != null)
        {
            // LockHandle holds the handle's IntPtr form, so FromIntPtr restores the GCHandle.
            System.IntPtr handleValue = new System.IntPtr(LockHandle);
            GCHandle handle = GCHandle.FromIntPtr(handleValue);
            return handle;
        }
        return null;
    }

    /// <summary>
    /// Clears LockHandle before SetLockObject stores the new value, so LockHandle is never left
    /// pointing at a stale handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void ConstructLockObject(object value)
    {
        LockHandle = null;
        SetLockObject(value);
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        // Reports whether GetLockObject returns a non-null object.
        int result;
        if (GetLockObject() == null)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Reference-counted setup. The lock object is created only on the first call, when
    /// IsLockInitialized sees none. Each call adds one to LockRefCount, and calls must be balanced
    /// by RemoveLockRef.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void AddLockRef()
    {
        if (!IsLockInitialized())
        {
            ConstructLockObject(new object());
            // The count is reset to 0 when a new object is created, so the increment below brings
            // it to 1.
            LockRefCount = 0;
        }
        ++LockRefCount;
    }

    /// <summary>
    /// Releases one reference. The object is torn down through FreeLockObject only when
    /// LockRefCount reaches zero.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void RemoveLockRef()
    {
        // Decrements first, so the call that brings the count from 1 to 0 is the one that frees
        // the object.
        --LockRefCount;
        if (LockRefCount == 0)
        {
            FreeLockObject();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLock()
    {
        // Enter and exit must use the same object, so the lock must not be freed while held.
        // Monitor.Exit throws if the calling thread does not hold the monitor.
        Monitor.Enter(GetLockObject());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitLock()
    {
        Monitor.Exit(GetLockObject());
    }

    /// <summary>
    /// Takes the monitor only when the lock object exists. The caller must call ExitLock exactly
    /// when this returns true.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryAcquireLock()
    {
        bool locked = false;
        // With no lock object, nothing is entered and false tells the caller not to call ExitLock.
        if (IsLockInitialized())
        {
            EnterLock();
            locked = true;
        }
        return locked;
    }
}
