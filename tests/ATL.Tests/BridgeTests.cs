/*
 * Tests the script bridge part through its module functions, using raw native memory. Script
 * values are read at fixed byte offsets, and native objects are allocated with the bridge's own
 * new. The constructor runs the assembly entry before every test, so each test starts with the
 * wrapper registries up. Tests run one at a time because they share the module's static state and
 * the native host library. Tests that change module counters or flags put them back, so later
 * tests see the module as it was.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using MXS_dotNet;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class BridgeTests
{
    [DllImport("nativehost")] static extern int nh_internal_dllmain_attached();
    [DllImport("nativehost")] static extern int nh_raw_dllmain_attached();
    [DllImport("nativehost")] static extern void* AfxGetApp();
    [DllImport("nativehost")] static extern HWND__* nh_create_window(int x, int y, int w, int h);
    [DllImport("nativehost")] static extern int IsWindowEnabled(HWND__* hwnd);

    /// <summary>
    /// The UTF-8 copy is pinned only for the duration of the call, so the callee must not keep the
    /// pointer.
    /// </summary>
    static Value* Call(Func<IntPtr, IntPtr> call, string text)
    {
        fixed (byte* p = Encoding.UTF8.GetBytes(text + "\0"))
        {
            return (Value*)call((IntPtr)p);
        }
    }

    static Value* TypeName(string name) => Call(p => (IntPtr)Module1.DotNetClassFromTypeName((sbyte*)p), name);
    static Value* Name(string name) => Call(p => (IntPtr)Module1.InternName((sbyte*)p), name);
    static int Kind(Value* v) => *(int*)((long)v + 8);
    /// <summary>
    /// Follows the wrapper pointer at byte 16 and copies the struct it points to.
    /// </summary>
    static T Wrapper<T>(Value* v) where T : unmanaged => **(T**)((long)v + 16);
    static void* WrapperOf(Value* v) => *(void**)((long)v + 16);

    /// <summary>A native object as the host makes it: zeroed, with its proxy's GC handle allocated.</summary>
    static void* NativeObject(uint size, int handleOffset)
    {
        // The handle offset depends on the type: 188 for the host window and 4 for the method and
        // value wrappers, as the tests pass it.
        void* e = Module1.@new(size);
        *(int*)((long)e + handleOffset) = (int)(IntPtr)GCHandle.Alloc(null);
        return e;
    }

    public BridgeTests()
    {
        // The registries are started again for each test, because tests shut them down and delete
        // wrappers.
        MaxSDK.Maxscript.AssemblyEntry.AssemblyMain();
    }

    [Fact]
    public void ModuleStartRunsEveryStepAndTheEntryStartsTheRegistries()
    {
        // Module start has completed every stage, and the native side attached through both
        // DllMain paths exactly once.
        Assert.Equal(1, Module1.initialized);
        Assert.Equal(CrtImplementationDetails.Progress.State.Completed, Module1.initializedPerProcess);
        Assert.Equal(CrtImplementationDetails.Progress.State.Completed, Module1.initializedPerAppDomain);
        Assert.True(Module1.ProcessStarted && Module1.NativeStarted);
        Assert.Equal(1, nh_internal_dllmain_attached());
        Assert.Equal(1, nh_raw_dllmain_attached());
        // The module's application object is the one that the native library reports as current.
        Assert.True(Module1.theApp != null && AfxGetApp() == Module1.theApp);
        Assert.True(Module1.IsLockCreated());
        // Shutting down clears the registries, so AssemblyMain is run again to leave the module
        // working for later tests.
        MaxSDK.Maxscript.AssemblyEntry.AssemblyShutdown();
        Assert.Null(DotNetClassManaged.delegate_proxy_type.s_containers);
        MaxSDK.Maxscript.AssemblyEntry.AssemblyMain();
        Assert.NotNull(DotNetObjectManaged.delegate_proxy_type.s_containers);
    }

    [Fact]
    public void TypeNameGivesOneClassWrapperPerTypeUntilDeleted()
    {
        Value* button = TypeName("System.Windows.Forms.Button");
        // 16 is the kind of a class wrapper, which holds a type and no object.
        Assert.Equal(16, Kind(button));
        var wrapper = (DotNetClassManaged*)WrapperOf(button);
        Assert.Equal(typeof(Button), Module1.DotNetClassManagedGetType(wrapper));
        Assert.Null(Module1.DotNetClassManagedGetObject(wrapper));
        Assert.True(Module1.DotNetClassManagedGetMxsContainer(wrapper) == button);
        // Type lookup ignores case and returns the wrapper already made for the type.
        Assert.True(TypeName("system.windows.forms.button") == button);
        Assert.True(Module1.GetMxsContainerForType(typeof(Button)) == button);
        Assert.True(TypeName("System.Drawing.Point") != button);
        Assert.True(TypeName("No.Such.Type") == null);
        Assert.True(Module1.GetMxsContainerForType("System.Drawing.Point") == null);

        // Deleting with flag 1 removes the wrapper from the registry, so the next lookup builds a
        // new one.
        Module1.DotNetClassManagedDelete(wrapper, 1);
        Assert.True(TypeName("System.Windows.Forms.Button") != button);
    }

    [Fact]
    public void ObjectWrapperGivesBackItsObjectAndFreesItsSlot()
    {
        var control = new Button();
        Value* value = Module1.GetMxsContainerForObject(control);
        // 17 is the kind of an object wrapper.
        Assert.Equal(17, Kind(value));
        var wrapper = (DotNetObjectManaged*)WrapperOf(value);
        Assert.Same(control, Module1.DotNetObjectManagedGetObject(wrapper));
        Assert.True(Module1.DotNetObjectManagedGetMxsContainer(wrapper) == value);
        // The same object maps to the same container while its wrapper lives.
        Assert.True(Module1.GetMxsContainerForObject(control) == value);

        // Deleting clears the GC handle slot at byte 8 and unregisters the object; the test still
        // reads the wrapper afterwards and frees it itself.
        Module1.DotNetObjectManagedDelete(wrapper, 0);
        Assert.Equal(0, *(int*)((long)wrapper + 8));
        Assert.True(Module1.GetMxsContainerForObject(control) != value);
        Module1.delete(wrapper);
    }

    [Fact]
    public void EventHandlersAreListedByEventName()
    {
        Value* cls = TypeName("System.Windows.Forms.Form");
        Value* click = Module1.IntegerValue(1), resize = Module1.IntegerValue(2);
        // Handlers are keyed by interned event name on the wrapper they were added to.
        Module1.AddEventHandler((dotNetBase*)cls, Name("Click"), click);
        Module1.AddEventHandler((dotNetBase*)cls, Name("Resize"), resize);
        // Looking up "click" finds the "Click" handler, so event names match ignoring case.
        Value* handlers = Module1.DotNetClassManagedGetEventHandlers((DotNetClassManaged*)WrapperOf(cls), Name("click"));
        // The result is an array value of kind 7, with its count at byte 24 and its item pointer
        // at byte 16.
        Assert.Equal(7, Kind(handlers));
        Assert.Equal(1, *(int*)((long)handlers + 24));
        Assert.True((*(Value***)((long)handlers + 16))[0] == click);

        Value* obj = Module1.GetMxsContainerForObject(new Form());
        Module1.AddEventHandler((dotNetBase*)obj, Name("Resize"), resize);
        // The object wrapper keeps its own list, so the Form class's Click handler does not appear
        // here.
        Value* none = Module1.DotNetObjectManagedGetEventHandlers((DotNetObjectManaged*)WrapperOf(obj), Name("Click"));
        Assert.Equal(0, *(int*)((long)none + 24));
    }

    static Value* Combine(params IntPtr[] args)
    {
        fixed (IntPtr* p = args)
        {
            return Module1.dotNet_combineEnums_cf((Value**)p, args.Length);
        }
    }

    [Fact]
    public void CombineEnumsOrsTheFlags()
    {
        // AnchorStyles.Top is 1 and Left is 4, so the bitwise OR is 5.
        Value* result = Combine((IntPtr)Module1.GetMxsContainerForObject(AnchorStyles.Top), (IntPtr)Module1.GetMxsContainerForObject(AnchorStyles.Left));
        object combined = Module1.DotNetObjectManagedGetObject((DotNetObjectManaged*)WrapperOf(result));
        Assert.Equal(AnchorStyles.Top | AnchorStyles.Left, combined);
        Assert.Equal(5, (int)combined);
    }

    [Fact]
    public void CombineEnumsWithoutAnEnumIsAnError()
    {
        // An empty argument list throws TargetParameterCountException; a plain integer mixed with
        // an enum throws ArgumentException.
        Assert.Throws<TargetParameterCountException>(() => Combine());
        Assert.Throws<ArgumentException>(() => Combine((IntPtr)Module1.GetMxsContainerForObject(AnchorStyles.Top), (IntPtr)Module1.IntegerValue(4)));
    }

    [Fact]
    public void ConstructorsAreListedSorted()
    {
        var sb = new StringBuilder();
        // Point's three public constructors are sorted by parameter count, and then ordinally by
        // parameter type name: System.Drawing.Size comes before System.Int32, and the two-int
        // constructor comes last.
        Assert.True(Module1.ShowConstructors(typeof(System.Drawing.Point), sb));
        string[] lines = sb.ToString().TrimEnd('\n').Split('\n');
        Assert.Equal(3, lines.Length);
        Assert.StartsWith("  System.Drawing.Point <System.Drawing.Size>", lines[0]);
        Assert.StartsWith("  System.Drawing.Point <System.Int32>", lines[1]);
        Assert.Matches(@"^  System\.Drawing\.Point <System\.Int32>\w+ <System\.Int32>\w+$", lines[2]);
        // With a null StringBuilder the method only reports whether any public constructor exists;
        // Math has none.
        Assert.True(Module1.ShowConstructors(typeof(Button), null));
        Assert.False(Module1.ShowConstructors(typeof(Math), null));
    }

    /// <summary>
    /// Gives one parameter for each conversion case, including an out parameter.
    /// </summary>
    static void Target(int number, string text, Control control, out int result, double ratio, AnchorStyles anchor) { result = 0; }

    [Fact]
    public void ArgumentsAreConvertedToTheParameterTypesAndOutParametersStayNull()
    {
        var control = new Button();
        Value* text = (Value*)Module1.MxsStringConstruct((String*)Module1.@new(32), (sbyte*)Marshal.StringToHGlobalAnsi("hello"));
        // The arguments line up with Target's parameters one to one; the 9 stands in the out slot.
        IntPtr[] args = { (IntPtr)Module1.IntegerValue(42), (IntPtr)text, (IntPtr)Module1.GetMxsContainerForObject(control), (IntPtr)Module1.IntegerValue(9), (IntPtr)Module1.FloatValue(1.5f), (IntPtr)Module1.IntegerValue(4) };
        var converted = new object[6];
        fixed (IntPtr* p = args)
        {
            Module1.ConvertArguments(typeof(BridgeTests).GetMethod(nameof(Target), BindingFlags.NonPublic | BindingFlags.Static).GetParameters(), (Value**)p, converted, 6);
        }
        // 42 stays an int, the string value becomes "hello", the wrapper yields the same control,
        // the out slot stays null, 1.5f widens to the double 1.5, and 4 becomes AnchorStyles.Left.
        Assert.Equal(new object[] { 42, "hello", control, null, 1.5, AnchorStyles.Left }, converted);
    }

    [Fact]
    public void HostWindowHoldsTheControlAndFollowsEnable()
    {
        HWND__* parent = nh_create_window(0, 0, 800, 600);
        var e = (mxsCDotNetHostWnd*)NativeObject((uint)sizeof(mxsCDotNetHostWnd), 188);
        fixed (byte* name = Encoding.UTF8.GetBytes("System.Windows.Forms.Button\0"))
        {
            // Control id 7, placed at (10,20) with size 100 by 30.
            Assert.True(Module1.HostWindowCreate(e, parent, 7, 10, 20, 100, 30, (sbyte*)name, null, 0));
        }
        HWND__* hwnd = *(HWND__**)((long)e + 32);
        Assert.True(Module1.GetParent(hwnd) == parent);
        int* rect = stackalloc int[4];
        Module1.GetWindowRect(hwnd, (tagRECT*)rect);
        // Because the parent sits at the origin, the rectangle is (10,20)-(110,50): the width and
        // height are added to the position.
        Assert.Equal(new[] { 10, 20, 110, 50 }, new[] { rect[0], rect[1], rect[2], rect[3] });
        Assert.Equal(0, *(int*)((long)e + 176));
        Value* value = Module1.HostWindowGetValue(e);
        Assert.IsType<Button>(Module1.DotNetObjectManagedGetObject((DotNetObjectManaged*)WrapperOf(value)));

        Module1.DisableHostWindow((CWnd*)e);
        Assert.Equal(0, IsWindowEnabled(hwnd));
        Module1.EnableHostWindow((CWnd*)e);
        Assert.Equal(1, IsWindowEnabled(hwnd));
        // The proxy is created once and returned again on later calls.
        Assert.Same(Module1.HostWindowGetProxy(e), Module1.HostWindowGetProxy(e));
        Module1.HostWindowDestruct((Microsoft.VisualC.MFC.CWinFormsControl*)e);
        // Destruction clears the window handle at byte 32.
        Assert.True(*(HWND__**)((long)e + 32) == null);
    }

    [Fact]
    public void UnknownControlTypeMakesNoWindow()
    {
        // Allocated without a proxy handle; the failed creation leaves the window handle at byte
        // 32 null.
        var e = (mxsCDotNetHostWnd*)Module1.@new((uint)sizeof(mxsCDotNetHostWnd));
        fixed (byte* name = Encoding.UTF8.GetBytes("System.Windows.Forms.NoSuchControl\0"))
        {
            Assert.False(Module1.HostWindowCreate(e, nh_create_window(0, 0, 10, 10), 1, 0, 0, 5, 5, (sbyte*)name, null, 0));
        }
        Assert.True(*(HWND__**)((long)e + 32) == null);
    }

    [Fact]
    public void MethodAndValueWrappersFreeTheirProxies()
    {
        // The method wrapper is 16 bytes, with its proxy handle at byte 4; deleting it clears that
        // slot.
        var method = (DotNetMethod*)NativeObject(16, 4);
        Assert.NotNull(Module1.GetDotNetMethodProxy((msclr.delegate_map.@internal.DotNetMethodProxyFactory*)method, method));
        Module1.DotNetMethodDelete(method, 0);
        Assert.Equal(0, *(int*)((long)method + 4));

        var holder = (DotNetMXSValue*)NativeObject(16, 4);
        Value* held = Module1.IntegerValue(3);
        *(Value**)((long)holder + 8) = held;
        Assert.True(Module1.DotNetMXSValueGetValue(holder) == (dotNetMXSValue*)held);
        Assert.True(Module1.DotNetMXSValueIsAlive(holder));
        DotNetMXSValue.DotNetMXSValue_proxy weak = Module1.DotNetMXSValueGetWeakProxy(holder);
        Assert.True(weak.is_alive());
        // Once the holder is deleted with flag 1, its weak proxy reports that the holder is no
        // longer alive.
        Module1.DotNetMXSValueDelete(holder, 1);
        Assert.False(weak.is_alive());
    }

    [Fact]
    public void FailingStartStepIsReportedWithItsStage()
    {
        CrtImplementationDetails.LanguageSupport languageSupport;
        Module1.LanguageSupportConstruct(&languageSupport);
        int references = Module1.ModuleReferences;
        // Forcing a DllMain reason makes the native start stage fail, so Initialize wraps that
        // error in a ModuleLoadException that names the stage.
        Module1.__native_dllmain_reason = 1u;
        try
        {
            Module1.Initialize(&languageSupport);
            Assert.Fail("no exception");
        }
        catch (CrtImplementationDetails.ModuleLoadException ex)
        {
            Assert.Equal("The C++ module failed to load during native initialization.\n", ex.Message);
            Assert.IsType<InvalidOperationException>(ex.InnerException);
        }
        finally
        {
            // Restores the reason to its initial value, uint.MaxValue, so later module starts are
            // not affected.
            Module1.__native_dllmain_reason = uint.MaxValue;
            Module1.LanguageSupportDestruct(&languageSupport);
        }
        // A failed load gives back the module reference that it took.
        Assert.Equal(references, Module1.ModuleReferences);
    }

    [Fact]
    public void DomainUnloadWorksOnce()
    {
        int references = Module1.ModuleReferences;
        // One extra reference gives the unload something to release; the second call must change
        // nothing.
        Module1.ModuleReferences = references + 1;
        Module1.DomainUnload(null, EventArgs.Empty);
        Module1.DomainUnload(null, EventArgs.Empty);
        Assert.Equal(references, Module1.ModuleReferences);
        Assert.Equal(1, Module1.uninitialized);
        Assert.False(Module1.IsLockCreated());
        // Resets the flag so the shared module state looks unloaded-free for later tests.
        Module1.uninitialized = 0;
    }
}
