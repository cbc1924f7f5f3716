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
    /// Reads the CWsz string stored 13 bytes into the calculator.
    /// </summary>
    internal static unsafe char* dsq(CQpdAHUCalculator* a) { return WszGetBuffer((CWsz*)((System.IntPtr)(void*)a + 13)); }
    internal static unsafe void dsr(CQpdAHUCalculator* a) { eme((CQpdProductCalculator*)a); }
    /// <summary>
    /// The type id is the short at offset 0. dsw and dsy both write the short at offset 2, which
    /// dsx reads back as a part class id.
    /// </summary>
    internal static unsafe short dsu(CQpdProductSearchItem* a) { return *(short*)a; }
    internal static unsafe void dsv(CQpdProductSearchItem* a, short typeId) { *(short*)a = typeId; }
    internal static unsafe void dsw(CQpdProductSearchItem* a, CQpd.disciplineId dId) { *(short*)((System.IntPtr)(void*)a + 2) = (short)dId; }
    internal static unsafe CQpd.partClassId dsx(CQpdProductSearchItem* a) { return (CQpd.partClassId)(*(short*)((System.IntPtr)(void*)a + 2)); }
    internal static unsafe void dsy(CQpdProductSearchItem* a, short pcId) { *(short*)((System.IntPtr)(void*)a + 2) = pcId; }
    internal static unsafe short dsz(CQpdProductSearchItem* a) { return *(short*)((System.IntPtr)(void*)a + 4); }
    internal static unsafe void dta(CQpdProductSearchItem* a, short sm) { *(short*)((System.IntPtr)(void*)a + 4) = sm; }
    internal static unsafe char* dtb(CQpdProductSearchItem* a) { return WszGetBuffer((CWsz*)((System.IntPtr)(void*)a + 40)); }
    internal static unsafe void dtc(CQpdProductSearchItem* a, char* wszCode) { elr((CWsz*)((System.IntPtr)(void*)a + 40), wszCode); }
    internal static unsafe char* dtd(CQpdProductSearchItem* a) { return WszGetBuffer((CWsz*)((System.IntPtr)(void*)a + 48)); }
    internal static unsafe void dte(CQpdProductSearchItem* a, char* wszDesc) { elr((CWsz*)((System.IntPtr)(void*)a + 48), wszDesc); }
    internal static unsafe short dtf(CQpdProductSearchItem* a) { return *(short*)((System.IntPtr)(void*)a + 14); }

    /// <summary>
    /// Copies field by field: eight shorts at offsets 0–14, then five CWsz strings at 16–48 through
    /// eld. A raw memory copy would share the string storage between a and b.
    /// </summary>
    internal static unsafe CQpdProductSearchItem* dti(CQpdProductSearchItem* a, CQpdProductSearchItem* b)
    {
        *(short*)((System.IntPtr)(void*)a + 0) = *(short*)((System.IntPtr)(void*)b + 0);
        *(short*)((System.IntPtr)(void*)a + 2) = *(short*)((System.IntPtr)(void*)b + 2);
        *(short*)((System.IntPtr)(void*)a + 4) = *(short*)((System.IntPtr)(void*)b + 4);
        *(short*)((System.IntPtr)(void*)a + 6) = *(short*)((System.IntPtr)(void*)b + 6);
        *(short*)((System.IntPtr)(void*)a + 8) = *(short*)((System.IntPtr)(void*)b + 8);
        *(short*)((System.IntPtr)(void*)a + 10) = *(short*)((System.IntPtr)(void*)b + 10);
        *(short*)((System.IntPtr)(void*)a + 12) = *(short*)((System.IntPtr)(void*)b + 12);
        *(short*)((System.IntPtr)(void*)a + 14) = *(short*)((System.IntPtr)(void*)b + 14);
        eld((CWsz*)((System.IntPtr)(void*)a + 16), (CWsz*)((System.IntPtr)(void*)b + 16));
        eld((CWsz*)((System.IntPtr)(void*)a + 24), (CWsz*)((System.IntPtr)(void*)b + 24));
        eld((CWsz*)((System.IntPtr)(void*)a + 32), (CWsz*)((System.IntPtr)(void*)b + 32));
        eld((CWsz*)((System.IntPtr)(void*)a + 40), (CWsz*)((System.IntPtr)(void*)b + 40));
        eld((CWsz*)((System.IntPtr)(void*)a + 48), (CWsz*)((System.IntPtr)(void*)b + 48));
        return a;
    }

    internal static unsafe CQpdProductSearchItem* dtk(CQpdProductSearchResults* a, int i) { return (CQpdProductSearchItem*)elw((CObjArray*)a, i); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dtl(CQpdProductSearchResults* a, CQpdProductSearchItem* si) { return elx((CObjArray*)a, (void*)si); }
    internal static unsafe void dtl(CQpdProductSearchResults* a, CQpdProductSearchResults* ra) { elx((CObjArray*)a, (CObjArray*)ra); }

    internal static unsafe CQpdProductSearchResults* dtm(CQpdProductSearchResults* a, CQpdProductSearchResults* b)
    {
        elu((CObjArray*)a, (CObjArray*)b);
        return a;
    }

    /// <summary>
    /// The int at offset 0 is exposed by pointer for writing, while evl returns a copy.
    /// </summary>
    internal static unsafe int* dtn(CQpdProductSearchFilterItem* a) { return (int*)a; }
    internal static unsafe int evl(CQpdProductSearchFilterItem* a) { return *(int*)a; }
    internal static unsafe short dto(CQpdProductSearchFilterItem* a) { return *(short*)((System.IntPtr)(void*)a + 4); }
    internal static unsafe CWsz* dtp(CQpdProductSearchFilterItem* a) { return (CWsz*)((System.IntPtr)(void*)a + 6); }
    internal static unsafe char* evm(CQpdProductSearchFilterItem* a) { return WszGetBuffer((CWsz*)((System.IntPtr)(void*)a + 6)); }
    internal static unsafe CWszArray* dtq(CQpdProductSearchFilterItem* a) { return (CWszArray*)((System.IntPtr)(void*)a + 50); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dtr(CQpdProductSearchFilterItem* a) { return *(byte*)((System.IntPtr)(void*)a + 58) != 0; }

    internal static unsafe void dts(CQpdProductSearchFilterItem* a, [MarshalAs(UnmanagedType.U1)] bool b) { *(bool*)((System.IntPtr)(void*)a + 58) = b; }

    /// <summary>
    /// Field-by-field copy of a filter item. The int at 0 and short at 4 are copied first, then the
    /// string at 6 through eld, the int at 14, eight floats at 18–46, the string array at 50
    /// through emh, and the flag byte at 58. All offsets are packed, with no alignment padding.
    /// </summary>
    internal static unsafe CQpdProductSearchFilterItem* dtv(CQpdProductSearchFilterItem* a, CQpdProductSearchFilterItem* b)
    {
        *(int*)((System.IntPtr)(void*)a + 0) = *(int*)((System.IntPtr)(void*)b + 0);
        *(short*)((System.IntPtr)(void*)a + 4) = *(short*)((System.IntPtr)(void*)b + 4);
        eld((CWsz*)((System.IntPtr)(void*)a + 6), (CWsz*)((System.IntPtr)(void*)b + 6));
        *(int*)((System.IntPtr)(void*)a + 14) = *(int*)((System.IntPtr)(void*)b + 14);
        *(float*)((System.IntPtr)(void*)a + 18) = *(float*)((System.IntPtr)(void*)b + 18);
        *(float*)((System.IntPtr)(void*)a + 22) = *(float*)((System.IntPtr)(void*)b + 22);
        *(float*)((System.IntPtr)(void*)a + 26) = *(float*)((System.IntPtr)(void*)b + 26);
        *(float*)((System.IntPtr)(void*)a + 30) = *(float*)((System.IntPtr)(void*)b + 30);
        *(float*)((System.IntPtr)(void*)a + 34) = *(float*)((System.IntPtr)(void*)b + 34);
        *(float*)((System.IntPtr)(void*)a + 38) = *(float*)((System.IntPtr)(void*)b + 38);
        *(float*)((System.IntPtr)(void*)a + 42) = *(float*)((System.IntPtr)(void*)b + 42);
        *(float*)((System.IntPtr)(void*)a + 46) = *(float*)((System.IntPtr)(void*)b + 46);
        emh((CWszArray*)((System.IntPtr)(void*)a + 50), (CWszArray*)((System.IntPtr)(void*)b + 50));
        *(bool*)((System.IntPtr)(void*)a + 58) = *(bool*)((System.IntPtr)(void*)b + 58);
        return a;
    }

    internal static unsafe CQpdProductSearchFilterItem* dtw(CQpdProductSearchFilterArray* a, int i) { return (CQpdProductSearchFilterItem*)elw((CObjArray*)a, i); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dtx(CQpdProductSearchFilterArray* a, CQpdProductSearchFilterItem* fi) { return elx((CObjArray*)a, (void*)fi); }
    internal static unsafe void dtx(CQpdProductSearchFilterArray* a, CQpdProductSearchFilterArray* fa) { elx((CObjArray*)a, (CObjArray*)fa); }

    /// <summary>
    /// Bit 0 of the flag word at offset 16. dtz to due test bits 1 through 6 of the same word, so a
    /// word of 0x05 sets dty and dua only.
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

    internal static unsafe int duf(CQpdProductSearchFilterArray* a) { return *(int*)((System.IntPtr)(void*)a + 20); }

    internal static unsafe sbyte* dug(CQpdProductSearch* a) { return (sbyte*)a; }
    internal static unsafe sbyte* duh(CQpdProductSearch* a) { return (sbyte*)((System.IntPtr)(void*)a + 10); }
    internal static unsafe short dui(CQpdProductSearch* a) { return *(short*)((System.IntPtr)(void*)a + 20); }
    internal static unsafe short duj(CQpdProductSearch* a) { return *(short*)((System.IntPtr)(void*)a + 22); }
    internal static unsafe CInt16Array* duk(CQpdProductSearch* a) { return (CInt16Array*)((System.IntPtr)(void*)a + 26); }
    internal static unsafe CInt16Array* evn(CQpdProductSearch* a) { return (CInt16Array*)((System.IntPtr)(void*)a + 26); }
    internal static unsafe void dul(CQpdProductSearch* a, CQpdProductSearch.dataSourceId srcId) { *(int*)((System.IntPtr)(void*)a + 38) = (int)srcId; }

    /// <summary>
    /// The source id at offset 38 is written by dul. dum, dun and duo test for 1, 0 and 2
    /// respectively, so any other value makes all three false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dum(CQpdProductSearch* a) { bool b = *(int*)((System.IntPtr)(void*)a + 38) == 1; return b; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dun(CQpdProductSearch* a) { bool b = *(int*)((System.IntPtr)(void*)a + 38) == 0; return b; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool duo(CQpdProductSearch* a) { bool b = *(int*)((System.IntPtr)(void*)a + 38) == 2; return b; }

    /// <summary>
    /// Marks the app as unsupported and sets both names to empty strings. Each name is a wide-char
    /// buffer of 100 chars, or 200 bytes, so the second starts at 1 + 200 = 201.
    /// </summary>
    internal static unsafe CSystemRegistry* dup(CSystemRegistry* a)
    {
        *(sbyte*)((System.IntPtr)(void*)a + 0) = 0;
        *(short*)((System.IntPtr)(void*)a + 1) = (short)0; // 1st elem is empty str - null terminated wsz
        *(short*)((System.IntPtr)(void*)a + 201) = (short)0;
        return a;
    }
    /// <summary>
    /// The copy bound is 100 wide chars, matching the buffer. A longer name makes wcscpy_s fail
    /// rather than overrun into the next field.
    /// </summary>
    internal static unsafe void duq(CSystemRegistry* a, char * vendorName, char* appName) // vendorName and appName wsz[100]
    {
        *(sbyte*)((System.IntPtr)(void*)a + 0) = 1; // app supported
        wcscpy_s((char *)((System.IntPtr)(void*)a + 1), (System.UIntPtr)100, vendorName); // copy wide char string
        wcscpy_s((char *)((System.IntPtr)(void*)a + 201), (System.UIntPtr)100, appName);
    }

    internal static float ceil(float _X) { return (float)System.Math.Ceiling(_X); }
    internal static float floor(float _X) { return (float)System.Math.Floor(_X); }

    internal static unsafe Gdiplus.SizeF* dut(Gdiplus.SizeF* a) { *(float*)((System.IntPtr)(void*)a + 4) = 0.0f; *(float*)((System.IntPtr)(void*)a + 0) = 0.0f; return a; }
    internal static unsafe Gdiplus.RectF* duu(Gdiplus.RectF* a) { *(float*)((System.IntPtr)(void*)a + 12) = 0.0f; *(float*)((System.IntPtr)(void*)a + 8) = 0.0f; *(float*)((System.IntPtr)(void*)a + 4) = 0.0f; *(float*)((System.IntPtr)(void*)a + 0) = 0.0f; return a; }
    /// <summary>
    /// RectF stores X, Y, Width, Height. Only Width (offset 8) and Height (offset 12) are copied
    /// into the size.
    /// </summary>
    internal static unsafe void duv(Gdiplus.RectF* a, Gdiplus.SizeF* size)
    {
        *(float*)((System.IntPtr)(void*)size + 0) = *(float*)((System.IntPtr)(void*)a + 8);
        *(float*)((System.IntPtr)(void*)size + 4) = *(float*)((System.IntPtr)(void*)a + 12);
    }

    /// <summary>
    /// On failure the GDI+ status is also written into the Graphics object at offset 4, so a later
    /// status query on it reports the error. Success leaves that field untouched.
    /// </summary>
    internal static unsafe Gdiplus.Status cts(Gdiplus.Graphics* a, Gdiplus.Pen* pen, float x1, float y1, float x2, float y2) { Gdiplus.Status ret = GdipDrawLine(*(int*)((System.IntPtr)(void*)a + 0), *(int*)((System.IntPtr)(void*)pen + 0), x1, y1, x2, y2); if (ret != Gdiplus.Status.Ok) { *(int*)((System.IntPtr)(void*)a + 4) = (int)ret; return ret; } else return Gdiplus.Status.Ok; }

    internal static unsafe Gdiplus.Status duw(Gdiplus.Graphics* a, Gdiplus.Pen* pen, Gdiplus.PointF* points, int count) { Gdiplus.Status ret = GdipDrawLines(*(int*)((System.IntPtr)(void*)a + 0), *(int*)((System.IntPtr)(void*)pen + 0), points, count); if (ret != Gdiplus.Status.Ok) { *(int*)((System.IntPtr)(void*)a + 4) = (int)ret; return ret; } else return Gdiplus.Status.Ok; }

    internal static unsafe sbyte* strchr(sbyte* _Str, int _Ch) { return evo(_Str, _Ch); }

    /// <summary>
    /// Reads the short at offset 1670, just after the port int at 1660–1663 and the byte buffer
    /// that starts at 1664.
    /// </summary>
    internal static unsafe short duy(CThisModule* a) { return (short)(*(short*)((System.IntPtr)(void*)a + 1670)); }

    internal static float abs(float _X) { return (float)System.Math.Abs(_X); }

    internal static unsafe int dvh(CQpdLwProfile* a) { return (int)(*(int*)((System.IntPtr)(void*)a + 0)); }

    internal static unsafe char* dvi(CThisModule* a) { return (char*)((System.IntPtr)(void*)a + 160); }
    internal static unsafe char* dvj(CThisModule* a) { return (char*)((System.IntPtr)(void*)a + 760); }

    internal static unsafe CQpdExcludeItem* dvm(CQpdExcludeItemArray* a, int i) { return (CQpdExcludeItem*)elw((CObjArray*)a, i); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dvn(CQpdExcludeItemArray* a, CQpdExcludeItem* ex) { return elx((CObjArray*)a, (void*)ex); }

    internal static unsafe int* dvo(CQpdGroup* a) { return (int*)((System.IntPtr)(void*)a + 0); }
    internal static unsafe int* dvp(CQpdGroup* a) { return (int*)((System.IntPtr)(void*)a + 4); }
    internal static unsafe int* dvq(CQpdGroup* a) { return (int*)((System.IntPtr)(void*)a + 8); }
    internal static unsafe CWsz* dvr(CQpdGroup* a) { return (CWsz*)((System.IntPtr)(void*)a + 22); }
    internal static unsafe char* dvs(CQpdGroup* a) { return WszGetBuffer((CWsz*)((System.IntPtr)(void*)a + 30)); }
    internal static unsafe CInt32Array* dvt(CQpdGroup* a) { return (CInt32Array*)((System.IntPtr)(void*)a + 46); }
    internal static unsafe CInt16Array* dvu(CQpdGroup* a) { return (CInt16Array*)((System.IntPtr)(void*)a + 58); }
    internal static unsafe CInt16Array* evp(CQpdGroup* a) { return (CInt16Array*)((System.IntPtr)(void*)a + 58); }
    internal static unsafe CInt16Array* dvv(CQpdGroup* a) { return (CInt16Array*)((System.IntPtr)(void*)a + 102); }
    internal static unsafe CInt16Array* evq(CQpdGroup* a) { return (CInt16Array*)((System.IntPtr)(void*)a + 102); }
    internal static unsafe CQpdExcludeItemArray* dvw(CQpdGroup* a) { return (CQpdExcludeItemArray*)((System.IntPtr)(void*)a + 86); }
    internal static unsafe CPropertyValueArray* dvx(CQpdGroup* a) { return (CPropertyValueArray*)((System.IntPtr)(void*)a + 70); }
    internal static unsafe uint dvy(CQpdGroup* a) { return (uint)(*(int*)((System.IntPtr)(void*)a + 14)); }
    internal static unsafe uint dvz(CQpdGroup* a) { return (uint)(*(int*)((System.IntPtr)(void*)a + 18)); }

    internal static unsafe short* dwa(CQpdGroup* a) { return (short*)((System.IntPtr)(void*)a + 12); }

    internal static unsafe CQpdGroup* dwc(CQpdGroupArray* a, int i) { return (CQpdGroup*)elw((CObjArray*)a, i); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dwd(CQpdGroupArray* a, CQpdGroup* g) { return elx((CObjArray*)a, (void*)g); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool dwe(CThisModule* a) { return *(byte*)((System.IntPtr)(void*)a + 2272) != 0; }

    internal static unsafe sbyte* dwf(CThisModule* a) { return (sbyte*)((System.IntPtr)(void*)a + 1360); }
    internal static unsafe bool* dwg(CThisModule* a) { return (bool*)((System.IntPtr)(void*)a + 2273); }
    internal static unsafe sbyte* dwh(CThisModule* a) { return (sbyte*)((System.IntPtr)(void*)a + 1664); }

    internal static unsafe Gdiplus.PointF* cup(Gdiplus.PointF* a) { *(float*)((System.IntPtr)(void*)a + 4) = 0.0f; *(float*)((System.IntPtr)(void*)a + 0) = 0.0f; return a; }
    internal static unsafe Gdiplus.Status dwk(Gdiplus.Graphics* a, Gdiplus.Pen* pen, Gdiplus.PointF* points, int count) { Gdiplus.Status ret = GdipDrawPolygon(*(int*)((System.IntPtr)(void*)a + 0), *(int*)((System.IntPtr)(void*)pen + 0), points, count); if (ret != Gdiplus.Status.Ok) { *(int*)((System.IntPtr)(void*)a + 4) = (int)ret; return ret; } else return Gdiplus.Status.Ok; }
    /// <summary>
    /// The native brush handle is read at offset 4 of the Brush object, while the pen handle is
    /// read at offset 0. Fill uses the alternate fill mode.
    /// </summary>
    internal static unsafe Gdiplus.Status ctt(Gdiplus.Graphics* a, Gdiplus.Brush* brush, Gdiplus.PointF* points, int count) { Gdiplus.Status ret = GdipFillPolygon(*(int*)((System.IntPtr)(void*)a + 0), *(int*)((System.IntPtr)(void*)brush + 4), points, count, Gdiplus.FillMode.FillModeAlternate); if (ret != Gdiplus.Status.Ok) { *(int*)((System.IntPtr)(void*)a + 4) = (int)ret; return ret; } else return Gdiplus.Status.Ok; }

    internal static float sqrt(float _X) { return (float)System.Math.Sqrt(_X); }

    /// <summary>
    /// Reads the module handle as a 32-bit int, so it holds a full pointer only in a 32-bit
    /// process.
    /// </summary>
    internal static unsafe HINSTANCE__* dwp(CThisModule* a) { return (HINSTANCE__*)(*(int*)((System.IntPtr)(void*)a + 2274)); }

    internal static float log(float _X) { return (float)System.Math.Log(_X); }

    internal static unsafe char* dww(CThisModule* a) { return (char*)((System.IntPtr)(void*)a + 0); }
    internal static unsafe sbyte* dwx(CThisModule* a) { return (sbyte*)((System.IntPtr)(void*)a + 1460); }
    internal static unsafe sbyte* dwy(CThisModule* a) { return (sbyte*)((System.IntPtr)(void*)a + 1560); }

    /// <summary>
    /// A stored port of zero or less means unset and yields 80. A stored value of 8080 is returned
    /// as is.
    /// </summary>
    internal static unsafe int dwz(CThisModule* a) { int i = *(int*)((System.IntPtr)(void*)a + 1660); if (i > 0) return i; else return 80; } //portNmb

    internal static unsafe void dxa(CThisModule* a, int portNmb) { *(int*)((System.IntPtr)(void*)a + 1660) = portNmb; }

    /// <summary>
    /// Appends with strcat_s under the same 200-byte bound, which counts the text already in the
    /// destination plus the terminator.
    /// </summary>
    internal static unsafe int dxc(e.ie* _Dest, sbyte* _Source) { return strcat_s((sbyte*)_Dest, (System.UIntPtr)200, _Source); }
    /// <summary>
    /// Copies with strcpy_s bounded to 200 bytes, the full size assumed for the destination. A
    /// source that does not fit makes the secure CRT call fail instead of writing past the buffer.
    /// </summary>
    internal static unsafe int dxd(e.ie* _Dest, sbyte* _Source) { return strcpy_s((sbyte*)_Dest, (System.UIntPtr)200, _Source); }

    internal static float log10(float _X) { return (float)System.Math.Log10(_X); }

    internal static float pow(float _X, float _Y) { return (float)System.Math.Pow(_X, _Y); }

    internal static unsafe short dxe(CQpdLwProfile* a) { return (short)(*(sbyte*)((System.IntPtr)(void*)a + 455)); }

    /// <summary>
    /// Makes toNodes exactly as long as the native result list, allocating it when null and
    /// resizing otherwise, so entries beyond num are dropped. An empty list gives an empty array.
    /// </summary>
    internal static unsafe void dxg(CQpdProductSearchResults* fromNodes, ref MagiQpdSrv.CProductSearchItem[] toNodes)
    {
        int i = 0;
        int num = deu((CObjArray*)fromNodes);
        if (toNodes == null)
        {
            toNodes = new MagiQpdSrv.CProductSearchItem[num];
        }
        else
        {
            System.Array.Resize(ref toNodes, num);
        }
        if (0 < num)
        {
            do
            {
                dxf(dtk(fromNodes, i), ref toNodes[i]);
                i++;
            }
            while (i < num);
        }
    }

    /// <summary>
    /// Mirrors the native id list into mngIds. An empty list still resizes mngIds to length 0
    /// rather than leaving its old contents.
    /// </summary>
    internal static unsafe void dxj(CInt16Array* natIds, ref MagiQpdSrv.unitId[] mngIds)
    {
        int i = 0;
        int num = Int16ArrayGetCount(natIds);
        if (num > 0)
        {
            System.Array.Resize(ref mngIds, num);
            if (0 < num)
            {
                do
                {
                    mngIds[i] = ((MagiQpdSrv.unitId)eai(natIds, i));
                    i++;
                }
                while (i < num);
            }
        }
        else
        {
            System.Array.Resize(ref mngIds, 0);
        }
    }

    /// <summary>
    /// Returns true when no DllMain reason is recorded (uint.MaxValue) or a vcclrit reason is
    /// present. Otherwise it returns true only for reasons other than 0 and 1.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool dxk()
    {
        if (__native_dllmain_reason == uint.MaxValue)
            return true;
        if (__native_vcclrit_reason != uint.MaxValue)
            return true;
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    internal static void dxl(System.Exception innerException, System.Exception nestedException)
    {
        throw new f.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void dxm(string errorMessage)
    {
        throw new f.ModuleLoadException(errorMessage);
    }

    internal static void dxm(string errorMessage, System.Exception innerException)
    {
        throw new f.ModuleLoadException(errorMessage, innerException);
    }

    internal static void dxn(System.EventHandler handler)
    {
        f.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Rebuilds the GUID from its native layout: a uint at 0, ushorts at 4 and 6, then bytes 8–15.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe System.Guid dxo(_GUID* guid)
    {
        return new System.Guid(*(uint*)guid, *(ushort*)((System.IntPtr)(void*)guid + 4), *(ushort*)((System.IntPtr)(void*)guid + 6), *(byte*)((System.IntPtr)(void*)guid + 8), *(byte*)((System.IntPtr)(void*)guid + 9), *(byte*)((System.IntPtr)(void*)guid + 10), *(byte*)((System.IntPtr)(void*)guid + 11), *(byte*)((System.IntPtr)(void*)guid + 12), *(byte*)((System.IntPtr)(void*)guid + 13), *(byte*)((System.IntPtr)(void*)guid + 14), *(byte*)((System.IntPtr)(void*)guid + 15));
    }

    [SecuritySafeCritical]
    internal static unsafe int dxr(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when the first startup check passes and cjt is clear, or when the second passes, cjv is
    /// clear and native startup has not begun.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool dxu()
    {
        return dxs() && !cjt || dxt() && !cjv && __native_startup_state == __enative_startup_state.__uninitialized;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool dxw()
    {
        return cju;
    }

    internal static void dxy()
    {
        cjl = 0;
    }

    internal static void dxz()
    {
        cjb = 0;
    }

    internal static void dya()
    {
        cjg = false;
    }

    internal static void dyb()
    {
        cjo = f.Progress.State.Idle;
    }

    internal static void dyc()
    {
        cjj = f.Progress.State.Idle;
    }

    internal static void dyd()
    {
        cjr = f.Progress.State.Idle;
    }

    internal static void dye()
    {
        cje = f.Progress.State.Idle;
    }

    [SecurityCritical]
    internal static unsafe void dyg(f.LanguageSupport* ls)
    {
        dyx((ii*)ls, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        dxx();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void dyk(f.LanguageSupport* ls)
    {
        dyx((ii*)ls, "The C++ module failed to load during registration for the unload events.\n");
        dxn(dyp);
    }

    [SecurityCritical]
    internal static void dym()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// The exit callbacks run before the flags are cleared. _cexit and the reset of the native
    /// startup state happen only when cjz was set, so the CRT is shut down at most once.
    /// </summary>
    [SecurityCritical]
    internal static unsafe int dyn(void* cookie)
    {
        _exit_callback();
        cjt = false;
        if (cjz)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            cjz = false;
        }
        cjv = false;
        return 0;
    }

    /// <summary>
    /// Unload handler. Exchanging cjb from 0 to 1 lets only the first caller run the exit
    /// callbacks, even when several unload events fire. The extra teardown in dyo runs only when
    /// this decrement brings cjw to zero.
    /// </summary>
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static void dyp(object source, System.EventArgs arguments)
    {
        if (cjl != 0 && Interlocked.Exchange(ref cjb, 1) == 0)
        {
            bool lastUser = Interlocked.Decrement(ref cjw) == 0;
            dym();
            if (lastUser)
            {
                dyo();
            }
        }
    }

    /// <summary>
    /// Same rollback as the unload handler, used when loading fails. A second exception raised
    /// during cleanup is wrapped together with the first, so neither is lost.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void dyq(f.LanguageSupport* ls, System.Exception innerException)
    {
        try
        {
            bool lastUser = Interlocked.Decrement(ref cjw) == 0;
            dym();
            if (lastUser)
            {
                dyo();
            }
        }
        catch (System.Exception nestedException)
        {
            dxl(innerException, nestedException);
        }
    }

    [SecurityCritical]
    internal static unsafe f.LanguageSupport* dyr(f.LanguageSupport* ls)
    {
        dyu((ii*)ls);
        return ls;
    }

    [SecurityCritical]
    internal static unsafe void dys(f.LanguageSupport* ls)
    {
        dyw((ii*)ls);
    }

    /// <summary>
    /// Increments the load user count inside the finally block of a constrained region, so a thread
    /// abort cannot land between the increment and setting registered. The catch then undoes the
    /// count exactly when it was taken, then rethrows as a module load exception carrying the
    /// message last stored in ls.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static unsafe void dyt(f.LanguageSupport* ls)
    {
        bool registered = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            dyx((ii*)ls, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref cjw);
                registered = true;
            }
            dyl(ls);
        }
        catch (System.Exception innerException)
        {
            // Rolls back the count only if it was incremented. Otherwise the decrement in dyq
            // would push cjw below its true value.
            if (registered)
            {
                dyq(ls, innerException);
            }
            dxm(dyy((ii*)ls), innerException);
        }
    }

    /// <summary>
    /// Allocates an empty GCHandle and stores it in the native slot at address. The slot then holds
    /// the current error message for dyx and dyy, and dyw must free it.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ii* dyu(ii* address)
    {
        System.IntPtr value = (System.IntPtr)GCHandle.Alloc(null);
        *(void**)address = (void*)value;
        return address;
    }

    /// <summary>
    /// Frees the handle and nulls the slot, so a later dyw or dyy on the same slot finds no live
    /// handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void dyw(ii* address)
    {
        System.IntPtr intPtr = new System.IntPtr(*(void**)address);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(void**)address = null;
    }

    /// <summary>
    /// Replaces the message held by the handle. dyt and the two init steps call it before each
    /// stage, so a failure reports the stage that was running.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ii* dyx(ii* address, string value)
    {
        System.IntPtr intPtr = new System.IntPtr(*(void**)address);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = value;
        return address;
    }

    [SecuritySafeCritical]
    internal static unsafe string dyy(ii* address)
    {
        System.IntPtr intPtr = new System.IntPtr(*(void**)address);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (string)gCHandle.Target;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe System.ValueType dza()
    {
        // Returns the stored GCHandle boxed as a value, or null when ckg is unset.
        if (ckg != null)
        {
            System.IntPtr intPtr = new System.IntPtr(ckg);
            GCHandle gCHandle = GCHandle.FromIntPtr(intPtr);
            return (System.ValueType)gCHandle;
        }
        return null;
    }

    /// <summary>
    /// Clears ckg before dzc stores the new value, so ckg is never left pointing at a stale handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void dzb(object value)
    {
        ckg = null;
        dzc(value);
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool dzf()
    {
        int result;
        if (dzd() == null)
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
    /// Reference-counted setup. The lock object is created only on the first call, when dzf sees
    /// none. Each call adds one to ckh, and calls must be balanced by dzh.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void dzg()
    {
        if (!dzf())
        {
            dzb(new object());
            ckh = 0;
        }
        ++ckh;
    }

    /// <summary>
    /// Releases one reference. The object is torn down through dze only when ckh reaches zero.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void dzh()
    {
        --ckh;
        if (ckh == 0)
        {
            dze();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void dzi()
    {
        Monitor.Enter(dzd());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void dzj()
    {
        Monitor.Exit(dzd());
    }

    /// <summary>
    /// Takes the monitor only when the lock object exists. The caller must call dzj exactly when
    /// this returns true.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool dzk()
    {
        bool locked = false;
        if (dzf())
        {
            dzi();
            locked = true;
        }
        return locked;
    }
}
