// Stand-in for the C++/CLI start-up support that the compiler linked into the mixed assembly: the
// namespace CrtImplementationDetails (the runtime's implementation details, with its module load
// exceptions, the uninitializer that runs handlers when the process or domain goes away, the
// start-up progress states and the LanguageSupport record), the state fields of the native start-up
// that Module1.ProductSearchAndStartup.cs and Module1.ExitLists.cs read and write, and the steps
// they call. .NET has one application domain, so the default domain is the current one.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CrtImplementationDetails
{
	internal class ModuleLoadException : Exception
	{
		public ModuleLoadException(string message) : base(message)
		{
		}

		public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	/// <summary>
	/// A load failure whose clean-up failed as well: the first exception is the inner one, the
	/// clean-up's is kept in NestedException.
	/// </summary>
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			NestedException = nestedException;
		}

		public Exception NestedException { get; }
	}

	/// <summary>
	/// Runs the registered handlers, newest first and each once, when the process exits or the
	/// domain unloads, whichever comes first.
	/// </summary>
	internal sealed class ModuleUninitializer
	{
		internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		private readonly Stack<EventHandler> handlers = new Stack<EventHandler>();

		private ModuleUninitializer()
		{
			AppDomain.CurrentDomain.DomainUnload += SingletonDomainUnload;
			AppDomain.CurrentDomain.ProcessExit += SingletonDomainUnload;
		}

		internal void AddHandler(EventHandler handler)
		{
			lock (handlers)
			{
				handlers.Push(handler);
			}
		}

		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			while (true)
			{
				EventHandler handler;
				lock (handlers)
				{
					if (handlers.Count == 0)
						return;
					handler = handlers.Pop();
				}
				handler(source, arguments);
			}
		}
	}

	internal static class Progress
	{
		internal enum State { Idle }
	}

	/// <summary>
	/// One pointer-sized slot holding the GCHandle of the current load error message
	/// (GcRootStringInit, GcRootStringAssign, GcRootStringGet, GcRootStringDestroy).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal unsafe struct LanguageSupport
	{
		private void* message;
	}

	/// <summary>
	/// Names this module, so its handle can be found (GetThisModuleHandle).
	/// </summary>
	internal static class ThisModule
	{
	}
}

internal enum __enative_startup_state { __uninitialized, __initialized }

internal unsafe partial class Module1
{
	/// <summary>Set by the first unload handler (OnDomainUnload) to run, cleared by ResetDomainUninitialized.</summary>
	internal static int UnloadStarted;

	internal static CrtImplementationDetails.Progress.State cje;
	internal static CrtImplementationDetails.Progress.State cjj;
	internal static CrtImplementationDetails.Progress.State cjo;
	internal static CrtImplementationDetails.Progress.State cjr;

	/// <summary>Whether the module was started in the default domain.</summary>
	internal static bool IsDefaultDomain;

	/// <summary>Nonzero once the module is started in this domain; the unload handler checks it.</summary>
	internal static int InitializedInDomain;

	/// <summary>Per-process part started.</summary>
	internal static bool InitializedPerProcess;

	/// <summary>The default domain was entered (InitializeDefaultDomain); UninitializeDefaultDomain undoes it.</summary>
	internal static bool EnteredDefaultDomain;

	/// <summary>Native part started.</summary>
	internal static bool InitializedNative;

	/// <summary>Number of users of the loaded module.</summary>
	internal static int UserCount;

	/// <summary>The native start-up ran from here, so UninitializeDefaultDomainCallback must run _cexit.</summary>
	internal static bool RanNativeStartup;

	/// <summary>The per-process exit list: its capacity in entries, begin and end (kept encoded).</summary>
	internal static uint ExitListCapacity;
	internal static delegate*<void>* ExitListBegin;
	internal static delegate*<void>* ExitListEnd;

	/// <summary>The GCHandle (as a pointer) of the lock object; see SetLockObject, GetLockObject, FreeLockObject.</summary>
	internal static void* LockHandle;

	/// <summary>Reference count of the lock (AddLockRef, RemoveLockRef).</summary>
	internal static int LockRefCount;

	internal static __enative_startup_state __native_startup_state;

	/// <summary>There is no DllMain here, so no reason is ever recorded: both stay uint.MaxValue.</summary>
	internal static uint __native_dllmain_reason = uint.MaxValue;
	internal static uint __native_vcclrit_reason = uint.MaxValue;

