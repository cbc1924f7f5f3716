using System;
using System.Collections.Generic;
using System.IO;
using Qbase;

namespace Qbase
{
	/// <summary>
	/// The database's native block (16 bytes): the engine slot (int) at 0 and the database file's
	/// name, an ANSI string from malloc, at offset 4, where QbaseGetString reads it.
	/// </summary>
	public struct CQbase
	{
	}

	/// <summary>
	/// A record copy's native block (4 bytes): the engine slot (int) at 0.
	/// </summary>
	public struct CQbRec
	{
	}

	/// <summary>
	/// An attribute iterator's native block (8 bytes): the engine slot (int) at 0.
	/// </summary>
	public struct CQbAttributeInfo
	{
	}

	public enum qbCharsetId
	{
		cs_ansi
	}

	internal enum QbAttributeType : byte
	{
		Byte = 1,
		Short,
		Long,
		Float,
		Double,
		Struct
	}

	internal sealed class QbAttribute
	{
		internal short AttId;
		internal QbAttributeType Type;
		internal byte[] Value;

		internal bool SameAs(QbAttribute other)
		{
			return AttId == other.AttId && Type == other.Type && Value.AsSpan().SequenceEqual(other.Value);
		}
	}

	/// <summary>
	/// A record: its object id, the update version id in force when it was saved, its attributes
	/// in the order first set, and an attachment.
	/// </summary>
	internal sealed class QbRecord
	{
		internal uint ObjId;
		internal int UpdateVersionId;
		internal List<QbAttribute> Attributes = new List<QbAttribute>();
		internal byte[] Attachment = Array.Empty<byte>();

		internal QbRecord Copy()
		{
			QbRecord copy = (QbRecord)MemberwiseClone();
			copy.Attributes = new List<QbAttribute>(Attributes);
			return copy;
		}

		internal bool SameAs(QbRecord other)
		{
			if (ObjId != other.ObjId || Attributes.Count != other.Attributes.Count)
			{
				return false;
			}
			foreach (QbAttribute attribute in Attributes)
			{
				QbAttribute match = other.Attributes.Find(a => a.AttId == attribute.AttId);
				if (match == null || !attribute.SameAs(match))
				{
					return false;
				}
			}
			return true;
		}
	}

	/// <summary>
	/// One open database: the file, its lock, its saved records and attribute info, the record
	/// buffer, the current record and the object filter.
	/// </summary>
	internal sealed class QbFile
	{
		internal FileStream Stream;
		internal int Lock;
		internal int UpdateVersionId;
		internal List<QbRecord> Records = new List<QbRecord>();
		internal SortedDictionary<short, (QbAttributeType Type, qbCharsetId Charset)> AttributeInfo = new SortedDictionary<short, (QbAttributeType, qbCharsetId)>();
		internal QbRecord Buffer = new QbRecord();
		internal int Current = -1;
		internal uint? ObjFilter;
		internal int LastError;
	}
}

/// <summary>
/// The Qbase engine behind Qbase.cs. Each native block keeps an int slot at offset 0 that names
/// its managed object in qbObjects. Every CQbase call sets the last error: 0 when it succeeds,
/// one of the negative codes below when it fails.
/// </summary>
internal unsafe partial class Module1
{
	private const int QbErrNotOpen = -1;
	private const int QbErrAlreadyOpen = -2;
	private const int QbErrNotCreated = -3;
	private const int QbErrNoLock = -4;
	private const int QbErrWrongLock = -5;
	private const int QbErrLocked = -6;
	private const int QbErrNotFound = -7;
	private const int QbErrNoCurrent = -8;
	private const int QbErrNoAttribute = -9;
	private const int QbErrEmptyRecord = -10;

	private const int QbLockRead = 1;
	private const int QbLockUpdate = 2;

	private static readonly Dictionary<int, object> qbObjects = new Dictionary<int, object>();
	private static int qbNextSlot;

	private static void QbAttach(void* block, object value)
	{
		lock (qbObjects)
		{
			int slot = ++qbNextSlot;
			qbObjects[slot] = value;
			*(int*)block = slot;
		}
	}

	private static object QbGet(void* block)
	{
		lock (qbObjects)
		{
			return qbObjects[*(int*)block];
		}
	}

	private static void QbSet(void* block, object value)
	{
		lock (qbObjects)
		{
			qbObjects[*(int*)block] = value;
		}
	}

