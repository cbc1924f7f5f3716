internal partial class Module1 {
    /// <summary>
    /// Copies a profile point field by field into target and returns target so calls can chain. The
    /// doubles at 0, 8, 16 and 44 and the ints at 36 and 40 are copied bitwise. The integer array
    /// at 24 and the string at 52 are copied through Int32ArrayAssign and WszAssign instead of as
    /// raw bytes.
    /// </summary>
    internal static unsafe CQmrProfilePoint *ProfilePointAssign(CQmrProfilePoint *target, CQmrProfilePoint *source) {
        byte* dst = (byte*)target;
        byte* src = (byte*)source;
        *(double*)dst = *(double*)src;
        *(double*)(dst + 8) = *(double*)(src + 8);
        *(double*)(dst + 16) = *(double*)(src + 16);
        // The array occupies offsets 24 to 35, because the next field starts at 36, so it takes 12
        // bytes in this layout.
        Int32ArrayAssign((CInt32Array*)(dst + 24), (CInt32Array*)(src + 24));
        *(int*)(dst + 36) = *(int*)(src + 36);
        *(int*)(dst + 40) = *(int*)(src + 40);
        *(double*)(dst + 44) = *(double*)(src + 44);
        // The string is the last field: 52 plus its 8 bytes gives the 60-byte record that
        // ProfilePointListAppend allocates.
        WszAssign((CWsz*)(dst + 52), (CWsz*)(src + 52));
        return target;
    }

    /// <summary>
    /// Profile curves keep their next-link pointer at offset 0. Solids, connection points,
    /// variables, coordinate systems and design planes do the same in this file, while profile
    /// points link through offset 36.
    /// </summary>
    internal static unsafe CQmrProfileCurve *ProfileCurveNext(CQmrProfileCurve *curve) {
        return *(CQmrProfileCurve**)curve;
    }

    /// <summary>
    /// This int at offset 8 is the key that ProfileCurveListFindById compares, so two curves with
    /// the same id make later ones unreachable by that search.
    /// </summary>
    internal static unsafe int ProfileCurveId(CQmrProfileCurve *curve) {
        return *(int*)((byte*)curve + 8);
    }

    /// <summary>
    /// The int at 16 is cast straight to the enum, so a stored value outside the named members
    /// comes back as that raw number. ProfileCurveIsLine1, ProfileCurveIsLine2 and
    /// ProfileCurveIsArc2 test this same word.
    /// </summary>
    internal static unsafe CQmrProfileCurve.profileTypeId ProfileCurveType(CQmrProfileCurve *curve) {
        return (CQmrProfileCurve.profileTypeId)(*(int*)((byte*)curve + 16));
    }

    /// <summary>
    /// Reads the int at offset 12, the same word that dah writes.
    /// </summary>
    internal static unsafe int czt(CQmrProfileCurve *curve) {
        return *(int*)((byte*)curve + 12);
    }

    /// <summary>
    /// Copies the three doubles stored at offsets 34 to 57 into result and returns result. This
    /// vector sits between the width at 26 and the X axis at 58.
    /// </summary>
    internal static unsafe CGmVector *ProfileCurveAxisZ(CQmrProfileCurve *curve, CGmVector *result) {
        double* src = (double*)((byte*)curve + 34);
        double* dst = (double*)result;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
        return result;
    }

    /// <summary>
    /// Same as ProfileCurveAxisZ for the vector at offset 58.
    /// </summary>
    internal static unsafe CGmVector *ProfileCurveAxisX(CQmrProfileCurve *curve, CGmVector *result) {
        // The X axis spans offsets 58 to 81 and closes the 82-byte record allocated in
        // ProfileCurveListAppend.
        double* src = (double*)((byte*)curve + 58);
        double* dst = (double*)result;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
        return result;
    }

    /// <summary>
    /// Each of the three type tests compares the one type word at offset 16, so at most one of them
    /// is true for a given curve.
    /// </summary>
    internal static unsafe bool ProfileCurveIsLine1(CQmrProfileCurve *curve) {
        return (CQmrProfileCurve.profileTypeId)(*(int*)((byte*)curve + 16)) == CQmrProfileCurve.profileTypeId.Line1;
    }

    internal static unsafe bool ProfileCurveIsLine2(CQmrProfileCurve *curve) {
        return (CQmrProfileCurve.profileTypeId)(*(int*)((byte*)curve + 16)) == CQmrProfileCurve.profileTypeId.Line2;
    }

    internal static unsafe bool ProfileCurveIsArc2(CQmrProfileCurve *curve) {
        return (CQmrProfileCurve.profileTypeId)(*(int*)((byte*)curve + 16)) == CQmrProfileCurve.profileTypeId.Arc2;
    }

    /// <summary>
    /// Any nonzero byte at offset 21 reads as true. This flag byte sits right after the
    /// counter-clockwise flag at 20.
    /// </summary>
    internal static unsafe bool ProfileCurveIsConstructionLine(CQmrProfileCurve *curve) {
        return *((byte*)curve + 21) != 0;
    }

    /// <summary>
    /// ProfileCurveStartPoint and ProfileCurveStartPointConst read the same pointer at offset 4 and
    /// are interchangeable.
    /// </summary>
    internal static unsafe CQmrProfilePoint *ProfileCurveStartPoint(CQmrProfileCurve *curve) {
        // The curve stores only a pointer to its start point, so the returned record is the
        // referenced point itself, and writes through it change that point.
        return *(CQmrProfilePoint**)((byte*)curve + 4);
    }

    internal static unsafe CQmrProfilePoint *ProfileCurveStartPointConst(CQmrProfileCurve *curve) {
        return *(CQmrProfilePoint**)((byte*)curve + 4);
    }

    internal static unsafe bool ProfileCurveCcwAlign(CQmrProfileCurve *curve) {
        // Any nonzero byte at offset 20 counts as true; ProfileCurveSetCcwAlign stores it from a
        // C# bool.
        return *((byte*)curve + 20) != 0;
    }

    internal static unsafe double ProfileCurveWidth(CQmrProfileCurve *curve) {
        // The width double spans offsets 26 to 33, between the short at 24 and the Z axis at 34.
        return *(double*)((byte*)curve + 26);
    }

    internal static unsafe short ProfileCurveNumber(CQmrProfileCurve *curve) {
        // The number is the short at 24. dan writes the neighbouring short at 22, which no reader
        // in this file returns.
        return *(short*)((byte*)curve + 24);
    }

    /// <summary>
    /// Only the link word changes. Whatever followed curve before is neither freed nor reattached,
    /// so it is no longer reachable from curve.
    /// </summary>
    internal static unsafe void ProfileCurveSetNext(CQmrProfileCurve *curve, CQmrProfileCurve *next) {
        *(CQmrProfileCurve**)curve = next;
    }

    /// <summary>
    /// Changing the id changes which curve ProfileCurveListFindById finds for a given id.
    /// </summary>
    internal static unsafe void ProfileCurveSetId(CQmrProfileCurve *curve, int id) {
        *(int*)((byte*)curve + 8) = id;
    }

    /// <summary>
    /// The enum is stored as its int value in the type word at offset 16.
    /// </summary>
    internal static unsafe void ProfileCurveSetType(CQmrProfileCurve *curve, CQmrProfileCurve.profileTypeId tyId) {
        *(int*)((byte*)curve + 16) = (int)tyId;
    }

    /// <summary>
    /// Writes the int at offset 12 that czt reads back.
    /// </summary>
    internal static unsafe void dah(CQmrProfileCurve *curve, int id) {
        *(int*)((byte*)curve + 12) = id;
    }

    /// <summary>
    /// The bool is written as a single byte at offset 20, which ProfileCurveCcwAlign reads back as
    /// nonzero or zero.
    /// </summary>
    internal static unsafe void ProfileCurveSetCcwAlign(CQmrProfileCurve *curve, bool bCCWAlign) {
        *(bool*)((byte*)curve + 20) = bCCWAlign;
    }

    /// <summary>
    /// Stores the width double at 26 to 33, the same slot ProfileCurveWidth reads.
    /// </summary>
    internal static unsafe void ProfileCurveSetWidth(CQmrProfileCurve *curve, double w) {
        *(double*)((byte*)curve + 26) = w;
    }

    /// <summary>
    /// Writes the short at 24 that ProfileCurveNumber returns.
    /// </summary>
    internal static unsafe void ProfileCurveSetNumber(CQmrProfileCurve *curve, short nr) {
        *(short*)((byte*)curve + 24) = nr;
    }

    /// <summary>
    /// Copies the three doubles of vz into offsets 34 to 57 as given. No normalization happens
    /// here; ProfileCurveNormalizeAxisZ does that only when called.
    /// </summary>
    internal static unsafe void ProfileCurveSetAxisZ(CQmrProfileCurve *curve, CGmVector *vz) {
        double* dst = (double*)((byte*)curve + 34);
        double* src = (double*)vz;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    /// <summary>
    /// Copies vx into offsets 58 to 81. This file has no normalize helper for this vector, unlike
    /// the Z axis.
    /// </summary>
    internal static unsafe void ProfileCurveSetAxisX(CQmrProfileCurve *curve, CGmVector *vx) {
        double* dst = (double*)((byte*)curve + 58);
        double* src = (double*)vx;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void dan(CQmrProfileCurve *curve, short n) {
        *(short*)((byte*)curve + 22) = n;
    }

    /// <summary>
    /// Writes the byte at offset 21 that ProfileCurveIsConstructionLine tests.
    /// </summary>
    internal static unsafe void ProfileCurveSetConstructionLine(CQmrProfileCurve *curve, bool bIsConstructionLine) {
        *(bool*)((byte*)curve + 21) = bIsConstructionLine;
    }

    /// <summary>
    /// Calls VectorNormalize on the vector at offset 34, the same vector read by ProfileCurveAxisZ
    /// and written by ProfileCurveSetAxisZ.
    /// </summary>
    internal static unsafe void ProfileCurveNormalizeAxisZ(CQmrProfileCurve *curve) {
        VectorNormalize((CGmVector*)((byte*)curve + 34));
    }

    /// <summary>
    /// Solids link through the pointer at offset 0, the same word that SolidSetNext writes and
    /// SolidListAppend clears on each new node.
    /// </summary>
    internal static unsafe CQmrSolid *SolidNext(CQmrSolid *solid) {
        return *(CQmrSolid**)solid;
    }

    /// <summary>
    /// The id at offset 4 is the key SolidListFindById matches; the first node with a given id
    /// wins.
    /// </summary>
    internal static unsafe int SolidId(CQmrSolid *solid) {
        return *(int*)((byte*)solid + 4);
    }

    internal static unsafe CQmrSolid.solidTypeId SolidType(CQmrSolid *solid) {
        // The type int starts at offset 9, right after the one-byte local flag at 8, so it is read
        // from an address that is not 4-aligned.
        return (CQmrSolid.solidTypeId)(*(int*)((byte*)solid + 9));
    }

    internal static unsafe bool SolidIsLocal(CQmrSolid *solid) {
        // Any nonzero byte at offset 8 means local.
        return *((byte*)solid + 8) != 0;
    }

    internal static unsafe CInt32Array *SolidIds1(CQmrSolid *solid) {
        // Returns the address of the array embedded at offset 13, not a copy, so SolidAddToIds1
        // and callers of this method work on the same storage.
        return (CInt32Array*)((byte*)solid + 13);
    }

    internal static unsafe CInt32Array *SolidIds2(CQmrSolid *solid) {
        // The second array starts at 25, 12 bytes after the first, and runs up to the int at 37.
        return (CInt32Array*)((byte*)solid + 25);
    }

    internal static unsafe int daw(CQmrSolid *solid) {
        // daw and dax both read the int at offset 37, the word that dbk writes.
        return *(int*)((byte*)solid + 37);
    }

    internal static unsafe int dax(CQmrSolid *solid) {
        return *(int*)((byte*)solid + 37);
    }

    internal static unsafe double SolidValue(CQmrSolid *solid) {
        // The value double spans offsets 41 to 48, just before the origin point at 49.
        return *(double*)((byte*)solid + 41);
    }

    /// <summary>
    /// daz and SolidValue read the same double at offset 41.
    /// </summary>
    internal static unsafe double daz(CQmrSolid *solid) {
        return *(double*)((byte*)solid + 41);
    }

    internal static unsafe bool SolidHasText1(CQmrSolid *solid) {
        // Returns true only when WszGetLength reports a positive length for the string at offset
        // 121.
        return WszGetLength((CWsz*)((byte*)solid + 121)) > 0;
    }

    internal static unsafe char *SolidText1(CQmrSolid *solid) {
        // Returns whatever pointer WszGetText gives for the string at 121; SolidHasText1 tells
        // whether that string has any characters.
        return WszGetText((CWsz*)((byte*)solid + 121));
    }

    /// <summary>
    /// Same length test as SolidHasText1, for the string at offset 129.
    /// </summary>
    internal static unsafe bool SolidHasText2(CQmrSolid *solid) {
        return WszGetLength((CWsz*)((byte*)solid + 129)) > 0;
    }

    internal static unsafe char *SolidText2(CQmrSolid *solid) {
        // Reads the second string at offset 129, the last field of the 137-byte solid record.
        return WszGetText((CWsz*)((byte*)solid + 129));
    }

    /// <summary>
    /// Overwrites only the link at offset 0. The node that followed before becomes unreachable from
    /// this solid.
    /// </summary>
    internal static unsafe void SolidSetNext(CQmrSolid *solid, CQmrSolid *next) {
        *(CQmrSolid**)solid = next;
    }

    internal static unsafe void SolidSetId(CQmrSolid *solid, int nId) {
        *(int*)((byte*)solid + 4) = nId;
    }

    /// <summary>
    /// The enum is stored as an int at the unaligned offset 9 that SolidType reads.
    /// </summary>
    internal static unsafe void SolidSetType(CQmrSolid *solid, CQmrSolid.solidTypeId tyId) {
        *(int*)((byte*)solid + 9) = (int)tyId;
    }

    /// <summary>
    /// The bool is stored as one byte at offset 8.
    /// </summary>
    internal static unsafe void SolidSetLocal(CQmrSolid *solid, bool bLocal) {
        *(bool*)((byte*)solid + 8) = bLocal;
    }

    internal static unsafe void SolidAddToIds1(CQmrSolid *solid, int nId) {
        // Appends through Int32ArrayAdd to the array at offset 13, the same array SolidIds1
        // returns.
        Int32ArrayAdd((CInt32Array*)((byte*)solid + 13), nId);
    }

    internal static unsafe void SolidAddToIds2(CQmrSolid *solid, int nId) {
        // Appends to the second array at offset 25, the one SolidIds2 returns.
        Int32ArrayAdd((CInt32Array*)((byte*)solid + 25), nId);
    }

    /// <summary>
    /// Writes the int at offset 37 that daw and dax read.
    /// </summary>
    internal static unsafe void dbk(CQmrSolid *solid, int bId) {
        *(int*)((byte*)solid + 37) = bId;
    }

    internal static unsafe void SolidSetValue(CQmrSolid *solid, double v) {
        *(double*)((byte*)solid + 41) = v;
    }

    /// <summary>
    /// The origin fills offsets 49 to 72. It is the first of three consecutive 24-byte triples,
    /// which SolidAssign copies in one loop.
    /// </summary>
    internal static unsafe void SolidSetOrigin(CQmrSolid *solid, CGmPoint *pt) {
        double* dst = (double*)((byte*)solid + 49);
        double* src = (double*)pt;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void SolidSetVector1(CQmrSolid *solid, CGmVector *u) {
        // The first vector fills offsets 73 to 96.
        double* dst = (double*)((byte*)solid + 73);
        double* src = (double*)u;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void SolidSetVector2(CQmrSolid *solid, CGmVector *u) {
        // The second vector fills offsets 97 to 120, ending just before the first string at 121.
        double* dst = (double*)((byte*)solid + 97);
        double* src = (double*)u;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    /// <summary>
    /// Copies every field of source into target, the link at offset 0 included, and returns target.
    /// The loop runs from 49 up to 121 in steps of 8, so it copies (121 - 49) / 8 = 9 doubles: the
    /// origin, vector 1 and vector 2, three each.
    /// </summary>
    internal static unsafe CQmrSolid *SolidAssign(CQmrSolid *target, CQmrSolid *source) {
        byte* dst = (byte*)target;
        byte* src = (byte*)source;
        *(int*)dst = *(int*)src;
        *(int*)(dst + 4) = *(int*)(src + 4);
        *(dst + 8) = *(src + 8);
        *(int*)(dst + 9) = *(int*)(src + 9);
        // Both id arrays are copied through Int32ArrayAssign, so the target owns its own copies.
        Int32ArrayAssign((CInt32Array*)(dst + 13), (CInt32Array*)(src + 13));
        Int32ArrayAssign((CInt32Array*)(dst + 25), (CInt32Array*)(src + 25));
        *(int*)(dst + 37) = *(int*)(src + 37);
        *(double*)(dst + 41) = *(double*)(src + 41);
        // origin point and the two orientation vectors
        for (int offset = 49; offset < 121; offset += 8)
        {
            *(double*)(dst + offset) = *(double*)(src + offset);
        }
        // The two strings at 121 and 129 are copied through WszAssign, ending the 137-byte record
        // allocated in SolidListAppend.
        WszAssign((CWsz*)(dst + 121), (CWsz*)(src + 121));
        WszAssign((CWsz*)(dst + 129), (CWsz*)(src + 129));
        return target;
    }

    internal static unsafe CQmrConnectionPoint *QmrConnectionPointNext(CQmrConnectionPoint *connPoint) {
        // Connection points link through the pointer at offset 0, which QmrConnectionPointSetNext
        // writes.
        return *(CQmrConnectionPoint**)connPoint;
    }

    /// <summary>
    /// QmrConnectionPointGetPoint and QmrConnectionPointPoint copy the same point at offset 4;
    /// QmrConnectionPointPoint also returns the destination.
    /// </summary>
    internal static unsafe void QmrConnectionPointGetPoint(CQmrConnectionPoint *connPoint, CGmPoint *p) {
        // The point fills offsets 4 to 27, the direction 28 to 51 and the normal 52 to 75. These
        // three triples are what the first loop in QmrConnectionPointAssign copies.
        double* src = (double*)((byte*)connPoint + 4);
        double* dst = (double*)p;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe CGmPoint *QmrConnectionPointPoint(CQmrConnectionPoint *connPoint, CGmPoint *result) {
        double* src = (double*)((byte*)connPoint + 4);
        double* dst = (double*)result;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
        return result;
    }

    internal static unsafe void QmrConnectionPointGetDirection(CQmrConnectionPoint *connPoint, CGmVector *dir) {
        // Copies the direction stored at offsets 28 to 51, the same triple that
        // QmrConnectionPointDirection returns.
        double* src = (double*)((byte*)connPoint + 28);
        double* dst = (double*)dir;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe CGmVector *QmrConnectionPointDirection(CQmrConnectionPoint *connPoint, CGmVector *result) {
        double* src = (double*)((byte*)connPoint + 28);
        double* dst = (double*)result;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
        return result;
    }

    internal static unsafe void QmrConnectionPointGetNormal(CQmrConnectionPoint *connPoint, CGmVector *nor) {
        // Copies the normal stored at offsets 52 to 75, the same triple that
        // QmrConnectionPointNormal returns.
        double* src = (double*)((byte*)connPoint + 52);
        double* dst = (double*)nor;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe CGmVector *QmrConnectionPointNormal(CQmrConnectionPoint *connPoint, CGmVector *result) {
        double* src = (double*)((byte*)connPoint + 52);
        double* dst = (double*)result;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
        return result;
    }

    internal static unsafe short QmrConnectionPointConnectionId(CQmrConnectionPoint *connPoint) {
        // The connection id is the first of four shorts at 76, 78, 80 and 82.
        return *(short*)((byte*)connPoint + 76);
    }

    internal static unsafe bool dca(CQmrConnectionPoint *connPoint) {
        // dca and dcb test the point-type short at 78, written by QmrConnectionPointSetPointType,
        // for 0 and for 1. Any other stored value makes both return false.
        return *(short*)((byte*)connPoint + 78) == 0;
    }

    internal static unsafe bool dcb(CQmrConnectionPoint *connPoint) {
        return *(short*)((byte*)connPoint + 78) == 1;
    }

    internal static unsafe short QmrConnectionPointFixLength(CQmrConnectionPoint *connPoint) {
        // Fix length is the short at 80; QmrConnectionPointSetFixLengthAndWidth writes it together
        // with the width at 82.
        return *(short*)((byte*)connPoint + 80);
    }

    internal static unsafe char *QmrConnectionPointText1(CQmrConnectionPoint *connPoint) {
        // The string at 88 is the first of three 8-byte strings at 88, 96 and 104.
        return WszGetText((CWsz*)((byte*)connPoint + 88));
    }

    /// <summary>
    /// dce returns the same short as QmrConnectionPointFixLength, and dcf the same string as
    /// QmrConnectionPointText1.
    /// </summary>
    internal static unsafe short dce(CQmrConnectionPoint *connPoint) {
        return *(short*)((byte*)connPoint + 80);
    }

    internal static unsafe char *dcf(CQmrConnectionPoint *connPoint) {
        return WszGetText((CWsz*)((byte*)connPoint + 88));
    }

    internal static unsafe short QmrConnectionPointFixWidth(CQmrConnectionPoint *connPoint) {
        // Fix width is the short at 82, the second value that
        // QmrConnectionPointSetFixLengthAndWidth writes.
        return *(short*)((byte*)connPoint + 82);
    }

    internal static unsafe char *QmrConnectionPointText2(CQmrConnectionPoint *connPoint) {
        return WszGetText((CWsz*)((byte*)connPoint + 96));
    }

    internal static unsafe bool QmrConnectionPointHasText3(CQmrConnectionPoint *connPoint) {
        // Returns true only when WszGetLength gives a positive length for the third string at
        // offset 104.
        return WszGetLength((CWsz*)((byte*)connPoint + 104)) > 0;
    }

    internal static unsafe char *QmrConnectionPointText3(CQmrConnectionPoint *connPoint) {
        return WszGetText((CWsz*)((byte*)connPoint + 104));
    }

    internal static unsafe int QmrConnectionPointId(CQmrConnectionPoint *connPoint) {
        // The int id at 84 follows the four shorts at 76 to 83.
        return *(int*)((byte*)connPoint + 84);
    }

    internal static unsafe CInt32Array *QmrConnectionPointIds(CQmrConnectionPoint *connPoint) {
        // Returns the address of the id array at offset 112, which runs to 123 and ends the
        // 124-byte record allocated in QmrConnectionPointListAppend.
        return (CInt32Array*)((byte*)connPoint + 112);
    }

    /// <summary>
    /// QmrConnectionPointIdsConst and QmrConnectionPointIds return the address of the same array,
    /// not a copy, so changes through it alter the record.
    /// </summary>
    internal static unsafe CInt32Array *QmrConnectionPointIdsConst(CQmrConnectionPoint *connPoint) {
        return (CInt32Array*)((byte*)connPoint + 112);
    }

    /// <summary>
    /// Only the link word at offset 0 changes; the previous successor is not freed.
    /// </summary>
    internal static unsafe void QmrConnectionPointSetNext(CQmrConnectionPoint *connPoint, CQmrConnectionPoint *next) {
        *(CQmrConnectionPoint**)connPoint = next;
    }

    internal static unsafe void QmrConnectionPointSetPoint(CQmrConnectionPoint *connPoint, CGmPoint *p) {
        double* dst = (double*)((byte*)connPoint + 4);
        double* src = (double*)p;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void QmrConnectionPointSetDirection(CQmrConnectionPoint *connPoint, CGmVector *dir) {
        double* dst = (double*)((byte*)connPoint + 28);
        double* src = (double*)dir;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    internal static unsafe void QmrConnectionPointSetNormal(CQmrConnectionPoint *connPoint, CGmVector *nor) {
        double* dst = (double*)((byte*)connPoint + 52);
        double* src = (double*)nor;
        dst[0] = src[0];
        dst[1] = src[1];
        dst[2] = src[2];
    }

    /// <summary>
    /// Writes the short at 76 that QmrConnectionPointConnectionId reads.
    /// </summary>
    internal static unsafe void QmrConnectionPointSetConnectionId(CQmrConnectionPoint *connPoint, short connId) {
        *(short*)((byte*)connPoint + 76) = connId;
    }

    /// <summary>
    /// Writes the int at 84 that QmrConnectionPointId reads.
    /// </summary>
    internal static unsafe void QmrConnectionPointSetId(CQmrConnectionPoint *connPoint, int id) {
        *(int*)((byte*)connPoint + 84) = id;
    }

    /// <summary>
    /// The value written here decides dca and dcb: 0 makes dca true and 1 makes dcb true.
    /// </summary>
    internal static unsafe void QmrConnectionPointSetPointType(CQmrConnectionPoint *connPoint, short shId) {
        *(short*)((byte*)connPoint + 78) = shId;
    }

    /// <summary>
    /// Writes both shorts together; QmrConnectionPointFixLength and dce read the first,
    /// QmrConnectionPointFixWidth the second.
    /// </summary>
    internal static unsafe void QmrConnectionPointSetFixLengthAndWidth(CQmrConnectionPoint *connPoint, short d1, short d2) {
        *(short*)((byte*)connPoint + 80) = d1;
        *(short*)((byte*)connPoint + 82) = d2;
    }

    /// <summary>
    /// Copies every field, the link at offset 0 included, and returns target. The first loop copies
    /// (76 - 4) / 8 = 9 doubles for point, direction and normal. The second copies (84 - 76) / 2 =
    /// 4 shorts at 76, 78, 80 and 82.
    /// </summary>
    internal static unsafe CQmrConnectionPoint *QmrConnectionPointAssign(CQmrConnectionPoint *target, CQmrConnectionPoint *source) {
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
        // The three strings and the id array go through WszAssign and Int32ArrayAssign rather than
        // bitwise copies.
        WszAssign((CWsz*)(dst + 88), (CWsz*)(src + 88));
        WszAssign((CWsz*)(dst + 96), (CWsz*)(src + 96));
        WszAssign((CWsz*)(dst + 104), (CWsz*)(src + 104));
        Int32ArrayAssign((CInt32Array*)(dst + 112), (CInt32Array*)(src + 112));
        return target;
    }

    /// <summary>
    /// The model stores a double at offset 4 and then six list heads at 12, 16, 20, 24, 28 and 32.
    /// They hold variables, coordinate systems, design planes, profile curves, solids and
    /// connection points. Each getter and its Const twin return the same stored head pointer, which
    /// is null for an empty list.
    /// </summary>
    internal static unsafe CQmrVariable *ModelRfaFirstVariable(CQmodelRfa *model) {
        return *(CQmrVariable**)((byte*)model + 12);
    }

    internal static unsafe CQmrVariable *ModelRfaFirstVariableConst(CQmodelRfa *model) {
        return *(CQmrVariable**)((byte*)model + 12);
    }

    internal static unsafe CQmrCoordSystem *ModelRfaFirstCoordSystem(CQmodelRfa *model) {
        return *(CQmrCoordSystem**)((byte*)model + 16);
    }

    internal static unsafe CQmrCoordSystem *ModelRfaFirstCoordSystemConst(CQmodelRfa *model) {
        return *(CQmrCoordSystem**)((byte*)model + 16);
    }

    internal static unsafe CQmrDsgPlane *ModelRfaFirstDsgPlane(CQmodelRfa *model) {
        return *(CQmrDsgPlane**)((byte*)model + 20);
    }

    internal static unsafe CQmrDsgPlane *ModelRfaFirstDsgPlaneConst(CQmodelRfa *model) {
        return *(CQmrDsgPlane**)((byte*)model + 20);
    }

    internal static unsafe CQmrProfileCurve *ModelRfaFirstProfileCurve(CQmodelRfa *model) {
        return *(CQmrProfileCurve**)((byte*)model + 24);
    }

    internal static unsafe CQmrProfileCurve *ModelRfaFirstProfileCurveConst(CQmodelRfa *model) {
        return *(CQmrProfileCurve**)((byte*)model + 24);
    }

    internal static unsafe CQmrSolid *ModelRfaFirstSolid(CQmodelRfa *model) {
        return *(CQmrSolid**)((byte*)model + 28);
    }

    internal static unsafe CQmrSolid *ModelRfaFirstSolidConst(CQmodelRfa *model) {
        return *(CQmrSolid**)((byte*)model + 28);
    }

    internal static unsafe CQmrConnectionPoint *ModelRfaFirstConnectionPoint(CQmodelRfa *model) {
        return *(CQmrConnectionPoint**)((byte*)model + 32);
    }

    internal static unsafe CQmrConnectionPoint *ModelRfaFirstConnectionPointConst(CQmodelRfa *model) {
        return *(CQmrConnectionPoint**)((byte*)model + 32);
    }

    internal static unsafe double ddd(CQmodelRfa *model) {
        // Reads the double at offsets 4 to 11, the value that dde writes.
        return *(double*)((byte*)model + 4);
    }

    internal static unsafe void dde(CQmodelRfa *model, double tv) {
        *(double*)((byte*)model + 4) = tv;
    }

    /// <summary>
    /// Initializes the array through GwArrayInit and returns the same pointer for chaining.
    /// </summary>
    internal static unsafe CGwCurvePicPointArray *CurvePicPointArrayInit(CGwCurvePicPointArray *data) {
        GwArrayInit((CGwArray*)data, 110);
        return data;
    }

    /// <summary>
    /// Passes the item pointer through untouched; the result is whatever GwArraySetAt returns.
    /// </summary>
    internal static unsafe int CurvePicPointArraySetAt(CGwCurvePicPointArray *data, int i, qm_curve_picpoint *pItem) {
        return GwArraySetAt((CGwArray*)data, i, pItem);
    }

    /// <summary>
    /// Allocates a 60-byte node, fills it through ProfilePointInit and ProfilePointAssign, and
    /// appends it at the tail of the chain linked through offset 36. addItem itself is only read
    /// and never linked, so the caller keeps it.
    /// </summary>
    internal static unsafe bool ProfilePointListAppend(CQmrProfilePoint **firstItem, CQmrProfilePoint *addItem) {
        CQmrProfilePoint* newItem;
        // A null result from @new leads to a null newItem, and the method then returns false with
        // the chain unchanged.
        CQmrProfilePoint* buffer = (CQmrProfilePoint*)@new(60u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = ProfilePointInit(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            // Only reached when ProfilePointInit threw, so the raw buffer is freed here and the
            // exception still propagates; after a normal return the node belongs to the list.
            if (!constructed)
            {
                delete(buffer);
            }
        }
        // newItem is null when allocation gave null; then nothing is linked and the method returns
        // false.
        if (newItem != null)
        {
            // ProfilePointAssign also copies the source's link field at offset 36, so the copy
            // would point into the source's chain until the next line clears it.
            ProfilePointAssign(newItem, addItem);
            *(CQmrProfilePoint**)((byte*)newItem + 36) = null;
            // An empty chain takes the copy as its head; otherwise ProfilePointListLast walks to
            // the tail, so each append costs one full pass over the chain.
            if (*firstItem != null)
            {
                CQmrProfilePoint* last = ProfilePointListLast(*firstItem);
                // ProfilePointListLast returns null only for a null head, and the head is not null
                // here, so this test always passes.
                if (last != null)
                {
                    *(CQmrProfilePoint**)((byte*)last + 36) = newItem;
                }
            }
            else
            {
                *firstItem = newItem;
            }
            // True means the copy is now in the chain; *firstItem changes only when the chain was
            // empty.
            return true;
        }
        return false;
    }

    /// <summary>
    /// Allocates a 22-byte variable node: link at 0, string at 4 to 11, a signed byte at 12, a byte
    /// at 13 and a double at 14 to 21. The fields are copied inline rather than through an assign
    /// helper, and the node is then appended at the tail.
    /// </summary>
    internal static unsafe bool VariableListAppend(CQmrVariable** firstItem, CQmrVariable* addItem) {
        CQmrVariable* newItem;
        CQmrVariable* buffer = (CQmrVariable*)@new(22u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = VariableInit(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(buffer);
            }
        }
        if (newItem != null)
        {
            // The int copied to offset 0 is the source's link word; it is replaced with null
            // before the node joins the list.
            byte* dst = (byte*)newItem;
            byte* src = (byte*)addItem;
            *(int*)dst = *(int*)src;
            // The string at offset 4 is copied through WszAssign rather than bitwise, so the new
            // node does not share the source's string storage.
            WszAssign((CWsz*)(dst + 4), (CWsz*)(src + 4));
            *(sbyte*)(dst + 12) = *(sbyte*)(src + 12);
            *(dst + 13) = *(src + 13);
            *(double*)(dst + 14) = *(double*)(src + 14);
            *(CQmrVariable**)newItem = null;
            // The walk goes from the head to the node whose link is null, so each append costs a
            // pass over the whole list before the tail's link is set.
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
    /// Same append pattern with a 119-byte coordinate-system node: CoordSystemAssign copies
    /// addItem, the link at 0 is cleared, and the node goes to the tail.
    /// </summary>
    internal static unsafe bool CoordSystemListAppend(CQmrCoordSystem **firstItem, CQmrCoordSystem *addItem) {
        CQmrCoordSystem* newItem;
        CQmrCoordSystem* buffer = (CQmrCoordSystem*)@new(119u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = CoordSystemInit(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(buffer);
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
    /// Same append pattern with an 84-byte design-plane node, copied by DsgPlaneAssign.
    /// </summary>
    internal static unsafe bool DsgPlaneListAppend(CQmrDsgPlane **firstItem, CQmrDsgPlane *addItem) {
        CQmrDsgPlane* newItem;
        CQmrDsgPlane* buffer = (CQmrDsgPlane*)@new(84u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = DsgPlaneInit(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(buffer);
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
    /// Appends a copy of addItem to the profile-curve list; ProfileCurveAssign copies the fields
    /// and the link at offset 0 is then cleared.
    /// </summary>
    internal static unsafe bool ProfileCurveListAppend(CQmrProfileCurve **firstItem, CQmrProfileCurve *addItem) {
        CQmrProfileCurve* newItem;
        // The 82-byte size matches the profile-curve layout, whose X axis ends at offset 81.
        CQmrProfileCurve* buffer = (CQmrProfileCurve*)@new(82u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = ProfileCurveInit(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(buffer);
            }
        }
        if (newItem != null)
        {
            ProfileCurveAssign(newItem, addItem);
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
    /// Appends a copy of addItem to the solid list; SolidAssign copies every field, the link
    /// included, so the link is cleared after it.
    /// </summary>
    internal static unsafe bool SolidListAppend(CQmrSolid **firstItem, CQmrSolid *addItem) {
        CQmrSolid* newItem;
        // The 137-byte size ends right after the second string at 129.
        CQmrSolid* buffer = (CQmrSolid*)@new(137u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = SolidInit(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(buffer);
            }
        }
        if (newItem != null)
        {
            SolidAssign(newItem, addItem);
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
    /// Appends a copy of addItem to the connection-point list; QmrConnectionPointAssign copies the
    /// link too, so it is cleared afterwards.
    /// </summary>
    internal static unsafe bool QmrConnectionPointListAppend(CQmrConnectionPoint **firstItem, CQmrConnectionPoint *addItem) {
        CQmrConnectionPoint* newItem;
        // The 124-byte size ends right after the id array at 112.
        CQmrConnectionPoint* buffer = (CQmrConnectionPoint*)@new(124u);
        bool constructed = false;
        try
        {
            if (buffer != null)
                newItem = QmrConnectionPointInit(buffer);
            else
                newItem = null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(buffer);
            }
        }
        if (newItem != null)
        {
            QmrConnectionPointAssign(newItem, addItem);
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
    /// Linear search for the first node whose int at offset 4 equals id. It returns null for an
    /// empty list or when no node matches. With duplicate ids the node nearest the head wins: for
    /// ids 7, 3, 7, a search for 7 returns the first node.
    /// </summary>
    internal static unsafe CQmrCoordSystem *CoordSystemListFindById(CQmrCoordSystem *firstItem, int id) {
        if (firstItem == null)
        {
            return null;
        }
        CQmrCoordSystem* item = firstItem;
        // A do-while is enough here because the null head was already handled above.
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

    /// <summary>
    /// Same first-match search over design planes, keyed by the int at offset 4.
    /// </summary>
    internal static unsafe CQmrDsgPlane *DsgPlaneListFindById(CQmrDsgPlane *firstItem, int id) {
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
    /// Profile curves are keyed at offset 8, not 4, because offset 4 holds the start-point pointer.
    /// </summary>
    internal static unsafe CQmrProfileCurve *ProfileCurveListFindById(CQmrProfileCurve *firstItem, int id) {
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
    /// Same first-match search as CoordSystemListFindById, over solids by the id at offset 4.
    /// </summary>
    internal static unsafe CQmrSolid *SolidListFindById(CQmrSolid *firstItem, int id) {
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
    /// Follows the link at offset 36 until it reaches null and returns the last node visited. A
    /// null head gives null, and a chain of one node returns that node.
    /// </summary>
    internal static unsafe CQmrProfilePoint *ProfilePointListLast(CQmrProfilePoint *firstItem) {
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