	/// <summary>
	/// Whether the module has per-process initializers to run. This build has none: the native
	/// part's statics are C# statics that the runtime initializes.
	/// </summary>
	internal static bool HasPerProcessInitializers()
	{
		return false;
	}

	/// <summary>
	/// Whether the module has native initializers to run. This build has none, for the same
	/// reason as HasPerProcessInitializers.
	/// </summary>
	internal static bool HasNativeInitializers()
	{
		return false;
	}

	/// <summary>
	/// Starts the module in the default domain: the native start-up runs once (RanNativeStartup
	/// records that it ran from here), then the per-process and native parts count as started and
	/// the domain as entered.
	/// </summary>
	internal static void InitializeDefaultDomain()
	{
		if (__native_startup_state == __enative_startup_state.__uninitialized)
		{
			__native_startup_state = __enative_startup_state.__initialized;
			RanNativeStartup = true;
		}
		InitializedPerProcess = true;
		InitializedNative = true;
		EnteredDefaultDomain = true;
	}

	/// <summary>
	/// The start-up steps for this domain, each under its own error message
	/// (LanguageSupportInitializeDefaultDomain, LanguageSupportInitializeUninitializer): the
	/// default domain is started when it needs it, the module is marked as started, and the unload
	/// handler is registered.
	/// </summary>
	internal static void LanguageSupportInitializeCore(CrtImplementationDetails.LanguageSupport* ls)
	{
		IsDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
		if (IsDefaultDomain && NeedsDefaultDomainInitialization())
		{
			LanguageSupportInitializeDefaultDomain(ls);
		}
		InitializedInDomain = 1;
		LanguageSupportInitializeUninitializer(ls);
	}

	/// <summary>
	/// Undoes InitializeDefaultDomain after the last user has gone: runs the exit callbacks and the
	/// C runtime's exit processing (UninitializeDefaultDomainCallback), once.
	/// </summary>
	internal static void UninitializeDefaultDomain()
	{
		if (NeedsDefaultDomainUninitialization())
		{
			UninitializeDefaultDomainCallback(null);
			EnteredDefaultDomain = false;
		}
	}

	internal static void SetLockObject(object value)
	{
		LockHandle = (void*)GCHandle.ToIntPtr(GCHandle.Alloc(value));
	}

	internal static object GetLockObject()
	{
		if (LockHandle == null)
		{
			return null;
		}
		return GCHandle.FromIntPtr(new IntPtr(LockHandle)).Target;
	}

	internal static void FreeLockObject()
	{
		if (LockHandle != null)
		{
			GCHandle.FromIntPtr(new IntPtr(LockHandle)).Free();
			LockHandle = null;
		}
	}

	/// <summary>
	/// Runs the application-domain exit list that _atexit_helper fills.
	/// </summary>
	internal static void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain, ref __exit_list_size_app_domain);
	}

	/// <summary>
	/// Runs the per-process exit list (ExitListBegin, ExitListEnd, ExitListCapacity) that
	/// _initatexit_m sets up.
	/// </summary>
	internal static void _exit_callback()
	{
		RunExitList(ref ExitListBegin, ref ExitListEnd, ref ExitListCapacity);
	}

	/// <summary>
	/// Calls the functions of an exit list newest first, then frees the list. Each slot is cleared
	/// before its call, and when a call adds to the list (which may move it) the walk goes on from
	/// the new end, so every function runs once. A list never set up (null begin) has nothing to
	/// run. The pointers are kept encoded, as _atexit_helper stores them.
	/// </summary>
	private static void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end, ref uint size)
	{
		if (begin == null)
		{
			return;
		}
		delegate*<void>* first = (delegate*<void>*)DecodePointer(begin);
		delegate*<void>* listEnd = (delegate*<void>*)DecodePointer(end);
		delegate*<void>* last = listEnd;
		while (--last >= first)
		{
			delegate*<void> func = *last;
			if (func == null)
			{
				continue;
			}
			*last = null;
			func();
			delegate*<void>* newFirst = (delegate*<void>*)DecodePointer(begin);
			delegate*<void>* newEnd = (delegate*<void>*)DecodePointer(end);
			if (newFirst != first || newEnd != listEnd)
			{
				first = newFirst;
				listEnd = newEnd;
				last = newEnd;
			}
		}
		Marshal.FreeHGlobal(new IntPtr(first));
		begin = null;
		end = null;
		size = 0;
	}
}
