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

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int uninitialized;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State initializedPerAppDomain;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool isDefaultDomain;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State initializedNative;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int initialized;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State initializedVtables;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.Progress.State initializedPerProcess;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static b.eu currentDomainHandle;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowInvalidArgException();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Class_ID* ClassIdConstruct(Class_ID* p0, uint p1, uint p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStr* CStrConstruct(CStr* p0, CStr* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CStrDestruct(CStr* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetClassClass* DotNetClassClassConstruct(MXS_dotNet.dotNetClassClass* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DotNetClassClassDestruct(MXS_dotNet.dotNetClassClass* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void delete(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* NewArray(uint p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* @new(uint p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStr* CStrConstruct(CStr* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* CStrData(CStr* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStr* CStrAssign(CStr* p0, CStr* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int _purecall();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DeleteArray(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ReleaseBlock(void* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* GetEventHandlers(MXS_dotNet.dotNetBase* p0, Value* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetClass* DotNetClassConstruct(MXS_dotNet.dotNetClass* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern RuntimeError* RuntimeErrorConstruct(RuntimeError* p0, sbyte* p1, sbyte* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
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

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* _get_key_arg(Value** p0, int p1, Value* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ConversionError* ConversionErrorConstruct(ConversionError* p0, Value* p1, sbyte* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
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

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern UnknownSystemException* UnknownSystemExceptionConstruct(UnknownSystemException* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value** ArrayItemRef(Array* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* AtlStringData(ATL.au* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.aq* AtlStringConstruct(ATL.aq* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void AtlStringDestruct(ATL.aq* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void pop_alloc_frame();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStr* CStrConstruct(CStr* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void push_alloc_frame();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void init_thread_locals();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetObject* DotNetObjectConstruct(MXS_dotNet.dotNetObject* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* _get_key_arg_or_default(Value** p0, int p1, Value* p2, Value* p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern RuntimeError* RuntimeErrorConstruct(RuntimeError* p0, sbyte* p1, Value* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* InternName(sbyte* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void error_message_box(MAXScriptException* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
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

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern StructMethod* StructMethodConstruct(StructMethod* p0, Struct* p1, Value* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern TypeError* TypeErrorConstruct(TypeError* p0, sbyte* p1, Value* p2, ValueMetaClass* p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ArgCountError* ArgCountErrorConstruct(ArgCountError* p0, sbyte* p1, int p2, int p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void AddEventHandler(MXS_dotNet.dotNetBase* p0, Value* p1, Value* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RemoveEventHandler(MXS_dotNet.dotNetBase* p0, Value* p1, Value* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RemoveAllEventHandlers(MXS_dotNet.dotNetBase* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RemoveAllEventHandlers(MXS_dotNet.dotNetBase* p0, Value* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern IColorManager* GetColorManager();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern PluginMethod* PluginMethodConstruct(PluginMethod* p0, MSPlugin* p1, Value* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern sbyte* GetString(int p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ushort RegisterClassW(tagWNDCLASSW* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int AfxUnlockTempMaps(int p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern AFX_MAINTAIN_STATE2* MaintainStateConstruct(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int AfxDeactivateActCtx(uint p0, uint p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AfxLockTempMaps();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern AFX_MODULE_STATE* AfxGetStaticModuleState();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* FloatValue(float p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* DoubleValue(double p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* IntegerValue(int p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* Integer64Value(long p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* IntegerPtrValue(int p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
    public static unsafe extern char AtlStringCharAt(ATL.au* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int AtlStringLength(ATL.au* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.aq* AtlStringConstruct(ATL.aq* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.aq* AtlStringConstruct(ATL.aq* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1, int p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern String* MxsStringConstruct(String* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStr* CStrConstruct(CStr* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern WStr* WStrConstruct(WStr* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void WStrDestruct(WStr* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* WStrData(WStr* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Array* ArrayConstruct(Array* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* ArrayAppend(Array* p0, Value* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int max_name_match(sbyte* p0, sbyte* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CWnd* CWndConstruct(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CWnd* CWndFromHandle(HWND__* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CWndCreateControl(CWnd* p0, CControlCreationInfo* p1, uint p2, tagPOINT* p3, tagSIZE* p4, CWnd* p5, uint p6);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CWndDestroyWindow(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CWndMoveWindow(CWnd* p0, int p1, int p2, int p3, int p4, int p5);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CWndGetClientRect(CWnd* p0, tagRECT* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CWndSetFocus(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CWndDestruct(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void DisableAccelerators();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetWindowRect(HWND__* p0, tagRECT* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern HWND__* GetParent(HWND__* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CControlCreationInfo* ControlCreationInfoConstruct(CControlCreationInfo* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void MFCM80EnsureManagedInitialization();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int EnableWindow(HWND__* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* AfxRegisterWndClass(uint p0, HICON__* p1, HBRUSH__* p2, HICON__* p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CopyRect(tagRECT* p0, tagRECT* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern MXS_dotNet.dotNetControlClass* DotNetControlClassConstruct(MXS_dotNet.dotNetControlClass* p0, sbyte* p1);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DotNetControlClassDestruct(MXS_dotNet.dotNetControlClass* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetWindowLongW(HWND__* p0, int p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int SetWindowLongW(HWND__* p0, int p1, int p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int DefWindowProcW(HWND__* p0, uint p1, uint p2, int p3);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern Value* RolloutControlGetProperty(RolloutControl* p0, Value* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void AfxEnableControlContainer(COccManager* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CWinApp* CWinAppConstruct(CWinApp* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CWinAppInitInstance(CWinApp* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void CWinAppDestruct(CWinApp* p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int AfxIsModuleDll();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern HINSTANCE__* AfxGetInstanceHandleHelper();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _getFiberPtrId();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0, System.Exception p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AbortModuleLoad();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void ThrowNestedModuleLoadException(System.Exception p0, System.Exception p1);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void RegisterModuleUninitializer(System.EventHandler p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _encode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _decode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _encoded_null();

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Scalar-deleting destructor pattern: the object is always destructed first. Its memory is
    /// released only when bit 0 of h is set. The pointer is returned in both cases; after a release
    /// it no longer points at valid memory.
    /// </summary>
    internal static unsafe void* DotNetClassManagedDelete(MXS_dotNet.DotNetClassManaged* e, uint h)
    {
        awz((MXS_dotNet.DotNetClassManaged*)e);
        if ((h & 1u) != 0u)
        {
            delete((void*)e);
        }
        return (void*)e;
    }

    internal static void DotNetClassManagedInit()
    {
        MXS_dotNet.DotNetClassManaged.delegate_proxy_type.init();
    }

    /// <summary>
    /// Always returns null; a class wrapper has no instance object.
    /// </summary>
    internal static unsafe object DotNetClassManagedGetObject(MXS_dotNet.DotNetClassManaged* e)
    {
        return null;
    }

    /// <summary>
    /// The proxy entry starts 4 bytes into the native wrapper.
    /// </summary>
    internal static unsafe Type DotNetClassManagedGetType(MXS_dotNet.DotNetClassManaged* e)
    {
        return GetDotNetClassProxy((msclr.delegate_map.@internal.ce*)((long)e + 4), e).get_type();
    }

    internal static unsafe Value* DotNetClassManagedGetMxsContainer(MXS_dotNet.DotNetClassManaged* e)
    {
        return (Value*)GetDotNetClassProxy((msclr.delegate_map.@internal.ce*)((long)e + 4), e).get_dotNetClass();
    }

    internal static unsafe void DotNetClassManagedStoreEventDelegatePair(MXS_dotNet.DotNetClassManaged* e, MXS_dotNet.event_delegate_pair pEventDelegatePair)
    {
        GetDotNetClassProxy((msclr.delegate_map.@internal.ce*)((long)e + 4), e).store_EventDelegatePair(pEventDelegatePair);
    }

    internal static unsafe Value* DotNetClassManagedGetEventHandlers(MXS_dotNet.DotNetClassManaged* e, Value* eventName)
    {
        return GetEventHandlers((MXS_dotNet.dotNetBase*)GetDotNetClassProxy((msclr.delegate_map.@internal.ce*)((long)e + 4), e).get_dotNetClass(), eventName);
    }

    /// <summary>
    /// Returns null for any object that is not a Type.
    /// </summary>
    internal static unsafe Value* GetMxsContainerForType(object @object)
    {
        Type type = @object as Type;
        if ((object)type != null)
        {
            return MXS_dotNet.DotNetClassManaged.delegate_proxy_type.get_MXS_container_for_type(type);
        }
        return null;
    }

    /// <summary>
    /// Returns the managed proxy for a native class wrapper and creates it on first use. The GC
    /// handle sits 4 bytes into the map entry and must already be allocated, because a zero value
    /// cannot be cast to a GCHandle. When the handle's target is null, a new proxy bound to
    /// pNativeTarget is stored in it. Later calls reuse that proxy, so one native object never gets
    /// two proxies.
    /// </summary>
    internal static unsafe MXS_dotNet.DotNetClassManaged.delegate_proxy_type GetDotNetClassProxy(msclr.delegate_map.@internal.ce* e, MXS_dotNet.DotNetClassManaged* pNativeTarget)
    {
        // The handle is kept as a 32-bit int, so this layout only holds in a 32-bit process.
        IntPtr intPtr = new IntPtr(*(int*)((long)e + 4));
        GCHandle gCHandle;
        object target;
        if ((target = ((GCHandle)intPtr).Target) == null)
        {
            MXS_dotNet.DotNetClassManaged.delegate_proxy_type delegate_proxy_type = new MXS_dotNet.DotNetClassManaged.delegate_proxy_type(pNativeTarget);
            IntPtr intPtr2 = new IntPtr(*(int*)((long)e + 4));
            GCHandle gCHandle2 = (GCHandle)intPtr2;
            gCHandle2.Target = delegate_proxy_type;
        }
        // The handle is read again rather than reusing the earlier local, so the proxy returned is
        // the one now stored, whether it was just created or already there.
        IntPtr intPtr3 = new IntPtr(*(int*)((long)e + 4));
        gCHandle = (GCHandle)intPtr3;
        return (MXS_dotNet.DotNetClassManaged.delegate_proxy_type)gCHandle.Target;
    }

    /// <summary>
    /// Frees the GC handle and zeroes the stored int, so later readers see no handle. Calling this
    /// on a zero handle throws, because the GCHandle cast rejects zero.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeDotNetClassHandle(cj* e)
    {
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    /// <summary>
    /// Destructs first and frees the memory only when bit 0 of h is set, the same rule as the other
    /// delete helpers.
    /// </summary>
    internal static unsafe void* DotNetMethodDelete(MXS_dotNet.DotNetMethod* e, uint h)
    {
        axx((msclr.delegate_map.@internal.cg*)e);
        if ((h & 1u) != 0u)
        {
            delete((void*)e);
        }
        return (void*)e;
    }

    /// <summary>
    /// Same lazy pattern as the class proxy: the handle is 4 bytes into the entry, and the proxy is
    /// created only when the target is null.
    /// </summary>
    internal static unsafe MXS_dotNet.DotNetMethod.delegate_proxy_type GetDotNetMethodProxy(msclr.delegate_map.@internal.cg* e, MXS_dotNet.DotNetMethod* pNativeTarget)
    {
        IntPtr intPtr = new IntPtr(*(int*)((long)e + 4));
        GCHandle gCHandle;
        object target;
        if ((target = ((GCHandle)intPtr).Target) == null)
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

    /// <summary>
    /// Frees the GC handle and zeroes the slot. Like the other free helpers, it must run at most
    /// once per allocated handle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeDotNetMethodHandle(cl* e)
    {
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    internal static unsafe MXS_dotNet.dotNetMXSValue* DotNetMXSValueGetValue(MXS_dotNet.DotNetMXSValue* e)
    {
        return GetDotNetMXSValueProxy((msclr.delegate_map.@internal.ch*)e, e).get_dotNetMXSValue();
    }

    internal static unsafe MXS_dotNet.DotNetMXSValue.DotNetMXSValue_proxy DotNetMXSValueGetWeakProxy(MXS_dotNet.DotNetMXSValue* e)
    {
        return GetDotNetMXSValueProxy((msclr.delegate_map.@internal.ch*)e, e).get_weak_proxy();
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DotNetMXSValueIsAlive(MXS_dotNet.DotNetMXSValue* e)
    {
        return GetDotNetMXSValueProxy((msclr.delegate_map.@internal.ch*)e, e).is_alive();
    }

    /// <summary>
    /// Destructs first and frees the memory only when bit 0 of h is set.
    /// </summary>
    internal static unsafe void* DotNetMXSValueDelete(MXS_dotNet.DotNetMXSValue* e, uint h)
    {
        ayl((msclr.delegate_map.@internal.ch*)e);
        if ((h & 1u) != 0u)
        {
            delete((void*)e);
        }
        return (void*)e;
    }

    /// <summary>
    /// Same lazy pattern as the class proxy. Here the native object pointer itself is the map
    /// entry, so its handle is at offset 4 of the object.
    /// </summary>
    internal static unsafe MXS_dotNet.DotNetMXSValue.delegate_proxy_type GetDotNetMXSValueProxy(msclr.delegate_map.@internal.ch* e, MXS_dotNet.DotNetMXSValue* pNativeTarget)
    {
        IntPtr intPtr = new IntPtr(*(int*)((long)e + 4));
        GCHandle gCHandle;
        object target;
        if ((target = ((GCHandle)intPtr).Target) == null)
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

    /// <summary>
    /// Frees the GC handle and zeroes the slot. A second call would fail on the zero value.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeDotNetMXSValueHandle(cm* e)
    {
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    /// <summary>
    /// Destructs first and frees the memory only when bit 0 of h is set.
    /// </summary>
    internal static unsafe void* DotNetObjectManagedDelete(MXS_dotNet.DotNetObjectManaged* e, uint h)
    {
        ayv((MXS_dotNet.DotNetObjectManaged*)e);
        if ((h & 1u) != 0u)
        {
            delete((void*)e);
        }
        return (void*)e;
    }

    internal static void DotNetObjectManagedInit()
    {
        MXS_dotNet.DotNetObjectManaged.delegate_proxy_type.init();
    }

    internal static unsafe object DotNetObjectManagedGetObject(MXS_dotNet.DotNetObjectManaged* e)
    {
        return GetDotNetObjectProxy((msclr.delegate_map.@internal.cf*)((long)e + 4), e).get_object();
    }

    internal static unsafe Value* DotNetObjectManagedGetMxsContainer(MXS_dotNet.DotNetObjectManaged* e)
    {
        return (Value*)GetDotNetObjectProxy((msclr.delegate_map.@internal.cf*)((long)e + 4), e).get_dotNetObject();
    }

    internal static unsafe void DotNetObjectManagedStoreEventDelegatePair(MXS_dotNet.DotNetObjectManaged* e, MXS_dotNet.event_delegate_pair pEventDelegatePair)
    {
        GetDotNetObjectProxy((msclr.delegate_map.@internal.cf*)((long)e + 4), e).store_EventDelegatePair(pEventDelegatePair);
    }

    internal static unsafe Value* DotNetObjectManagedGetEventHandlers(MXS_dotNet.DotNetObjectManaged* e, Value* eventName)
    {
        return GetEventHandlers((MXS_dotNet.dotNetBase*)GetDotNetObjectProxy((msclr.delegate_map.@internal.cf*)((long)e + 4), e).get_dotNetObject(), eventName);
    }

    internal static unsafe Value* GetMxsContainerForObject(object @object)
    {
        return MXS_dotNet.DotNetObjectManaged.delegate_proxy_type.get_MXS_container_for_object(@object);
    }

    /// <summary>
    /// Same lazy pattern as the class proxy. The entry starts 4 bytes into the native object and
    /// its handle 4 bytes further in.
    /// </summary>
    internal static unsafe MXS_dotNet.DotNetObjectManaged.delegate_proxy_type GetDotNetObjectProxy(msclr.delegate_map.@internal.cf* e, MXS_dotNet.DotNetObjectManaged* pNativeTarget)
    {
        IntPtr intPtr = new IntPtr(*(int*)((long)e + 4));
        GCHandle gCHandle;
        object target;
        if ((target = ((GCHandle)intPtr).Target) == null)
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

    /// <summary>
    /// Frees the GC handle and zeroes the slot. A second call would fail on the zero value.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeDotNetObjectHandle(ck* e)
    {
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    internal static unsafe Value* DotNetClassFromTypeName(sbyte* pTypeString)
    {
        return azm(bbh(pTypeString));
    }

    internal static unsafe Value* dotNet_combineEnums_cf(Value** arg_list, int count)
    {
        return bbm(arg_list, count);
    }

    /// <summary>
    /// Returns whether the type has any public constructors. When sb is null, it only answers that
    /// question and skips sorting and formatting. Each constructor is written as one line, for
    /// example "  System.Foo &lt;System.Int32&gt;x &lt;System.String&gt;y\n". A constructor with no
    /// parameters is written as "  System.Foo()\n".
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShowConstructors(Type type, StringBuilder sb)
    {
        ConstructorInfo[] constructors = type.GetConstructors();
        if (sb != null)
        {
            ConstructorInfoSorter constructorInfoSorter = new ConstructorInfoSorter();
            System.Array.Sort((System.Array)constructors, constructorInfoSorter);
        }
        bool result = false;
        if (constructors.Length > 0)
        {
            result = true;
            if (sb == null)
            {
                return true;
            }
            for (int num = 0; num < constructors.Length; num++)
            {
                ConstructorInfo constructorInfo = constructors[num];
                // FullName can be null, for example for generic parameters, so the short name is
                // used instead.
                string text = type.FullName;
                if (text == null)
                {
                    text = type.Name;
                }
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
                    // A parameter can carry both flags, which prints as "[in][out]".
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
                sb.Append("\n");
            }
        }
        return result;
    }

    /// <summary>
    /// Fills argArray from the script arguments in order. Out parameters get null, because no input
    /// is read for them. count must not exceed the length of candidateParamList, arg_list or
    /// argArray.
    /// </summary>
    internal static unsafe void ConvertArguments(ParameterInfo[] candidateParamList, Value** arg_list, object[] argArray, int count)
    {
        for (int i = 0; i < count; i++)
        {
            ParameterInfo parameterInfo = candidateParamList[i];
            if (parameterInfo.IsOut)
            {
                argArray[i] = null;
                continue;
            }
            Type parameterType = parameterInfo.ParameterType;
            Value* value = arg_list[i];
            argArray[i] = bbf(value, parameterType);
        }
    }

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

    /// <summary>
    /// Offset 32 of the window object holds its window handle. This call disables input to that
    /// window.
    /// </summary>
    internal static unsafe void DisableHostWindow(CWnd* e)
    {
        EnableWindow(*(HWND__**)((long)e + 32), 0);
    }

    internal static unsafe void EnableHostWindow(CWnd* e)
    {
        EnableWindow(*(HWND__**)((long)e + 32), 1);
    }

    internal static unsafe void HostWindowDestruct(Microsoft.VisualC.MFC.at* e)
    {
        CWndDestruct((CWnd*)e);
    }

    /// <summary>
    /// The handle lives 4 bytes into the creation info. It is freed and the slot is zeroed, so the
    /// info never keeps a stale handle.
    /// </summary>
    internal static unsafe void ControlCreationInfoExReleaseHandle(Microsoft.VisualC.MFC.CControlCreationInfoEx* e)
    {
        IntPtr intPtr = (IntPtr)(*(int*)((long)e + 4));
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)((long)e + 4) = 0;
    }

    /// <summary>
    /// Reading Assembly from these types forces the Windows Forms and Drawing assemblies to load
    /// before any control type name is resolved.
    /// </summary>
    internal static void LoadFormsAssemblies()
    {
        _ = typeof(System.Windows.Forms.MonthCalendar).Assembly;
        _ = typeof(System.Drawing.Color).Assembly;
    }

    /// <summary>
    /// Builds a control from a type name through its public parameterless constructor. Returns null
    /// when the type is not found or has no such constructor. If the type is not a Control, the
    /// cast throws after the object has already been built.
    /// </summary>
    internal static unsafe System.Windows.Forms.Control CreateControl(sbyte* aControlTypeString)
    {
        Type type = bbh(aControlTypeString);
        System.Windows.Forms.Control result = null;
        if ((object)type != null)
        {
            ConstructorInfo constructor = type.GetConstructor(Type.EmptyTypes);
            if ((object)constructor != null)
            {
                // An empty Type array passed as the argument list means a call with no arguments.
                result = (System.Windows.Forms.Control)constructor.Invoke(Type.EmptyTypes);
            }
        }
        return result;
    }

    /// <summary>
    /// Offset 88 of the host window holds the script value returned here.
    /// </summary>
    internal static unsafe Value* HostWindowGetValue(MXS_dotNet.mxsCDotNetHostWnd* e)
    {
        return *(Value**)((long)e + 88);
    }

    /// <summary>
    /// The keyword argument count and pointer are stored at offsets 176 and 180 only while the
    /// control is created, so code running during creation can read them. Both are reset to zero
    /// afterwards whatever the result, so the object never holds a pointer to arguments that have
    /// gone out of scope. The pointer is cut to 32 bits.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HostWindowCreate(MXS_dotNet.mxsCDotNetHostWnd* e, HWND__* hParent, int id, int x, int y, int w, int h, sbyte* pControlTypeString, Value** keyparms, int keyparm_count)
    {
        *(int*)((long)e + 176) = keyparm_count;
        *(int*)((long)e + 180) = (int)keyparms;
        System.Windows.Forms.Control control = CreateControl(pControlTypeString);
        bool result = false;
        // Returns false without creating a window when the type name cannot be resolved or the
        // type has no public parameterless constructor.
        if (control != null)
        {
            result = bck((MXS_dotNet.CDotNetHostWnd*)e, hParent, id, x, y, w, h, control);
        }
        *(int*)((long)e + 176) = 0;
        *(int*)((long)e + 180) = 0;
        return result;
    }

    internal static unsafe MXS_dotNet.CDotNetHostWnd.delegate_proxy_type_base HostWindowGetProxy(MXS_dotNet.mxsCDotNetHostWnd* e)
    {
        return GetHostWindowProxy((msclr.delegate_map.@internal.cd*)((long)e + 184), e);
    }

    /// <summary>
    /// Same lazy pattern as the class proxy. Callers pass the entry at offset 184 of the host
    /// window, so the handle is at offset 188.
    /// </summary>
    internal static unsafe MXS_dotNet.mxsCDotNetHostWnd.delegate_proxy_type GetHostWindowProxy(msclr.delegate_map.@internal.cd* e, MXS_dotNet.mxsCDotNetHostWnd* pNativeTarget)
    {
        IntPtr intPtr = new IntPtr(*(int*)((long)e + 4));
        GCHandle gCHandle;
        object target;
        if ((target = ((GCHandle)intPtr).Target) == null)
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

    /// <summary>
    /// Frees the GC handle and zeroes the slot. A second call would fail on the zero value.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeHostWindowHandle(ci* e)
    {
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    internal static unsafe void SkeletonAppDestruct(CSkeletonMFCApp* e)
    {
        CWinAppDestruct((CWinApp*)e);
    }

    /// <summary>
    /// The base InitInstance result is ignored. Control containment is enabled, and 1 is always
    /// returned, so startup goes on.
    /// </summary>
    internal static unsafe int SkeletonAppInitInstance(CSkeletonMFCApp* e)
    {
        CWinAppInitInstance((CWinApp*)e);
        AfxEnableControlContainer(null);
        return 1;
    }

    internal static unsafe int SkeletonAppExitInstance(CSkeletonMFCApp* e)
    {
        return 0;
    }

    /// <summary>
    /// The slot is zeroed before the module-DLL check, so it is defined even if the check throws.
    /// The instance handle is kept at offset 4 for the matching detach. The attach call (reason 1)
    /// runs only for a module DLL.
    /// </summary>
    internal static unsafe PostDllMain* PostDllMainConstruct(PostDllMain* e)
    {
        *(int*)e = 0;
        *(int*)e = AfxIsModuleDll();
        HINSTANCE__* ptr = AfxGetInstanceHandleHelper();
        *(HINSTANCE__**)((long)e + 4) = ptr;
        if (*(int*)e != 0)
        {
            InternalDllMain(ptr, 1u, null);
        }
        return e;
    }

    /// <summary>
    /// Sends the detach call (reason 0) only when construction recorded a module DLL, so attach and
    /// detach stay paired.
    /// </summary>
    internal static unsafe void PostDllMainDestruct(PostDllMain* e)
    {
        if (*(int*)e != 0)
        {
            InternalDllMain(*(HINSTANCE__**)((long)e + 4), 0u, null);
        }
    }

    internal static unsafe PostRawDllMain* PostRawDllMainConstruct(PostRawDllMain* e)
    {
        RawDllMain(null, 1u, null);
        return e;
    }

    /// <summary>
    /// Sends the attach call and registers the matching detach to run at exit, so every attach is
    /// paired with one detach.
    /// </summary>
    internal static unsafe void InitializeRawDllMain()
    {
        RawDllMain(null, 1u, null);
        _atexit_m(&UninitializeRawDllMain);
    }

    internal static unsafe void UninitializeRawDllMain()
    {
        RawDllMain(null, 0u, null);
    }

    /// <summary>
    /// uint.MaxValue means a reason was never recorded. Native load is refused only when the native
    /// DllMain reason is 1 or 0 (process attach or detach) and no vcclrit reason is recorded. Every
    /// other state, including no DllMain at all, is allowed.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeLoadSafe()
    {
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

    /// <summary>
    /// Ignores cookie and always returns 0.
    /// </summary>
    internal static unsafe int DoNothing(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when initialization has not run for the current kind of domain. For the second case,
    /// the native startup state must also still be uninitialized.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        return (bee() && !awb) || (bef() && !awd && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    /// <summary>
    /// The reset helpers put the load-state fields back to their starting values, so a later load
    /// starts from scratch.
    /// </summary>
    internal static void ResetInitialized()
    {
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
        initializedVtables = b.Progress.State.Idle;
    }

    internal static void ResetInitializedNative()
    {
        initializedNative = b.Progress.State.Idle;
    }

    internal static void ResetInitializedPerProcess()
    {
        initializedPerProcess = b.Progress.State.Idle;
    }

    internal static void ResetInitializedPerAppDomain()
    {
        initializedPerAppDomain = b.Progress.State.Idle;
    }

    /// <summary>
    /// Records the stage message before the domain setup step, so a failure there is reported with
    /// this text.
    /// </summary>
    internal static unsafe void InitializeDefaultAppDomain(b.LanguageSupport* e)
    {
        GCHandleAssign((eq*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        beh();
    }

    /// <summary>
    /// Records the stage message, then hooks DomainUnload to the unload events. The message applies
    /// if registration throws.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void InitializeUninitializer(b.LanguageSupport* e)
    {
        GCHandleAssign((eq*)e, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(DomainUnload);
    }

    internal static void UninitializeAppDomain()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs the process-level exit callbacks and clears the state flags. _cexit runs only when awh
    /// is set. The native startup state is then put back to uninitialized, so a later load can
    /// start it again. Always returns 0 and ignores cookie.
    /// </summary>
    internal static unsafe int UninitializeDefaultDomain(void* cookie)
    {
        _exit_callback();
        awb = false;
        if (awh)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            awh = false;
        }
        awd = false;
        return 0;
    }

    /// <summary>
    /// Runs the per-domain unload work at most once. Interlocked.Exchange makes only the first
    /// caller after initialization proceed, even if unload events arrive more than once. The shared
    /// counter is decremented, and only the domain that takes it to zero runs the final step.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void DomainUnload(object source, EventArgs arguments)
    {
        // initialized must be nonzero, so a domain that never finished loading does not run the
        // unload steps.
        if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
        {
            // The counter is tested before the exit callbacks run, so the decision about the last
            // domain is fixed even if the callbacks throw.
            bool flag = Interlocked.Decrement(ref awe) == 0;
            _app_exit_callback();
            if (flag)
            {
                bey();
            }
        }
    }

    /// <summary>
    /// Reverses the counter increment made by Initialize after a failed load. An exception raised
    /// here is wrapped together with the original one, so neither is lost.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void Cleanup(b.LanguageSupport* e, Exception innerException)
    {
        try
        {
            bool num = Interlocked.Decrement(ref awe) == 0;
            UninitializeAppDomain();
            if (num)
            {
                bey();
            }
        }
        catch (Exception body)
        {
            ThrowNestedModuleLoadException(innerException, body);
        }
    }

    /// <summary>
    /// The stage message is stored in the handle first, so a failure reports where loading stopped.
    /// The increment sits in a finally block inside a constrained region, so a thread abort cannot
    /// split it from setting flag. Cleanup then undoes the count exactly when it was taken.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void Initialize(b.LanguageSupport* e)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            GCHandleAssign((eq*)e, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref awe);
                flag = true;
            }
            bev(e);
        }
        catch (Exception ex)
        {
            // Cleanup runs only when the counter was incremented. Otherwise the count would fall
            // below the number of loaded domains.
            if (flag)
            {
                Cleanup(e, ex);
            }
            // Rethrows as a module load exception carrying the last stage message stored in the
            // handle.
            ThrowModuleLoadException(GCHandleGetString((eq*)e), ex);
        }
    }

    internal static unsafe b.LanguageSupport* LanguageSupportConstruct(b.LanguageSupport* e)
    {
        GCHandleConstruct((eq*)e);
        return e;
    }

    internal static unsafe void LanguageSupportDestruct(b.LanguageSupport* e)
    {
        GCHandleDestruct((eq*)e);
    }

    /// <summary>
    /// Allocates a handle with a null target, so GCHandleAssign can set a string later. The handle
    /// is stored as a 32-bit int, and GCHandleDestruct must free it.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe eq* GCHandleConstruct(eq* e)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(int*)e = (int)intPtr;
        return e;
    }

    [DebuggerStepThrough]
    internal static unsafe void GCHandleDestruct(eq* e)
    {
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    /// <summary>
    /// Replaces the handle's target with t. The handle must already be allocated by
    /// GCHandleConstruct.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe eq* GCHandleAssign(eq* e, string t)
    {
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return e;
    }

    /// <summary>
    /// The cast throws if the target was set to something other than a string.
    /// </summary>
    internal static unsafe string GCHandleGetString(eq* e)
    {
        IntPtr intPtr = new IntPtr(*(int*)e);
        return (string)((GCHandle)intPtr).Target;
    }

    internal static unsafe void RegisterPerAppDomainCleanup()
    {
        _atexit_m_appdomain(&bfl);
    }

    /// <summary>
    /// Runs the init step only when the check reports not initialized. The check is repeated so the
    /// result reflects whether the step succeeded.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureInitialized()
    {
        if (!bfj())
        {
            bfi();
        }
        return bfj();
    }

    /// <summary>
    /// Allocates 128 bytes, room for 32 four-byte function pointers, as the exit list. Begin and
    /// end start equal, so the list starts empty. The begin pointer is stored encoded and must be
    /// decoded before use. Returns 0 and allocates nothing when initialization fails.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool b = true;
        int result = 0;
        if (EnsureInitialized() == b)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            awo = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            awp = awo;
            awn = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same 32-entry setup for the per-domain exit list. Unlike the process version, it returns 1
    /// even when initialization failed and nothing was allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool b = true;
        if (EnsureInitialized() == b)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// A stored value of zero means no handle and gives null. Any other value is boxed as a
    /// GCHandle.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ValueType GetHandleValue(b.eu* e)
    {
        uint num = (uint)(*(int*)e);
        if (num != 0)
        {
            IntPtr value = new IntPtr(num);
            return (ValueType)GCHandle.FromIntPtr(value);
        }
        return null;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetCurrentModuleHandle()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// The value of methodToken is treated as a metadata token and resolved in this module, not
    /// called. Example: a token of 0x06000012 resolves to that method's native entry point.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = GetCurrentModuleHandle();
        RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
        IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
