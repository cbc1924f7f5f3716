// Stand-in for the C runtime that the native part linked in (malloc, free, operator new and
// delete, the bounded string copies, strstr/wcsstr/strchr, _cexit). Memory comes from the
// process heap through NativeMemory, so blocks from malloc and new can be released by free and
// delete alike.
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	internal static void* malloc(uint size)
	{
		return NativeMemory.Alloc(size);
	}

	internal static void free(void* block)
	{
		NativeMemory.Free(block);
	}

	/// <summary>
	/// The form that AllocatorFree calls, with the block's address held in a 32-bit field.
	/// </summary>
	internal static void free(uint block)
	{
		NativeMemory.Free((void*)block);
	}

	internal static void* @new(uint size)
	{
		return NativeMemory.Alloc(size);
	}

	internal static void delete(void* block)
	{
		NativeMemory.Free(block);
	}

	// The bounded copies follow the secure C runtime: they return 0 on success; a null or
	// zero-sized destination gives EINVAL (22); a null source or an unterminated destination gives
	// EINVAL and a result that does not fit gives ERANGE (34), and in both cases the destination is
	// left as an empty string. size counts elements (bytes or wide chars) including the terminator.
	private const int EINVAL = 22;
	private const int ERANGE = 34;

	internal static int strcpy_s(sbyte* _Dest, nuint _SizeInBytes, sbyte* _Source)
	{
		if (_Dest == null || _SizeInBytes == 0)
			return EINVAL;
		if (_Source == null)
		{
			*_Dest = 0;
			return EINVAL;
		}
		for (nuint i = 0; i < _SizeInBytes; i++)
		{
			_Dest[i] = _Source[i];
			if (_Source[i] == 0)
				return 0;
		}
		*_Dest = 0;
		return ERANGE;
	}

	internal static int strcat_s(sbyte* _Dest, nuint _SizeInBytes, sbyte* _Source)
	{
		if (_Dest == null || _SizeInBytes == 0)
			return EINVAL;
		if (_Source == null)
		{
			*_Dest = 0;
			return EINVAL;
		}
		nuint end = 0;
		while (end < _SizeInBytes && _Dest[end] != 0)
			end++;
		if (end == _SizeInBytes)
		{
			*_Dest = 0;
			return EINVAL;
		}
		for (nuint i = 0; end + i < _SizeInBytes; i++)
		{
			_Dest[end + i] = _Source[i];
			if (_Source[i] == 0)
				return 0;
		}
		*_Dest = 0;
		return ERANGE;
	}

	internal static int wcscpy_s(char* _Dest, nuint _SizeInWords, char* _Source)
	{
		if (_Dest == null || _SizeInWords == 0)
			return EINVAL;
		if (_Source == null)
		{
			*_Dest = '\0';
			return EINVAL;
		}
		for (nuint i = 0; i < _SizeInWords; i++)
		{
			_Dest[i] = _Source[i];
			if (_Source[i] == '\0')
				return 0;
		}
		*_Dest = '\0';
		return ERANGE;
	}

	/// <summary>
	/// strstr: the first place where _SubStr occurs in _Str, or null. An empty _SubStr matches at
	/// the start.
	/// </summary>
	internal static sbyte* FindSubstring(sbyte* _Str, sbyte* _SubStr)
	{
		for (sbyte* start = _Str; ; start++)
		{
			int i = 0;
			while (_SubStr[i] != 0 && start[i] == _SubStr[i])
				i++;
			if (_SubStr[i] == 0)
				return start;
			if (*start == 0)
				return null;
		}
	}

	/// <summary>
	/// wcsstr: FindSubstring over wide chars.
	/// </summary>
	internal static char* FindWideSubstring(char* _Str, char* _SubStr)
	{
		for (char* start = _Str; ; start++)
		{
			int i = 0;
			while (_SubStr[i] != '\0' && start[i] == _SubStr[i])
				i++;
			if (_SubStr[i] == '\0')
				return start;
			if (*start == '\0')
				return null;
		}
	}

	/// <summary>
	/// strchr: the first occurrence of _Ch (taken as a char) in _Str, or null. The terminator
	/// counts as part of the string, so looking for 0 finds the end.
	/// </summary>
	internal static sbyte* FindChar(sbyte* _Str, int _Ch)
	{
		sbyte c = (sbyte)_Ch;
		for (sbyte* p = _Str; ; p++)
		{
			if (*p == c)
				return p;
			if (*p == 0)
				return null;
		}
	}

	/// <summary>
	/// The C runtime's exit processing without ending the process. The native part registers no
	/// C-level atexit functions here (its exit lists are run by _exit_callback and
	/// _app_exit_callback), so what remains is flushing the standard output streams.
	/// </summary>
	internal static void _cexit()
	{
		System.Console.Out.Flush();
		System.Console.Error.Flush();
	}
}
