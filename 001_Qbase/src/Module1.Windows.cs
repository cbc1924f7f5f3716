using System.Runtime.InteropServices;
using System.Security;

// The Windows handle and GUID types that Module1 passes through to the API. The handles are opaque;
// _GUID has the 16-byte layout that NativeGuidToGuid reads (a uint, two ushorts, eight bytes).
internal struct HWND__ { }

internal struct HDC__ { }

internal struct HINSTANCE__ { }

[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID { }

/// <summary>
/// The kernel32 and user32 functions that Module1 calls, declared with the types its call sites
/// pass (wide strings as char*, Win32 BOOL as int).
/// </summary>
internal partial class Module1
{
	[DllImport("KERNEL32.dll", EntryPoint = "DeleteFileW")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DeleteFileW(char* lpFileName);

	[DllImport("KERNEL32.dll", EntryPoint = "GetTempFileNameW")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetTempFileNameW(char* lpPathName, char* lpPrefixString, uint uUnique, char* lpTempFileName);

	[DllImport("KERNEL32.dll", EntryPoint = "MoveFileW")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MoveFileW(char* lpExistingFileName, char* lpNewFileName);

	[DllImport("USER32.dll", EntryPoint = "SendMessageW")]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam);
}