	private static void QbDetach(void* block)
	{
		lock (qbObjects)
		{
			qbObjects.Remove(*(int*)block);
			*(int*)block = 0;
		}
	}

	private static QbFile QbFileOf(Qbase.CQbase* self)
	{
		return (QbFile)QbGet(self);
	}

	private static bool QbFail(QbFile file, int error)
	{
		file.LastError = error;
		return false;
	}

	private static bool QbDone(QbFile file)
	{
		file.LastError = 0;
		return true;
	}

	/// <summary>
	/// True when the file is open and holds the lock that lockNeeded asks for: 0 for none, -1 for
	/// either, QbLockUpdate for the update lock. Otherwise records the cause.
	/// </summary>
	private static bool QbReady(QbFile file, int lockNeeded)
	{
		if (file.Stream == null)
		{
			return QbFail(file, QbErrNotOpen);
		}
		if (lockNeeded != 0 && file.Lock == 0)
		{
			return QbFail(file, QbErrNoLock);
		}
		if (lockNeeded == QbLockUpdate && file.Lock != QbLockUpdate)
		{
			return QbFail(file, QbErrWrongLock);
		}
		return QbDone(file);
	}

	/// <summary>
	/// Rewrites the whole file: the attribute info, then the records one after another.
	/// </summary>
	private static void QbWriteFile(QbFile file)
	{
		file.Stream.SetLength(0);
		using (BinaryWriter writer = new BinaryWriter(file.Stream, System.Text.Encoding.UTF8, leaveOpen: true))
		{
			writer.Write(file.AttributeInfo.Count);
			foreach (KeyValuePair<short, (QbAttributeType Type, Qbase.qbCharsetId Charset)> info in file.AttributeInfo)
			{
				writer.Write(info.Key);
				writer.Write((byte)info.Value.Type);
				writer.Write((int)info.Value.Charset);
			}
			writer.Write(file.Records.Count);
			foreach (QbRecord record in file.Records)
			{
				writer.Write(record.ObjId);
				writer.Write(record.UpdateVersionId);
				writer.Write(record.Attributes.Count);
				foreach (QbAttribute attribute in record.Attributes)
				{
					writer.Write(attribute.AttId);
					writer.Write((byte)attribute.Type);
					writer.Write(attribute.Value.Length);
					writer.Write(attribute.Value);
				}
				writer.Write(record.Attachment.Length);
				writer.Write(record.Attachment);
			}
		}
		file.Stream.Flush();
	}

	internal static Qbase.CQbase* QbaseInit(Qbase.CQbase* self)
	{
		QbAttach(self, new QbFile());
		*(sbyte**)((byte*)self + 4) = null;
		return self;
	}

	internal static void QbaseDestroy(Qbase.CQbase* self)
	{
		free(QbaseGetString(self));
		*(sbyte**)((byte*)self + 4) = null;
		QbDetach(self);
	}

