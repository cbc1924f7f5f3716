/*
 * Wraps three native objects, a database file, a record and an attribute list, in disposable
 * managed classes that each own one pointer. Every constructor allocates a fixed-size raw block
 * with Module1.@new and runs the matching Init function on it, freeing the block if Init throws.
 * Most methods check the pointer first and return false, 0 or another fallback instead of calling
 * native code when it is null. CQbaseFile passes the pointers of CQbRecord and
 * CQbAttributeIterator instances, obtained through nativeRec and nativeInfo, into its native
 * calls. Disposal runs the native Destroy function, frees the block and nulls the pointer, so
 * later calls take the fallback path.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Qbase
{
	/// <summary>
	/// Owns a native attribute list that CQbaseFile.getAttributeIterator hands to native code; m_ai
	/// stays null if the 8-byte allocation returned null.
	/// </summary>
	public class CQbAttributeIterator : System.IDisposable
	{
		public unsafe CQbAttributeIterator()
		{
			// If QbAttributeInfoInit throws, constructed stays false and the finally frees the raw
			// block. A null allocation leaves m_ai null.
			CQbAttributeInfo* mem = (CQbAttributeInfo*)Module1.@new(8u);
			bool constructed = false;
			Qbase.CQbAttributeInfo* info;
			try
			{
				if (mem != null)
				{
					info = Module1.QbAttributeInfoInit(mem);
				}
				else
				{
					info = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(mem);
				}
			}
			this.m_ai = info;
		}

		/// <summary>
		/// Resets the native state so the same iterator can be passed again; it does nothing once
		/// the iterator is disposed.
		/// </summary>
		public unsafe void reset()
		{
			Qbase.CQbAttributeInfo* info = this.m_ai;
			if (info != null)
			{
				Module1.QbAttributeInfoReset(info);
			}
		}

		/// <summary>
		/// Count reported by the native list, or 0 when there is none, which also covers a disposed
		/// iterator.
		/// </summary>
		public unsafe int nmbOfAttributes()
		{
			Qbase.CQbAttributeInfo* info = this.m_ai;
			int result;
			if (info != null)
			{
				result = Module1.QbAttributeInfoGetCount(info);
			}
			else
			{
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Raw pointer for CQbaseFile; it is null after disposal, and callers receive it unchecked.
		/// </summary>
		protected internal unsafe Qbase.CQbAttributeInfo* nativeInfo()
		{
			return this.m_ai;
		}

		/// <summary>
		/// Same steps as the disposing branch of Dispose: destroy, free, then null the field.
		/// </summary>
		unsafe void FinalizeNative()
		{
			Qbase.CQbAttributeInfo* info = this.m_ai;
			if (info != null) 
			{
				Module1.QbAttributeInfoDestroy(info);
				Module1.delete(info);
				this.m_ai = null;
			}
		}

		/// <summary>
		/// Both branches free the native list, and m_ai is set to null so that a second call finds
		/// nothing to free.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing) {
				Qbase.CQbAttributeInfo* info = this.m_ai;
				if (info != null) 
				{
					Module1.QbAttributeInfoDestroy(info);
					Module1.delete(info);
					this.m_ai = null;
				}
			} else {
				FinalizeNative();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			// Finalization is suppressed because the call above has already released the native
			// list.
			GC.SuppressFinalize(this);
		}		
 	    		
 		/// <summary>
 		/// Native attribute list, or null when allocation failed or after disposal.
 		/// </summary>
 		protected unsafe CQbAttributeInfo* m_ai;
	}

	/// <summary>
	/// Owns one native record in a 4-byte block; CQbaseFile copies data into and out of it through
	/// nativeRec.
	/// </summary>
	public class CQbRecord : System.IDisposable
	{
		public unsafe CQbRecord()
		{
			// If QbRecInit throws, the raw 4-byte block is freed in the finally instead of leaking.
			CQbRec* mem = (CQbRec*)Module1.@new(4u);
			bool constructed = false;
			Qbase.CQbRec* rec;
			try
			{
				if (mem != null)
				{
					rec = Module1.QbRecInit(mem);
				}
				else
				{
					rec = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(mem);
				}
			}
			this.m_r = rec;
		}

		public unsafe void reset()
		{
			Qbase.CQbRec* nativeRecord = this.m_r;
			if (nativeRecord != null)
			{
				Module1.QbRecReset(nativeRecord);
			}
		}

		/// <summary>
		/// False both when the native check fails and when no native record exists.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool dataOk()
		{
			Qbase.CQbRec* nativeRecord = this.m_r;
			bool result;
			if (nativeRecord != null)
			{
				result = Module1.QbRecDataOk(nativeRecord);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Only this record's pointer and the rec reference are checked; rec's own native pointer
		/// is passed through as stored.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool isEqualTo(Qbase.CQbRecord rec)
		{
			Qbase.CQbRec* nativeRecord = this.m_r;
			bool result;
			if (nativeRecord != null && rec != null)
			{
				Qbase.CQbRec* other = rec.m_r;
				result = Module1.QbRecIsEqualTo(nativeRecord, other);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns false without native work if this record has no native object or rec is null;
		/// otherwise it returns the native result.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool copyFrom(Qbase.CQbRecord rec)
		{
			Qbase.CQbRec* nativeRecord = this.m_r;
			bool result;
			if (nativeRecord != null && rec != null)
			{
				Qbase.CQbRec* other = rec.m_r;
				result = Module1.QbRecCopyFrom(nativeRecord, other);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Exposes the pointer for CQbaseFile calls; it may be null.
		/// </summary>
		protected internal unsafe Qbase.CQbRec* nativeRec()
		{
			return this.m_r;
		}

		/// <summary>
		/// Same steps as the disposing branch of Dispose, used when disposing is false.
		/// </summary>
		unsafe void FinalizeNative()
		{
			Qbase.CQbRec* nativeRecord = this.m_r;
			if (nativeRecord != null) 
			{
				Module1.QbRecDestroy(nativeRecord);
				Module1.delete(nativeRecord);
				this.m_r = null;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing) {
				Qbase.CQbRec* nativeRecord = this.m_r;
				if (nativeRecord != null) 
				{
					// The QbRecDestroy call runs before the block is freed, and m_r is nulled so
					// repeated disposal is harmless.
					Module1.QbRecDestroy(nativeRecord);
					Module1.delete(nativeRecord);
					this.m_r = null;
				}
			} else {
				FinalizeNative();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}		
		
		/// <summary>
		/// Native record pointer, null when allocation failed or once disposed.
		/// </summary>
		protected unsafe CQbRec* m_r;
	}

	/// <summary>
	/// Owns one native database object, and records and attribute iterators are exchanged with it
	/// by pointer. Disposal closes the database before it destroys the object.
	/// </summary>
	public class CQbaseFile : System.IDisposable
	{
		public unsafe CQbaseFile()
		{
			// The 16-byte raw block gets the same guard as the other constructors: it is freed if
			// QbaseInit throws, and m_qb is left null if allocation returned null.
			CQbase* mem = (CQbase*)Module1.@new(16u);
			bool constructed = false;
			Qbase.CQbase* qb;
			try
			{
				if (mem != null)
				{
					qb = Module1.QbaseInit(mem);
				}
				else
				{
					qb = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete(mem);
				}
			}
			this.m_qb = qb;
		}

		// Destructor
		unsafe void DestroyNative() 
		{
			// The database is closed first, m_qb is then read again before destroy and free, and
			// the field is cleared so that a second call does nothing.
			Qbase.CQbase* qb = this.m_qb;
			if (qb != null)
			{
				Module1.QbaseCloseDatabase(qb);
				Qbase.CQbase* current = this.m_qb;
				if (current != null) 
				{
					Module1.QbaseDestroy(current);
					Module1.delete(current);
				}
				this.m_qb = null;
			}
		}

		/// <summary>
		/// Closes the database but keeps the native object alive; disposal still calls close again
		/// before it destroys the object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool closeDatabase()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseCloseDatabase(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Forwards verId to the native object; returns false when none exists.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool setUpdateVersionId(int verId)
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseSetUpdateVersionId(qb, verId);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool createFile()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseCreateFile(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool isFileOpen()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseIsFileOpen(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool lockForRead()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseLockForRead(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool lockForUpdate()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseLockForUpdate(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool endLock()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseEndLock(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// qbFrom is dereferenced before any check, so it must not be null; a source without a
		/// native object gives false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool mergeUserDataInfo(ref Qbase.CQbaseFile qbFrom)
		{
			Qbase.CQbase* other = qbFrom.m_qb;
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null && other != null)
			{
				result = Module1.QbaseMergeUserDataInfo(qb, other);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Same checks as mergeUserDataInfo: both native objects must exist.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool copyAllDataFrom(ref Qbase.CQbaseFile qbFrom)
		{
			Qbase.CQbase* other = qbFrom.m_qb;
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null && other != null)
			{
				result = Module1.QbaseCopyAllDataFrom(qb, other);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns true whenever the native object exists, because the charset id is taken exactly
		/// as returned; without one, csId is set to cs_ansi and the result is false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool getCharsetId(short attId, ref Qbase.qbCharsetId csId)
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				csId = (Qbase.qbCharsetId)Module1.QbaseGetCharsetId(qb, attId);
				result = true;
			}
			else
			{
				csId = Qbase.qbCharsetId.cs_ansi;
				result = false;
			}
			return result;
		}

		public unsafe void resetFilters()
		{
			Qbase.CQbase* qb = this.m_qb;
			if (qb != null)
			{
				Module1.QbaseResetFilters(qb);
			}
		}

		/// <summary>
		/// The fetch methods pass the native result straight back, and each gives false when no
		/// native object exists.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool fetchFirstRec()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseFetchFirstRec(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool fetchNextRec()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseFetchNextRec(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool fetchPrevRec()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseFetchPrevRec(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool fetchLastRec()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseFetchLastRec(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Same null fallback as the record fetches above.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool fetchNextMember()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseFetchNextMember(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool fetchPrevMember()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseFetchPrevMember(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Result of the native save; false without a native object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool saveRec()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseSaveRec(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// A null rec is replaced by a new CQbRecord before anything else, so the caller gets a
		/// record back even when the result is false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool copyRecTo(ref Qbase.CQbRecord rec)
		{
			if (rec == null)
			{
				rec = new Qbase.CQbRecord();
			}
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseCopyRecTo(qb, rec.nativeRec());
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// rec must not be null, since nativeRec is called on it directly; its pointer may be null
		/// and is passed through.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool copyRecFrom(Qbase.CQbRecord rec)
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseCopyRecFrom(qb, rec.nativeRec());
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Same precondition on rec as copyRecFrom.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool isRecEqualTo(Qbase.CQbRecord rec)
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseIsRecEqualTo(qb, rec.nativeRec());
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// An existing iterator is reset and reused, and a null one is replaced by a new one;
		/// either way ai is non-null afterwards, and its native list is passed to
		/// QbaseGetAttributeIterator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool getAttributeIterator(ref Qbase.CQbAttributeIterator ai)
		{
			if (ai != null)
			{
				ai.reset();
			}
			else
			{
				ai = new Qbase.CQbAttributeIterator();
			}
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseGetAttributeIterator(qb, ai.nativeInfo());
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Forwards objId; returns false without a native object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool setObjId(uint objId)
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseSetObjId(qb, objId);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The typed setters forward an attribute id and a value to the native object, and each
		/// returns false when none exists.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool setByte(short attId, byte by)
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseSetByte(qb, attId, by);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool setShort(short attId, short hd)
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseSetShort(qb, attId, hd);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool setLong(short attId, int ld)
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseSetLong(qb, attId, ld);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool setFloat(short attId, float flo)
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseSetFloat(qb, attId, flo);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool setDouble(short attId, double dob)
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseSetDouble(qb, attId, dob);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Copies a managed object's marshaled layout into a temporary native buffer and hands the
		/// buffer and the layout size to QbaseSetStruct. The buffer is 10 bytes larger than the
		/// size passed: a sequential struct of an int and a double marshals to 16 bytes, so 26
		/// bytes are allocated and 16 are reported.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool setStruct(short attId, object obj)
		{
			bool result = false;
			if (this.m_qb != null && obj != null)
			{
				// Marshal.SizeOf throws for an object with no marshalable layout.
				int size = Marshal.SizeOf(obj);
				if (size < 1)
				{
					result = false;
				}
				else
				{
					// When malloc returns null, the result is false and obj is never marshaled.
					void* buffer = Module1.malloc((uint)(size + 10));
					if (buffer == null)
					{
						result = false;
					}
					else
					{
						IntPtr ptr = new IntPtr(buffer);
						Marshal.StructureToPtr(obj, ptr, false);
						bool stored = Module1.QbaseSetStruct(this.m_qb, attId, buffer, size);
						// Freed once QbaseSetStruct returns, whatever it reports, with the memory
						// that StructureToPtr allocated for the fields.
						Marshal.DestroyStructure(ptr, obj.GetType());
						Module1.free(buffer);
						result = stored;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Result of the native removal; false without a native object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool removeAttribute(short attId)
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseRemoveAttribute(qb, attId);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool removeAllAttributes()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseRemoveAllAttributes(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool removeAttachment()
		{
			Qbase.CQbase* qb = this.m_qb;
			bool result;
			if (qb != null)
			{
				result = Module1.QbaseRemoveAttachment(qb);
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// -15 is returned when no native object exists; native codes are narrowed to short.
		/// </summary>
		public unsafe short getLastError()
		{
			Qbase.CQbase* qb = this.m_qb;
			int result;
			if (qb != null)
			{
				result = Module1.QbaseGetLastError(qb);
			}
			else
			{
				result = -15;
			}
			return (short)result;
		}

		/// <summary>
		/// Raw pointer for other wrappers; null once disposed.
		/// </summary>
		protected internal unsafe Qbase.CQbase* nativeQb()
		{
			return this.m_qb;
		}

		/// <summary>
		/// Same steps as DestroyNative, used by Dispose when disposing is false.
		/// </summary>
		unsafe void FinalizeNative()
		{
			Qbase.CQbase* qb = this.m_qb;
			if (qb != null)
			{
				Module1.QbaseCloseDatabase(qb);
				Qbase.CQbase* current = this.m_qb;
				if (current != null) 
				{
					Module1.QbaseDestroy(current);
					Module1.delete(current);
				}
				this.m_qb = null;
			}
		}

		/// <summary>
		/// Both branches close, destroy and free the native object.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing) {
				DestroyNative();
			} else {
				FinalizeNative();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}		
		
		/// <summary>
		/// Native database object, null when allocation failed or after disposal.
		/// </summary>
		protected unsafe CQbase* m_qb;		
	}
}
