/*
 * Reads and writes fields at fixed byte offsets inside unmanaged records passed by pointer. The
 * records are GDI+ wrapper objects, points and vectors stored as three doubles, vertex rings and
 * edge fragment arrays, buffer and internet handle records, and linked model records: variables,
 * coordinate systems, design planes, points and profile points. Pointers and handles are kept as
 * 32-bit ints, so each record's layout assumes 4-byte addresses. A record's getters, setters,
 * Assign and CopyConstruct use the same offsets, so moving a field means changing all of them
 * together. The GDI+ wrappers share one rule: a failing call stores its status in the graphics
 * wrapper as well as returning it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Gdiplus;

internal unsafe partial class Module1
{
    /// <summary>
    /// Takes the native graphics handle from the first int of the graphics wrapper and the matrix
    /// handle from the first int of the matrix wrapper. On a non-Ok status, the status is also
    /// written to the wrapper's int at offset 4. A successful call leaves that field as it was, so
    /// it keeps the last failure.
    /// </summary>
    internal static unsafe Status SetWorldTransform(Graphics* graphics, Matrix* matrix)
    {
        Status result;
        Status status = GdipSetWorldTransform((GpGraphics*)(*(int*)graphics), (GpMatrix*)(*(int*)matrix));
        if (status != Status.Ok)
        {
            *(int*)((byte*)graphics + 4) = (int)status;
            result = status;
        }
        else
        {
            result = Status.Ok;
        }
        return result;
    }

    /// <summary>
    /// Uses the same handle read and failure recording as SetWorldTransform, with no matrix
    /// argument.
    /// </summary>
    internal static unsafe Status ResetWorldTransform(Graphics* graphics)
    {
        Status result;
        Status status = GdipResetWorldTransform((GpGraphics*)(*(int*)graphics));
        if (status != Status.Ok)
        {
            *(int*)((byte*)graphics + 4) = (int)status;
            result = status;
        }
        else
        {
            result = Status.Ok;
        }
        return result;
    }

    /// <summary>
    /// The float rectangle goes to GDI+ unchanged. The pen's native handle is the first int of its
    /// wrapper, and a failure is recorded at offset 4 of the graphics wrapper as in the other
    /// wrappers.
    /// </summary>
    internal static unsafe Status DrawEllipse(Graphics* graphics, Pen* pen, float x, float y, float width, float height)
    {
        Status result;
        Status status = GdipDrawEllipse((GpGraphics*)(*(int*)graphics), (GpPen*)(*(int*)pen), x, y, width, height);
        if (status != Status.Ok)
        {
            *(int*)((byte*)graphics + 4) = (int)status;
            result = status;
        }
        else
        {
            result = Status.Ok;
        }
        return result;
    }

    /// <summary>
    /// Graphics and pen wrappers keep their native handle at offset 0, but the image wrapper keeps
    /// it at offset 4.
    /// </summary>
    internal static unsafe Status DrawImage(Graphics* graphics, Image* image, int x, int y, int width, int height)
    {
        GpImage* imageHandle;
        // A null image wrapper is never dereferenced. A null handle is passed to GDI+ instead, and
        // its returned status is handled like any other.
        if (image != null)
        {
            imageHandle = (GpImage*)(*(int*)((byte*)image + 4));
        }
        else
        {
            imageHandle = null;
        }
        Status result;
        Status status = GdipDrawImageRectI((GpGraphics*)(*(int*)graphics), imageHandle, x, y, width, height);
        if (status != Status.Ok)
        {
            *(int*)((byte*)graphics + 4) = (int)status;
            result = status;
        }
        else
        {
            result = Status.Ok;
        }
        return result;
    }

    /// <summary>
    /// Plain pass-through with no status recording, since no graphics object is involved. The byte
    /// size it reports is what GetImageEncoders expects as its size argument.
    /// </summary>
    internal static unsafe Status GetImageEncodersSize(uint* numEncoders, uint* size)
    {
        return GdipGetImageEncodersSize(numEncoders, size);
    }

    internal static unsafe Status GetImageEncoders(uint numEncoders, uint size, ImageCodecInfo* encoders)
    {
        return GdipGetImageEncoders(numEncoders, size, encoders);
    }

    /// <summary>
    /// Computes the 2D cross product of (p - pLin) and dirLin from x and y only. This equals the
    /// signed perpendicular distance only when dirLin has unit length; otherwise it is scaled by
    /// that length. Example: pLin (0,0), dirLin (1,0), p (0,2) gives 2*0 - (-1)(-2) = -2, so points
    /// left of the direction come out negative.
    /// </summary>
    internal unsafe static double gm_signed_distance_line_p_xy(double* pLin, double* dirLin, double* p)
    {
        return (*(double*)((ulong*)p + 1) - *(double*)((ulong*)pLin + 1) - *(double*)((ulong*)dirLin + 1)) * (*pLin - *p) - (*p - *pLin - *dirLin) * (*(double*)((ulong*)pLin + 1) - *(double*)((ulong*)p + 1));
    }

    /// <summary>
    /// Zeroes the ring record. The count is at offset 0, further ints are at 4, 8 and 12, six
    /// doubles run from 16 to 56, and single bytes sit at 64 to 66. The same pointer is returned so
    /// the call can be chained.
    /// </summary>
    internal unsafe static CGmVertexRing* VertexRingInit(CGmVertexRing* a)
    {
        *(double*)((byte*)a + 32) = 0.0;
        *(double*)((byte*)a + 24) = 0.0;
        *(double*)((byte*)a + 16) = 0.0;
        *(double*)((byte*)a + 56) = 0.0;
        *(double*)((byte*)a + 48) = 0.0;
        *(double*)((byte*)a + 40) = 0.0;
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        *(sbyte*)((byte*)a + 65) = 0;
        *(sbyte*)((byte*)a + 64) = 0;
        *(sbyte*)((byte*)a + 66) = 0;
        *(int*)((byte*)a + 12) = 0;
        return a;
    }

    /// <summary>
    /// The count at offset 0 is the same field that VertexRingNext reads as the ring length.
    /// </summary>
    internal unsafe static int VertexRingCount(CGmVertexRing* a)
    {
        return *(int*)a;
    }

    internal unsafe static int VertexRingArrayCount(CGmVertexRingArray* a)
    {
        return *(int*)a;
    }

    /// <summary>
    /// Stores the address from malloc as a 32-bit int at offset 0. If malloc returns null, the
    /// stored 0 makes AllocatorFree skip the block. A negative nBytes becomes a very large unsigned
    /// request.
    /// </summary>
    internal unsafe static Cgm_allocator* AllocatorInit(Cgm_allocator* a, int nBytes)
    {
        *(int*)a = (int)malloc((uint)nBytes);
        return a;
    }

    /// <summary>
    /// Zeroing the slot after free makes a second call a no-op instead of a double free.
    /// </summary>
    internal unsafe static void AllocatorFree(Cgm_allocator* a)
    {
        uint block = (uint)(*(int*)a);
        if (block != 0u)
        {
            free(block);
            *(int*)a = 0;
        }
    }

    internal unsafe static void* AllocatorData(Cgm_allocator* a)
    {
        return (void*)(*(int*)a);
    }

    /// <summary>
    /// A point is three consecutive doubles x, y, z, and every gm_ helper here uses that layout.
    /// </summary>
    internal unsafe static void gm_ptset(double* p, double x, double y, double z)
    {
        *p = x;
        *(double*)((ulong*)p + 1) = y;
        *(double*)((ulong*)p + 2) = z;
    }

    /// <summary>
    /// The border ring sits at the start of the area record, so the area pointer itself is passed
    /// as the ring and VertexRingAssign's result is returned.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VertexRingAreaSetBorder(CGmVertexRingArea* a, CGmVertexRing* borderVr)
    {
        return VertexRingAssign((CGmVertexRing*)a, borderVr);
    }

    /// <summary>
    /// The holes array lives at byte 67, the same offset VertexRingAreaAddHole appends to.
    /// </summary>
    internal unsafe static CGmVertexRingArray* VertexRingAreaHoles(CGmVertexRingArea* a)
    {
        return (CGmVertexRingArray*)((ulong)((byte*)a) + 67);
    }

    /// <summary>
    /// Zeroes two ints at offsets 0 and 4 and two bytes at offsets 8 and 9, and returns the
    /// pointer.
    /// </summary>
    internal unsafe static CGmEdgeFragment* EdgeFragmentInit(CGmEdgeFragment* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(sbyte*)((byte*)a + 8) = 0;
        *(sbyte*)((byte*)a + 9) = 0;
        return a;
    }

    /// <summary>
    /// Zeroes three ints: the count at offset 0, which EdgeFragmentArrayLast reads, an int at 4,
    /// and the data pointer at 8.
    /// </summary>
    internal unsafe static CGmEdgeFragmentArray* EdgeFragmentArrayInit(CGmEdgeFragmentArray* a)
    {
        *(int*)a = 0;
        *(int*)((byte*)a + 4) = 0;
        *(int*)((byte*)a + 8) = 0;
        return a;
    }

    internal unsafe static CGmEdgeFragment* EdgeFragmentArrayLast(CGmEdgeFragmentArray* a)
    {
        // 1/4 is integer division and yields 0, so this reads the count at offset 0.
        int count = *(int*)((uint*)a + 1 / 4);
        CGmEdgeFragment* result;
        if (count > 0)
        {
            // Elements are 10 bytes, so the last one is at data + (count - 1) * 10. For example, a
            // count of 3 gives data + 20.
            result = (CGmEdgeFragment*)(*(int*)((byte*)a + 8) + count * 10 - 10);
        }
        else
        {
            result = null;
        }
        return result;
    }

    internal unsafe static void EdgeFragmentArrayRemoveLast(CGmEdgeFragmentArray* a)
    {
        // Passes count - 1, the index of the last fragment, to EdgeFragmentArrayRemoveAt.
        EdgeFragmentArrayRemoveAt(a, *(int*)((uint*)a + 1 / 4) - 1);
    }

    /// <summary>
    /// Returns the squared 3D distance with no square root, which is enough for comparing
    /// distances. Example: (0,0,0) and (1,2,2) give 1 + 4 + 4 = 9.
    /// </summary>
    internal unsafe static double gm_dist2(double* p1, double* p2)
    {
        double dx = *p1 - *p2;
        double dy = *(double*)((ulong*)p1 + 1) - *(double*)((ulong*)p2 + 1);
        double dz = *(double*)((ulong*)p1 + 2) - *(double*)((ulong*)p2 + 2);
        return dy * dy + dx * dx + dz * dz;
    }

    /// <summary>
    /// k must not share memory with u or v. k's x component is written first, and the y and z rows
    /// still read the x components of u and v.
    /// </summary>
    internal unsafe static void gm_crossproduct(double* u, double* v, double* k)
    {
        *k = *(double*)((ulong*)v + 2) * *(double*)((ulong*)u + 1) - *(double*)((ulong*)u + 2) * *(double*)((ulong*)v + 1);
        *(double*)((ulong*)k + 1) = *(double*)((ulong*)u + 2) * *v - *u * *(double*)((ulong*)v + 2);
        *(double*)((ulong*)k + 2) = *u * *(double*)((ulong*)v + 1) - *v * *(double*)((ulong*)u + 1);
    }

    /// <summary>
    /// Builds v = p2 - p1, the vector pointing from p1 to p2.
    /// </summary>
    internal unsafe static void gm_vrbuild(double* v, double* p1, double* p2)
    {
        *v = *p2 - *p1;
        *(double*)((ulong*)v + 1) = *(double*)((ulong*)p2 + 1) - *(double*)((ulong*)p1 + 1);
        *(double*)((ulong*)v + 2) = *(double*)((ulong*)p2 + 2) - *(double*)((ulong*)p1 + 2);
    }

    internal unsafe static void gm_ptcpy(double* p, double* pfrom)
    {
        *p = *pfrom;
        *(double*)((ulong*)p + 1) = *(double*)((ulong*)pfrom + 1);
        *(double*)((ulong*)p + 2) = *(double*)((ulong*)pfrom + 2);
    }

    /// <summary>
    /// The record is packed: an int at 0, three doubles at 4, 12 and 20 (not 8-byte aligned), and a
    /// byte at 28.
    /// </summary>
    internal unsafe static CGmPolyVertex* PolyVertexInit(CGmPolyVertex* a)
    {
        *(double*)((byte*)a + 20) = 0.0;
        *(double*)((byte*)a + 12) = 0.0;
        *(double*)((byte*)a + 4) = 0.0;
        *(int*)a = 0;
        *(sbyte*)((byte*)a + 28) = 0;
        return a;
    }

    internal unsafe static CGmVertexRing* VertexRingAreaBorder(CGmVertexRingArea* a)
    {
        return (CGmVertexRing*)a;
    }

    internal unsafe static int VertexRingAreaArrayCount(CGmVertexRingAreaArray* a)
    {
        return *(int*)a;
    }

    /// <summary>
    /// Same as gm_dist2 but ignores z. Example: (0,0) and (3,4) give 25.
    /// </summary>
    internal unsafe static double gm_dist2_xy(double* p1, double* p2)
    {
        double dx = *p1 - *p2;
        double dy = *(double*)((ulong*)p1 + 1) - *(double*)((ulong*)p2 + 1);
        return dy * dy + dx * dx;
    }

    /// <summary>
    /// Uses x and y only; any z components are ignored.
    /// </summary>
    internal unsafe static double gm_dotproduct_xy(double* u, double* v)
    {
        return *(double*)((ulong*)u + 1) * *(double*)((ulong*)v + 1) + *u * *v;
    }

    /// <summary>
    /// Steps to the next vertex index with wraparound. With a count of 4, index 3 goes back to 0.
    /// With a count of 0, count - 1 is -1, so index 0 also returns 0.
    /// </summary>
    internal unsafe static int VertexRingNext(CGmVertexRing* a, int i)
    {
        int result;
        // 1/4 is integer division and evaluates to 0, so this compares against the count at offset
        // 0.
        if (i < *(int*)((uint*)a + 1 / 4) - 1)
        {
            result = i + 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VertexRingAreaAddHole(CGmVertexRingArea* a, CGmVertexRing* holeVr)
    {
        return VertexRingArrayAdd((CGmVertexRingArray*)((ulong)((byte*)a) + 67), holeVr);
    }

    /// <summary>
    /// The node holds two 16-bit ids at byte offsets 2 and 4, the same offsets
    /// gm_sysnode_set_objIds writes.
    /// </summary>
    internal unsafe static void gm_sysnode_get_objIds(gm_node* nod, short* id1, short* id2)
    {
        *id1 = *(short*)((byte*)nod + 2);
        *id2 = *(short*)((byte*)nod + 4);
    }

    /// <summary>
    /// The chained assignment writes 0 into x, then y, then z.
    /// </summary>
    internal unsafe static void gm_ptclr(double* p)
    {
        *(double*)((ulong*)p + 2) = (*(double*)((ulong*)p + 1) = (*p = 0.0));
    }

    /// <summary>
    /// The frame is six doubles: the origin's x and y, the x axis ux, and a y axis made by turning
    /// ux 90 degrees counterclockwise to (-ux.y, ux.x). The two transforms are exact inverses only
    /// when ux has unit length.
    /// </summary>
    internal unsafe static void gm_xycs_init(gm_xycoordsystem* cs, double* po, double* ux)
    {
        *(double*)cs = *po;
        *(double*)((ulong*)cs + 1) = *(double*)((ulong*)po + 1);
        *(double*)((ulong*)cs + 2) = *ux;
        *(double*)((ulong*)cs + 3) = *(double*)((ulong*)ux + 1);
        *(double*)((ulong*)cs + 4) = -*(double*)((ulong*)ux + 1);
        *(double*)((ulong*)cs + 5) = *ux;
    }

    /// <summary>
    /// Projects p - origin onto both axes and writes only pcs's x and y, so pcs's z is left
    /// untouched. Example: origin (1,1), ux (0,1), p (1,3) gives d (0,2), so pcs = (2, 0).
    /// </summary>
    internal unsafe static void gm_xycs_trans_p_to(gm_xycoordsystem* cs, double* p, double* pcs)
    {
        double dx = *p - *(double*)cs;
        double dy = *(double*)((ulong*)p + 1) - *(double*)((ulong*)cs + 1);
        *pcs = *(double*)((ulong*)cs + 3) * dy + *(double*)((ulong*)cs + 2) * dx;
        *(double*)((ulong*)pcs + 1) = *(double*)((ulong*)cs + 5) * dy + *(double*)((ulong*)cs + 4) * dx;
    }

    /// <summary>
    /// Computes origin + pcs.x*ux + pcs.y*uy. Continuing the example, (2,0) maps back to (0 + 0 +
    /// 1, 0 + 2 + 1) = (1,3). p's z is not written.
    /// </summary>
    internal unsafe static void gm_xycs_trans_p_from(gm_xycoordsystem* cs, double* pcs, double* p)
    {
        *p = *(double*)((ulong*)cs + 4) * *(double*)((ulong*)pcs + 1) + *(double*)((ulong*)cs + 2) * *pcs + *(double*)cs;
        *(double*)((ulong*)p + 1) = *(double*)((ulong*)cs + 5) * *(double*)((ulong*)pcs + 1) + *(double*)((ulong*)cs + 3) * *pcs + *(double*)((ulong*)cs + 1);
    }

    /// <summary>
    /// Absolute value of gm_signed_distance_line_p_xy, with the same caveat that the result is
    /// scaled by dirLin's length unless that length is 1.
    /// </summary>
    internal unsafe static double gm_distance_line_p_xy(double* pLin, double* dirLin, double* p)
    {
        return Math.Abs((*(double*)((ulong*)p + 1) - *(double*)((ulong*)pLin + 1) - *(double*)((ulong*)dirLin + 1)) * (*pLin - *p) - (*p - *pLin - *dirLin) * (*(double*)((ulong*)pLin + 1) - *(double*)((ulong*)p + 1)));
    }

    internal unsafe static double gm_dotproduct(double* u, double* v)
    {
        return *(double*)((ulong*)u + 1) * *(double*)((ulong*)v + 1) + *u * *v + *(double*)((ulong*)u + 2) * *(double*)((ulong*)v + 2);
    }

    internal unsafe static void gm_vrcpy(double* v, double* vfrom)
    {
        *v = *vfrom;
        *(double*)((ulong*)v + 1) = *(double*)((ulong*)vfrom + 1);
        *(double*)((ulong*)v + 2) = *(double*)((ulong*)vfrom + 2);
    }

    /// <summary>
    /// Negates in place, so v's previous contents are lost.
    /// </summary>
    internal unsafe static void gm_vrnegate(double* v)
    {
        *v = -*v;
        *(double*)((ulong*)v + 1) = -*(double*)((ulong*)v + 1);
        *(double*)((ulong*)v + 2) = -*(double*)((ulong*)v + 2);
    }

    internal unsafe static void gm_sysnode_set_objIds(gm_node* nod, short id1, short id2)
    {
        *(short*)((byte*)nod + 2) = id1;
        *(short*)((byte*)nod + 4) = id2;
    }

    /// <summary>
    /// Tests only the double at offset 16 against -0.9999. The tolerance lets nearly -1 values
    /// pass: -1.0 and -0.99995 return 1, while -0.9999 itself returns 0.
    /// </summary>
    internal unsafe static int gm_is_planeye(gm_eyeinfo* eye)
    {
        int result;
        if (*(double*)((ulong*)eye + 2) < -0.9999)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Each component reads only its own index of pfrom, so p may be the same memory as pfrom. The
    /// point moves exactly dist only when dirUnit has unit length.
    /// </summary>
    internal unsafe static void gm_ptmove_unitv(double* p, double* pfrom, double* dirUnit, double dist)
    {
        *p = *dirUnit * dist + *pfrom;
        *(double*)((ulong*)p + 1) = *(double*)((ulong*)dirUnit + 1) * dist + *(double*)((ulong*)pfrom + 1);
        *(double*)((ulong*)p + 2) = *(double*)((ulong*)dirUnit + 2) * dist + *(double*)((ulong*)pfrom + 2);
    }

    /// <summary>
    /// Forwards the wide-character paths to the Win32 MoveFileW call and returns its
    /// nonzero-on-success result unchanged.
    /// </summary>
    internal unsafe static int MoveFile(char* lpExistingFileName, char* lpNewFileName)
    {
        return MoveFileW(lpExistingFileName, lpNewFileName);
    }

    /// <summary>
    /// Returns the address of the int at offset 12 so a caller can update it in place. The data
    /// pointer is at offset 0 and the length at 8.
    /// </summary>
    internal unsafe static int* QiBufSizePtr(CQiBuf* a)
    {
        return (int*)((byte*)a + 12);
    }

    internal unsafe static byte* QiBufData(CQiBuf* a)
    {
        return (byte*)(*(int*)a);
    }

    /// <summary>
    /// Reads the same field as QiBufData; the two differ only in name.
    /// </summary>
    internal unsafe static byte* QiBufDataConst(CQiBuf* a)
    {
        return (byte*)(*(int*)a);
    }

    /// <summary>
    /// (uint*)a + 8/4 moves two uints, i.e. 8 bytes, to the length field.
    /// </summary>
    internal unsafe static int QiBufLength(CQiBuf* a)
    {
        return *(int*)((uint*)a + 8 / 4);
    }

    internal unsafe static void* InetHandleGet(CQinetHandle* a)
    {
        return (void*)(*(int*)a);
    }

    /// <summary>
    /// Returns the address of the handle slot at offset 0, so an API taking an output handle can
    /// fill it directly.
    /// </summary>
    internal unsafe static void** InetHandleAddress(CQinetHandle* a)
    {
        return (void**)a;
    }

    internal unsafe static void* InetHandleGetConst(CQinetHandle* a)
    {
        return (void*)(*(int*)a);
    }

    /// <summary>
    /// Valid only means the stored handle is nonzero; nothing else about the handle is checked.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool InetHandleIsValid(CQinetHandle* a)
    {
        int isValid;
        if (((int*)a)[0 / 4] == 0)
        {
            isValid = 0;
        }
        else
        {
            isValid = 1;
        }
        return isValid != 0;
    }

    /// <summary>
    /// The session handle sits at byte 200 of the record (50 uints in).
    /// </summary>
    internal unsafe static void* InetSessionHandle(CQinet* a)
    {
        return (void*)(*(int*)((uint*)a + 200 / 4));
    }

    internal unsafe static int XmlTagField20(CQXmlTag* a)
    {
        return *(int*)((uint*)a + 20 / 4);
    }

    internal unsafe static int XmlTagField8(CQXmlTag* a)
    {
        return *(int*)((uint*)a + 8 / 4);
    }

    internal unsafe static int XmlTagField12(CQXmlTag* a)
    {
        return *(int*)((uint*)a + 12 / 4);
    }

    /// <summary>
    /// The base record is placed at byte 7, an address that is not 4-byte aligned.
    /// </summary>
    internal unsafe static Qbase.CQbase* LgBase(CQlg* a)
    {
        return (Qbase.CQbase*)((byte*)a + 7);
    }

    /// <summary>
    /// ccBuf counts characters, not bytes, and must be at least 1. After the copy, index ccBuf - 1
    /// is forced to 0. For example, with ccBuf 16, element 15 becomes the terminator.
    /// </summary>
    internal unsafe static void qm_setWsz(char* wsz, char* wszFrom, int ccBuf)
    {
        wcscpy_s(wsz, (uint)ccBuf, wszFrom);
        ((ushort*)wsz)[ccBuf * 2 / 2 - 1] = 0;
    }

    internal unsafe static int GwArrayCount(CGwArray* a)
    {
        return *(int*)((uint*)a + 4 / 4);
    }

    /// <summary>
    /// Writes five floats: 1, 999999, 1, 1 and 999999, at offsets 0 through 16.
    /// </summary>
    internal unsafe static qm_distance_limits* DistanceLimitsInit(qm_distance_limits* a)
    {
        *(float*)a = 1f;
        *(float*)((byte*)a + 4) = 999999f;
        *(float*)((byte*)a + 8) = 1f;
        *(float*)((byte*)a + 12) = 1f;
        *(float*)((byte*)a + 16) = 999999f;
        return a;
    }

    /// <summary>
    /// Parameter definitions are 74-byte elements whose base address is stored at byte 2554 of the
    /// model. For example, index 2 gives base + 148. No bounds check is done.
    /// </summary>
    internal unsafe static qm_paramdeftype* qm_pardef_at(qmodel* m, int i)
    {
        return (qm_paramdeftype*)(i * 74 + *(int*)((byte*)m + 2554));
    }

    internal unsafe static CQmrVariable* VariableNext(CQmrVariable* a)
    {
        return (CQmrVariable*)(*(int*)a);
    }

    /// <summary>
    /// Variable layout: next pointer at 0, name string at 4, value type byte at 12, flag byte at
    /// 13, and value double at 14, which is not 8-byte aligned.
    /// </summary>
    internal unsafe static char* VariableName(CQmrVariable* a)
    {
        return WszGetText((CWsz*)((byte*)a + 4));
    }

    internal unsafe static CQmrVariable.valueTypeId VariableValueType(CQmrVariable* a)
    {
        return (CQmrVariable.valueTypeId)(*(sbyte*)((byte*)a + 12));
    }

    internal unsafe static double VariableValue(CQmrVariable* a)
    {
        return *(double*)((byte*)a + 14);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool VariableFlag(CQmrVariable* a)
    {
        // Any nonzero byte reads as true. VariableSetFlag writes a C# bool into the same byte.
        return *(byte*)((ulong)((byte*)a) + 13) > 0;
    }

    internal unsafe static void VariableSetNext(CQmrVariable* a, CQmrVariable* next)
    {
        *(int*)a = (int)next;
    }

    internal unsafe static void VariableSetValueType(CQmrVariable* a, sbyte id)
    {
        *(byte*)((ulong)((byte*)a) + 12) = (byte)id;
    }

    internal unsafe static void VariableSetFlag(CQmrVariable* a, [MarshalAs(UnmanagedType.U1)] bool b)
    {
        *((bool*)((byte*)a) + 13) = b;
    }

    internal unsafe static void VariableSetValue(CQmrVariable* a, double v)
    {
        *(double*)((byte*)a + 14) = v;
    }

    internal unsafe static void VariableClearName(CQmrVariable* a)
    {
        WszClear((CWsz*)((byte*)a + 4));
    }

    /// <summary>
    /// Copies the next pointer as well, so afterwards a points to b's successor. The name uses
    /// WszAssign (assignment), which expects a to hold a live string already.
    /// </summary>
    internal unsafe static CQmrVariable* VariableAssign(CQmrVariable* a, CQmrVariable* b)
    {
        *(int*)a = *(int*)b;
        WszAssign((CWsz*)((byte*)a + 4), (CWsz*)((byte*)b + 4));
        *(byte*)((ulong)((byte*)a) + 12) = *(byte*)((ulong)((byte*)b) + 12);
        *((bool*)((byte*)a) + 13) = *((bool*)((byte*)b) + 13);
        *(double*)((byte*)a + 14) = *(double*)((byte*)b + 14);
        return a;
    }

    internal unsafe static CQmrCoordSystem* CoordSystemNext(CQmrCoordSystem* a)
    {
        return (CQmrCoordSystem*)(*(int*)a);
    }

    internal unsafe static int CoordSystemId(CQmrCoordSystem* a)
    {
        return *(int*)((uint*)a + 4 / 4);
    }

    /// <summary>
    /// Coordinate system layout: next at 0, id at 4, origin doubles at 8 to 31, X axis at 32 to 55,
    /// Y axis at 56 to 79, id array at 80, flag bytes at 92 to 94, and text strings at 95, 103 and
    /// 111.
    /// </summary>
    internal unsafe static CGmPoint* CoordSystemOrigin(CQmrCoordSystem* a)
    {
        return (CGmPoint*)((byte*)a + 8);
    }

    internal unsafe static CGmVector* CoordSystemAxisX(CQmrCoordSystem* a)
    {
        return (CGmVector*)((byte*)a + 32);
    }

    internal unsafe static CGmVector* CoordSystemAxisY(CQmrCoordSystem* a)
    {
        return (CGmVector*)((byte*)a + 56);
    }

    internal unsafe static char* CoordSystemText1(CQmrCoordSystem* a)
    {
        return WszGetText((CWsz*)((byte*)a + 95));
    }

    internal unsafe static char* CoordSystemText2(CQmrCoordSystem* a)
    {
        return WszGetText((CWsz*)((byte*)a + 103));
    }

    internal unsafe static char* CoordSystemText3(CQmrCoordSystem* a)
    {
        return WszGetText((CWsz*)((byte*)a + 111));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CoordSystemHasIds(CQmrCoordSystem* a)
    {
        // Reads the first int of the id array at offset 80 and reports true only when it is
        // positive.
        return *(int*)((uint*)a + 80 / 4) > 0;
    }

    internal unsafe static CInt32Array* CoordSystemIds(CQmrCoordSystem* a)
    {
        // CoordSystemIdsConst returns the same address; the two differ only in name.
        return (CInt32Array*)((byte*)a + 80);
    }

    internal unsafe static CInt32Array* CoordSystemIdsConst(CQmrCoordSystem* a)
    {
        return (CInt32Array*)((byte*)a + 80);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CoordSystemFlag1(CQmrCoordSystem* a)
    {
        return *(byte*)((ulong)((byte*)a) + 92) > 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CoordSystemFlag2(CQmrCoordSystem* a)
    {
        return *(byte*)((ulong)((byte*)a) + 93) > 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool CoordSystemFlag3(CQmrCoordSystem* a)
    {
        return *(byte*)((ulong)((byte*)a) + 94) > 0;
    }

    internal unsafe static void CoordSystemSetNext(CQmrCoordSystem* a, CQmrCoordSystem* next)
    {
        *(int*)a = (int)next;
    }

    internal unsafe static void CoordSystemSetId(CQmrCoordSystem* a, int id)
    {
        *(int*)((uint*)a + 4 / 4) = id;
    }

    internal unsafe static void CoordSystemSetOrigin(CQmrCoordSystem* a, CGmPoint* p)
    {
        *(double*)((byte*)a + 8) = *(double*)p;
        *(double*)((byte*)a + 16) = *(double*)((ulong*)p + 1);
        *(double*)((byte*)a + 24) = *(double*)((ulong*)p + 2);
    }

    internal unsafe static void CoordSystemSetAxisX(CQmrCoordSystem* a, CGmVector* vx)
    {
        *(double*)((byte*)a + 32) = *(double*)vx;
        *(double*)((byte*)a + 40) = *(double*)((ulong*)vx + 1);
        *(double*)((byte*)a + 48) = *(double*)((ulong*)vx + 2);
    }

    internal unsafe static void CoordSystemSetAxisY(CQmrCoordSystem* a, CGmVector* vy)
    {
        *(double*)((byte*)a + 56) = *(double*)vy;
        *(double*)((byte*)a + 64) = *(double*)((ulong*)vy + 1);
        *(double*)((byte*)a + 72) = *(double*)((ulong*)vy + 2);
    }

    internal unsafe static void CoordSystemSetFlag1(CQmrCoordSystem* a, [MarshalAs(UnmanagedType.U1)] bool b)
    {
        *((bool*)((byte*)a) + 92) = b;
    }

    internal unsafe static void CoordSystemSetFlag2(CQmrCoordSystem* a, [MarshalAs(UnmanagedType.U1)] bool b)
    {
        *((bool*)((byte*)a) + 93) = b;
    }

    internal unsafe static void CoordSystemSetFlag3(CQmrCoordSystem* a, [MarshalAs(UnmanagedType.U1)] bool b)
    {
        *((bool*)((byte*)a) + 94) = b;
    }

    /// <summary>
    /// The next pointer is copied too, so a ends up linked to b's successor rather than keeping its
    /// own.
    /// </summary>
    internal unsafe static CQmrCoordSystem* CoordSystemAssign(CQmrCoordSystem* a, CQmrCoordSystem* b)
    {
        *(int*)a = *(int*)b;
        *(int*)((uint*)a + 4 / 4) = *(int*)((uint*)b + 4 / 4);
        *(double*)((byte*)a + 8) = *(double*)((byte*)b + 8);
        *(double*)((byte*)a + 16) = *(double*)((byte*)b + 16);
        *(double*)((byte*)a + 24) = *(double*)((byte*)b + 24);
        *(double*)((byte*)a + 32) = *(double*)((byte*)b + 32);
        *(double*)((byte*)a + 40) = *(double*)((byte*)b + 40);
        *(double*)((byte*)a + 48) = *(double*)((byte*)b + 48);
        *(double*)((byte*)a + 56) = *(double*)((byte*)b + 56);
        *(double*)((byte*)a + 64) = *(double*)((byte*)b + 64);
        *(double*)((byte*)a + 72) = *(double*)((byte*)b + 72);
        // The id array is assigned with Int32ArrayAssign rather than copied bytewise, so element
        // storage is handled by Int32ArrayAssign.
        Int32ArrayAssign((CInt32Array*)((byte*)a + 80), (CInt32Array*)((byte*)b + 80));
        *(byte*)((ulong)((byte*)a) + 92) = *(byte*)((ulong)((byte*)b) + 92);
        *((bool*)((byte*)a) + 93) = *((bool*)((byte*)b) + 93);
        *((bool*)((byte*)a) + 94) = *((bool*)((byte*)b) + 94);
        // The three text strings are 8 bytes apart and are assigned through WszAssign, which
        // expects a's strings to be live already.
        WszAssign((CWsz*)((byte*)a + 95), (CWsz*)((byte*)b + 95));
        WszAssign((CWsz*)((byte*)a + 103), (CWsz*)((byte*)b + 103));
        WszAssign((CWsz*)((byte*)a + 111), (CWsz*)((byte*)b + 111));
        return a;
    }

    internal unsafe static CQmrDsgPlane* DsgPlaneNext(CQmrDsgPlane* a)
    {
        return (CQmrDsgPlane*)(*(int*)a);
    }

    /// <summary>
    /// Design plane layout: next at 0, id at 4, two reference ids at 8 and 12, direction at 16,
    /// point doubles at 20 to 43, normal doubles at 44 to 67, value at 68, and name string at 76.
    /// </summary>
    internal unsafe static int DsgPlaneId(CQmrDsgPlane* a)
    {
        return *(int*)((uint*)a + 4 / 4);
    }

    internal unsafe static int DsgPlaneRefId1(CQmrDsgPlane* a)
    {
        return *(int*)((uint*)a + 8 / 4);
    }

    internal unsafe static int DsgPlaneRefId2(CQmrDsgPlane* a)
    {
        return *(int*)((uint*)a + 12 / 4);
    }

    internal unsafe static CQmrDsgPlane.planeDirectionId DsgPlaneDirection(CQmrDsgPlane* a)
    {
        return (CQmrDsgPlane.planeDirectionId)(*(int*)((uint*)a + 16 / 4));
    }

    internal unsafe static double DsgPlaneValue(CQmrDsgPlane* a)
    {
        return *(double*)((byte*)a + 68);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool DsgPlaneHasName(CQmrDsgPlane* a)
    {
        int hasName;
        // True when WszGetAt returns nonzero for index 0 of the name.
        if (WszGetAt((CWsz*)((byte*)a + 76), 0) == 0)
        {
            hasName = 0;
        }
        else
        {
            hasName = 1;
        }
        return hasName != 0;
    }

    internal unsafe static char* DsgPlaneName(CQmrDsgPlane* a)
    {
        return WszGetText((CWsz*)((byte*)a + 76));
    }

    /// <summary>
    /// Copies the stored point into the caller's b and returns b, leaving the record unchanged.
    /// DsgPlaneNormal does the same for the normal.
    /// </summary>
    internal unsafe static CGmPoint* DsgPlanePoint(CQmrDsgPlane* a, CGmPoint* b)
    {
        *(double*)b = *(double*)((byte*)a + 20);
        *(double*)((ulong*)b + 1) = *(double*)((byte*)a + 28);
        *(double*)((ulong*)b + 2) = *(double*)((byte*)a + 36);
        return b;
    }

    internal unsafe static CGmVector* DsgPlaneNormal(CQmrDsgPlane* a, CGmVector* b)
    {
        *(double*)b = *(double*)((byte*)a + 44);
        *(double*)((ulong*)b + 1) = *(double*)((byte*)a + 52);
        *(double*)((ulong*)b + 2) = *(double*)((byte*)a + 60);
        return b;
    }

    internal unsafe static void DsgPlaneSetNext(CQmrDsgPlane* a, CQmrDsgPlane* next)
    {
        *(int*)a = (int)next;
    }

    internal unsafe static void DsgPlaneSetId(CQmrDsgPlane* a, int id)
    {
        *(int*)((uint*)a + 4 / 4) = id;
    }

    internal unsafe static void DsgPlaneSetRefId1(CQmrDsgPlane* a, int id)
    {
        *(int*)((uint*)a + 8 / 4) = id;
    }

    internal unsafe static void DsgPlaneSetRefId2(CQmrDsgPlane* a, int id)
    {
        *(int*)((uint*)a + 12 / 4) = id;
    }

    internal unsafe static void DsgPlaneSetDirection(CQmrDsgPlane* a, CQmrDsgPlane.planeDirectionId id)
    {
        *(int*)((uint*)a + 16 / 4) = (int)id;
    }

    internal unsafe static void DsgPlaneSetValue(CQmrDsgPlane* a, double cv)
    {
        *(double*)((byte*)a + 68) = cv;
    }

    internal unsafe static void DsgPlaneClearName(CQmrDsgPlane* a)
    {
        WszClear((CWsz*)((byte*)a + 76));
    }

    /// <summary>
    /// Fills a from b, including the next pointer, for use on memory that holds no live name yet.
    /// DsgPlaneAssign is for a record that is already built.
    /// </summary>
    [SpecialName]
    internal unsafe static CQmrDsgPlane* DsgPlaneCopyConstruct(CQmrDsgPlane* a, CQmrDsgPlane* b)
    {
        *(int*)a = *(int*)b;
        *(int*)((uint*)a + 4 / 4) = *(int*)((uint*)b + 4 / 4);
        *(int*)((uint*)a + 8 / 4) = *(int*)((uint*)b + 8 / 4);
        *(int*)((uint*)a + 12 / 4) = *(int*)((uint*)b + 12 / 4);
        *(int*)((uint*)a + 16 / 4) = *(int*)((uint*)b + 16 / 4);
        // normal addresses the normal at byte 44 (11 ints in), and point the point at 20.
        CGmVector* normal = (CGmVector*)((uint*)a + 44 / 4);
        CGmPoint* point = (CGmPoint*)((byte*)a + 20);
        *(double*)point = *(double*)((byte*)b + 20);
        *(double*)((ulong*)point + 1) = *(double*)((byte*)b + 28);
        *(double*)((ulong*)point + 2) = *(double*)((byte*)b + 36);
        *(double*)normal = *(double*)((byte*)b + 44);
        *(double*)((ulong*)normal + 1) = *(double*)((byte*)b + 52);
        *(double*)((ulong*)normal + 2) = *(double*)((byte*)b + 60);
        *(double*)((byte*)a + 68) = *(double*)((byte*)b + 68);
        // WszInit builds the name fresh from b's. WszAssign here would treat the uninitialised
        // bytes at 76 as an existing string.
        WszInit((CWsz*)((byte*)a + 76), (CWsz*)((byte*)b + 76));
        return a;
    }

    /// <summary>
    /// Same field copies as DsgPlaneCopyConstruct, but the name goes through WszAssign onto a's
    /// live string. The next pointer is also overwritten with b's.
    /// </summary>
    internal unsafe static CQmrDsgPlane* DsgPlaneAssign(CQmrDsgPlane* a, CQmrDsgPlane* b)
    {
        *(int*)a = *(int*)b;
        *(int*)((uint*)a + 4 / 4) = *(int*)((uint*)b + 4 / 4);
        *(int*)((uint*)a + 8 / 4) = *(int*)((uint*)b + 8 / 4);
        *(int*)((uint*)a + 12 / 4) = *(int*)((uint*)b + 12 / 4);
        *(int*)((uint*)a + 16 / 4) = *(int*)((uint*)b + 16 / 4);
        *(double*)((byte*)a + 20) = *(double*)((byte*)b + 20);
        *(double*)((byte*)a + 28) = *(double*)((byte*)b + 28);
        *(double*)((byte*)a + 36) = *(double*)((byte*)b + 36);
        *(double*)((byte*)a + 44) = *(double*)((byte*)b + 44);
        *(double*)((byte*)a + 52) = *(double*)((byte*)b + 52);
        *(double*)((byte*)a + 60) = *(double*)((byte*)b + 60);
        *(double*)((byte*)a + 68) = *(double*)((byte*)b + 68);
        WszAssign((CWsz*)((byte*)a + 76), (CWsz*)((byte*)b + 76));
        return a;
    }

    /// <summary>
    /// QmrPoint stores x, y, z as the first three doubles and the id array at byte 24.
    /// QmrPointPoint does the same copy but returns its target.
    /// </summary>
    internal unsafe static void QmrPointGet(CQmrPoint* a, CGmPoint* p)
    {
        *(double*)p = *(double*)a;
        *(double*)((ulong*)p + 1) = *(double*)((ulong*)a + 1);
        *(double*)((ulong*)p + 2) = *(double*)((ulong*)a + 2);
    }

    internal unsafe static CGmPoint* QmrPointPoint(CQmrPoint* a, CGmPoint* b)
    {
        *(double*)b = *(double*)a;
        *(double*)((ulong*)b + 1) = *(double*)((ulong*)a + 1);
        *(double*)((ulong*)b + 2) = *(double*)((ulong*)a + 2);
        return b;
    }

    internal unsafe static CInt32Array* QmrPointIds(CQmrPoint* a)
    {
        return (CInt32Array*)((byte*)a + 24);
    }

    internal unsafe static CInt32Array* QmrPointIdsConst(CQmrPoint* a)
    {
        return (CInt32Array*)((byte*)a + 24);
    }

    internal unsafe static void QmrPointSet(CQmrPoint* a, CGmPoint* p)
    {
        *(double*)a = *(double*)p;
        *(double*)((ulong*)a + 1) = *(double*)((ulong*)p + 1);
        *(double*)((ulong*)a + 2) = *(double*)((ulong*)p + 2);
    }

    /// <summary>
    /// Clears only the id array; the coordinates stay as they were.
    /// </summary>
    internal unsafe static void QmrPointClearIds(CQmrPoint* a)
    {
        Int32ArrayClear((CInt32Array*)((byte*)a + 24));
    }

    /// <summary>
    /// Construction path: the id array is built with Int32ArrayInit, whereas QmrPointAssign uses
    /// Int32ArrayAssign on an existing array.
    /// </summary>
    [SpecialName]
    internal unsafe static CQmrPoint* QmrPointCopyConstruct(CQmrPoint* a, CQmrPoint* b)
    {
        *(double*)a = *(double*)b;
        *(double*)((ulong*)a + 1) = *(double*)((ulong*)b + 1);
        *(double*)((ulong*)a + 2) = *(double*)((ulong*)b + 2);
        Int32ArrayInit((CInt32Array*)((byte*)a + 24), (CInt32Array*)((byte*)b + 24));
        return a;
    }

    /// <summary>
    /// Assignment path for an existing point: the ids go through Int32ArrayAssign onto a's live
    /// array.
    /// </summary>
    internal unsafe static CQmrPoint* QmrPointAssign(CQmrPoint* a, CQmrPoint* b)
    {
        *(double*)a = *(double*)b;
        *(double*)((ulong*)a + 1) = *(double*)((ulong*)b + 1);
        *(double*)((ulong*)a + 2) = *(double*)((ulong*)b + 2);
        Int32ArrayAssign((CInt32Array*)((byte*)a + 24), (CInt32Array*)((byte*)b + 24));
        return a;
    }

    /// <summary>
    /// Profile points keep their next pointer at byte 36, with the type at 40, value at 44 and name
    /// at 52. Offsets 0 to 35 are not touched by these helpers.
    /// </summary>
    internal unsafe static CQmrProfilePoint* ProfilePointNext(CQmrProfilePoint* a)
    {
        return (CQmrProfilePoint*)(*(int*)((byte*)a + 36));
    }

    internal unsafe static CQmrProfilePoint.profilePointTypeId ProfilePointType(CQmrProfilePoint* a)
    {
        return (CQmrProfilePoint.profilePointTypeId)(*(int*)((uint*)a + 40 / 4));
    }

    internal unsafe static double ProfilePointValue(CQmrProfilePoint* a)
    {
        return *(double*)((byte*)a + 44);
    }

    internal unsafe static char* ProfilePointName(CQmrProfilePoint* a)
    {
        return WszGetText((CWsz*)((byte*)a + 52));
    }

    /// <summary>
    /// Writes the same offset 36 that ProfilePointNext reads, so this is how points are linked.
    /// </summary>
    internal unsafe static void ProfilePointSetNext(CQmrProfilePoint* a, CQmrProfilePoint* next)
    {
        *(int*)((uint*)a + 36 / 4) = (int)next;
    }

    internal unsafe static void ProfilePointSetType(CQmrProfilePoint* a, CQmrProfilePoint.profilePointTypeId id)
    {
        *(int*)((uint*)a + 40 / 4) = (int)id;
    }

    /// <summary>
    /// Writes the double at offset 44 that ProfilePointValue reads back.
    /// </summary>
    internal unsafe static void ProfilePointSetValue(CQmrProfilePoint* a, double v)
    {
        *(double*)((byte*)a + 44) = v;
    }
}