	/// <summary>
	/// Closes the database and drops what was held in memory; the file stays on disk.
	/// </summary>
	internal static bool QbaseCloseDatabase(Qbase.CQbase* self)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, 0))
		{
			return false;
		}
		file.Stream.Dispose();
		QbFile closed = new QbFile();
		QbSet(self, closed);
		return QbDone(closed);
	}

	internal static bool QbaseSetUpdateVersionId(Qbase.CQbase* self, int verId)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, 0))
		{
			return false;
		}
		file.UpdateVersionId = verId;
		return true;
	}

	/// <summary>
	/// Creates a new, empty database file with a unique name in the temp folder and opens it. The
	/// name is kept at offset 4 as an ANSI string.
	/// </summary>
	internal static bool QbaseCreateFile(Qbase.CQbase* self)
	{
		QbFile file = QbFileOf(self);
		if (file.Stream != null)
		{
			return QbFail(file, QbErrAlreadyOpen);
		}
		string name;
		try
		{
			name = Path.GetTempFileName();
			file.Stream = new FileStream(name, FileMode.Create, FileAccess.ReadWrite, FileShare.Read);
		}
		catch (IOException)
		{
			return QbFail(file, QbErrNotCreated);
		}
		catch (UnauthorizedAccessException)
		{
			return QbFail(file, QbErrNotCreated);
		}
		byte[] bytes = System.Text.Encoding.UTF8.GetBytes(name);
		sbyte* text = (sbyte*)malloc((uint)bytes.Length + 1u);
		for (int i = 0; i < bytes.Length; i++)
		{
			text[i] = (sbyte)bytes[i];
		}
		text[bytes.Length] = 0;
		free(QbaseGetString(self));
		*(sbyte**)((byte*)self + 4) = text;
		QbWriteFile(file);
		return QbDone(file);
	}

	internal static bool QbaseIsFileOpen(Qbase.CQbase* self)
	{
		return QbFileOf(self).Stream != null;
	}

	private static bool QbTakeLock(Qbase.CQbase* self, int kind)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, 0))
		{
			return false;
		}
		if (file.Lock != 0)
		{
			return QbFail(file, QbErrLocked);
		}
		file.Lock = kind;
		return true;
	}

	internal static bool QbaseLockForRead(Qbase.CQbase* self)
	{
		return QbTakeLock(self, QbLockRead);
	}

	internal static bool QbaseLockForUpdate(Qbase.CQbase* self)
	{
		return QbTakeLock(self, QbLockUpdate);
	}

	internal static bool QbaseEndLock(Qbase.CQbase* self)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, -1))
		{
			return false;
		}
		file.Lock = 0;
		return true;
	}

	/// <summary>
	/// Checks this file for the update lock and the source for an open file.
	/// </summary>
	private static bool QbReadyToCopy(QbFile file, QbFile from)
	{
		if (!QbReady(file, QbLockUpdate))
		{
			return false;
		}
		if (from.Stream == null)
		{
			return QbFail(file, QbErrNotOpen);
		}
		return true;
	}

	/// <summary>
	/// Adds the source's attribute info that this file lacks, and no records.
	/// </summary>
	internal static bool QbaseMergeUserDataInfo(Qbase.CQbase* self, Qbase.CQbase* from)
	{
		QbFile file = QbFileOf(self);
		QbFile source = QbFileOf(from);
		if (!QbReadyToCopy(file, source))
		{
			return false;
		}
		foreach (KeyValuePair<short, (QbAttributeType Type, Qbase.qbCharsetId Charset)> info in source.AttributeInfo)
		{
			file.AttributeInfo.TryAdd(info.Key, info.Value);
		}
		QbWriteFile(file);
		return true;
	}

	/// <summary>
	/// Replaces this file's records and attribute info with copies of the source's. No record is
	/// current afterwards.
	/// </summary>
	internal static bool QbaseCopyAllDataFrom(Qbase.CQbase* self, Qbase.CQbase* from)
	{
		QbFile file = QbFileOf(self);
		QbFile source = QbFileOf(from);
		if (!QbReadyToCopy(file, source))
		{
			return false;
		}
		file.Records = source.Records.ConvertAll(record => record.Copy());
		file.AttributeInfo = new SortedDictionary<short, (QbAttributeType, Qbase.qbCharsetId)>(source.AttributeInfo);
		file.Current = -1;
		QbWriteFile(file);
		return true;
	}

	/// <summary>
	/// The charset of an attribute the file knows, else the negative error code.
	/// </summary>
	internal static int QbaseGetCharsetId(Qbase.CQbase* self, short attId)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, 0))
		{
			return file.LastError;
		}
		if (!file.AttributeInfo.TryGetValue(attId, out (QbAttributeType Type, Qbase.qbCharsetId Charset) info))
		{
			QbFail(file, QbErrNoAttribute);
			return file.LastError;
		}
		return (int)info.Charset;
	}

	internal static void QbaseResetFilters(Qbase.CQbase* self)
	{
		QbFile file = QbFileOf(self);
		if (QbReady(file, 0))
		{
			file.ObjFilter = null;
		}
	}

	/// <summary>
	/// Walks from index start in steps of step to the first record that passes the object filter,
	/// or, for a member fetch, has the current record's object id. The record found becomes
	/// current and is loaded into the buffer; when none is found nothing changes.
	/// </summary>
	private static bool QbFetch(Qbase.CQbase* self, bool fromCurrent, bool last, int step, bool member)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, -1))
		{
			return false;
		}
		if (fromCurrent && file.Current < 0)
		{
			return QbFail(file, QbErrNoCurrent);
		}
		int index = fromCurrent ? file.Current + step : (last ? file.Records.Count - 1 : 0);
		uint? wanted = member ? file.Records[file.Current].ObjId : file.ObjFilter;
		for (; index >= 0 && index < file.Records.Count; index += step)
		{
			if (wanted == null || file.Records[index].ObjId == wanted.Value)
			{
				file.Current = index;
				file.Buffer = file.Records[index].Copy();
				return true;
			}
		}
		return QbFail(file, QbErrNotFound);
	}

	internal static bool QbaseFetchFirstRec(Qbase.CQbase* self)
	{
		return QbFetch(self, fromCurrent: false, last: false, 1, member: false);
	}

	internal static bool QbaseFetchNextRec(Qbase.CQbase* self)
	{
		return QbFetch(self, fromCurrent: true, last: false, 1, member: false);
	}

	internal static bool QbaseFetchPrevRec(Qbase.CQbase* self)
	{
		return QbFetch(self, fromCurrent: true, last: false, -1, member: false);
	}

	internal static bool QbaseFetchLastRec(Qbase.CQbase* self)
	{
		return QbFetch(self, fromCurrent: false, last: true, -1, member: false);
	}

	internal static bool QbaseFetchNextMember(Qbase.CQbase* self)
	{
		return QbFetch(self, fromCurrent: true, last: false, 1, member: true);
	}

	internal static bool QbaseFetchPrevMember(Qbase.CQbase* self)
	{
		return QbFetch(self, fromCurrent: true, last: false, -1, member: true);
	}

	/// <summary>
	/// Stores the buffer over the current record, or else as a new record at the end, which
	/// becomes current. The file learns each attribute's type, and is rewritten.
	/// </summary>
	internal static bool QbaseSaveRec(Qbase.CQbase* self)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, QbLockUpdate))
		{
			return false;
		}
		QbRecord record = file.Buffer.Copy();
		record.UpdateVersionId = file.UpdateVersionId;
		if (file.Current >= 0)
		{
			file.Records[file.Current] = record;
		}
		else
		{
			file.Records.Add(record);
			file.Current = file.Records.Count - 1;
		}
		foreach (QbAttribute attribute in record.Attributes)
		{
			file.AttributeInfo[attribute.AttId] = (attribute.Type, Qbase.qbCharsetId.cs_ansi);
		}
		QbWriteFile(file);
		return true;
	}

	internal static bool QbaseCopyRecTo(Qbase.CQbase* self, Qbase.CQbRec* rec)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, 0))
		{
			return false;
		}
		QbSet(rec, file.Buffer.Copy());
		return true;
	}

	/// <summary>
	/// The record that rec holds, when the file is open and rec holds one; else null, with the
	/// cause recorded.
	/// </summary>
	private static QbRecord QbSourceRecord(QbFile file, Qbase.CQbRec* rec)
	{
		if (!QbReady(file, 0))
		{
			return null;
		}
		QbRecord record = (QbRecord)QbGet(rec);
		if (record == null)
		{
			QbFail(file, QbErrEmptyRecord);
		}
		return record;
	}

	internal static bool QbaseCopyRecFrom(Qbase.CQbase* self, Qbase.CQbRec* rec)
	{
		QbFile file = QbFileOf(self);
		QbRecord record = QbSourceRecord(file, rec);
		if (record == null)
		{
			return false;
		}
		file.Buffer = record.Copy();
		return true;
	}

	internal static bool QbaseIsRecEqualTo(Qbase.CQbase* self, Qbase.CQbRec* rec)
	{
		QbFile file = QbFileOf(self);
		QbRecord record = QbSourceRecord(file, rec);
		return record != null && file.Buffer.SameAs(record);
	}

	internal static bool QbaseGetAttributeIterator(Qbase.CQbase* self, Qbase.CQbAttributeInfo* info)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, 0))
		{
			return false;
		}
		QbSet(info, new List<QbAttribute>(file.Buffer.Attributes));
		return true;
	}

	/// <summary>
	/// Gives the buffer its object id. No record is current afterwards, so the next saveRec adds
	/// a record, and fetches see only this object's records until the filters are reset.
	/// </summary>
	internal static bool QbaseSetObjId(Qbase.CQbase* self, uint objId)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, 0))
		{
			return false;
		}
		file.Buffer.ObjId = objId;
		file.Current = -1;
		file.ObjFilter = objId;
		return true;
	}

	/// <summary>
	/// Puts one attribute into the buffer, over one with the same attId where there is one.
	/// </summary>
	private static bool QbSetAttribute(Qbase.CQbase* self, short attId, QbAttributeType type, byte[] value)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, 0))
		{
			return false;
		}
		QbAttribute attribute = new QbAttribute { AttId = attId, Type = type, Value = value };
		int index = file.Buffer.Attributes.FindIndex(a => a.AttId == attId);
		if (index >= 0)
		{
			file.Buffer.Attributes[index] = attribute;
		}
		else
		{
			file.Buffer.Attributes.Add(attribute);
		}
		return true;
	}

	internal static bool QbaseSetByte(Qbase.CQbase* self, short attId, byte by)
	{
		return QbSetAttribute(self, attId, QbAttributeType.Byte, new byte[] { by });
	}

	internal static bool QbaseSetShort(Qbase.CQbase* self, short attId, short hd)
	{
		return QbSetAttribute(self, attId, QbAttributeType.Short, BitConverter.GetBytes(hd));
	}

	internal static bool QbaseSetLong(Qbase.CQbase* self, short attId, int ld)
	{
		return QbSetAttribute(self, attId, QbAttributeType.Long, BitConverter.GetBytes(ld));
	}

	internal static bool QbaseSetFloat(Qbase.CQbase* self, short attId, float flo)
	{
		return QbSetAttribute(self, attId, QbAttributeType.Float, BitConverter.GetBytes(flo));
	}

	internal static bool QbaseSetDouble(Qbase.CQbase* self, short attId, double dob)
	{
		return QbSetAttribute(self, attId, QbAttributeType.Double, BitConverter.GetBytes(dob));
	}

	/// <summary>
	/// Stores size bytes of the marshalled structure at data.
	/// </summary>
	internal static bool QbaseSetStruct(Qbase.CQbase* self, short attId, void* data, int size)
	{
		return QbSetAttribute(self, attId, QbAttributeType.Struct, new ReadOnlySpan<byte>(data, size).ToArray());
	}

	internal static bool QbaseRemoveAttribute(Qbase.CQbase* self, short attId)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, 0))
		{
			return false;
		}
		if (file.Buffer.Attributes.RemoveAll(a => a.AttId == attId) == 0)
		{
			return QbFail(file, QbErrNoAttribute);
		}
		return true;
	}

	internal static bool QbaseRemoveAllAttributes(Qbase.CQbase* self)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, 0))
		{
			return false;
		}
		file.Buffer.Attributes.Clear();
		return true;
	}

	internal static bool QbaseRemoveAttachment(Qbase.CQbase* self)
	{
		QbFile file = QbFileOf(self);
		if (!QbReady(file, 0))
		{
			return false;
		}
		file.Buffer.Attachment = Array.Empty<byte>();
		return true;
	}

	internal static int QbaseGetLastError(Qbase.CQbase* self)
	{
		return QbFileOf(self).LastError;
	}

	internal static Qbase.CQbRec* QbRecInit(Qbase.CQbRec* self)
	{
		QbAttach(self, null);
		return self;
	}

	internal static void QbRecDestroy(Qbase.CQbRec* self)
	{
		QbDetach(self);
	}

	internal static void QbRecReset(Qbase.CQbRec* self)
	{
		QbSet(self, null);
	}

	internal static bool QbRecDataOk(Qbase.CQbRec* self)
	{
		return QbGet(self) != null;
	}

	internal static bool QbRecIsEqualTo(Qbase.CQbRec* self, Qbase.CQbRec* other)
	{
		QbRecord record = (QbRecord)QbGet(self);
		QbRecord otherRecord = (QbRecord)QbGet(other);
		return record != null && otherRecord != null && record.SameAs(otherRecord);
	}

	internal static bool QbRecCopyFrom(Qbase.CQbRec* self, Qbase.CQbRec* other)
	{
		QbRecord otherRecord = (QbRecord)QbGet(other);
		if (otherRecord == null)
		{
			return false;
		}
		QbSet(self, otherRecord.Copy());
		return true;
	}

	internal static Qbase.CQbAttributeInfo* QbAttributeInfoInit(Qbase.CQbAttributeInfo* self)
	{
		QbAttach(self, new List<QbAttribute>());
		return self;
	}

	internal static void QbAttributeInfoDestroy(Qbase.CQbAttributeInfo* self)
	{
		QbDetach(self);
	}

	internal static void QbAttributeInfoReset(Qbase.CQbAttributeInfo* self)
	{
		((List<QbAttribute>)QbGet(self)).Clear();
	}

	internal static int QbAttributeInfoGetCount(Qbase.CQbAttributeInfo* self)
	{
		return ((List<QbAttribute>)QbGet(self)).Count;
	}
}
