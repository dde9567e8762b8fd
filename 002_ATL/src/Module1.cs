/*
 * Connects a script engine's values to .NET types, wraps .NET classes and objects for scripts, and
 * hosts Windows Forms controls in MFC windows. Script values are read by kind and turned into CLR
 * objects by ConvertValue. Each wrapper reaches its managed proxy through a GCHandle kept as an
 * int inside native structs, and the proxy is created the first time it is asked for. The static
 * constructor runs Initialize, which walks InitializeModule's stages in order (vtables, native,
 * per-process, per-appdomain), records progress in the fixed-address state fields and sets a
 * failure message before each stage. Exit lists, the lock handle and the MFC app object are later
 * torn down by the registered exit callbacks and DomainUnload.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps this static at one address for the life of the app domain, so
    /// native code may hold a pointer to it; every field marked this way below gets the same
    /// guarantee.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static a.bq nativeClassEntry1;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static a.bq nativeClassEntry2;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static a.bq nativeClassEntry3;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static a.ek nativeTableEntry1;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static a.bq nativeClassEntry4;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static a.bq nativeClassEntry5;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static a.ek nativeTableEntry2;

    /// <summary>
    /// Set to 1 by the first DomainUnload through Interlocked.Exchange, so any later unload in the
    /// same domain sees 1 and skips teardown; ResetUninitialized puts it back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int uninitialized;

    /// <summary>
    /// Goes from Started to Completed around the per-appdomain stage of InitializeModule; an
    /// exception between the two assignments leaves it at Started.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedPerAppDomain;

    /// <summary>
    /// Filled at the very start of InitializeModule from AppDomain.IsDefaultAppDomain, before any
    /// other stage runs.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool isDefaultDomain;

    /// <summary>
    /// Started before the loader-lock check and the native exit list, Completed after postDllMain
    /// exists; a throw from IsNativeLoadSafe's check leaves it at Started.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedNative;

    /// <summary>
    /// Becomes 1 only as the last statement of InitializeModule; DomainUnload does nothing while it
    /// is 0, and ResetInitialized clears it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int initialized;

    /// <summary>
    /// Set to Started and then straight to Completed with no work between, so it reads Completed as
    /// soon as InitializeModule passes that point.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedVtables;

    /// <summary>
    /// Brackets the creation of theApp and the registration of UninitializeNativeObjects; a throw
    /// from CWinAppConstruct or SkeletonAppInitInstance leaves it at Started.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State initializedPerProcess;

    /// <summary>
    /// Capacity in entries of the per-domain exit list; _initatexit_app_domain sets it to 32 for
    /// its 128-byte block at 4 bytes per entry.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Holds a GCHandle to the lock object as an int, with 0 meaning no lock; CreateLock fills it,
    /// DestroyLock frees and zeroes it, IsLockCreated tests it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.LockHandleSlot lockHandle;

    /// <summary>
    /// Start of the per-domain exit list, stored in encoded form as _encode_pointer returned it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void** __onexitbegin_app_domain;

    /// <summary>
    /// End of the per-domain exit list; made equal to the encoded begin when the list is created,
    /// so the list starts with no entries.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void** __onexitend_app_domain;

    /// <summary>
    /// DllImport with SetLastError = true lets Marshal.GetLastWin32Error read the code the native
    /// call left behind, and SuppressUnmanagedCodeSecurity skips the security stack walk on each
    /// call; the declarations below repeat this pattern.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowInvalidArgException();

    /// <summary>
    /// Declared with MethodImplOptions.Unmanaged and PreserveSig, so the signature is used exactly
    /// as written with no HRESULT translation; p0 is the storage the object is built in, and the
    /// pointer is handed back.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Class_ID* ClassIdConstruct(Class_ID* p0, uint p1, uint p2);

    /// <summary>
    /// With ThisCall, p0 is passed as the object pointer the native member runs on; this is one of
    /// four CStrConstruct overloads here, this one taking another CStr as p1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStr* CStrConstruct(CStr* p0, CStr* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CStrDestruct(CStr* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetClassClass* DotNetClassClassConstruct(MXS_dotNet.dotNetClassClass* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DotNetClassClassDestruct(MXS_dotNet.dotNetClassClass* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void delete(void* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* NewArray(uint p0);

    /// <summary>
    /// Gets p0 bytes of native storage; every caller here passes sizeof of the struct it then
    /// constructs in place: Array, PostDllMain, CSkeletonMFCApp, CControlCreationInfo and Value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* @new(uint p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// The no-argument CStrConstruct overload: p0 alone is the object built in place.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStr* CStrConstruct(CStr* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* CStrData(CStr* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStr* CStrAssign(CStr* p0, CStr* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int _purecall();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DeleteArray(void* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ReleaseBlock(void* p0);

    /// <summary>
    /// A script array of the handlers added for the event name, in the order they were added.
    /// </summary>
    public static unsafe Value* GetEventHandlers(MXS_dotNet.dotNetBase* p0, Value* p1)
    {
        string eventName = (string)ConvertValue(p1, typeof(string));
        Array* array = ArrayConstruct((Array*)@new((uint)sizeof(Array)), 0);
        foreach (MXS_dotNet.event_delegate_pair pair in EventDelegatePairs(*(MXS_dotNet.DotNetObjectWrapper**)((long)p0 + 16)))
        {
            if (string.Equals(pair.m_event_name, eventName, StringComparison.OrdinalIgnoreCase))
            {
                ArrayAppend(array, pair.m_handler);
            }
        }
        return (Value*)array;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetClass* DotNetClassConstruct(MXS_dotNet.dotNetClass* p0);

    /// <summary>
    /// One of three RuntimeErrorConstruct overloads; they differ only in what follows p0: two
    /// narrow strings, one narrow string, or a narrow string and a script value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern RuntimeError* RuntimeErrorConstruct(RuntimeError* p0, sbyte* p1, sbyte* p2);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    /// <summary>
    /// The Win32 thread-local slot lookup; p0 is the slot index, and the result is the pointer
    /// stored in that slot for the calling thread.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* TlsGetValue(uint p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int _count_with_keys(Value** p0, int p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ThunkAssign(Thunk* p0, Value* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetMethodClass* DotNetMethodClassConstruct(MXS_dotNet.dotNetMethodClass* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DotNetMethodClassDestruct(MXS_dotNet.dotNetMethodClass* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetMethod* DotNetMethodConstruct(MXS_dotNet.dotNetMethod* p0, sbyte* p1, MXS_dotNet.DotNetObjectWrapper* p2);

    /// <summary>
    /// p0 and p1 are an argument list and its count, shaped like the arg_list and count that
    /// dotNet_combineEnums_cf receives; p2 is the key to look for.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* _get_key_arg(Value** p0, int p1, Value* p2);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ConversionError* ConversionErrorConstruct(ConversionError* p0, Value* p1, sbyte* p2);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern RuntimeError* RuntimeErrorConstruct(RuntimeError* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetMXSValueHashTableClass* DotNetMXSValueHashTableClassConstruct(MXS_dotNet.dotNetMXSValueHashTableClass* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DotNetMXSValueHashTableClassDestruct(MXS_dotNet.dotNetMXSValueHashTableClass* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetMXSValueClass* DotNetMXSValueClassConstruct(MXS_dotNet.dotNetMXSValueClass* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DotNetMXSValueClassDestruct(MXS_dotNet.dotNetMXSValueClass* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetObjectClass* DotNetObjectClassConstruct(MXS_dotNet.dotNetObjectClass* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DotNetObjectClassDestruct(MXS_dotNet.dotNetObjectClass* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStr* CStrConcat(CStr* p0, CStr* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern UnknownSystemException* UnknownSystemExceptionConstruct(UnknownSystemException* p0);

    /// <summary>
    /// Returns a pointer to the slot rather than the value, so a caller can read or replace the
    /// item in place.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value** ArrayItemRef(Array* p0, int p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* AtlStringData(ATL.CSimpleStringT* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.CStringT* AtlStringConstruct(ATL.CStringT* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void AtlStringDestruct(ATL.CStringT* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void pop_alloc_frame();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStr* CStrConstruct(CStr* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void push_alloc_frame();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void init_thread_locals();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetObject* DotNetObjectConstruct(MXS_dotNet.dotNetObject* p0);

    /// <summary>
    /// Same argument-list shape as _get_key_arg, with p3 as the value to use when the key is
    /// absent.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* _get_key_arg_or_default(Value** p0, int p1, Value* p2, Value* p3);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern RuntimeError* RuntimeErrorConstruct(RuntimeError* p0, sbyte* p1, Value* p2);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* InternName(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void error_message_box(MAXScriptException* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void show_source_pos();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* heap_ptr(Value* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void PrimitiveInit(Primitive* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.DotNetObjectWrapper* GetControlWrapper(MXS_dotNet.dotNetControl* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StructMethod* StructMethodConstruct(StructMethod* p0, Struct* p1, Value* p2);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern TypeError* TypeErrorConstruct(TypeError* p0, sbyte* p1, Value* p2, ValueMetaClass* p3);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ArgCountError* ArgCountErrorConstruct(ArgCountError* p0, sbyte* p1, int p2, int p3);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

    /// <summary>
    /// Keeps the script handler p2 for the event named p1 with the wrapper of the class or object p0.
    /// </summary>
    public static unsafe void AddEventHandler(MXS_dotNet.dotNetBase* p0, Value* p1, Value* p2)
    {
        // Offset 16 of the script value holds the wrapper pointer, matching the layout
        // NewDotNetValue writes and GetEventHandlers reads.
        MXS_dotNet.DotNetObjectWrapper* wrapper = *(MXS_dotNet.DotNetObjectWrapper**)((long)p0 + 16);
        // The event name is converted to a string once here and kept in the pair; GetEventHandlers
        // later compares against it ignoring case, and p2 is kept as the handler value exactly as
        // given.
        MXS_dotNet.event_delegate_pair pair = new MXS_dotNet.event_delegate_pair((string)ConvertValue(p1, typeof(string)), p2);
        // The wrapper's first int tells class wrappers (1) from object wrappers;
        // EventDelegatePairs makes the same test, so a pair stored here is read back from the same
        // proxy's list.
        if (*(int*)wrapper == 1)
        {
            DotNetClassManagedStoreEventDelegatePair((MXS_dotNet.DotNetClassManaged*)wrapper, pair);
        }
        else
        {
            DotNetObjectManagedStoreEventDelegatePair((MXS_dotNet.DotNetObjectManaged*)wrapper, pair);
        }
    }

    /// <summary>
    /// Takes the same three arguments as AddEventHandler; the two RemoveAllEventHandlers overloads
    /// that follow differ only in the extra script value p1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RemoveEventHandler(MXS_dotNet.dotNetBase* p0, Value* p1, Value* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RemoveAllEventHandlers(MXS_dotNet.dotNetBase* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RemoveAllEventHandlers(MXS_dotNet.dotNetBase* p0, Value* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern IColorManager* GetColorManager();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern PluginMethod* PluginMethodConstruct(PluginMethod* p0, MSPlugin* p1, Value* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* GetString(int p0);

    /// <summary>
    /// The Win32 class registration; the ushort result is the class atom, with 0 meaning
    /// registration failed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ushort RegisterClassW(tagWNDCLASSW* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int AfxUnlockTempMaps(int p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern AFX_MAINTAIN_STATE2* MaintainStateConstruct(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int AfxDeactivateActCtx(uint p0, uint p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AfxLockTempMaps();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern AFX_MODULE_STATE* AfxGetStaticModuleState();

    /// <summary>
    /// FloatValue, DoubleValue, IntegerValue, Integer64Value and IntegerPtrValue each take a CLR
    /// number and return a script value; ConvertValue handles the opposite direction by reading the
    /// kind field.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* FloatValue(float p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* DoubleValue(double p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* IntegerValue(int p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* Integer64Value(long p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* IntegerPtrValue(int p0);

    /// <summary>
    /// The return value is marshalled as a 16-bit unsigned unit and surfaces as a C# char.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
    public static unsafe extern char AtlStringCharAt(ATL.CSimpleStringT* p0, int p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int AtlStringLength(ATL.CSimpleStringT* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.CStringT* AtlStringConstruct(ATL.CStringT* p0, char* p1);

    /// <summary>
    /// MarshalAs U2 sends p1 as a 16-bit unit, so the C# char reaches native code unchanged in
    /// width.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.CStringT* AtlStringConstruct(ATL.CStringT* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1, int p2);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern String* MxsStringConstruct(String* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStr* CStrConstruct(CStr* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern WStr* WStrConstruct(WStr* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void WStrDestruct(WStr* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* WStrData(WStr* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Array* ArrayConstruct(Array* p0, int p1);

    /// <summary>
    /// Returns a Value*; GetEventHandlers ignores it and keeps using its own array pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* ArrayAppend(Array* p0, Value* p1);

    /// <summary>
    /// p2 is marshalled as U1, a single byte, which is the width a native bool expects.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int max_name_match(sbyte* p0, sbyte* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    /// <summary>
    /// ThisCall CWnd members follow; DotNetHostWndCreate drives the creation path with
    /// CWndFromHandle(hParent) as the parent and the caller's id as p6.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CWnd* CWndConstruct(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CWnd* CWndFromHandle(HWND__* p0);

    /// <summary>
    /// DotNetHostWndCreate passes the window style as p2 and treats any nonzero result as success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CWndCreateControl(CWnd* p0, CControlCreationInfo* p1, uint p2, tagPOINT* p3, tagSIZE* p4, CWnd* p5, uint p6);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CWndDestroyWindow(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CWndMoveWindow(CWnd* p0, int p1, int p2, int p3, int p4, int p5);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CWndGetClientRect(CWnd* p0, tagRECT* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CWndSetFocus(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CWndDestruct(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void DisableAccelerators();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetWindowRect(HWND__* p0, tagRECT* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern HWND__* GetParent(HWND__* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CControlCreationInfo* ControlCreationInfoConstruct(CControlCreationInfo* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void MFCM80EnsureManagedInitialization();

    /// <summary>
    /// The Win32 call that enables or disables input to a window; DisableHostWindow passes 0 and
    /// EnableHostWindow passes 1 as p1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int EnableWindow(HWND__* p0, int p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* AfxRegisterWndClass(uint p0, HICON__* p1, HBRUSH__* p2, HICON__* p3);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CopyRect(tagRECT* p0, tagRECT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetControlClass* DotNetControlClassConstruct(MXS_dotNet.dotNetControlClass* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DotNetControlClassDestruct(MXS_dotNet.dotNetControlClass* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetWindowLongW(HWND__* p0, int p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int SetWindowLongW(HWND__* p0, int p1, int p2);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int DefWindowProcW(HWND__* p0, uint p1, uint p2, int p3);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* RolloutControlGetProperty(RolloutControl* p0, Value* p1);

    /// <summary>
    /// SkeletonAppInitInstance is the caller here and always passes null.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void AfxEnableControlContainer(COccManager* p0);

    /// <summary>
    /// InitializeModule passes storage sized for CSkeletonMFCApp and null as p1, then treats the
    /// result as the app object.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CWinApp* CWinAppConstruct(CWinApp* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CWinAppInitInstance(CWinApp* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CWinAppDestruct(CWinApp* p0);

    /// <summary>
    /// PostDllMainConstruct calls it with reason 1 (attach) and PostDllMainDestruct with reason 0
    /// (detach), both gated by the same DLL flag.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int AfxIsModuleDll();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// InitializeRawDllMain and PostRawDllMainConstruct call it with reason 1,
    /// UninitializeRawDllMain with 0; every call shown passes null for the instance and the
    /// reserved pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _getFiberPtrId();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    /// <summary>
    /// The Win32 wait; p0 is the delay in milliseconds.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AbortModuleLoad();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _encoded_null();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    /// <summary>
    /// Does no work and returns 0; InitializeModule calls it in the per-appdomain stage and ignores
    /// the result.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// The destroy-then-maybe-free pattern: the destructor always runs, the memory goes back
    /// through delete only when bit 0 of h is set, and e is returned either way. With h = 1 the
    /// wrapper is destroyed and freed; with h = 0 it is only destroyed. After a free the returned
    /// pointer must not be used.
    /// </summary>
    internal static unsafe void* DotNetClassManagedDelete(MXS_dotNet.DotNetClassManaged* e, uint h)
    {
        DotNetClassManagedDestruct(e);
        if ((h & 1u) != 0u)
        {
            delete(e);
        }
        return e;
    }

    internal static void DotNetClassManagedInit()
    {
        // Runs the class proxy type's init; LibInit calls this before DotNetObjectManagedInit, and
        // LibShutdown's shutdown call is the counterpart.
        MXS_dotNet.DotNetClassManaged.delegate_proxy_type.init();
    }

    /// <summary>
    /// Returns null for any class wrapper; ConvertValue reads a class value (kind 16) through
    /// DotNetClassManagedGetType instead.
    /// </summary>
    internal static unsafe object DotNetClassManagedGetObject(MXS_dotNet.DotNetClassManaged* e)
    {
        return null;
    }

    /// <summary>
    /// The proxy factory sits 4 bytes into the wrapper; GetDotNetClassProxy creates the proxy there
    /// on first use, so even a read can allocate the proxy.
    /// </summary>
    internal static unsafe Type DotNetClassManagedGetType(MXS_dotNet.DotNetClassManaged* e)
    {
        return GetDotNetClassProxy((msclr.delegate_map.@internal.DotNetClassProxyFactory*)((long)e + 4), e).get_type();
    }

    internal static unsafe Value* DotNetClassManagedGetMxsContainer(MXS_dotNet.DotNetClassManaged* e)
    {
        // The proxy's dotNetClass is cast to a script value pointer; the proxy is created first if
        // none existed.
        return (Value*)GetDotNetClassProxy((msclr.delegate_map.@internal.DotNetClassProxyFactory*)((long)e + 4), e).get_dotNetClass();
    }

    internal static unsafe void DotNetClassManagedStoreEventDelegatePair(MXS_dotNet.DotNetClassManaged* e, MXS_dotNet.event_delegate_pair pEventDelegatePair)
    {
        // The pair goes into the proxy's list, which m_EventDelegatePairs later exposes to
        // EventDelegatePairs.
        GetDotNetClassProxy((msclr.delegate_map.@internal.DotNetClassProxyFactory*)((long)e + 4), e).store_EventDelegatePair(pEventDelegatePair);
    }

    internal static unsafe Value* DotNetClassManagedGetEventHandlers(MXS_dotNet.DotNetClassManaged* e, Value* eventName)
    {
        // The proxy's dotNetClass is handed back to GetEventHandlers as the dotNetBase from which
        // it reads the wrapper pointer at offset 16.
        return GetEventHandlers((MXS_dotNet.dotNetBase*)GetDotNetClassProxy((msclr.delegate_map.@internal.DotNetClassProxyFactory*)((long)e + 4), e).get_dotNetClass(), eventName);
    }

    internal static unsafe Value* GetMxsContainerForType(object @object)
    {
        // Only a Type maps to a container; any other object, and null, yields null.
        Type type = @object as Type;
        if (type != null)
        {
            return MXS_dotNet.DotNetClassManaged.delegate_proxy_type.get_MXS_container_for_type(type);
        }
        return null;
    }

    /// <summary>
    /// The handle sits as an int 4 bytes into the factory and must already exist, since this method
    /// never allocates one. If its target is empty, a new proxy for pNativeTarget is stored there,
    /// so every later call returns that same proxy.
    /// </summary>
    internal static unsafe MXS_dotNet.DotNetClassManaged.delegate_proxy_type GetDotNetClassProxy(msclr.delegate_map.@internal.DotNetClassProxyFactory* e, MXS_dotNet.DotNetClassManaged* pNativeTarget)
    {
        IntPtr intPtr = new IntPtr(*(int*)((long)e + 4));
        GCHandle gCHandle;
        // An empty target means this is the first request for this wrapper; the proxy is built
        // around pNativeTarget only now.
        if (((GCHandle)intPtr).Target == null)
        {
            MXS_dotNet.DotNetClassManaged.delegate_proxy_type delegate_proxy_type = new MXS_dotNet.DotNetClassManaged.delegate_proxy_type(pNativeTarget);
            IntPtr intPtr2 = new IntPtr(*(int*)((long)e + 4));
            GCHandle gCHandle2 = (GCHandle)intPtr2;
            gCHandle2.Target = delegate_proxy_type;
        }
        // The handle is read again from the slot, so the proxy returned is whatever the slot's
        // handle now targets.
        IntPtr intPtr3 = new IntPtr(*(int*)((long)e + 4));
        gCHandle = (GCHandle)intPtr3;
        return (MXS_dotNet.DotNetClassManaged.delegate_proxy_type)gCHandle.Target;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeDotNetClassHandle(DotNetClassProxyHandle* e)
    {
        // Frees the proxy's handle and then zeroes the slot, so the slot no longer names a freed
        // handle.
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    internal static unsafe void* DotNetMethodDelete(MXS_dotNet.DotNetMethod* e, uint h)
    {
        // Same destroy-then-maybe-free pattern as DotNetClassManagedDelete; the method wrapper
        // itself is used as the proxy factory.
        DotNetMethodDestruct((msclr.delegate_map.@internal.DotNetMethodProxyFactory*)e);
        if ((h & 1u) != 0u)
        {
            delete(e);
        }
        return e;
    }

    /// <summary>
    /// Same lazy proxy creation as GetDotNetClassProxy: the handle at factory offset 4 gets a proxy
    /// for pNativeTarget only when its target is empty.
    /// </summary>
    internal static unsafe MXS_dotNet.DotNetMethod.delegate_proxy_type GetDotNetMethodProxy(msclr.delegate_map.@internal.DotNetMethodProxyFactory* e, MXS_dotNet.DotNetMethod* pNativeTarget)
    {
        IntPtr intPtr = new IntPtr(*(int*)((long)e + 4));
        GCHandle gCHandle;
        if (((GCHandle)intPtr).Target == null)
        {
            MXS_dotNet.DotNetMethod.delegate_proxy_type delegate_proxy_type = new MXS_dotNet.DotNetMethod.delegate_proxy_type(pNativeTarget);
            IntPtr intPtr2 = new IntPtr(*(int*)((long)e + 4));
            GCHandle gCHandle2 = (GCHandle)intPtr2;
            gCHandle2.Target = delegate_proxy_type;
        }
        IntPtr intPtr3 = new IntPtr(*(int*)((long)e + 4));
        gCHandle = (GCHandle)intPtr3;
        return (MXS_dotNet.DotNetMethod.delegate_proxy_type)gCHandle.Target;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeDotNetMethodHandle(DotNetMethodProxyHandle* e)
    {
        // Frees the method proxy's handle and zeroes its int slot.
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    internal static unsafe MXS_dotNet.dotNetMXSValue* DotNetMXSValueGetValue(MXS_dotNet.DotNetMXSValue* e)
    {
        // The holder is its own proxy factory, at offset 0, so its handle is at offset 4, unlike
        // class and object wrappers whose factory starts at 4.
        return GetDotNetMXSValueProxy((msclr.delegate_map.@internal.DotNetMXSValueProxyFactory*)e, e).get_dotNetMXSValue();
    }

    internal static unsafe MXS_dotNet.DotNetMXSValue.DotNetMXSValue_proxy DotNetMXSValueGetWeakProxy(MXS_dotNet.DotNetMXSValue* e)
    {
        // Goes through the same lazily created proxy; the weak proxy comes from it.
        return GetDotNetMXSValueProxy((msclr.delegate_map.@internal.DotNetMXSValueProxyFactory*)e, e).get_weak_proxy();
    }

    /// <summary>
    /// The bool is marshalled as a single byte so native callers read it as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DotNetMXSValueIsAlive(MXS_dotNet.DotNetMXSValue* e)
    {
        return GetDotNetMXSValueProxy((msclr.delegate_map.@internal.DotNetMXSValueProxyFactory*)e, e).is_alive();
    }

    internal static unsafe void* DotNetMXSValueDelete(MXS_dotNet.DotNetMXSValue* e, uint h)
    {
        // Same destroy-then-maybe-free pattern as the other *Delete methods.
        DotNetMXSValueDestruct((msclr.delegate_map.@internal.DotNetMXSValueProxyFactory*)e);
        if ((h & 1u) != 0u)
        {
            delete(e);
        }
        return e;
    }

    /// <summary>
    /// Lazy proxy creation as in GetDotNetClassProxy, here for script value holders.
    /// </summary>
    internal static unsafe MXS_dotNet.DotNetMXSValue.delegate_proxy_type GetDotNetMXSValueProxy(msclr.delegate_map.@internal.DotNetMXSValueProxyFactory* e, MXS_dotNet.DotNetMXSValue* pNativeTarget)
    {
        IntPtr intPtr = new IntPtr(*(int*)((long)e + 4));
        GCHandle gCHandle;
        if (((GCHandle)intPtr).Target == null)
        {
            MXS_dotNet.DotNetMXSValue.delegate_proxy_type delegate_proxy_type = new MXS_dotNet.DotNetMXSValue.delegate_proxy_type(pNativeTarget);
            IntPtr intPtr2 = new IntPtr(*(int*)((long)e + 4));
            GCHandle gCHandle2 = (GCHandle)intPtr2;
            gCHandle2.Target = delegate_proxy_type;
        }
        IntPtr intPtr3 = new IntPtr(*(int*)((long)e + 4));
        gCHandle = (GCHandle)intPtr3;
        return (MXS_dotNet.DotNetMXSValue.delegate_proxy_type)gCHandle.Target;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeDotNetMXSValueHandle(DotNetMXSValueProxyHandle* e)
    {
        // Frees the holder proxy's handle and zeroes its int slot.
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    internal static unsafe void* DotNetObjectManagedDelete(MXS_dotNet.DotNetObjectManaged* e, uint h)
    {
        // Same destroy-then-maybe-free pattern; DotNetObjectManagedDestruct removes the object
        // from the registry first.
        DotNetObjectManagedDestruct(e);
        if ((h & 1u) != 0u)
        {
            delete(e);
        }
        return e;
    }

    internal static void DotNetObjectManagedInit()
    {
        // Runs the object proxy type's init; LibInit calls it second, after the class one.
        MXS_dotNet.DotNetObjectManaged.delegate_proxy_type.init();
    }

    internal static unsafe object DotNetObjectManagedGetObject(MXS_dotNet.DotNetObjectManaged* e)
    {
        // The object proxy factory sits 4 bytes into the wrapper, as for class wrappers; the proxy
        // is made on first use.
        return GetDotNetObjectProxy((msclr.delegate_map.@internal.DotNetObjectProxyFactory*)((long)e + 4), e).get_object();
    }

    internal static unsafe Value* DotNetObjectManagedGetMxsContainer(MXS_dotNet.DotNetObjectManaged* e)
    {
        // The proxy's dotNetObject is returned as a script value pointer.
        return (Value*)GetDotNetObjectProxy((msclr.delegate_map.@internal.DotNetObjectProxyFactory*)((long)e + 4), e).get_dotNetObject();
    }

    internal static unsafe void DotNetObjectManagedStoreEventDelegatePair(MXS_dotNet.DotNetObjectManaged* e, MXS_dotNet.event_delegate_pair pEventDelegatePair)
    {
        // Adds to the object proxy's list, the one EventDelegatePairs returns for wrappers whose
        // first int is not 1.
        GetDotNetObjectProxy((msclr.delegate_map.@internal.DotNetObjectProxyFactory*)((long)e + 4), e).store_EventDelegatePair(pEventDelegatePair);
    }

    internal static unsafe Value* DotNetObjectManagedGetEventHandlers(MXS_dotNet.DotNetObjectManaged* e, Value* eventName)
    {
        // The proxy's dotNetObject goes back to GetEventHandlers, which reads the wrapper at its
        // offset 16.
        return GetEventHandlers((MXS_dotNet.dotNetBase*)GetDotNetObjectProxy((msclr.delegate_map.@internal.DotNetObjectProxyFactory*)((long)e + 4), e).get_dotNetObject(), eventName);
    }

    internal static unsafe Value* GetMxsContainerForObject(object @object)
    {
        // Unlike GetMxsContainerForType, any object is passed straight through with no type test
        // here.
        return MXS_dotNet.DotNetObjectManaged.delegate_proxy_type.get_MXS_container_for_object(@object);
    }

    /// <summary>
    /// Lazy proxy creation as in GetDotNetClassProxy, for object wrappers.
    /// </summary>
    internal static unsafe MXS_dotNet.DotNetObjectManaged.delegate_proxy_type GetDotNetObjectProxy(msclr.delegate_map.@internal.DotNetObjectProxyFactory* e, MXS_dotNet.DotNetObjectManaged* pNativeTarget)
    {
        IntPtr intPtr = new IntPtr(*(int*)((long)e + 4));
        GCHandle gCHandle;
        if (((GCHandle)intPtr).Target == null)
        {
            MXS_dotNet.DotNetObjectManaged.delegate_proxy_type delegate_proxy_type = new MXS_dotNet.DotNetObjectManaged.delegate_proxy_type(pNativeTarget);
            IntPtr intPtr2 = new IntPtr(*(int*)((long)e + 4));
            GCHandle gCHandle2 = (GCHandle)intPtr2;
            gCHandle2.Target = delegate_proxy_type;
        }
        IntPtr intPtr3 = new IntPtr(*(int*)((long)e + 4));
        gCHandle = (GCHandle)intPtr3;
        return (MXS_dotNet.DotNetObjectManaged.delegate_proxy_type)gCHandle.Target;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeDotNetObjectHandle(DotNetObjectProxyHandle* e)
    {
        // Frees the object proxy's handle and zeroes its int slot.
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    internal static unsafe Value* DotNetClassFromTypeName(sbyte* pTypeString)
    {
        // A name no loaded assembly knows gives a null Type, and GetMxsContainerForType then
        // returns null, so an unknown name yields null instead of throwing.
        return DotNetClassFromType(GetTypeFromName(pTypeString));
    }

    internal static unsafe Value* dotNet_combineEnums_cf(Value** arg_list, int count)
    {
        // The script-facing entry for CombineEnums; arg_list and count pass straight through, and
        // CombineEnums' exceptions propagate to the caller.
        return CombineEnums(arg_list, count);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShowConstructors(Type type, StringBuilder sb)
    {
        // GetConstructors returns the public instance constructors only, so a type with only
        // private constructors reports false.
        ConstructorInfo[] constructors = type.GetConstructors();
        // Sorting is needed only for text output; with sb null the method answers after the Length
        // test and skips the sort.
        if (sb != null)
        {
            ConstructorInfoSorter constructorInfoSorter = new ConstructorInfoSorter();
            System.Array.Sort(constructors, constructorInfoSorter);
        }
        bool result = false;
        if (constructors.Length > 0)
        {
            result = true;
            // With no StringBuilder the caller only wants to know whether constructors exist.
            if (sb == null)
            {
                return true;
            }
            for (int num = 0; num < constructors.Length; num++)
            {
                ConstructorInfo constructorInfo = constructors[num];
                // FullName is null for generic type parameters, so Name is used for them.
                string text = type.FullName;
                if (text == null)
                {
                    text = type.Name;
                }
                // For System.Drawing.Point(int x, int y) this loop writes "  System.Drawing.Point
                // <System.Int32>x <System.Int32>y" and a newline; a parameterless constructor
                // gives "  System.Object()".
                sb.AppendFormat("  {0}", text);
                ParameterInfo[] parameters = constructorInfo.GetParameters();
                if (parameters.Length == 0)
                {
                    sb.Append("()");
                }
                for (int i = 0; i < parameters.Length; i++)
                {
                    ParameterInfo parameterInfo = parameters[i];
                    sb.Append(" ");
                    // IsIn and IsOut come from parameter metadata, so a C# out parameter prints
                    // "[out]<System.Int32&>name" while a plain ref parameter shows neither tag.
                    if (parameterInfo.IsIn)
                    {
                        sb.Append("[in]");
                    }
                    if (parameterInfo.IsOut)
                    {
                        sb.Append("[out]");
                    }
                    string text2 = parameterInfo.ParameterType.FullName;
                    if (text2 == null)
                    {
                        text2 = parameterInfo.ParameterType.Name;
                    }
                    sb.AppendFormat("<{0}>{1}", text2, parameterInfo.Name);
                }
                // One line per constructor, in the order the sort left them.
                sb.Append("\n");
            }
        }
        return result;
    }

    /// <summary>
    /// Fills argArray[0..count) for the chosen overload; candidateParamList and argArray must both
    /// hold at least count entries, or the indexing throws.
    /// </summary>
    internal static unsafe void ConvertArguments(ParameterInfo[] candidateParamList, Value** arg_list, object[] argArray, int count)
    {
        for (int i = 0; i < count; i++)
        {
            ParameterInfo parameterInfo = candidateParamList[i];
            // Out parameters get null because reflection writes them back after the call, and
            // their script values are never read.
            if (parameterInfo.IsOut)
            {
                argArray[i] = null;
                continue;
            }
            Type parameterType = parameterInfo.ParameterType;
            Value* value = arg_list[i];
            // Each argument is converted to its parameter's exact type, so a script integer for a
            // double parameter arrives as a double.
            argArray[i] = ConvertValue(value, parameterType);
        }
    }

    /// <summary>
    /// Serialize, AssertValid, Dump and DoDataExchange have empty bodies, so calls to these hooks
    /// return at once without touching e.
    /// </summary>
    internal static unsafe void ObjectSerialize(CObject* e, CArchive* ar)
    {
    }

    internal static unsafe void ObjectAssertValid(CObject* e)
    {
    }

    internal static unsafe void ObjectDump(CObject* e, CDumpContext* dc)
    {
    }

    internal static unsafe void WindowDoDataExchange(CWnd* e, CDataExchange* pDX)
    {
    }

    internal static unsafe void DisableHostWindow(CWnd* e)
    {
        // The native window handle is read at offset 32 of the CWnd; passing 0 to EnableWindow
        // blocks mouse and keyboard input to that window.
        EnableWindow(*(HWND__**)((long)e + 32), 0);
    }

    internal static unsafe void EnableHostWindow(CWnd* e)
    {
        // Same handle at offset 32, re-enabled with 1.
        EnableWindow(*(HWND__**)((long)e + 32), 1);
    }

    internal static unsafe void HostWindowDestruct(Microsoft.VisualC.MFC.CWinFormsControl* e)
    {
        // Only the CWnd part is destroyed here; the memory itself is not released by this method.
        CWndDestruct((CWnd*)e);
    }

    internal static unsafe void ControlCreationInfoExReleaseHandle(Microsoft.VisualC.MFC.CControlCreationInfoEx* e)
    {
        // The control's GCHandle sits 4 bytes into the creation info; it is freed and the slot
        // zeroed so the info no longer refers to the control.
        IntPtr intPtr = (IntPtr)(*(int*)((long)e + 4));
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)((long)e + 4) = 0;
    }

    internal static void LoadFormsAssemblies()
    {
        // Touching a type from each assembly loads it into the domain, so GetTypeFromName's
        // assembly scan can find names such as System.Windows.Forms.Button.
        _ = typeof(System.Windows.Forms.MonthCalendar).Assembly;
        _ = typeof(System.Drawing.Color).Assembly;
    }

    internal static unsafe System.Windows.Forms.Control CreateControl(sbyte* aControlTypeString)
    {
        // An unknown name gives null here and the method returns null without trying a
        // constructor.
        Type type = GetTypeFromName(aControlTypeString);
        System.Windows.Forms.Control result = null;
        if (type != null)
        {
            // Only a public parameterless constructor is accepted; a type without one returns
            // null.
            ConstructorInfo constructor = type.GetConstructor(Type.EmptyTypes);
            if (constructor != null)
            {
                // Type.EmptyTypes serves as the empty argument array; a type that is not a Control
                // makes the cast throw InvalidCastException.
                result = (System.Windows.Forms.Control)constructor.Invoke(Type.EmptyTypes);
            }
        }
        return result;
    }

    internal static unsafe Value* HostWindowGetValue(MXS_dotNet.mxsCDotNetHostWnd* e)
    {
        // Returns the script value DotNetHostWndCreate stores at offset 88; that store happens
        // only after a successful create.
        return *(Value**)((long)e + 88);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HostWindowCreate(MXS_dotNet.mxsCDotNetHostWnd* e, HWND__* hParent, int id, int x, int y, int w, int h, sbyte* pControlTypeString, Value** keyparms, int keyparm_count)
    {
        *(int*)((long)e + 176) = keyparm_count;
        *(int*)((long)e + 180) = (int)keyparms;
        // The key parameters are parked at offsets 176 and 180 only for the duration of the create
        // call; the finally clears both, so later reads see 0 even when creation throws.
        bool result = false;
        try
        {
            // An unknown type name or a type without a parameterless constructor yields null, and
            // the result stays false with no window made.
            System.Windows.Forms.Control control = CreateControl(pControlTypeString);
            if (control != null)
            {
                result = DotNetHostWndCreate((MXS_dotNet.CDotNetHostWnd*)e, hParent, id, x, y, w, h, control);
            }
        }
        finally
        {
            *(int*)((long)e + 176) = 0;
            *(int*)((long)e + 180) = 0;
        }
        return result;
    }

    internal static unsafe MXS_dotNet.CDotNetHostWnd.delegate_proxy_type_base HostWindowGetProxy(MXS_dotNet.mxsCDotNetHostWnd* e)
    {
        // The host window's proxy factory sits at offset 184, so its handle slot is at 188.
        return GetHostWindowProxy((msclr.delegate_map.@internal.HostWindowProxyFactory*)((long)e + 184), e);
    }

    /// <summary>
    /// Lazy proxy creation as in GetDotNetClassProxy, for host windows.
    /// </summary>
    internal static unsafe MXS_dotNet.mxsCDotNetHostWnd.delegate_proxy_type GetHostWindowProxy(msclr.delegate_map.@internal.HostWindowProxyFactory* e, MXS_dotNet.mxsCDotNetHostWnd* pNativeTarget)
    {
        IntPtr intPtr = new IntPtr(*(int*)((long)e + 4));
        GCHandle gCHandle;
        if (((GCHandle)intPtr).Target == null)
        {
            MXS_dotNet.mxsCDotNetHostWnd.delegate_proxy_type delegate_proxy_type = new MXS_dotNet.mxsCDotNetHostWnd.delegate_proxy_type(pNativeTarget);
            IntPtr intPtr2 = new IntPtr(*(int*)((long)e + 4));
            GCHandle gCHandle2 = (GCHandle)intPtr2;
            gCHandle2.Target = delegate_proxy_type;
        }
        IntPtr intPtr3 = new IntPtr(*(int*)((long)e + 4));
        gCHandle = (GCHandle)intPtr3;
        return (MXS_dotNet.mxsCDotNetHostWnd.delegate_proxy_type)gCHandle.Target;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeHostWindowHandle(HostWindowProxyHandle* e)
    {
        // Frees the host window proxy's handle and zeroes its int slot.
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    internal static unsafe void SkeletonAppDestruct(CSkeletonMFCApp* e)
    {
        // Runs the CWinApp destructor on the app object; UninitializeNativeObjects releases the
        // memory afterwards with delete.
        CWinAppDestruct((CWinApp*)e);
    }

    internal static unsafe int SkeletonAppInitInstance(CSkeletonMFCApp* e)
    {
        // The base InitInstance result is ignored; control containment is then enabled with a null
        // manager, and 1 is returned in every case.
        CWinAppInitInstance((CWinApp*)e);
        AfxEnableControlContainer(null);
        return 1;
    }

    internal static unsafe int SkeletonAppExitInstance(CSkeletonMFCApp* e)
    {
        // Does no work and reports 0; UninitializeNativeObjects calls it before destroying theApp.
        return 0;
    }

    internal static unsafe PostDllMain* PostDllMainConstruct(PostDllMain* e)
    {
        *(int*)e = 0;
        *(int*)e = AfxIsModuleDll();
        // The DLL flag at offset 0 and the instance handle at offset 4 are what
        // PostDllMainDestruct reads back.
        HINSTANCE__* ptr = AfxGetInstanceHandleHelper();
        *(HINSTANCE__**)((long)e + 4) = ptr;
        // InternalDllMain runs only for a DLL module, and PostDllMainDestruct tests the same flag
        // before its reason-0 call, so attach and detach come in pairs.
        if (*(int*)e != 0)
        {
            InternalDllMain(ptr, 1u, null);
        }
        return e;
    }

    internal static unsafe void PostDllMainDestruct(PostDllMain* e)
    {
        if (*(int*)e != 0)
        {
            InternalDllMain(*(HINSTANCE__**)((long)e + 4), 0u, null);
        }
    }

    internal static unsafe PostRawDllMain* PostRawDllMainConstruct(PostRawDllMain* e)
    {
        // Calls the raw entry with reason 1 and returns e without writing any fields.
        RawDllMain(null, 1u, null);
        return e;
    }

    internal static unsafe void InitializeRawDllMain()
    {
        // UninitializeRawDllMain is handed to _atexit_m right after the reason-1 call, the same
        // route InitializeModule uses for UninitializeNativeObjects.
        RawDllMain(null, 1u, null);
        _atexit_m(&UninitializeRawDllMain);
    }

    internal static unsafe void UninitializeRawDllMain()
    {
        RawDllMain(null, 0u, null);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeLoadSafe()
    {
        // A DllMain reason of uint.MaxValue passes at once; otherwise a vcclrit reason other than
        // uint.MaxValue passes; otherwise the load is refused for reason 1 or 0. For example,
        // reason 1 with vcclrit at uint.MaxValue gives false, and InitializeModule throws.
        if (__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }
        if (__native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    internal static unsafe int DoNothing(void* cookie)
    {
        // Returns 0 and leaves cookie untouched.
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        // True either during process start-up before ProcessStarted is set, or during domain
        // start-up before DomainStarted is set while native start-up is still uninitialized;
        // InitializeModule uses it to decide whether to call InitializeDefaultAppDomain.
        return (IsProcessStartup() && !ProcessStarted) || (IsDomainStartup() && !DomainStarted && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    internal static void ResetInitialized()
    {
        // With initialized back at 0, DomainUnload does nothing until InitializeModule completes
        // again.
        initialized = 0;
    }

    internal static void ResetUninitialized()
    {
        uninitialized = 0;
    }

    internal static void ResetIsDefaultDomain()
    {
        isDefaultDomain = false;
    }

    internal static void ResetInitializedVtables()
    {
        // The Reset methods for the four progress fields each return their field to Uninitialized
        // and touch nothing else.
        initializedVtables = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void ResetInitializedNative()
    {
        initializedNative = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void ResetInitializedPerProcess()
    {
        initializedPerProcess = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void ResetInitializedPerAppDomain()
    {
        initializedPerAppDomain = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* e)
    {
        // The message is set before the work, so an exception from InitializeDefaultDomain is
        // reported with it by Initialize's catch.
        GCHandleAssign((NativeHandleSlot*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomain();
    }

    [DebuggerStepThrough]
    internal static unsafe void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* e)
    {
        // Same message-first order; DomainUnload is registered for the module's unload events
        // here.
        GCHandleAssign((NativeHandleSlot*)e, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(DomainUnload);
    }

    internal static void UninitializeAppDomain()
    {
        // Runs the per-domain exit callbacks; Cleanup calls this between dropping the reference
        // count and the native clean-up.
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the process-level exit callbacks and clears the state flags. _cexit runs only when NativeStarted
    /// is set. The native startup state is then put back to uninitialized, so a later load can
    /// start it again. Always returns 0 and ignores cookie.
    /// </summary>
    internal static unsafe int UninitializeDefaultDomain(void* cookie)
    {
        // The exit callbacks run before any flag is cleared, so they run while ProcessStarted is
        // still true.
        _exit_callback();
        ProcessStarted = false;
        if (NativeStarted)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            NativeStarted = false;
        }
        DomainStarted = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void DomainUnload(object source, EventArgs arguments)
    {
        // Interlocked.Exchange returns the old value, so only the first caller that sees 0
        // proceeds; initialized must also be nonzero, which holds only after a full
        // InitializeModule.
        if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
        {
            // The count is read as it drops: with two domains loaded it goes 2 to 1, the first
            // unload skips CleanupNative, and only the last one runs it.
            bool flag = Interlocked.Decrement(ref ModuleReferences) == 0;
            // Domain exit callbacks always run on this path, before any native clean-up.
            _app_exit_callback();
            if (flag)
            {
                CleanupNative();
            }
        }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void Cleanup(CrtImplementationDetails.LanguageSupport* e, Exception innerException)
    {
        try
        {
            // Undoes the reference Initialize took; the decremented count decides whether native
            // clean-up follows.
            bool num = Interlocked.Decrement(ref ModuleReferences) == 0;
            UninitializeAppDomain();
            if (num)
            {
                CleanupNative();
            }
        }
        catch (Exception body)
        {
            // A second failure during clean-up is combined with the load failure by
            // ThrowNestedModuleLoadException instead of replacing it.
            ThrowNestedModuleLoadException(innerException, body);
        }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void Initialize(CrtImplementationDetails.LanguageSupport* e)
    {
        // flag records whether the reference count was raised, so the catch only undoes what was
        // actually done.
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            GCHandleAssign((NativeHandleSlot*)e, "The C++ module failed to load.\n");
            // The increment sits in the finally of a constrained region, so a thread abort cannot
            // land between the increment and setting flag.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref ModuleReferences);
                flag = true;
            }
            // Each stage in InitializeModule replaces the message in the slot, so the one reported
            // below names the stage that threw.
            InitializeModule(e);
        }
        catch (Exception ex)
        {
            if (flag)
            {
                Cleanup(e, ex);
            }
            // For example, a throw in SkeletonAppInitInstance reports the process initialization
            // message together with the caught exception.
            ThrowModuleLoadException(GCHandleGetString((NativeHandleSlot*)e), ex);
        }
    }

    internal static unsafe CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(CrtImplementationDetails.LanguageSupport* e)
    {
        // The handle slot is at offset 0 of the language support struct; it starts with no target
        // until a stage message is assigned.
        GCHandleConstruct((NativeHandleSlot*)e);
        return e;
    }

    internal static unsafe void LanguageSupportDestruct(CrtImplementationDetails.LanguageSupport* e)
    {
        // Frees the slot's handle; the static constructor calls this in a finally, so it runs
        // after a failed Initialize as well.
        GCHandleDestruct((NativeHandleSlot*)e);
    }

    [DebuggerStepThrough]
    internal static unsafe NativeHandleSlot* GCHandleConstruct(NativeHandleSlot* e)
    {
        // A normal handle with a null target; the handle's value is kept as an int in the slot.
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(int*)e = (int)intPtr;
        return e;
    }

    [DebuggerStepThrough]
    internal static unsafe void GCHandleDestruct(NativeHandleSlot* e)
    {
        // Frees the handle and zeroes the slot, so the slot no longer names it.
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    [DebuggerStepThrough]
    internal static unsafe NativeHandleSlot* GCHandleAssign(NativeHandleSlot* e, string t)
    {
        // Replaces the target, so only the most recent message survives.
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return e;
    }

    internal static unsafe string GCHandleGetString(NativeHandleSlot* e)
    {
        // Returns null before any message has been assigned; GCHandleAssign only ever stores
        // strings.
        IntPtr intPtr = new IntPtr(*(int*)e);
        return (string)((GCHandle)intPtr).Target;
    }

    internal static unsafe void RegisterPerAppDomainCleanup()
    {
        // DestroyLock goes on the per-domain exit list, so the lock handle is freed when that
        // domain's exit callbacks run.
        _atexit_m_appdomain(&DestroyLock);
    }

    /// <summary>
    /// Creates the lock only when it does not exist yet. The check is repeated so the result
    /// reflects whether creating it succeeded.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureLock()
    {
        if (!IsLockCreated())
        {
            CreateLock();
        }
        return IsLockCreated();
    }

    /// <summary>
    /// Allocates 128 bytes, room for 32 four-byte function pointers, as the exit list. Begin and
    /// end start equal, so the list starts empty. The begin pointer is stored encoded and must be
    /// decoded before use. Returns 0 and allocates nothing when there is no lock.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (EnsureLock())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            // Marshal.AllocHGlobal throws OutOfMemoryException on failure instead of returning
            // zero, so no null check follows.
            ExitListBegin = (void**)_encode_pointer(intPtr.ToPointer());
            ExitListEnd = ExitListBegin;
            ExitListSize = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same 32-entry setup for the per-domain exit list. Unlike the process version, it returns 1
    /// even when there is no lock and nothing was allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (EnsureLock())
        {
            // Same 128-byte, 32-entry block as the process list, with begin stored in encoded
            // form.
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (void**)_encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static unsafe ValueType GetHandleValue(CrtImplementationDetails.LockHandleSlot* e)
    {
        // The int slot is read as unsigned; 0 means the slot holds no handle.
        uint num = (uint)(*(int*)e);
        if (num != 0)
        {
            IntPtr value = new IntPtr(num);
            // The handle is returned boxed as a ValueType, so a caller testing for null sees a
            // value whenever the slot is nonzero, which is the test IsLockCreated makes.
            return GCHandle.FromIntPtr(value);
        }
        return null;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetCurrentModuleHandle()
    {
        // ThisModule's module is the module that holds this code, whose metadata tokens
        // ResolveFunctionPointer resolves.
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        // The pointer value is treated as a metadata method token:
        // ModuleHandle.ResolveMethodHandle maps it to a method of this module, and
        // GetFunctionPointer gives its native entry point. A value that is not a valid token makes
        // the resolve throw.
        ModuleHandle moduleHandle = GetCurrentModuleHandle();
        RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
        IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// Created by InitializeModule's native stage; UninitializeNativeObjects destroys it, frees it
    /// and sets it back to null.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe PostDllMain* postDllMain;

    /// <summary>
    /// Created and initialized in the per-process stage; UninitializeNativeObjects exits, destroys,
    /// frees and nulls it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe CSkeletonMFCApp* theApp;

    /// <summary>
    /// Module start: the host's first call into the module runs the language support's start-up.
    /// </summary>
    static unsafe Module1()
    {
        // The language support struct lives on the stack, so its handle slot exists only for this
        // start-up; the finally frees it whether Initialize succeeds or throws.
        CrtImplementationDetails.LanguageSupport languageSupport;
        LanguageSupportConstruct(&languageSupport);
        try
        {
            Initialize(&languageSupport);
        }
        finally
        {
            LanguageSupportDestruct(&languageSupport);
        }
    }

    internal static unsafe partial int ExitNative(void* cookie)
    {
        // cookie passes straight through, and the result is always 0.
        return UninitializeDefaultDomain(cookie);
    }

    /// <summary>
    /// The module's start-up steps in order; each progress field tells how far its step got, so a
    /// failure leaves the stage it stopped at.
    /// </summary>
    internal static unsafe void InitializeModule(CrtImplementationDetails.LanguageSupport* e)
    {
        isDefaultDomain = AppDomain.CurrentDomain.IsDefaultAppDomain();
        // Each stage message is set before that stage's work, so a throw inside is reported under
        // the stage it came from.
        GCHandleAssign((NativeHandleSlot*)e, "The C++ module failed to load during vtable initialization.\n");
        initializedVtables = CrtImplementationDetails.Progress.State.Started;
        initializedVtables = CrtImplementationDetails.Progress.State.Completed;
        // The default domain setup runs only when NeedsInitialization finds process or domain
        // start-up still pending.
        if (NeedsInitialization())
        {
            InitializeDefaultAppDomain(e);
        }
        GCHandleAssign((NativeHandleSlot*)e, "The C++ module failed to load during native initialization.\n");
        initializedNative = CrtImplementationDetails.Progress.State.Started;
        // Native start-up is not safe while the loader holds its lock (DllMain attach or detach).
        if (!IsNativeLoadSafe())
        {
            throw new InvalidOperationException("The module was loaded while the loader lock was held.");
        }
        // Runs before the _atexit_m calls that follow; its 1 or 0 result is not checked.
        _initatexit_m();
        InitializeRawDllMain();
        // postDllMain is constructed in place in @new storage; its constructor may call
        // InternalDllMain with reason 1.
        postDllMain = PostDllMainConstruct((PostDllMain*)@new((uint)sizeof(PostDllMain)));
        initializedNative = CrtImplementationDetails.Progress.State.Completed;
        GCHandleAssign((NativeHandleSlot*)e, "The C++ module failed to load during process initialization.\n");
        initializedPerProcess = CrtImplementationDetails.Progress.State.Started;
        // theApp is built in storage sized for CSkeletonMFCApp, then initialized before its
        // clean-up is registered.
        theApp = (CSkeletonMFCApp*)CWinAppConstruct((CWinApp*)@new((uint)sizeof(CSkeletonMFCApp)), null);
        SkeletonAppInitInstance(theApp);
        // Registered only after theApp and postDllMain both exist, so the callback finds both.
        _atexit_m(&UninitializeNativeObjects);
        initializedPerProcess = CrtImplementationDetails.Progress.State.Completed;
        GCHandleAssign((NativeHandleSlot*)e, "The C++ module failed to load during appdomain initialization.\n");
        initializedPerAppDomain = CrtImplementationDetails.Progress.State.Started;
        // The per-domain list is made before RegisterPerAppDomainCleanup hands DestroyLock to
        // _atexit_m_appdomain.
        _initatexit_app_domain();
        RegisterPerAppDomainCleanup();
        _AfxInitManaged();
        initializedPerAppDomain = CrtImplementationDetails.Progress.State.Completed;
        // DomainUnload is registered only after every stage has completed, and initialized becomes
        // 1 next, which DomainUnload requires.
        InitializeUninitializer(e);
        initialized = 1;
    }

    /// <summary>
    /// Undoes the native objects of the per-process step, last made first.
    /// </summary>
    internal static unsafe void UninitializeNativeObjects()
    {
        // Exit, destroy, free, then null, in that order; nulling stops later reads of a freed
        // pointer.
        SkeletonAppExitInstance(theApp);
        SkeletonAppDestruct(theApp);
        delete(theApp);
        theApp = null;
        // The destructor runs the reason-0 InternalDllMain when the DLL flag is set, before the
        // storage is released.
        PostDllMainDestruct(postDllMain);
        delete(postDllMain);
        postDllMain = null;
    }

    /// <summary>
    /// True when this domain's lock object exists.
    /// </summary>
    internal static unsafe bool IsLockCreated()
    {
        // fixed is needed to take the address of the static field; GetHandleValue returns null
        // exactly when the slot holds 0.
        fixed (CrtImplementationDetails.LockHandleSlot* handle = &lockHandle)
        {
            return GetHandleValue(handle) != null;
        }
    }

    /// <summary>
    /// Creates this domain's lock object.
    /// </summary>
    internal static unsafe void CreateLock()
    {
        // The new object stays alive through its normal handle until DestroyLock frees it.
        fixed (CrtImplementationDetails.LockHandleSlot* handle = &lockHandle)
        {
            *(int*)handle = (int)(IntPtr)GCHandle.Alloc(new object());
        }
    }

    /// <summary>
    /// The per-domain clean-up: frees the lock object, so a later start creates it anew.
    /// </summary>
    internal static unsafe void DestroyLock()
    {
        fixed (CrtImplementationDetails.LockHandleSlot* handle = &lockHandle)
        {
            // The 0 test makes a repeated call do nothing.
            if (*(int*)handle != 0)
            {
                GCHandle.FromIntPtr(new IntPtr(*(int*)handle)).Free();
                *(int*)handle = 0;
            }
        }
    }

    /// <summary>
    /// The plug-in's main entry: the registries of wrapped classes and objects, and the forms
    /// assemblies that control type names resolve in.
    /// </summary>
    internal static void LibInit()
    {
        // The order is class registry, object registry, then forms assemblies, so type names from
        // those assemblies resolve afterwards.
        DotNetClassManagedInit();
        DotNetObjectManagedInit();
        LoadFormsAssemblies();
    }

    internal static void LibShutdown()
    {
        // Shuts down the class proxy type first, then the object one, in the same order LibInit
        // set them up.
        MXS_dotNet.DotNetClassManaged.delegate_proxy_type.shutdown();
        MXS_dotNet.DotNetObjectManaged.delegate_proxy_type.shutdown();
    }

    /// <summary>
    /// A script value of a wrapped class (kind 16) or object (kind 17): the kind at offset 8 and
    /// the native wrapper at offset 16.
    /// </summary>
    internal static unsafe Value* NewDotNetValue(int kind, MXS_dotNet.DotNetObjectWrapper* wrapper)
    {
        // Storage comes from @new; the first eight bytes are zeroed, and the kind and wrapper go
        // at the offsets that ConvertValue and GetEventHandlers read.
        Value* value = (Value*)@new((uint)sizeof(Value));
        *(long*)value = 0L;
        *(int*)((long)value + 8) = kind;
        *(MXS_dotNet.DotNetObjectWrapper**)((long)value + 16) = wrapper;
        return value;
    }

    /// <summary>
    /// The event handlers kept by the proxy of a class (kind 1) or object wrapper.
    /// </summary>
    internal static unsafe System.Collections.Generic.List<MXS_dotNet.event_delegate_pair> EventDelegatePairs(MXS_dotNet.DotNetObjectWrapper* wrapper)
    {
        // Class wrappers carry 1 in their first int, and any other value is taken as an object
        // wrapper; both proxy factories sit at offset 4.
        if (*(int*)wrapper == 1)
        {
            return GetDotNetClassProxy((msclr.delegate_map.@internal.DotNetClassProxyFactory*)((long)wrapper + 4), (MXS_dotNet.DotNetClassManaged*)wrapper).m_EventDelegatePairs;
        }
        return GetDotNetObjectProxy((msclr.delegate_map.@internal.DotNetObjectProxyFactory*)((long)wrapper + 4), (MXS_dotNet.DotNetObjectManaged*)wrapper).m_EventDelegatePairs;
    }

    /// <summary>
    /// Destructor of a class wrapper: its type leaves the registry and the proxy slot is freed.
    /// </summary>
    internal static unsafe void DotNetClassManagedDestruct(MXS_dotNet.DotNetClassManaged* e)
    {
        // The type is read through the proxy before the handle is freed; offset 8 is that proxy's
        // handle, the factory at 4 plus the 4 at which GetDotNetClassProxy reads it.
        MXS_dotNet.DotNetClassManaged.delegate_proxy_type.s_containers?.Remove(DotNetClassManagedGetType(e));
        FreeDotNetClassHandle((DotNetClassProxyHandle*)((long)e + 8));
    }

    internal static unsafe void DotNetMethodDestruct(msclr.delegate_map.@internal.DotNetMethodProxyFactory* e)
    {
        // The method wrapper is its own factory, so its handle slot is at offset 4.
        FreeDotNetMethodHandle((DotNetMethodProxyHandle*)((long)e + 4));
    }

    /// <summary>
    /// Destructor of a script value holder: its proxy learns that the holder is gone, then the proxy
    /// slot is freed.
    /// </summary>
    internal static unsafe void DotNetMXSValueDestruct(msclr.delegate_map.@internal.DotNetMXSValueProxyFactory* e)
    {
        // GetDotNetMXSValueProxy creates the proxy if none existed, and clearing its native
        // pointer first means managed code still holding the proxy finds null instead of this
        // holder.
        GetDotNetMXSValueProxy(e, (MXS_dotNet.DotNetMXSValue*)e).m_p_native_target = null;
        FreeDotNetMXSValueHandle((DotNetMXSValueProxyHandle*)((long)e + 4));
    }

    /// <summary>
    /// Destructor of an object wrapper: its object leaves the registry and the proxy slot is freed.
    /// </summary>
    internal static unsafe void DotNetObjectManagedDestruct(MXS_dotNet.DotNetObjectManaged* e)
    {
        // The object is read through the proxy before the handle at offset 8 is freed, because
        // DotNetObjectManagedGetObject goes through that handle.
        MXS_dotNet.DotNetObjectManaged.delegate_proxy_type.s_containers?.Remove(DotNetObjectManagedGetObject(e));
        FreeDotNetObjectHandle((DotNetObjectProxyHandle*)((long)e + 8));
    }

    internal static unsafe Value* DotNetClassFromType(Type type)
    {
        // A null type gives null through GetMxsContainerForType's type test.
        return GetMxsContainerForType(type);
    }

    /// <summary>
    /// The type of a name such as "System.Windows.Forms.Button", looked up in the loaded assemblies
    /// whatever its case; null when no assembly has it.
    /// </summary>
    internal static unsafe Type GetTypeFromName(sbyte* pTypeString)
    {
        // The name is built from the native bytes up to the first zero byte.
        string name = new string(pTypeString);
        // throwOnError false and ignoreCase true; without an assembly-qualified name, Type.GetType
        // searches only the core library and the calling assembly.
        Type type = Type.GetType(name, false, true);
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            // The null test comes first in the loop, so a type found by Type.GetType skips the
            // scan, and during the scan the first assembly that knows the name wins.
            if (type != null)
            {
                break;
            }
            type = assembly.GetType(name, false, true);
        }
        return type;
    }

    /// <summary>
    /// ORs the values of enum arguments of one enum type into a wrapped value of that type. No
    /// argument, or an argument that is no enum, throws.
    /// </summary>
    internal static unsafe Value* CombineEnums(Value** arg_list, int count)
    {
        // Zero arguments is the only count refused up front; a single enum argument comes back as
        // that same value, wrapped again.
        if (count < 1)
        {
            throw new TargetParameterCountException("dotNet.combineEnums wanted at least 1 argument, got 0");
        }
        Type type = null;
        long bits = 0L;
        for (int i = 0; i < count; i++)
        {
            // With typeof(object) ConvertValue returns the raw result, so only a wrapped object
            // (kind 17) can yield an Enum here; integers, strings, classes and null all fail the
            // test.
            Enum value = ConvertValue(arg_list[i], typeof(object)) as Enum;
            if (value == null)
            {
                throw new ArgumentException("dotNet.combineEnums: argument " + (i + 1) + " is no enum value");
            }
            type = value.GetType();
            // Each value is widened to 64 bits and ORed in; for example, FileAccess.Read (1) and
            // FileAccess.Write (2) give 3, and Enum.ToObject then makes FileAccess.ReadWrite.
            bits |= Convert.ToInt64(value);
        }
        // The result takes the enum type of the last argument read.
        return GetMxsContainerForObject(Enum.ToObject(type, bits));
    }

    /// <summary>
    /// The value of a script value as the parameter type wants it: integers (kind 1, 2), floats
    /// (3), doubles (4), strings and names (5, 6), wrapped classes (16) and objects (17); the kind
    /// sits at offset 8 and the content at offset 16.
    /// </summary>
    internal static unsafe object ConvertValue(Value* value, Type type)
    {
        // content is the address 16 bytes in, and each kind reads it at its own width: 4 bytes for
        // kind 1, 8 for kinds 2 and 4, and 4 for kind 3.
        long content = (long)value + 16;
        object result;
        switch (*(int*)((long)value + 8))
        {
            case 1:
                result = *(int*)content;
                break;
            case 2:
                result = *(long*)content;
                break;
            case 3:
                result = *(float*)content;
                break;
            case 4:
                result = *(double*)content;
                break;
            case 5:
            case 6:
                // Both string kinds hold a pointer to zero-terminated bytes in the payload.
                result = new string(*(sbyte**)content);
                break;
            case 16:
                // A class value yields its Type, which is read through the wrapper's proxy.
                result = DotNetClassManagedGetType(*(MXS_dotNet.DotNetClassManaged**)content);
                break;
            case 17:
                result = DotNetObjectManagedGetObject(*(MXS_dotNet.DotNetObjectManaged**)content);
                break;
            default:
                // Any other kind yields null, which the next test passes through unchanged.
                result = null;
                break;
        }
        // A value already of the wanted type, or null, passes unchanged; for example, kind 1
        // holding 5 asked for object returns the boxed int 5.
        if (result == null || type.IsInstanceOfType(result))
        {
            return result;
        }
        // Otherwise enums are rebuilt from the number, so 2 asked for FileAccess gives
        // FileAccess.Write; other types go through Convert.ChangeType, so 5 asked for double gives
        // 5.0, while "abc" asked for int throws FormatException and a string asked for an enum
        // throws ArgumentException.
        return type.IsEnum ? Enum.ToObject(type, result) : Convert.ChangeType(result, type);
    }

    /// <summary>
    /// Creates the host window as a child of hParent around the control, and keeps the control's
    /// script value at offset 88.
    /// </summary>
    internal static unsafe bool DotNetHostWndCreate(MXS_dotNet.CDotNetHostWnd* e, HWND__* hParent, int id, int x, int y, int w, int h, System.Windows.Forms.Control control)
    {
        // The creation info lives in @new storage for this call only; a normal GCHandle to the
        // control is written 4 bytes into it, the slot that ControlCreationInfoExReleaseHandle
        // later frees.
        long info = (long)ControlCreationInfoConstruct((CControlCreationInfo*)@new((uint)sizeof(CControlCreationInfo)));
        *(int*)(info + 4) = (int)(IntPtr)GCHandle.Alloc(control);
        // point and size each carry two ints, x and y, then w and h, in the order tagPOINT and
        // tagSIZE lay them out.
        tagPOINT point;
        *(int*)&point = x;
        *(int*)((long)&point + 4) = y;
        tagSIZE size;
        *(int*)&size = w;
        *(int*)((long)&size + 4) = h;
        // WS_CHILD | WS_VISIBLE
        int created = CWndCreateControl((CWnd*)e, (CControlCreationInfo*)info, 0x50000000u, &point, &size, CWndFromHandle(hParent), (uint)id);
        // The handle and the info are released whatever the create returned, so a failed create
        // leaves neither behind.
        ControlCreationInfoExReleaseHandle((Microsoft.VisualC.MFC.CControlCreationInfoEx*)info);
        delete((void*)info);
        // Only a successful create records the control's script value at offset 88; a failed
        // create leaves that slot unchanged.
        if (created != 0)
        {
            *(Value**)((long)e + 88) = GetMxsContainerForObject(control);
        }
        return created != 0;
    }

    /// <summary>
    /// Copy construction: the whole struct is copied from other into e, and e is returned;
    /// Point3Construct and QuatConstruct below do the same.
    /// </summary>
    internal static unsafe Point2* Point2Construct(Point2* e, Point2* other)
    {
        *e = *other;
        return e;
    }

    internal static unsafe Point3* Point3Construct(Point3* e, Point3* other)
    {
        *e = *other;
        return e;
    }

    internal static unsafe Quat* QuatConstruct(Quat* e, Quat* other)
    {
        *e = *other;
        return e;
    }
}
