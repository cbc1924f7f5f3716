/*
 * Exercises the Qbase database wrapper CQbaseFile against real temporary files: creating and
 * closing, read and update locks, writing each attribute type, walking records with and without an
 * object filter, copying and comparing records, and copying or merging between files. Every test
 * uses the one db instance, and Dispose deletes the file still open in it, so only tests that
 * close or replace a file delete it themselves. Failures are checked by the code getLastError
 * reports afterwards. The last test checks that a CQmdParameter keeps its strings until reset.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Qbase;
using Xunit;

public class QbaseTests : IDisposable
{
	/// <summary>
	/// Attribute ids; AttLong carries the per-record value that SaveNew writes and Expected
	/// rebuilds.
	/// </summary>
	private const short AttLong = 1;
	private const short AttDouble = 2;

	/// <summary>
	/// Sequential layout fixes the field order that setStruct stores; changing only Flags is enough
	/// to make a saved record differ.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	private struct Position
	{
		public double X;
		public double Y;
		public int Flags;
	}

	/// <summary>
	/// Reads the database file's name through the engine's own native block.
	/// </summary>
	private sealed class NamedFile : CQbaseFile
	{
		/// <summary>
		/// QbaseGetString returns a char pointer into the engine's native block, copied here into a
		/// managed string.
		/// </summary>
		internal unsafe string FileName()
		{
			return new string(Module1.QbaseGetString(nativeQb()));
		}
	}

	private readonly NamedFile db = new NamedFile();

	/// <summary>
	/// The name is read before Dispose, because a disposed file no longer has the native block it
	/// comes from; no open file means nothing to delete.
	/// </summary>
	public void Dispose()
	{
		string name = db.isFileOpen() ? db.FileName() : null;
		db.Dispose();
		if (name != null)
		{
			File.Delete(name);
		}
	}

	/// <summary>
	/// The attribute set is cleared first so nothing from the previous buffer carries over. Each
	/// step must succeed, which needs an open file and the update lock; Fill relies on each call
	/// adding a record.
	/// </summary>
	private static void SaveNew(CQbaseFile file, uint objId, int value)
	{
		Assert.True(file.setObjId(objId));
		Assert.True(file.removeAllAttributes());
		Assert.True(file.setLong(AttLong, value));
		Assert.True(file.saveRec());
	}

	/// <summary>
	/// A scratch file exists only to hold a buffer, so its disk file is deleted at once; copyRecTo
	/// allocates the record when given null, and the record outlives the scratch file's disposal.
	/// </summary>
	private static CQbRecord Expected(uint objId, int value)
	{
		using NamedFile scratch = new NamedFile();
		Assert.True(scratch.createFile());
		File.Delete(scratch.FileName());
		scratch.setObjId(objId);
		scratch.setLong(AttLong, value);
		CQbRecord record = null;
		Assert.True(scratch.copyRecTo(ref record));
		return record;
	}

	private void AssertBuffer(uint objId, int value)
	{
		// Compares only the buffer; after a failed fetch it still holds the last record fetched.
		Assert.True(db.isRecEqualTo(Expected(objId, value)));
	}

	/// <summary>
	/// Three records for object 1 (values 10, 11, 12) and two for object 2 (20, 21), interleaved,
	/// with the update lock held.
	/// </summary>
	private void Fill()
	{
		Assert.True(db.createFile());
		Assert.True(db.lockForUpdate());
		SaveNew(db, 1, 10);
		SaveNew(db, 2, 20);
		SaveNew(db, 1, 11);
		SaveNew(db, 2, 21);
		SaveNew(db, 1, 12);
		// Drops the object filter that setObjId set, so fetches walk all five records in save
		// order: 1/10, 2/20, 1/11, 2/21, 1/12.
		db.resetFilters();
	}

	[Fact]
	public void CreateOpenAndCloseAFile()
	{
		Assert.False(db.isFileOpen());
		Assert.True(db.createFile());
		Assert.True(db.isFileOpen());
		string name = db.FileName();
		Assert.True(File.Exists(name));
		Assert.StartsWith(Path.GetTempPath(), name);

		// A second createFile on an open file fails with -2.
		Assert.False(db.createFile());
		Assert.Equal(-2, db.getLastError());

		Assert.True(db.closeDatabase());
		Assert.False(db.isFileOpen());
		// Closing keeps the file on disk, so this test deletes it; a second close fails with -1,
		// the same code as calls made with no file.
		Assert.True(File.Exists(name));
		Assert.False(db.closeDatabase());
		Assert.Equal(-1, db.getLastError());
		File.Delete(name);
	}

	[Fact]
	public void LocksAreExclusiveAndGuardFetchAndSave()
	{
		// With no lock held, endLock and fetches give -4; a second lock while one is held gives
		// -6; saving under the read lock gives -5.
		Assert.False(db.lockForRead());
		Assert.Equal(-1, db.getLastError());
		Assert.True(db.createFile());

		Assert.False(db.endLock());
		Assert.Equal(-4, db.getLastError());
		Assert.False(db.fetchFirstRec());
		Assert.Equal(-4, db.getLastError());

		Assert.True(db.lockForRead());
		Assert.False(db.lockForUpdate());
		Assert.Equal(-6, db.getLastError());
		Assert.True(db.setObjId(1));
		Assert.False(db.saveRec());
		Assert.Equal(-5, db.getLastError());
		Assert.True(db.endLock());
		Assert.Equal(0, db.getLastError());

		Assert.True(db.lockForUpdate());
		Assert.True(db.saveRec());
		Assert.True(db.fetchFirstRec());
		Assert.True(db.endLock());
	}

	[Fact]
	public void WriteRecordsOfEveryAttributeType()
	{
		Assert.True(db.createFile());
		Assert.True(db.lockForUpdate());
		Assert.True(db.setObjId(7));
		Assert.True(db.setByte(1, 0xAB));
		Assert.True(db.setShort(2, -3));
		Assert.True(db.setLong(3, 123456));
		Assert.True(db.setFloat(4, 1.5f));
		Assert.True(db.setDouble(5, Math.PI));
		Assert.True(db.setStruct(6, new Position { X = 1, Y = 2, Flags = 3 }));
		// The length grows when the record is first saved, showing it reached the file.
		long emptySize = new FileInfo(db.FileName()).Length;
		Assert.True(db.saveRec());
		long savedSize = new FileInfo(db.FileName()).Length;
		Assert.True(savedSize > emptySize);

		CQbRecord saved = null;
		Assert.True(db.copyRecTo(ref saved));
		Assert.True(db.setStruct(6, new Position { X = 1, Y = 2, Flags = 4 }));
		Assert.False(db.isRecEqualTo(saved));
		// The same record is still current, so the save replaces it: the length stays the same and
		// only one record can be fetched, the next one failing with -7.
		Assert.True(db.saveRec());
		Assert.Equal(savedSize, new FileInfo(db.FileName()).Length);

		Assert.True(db.fetchFirstRec());
		Assert.False(db.isRecEqualTo(saved));
		Assert.False(db.fetchNextRec());
		Assert.Equal(-7, db.getLastError());
		Assert.False(db.setStruct(6, null));
	}

	[Fact]
	public void FetchesWalkTheRecordsAndTheObjectFilter()
	{
		Fill();
		Assert.True(db.fetchFirstRec());
		AssertBuffer(1, 10);
		Assert.True(db.fetchNextRec());
		AssertBuffer(2, 20);
		Assert.True(db.fetchLastRec());
		AssertBuffer(1, 12);
		Assert.True(db.fetchPrevRec());
		AssertBuffer(2, 21);
		// Member fetches stay on the current record's object: from 2/21 the previous member skips
		// 1/11 to 2/20, and one more fails with -7, leaving 2/20 in the buffer.
		Assert.True(db.fetchPrevMember());
		AssertBuffer(2, 20);
		Assert.False(db.fetchPrevMember());
		Assert.Equal(-7, db.getLastError());
		AssertBuffer(2, 20);
		Assert.True(db.fetchNextMember());
		AssertBuffer(2, 21);

		// With a filter on object 1, record fetches skip object 2 and nothing precedes 1/10; after
		// resetFilters the walk resumes from 1/10 and reaches 2/20.
		Assert.True(db.setObjId(1));
		Assert.True(db.fetchLastRec());
		AssertBuffer(1, 12);
		Assert.True(db.fetchPrevRec());
		AssertBuffer(1, 11);
		Assert.True(db.fetchFirstRec());
		Assert.False(db.fetchPrevRec());
		db.resetFilters();
		Assert.True(db.fetchNextRec());
		AssertBuffer(2, 20);
	}

	[Fact]
	public void FetchNextWithoutACurrentRecordFails()
	{
		Fill();
		// After setObjId(3) there is no current record, so relative fetches give -8, while
		// fetchFirstRec finds no record of object 3 and gives -7.
		Assert.True(db.setObjId(3));
		Assert.False(db.fetchNextRec());
		Assert.Equal(-8, db.getLastError());
		Assert.False(db.fetchPrevMember());
		Assert.Equal(-8, db.getLastError());
		Assert.False(db.fetchFirstRec());
		Assert.Equal(-7, db.getLastError());
	}

	[Fact]
	public void SaveOverTheCurrentRecordReplacesIt()
	{
		Fill();
		Assert.True(db.setObjId(2));
		// Fetching 2/20 makes it current, so the save overwrites it: the second record overall
		// reads 2/99 and the last is still 1/12.
		Assert.True(db.fetchFirstRec());
		Assert.True(db.setLong(AttLong, 99));
		Assert.True(db.saveRec());
		db.resetFilters();
		Assert.True(db.fetchFirstRec());
		Assert.True(db.fetchNextRec());
		AssertBuffer(2, 99);
		Assert.True(db.fetchLastRec());
		AssertBuffer(1, 12);
	}

	[Fact]
	public void RecordCopiesCompareAndCopy()
	{
		Fill();
		Assert.True(db.fetchFirstRec());
		// A new record holds no data until copyRecTo fills it; copyFrom refuses an empty source,
		// copyRecFrom loads 1/10 over the fetched 2/20, and after reset copyRecFrom fails with
		// -10.
		CQbRecord first = new CQbRecord();
		Assert.False(first.dataOk());
		Assert.True(db.copyRecTo(ref first));
		Assert.True(first.dataOk());

		CQbRecord copy = new CQbRecord();
		Assert.False(copy.isEqualTo(first));
		Assert.True(copy.copyFrom(first));
		Assert.True(copy.isEqualTo(first));
		Assert.False(first.copyFrom(new CQbRecord()));

		Assert.True(db.fetchNextRec());
		Assert.False(db.isRecEqualTo(copy));
		Assert.True(db.copyRecFrom(copy));
		Assert.True(db.isRecEqualTo(first));

		copy.reset();
		Assert.False(copy.dataOk());
		Assert.False(copy.isEqualTo(first));
		Assert.False(db.copyRecFrom(copy));
		Assert.Equal(-10, db.getLastError());
		Assert.False(db.isRecEqualTo(copy));
	}

	[Fact]
	public void RecordsEqualOnlyWithSameObjectAndValues()
	{
		Assert.True(db.createFile());
		db.setObjId(1);
		db.setLong(AttLong, 5);
		db.setDouble(AttDouble, 2.5);
		CQbRecord record = null;
		db.copyRecTo(ref record);

		// Equality needs the same object id and each attribute with the same value and type: 2.5
		// stored as a float under AttDouble differs, as does removing it.
		db.setDouble(AttDouble, 2.5);
		Assert.True(db.isRecEqualTo(record));
		db.setObjId(2);
		Assert.False(db.isRecEqualTo(record));
		db.setObjId(1);
		db.setFloat(AttDouble, 2.5f);
		Assert.False(db.isRecEqualTo(record));
		db.removeAttribute(AttDouble);
		Assert.False(db.isRecEqualTo(record));
	}

	[Fact]
	public void AttributesAreCountedAndRemoved()
	{
		Assert.True(db.createFile());
		db.setObjId(1);
		// Setting id 1 again replaces it, so four sets give three attributes.
		db.setLong(1, 1);
		db.setLong(2, 2);
		db.setLong(1, 3);
		db.setByte(3, 4);
		CQbAttributeIterator iterator = null;
		Assert.True(db.getAttributeIterator(ref iterator));
		Assert.Equal(3, iterator.nmbOfAttributes());

		Assert.True(db.removeAttribute(2));
		Assert.False(db.removeAttribute(2));
		Assert.Equal(-9, db.getLastError());
		// A passed iterator is reused, and its count is taken when getAttributeIterator is called:
		// later removals show only after calling it again, and a disposed iterator counts 0.
		CQbAttributeIterator reused = iterator;
		Assert.True(db.getAttributeIterator(ref iterator));
		Assert.Same(reused, iterator);
		Assert.Equal(2, iterator.nmbOfAttributes());

		Assert.True(db.removeAttachment());
		Assert.Equal(2, iterator.nmbOfAttributes());
		Assert.True(db.removeAllAttributes());
		Assert.Equal(2, iterator.nmbOfAttributes());
		Assert.True(db.getAttributeIterator(ref iterator));
		Assert.Equal(0, iterator.nmbOfAttributes());
		iterator.Dispose();
		Assert.Equal(0, iterator.nmbOfAttributes());
	}

	[Fact]
	public void CopyAndMergeBetweenFiles()
	{
		Fill();
		// AttLong reports cs_ansi; AttDouble, which Fill never sets, still returns true but with a
		// negative id.
		Assert.True(db.setUpdateVersionId(4));
		qbCharsetId charset = (qbCharsetId)99;
		Assert.True(db.getCharsetId(AttLong, ref charset));
		Assert.Equal(qbCharsetId.cs_ansi, charset);
		Assert.True(db.getCharsetId(AttDouble, ref charset));
		Assert.True((int)charset < 0);

		using NamedFile other = new NamedFile();
		CQbaseFile source = db;
		// The target must be open (-1) and update-locked (-4) before copyAllDataFrom succeeds.
		Assert.False(other.copyAllDataFrom(ref source));
		Assert.Equal(-1, other.getLastError());
		Assert.True(other.createFile());
		try
		{
			Assert.False(other.copyAllDataFrom(ref source));
			Assert.Equal(-4, other.getLastError());
			Assert.True(other.lockForUpdate());
			Assert.True(other.copyAllDataFrom(ref source));
			Assert.True(other.endLock());
			Assert.True(other.lockForRead());
			Assert.True(other.fetchLastRec());
			Assert.True(other.isRecEqualTo(Expected(1, 12)));
			Assert.True(other.getCharsetId(AttLong, ref charset));
			Assert.Equal(qbCharsetId.cs_ansi, charset);

			using NamedFile extra = new NamedFile();
			Assert.True(extra.createFile());
			File.Delete(extra.FileName());
			Assert.True(extra.lockForUpdate());
			extra.setObjId(9);
			extra.setDouble(AttDouble, 1.0);
			Assert.True(extra.saveRec());
			CQbaseFile from = extra;
			// After the merge db reports cs_ansi for AttDouble, which only extra used, while db's
			// records stay as they were.
			Assert.True(db.mergeUserDataInfo(ref from));
			Assert.True(db.getCharsetId(AttDouble, ref charset));
			Assert.Equal(qbCharsetId.cs_ansi, charset);
			db.resetFilters();
			Assert.True(db.fetchLastRec());
			Assert.True(db.isRecEqualTo(Expected(1, 12)));
		}
		finally
		{
			File.Delete(other.FileName());
		}
	}

	[Fact]
	public void LastErrorIsZeroAfterSuccessAndMinus15WithoutNativeBlock()
	{
		// Before a file exists the call fails with -1; a later success resets the code to 0. A
		// disposed file reports -15 and cannot create.
		Assert.False(db.setObjId(1));
		Assert.Equal(-1, db.getLastError());
		Assert.True(db.createFile());
		Assert.True(db.setObjId(1));
		Assert.Equal(0, db.getLastError());

		CQbaseFile disposed = new CQbaseFile();
		disposed.Dispose();
		Assert.Equal(-15, disposed.getLastError());
		Assert.False(disposed.createFile());
	}

	[Fact]
	public void ParameterHoldsItsStringsUntilReset()
	{
		using Qdraw.CQmdParameter parameter = new Qdraw.CQmdParameter();
		// A new parameter's strings are empty, and reset empties all three again.
		Assert.Equal("", parameter.id);
		parameter.id = "P1";
		parameter.desc = "Pressure";
		parameter.value = "2.5";
		Assert.Equal(("P1", "Pressure", "2.5"), (parameter.id, parameter.desc, parameter.value));
		parameter.reset();
		Assert.Equal(("", "", ""), (parameter.id, parameter.desc, parameter.value));
	}
}
