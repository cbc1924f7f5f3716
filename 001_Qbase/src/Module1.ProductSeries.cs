/*
 * Reads and writes the fields of product records (duct, insulation and pipe series, manifolds,
 * variable sets, diagrams, fan point tables and calculators) by adding fixed byte offsets to a raw
 * record pointer and reinterpreting the memory there. Scalar fields are read or written in place;
 * strings go through WszGetBuffer and WszAssign on CWsz objects embedded in the record; lists go
 * through the ObjArray routines on array headers embedded at fixed offsets. The per-index
 * ...ArrayGetId, GetCode and GetDesc helpers check the index against the int count stored 4 bytes
 * into the array header, and return 0 or WszGetEmptyString() when it is out of range. The Assign
 * methods copy each field from b into a and return a, so calls can be chained. Every offset has to
 * match the layout that the pointers refer to, because a wrong offset reads or overwrites a
 * neighbouring field without any error.
 */
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Reads the int at a+67, which is 4 bytes past the fittings array header at a+63. The
    /// ...ArrayGetId helpers below use the int at offset 4 of a header as their element count, so
    /// this is that same count, read directly instead of through an ObjArray call.
    /// </summary>
    internal unsafe static int DuctSeriesGetFittingCount(CQpdDuctSeries* a)
    {
        return *(int*)((ulong)a + 67);
    }

    /// <summary>
    /// Passes the array embedded at a+63 to ObjArrayGetAt. This method does no range check of its
    /// own on i, unlike the ...ArrayGetId style helpers.
    /// </summary>
    internal unsafe static CQpdFitting* DuctSeriesGetFitting(CQpdDuctSeries* a, int i)
    {
        return (CQpdFitting*)ObjArrayGetAt((CObjArray*)((ulong)a + 63), i);
    }

    /// <summary>
    /// Appends to the embedded fittings list in place. The result of ObjArrayAdd is not returned
    /// here, whereas DuctSeriesArrayAdd passes its bool result back.
    /// </summary>
    internal unsafe static void DuctSeriesAddFitting(CQpdDuctSeries* a, CQpdFitting* prod)
    {
        ObjArrayAdd((CObjArray*)((ulong)a + 63), prod);
    }

    /// <summary>
    /// Works on the same list at a+63, so a count taken from DuctSeriesGetFittingCount before this
    /// call may not match afterwards.
    /// </summary>
    internal unsafe static void DuctSeriesRemoveFitting(CQpdDuctSeries* a, int i)
    {
        ObjArrayRemoveAt((CObjArray*)((ulong)a + 63), i);
    }

    /// <summary>
    /// The default shape is a 16-bit value at a+41, just before the size array that starts at a+43.
    /// </summary>
    internal unsafe static short DuctSeriesGetDefShape(CQpdDuctSeries* a)
    {
        return *(short*)((ulong)a + 41);
    }

    internal unsafe static void DuctSeriesSetDefShape(CQpdDuctSeries* a, short defShape)
    {
        *(short*)((ulong)a + 41) = defShape;
    }

    /// <summary>
    /// Returns an address inside the record, not a copy. Writes through the result change the
    /// series itself, and the pointer is usable only while a is.
    /// </summary>
    internal unsafe static CQpdFittingArray* DuctSeriesGetFittings(CQpdDuctSeries* a)
    {
        return (CQpdFittingArray*)((ulong)a + 63);
    }

    /// <summary>
    /// The size array starts at a+43 and the fittings array at a+63, so each embedded array header
    /// takes 20 bytes. The pipe and insulation records use the same 20-byte spacing.
    /// </summary>
    internal unsafe static CQpdDuctSizeArray* DuctSeriesGetSizes(CQpdDuctSeries* a)
    {
        return (CQpdDuctSizeArray*)((ulong)a + 43);
    }

    /// <summary>
    /// The CQpdDuctSeriesArray pointer is used directly as the CObjArray header, which is why the
    /// bounds checks below read its element count at a+4.
    /// </summary>
    internal unsafe static CQpdDuctSeries* DuctSeriesArrayGetAt(CQpdDuctSeriesArray* a, int i)
    {
        return (CQpdDuctSeries*)ObjArrayGetAt((CObjArray*)a, i);
    }

    /// <summary>
    /// U1 marshals the bool as a single byte. The value is ObjArrayAdd's result for adding one
    /// element.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool DuctSeriesArrayAdd(CQpdDuctSeriesArray* a, CQpdDuctSeries* ds)
    {
        return ObjArrayAdd((CObjArray*)a, ds);
    }

    /// <summary>
    /// This overload passes a whole other array to the array-taking ObjArrayAdd and returns
    /// nothing.
    /// </summary>
    internal unsafe static void DuctSeriesArrayAdd(CQpdDuctSeriesArray* a, CQpdDuctSeriesArray* sa)
    {
        ObjArrayAdd((CObjArray*)a, (CObjArray*)sa);
    }

    /// <summary>
    /// Returns the Id of element i, read as the element's first int, which is the slot the
    /// single-record GetId accessors read. It returns 0 when i is negative or not below the count
    /// at a+4. For example, with 3 elements, both i = 3 and i = -1 give 0 without calling
    /// ObjArrayGetAt.
    /// </summary>
    internal unsafe static int DuctSeriesArrayGetId(CQpdDuctSeriesArray* a, int i)
    {
        int result;
        // The bounds check reads the header count directly, so it depends on the count staying at
        // offset 4 of the CObjArray header.
        if (i >= 0 && i < *(int*)((ulong)a + 4))
        {
            result = *(int*)ObjArrayGetAt((CObjArray*)a, i);
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Returns the characters of the CWsz at element+4. The pointer refers to the element's own
    /// string, not to a copy.
    /// </summary>
    internal unsafe static char* DuctSeriesArrayGetSeriesId(CQpdDuctSeriesArray* a, int i)
    {
        char* result;
        if (i >= 0 && i < *(int*)((ulong)a + 4))
        {
            result = WszGetBuffer((CWsz*)((ulong)ObjArrayGetAt((CObjArray*)a, i) + 4));
        }
        else
        {
            // An out-of-range index yields the WszGetEmptyString() string instead of touching the
            // array.
            result = WszGetEmptyString();
        }
        return result;
    }

    /// <summary>
    /// Uses the same bounds rule as DuctSeriesArrayGetSeriesId, but reads the CWsz at element+20.
    /// </summary>
    internal unsafe static char* DuctSeriesArrayGetDesc(CQpdDuctSeriesArray* a, int i)
    {
        char* result;
        if (i >= 0 && i < *(int*)((ulong)a + 4))
        {
            result = WszGetBuffer((CWsz*)((ulong)ObjArrayGetAt((CObjArray*)a, i) + 20));
        }
        else
        {
            result = WszGetEmptyString();
        }
        return result;
    }

    /// <summary>
    /// Looks the series up by string key through ObjArrayFindByKey. Which field is compared against
    /// seriesId is decided inside that routine.
    /// </summary>
    internal unsafe static CQpdDuctSeries* DuctSeriesArrayFind(CQpdDuctSeriesArray* a, char* seriesId)
    {
        return (CQpdDuctSeries*)ObjArrayFindByKey((CObjArray*)a, seriesId);
    }

    /// <summary>
    /// Replaces a's contents with b's through ObjArrayAssign and returns a. Unlike the max-size and
    /// pipe-size array assigns, it copies no extra int at header offset 16.
    /// </summary>
    internal unsafe static CQpdDuctSeriesArray* DuctSeriesArrayAssign(CQpdDuctSeriesArray* a, CQpdDuctSeriesArray* b)
    {
        ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
        return a;
    }

    /// <summary>
    /// Zeroes the three 16-bit fields (WMax at 0, HMax at 2, Size at 4), six bytes in all, and
    /// returns a so the call can be used inline.
    /// </summary>
    internal unsafe static CQpdInsuMaxSize* InsuMaxSizeInit(CQpdInsuMaxSize* a)
    {
        *(short*)a = 0;
        *(short*)((ulong)a + 2) = 0;
        *(short*)((ulong)a + 4) = 0;
        return a;
    }

    /// <summary>
    /// WMax, HMax and Size are packed shorts at offsets 0, 2 and 4, the same layout that
    /// InsuMaxSizeInit clears.
    /// </summary>
    internal unsafe static short InsuMaxSizeGetWMax(CQpdInsuMaxSize* a)
    {
        return *(short*)a;
    }

    internal unsafe static void InsuMaxSizeSetWMax(CQpdInsuMaxSize* a, short wmax)
    {
        *(short*)a = wmax;
    }

    internal unsafe static short InsuMaxSizeGetHMax(CQpdInsuMaxSize* a)
    {
        return *(short*)((ulong)a + 2);
    }

    internal unsafe static void InsuMaxSizeSetHMax(CQpdInsuMaxSize* a, short hmax)
    {
        *(short*)((ulong)a + 2) = hmax;
    }

    internal unsafe static short InsuMaxSizeGetSize(CQpdInsuMaxSize* a)
    {
        return *(short*)((ulong)a + 4);
    }

    internal unsafe static void InsuMaxSizeSetSize(CQpdInsuMaxSize* a, short s)
    {
        *(short*)((ulong)a + 4) = s;
    }

    /// <summary>
    /// There is no range check here; i goes straight to ObjArrayGetAt.
    /// </summary>
    internal unsafe static CQpdInsuMaxSize* InsuMaxSizeArrayGetAt(CQpdInsuMaxSizeArray* a, int i)
    {
        return (CQpdInsuMaxSize*)ObjArrayGetAt((CObjArray*)a, i);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InsuMaxSizeArrayAdd(CQpdInsuMaxSizeArray* a, CQpdInsuMaxSize* ms)
    {
        return ObjArrayAdd((CObjArray*)a, ms);
    }

    internal unsafe static void InsuMaxSizeArrayAdd(CQpdInsuMaxSizeArray* a, CQpdInsuMaxSizeArray* ma)
    {
        ObjArrayAdd((CObjArray*)a, (CObjArray*)ma);
    }

    /// <summary>
    /// Clears the array through BinArrayClear, so this header is also treated as a CBinArray.
    /// </summary>
    internal unsafe static void InsuMaxSizeArrayClear(CQpdInsuMaxSizeArray* a)
    {
        BinArrayClear((CBinArray*)a);
    }

    /// <summary>
    /// After ObjArrayAssign, copies the extra int at header offset 16 so that this field follows b
    /// as well. PipeSeriesSizeArrayAssign, FileUpdateInfoArrayAssign and DuctManifoldAssign's size
    /// array use the same two-step copy.
    /// </summary>
    internal unsafe static CQpdInsuMaxSizeArray* InsuMaxSizeArrayAssign(CQpdInsuMaxSizeArray* a, CQpdInsuMaxSizeArray* b)
    {
        ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
        *(int*)((ulong)a + 16) = *(int*)((ulong)b + 16);
        return a;
    }

    /// <summary>
    /// The Id is the record's first int, which is why the ...ArrayGetId helpers can read it with a
    /// plain *(int*) on the element pointer.
    /// </summary>
    internal unsafe static int InsuSeriesGetId(CQpdInsuSeries* a)
    {
        return *(int*)a;
    }

    internal unsafe static void InsuSeriesSetId(CQpdInsuSeries* a, int id)
    {
        *(int*)a = id;
    }

    /// <summary>
    /// Code and Desc are CWsz objects at +4 and +12, 8 bytes apart. The getters return their
    /// buffers, and the setters copy the given text in through WszAssign.
    /// </summary>
    internal unsafe static char* InsuSeriesGetCode(CQpdInsuSeries* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 4));
    }

    internal unsafe static void InsuSeriesSetCode(CQpdInsuSeries* a, char* code)
    {
        WszAssign((CWsz*)((ulong)a + 4), code);
    }

    internal unsafe static char* InsuSeriesGetDesc(CQpdInsuSeries* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 12));
    }

    internal unsafe static void InsuSeriesSetDesc(CQpdInsuSeries* a, char* desc)
    {
        WszAssign((CWsz*)((ulong)a + 12), desc);
    }

    /// <summary>
    /// The modify status is stored as one signed byte at +60 and widened back to the enum when
    /// read.
    /// </summary>
    internal unsafe static CModifyStatus.valueType InsuSeriesGetModifyStatus(CQpdInsuSeries* a)
    {
        return (CModifyStatus.valueType)(*(sbyte*)((ulong)a + 60));
    }

    /// <summary>
    /// The (sbyte) cast keeps only the low 8 bits. An enum value of 200, for example, is stored as
    /// -56 and reads back as -56.
    /// </summary>
    internal unsafe static void InsuSeriesSetModifyStatus(CQpdInsuSeries* a, CModifyStatus.valueType v)
    {
        *(sbyte*)((ulong)a + 60) = (sbyte)v;
    }

    /// <summary>
    /// The first max-size list starts at +20 and the second at +40, again 20 bytes per embedded
    /// array. The second list ends exactly at the status byte at +60.
    /// </summary>
    internal unsafe static CQpdInsuMaxSizeArray* InsuSeriesGetFirstMaxSizes(CQpdInsuSeries* a)
    {
        return (CQpdInsuMaxSizeArray*)((ulong)a + 20);
    }

    internal unsafe static CQpdInsuMaxSizeArray* InsuSeriesGetSecondMaxSizes(CQpdInsuSeries* a)
    {
        return (CQpdInsuMaxSizeArray*)((ulong)a + 40);
    }

    internal unsafe static CQpdInsuSeries* InsuSeriesArrayGetAt(CQpdInsuSeriesArray* a, int i)
    {
        return (CQpdInsuSeries*)ObjArrayGetAt((CObjArray*)a, i);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InsuSeriesArrayAdd(CQpdInsuSeriesArray* a, CQpdInsuSeries* @is)
    {
        return ObjArrayAdd((CObjArray*)a, @is);
    }

    internal unsafe static void InsuSeriesArrayAdd(CQpdInsuSeriesArray* a, CQpdInsuSeriesArray* ia)
    {
        ObjArrayAdd((CObjArray*)a, (CObjArray*)ia);
    }

    /// <summary>
    /// Same contract as DuctSeriesArrayGetId: it returns the element's first int, or 0 when i is
    /// out of range.
    /// </summary>
    internal unsafe static int InsuSeriesArrayGetId(CQpdInsuSeriesArray* a, int i)
    {
        int result;
        if (i >= 0 && i < *(int*)((ulong)a + 4))
        {
            result = *(int*)ObjArrayGetAt((CObjArray*)a, i);
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Code comes from element+4 here, and Desc from element+12 in the method below. These match
    /// InsuSeriesGetCode and InsuSeriesGetDesc.
    /// </summary>
    internal unsafe static char* InsuSeriesArrayGetCode(CQpdInsuSeriesArray* a, int i)
    {
        char* result;
        if (i >= 0 && i < *(int*)((ulong)a + 4))
        {
            result = WszGetBuffer((CWsz*)((ulong)ObjArrayGetAt((CObjArray*)a, i) + 4));
        }
        else
        {
            result = WszGetEmptyString();
        }
        return result;
    }

    internal unsafe static char* InsuSeriesArrayGetDesc(CQpdInsuSeriesArray* a, int i)
    {
        char* result;
        if (i >= 0 && i < *(int*)((ulong)a + 4))
        {
            result = WszGetBuffer((CWsz*)((ulong)ObjArrayGetAt((CObjArray*)a, i) + 12));
        }
        else
        {
            result = WszGetEmptyString();
        }
        return result;
    }

    /// <summary>
    /// Looks up the series through ObjArrayFindByKey, passing userCode as the key.
    /// </summary>
    internal unsafe static CQpdInsuSeries* InsuSeriesArrayFind(CQpdInsuSeriesArray* a, char* userCode)
    {
        return (CQpdInsuSeries*)ObjArrayFindByKey((CObjArray*)a, userCode);
    }

    internal unsafe static CQpdInsuSeriesArray* InsuSeriesArrayAssign(CQpdInsuSeriesArray* a, CQpdInsuSeriesArray* b)
    {
        ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
        return a;
    }

    /// <summary>
    /// A size record holds three floats at 0, 4 and 8 (Dim1, Dim2, Dim3), a short at 12 and the
    /// name at 14.
    /// </summary>
    internal unsafe static float PipeSeriesSizeGetDim3(CQpdPipeSeriesSize* a)
    {
        return *(float*)((ulong)a + 8);
    }

    internal unsafe static float PipeSeriesSizeGetDim1(CQpdPipeSeriesSize* a)
    {
        return *(float*)a;
    }

    internal unsafe static float PipeSeriesSizeGetDim2(CQpdPipeSeriesSize* a)
    {
        return *(float*)((ulong)a + 4);
    }

    /// <summary>
    /// Writes the 16-bit value that follows the three float dimensions.
    /// </summary>
    internal unsafe static void PipeSeriesSizeSetDimValue(CQpdPipeSeriesSize* a, short dv)
    {
        *(short*)((ulong)a + 12) = dv;
    }

    /// <summary>
    /// The name is not a CWsz like the series strings. The method returns the address of characters
    /// stored directly in the record at +14, so the result points into the record and is valid only
    /// as long as the record is.
    /// </summary>
    internal unsafe static char* PipeSeriesSizeGetName(CQpdPipeSeriesSize* a)
    {
        return (char*)((ulong)a + 14);
    }

    internal unsafe static CQpdPipeSeriesSize* PipeSeriesSizeArrayGetAt(CQpdPipeSeriesSizeArray* a, int i)
    {
        return (CQpdPipeSeriesSize*)ObjArrayGetAt((CObjArray*)a, i);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PipeSeriesSizeArrayAdd(CQpdPipeSeriesSizeArray* a, CQpdPipeSeriesSize* ps)
    {
        return ObjArrayAdd((CObjArray*)a, ps);
    }

    internal unsafe static void PipeSeriesSizeArrayAdd(CQpdPipeSeriesSizeArray* a, CQpdPipeSeriesSizeArray* psa)
    {
        ObjArrayAdd((CObjArray*)a, (CObjArray*)psa);
    }

    /// <summary>
    /// Clears the array through BinArrayClear, the same way InsuMaxSizeArrayClear does.
    /// </summary>
    internal unsafe static void PipeSeriesSizeArrayClear(CQpdPipeSeriesSizeArray* a)
    {
        BinArrayClear((CBinArray*)a);
    }

    /// <summary>
    /// Uses the same two-step copy as InsuMaxSizeArrayAssign: ObjArrayAssign, then the int at
    /// header offset 16.
    /// </summary>
    internal unsafe static CQpdPipeSeriesSizeArray* PipeSeriesSizeArrayAssign(CQpdPipeSeriesSizeArray* a, CQpdPipeSeriesSizeArray* b)
    {
        ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
        *(int*)((ulong)a + 16) = *(int*)((ulong)b + 16);
        return a;
    }

    /// <summary>
    /// Pipe series layout: the Id at 0, then CWsz strings every 8 bytes (SeriesId 4, Code 12, Desc
    /// 20, Material 28, FirstSerId 36, SecondSerId 44). After them come the floats K1 to K3 at 52,
    /// 56 and 60, the IsFlex byte at 64, the sizes array at 65, the fittings array at 85 and the
    /// status byte at 101.
    /// </summary>
    internal unsafe static int PipeSeriesGetId(CQpdPipeSeries* a)
    {
        return *(int*)a;
    }

    internal unsafe static void PipeSeriesSetId(CQpdPipeSeries* a, int id)
    {
        *(int*)a = id;
    }

    internal unsafe static char* PipeSeriesGetSeriesId(CQpdPipeSeries* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 4));
    }

    internal unsafe static void PipeSeriesSetSeriesId(CQpdPipeSeries* a, char* id)
    {
        WszAssign((CWsz*)((ulong)a + 4), id);
    }

    internal unsafe static char* PipeSeriesGetCode(CQpdPipeSeries* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 12));
    }

    internal unsafe static void PipeSeriesSetCode(CQpdPipeSeries* a, char* code)
    {
        WszAssign((CWsz*)((ulong)a + 12), code);
    }

    internal unsafe static char* PipeSeriesGetDesc(CQpdPipeSeries* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 20));
    }

    internal unsafe static void PipeSeriesSetDesc(CQpdPipeSeries* a, char* desc)
    {
        WszAssign((CWsz*)((ulong)a + 20), desc);
    }

    /// <summary>
    /// The status byte sits at +101, just past the 20-byte fittings header at +85 and its 16
    /// following bytes.
    /// </summary>
    internal unsafe static CModifyStatus.valueType PipeSeriesGetModifyStatus(CQpdPipeSeries* a)
    {
        return (CModifyStatus.valueType)(*(sbyte*)((ulong)a + 101));
    }

    internal unsafe static void PipeSeriesSetModifyStatus(CQpdPipeSeries* a, CModifyStatus.valueType v)
    {
        *(sbyte*)((ulong)a + 101) = (sbyte)v;
    }

    internal unsafe static char* PipeSeriesGetMaterial(CQpdPipeSeries* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 28));
    }

    internal unsafe static void PipeSeriesSetMaterial(CQpdPipeSeries* a, char* mate)
    {
        WszAssign((CWsz*)((ulong)a + 28), mate);
    }

    internal unsafe static float PipeSeriesGetK1(CQpdPipeSeries* a)
    {
        return *(float*)((ulong)a + 52);
    }

    internal unsafe static void PipeSeriesSetK1(CQpdPipeSeries* a, float k)
    {
        *(float*)((ulong)a + 52) = k;
    }

    internal unsafe static float PipeSeriesGetK2(CQpdPipeSeries* a)
    {
        return *(float*)((ulong)a + 56);
    }

    internal unsafe static void PipeSeriesSetK2(CQpdPipeSeries* a, float k)
    {
        *(float*)((ulong)a + 56) = k;
    }

    internal unsafe static float PipeSeriesGetK3(CQpdPipeSeries* a)
    {
        return *(float*)((ulong)a + 60);
    }

    internal unsafe static void PipeSeriesSetK3(CQpdPipeSeries* a, float k)
    {
        *(float*)((ulong)a + 60) = k;
    }

    /// <summary>
    /// Any nonzero byte reads as true, while the setter below only ever writes 1 or 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PipeSeriesGetIsFlex(CQpdPipeSeries* a)
    {
        return *(sbyte*)((ulong)a + 64) != 0;
    }

    /// <summary>
    /// Stores the flag as exactly 1 or 0 in the byte at +64.
    /// </summary>
    internal unsafe static void PipeSeriesSetIsFlex(CQpdPipeSeries* a, [MarshalAs(UnmanagedType.U1)] bool isFlex)
    {
        *(sbyte*)((ulong)a + 64) = (isFlex ? ((sbyte)1) : ((sbyte)0));
    }

    internal unsafe static char* PipeSeriesGetFirstSerId(CQpdPipeSeries* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 36));
    }

    internal unsafe static void PipeSeriesSetFirstSerId(CQpdPipeSeries* a, char* serId)
    {
        WszAssign((CWsz*)((ulong)a + 36), serId);
    }

    internal unsafe static char* PipeSeriesGetSecondSerId(CQpdPipeSeries* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 44));
    }

    internal unsafe static void PipeSeriesSetSecondSerId(CQpdPipeSeries* a, char* serId)
    {
        WszAssign((CWsz*)((ulong)a + 44), serId);
    }

    /// <summary>
    /// The count at +69 is 4 bytes into the sizes array header at +65, the same count position that
    /// the index checks use.
    /// </summary>
    internal unsafe static int PipeSeriesGetSizeCount(CQpdPipeSeries* a)
    {
        return *(int*)((ulong)a + 69);
    }

    internal unsafe static CQpdPipeSeriesSize* PipeSeriesGetSize(CQpdPipeSeries* a, int i)
    {
        return (CQpdPipeSeriesSize*)ObjArrayGetAt((CObjArray*)((ulong)a + 65), i);
    }

    /// <summary>
    /// Cuts the size list to length 0 with ObjArrayTruncate. PipeSeriesDeleteSizes calls
    /// ObjArrayDeleteAll on the same list instead; the two methods differ only in which ObjArray
    /// routine they use.
    /// </summary>
    internal unsafe static void PipeSeriesTruncateSizes(CQpdPipeSeries* a)
    {
        ObjArrayTruncate((CObjArray*)((ulong)a + 65), 0);
    }

    internal unsafe static void PipeSeriesDeleteSizes(CQpdPipeSeries* a)
    {
        ObjArrayDeleteAll((CObjArray*)((ulong)a + 65));
    }

    internal unsafe static void PipeSeriesAddSize(CQpdPipeSeries* a, CQpdPipeSeriesSize* pss)
    {
        ObjArrayAdd((CObjArray*)((ulong)a + 65), pss);
    }

    /// <summary>
    /// Inserts pss at position i, passing the index to ObjArrayInsertAt unchecked.
    /// </summary>
    internal unsafe static void PipeSeriesInsertSize(CQpdPipeSeries* a, int i, CQpdPipeSeriesSize* pss)
    {
        ObjArrayInsertAt((CObjArray*)((ulong)a + 65), i, pss);
    }

    internal unsafe static void PipeSeriesRemoveSize(CQpdPipeSeries* a, int i)
    {
        ObjArrayRemoveAt((CObjArray*)((ulong)a + 65), i);
    }

    /// <summary>
    /// The fitting count at +89 sits 4 bytes into the fittings header at +85.
    /// </summary>
    internal unsafe static int PipeSeriesGetFittingCount(CQpdPipeSeries* a)
    {
        return *(int*)((ulong)a + 89);
    }

    internal unsafe static CQpdFitting* PipeSeriesGetFitting(CQpdPipeSeries* a, int i)
    {
        return (CQpdFitting*)ObjArrayGetAt((CObjArray*)((ulong)a + 85), i);
    }

    /// <summary>
    /// Returns the embedded array itself, so changes made through the result modify the series
    /// directly.
    /// </summary>
    internal unsafe static CQpdFittingArray* PipeSeriesGetFittings(CQpdPipeSeries* a)
    {
        return (CQpdFittingArray*)((ulong)a + 85);
    }

    internal unsafe static CQpdPipeSeriesSizeArray* PipeSeriesGetSizes(CQpdPipeSeries* a)
    {
        return (CQpdPipeSeriesSizeArray*)((ulong)a + 65);
    }

    internal unsafe static CQpdPipeSeries* PipeSeriesArrayGetAt(CQpdPipeSeriesArray* a, int i)
    {
        return (CQpdPipeSeries*)ObjArrayGetAt((CObjArray*)a, i);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool PipeSeriesArrayAdd(CQpdPipeSeriesArray* a, CQpdPipeSeries* ps)
    {
        return ObjArrayAdd((CObjArray*)a, ps);
    }

    internal unsafe static void PipeSeriesArrayAdd(CQpdPipeSeriesArray* a, CQpdPipeSeriesArray* sa)
    {
        ObjArrayAdd((CObjArray*)a, (CObjArray*)sa);
    }

    /// <summary>
    /// Same contract as the other ...ArrayGetId helpers: it returns the element's first int, or 0
    /// when i is out of range.
    /// </summary>
    internal unsafe static int PipeSeriesArrayGetId(CQpdPipeSeriesArray* a, int i)
    {
        int result;
        if (i >= 0 && i < *(int*)((ulong)a + 4))
        {
            result = *(int*)ObjArrayGetAt((CObjArray*)a, i);
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// SeriesId comes from element+4 here and Desc from element+20 below. These are the offsets
    /// that PipeSeriesGetSeriesId and PipeSeriesGetDesc use.
    /// </summary>
    internal unsafe static char* PipeSeriesArrayGetSeriesId(CQpdPipeSeriesArray* a, int i)
    {
        char* result;
        if (i >= 0 && i < *(int*)((ulong)a + 4))
        {
            result = WszGetBuffer((CWsz*)((ulong)ObjArrayGetAt((CObjArray*)a, i) + 4));
        }
        else
        {
            result = WszGetEmptyString();
        }
        return result;
    }

    internal unsafe static char* PipeSeriesArrayGetDesc(CQpdPipeSeriesArray* a, int i)
    {
        char* result;
        if (i >= 0 && i < *(int*)((ulong)a + 4))
        {
            result = WszGetBuffer((CWsz*)((ulong)ObjArrayGetAt((CObjArray*)a, i) + 20));
        }
        else
        {
            result = WszGetEmptyString();
        }
        return result;
    }

    internal unsafe static CQpdPipeSeries* PipeSeriesArrayFind(CQpdPipeSeriesArray* a, char* seriesId)
    {
        return (CQpdPipeSeries*)ObjArrayFindByKey((CObjArray*)a, seriesId);
    }

    /// <summary>
    /// This int overload looks the series up through ObjArrayFindById with hardId, instead of using
    /// the string-key lookup.
    /// </summary>
    internal unsafe static CQpdPipeSeries* PipeSeriesArrayFind(CQpdPipeSeriesArray* a, int hardId)
    {
        return (CQpdPipeSeries*)ObjArrayFindById((CObjArray*)a, hardId);
    }

    /// <summary>
    /// Copies only through ObjArrayAssign and returns a; no header int at offset 16 is copied.
    /// </summary>
    internal unsafe static CQpdPipeSeriesArray* PipeSeriesArrayAssign(CQpdPipeSeriesArray* a, CQpdPipeSeriesArray* b)
    {
        ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
        return a;
    }

    /// <summary>
    /// Param0 to Param4 are consecutive shorts starting at +16, so ParamN sits at 16 + 2*N. For
    /// example, Param3 is at 16 + 6 = 22.
    /// </summary>
    internal unsafe static short PipeManifoldGetParam1(CQpdPipeManifold* a)
    {
        return *(short*)((ulong)a + 18);
    }

    internal unsafe static short PipeManifoldGetParam2(CQpdPipeManifold* a)
    {
        return *(short*)((ulong)a + 20);
    }

    internal unsafe static short PipeManifoldGetParam3(CQpdPipeManifold* a)
    {
        return *(short*)((ulong)a + 22);
    }

    internal unsafe static short PipeManifoldGetParam4(CQpdPipeManifold* a)
    {
        return *(short*)((ulong)a + 24);
    }

    internal unsafe static short PipeManifoldGetParam0(CQpdPipeManifold* a)
    {
        return *(short*)((ulong)a + 16);
    }

    /// <summary>
    /// Copies field by field: two CWsz strings at 0 and 8 through WszAssign, seven shorts from 16
    /// to 28 by value, then two Int16 arrays and a float array through their own assign routines
    /// instead of as raw bytes.
    /// </summary>
    internal unsafe static CQpdPipeManifold* PipeManifoldAssign(CQpdPipeManifold* a, CQpdPipeManifold* b)
    {
        WszAssign((CWsz*)a, (CWsz*)b);
        WszAssign((CWsz*)((ulong)a + 8), (CWsz*)((ulong)b + 8));
        *(short*)((ulong)a + 16) = *(short*)((ulong)b + 16);
        *(short*)((ulong)a + 18) = *(short*)((ulong)b + 18);
        *(short*)((ulong)a + 20) = *(short*)((ulong)b + 20);
        *(short*)((ulong)a + 22) = *(short*)((ulong)b + 22);
        *(short*)((ulong)a + 24) = *(short*)((ulong)b + 24);
        *(short*)((ulong)a + 26) = *(short*)((ulong)b + 26);
        *(short*)((ulong)a + 28) = *(short*)((ulong)b + 28);
        // The Int16 arrays start 12 bytes apart, at 30 and 42, and the float array follows at 54.
        Int16ArrayAssign((CInt16Array*)((ulong)a + 30), (CInt16Array*)((ulong)b + 30));
        Int16ArrayAssign((CInt16Array*)((ulong)a + 42), (CInt16Array*)((ulong)b + 42));
        FloatArrayAssign((CFloatArray*)((ulong)a + 54), (CFloatArray*)((ulong)b + 54));
        return a;
    }

    /// <summary>
    /// Returns 1 for every record; a is not read.
    /// </summary>
    internal unsafe static short DuctManifoldGetDefault(CQpdDuctManifold* a)
    {
        return 1;
    }

    internal unsafe static short DuctManifoldGetParam0(CQpdDuctManifold* a)
    {
        return *(short*)((ulong)a + 16);
    }

    internal unsafe static short DuctManifoldGetParam1(CQpdDuctManifold* a)
    {
        return *(short*)((ulong)a + 18);
    }

    /// <summary>
    /// Follows the pattern of PipeManifoldAssign with fewer fields: two strings, four shorts at 16
    /// to 22, an Int16 array at 24, and then a size array at 36.
    /// </summary>
    internal unsafe static CQpdDuctManifold* DuctManifoldAssign(CQpdDuctManifold* a, CQpdDuctManifold* b)
    {
        WszAssign((CWsz*)a, (CWsz*)b);
        WszAssign((CWsz*)((ulong)a + 8), (CWsz*)((ulong)b + 8));
        *(short*)((ulong)a + 16) = *(short*)((ulong)b + 16);
        *(short*)((ulong)a + 18) = *(short*)((ulong)b + 18);
        *(short*)((ulong)a + 20) = *(short*)((ulong)b + 20);
        *(short*)((ulong)a + 22) = *(short*)((ulong)b + 22);
        Int16ArrayAssign((CInt16Array*)((ulong)a + 24), (CInt16Array*)((ulong)b + 24));
        // The size array is copied with the same step that the other sized arrays use in their
        // Assign methods: ObjArrayAssign, then the int at header offset 16.
        CQpdDuctSizeArray* destination = (CQpdDuctSizeArray*)((ulong)a + 36);
        CQpdDuctSizeArray* sizes = (CQpdDuctSizeArray*)((ulong)b + 36);
        ObjArrayAssign((CObjArray*)destination, (CObjArray*)sizes);
        *(int*)((ulong)destination + 16) = *(int*)((ulong)sizes + 16);
        return a;
    }

    /// <summary>
    /// Variable set item layout: the Id at 0, Flags at 4, the Code and Desc CWsz objects at 8 and
    /// 16, and the status byte at 24.
    /// </summary>
    internal unsafe static int VariableSetItemGetId(CQpdVariableSetItem* a)
    {
        return *(int*)a;
    }

    internal unsafe static void VariableSetItemSetId(CQpdVariableSetItem* a, int id)
    {
        *(int*)a = id;
    }

    internal unsafe static char* VariableSetItemGetCode(CQpdVariableSetItem* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 8));
    }

    internal unsafe static void VariableSetItemSetCode(CQpdVariableSetItem* a, char* code)
    {
        WszAssign((CWsz*)((ulong)a + 8), code);
    }

    internal unsafe static char* VariableSetItemGetDesc(CQpdVariableSetItem* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 16));
    }

    internal unsafe static void VariableSetItemSetDesc(CQpdVariableSetItem* a, char* desc)
    {
        WszAssign((CWsz*)((ulong)a + 16), desc);
    }

    internal unsafe static int VariableSetItemGetFlags(CQpdVariableSetItem* a)
    {
        return *(int*)((ulong)a + 4);
    }

    internal unsafe static void VariableSetItemSetFlags(CQpdVariableSetItem* a, int flags)
    {
        *(int*)((ulong)a + 4) = flags;
    }

    /// <summary>
    /// ORs bits into the flags and never clears any. For example, flags 0x1 with fv 0x4 becomes
    /// 0x5, and adding 0x1 again leaves it at 0x5. VariableSetItemSetFlags replaces the whole value
    /// instead.
    /// </summary>
    internal unsafe static void VariableSetItemAddFlags(CQpdVariableSetItem* a, int fv)
    {
        *(int*)((ulong)a + 4) |= fv;
    }

    internal unsafe static CModifyStatus.valueType VariableSetItemGetModifyStatus(CQpdVariableSetItem* a)
    {
        return (CModifyStatus.valueType)(*(sbyte*)((ulong)a + 24));
    }

    internal unsafe static void VariableSetItemSetModifyStatus(CQpdVariableSetItem* a, CModifyStatus.valueType v)
    {
        *(sbyte*)((ulong)a + 24) = (sbyte)v;
    }

    internal unsafe static CQpdVariableSetItem* VariableSetGetAt(CQpdVariableSet* a, int i)
    {
        return (CQpdVariableSetItem*)ObjArrayGetAt((CObjArray*)a, i);
    }

    /// <summary>
    /// Returns the element's first int, which is the item Id, or 0 when i is negative or not below
    /// the count at a+4.
    /// </summary>
    internal unsafe static int VariableSetGetId(CQpdVariableSet* a, int i)
    {
        int result;
        if (i >= 0 && i < *(int*)((ulong)a + 4))
        {
            result = *(int*)ObjArrayGetAt((CObjArray*)a, i);
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Code and Desc come from element+8 and element+16, matching VariableSetItemGetCode and
    /// VariableSetItemGetDesc.
    /// </summary>
    internal unsafe static char* VariableSetGetCode(CQpdVariableSet* a, int i)
    {
        char* result;
        if (i >= 0 && i < *(int*)((ulong)a + 4))
        {
            result = WszGetBuffer((CWsz*)((ulong)ObjArrayGetAt((CObjArray*)a, i) + 8));
        }
        else
        {
            result = WszGetEmptyString();
        }
        return result;
    }

    internal unsafe static char* VariableSetGetDesc(CQpdVariableSet* a, int i)
    {
        char* result;
        if (i >= 0 && i < *(int*)((ulong)a + 4))
        {
            result = WszGetBuffer((CWsz*)((ulong)ObjArrayGetAt((CObjArray*)a, i) + 16));
        }
        else
        {
            result = WszGetEmptyString();
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VariableSetAdd(CQpdVariableSet* a, CQpdVariableSetItem* vsi)
    {
        return ObjArrayAdd((CObjArray*)a, vsi);
    }

    /// <summary>
    /// This overload passes a whole other set to the array-taking ObjArrayAdd and returns nothing.
    /// </summary>
    internal unsafe static void VariableSetAdd(CQpdVariableSet* a, CQpdVariableSet* vs)
    {
        ObjArrayAdd((CObjArray*)a, (CObjArray*)vs);
    }

    internal unsafe static CQpdVariableSet* VariableSetAssign(CQpdVariableSet* a, CQpdVariableSet* b)
    {
        ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
        return a;
    }

    /// <summary>
    /// Zeroes the int at 0 and the short at 4, then returns a.
    /// </summary>
    internal unsafe static CFileUpdateInfo* FileUpdateInfoInit(CFileUpdateInfo* a)
    {
        *(int*)a = 0;
        *(short*)((ulong)a + 4) = 0;
        return a;
    }

    internal unsafe static CFileUpdateInfo* FileUpdateInfoArrayGetAt(CFileUpdateInfoArray* a, int i)
    {
        return (CFileUpdateInfo*)ObjArrayGetAt((CObjArray*)a, i);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool FileUpdateInfoArrayAdd(CFileUpdateInfoArray* a, CFileUpdateInfo* ui)
    {
        return ObjArrayAdd((CObjArray*)a, ui);
    }

    internal unsafe static void FileUpdateInfoArrayAdd(CFileUpdateInfoArray* a, CFileUpdateInfoArray* ua)
    {
        ObjArrayAdd((CObjArray*)a, (CObjArray*)ua);
    }

    internal unsafe static void FileUpdateInfoArrayClear(CFileUpdateInfoArray* a)
    {
        BinArrayClear((CBinArray*)a);
    }

    /// <summary>
    /// Uses the same two-step copy as the other sized arrays: ObjArrayAssign, then the int at
    /// header offset 16.
    /// </summary>
    internal unsafe static CFileUpdateInfoArray* FileUpdateInfoArrayAssign(CFileUpdateInfoArray* a, CFileUpdateInfoArray* b)
    {
        ObjArrayAssign((CObjArray*)a, (CObjArray*)b);
        *(int*)((ulong)a + 16) = *(int*)((ulong)b + 16);
        return a;
    }

    /// <summary>
    /// The bounds are doubles stored in the order XMin 802, YMin 810, XMax 818, YMax 826, so the
    /// getters do not follow the order of the fields. Swapping the X and Y offsets would return the
    /// other axis's bound.
    /// </summary>
    internal unsafe static double DiagramGetXMin(CQDiagram* a)
    {
        return *(double*)((ulong)a + 802);
    }

    internal unsafe static double DiagramGetXMax(CQDiagram* a)
    {
        return *(double*)((ulong)a + 818);
    }

    internal unsafe static double DiagramGetYMin(CQDiagram* a)
    {
        return *(double*)((ulong)a + 810);
    }

    internal unsafe static double DiagramGetYMax(CQDiagram* a)
    {
        return *(double*)((ulong)a + 826);
    }

    /// <summary>
    /// The pixel edges are ints stored in the order Left 866, Top 870, Right 874, Bottom 878.
    /// </summary>
    internal unsafe static int DiagramGetPixelLeft(CQDiagram* a)
    {
        return *(int*)((ulong)a + 866);
    }

    internal unsafe static int DiagramGetPixelRight(CQDiagram* a)
    {
        return *(int*)((ulong)a + 874);
    }

    internal unsafe static int DiagramGetPixelTop(CQDiagram* a)
    {
        return *(int*)((ulong)a + 870);
    }

    internal unsafe static int DiagramGetPixelBottom(CQDiagram* a)
    {
        return *(int*)((ulong)a + 878);
    }

    /// <summary>
    /// Param0 to Param4 are floats at 896 + 4*N. For example, Param2 is at 904.
    /// </summary>
    internal unsafe static float DiagramGetParam0(CQDiagram* a)
    {
        return *(float*)((ulong)a + 896);
    }

    internal unsafe static float DiagramGetParam1(CQDiagram* a)
    {
        return *(float*)((ulong)a + 900);
    }

    internal unsafe static float DiagramGetParam2(CQDiagram* a)
    {
        return *(float*)((ulong)a + 904);
    }

    internal unsafe static float DiagramGetParam3(CQDiagram* a)
    {
        return *(float*)((ulong)a + 908);
    }

    internal unsafe static float DiagramGetParam4(CQDiagram* a)
    {
        return *(float*)((ulong)a + 912);
    }

    /// <summary>
    /// The curve Id is the record's first int.
    /// </summary>
    internal unsafe static int CurveGetId(CQpdCurve* a)
    {
        return *(int*)a;
    }

    /// <summary>
    /// Three shorts at 0, 2 and 4 are followed directly by four floats at 6, 10, 14 and 18, with no
    /// gap between them.
    /// </summary>
    internal unsafe static short AirDeviceDimGetShort0(CQpdAirDeviceDimData* a)
    {
        return *(short*)a;
    }

    internal unsafe static short AirDeviceDimGetShort1(CQpdAirDeviceDimData* a)
    {
        return *(short*)((ulong)a + 2);
    }

    internal unsafe static short AirDeviceDimGetShort2(CQpdAirDeviceDimData* a)
    {
        return *(short*)((ulong)a + 4);
    }

    internal unsafe static float AirDeviceDimGetFloat0(CQpdAirDeviceDimData* a)
    {
        return *(float*)((ulong)a + 6);
    }

    internal unsafe static float AirDeviceDimGetFloat1(CQpdAirDeviceDimData* a)
    {
        return *(float*)((ulong)a + 10);
    }

    internal unsafe static float AirDeviceDimGetFloat2(CQpdAirDeviceDimData* a)
    {
        return *(float*)((ulong)a + 14);
    }

    internal unsafe static float AirDeviceDimGetFloat3(CQpdAirDeviceDimData* a)
    {
        return *(float*)((ulong)a + 18);
    }

    /// <summary>
    /// Value0 to Value5 are shorts at 2*N. For example, Value4 is at 8.
    /// </summary>
    internal unsafe static short RectangleRangeGetValue0(CQpdRectangleRange* a)
    {
        return *(short*)a;
    }

    internal unsafe static short RectangleRangeGetValue1(CQpdRectangleRange* a)
    {
        return *(short*)((ulong)a + 2);
    }

    internal unsafe static short RectangleRangeGetValue2(CQpdRectangleRange* a)
    {
        return *(short*)((ulong)a + 4);
    }

    internal unsafe static short RectangleRangeGetValue3(CQpdRectangleRange* a)
    {
        return *(short*)((ulong)a + 6);
    }

    internal unsafe static short RectangleRangeGetValue4(CQpdRectangleRange* a)
    {
        return *(short*)((ulong)a + 8);
    }

    internal unsafe static short RectangleRangeGetValue5(CQpdRectangleRange* a)
    {
        return *(short*)((ulong)a + 10);
    }

    /// <summary>
    /// The count is a 16-bit value at +3200, sign-extended to int on return, so a stored 0xFFFF
    /// comes back as -1.
    /// </summary>
    internal unsafe static int FanDpPointsGetCount(CQpdFanDpPoints* a)
    {
        return *(short*)((ulong)a + 3200);
    }

    /// <summary>
    /// Uses the same rule as FanDpPointsGetCount, but reads the short at +4000.
    /// </summary>
    internal unsafe static int FanLwPointsGetCount(CQpdFanLwPoints* a)
    {
        return *(short*)((ulong)a + 4000);
    }

    /// <summary>
    /// The first byte is the set flag, and any nonzero value counts as set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ProductCalculatorIsSet(CQpdProductCalculator* a)
    {
        return *(sbyte*)a != 0;
    }

    /// <summary>
    /// Returns the address of the part class id at +1, so a caller can write it in place.
    /// ProductCalculatorGetPartClassId below reads the same 4 bytes by value.
    /// </summary>
    internal unsafe static CQpd.partClassId* ProductCalculatorGetPartClassIdRef(CQpdProductCalculator* a)
    {
        return (CQpd.partClassId*)((ulong)a + 1);
    }

    internal unsafe static CQpd.partClassId ProductCalculatorGetPartClassId(CQpdProductCalculator* a)
    {
        return (CQpd.partClassId)(*(int*)((ulong)a + 1));
    }

    internal unsafe static CWsz* ProductCalculatorGetFirstString(CQpdProductCalculator* a)
    {
        // These accessors return the string object inside the record, not a copy. The Text
        // variants return its characters through WszGetBuffer.
        return (CWsz*)((ulong)a + 5);
    }

    internal unsafe static char* ProductCalculatorGetFirstText(CQpdProductCalculator* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 5));
    }

    internal unsafe static CWsz* ProductCalculatorGetSecondString(CQpdProductCalculator* a)
    {
        return (CWsz*)((ulong)a + 13);
    }

    internal unsafe static char* ProductCalculatorGetSecondText(CQpdProductCalculator* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 13));
    }

    /// <summary>
    /// The language id is a short at +29, between the CWsz strings at 21 and 31.
    /// </summary>
    internal unsafe static short ProductCalculatorGetLanguageId(CQpdProductCalculator* a)
    {
        return *(short*)((ulong)a + 29);
    }

    internal unsafe static void ProductCalculatorSetLanguageId(CQpdProductCalculator* a, short qlgLngId)
    {
        *(short*)((ulong)a + 29) = qlgLngId;
    }

    internal unsafe static CWsz* ProductCalculatorGetThirdString(CQpdProductCalculator* a)
    {
        return (CWsz*)((ulong)a + 31);
    }

    internal unsafe static char* ProductCalculatorGetThirdText(CQpdProductCalculator* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 31));
    }

    internal unsafe static CWsz* ProductCalculatorGetFourthString(CQpdProductCalculator* a)
    {
        return (CWsz*)((ulong)a + 39);
    }

    internal unsafe static char* ProductCalculatorGetFourthText(CQpdProductCalculator* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 39));
    }

    internal unsafe static CWsz* ProductCalculatorGetFifthString(CQpdProductCalculator* a)
    {
        return (CWsz*)((ulong)a + 47);
    }

    internal unsafe static char* ProductCalculatorGetFifthText(CQpdProductCalculator* a)
    {
        return WszGetBuffer((CWsz*)((ulong)a + 47));
    }

    /// <summary>
    /// Copies in record order: the flag byte, the class id, the CWsz strings at 5, 13 and 21, the
    /// language id at 29, the strings at 31, 39 and 47, and the four single bytes at 55 to 58. It
    /// then returns a.
    /// </summary>
    internal unsafe static CQpdProductCalculator* ProductCalculatorAssign(CQpdProductCalculator* a, CQpdProductCalculator* b)
    {
        *(sbyte*)a = *(sbyte*)b;
        *(int*)((ulong)a + 1) = *(int*)((ulong)b + 1);
        WszAssign((CWsz*)((ulong)a + 5), (CWsz*)((ulong)b + 5));
        WszAssign((CWsz*)((ulong)a + 13), (CWsz*)((ulong)b + 13));
        WszAssign((CWsz*)((ulong)a + 21), (CWsz*)((ulong)b + 21));
        *(short*)((ulong)a + 29) = *(short*)((ulong)b + 29);
        WszAssign((CWsz*)((ulong)a + 31), (CWsz*)((ulong)b + 31));
        WszAssign((CWsz*)((ulong)a + 39), (CWsz*)((ulong)b + 39));
        WszAssign((CWsz*)((ulong)a + 47), (CWsz*)((ulong)b + 47));
        *(sbyte*)((ulong)a + 55) = *(sbyte*)((ulong)b + 55);
        *(sbyte*)((ulong)a + 56) = *(sbyte*)((ulong)b + 56);
        *(sbyte*)((ulong)a + 57) = *(sbyte*)((ulong)b + 57);
        *(sbyte*)((ulong)a + 58) = *(sbyte*)((ulong)b + 58);
        return a;
    }

    /// <summary>
    /// Reads the first byte as the set flag, the same way ProductCalculatorIsSet does.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AhuCalculatorIsSet(CQpdAHUCalculator* a)
    {
        return *(sbyte*)a != 0;
    }
}
