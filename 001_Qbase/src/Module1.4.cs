internal partial class Module1 {
    /// <summary>
    /// Copies every field of a profile point except through raw offsets that must match the native
    /// layout: three doubles at 0–23, an int array at 24, ints at 36 and 40, a double at 44 and a
    /// string at 52.
    /// </summary>
    internal static unsafe CQmrProfilePoint *czp(CQmrProfilePoint *target, CQmrProfilePoint *source) {
        byte* dst = (byte*)target;
        byte* src = (byte*)source;
        *(double*)dst = *(double*)src;
        *(double*)(dst + 8) = *(double*)(src + 8);
        *(double*)(dst + 16) = *(double*)(src + 16);
        // The int array and the string (line 16) are copied through helpers rather than bitwise,
        // so the target does not share their storage with the source.
        elh((CInt32Array*)(dst + 24), (CInt32Array*)(src + 24));
        *(int*)(dst + 36) = *(int*)(src + 36);
        *(int*)(dst + 40) = *(int*)(src + 40);
        *(double*)(dst + 44) = *(double*)(src + 44);
        eld((CWsz*)(dst + 52), (CWsz*)(src + 52));
        return target;
    }

    internal static unsafe CQmrProfileCurve *czq(CQmrProfileCurve *curve) {
        return *(CQmrProfileCurve**)curve;
    }

    internal static unsafe int czr(CQmrProfileCurve *curve) {
        return *(int*)((byte*)curve + 8);
    }

    internal static unsafe CQmrProfileCurve.profileTypeId czs(CQmrProfileCurve *curve) {
        return (CQmrProfileCurve.profileTypeId)(*(int*)((byte*)curve + 16));
    }

    internal static unsafe int czt(CQmrProfileCurve *curve) {
        return *(int*)((byte*)curve + 12);
    }

    /// <summary>
    /// Copies the three doubles at offset 34 into result and returns result so the call can be used
    /// as an expression.
    /// </summary>
    internal static unsafe CGmVector *czu(CQmrProfileCurve *curve, CGmVector *result) {
        double* src = (double*)((byte*)curve + 34);
        double* dst = (double*)result;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
        return result;
    }

    /// <summary>
    /// Same as czu for the vector at offset 58.
    /// </summary>
    internal static unsafe CGmVector *czv(CQmrProfileCurve *curve, CGmVector *result) {
        double* src = (double*)((byte*)curve + 58);
        double* dst = (double*)result;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
        return result;
    }

    /// <summary>
    /// The type at offset 16 is compared as an int cast to the enum, so values outside the enum
    /// simply fail every such test.
    /// </summary>
    internal static unsafe bool czw(CQmrProfileCurve *curve) {
        return (CQmrProfileCurve.profileTypeId)(*(int*)((byte*)curve + 16)) == CQmrProfileCurve.profileTypeId.Line1;
    }

    internal static unsafe bool czx(CQmrProfileCurve *curve) {
        return (CQmrProfileCurve.profileTypeId)(*(int*)((byte*)curve + 16)) == CQmrProfileCurve.profileTypeId.Line2;
    }

    internal static unsafe bool czy(CQmrProfileCurve *curve) {
        return (CQmrProfileCurve.profileTypeId)(*(int*)((byte*)curve + 16)) == CQmrProfileCurve.profileTypeId.Arc2;
    }

    internal static unsafe bool czz(CQmrProfileCurve *curve) {
        return *((byte*)curve + 21) != 0;
    }

    /// <summary>
    /// daa and euw read the same pointer at offset 4 and are interchangeable.
    /// </summary>
    internal static unsafe CQmrProfilePoint *daa(CQmrProfileCurve *curve) {
        return *(CQmrProfilePoint**)((byte*)curve + 4);
    }

    internal static unsafe CQmrProfilePoint *euw(CQmrProfileCurve *curve) {
        return *(CQmrProfilePoint**)((byte*)curve + 4);
    }

    internal static unsafe bool dab(CQmrProfileCurve *curve) {
        return *((byte*)curve + 20) != 0;
    }

    internal static unsafe double dac(CQmrProfileCurve *curve) {
        return *(double*)((byte*)curve + 26);
    }

    internal static unsafe short dad(CQmrProfileCurve *curve) {
        return *(short*)((byte*)curve + 24);
    }

    internal static unsafe void dae(CQmrProfileCurve *curve, CQmrProfileCurve *next) {
        *(CQmrProfileCurve**)curve = next;
    }

    internal static unsafe void daf(CQmrProfileCurve *curve, int id) {
        *(int*)((byte*)curve + 8) = id;
    }

    internal static unsafe void dag(CQmrProfileCurve *curve, CQmrProfileCurve.profileTypeId tyId) {
        *(int*)((byte*)curve + 16) = (int)tyId;
    }

    internal static unsafe void dah(CQmrProfileCurve *curve, int id) {
        *(int*)((byte*)curve + 12) = id;
    }

    internal static unsafe void dai(CQmrProfileCurve *curve, bool bCCWAlign) {
        *(bool*)((byte*)curve + 20) = bCCWAlign;
    }

    internal static unsafe void daj(CQmrProfileCurve *curve, double w) {
        *(double*)((byte*)curve + 26) = w;
    }

    internal static unsafe void dak(CQmrProfileCurve *curve, short nr) {
        *(short*)((byte*)curve + 24) = nr;
    }

    internal static unsafe void dal(CQmrProfileCurve *curve, CGmVector *vz) {
        double* dst = (double*)((byte*)curve + 34);
        double* src = (double*)vz;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void dam(CQmrProfileCurve *curve, CGmVector *vx) {
        double* dst = (double*)((byte*)curve + 58);
        double* src = (double*)vx;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void dan(CQmrProfileCurve *curve, short n) {
        *(short*)((byte*)curve + 22) = n;
    }

    internal static unsafe void dao(CQmrProfileCurve *curve, bool bIsConstructionLine) {
        *(bool*)((byte*)curve + 21) = bIsConstructionLine;
    }

    /// <summary>
    /// Calls eli on the vector at offset 34, the same vector read by czu and written by dal.
    /// </summary>
    internal static unsafe void dap(CQmrProfileCurve *curve) {
        eli((CGmVector*)((byte*)curve + 34));
    }

    internal static unsafe CQmrSolid *daq(CQmrSolid *solid) {
        return *(CQmrSolid**)solid;
    }

    internal static unsafe int dar(CQmrSolid *solid) {
        return *(int*)((byte*)solid + 4);
    }

    internal static unsafe CQmrSolid.solidTypeId das(CQmrSolid *solid) {
        return (CQmrSolid.solidTypeId)(*(int*)((byte*)solid + 9));
    }

    internal static unsafe bool dat(CQmrSolid *solid) {
        return *((byte*)solid + 8) != 0;
    }

    internal static unsafe CInt32Array *dau(CQmrSolid *solid) {
        return (CInt32Array*)((byte*)solid + 13);
    }

    internal static unsafe CInt32Array *dav(CQmrSolid *solid) {
        return (CInt32Array*)((byte*)solid + 25);
    }

    internal static unsafe int daw(CQmrSolid *solid) {
        return *(int*)((byte*)solid + 37);
    }

    /// <summary>
    /// dax and daw read the same int at offset 37.
    /// </summary>
    internal static unsafe int dax(CQmrSolid *solid) {
        return *(int*)((byte*)solid + 37);
    }

    internal static unsafe double day(CQmrSolid *solid) {
        return *(double*)((byte*)solid + 41);
    }

    /// <summary>
    /// daz and day read the same double at offset 41.
    /// </summary>
    internal static unsafe double daz(CQmrSolid *solid) {
        return *(double*)((byte*)solid + 41);
    }

    /// <summary>
    /// True only for a string of positive length, so an empty string reads the same as an unset
    /// one.
    /// </summary>
    internal static unsafe bool dba(CQmrSolid *solid) {
        return dzw((CWsz*)((byte*)solid + 121)) > 0;
    }

    internal static unsafe char *dbb(CQmrSolid *solid) {
        return dzu((CWsz*)((byte*)solid + 121));
    }

    /// <summary>
    /// Same length test as dba, for the string at offset 129.
    /// </summary>
    internal static unsafe bool dbc(CQmrSolid *solid) {
        return dzw((CWsz*)((byte*)solid + 129)) > 0;
    }

    internal static unsafe char *dbd(CQmrSolid *solid) {
        return dzu((CWsz*)((byte*)solid + 129));
    }

    internal static unsafe void dbe(CQmrSolid *solid, CQmrSolid *next) {
        *(CQmrSolid**)solid = next;
    }

    internal static unsafe void dbf(CQmrSolid *solid, int nId) {
        *(int*)((byte*)solid + 4) = nId;
    }

    internal static unsafe void dbg(CQmrSolid *solid, CQmrSolid.solidTypeId tyId) {
        *(int*)((byte*)solid + 9) = (int)tyId;
    }

    internal static unsafe void dbh(CQmrSolid *solid, bool bLocal) {
        *(bool*)((byte*)solid + 8) = bLocal;
    }

    /// <summary>
    /// Adds one id to the array at offset 13; nothing here checks for duplicate ids.
    /// </summary>
    internal static unsafe void dbi(CQmrSolid *solid, int nId) {
        eag((CInt32Array*)((byte*)solid + 13), nId);
    }

    /// <summary>
    /// Adds one id to the array at offset 25, with no duplicate check.
    /// </summary>
    internal static unsafe void dbj(CQmrSolid *solid, int nId) {
        eag((CInt32Array*)((byte*)solid + 25), nId);
    }

    internal static unsafe void dbk(CQmrSolid *solid, int bId) {
        *(int*)((byte*)solid + 37) = bId;
    }

    internal static unsafe void dbl(CQmrSolid *solid, double v) {
        *(double*)((byte*)solid + 41) = v;
    }

    internal static unsafe void dbm(CQmrSolid *solid, CGmPoint *pt) {
        double* dst = (double*)((byte*)solid + 49);
        double* src = (double*)pt;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void dbn(CQmrSolid *solid, CGmVector *u) {
        double* dst = (double*)((byte*)solid + 73);
        double* src = (double*)u;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void dbo(CQmrSolid *solid, CGmVector *u) {
        double* dst = (double*)((byte*)solid + 97);
        double* src = (double*)u;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    /// <summary>
    /// Field-by-field copy of a solid. The layout is packed: the flag byte at 8 pushes the type to
    /// offset 9 and the double to 41, so offsets cannot be rounded to aligned values.
    /// </summary>
    internal static unsafe CQmrSolid *dbr(CQmrSolid *target, CQmrSolid *source) {
        byte* dst = (byte*)target;
        byte* src = (byte*)source;
        *(int*)dst = *(int*)src;
        *(int*)(dst + 4) = *(int*)(src + 4);
        *(dst + 8) = *(src + 8);
        *(int*)(dst + 9) = *(int*)(src + 9);
        // Both id arrays are copied through elh, so the target owns its own copies.
        elh((CInt32Array*)(dst + 13), (CInt32Array*)(src + 13));
        elh((CInt32Array*)(dst + 25), (CInt32Array*)(src + 25));
        *(int*)(dst + 37) = *(int*)(src + 37);
        *(double*)(dst + 41) = *(double*)(src + 41);
        // origin point and the two orientation vectors
        for (int offset = 49; offset < 121; offset += 8)
        {
            *(double*)(dst + offset) = *(double*)(src + offset);
        }
        // The two strings at 121 and 129 are copied through eld, ending the 137-byte record
        // allocated in ddt.
        eld((CWsz*)(dst + 121), (CWsz*)(src + 121));
        eld((CWsz*)(dst + 129), (CWsz*)(src + 129));
        return target;
    }

    internal static unsafe CQmrConnectionPoint *dbs(CQmrConnectionPoint *connPoint) {
        return *(CQmrConnectionPoint**)connPoint;
    }

    /// <summary>
    /// dbt and dbu copy the same point at offset 4; dbu also returns the destination.
    /// </summary>
    internal static unsafe void dbt(CQmrConnectionPoint *connPoint, CGmPoint *p) {
        double* src = (double*)((byte*)connPoint + 4);
        double* dst = (double*)p;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe CGmPoint *dbu(CQmrConnectionPoint *connPoint, CGmPoint *result) {
        double* src = (double*)((byte*)connPoint + 4);
        double* dst = (double*)result;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
        return result;
    }

    internal static unsafe void dbv(CQmrConnectionPoint *connPoint, CGmVector *dir) {
        double* src = (double*)((byte*)connPoint + 28);
        double* dst = (double*)dir;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe CGmVector *dbw(CQmrConnectionPoint *connPoint, CGmVector *result) {
        double* src = (double*)((byte*)connPoint + 28);
        double* dst = (double*)result;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
        return result;
    }

    internal static unsafe void dbx(CQmrConnectionPoint *connPoint, CGmVector *nor) {
        double* src = (double*)((byte*)connPoint + 52);
        double* dst = (double*)nor;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe CGmVector *dby(CQmrConnectionPoint *connPoint, CGmVector *result) {
        double* src = (double*)((byte*)connPoint + 52);
        double* dst = (double*)result;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
        return result;
    }

    internal static unsafe short dbz(CQmrConnectionPoint *connPoint) {
        return *(short*)((byte*)connPoint + 76);
    }

    /// <summary>
    /// The short at offset 78 is tested for 0 here and for 1 in dcb; any other value makes both
    /// return false.
    /// </summary>
    internal static unsafe bool dca(CQmrConnectionPoint *connPoint) {
        return *(short*)((byte*)connPoint + 78) == 0;
    }

    internal static unsafe bool dcb(CQmrConnectionPoint *connPoint) {
        return *(short*)((byte*)connPoint + 78) == 1;
    }

    internal static unsafe short dcc(CQmrConnectionPoint *connPoint) {
        return *(short*)((byte*)connPoint + 80);
    }

    internal static unsafe char *dcd(CQmrConnectionPoint *connPoint) {
        return dzu((CWsz*)((byte*)connPoint + 88));
    }

    /// <summary>
    /// dce returns the same short as dcc, and dcf the same string as dcd.
    /// </summary>
    internal static unsafe short dce(CQmrConnectionPoint *connPoint) {
        return *(short*)((byte*)connPoint + 80);
    }

    internal static unsafe char *dcf(CQmrConnectionPoint *connPoint) {
        return dzu((CWsz*)((byte*)connPoint + 88));
    }

    internal static unsafe short dcg(CQmrConnectionPoint *connPoint) {
        return *(short*)((byte*)connPoint + 82);
    }

    internal static unsafe char *dch(CQmrConnectionPoint *connPoint) {
        return dzu((CWsz*)((byte*)connPoint + 96));
    }

    /// <summary>
    /// Same length test for the string at offset 104.
    /// </summary>
    internal static unsafe bool dci(CQmrConnectionPoint *connPoint) {
        return dzw((CWsz*)((byte*)connPoint + 104)) > 0;
    }

    internal static unsafe char *dcj(CQmrConnectionPoint *connPoint) {
        return dzu((CWsz*)((byte*)connPoint + 104));
    }

    internal static unsafe int dck(CQmrConnectionPoint *connPoint) {
        return *(int*)((byte*)connPoint + 84);
    }

    internal static unsafe CInt32Array *dcl(CQmrConnectionPoint *connPoint) {
        return (CInt32Array*)((byte*)connPoint + 112);
    }

    /// <summary>
    /// eux and dcl return the address of the same array, not a copy, so changes through it alter
    /// the record.
    /// </summary>
    internal static unsafe CInt32Array *eux(CQmrConnectionPoint *connPoint) {
        return (CInt32Array*)((byte*)connPoint + 112);
    }

    internal static unsafe void dcm(CQmrConnectionPoint *connPoint, CQmrConnectionPoint *next) {
        *(CQmrConnectionPoint**)connPoint = next;
    }

    internal static unsafe void dcn(CQmrConnectionPoint *connPoint, CGmPoint *p) {
        double* dst = (double*)((byte*)connPoint + 4);
        double* src = (double*)p;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void dco(CQmrConnectionPoint *connPoint, CGmVector *dir) {
        double* dst = (double*)((byte*)connPoint + 28);
        double* src = (double*)dir;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void dcp(CQmrConnectionPoint *connPoint, CGmVector *nor) {
        double* dst = (double*)((byte*)connPoint + 52);
        double* src = (double*)nor;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void dcq(CQmrConnectionPoint *connPoint, short connId) {
        *(short*)((byte*)connPoint + 76) = connId;
    }

    internal static unsafe void dcr(CQmrConnectionPoint *connPoint, int id) {
        *(int*)((byte*)connPoint + 84) = id;
    }

    internal static unsafe void dcs(CQmrConnectionPoint *connPoint, short shId) {
        *(short*)((byte*)connPoint + 78) = shId;
    }

    /// <summary>
    /// Writes both shorts together; dcc and dce read the first, dcg the second.
    /// </summary>
    internal static unsafe void dct(CQmrConnectionPoint *connPoint, short d1, short d2) {
        *(short*)((byte*)connPoint + 80) = d1;
        *(short*)((byte*)connPoint + 82) = d2;
    }

    /// <summary>
    /// Copy of a connection point. The loop from 4 to 76 covers 9 doubles (72 bytes), that is the
    /// point at 4, direction at 28 and normal at 52; the next loop covers 4 shorts from 76 to 83.
    /// </summary>
    internal static unsafe CQmrConnectionPoint *dcw(CQmrConnectionPoint *target, CQmrConnectionPoint *source) {
        byte* dst = (byte*)target;
        byte* src = (byte*)source;
        *(int*)dst = *(int*)src;
        // point, direction and normal
        for (int offset = 4; offset < 76; offset += 8)
        {
            *(double*)(dst + offset) = *(double*)(src + offset);
        }
        // connection id, point type, fix length and fix width
        for (int offset = 76; offset < 84; offset += 2)
        {
            *(short*)(dst + offset) = *(short*)(src + offset);
        }
        *(int*)(dst + 84) = *(int*)(src + 84);
        // The three strings and the int array are copied through helpers so the 124-byte target
        // owns its own storage.
        eld((CWsz*)(dst + 88), (CWsz*)(src + 88));
        eld((CWsz*)(dst + 96), (CWsz*)(src + 96));
        eld((CWsz*)(dst + 104), (CWsz*)(src + 104));
        elh((CInt32Array*)(dst + 112), (CInt32Array*)(src + 112));
        return target;
    }

    /// <summary>
    /// Each model list head has two equivalent getters; the heads sit at offsets 12 to 32, four
    /// bytes apart.
    /// </summary>
    internal static unsafe CQmrVariable *dcx(CQmodelRfa *model) {
        return *(CQmrVariable**)((byte*)model + 12);
    }

    internal static unsafe CQmrVariable *euy(CQmodelRfa *model) {
        return *(CQmrVariable**)((byte*)model + 12);
    }

    internal static unsafe CQmrCoordSystem *dcy(CQmodelRfa *model) {
        return *(CQmrCoordSystem**)((byte*)model + 16);
    }

    internal static unsafe CQmrCoordSystem *euz(CQmodelRfa *model) {
        return *(CQmrCoordSystem**)((byte*)model + 16);
    }

    internal static unsafe CQmrDsgPlane *dcz(CQmodelRfa *model) {
        return *(CQmrDsgPlane**)((byte*)model + 20);
    }

    internal static unsafe CQmrDsgPlane *eva(CQmodelRfa *model) {
        return *(CQmrDsgPlane**)((byte*)model + 20);
    }

    internal static unsafe CQmrProfileCurve *dda(CQmodelRfa *model) {
        return *(CQmrProfileCurve**)((byte*)model + 24);
    }

    internal static unsafe CQmrProfileCurve *evb(CQmodelRfa *model) {
        return *(CQmrProfileCurve**)((byte*)model + 24);
    }

    internal static unsafe CQmrSolid *ddb(CQmodelRfa *model) {
        return *(CQmrSolid**)((byte*)model + 28);
    }

    internal static unsafe CQmrSolid *evc(CQmodelRfa *model) {
        return *(CQmrSolid**)((byte*)model + 28);
    }

    internal static unsafe CQmrConnectionPoint *ddc(CQmodelRfa *model) {
        return *(CQmrConnectionPoint**)((byte*)model + 32);
    }

    internal static unsafe CQmrConnectionPoint *evd(CQmodelRfa *model) {
        return *(CQmrConnectionPoint**)((byte*)model + 32);
    }

    /// <summary>
    /// The model keeps this double at offset 4, ahead of the list heads.
    /// </summary>
    internal static unsafe double ddd(CQmodelRfa *model) {
        return *(double*)((byte*)model + 4);
    }

    internal static unsafe void dde(CQmodelRfa *model, double tv) {
        *(double*)((byte*)model + 4) = tv;
    }

    /// <summary>
    /// Initializes the array through elf and returns the same pointer for chaining.
    /// </summary>
    internal static unsafe gd *ddf(gd *data) {
        elf((CGwArray*)data, 110);
        return data;
    }

    /// <summary>
    /// Passes the item pointer through untouched; the result is whatever elg returns.
    /// </summary>
    internal static unsafe int ddg(gd *data, int i, qm_curve_picpoint *pItem) {
        return elg((CGwArray*)data, i, (void*)pItem);
    }

    /// <summary>
    /// Appends a copy of addItem to the profile-point chain whose head is *firstItem; addItem
    /// itself is never linked. Returns false only when the 60-byte buffer could not be allocated;
    /// the caller keeps ownership of addItem.
    /// </summary>
    internal static unsafe bool ddi(CQmrProfilePoint **firstItem, CQmrProfilePoint *addItem) {
        CQmrProfilePoint* newItem;
        CQmrProfilePoint* buffer = (CQmrProfilePoint*)@new(60u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = czo(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            // Only reached when czo threw, so the raw buffer is freed here and the exception still
            // propagates; after a normal return the node belongs to the list.
            if (!constructed)
            {
                delete((void*)buffer);
            }
        }
        if (newItem != null)
        {
            // czp also copies the source's link field at offset 36, so the copy would point into
            // the source's chain until the next line clears it.
            czp(newItem, addItem);
            *(CQmrProfilePoint**)((byte*)newItem + 36) = null;
            // An empty chain takes the copy as its head; otherwise dea walks to the tail, so each
            // append costs one full pass over the chain.
            if (*firstItem != null)
            {
                CQmrProfilePoint* last = dea(*firstItem);
                if (last != null)
                {
                    *(CQmrProfilePoint**)((byte*)last + 36) = newItem;
                }
            }
            else
            {
                *firstItem = newItem;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Appends a copy of addItem to the variable list, linked through offset 0. Returns false only
    /// when allocation fails; a constructor exception frees the buffer and propagates.
    /// </summary>
    internal static unsafe bool ddl(CQmrVariable** firstItem, CQmrVariable* addItem) {
        CQmrVariable* newItem;
        CQmrVariable* buffer = (CQmrVariable*)@new(22u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = cxg(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)buffer);
            }
        }
        if (newItem != null)
        {
            byte* dst = (byte*)newItem;
            byte* src = (byte*)addItem;
            *(int*)dst = *(int*)src;
            // The string at offset 4 is copied through eld rather than bitwise, so the new node
            // does not share the source's string storage.
            eld((CWsz*)(dst + 4), (CWsz*)(src + 4));
            *(sbyte*)(dst + 12) = *(sbyte*)(src + 12);
            *(dst + 13) = *(src + 13);
            *(double*)(dst + 14) = *(double*)(src + 14);
            *(CQmrVariable**)newItem = null;
            // Walks from the head to the tail on every append, so building a list of n items this
            // way costs about n*n/2 steps.
            if (*firstItem != null)
            {
                CQmrVariable* last = *firstItem;
                while (*(CQmrVariable**)last != null)
                {
                    last = *(CQmrVariable**)last;
                }
                *(CQmrVariable**)last = newItem;
            }
            else
            {
                *firstItem = newItem;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Appends a copy of addItem to the coordinate-system list. cyf copies the fields, including
    /// the link at offset 0, which is then reset so the new node ends the list.
    /// </summary>
    internal static unsafe bool ddn(CQmrCoordSystem **firstItem, CQmrCoordSystem *addItem) {
        CQmrCoordSystem* newItem;
        CQmrCoordSystem* buffer = (CQmrCoordSystem*)@new(119u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = cye(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)buffer);
            }
        }
        if (newItem != null)
        {
            CoordSystemAssign(newItem, addItem);
            *(CQmrCoordSystem**)newItem = null;
            if (*firstItem != null)
            {
                CQmrCoordSystem* last = *firstItem;
                while (*(CQmrCoordSystem**)last != null)
                {
                    last = *(CQmrCoordSystem**)last;
                }
                *(CQmrCoordSystem**)last = newItem;
            }
            else
            {
                *firstItem = newItem;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Appends a copy of addItem to the design-plane list, in the same way as the coordinate-system
    /// list.
    /// </summary>
    internal static unsafe bool ddp(CQmrDsgPlane **firstItem, CQmrDsgPlane *addItem) {
        CQmrDsgPlane* newItem;
        CQmrDsgPlane* buffer = (CQmrDsgPlane*)@new(84u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = cyx(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)buffer);
            }
        }
        if (newItem != null)
        {
            DsgPlaneAssign(newItem, addItem);
            *(CQmrDsgPlane**)newItem = null;
            if (*firstItem != null)
            {
                CQmrDsgPlane* last = *firstItem;
                while (*(CQmrDsgPlane**)last != null)
                {
                    last = *(CQmrDsgPlane**)last;
                }
                *(CQmrDsgPlane**)last = newItem;
            }
            else
            {
                *firstItem = newItem;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Appends a copy of addItem to the profile-curve list; ell copies the fields and the link at
    /// offset 0 is then cleared.
    /// </summary>
    internal static unsafe bool ddr(CQmrProfileCurve **firstItem, CQmrProfileCurve *addItem) {
        CQmrProfileCurve* newItem;
        CQmrProfileCurve* buffer = (CQmrProfileCurve*)@new(82u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = elj(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)buffer);
            }
        }
        if (newItem != null)
        {
            ell(newItem, addItem);
            *(CQmrProfileCurve**)newItem = null;
            if (*firstItem != null)
            {
                CQmrProfileCurve* last = *firstItem;
                while (*(CQmrProfileCurve**)last != null)
                {
                    last = *(CQmrProfileCurve**)last;
                }
                *(CQmrProfileCurve**)last = newItem;
            }
            else
            {
                *firstItem = newItem;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Appends a copy of addItem to the solid list; dbr copies every field, the link included, so
    /// the link is cleared after it.
    /// </summary>
    internal static unsafe bool ddt(CQmrSolid **firstItem, CQmrSolid *addItem) {
        CQmrSolid* newItem;
        CQmrSolid* buffer = (CQmrSolid*)@new(137u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = dbq(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)buffer);
            }
        }
        if (newItem != null)
        {
            dbr(newItem, addItem);
            *(CQmrSolid**)newItem = null;
            if (*firstItem != null)
            {
                CQmrSolid* last = *firstItem;
                while (*(CQmrSolid**)last != null)
                {
                    last = *(CQmrSolid**)last;
                }
                *(CQmrSolid**)last = newItem;
            }
            else
            {
                *firstItem = newItem;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Appends a copy of addItem to the connection-point list; dcw copies the link too, so it is
    /// cleared afterwards.
    /// </summary>
    internal static unsafe bool ddv(CQmrConnectionPoint **firstItem, CQmrConnectionPoint *addItem) {
        CQmrConnectionPoint* newItem;
        CQmrConnectionPoint* buffer = (CQmrConnectionPoint*)@new(124u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = dcv(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)buffer);
            }
        }
        if (newItem != null)
        {
            dcw(newItem, addItem);
            *(CQmrConnectionPoint**)newItem = null;
            if (*firstItem != null)
            {
                CQmrConnectionPoint* last = *firstItem;
                while (*(CQmrConnectionPoint**)last != null)
                {
                    last = *(CQmrConnectionPoint**)last;
                }
                *(CQmrConnectionPoint**)last = newItem;
            }
            else
            {
                *firstItem = newItem;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Linear search by the int id at offset 4. Returns the first match, so with duplicate ids
    /// later records are never found; returns null for an empty list or no match.
    /// </summary>
    internal static unsafe CQmrCoordSystem *ddw(CQmrCoordSystem *firstItem, int id) {
        if (firstItem == null)
        {
            return null;
        }
        CQmrCoordSystem* item = firstItem;
        do
        {
            if (*(int*)((byte*)item + 4) == id)
            {
                return item;
            }
            item = *(CQmrCoordSystem**)item;
        }
        while (item != null);
        return null;
    }

    internal static unsafe CQmrDsgPlane *ddx(CQmrDsgPlane *firstItem, int id) {
        if (firstItem == null)
        {
            return null;
        }
        CQmrDsgPlane* item = firstItem;
        do
        {
            if (*(int*)((byte*)item + 4) == id)
            {
                return item;
            }
            item = *(CQmrDsgPlane**)item;
        }
        while (item != null);
        return null;
    }

    /// <summary>
    /// Profile curves keep their id at offset 8, after the link and the point pointer, not at
    /// offset 4 as the other records do.
    /// </summary>
    internal static unsafe CQmrProfileCurve *ddy(CQmrProfileCurve *firstItem, int id) {
        if (firstItem == null)
        {
            return null;
        }
        CQmrProfileCurve* item = firstItem;
        do
        {
            if (*(int*)((byte*)item + 8) == id)
            {
                return item;
            }
            item = *(CQmrProfileCurve**)item;
        }
        while (item != null);
        return null;
    }

    /// <summary>
    /// Same first-match search as ddw, over solids by the id at offset 4.
    /// </summary>
    internal static unsafe CQmrSolid *ddz(CQmrSolid *firstItem, int id) {
        if (firstItem == null)
        {
            return null;
        }
        CQmrSolid* item = firstItem;
        do
        {
            if (*(int*)((byte*)item + 4) == id)
            {
                return item;
            }
            item = *(CQmrSolid**)item;
        }
        while (item != null);
        return null;
    }

    /// <summary>
    /// Returns the tail of a profile-point chain, following the link at offset 36 rather than
    /// offset 0 as the other record lists do. Returns null for an empty chain and the head itself
    /// for a one-item chain.
    /// </summary>
    internal static unsafe CQmrProfilePoint *dea(CQmrProfilePoint *firstItem) {
        if (firstItem == null)
        {
            return null;
        }
        CQmrProfilePoint* last = firstItem;
        CQmrProfilePoint* next = *(CQmrProfilePoint**)((byte*)last + 36);
        while (next != null)
        {
            last = next;
            next = *(CQmrProfilePoint**)((byte*)last + 36);
        }
        return last;
    }
}
