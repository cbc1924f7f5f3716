// The Qbase example: writes records for two objects into a new database file, reads them back,
// copies and compares a record, counts its attributes, copies the data into a second file, merges
// attribute info, and shows a refused call with its error code.
using System;
using System.Runtime.InteropServices;
using Qbase;

/// <summary>
/// Sequential layout keeps Width before Height, two doubles in 16 bytes, in the value handed to
/// setStruct.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
struct Size2d
{
	public double Width;
	public double Height;
}

static class Program
{
	/// <summary>
	/// Attribute ids used as keys by the set calls, removeAttribute and getCharsetId; AttFlag goes
	/// only into object 101's records and AttRatio only into the third file.
	/// </summary>
	const short AttName = 1, AttCount = 2, AttLength = 3, AttSize = 4, AttFlag = 5, AttRatio = 6;

	/// <summary>
	/// The result argument is evaluated before Show runs, so getLastError reports the call just
	/// made; the label is padded to 44 columns and the result to 5.
	/// </summary>
	static void Show(string what, bool result, CQbaseFile file)
	{
		Console.WriteLine($"{what,-44} {result,-5} (last error {file.getLastError()})");
	}

	static void Main()
	{
		using CQbaseFile pipes = new CQbaseFile();
		Show("createFile", pipes.createFile(), pipes);
		Show("isFileOpen", pipes.isFileOpen(), pipes);
		Show("saveRec before any lock", pipes.saveRec(), pipes);
		Show("lockForUpdate", pipes.lockForUpdate(), pipes);

		// Two objects with two parts each make four saveRec calls; for object 101 part 2 the short
		// name is 101 * 10 + 2 = 1012 and the count 2 * 4 = 8.
		for (uint objId = 100; objId <= 101; objId++)
		{
			for (int part = 1; part <= 2; part++)
			{
				pipes.setObjId(objId);
				pipes.removeAllAttributes();
				pipes.setShort(AttName, (short)(objId * 10 + part));
				pipes.setLong(AttCount, part * 4);
				pipes.setDouble(AttLength, 1.25 * part);
				pipes.setStruct(AttSize, new Size2d { Width = 0.1 * part, Height = 0.2 });
				if (objId == 101)
				{
					pipes.setByte(AttFlag, 1);
				}
				Show($"saveRec object {objId} part {part}", pipes.saveRec(), pipes);
			}
		}

		// resetFilters comes before the forward count, so the object id 101 still set from the
		// loop does not limit it.
		pipes.resetFilters();
		int count = 0;
		for (bool found = pipes.fetchFirstRec(); found; found = pipes.fetchNextRec())
		{
			count++;
		}
		Console.WriteLine($"records read forward: {count}");
		pipes.setObjId(101);
		Show("fetchLastRec with object filter 101", pipes.fetchLastRec(), pipes);
		Show("fetchPrevMember", pipes.fetchPrevMember(), pipes);
		Show("fetchPrevMember past the first", pipes.fetchPrevMember(), pipes);

		// first starts null and is passed by ref; copyFrom and isEqualTo then use what copyRecTo
		// left in it.
		CQbRecord first = null;
		Show("copyRecTo", pipes.copyRecTo(ref first), pipes);
		CQbRecord copy = new CQbRecord();
		Console.WriteLine($"copyFrom: {copy.copyFrom(first)}, isEqualTo: {copy.isEqualTo(first)}");
		Show("fetchNextMember", pipes.fetchNextMember(), pipes);
		// isRecEqualTo is shown before and after copyRecFrom, once fetchNextMember has moved on
		// from the copied part.
		Show("isRecEqualTo the first part's copy", pipes.isRecEqualTo(copy), pipes);
		Show("copyRecFrom the first part's copy", pipes.copyRecFrom(copy), pipes);
		Show("isRecEqualTo the first part's copy", pipes.isRecEqualTo(copy), pipes);

		CQbAttributeIterator attributes = null;
		pipes.getAttributeIterator(ref attributes);
		Console.WriteLine($"attributes in the buffer: {attributes.nmbOfAttributes()}");
		Show("removeAttribute flag", pipes.removeAttribute(AttFlag), pipes);
		Show("removeAttribute flag again", pipes.removeAttribute(AttFlag), pipes);
		pipes.getAttributeIterator(ref attributes);
		Console.WriteLine($"attributes in the buffer: {attributes.nmbOfAttributes()}");

		using CQbaseFile copyFile = new CQbaseFile();
		// copyAllDataFrom and mergeUserDataInfo take their source by ref, so each source file is
		// put in a local first.
		CQbaseFile source = pipes;
		copyFile.createFile();
		// Called once before lockForUpdate and once after it, to show both outcomes.
		Show("copyAllDataFrom without a lock", copyFile.copyAllDataFrom(ref source), copyFile);
		copyFile.lockForUpdate();
		Show("copyAllDataFrom", copyFile.copyAllDataFrom(ref source), copyFile);
		// The update lock is ended and a read lock taken before the copy is walked from its last
		// record back.
		copyFile.endLock();
		copyFile.lockForRead();
		count = 0;
		for (bool found = copyFile.fetchLastRec(); found; found = copyFile.fetchPrevRec())
		{
			count++;
		}
		Console.WriteLine($"records read backward in the copy: {count}");

		using CQbaseFile ratios = new CQbaseFile();
		ratios.createFile();
		ratios.lockForUpdate();
		ratios.setObjId(1);
		ratios.setFloat(AttRatio, 0.5f);
		ratios.saveRec();
		// charset needs a value because it is passed by ref; it is printed as a number before the
		// merge and by enum name after.
		qbCharsetId charset = qbCharsetId.cs_ansi;
		copyFile.getCharsetId(AttRatio, ref charset);
		Console.WriteLine($"charset of the ratio before the merge: {(int)charset}");
		CQbaseFile from = ratios;
		copyFile.endLock();
		copyFile.lockForUpdate();
		Show("mergeUserDataInfo", copyFile.mergeUserDataInfo(ref from), copyFile);
		copyFile.getCharsetId(AttRatio, ref charset);
		Console.WriteLine($"charset of the ratio after the merge: {charset}");

		// After closeDatabase, fetchFirstRec is called on the same object to show the outcome on a
		// closed file; disposal still follows at the end of Main.
		Show("closeDatabase", pipes.closeDatabase(), pipes);
		Show("fetchFirstRec on the closed file", pipes.fetchFirstRec(), pipes);
	}
}
