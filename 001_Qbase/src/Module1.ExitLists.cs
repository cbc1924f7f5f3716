/*
 * Maintains growable lists of function pointers to run at exit. Each list is described by a
 * capacity count and by encoded begin and end pointers into an HGlobal block. The _initatexit
 * functions take a lock reference through InitializeLock and allocate a 128-byte block counted as
 * 32 entries. They set begin and end to the same encoded address, so the list starts empty.
 * _atexit_helper then appends under TryAcquireLock: it decodes both pointers, grows the block when
 * it is full, and re-encodes both pointers before it releases the lock. ResolveFunctionPointer
 * turns a method token into a callable pointer from this module.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using CrtImplementationDetails;

	internal partial class Module1
	{
		/// <summary>
		/// Capacity, in entries, of the per-application-domain exit list; the attribute keeps the
		/// field at one address, so a pointer to it can be handed to _atexit_helper.
		/// </summary>
		[FixedAddressValueType]
		internal static uint __exit_list_size_app_domain;

		/// <summary>
		/// Encoded start of the per-domain list block; it must go through DecodePointer before it
		/// is used as an address.
		/// </summary>
		[FixedAddressValueType]
		internal unsafe static delegate*<void>* __onexitbegin_app_domain;

		/// <summary>
		/// Encoded one-past-last position; it equals the begin value while the list is empty.
		/// </summary>
		[FixedAddressValueType]
		internal unsafe static delegate*<void>* __onexitend_app_domain;
		
		/// <summary>
		/// Decodes values that EncodePointer produced; the list pointers are only ever stored in
		/// encoded form.
		/// </summary>
		[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
		[SuppressUnmanagedCodeSecurity]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[SecurityCritical]
		public unsafe static extern void* DecodePointer(void* Ptr);

		/// <summary>
		/// Encodes a plain address before it is written back into a begin or end field.
		/// </summary>
		[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
		[SecurityCritical]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		[SuppressUnmanagedCodeSecurity]
		public unsafe static extern void* EncodePointer(void* Ptr);

		/// <summary>
		/// ExitLock runs only when IsLockInitialized returns true; the result reports whether it
		/// ran.
		/// </summary>
		[SecurityCritical]
		[DebuggerStepThrough]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool TryReleaseLock()
		{
			bool result= false;
			if (IsLockInitialized())
			{
				ExitLock();
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Adds a lock reference, then reports whether the lock is usable; both _initatexit
		/// functions skip allocation when this is false.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		[return: MarshalAs(UnmanagedType.U1)]
		internal static bool InitializeLock()
		{
			AddLockRef();
			return IsLockInitialized();
		}

		/// <summary>
		/// Drops the reference that InitializeLock took.
		/// </summary>
		[DebuggerStepThrough]
		[SecurityCritical]
		internal static void TerminateLock()
		{
			RemoveLockRef();
		}

		/// <summary>
		/// Appends func to an exit list held as encoded begin and end pointers, 4 bytes per entry.
		/// Returns 0 once stored, and -1 for a null func, when TryAcquireLock is not true, or on
		/// out-of-memory.
		/// </summary>
		[SecurityCritical]
		internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
		{
			delegate*<void> delPtr = null;
			if (func == null)
			{
				return -1;
			}
			if (TryAcquireLock())
			{
				try
				{
					// Both stored pointers are encoded, so they are decoded here and used as plain
					// addresses until the final re-encode.
					delegate*<void>* _Pf = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
					delegate*<void>* _Pfe = (delegate*<void>*)DecodePointer(*__ponexitend_e);
					// Bytes in use; the shift by 2 below turns this into an entry count at 4 bytes
					// per entry.
					int usedBytes = (int)((byte*)_Pfe - (byte*)_Pf);
					// Grows only when the list is full: with capacity 32 and 32 entries used, 31 <
					// 32 is true; with 31 used, 31 < 31 is false and the new entry fits in the
					// last slot.
					if (*__pexit_list_size - 1 < (uint)(usedBytes >> 2))
					{
						try
						{
							uint oldBytes = *__pexit_list_size * 4;
							// Grows by the current size capped at 2048 bytes, and the count by the
							// same amount capped at 512 entries: 32 entries in 128 bytes become 64
							// entries in 256 bytes.
							uint growBytes = (oldBytes < 2048u) ? oldBytes : 2048u;
							IntPtr newBlock = Marshal.ReAllocHGlobal(new IntPtr(_Pf), new IntPtr((int)(oldBytes + growBytes)));
							// The end is rebuilt from the saved byte offset because ReAllocHGlobal
							// may move the block.
							_Pfe = (delegate*<void>*)((byte*)newBlock.ToPointer() + usedBytes);
							_Pf = (delegate*<void>*)newBlock.ToPointer();
							uint oldCount = *__pexit_list_size;
							uint growCount = (512u < oldCount) ? 512u : oldCount;
							*__pexit_list_size = oldCount + growCount;
						}
						catch (OutOfMemoryException)
						{
							// If the larger request fails, this retries with a block only 8 bytes
							// (two entries) bigger.
							IntPtr newBlock = Marshal.ReAllocHGlobal(new IntPtr(_Pf), new IntPtr((int)(*__pexit_list_size * 4 + 8)));
							_Pfe = (delegate*<void>*)((byte*)newBlock.ToPointer() + usedBytes);
							_Pf = (delegate*<void>*)newBlock.ToPointer();
							*__pexit_list_size += 2;
						}
					}
					*_Pfe = func;
					// Advances past the new entry; begin and end are then re-encoded and written
					// back together.
					_Pfe++;
					// A non-null delPtr marks that the entry was stored; an OutOfMemoryException
					// from the retry is swallowed below and leaves it null, which gives -1.
					delPtr = func;
					*__ponexitbegin_e = (delegate*<void>*)EncodePointer(_Pf);
					*__ponexitend_e = (delegate*<void>*)EncodePointer(_Pfe);
				}
				catch (OutOfMemoryException)
				{
				}
				finally
				{
					// Releases the lock on every path out of the try, including the swallowed
					// exception.
					TryReleaseLock();
				}
				if (delPtr != null)
				{
					return 0;
				}
			}
			return -1;
		}

		[DebuggerStepThrough]
		[SecurityCritical]
		internal unsafe static int _initatexit_m()
		{
			// Returns 1 only when the lock was initialized and the list allocated; otherwise it
			// returns 0 and allocates nothing.
			int result = 0;
			if (InitializeLock())
			{
				// 128 bytes matches the capacity of 32 set below, at 4 bytes per entry.
				IntPtr block = Marshal.AllocHGlobal(128);
				ExitListBegin = (delegate*<void>*)EncodePointer((void*)block);
				ExitListEnd = ExitListBegin;
				ExitListCapacity = 32u;
				result = 1;
			}
			return result;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static int _initatexit_app_domain()
		{
			if (InitializeLock())
			{
				IntPtr block= Marshal.AllocHGlobal(128);
				__onexitbegin_app_domain = (delegate*<void>*)EncodePointer((void*)block);
				__onexitend_app_domain = __onexitbegin_app_domain;
				__exit_list_size_app_domain = 32u;
			}
			// Unlike _initatexit_m, this returns 1 even when the lock was not initialized and no
			// list was set up.
			return 1;
		}

		[DebuggerStepThrough]
		internal static ModuleHandle GetThisModuleHandle()
		{
			// Handle of the module that defines ThisModule; tokens are resolved against it.
			return typeof(ThisModule).Module.ModuleHandle;
		}

		[SecurityCritical]
		[DebuggerStepThrough]
		internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
		{
			// The incoming pointer value is used as a method token: it is cast to int, resolved
			// against this module and replaced by the method's native entry point.
			IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer();
			return (delegate*<void*>)((void*)functionPointer);
		}
	}
