using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The C++ runtime's module start-up state and exit lists, shared by both parts: each assembly
/// compiles this file and keeps its own copy of the state.
/// </summary>
internal partial class Module1
{
    [FixedAddressValueType]
    internal static bool ProcessStarted;

    [FixedAddressValueType]
    internal static bool DomainStarted;

    [FixedAddressValueType]
    internal static bool NativeStarted;

    [FixedAddressValueType]
    internal static int ModuleReferences;

    [FixedAddressValueType]
    internal unsafe static void** ExitListBegin;

    [FixedAddressValueType]
    internal unsafe static void** ExitListEnd;

    [FixedAddressValueType]
    internal static ulong ExitListSize;

    [FixedAddressValueType]
    internal static uint __native_dllmain_reason = uint.MaxValue;

    [FixedAddressValueType]
    internal static uint __native_vcclrit_reason = uint.MaxValue;

    [FixedAddressValueType]
    internal static __enative_startup_state __native_startup_state;

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _encode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _decode_pointer(void* p0);

    public static void ThrowModuleLoadException(string p0, System.Exception p1)
    {
        throw new CrtImplementationDetails.ModuleLoadException(p0, p1);
    }

    public static void ThrowModuleLoadException(string p0)
    {
        throw new CrtImplementationDetails.ModuleLoadException(p0);
    }

    /// <summary>
    /// The clean-up after a failed load failed too: both exceptions travel on.
    /// </summary>
    public static void ThrowNestedModuleLoadException(System.Exception p0, System.Exception p1)
    {
        throw new CrtImplementationDetails.ModuleLoadException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", p0) { NestedException = p1 };
    }

    public static void RegisterModuleUninitializer(System.EventHandler p0)
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(p0);
    }

    /// <summary>
    /// Whether the module has per-process start-up work to run in the default domain: it has (its
    /// exit lists and native objects).
    /// </summary>
    internal static bool IsProcessStartup()
    {
        return true;
    }

    /// <summary>
    /// Whether the module has native start-up work: it has (its DllMain calls).
    /// </summary>
    internal static bool IsDomainStartup()
    {
        return true;
    }

    /// <summary>
    /// Runs the per-process and native start-up once. Native start-up that another caller has begun
    /// and not finished cannot be joined, so it fails the load.
    /// </summary>
    internal static void InitializeDefaultDomain()
    {
        if (IsProcessStartup() && !ProcessStarted)
        {
            ProcessStarted = true;
        }
        if (IsDomainStartup() && !DomainStarted)
        {
            if (__native_startup_state == __enative_startup_state.__initializing)
            {
                throw new InvalidOperationException("The native start-up of this module is already in progress.");
            }
            if (__native_startup_state == __enative_startup_state.__uninitialized)
            {
                __native_startup_state = __enative_startup_state.__initialized;
                NativeStarted = true;
            }
            DomainStarted = true;
        }
    }

    /// <summary>
    /// The last domain's clean-up: undoes the default domain's start-up when it ran.
    /// </summary>
    internal unsafe static void CleanupNative()
    {
        if (ProcessStarted || DomainStarted)
        {
            ExitNative(null);
        }
    }

    internal unsafe static partial int ExitNative(void* cookie);

    /// <summary>
    /// Adds a function to an exit list kept as encoded pointers; the list doubles when it is full.
    /// </summary>
    private unsafe static void AddExitFunction(ref void** begin, ref void** end, ref ulong size, delegate*<void> func)
    {
        void** first = (void**)_decode_pointer(begin);
        void** last = (void**)_decode_pointer(end);
        long count = last - first;
        if ((ulong)count >= size)
        {
            first = (void**)Marshal.ReAllocHGlobal((IntPtr)first, (IntPtr)((long)size * 2 * sizeof(void*))).ToPointer();
            size *= 2;
        }
        first[count] = _encode_pointer(func);
        begin = (void**)_encode_pointer(first);
        end = (void**)_encode_pointer(first + count + 1);
    }

    /// <summary>
    /// Runs an exit list from its last entry to its first, then frees it.
    /// </summary>
    private unsafe static void RunExitFunctions(ref void** begin, ref void** end)
    {
        if (begin == null)
        {
            return;
        }
        void** first = (void**)_decode_pointer(begin);
        void** last = (void**)_decode_pointer(end);
        begin = null;
        end = null;
        while (last > first)
        {
            last--;
            ((delegate*<void>)_decode_pointer(*last))();
        }
        Marshal.FreeHGlobal((IntPtr)first);
    }

    internal unsafe static int _atexit_m(delegate*<void> func)
    {
        if (ExitListBegin == null && _initatexit_m() == 0)
        {
            return -1;
        }
        ulong size = ExitListSize;
        AddExitFunction(ref ExitListBegin, ref ExitListEnd, ref size, func);
        ExitListSize = size;
        return 0;
    }

    internal unsafe static int _atexit_m_appdomain(delegate*<void> func)
    {
        if (__onexitbegin_app_domain == null)
        {
            _initatexit_app_domain();
        }
        ulong size = __exit_list_size_app_domain;
        AddExitFunction(ref __onexitbegin_app_domain, ref __onexitend_app_domain, ref size, func);
        __exit_list_size_app_domain = checked((uint)size);
        return 0;
    }

    internal unsafe static void _app_exit_callback()
    {
        RunExitFunctions(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
    }

    internal unsafe static void _exit_callback()
    {
        RunExitFunctions(ref ExitListBegin, ref ExitListEnd);
    }
}
