/*
 * Drives both plug-in parts in the order a host would. It reports their module start, creates a
 * main window and hands it to the frame, registers action items and adds the five standard toolbar
 * buttons, starts the assembly loader, runs the checks the command line asks for, and shuts the
 * loader down. Both parts define a global Module1, so each is reached through its own extern
 * alias. Every call uses the raw native signatures, so script values are read through pointers at
 * fixed byte offsets.
 */
extern alias ATL;
extern alias QAT;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;
using Bridge = ATL::Module1;
using Frame = QAT::Module1;

/// <summary>
/// Plays the host application for both plug-in parts: their module start, the frame and toolbar,
/// the assembly loader that starts the script bridge, the calls of both parts on the values of the command line,
/// and the shut-down.
/// </summary>
internal static unsafe class Program
{
    /// <summary>
    /// The native host library that supplies windows, the undo stack, resources and action items
    /// for both parts.
    /// </summary>
    const string Lib = "nativehost";
    [DllImport(Lib)] static extern ATL::HWND__* nh_create_window(int x, int y, int w, int h);
    [DllImport(Lib)] static extern int IsWindowEnabled(ATL::HWND__* hwnd);
    [DllImport(Lib)] static extern void hs_set_resource(int id, [MarshalAs(UnmanagedType.LPWStr)] string text);
    [DllImport(Lib)] static extern void hs_push_undo([MarshalAs(UnmanagedType.LPWStr)] string text);
    [DllImport(Lib)] static extern int hs_undo_count();
    [DllImport(Lib)] static extern int hs_redo_count();
    [DllImport(Lib)] static extern IntPtr hs_add_action(int table, int id);

    const string Usage = "usage: Example [--type NAME] [--enum ENUMTYPE MEMBER...] [--undo STEP...] [--back N]";

    /// <summary>
    /// Returns 2 for a malformed command line and 0 otherwise; exceptions from the checks are not
    /// caught here.
    /// </summary>
    static int Main(string[] args)
    {
        var options = new Dictionary<string, List<string>>();
        List<string> current = null;
        foreach (string arg in args)
        {
            // Each "--name" starts a new value list, and later words go into it; for example
            // "--undo a b --back 2" gives --undo [a, b] and --back [2]. A repeated option replaces
            // its earlier list.
            if (arg.StartsWith("--", StringComparison.Ordinal))
                options[arg] = current = new List<string>();
            else if (current != null)
                current.Add(arg);
            else
            {
                // A value before any option has no list to join, so the run stops here with the
                // usage text.
                Console.Error.WriteLine(Usage);
                return 2;
            }
        }
        // An absent option reads as an empty list, so the checks below simply do nothing.
        List<string> Option(string name) => options.TryGetValue(name, out List<string> values) ? values : new List<string>();

        Console.WriteLine($"module start: ATL initialized={Bridge.initialized}, QATServices unload hooked={Frame.UnloadHooked}");

        // The frame needs the application window before buttons are added.
        ATL::HWND__* mainWindow = nh_create_window(0, 0, 1280, 800);
        Frame.SetApplicationWindow(Frame.GetHostServices(), (QAT::HWND__*)mainWindow);
        // Action items are registered in table 0 under the same ids the New, Open and Save buttons
        // are then given.
        foreach (int id in new[] { 40004, 40003, 40006 })
            hs_add_action(0, id);
        Frame.AddQuickAccessCommand(Frame.GetHostServices(), QAT::QATServices.QuickAccessStandardCommands.NewButton, 40004, 0);
        Frame.AddQuickAccessCommand(Frame.GetHostServices(), QAT::QATServices.QuickAccessStandardCommands.OpenButton, 40003, 0);
        Frame.AddQuickAccessCommand(Frame.GetHostServices(), QAT::QATServices.QuickAccessStandardCommands.SaveButton, 40006, 0);
        // The undo button is kept because the --undo check drives its drop-down and command
        // handler.
        var undo = (ToolBarHistoryButton)Frame.AddQuickAccessCommand(Frame.GetHostServices(), QAT::QATServices.QuickAccessStandardCommands.UndoButton, 40015, 0);
        Frame.AddQuickAccessCommand(Frame.GetHostServices(), QAT::QATServices.QuickAccessStandardCommands.RedoButton, 40016, 0);
        // Reads the window back through the frame to show that it kept the handle it was given.
        Console.WriteLine($"frame: application window set={Frame.GetApplicationWindow(null) == (QAT::HWND__*)mainWindow}, toolbar items={Frame.GetQuickAccessItemCount(null)}");

        // Loader reads this variable only in its constructor, so it has to be set before
        // CreateAssemblyLoader runs. A value that is already set takes precedence over the default
        // plugins folder.
        if (Environment.GetEnvironmentVariable(AssemblyLoader.Loader.FolderVariable) == null)
            Environment.SetEnvironmentVariable(AssemblyLoader.Loader.FolderVariable, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "plugins"));
        QAT::MaxApp.ManagedAssemblyLoader loader;
        // The loader lives on this stack frame; the same address must be passed to
        // ShutDownAssemblyLoader.
        Frame.CreateAssemblyLoader(&loader);
        // The bridge's class-wrapper registry is non-null exactly while its assembly entry has run
        // and not been shut down.
        Console.WriteLine($"assembly loader: script bridge started={(ATL::MXS_dotNet.DotNetClassManaged.delegate_proxy_type.s_containers != null)}");

        foreach (string typeName in Option("--type"))
            ScriptClassAndControl(typeName);
        List<string> enumArgs = Option("--enum");
        // The first value names the enum type and the rest are members; "--enum T" alone passes an
        // empty member list, which the bridge rejects and CombineEnums reports.
        if (enumArgs.Count > 0)
            CombineEnums(enumArgs[0], enumArgs.GetRange(1, enumArgs.Count - 1));
        List<string> steps = Option("--undo");
        if (steps.Count > 0)
            History(steps, undo, int.Parse(Option("--back").Count > 0 ? Option("--back")[0] : "1"));

        Frame.ShutDownAssemblyLoader(&loader);
        Console.WriteLine($"shut down: script bridge stopped={(ATL::MXS_dotNet.DotNetClassManaged.delegate_proxy_type.s_containers == null)}");
        return 0;
    }

    /// <summary>
    /// Copies the text into unmanaged memory as an ANSI string for calls that take a char pointer.
    /// </summary>
    static sbyte* Ansi(string text) => (sbyte*)Marshal.StringToHGlobalAnsi(text);

    /// <summary>
    /// Reads the int at byte 8 of a script value; class wrappers hold 16 there and object wrappers
    /// 17.
    /// </summary>
    static int Kind(ATL::Value* value) => *(int*)((long)value + 8);

    /// <summary>
    /// The wrapper pointer sits at byte 16 of the script value, and the bridge returns the managed
    /// object it holds.
    /// </summary>
    static object WrappedObject(ATL::Value* value) => Bridge.DotNetObjectManagedGetObject(*(ATL::MXS_dotNet.DotNetObjectManaged**)((long)value + 16));

    static void ScriptClassAndControl(string typeName)
    {
        // Null when no type has this name.
        ATL::Value* cls = Bridge.DotNetClassFromTypeName(Ansi(typeName));
        if (cls == null)
        {
            Console.WriteLine($"script class for {typeName}: none (unknown type)");
        }
        else
        {
            // The class wrapper's pointer is also at byte 16, and it yields the wrapped Type.
            Type type = Bridge.DotNetClassManagedGetType(*(ATL::MXS_dotNet.DotNetClassManaged**)((long)cls + 16));
            // Looking the name up a second time should return the same wrapper, because the bridge
            // keeps one wrapper per type.
            Console.WriteLine($"script class for {typeName}: kind {Kind(cls)}, type {type.AssemblyQualifiedName}, same wrapper again={Bridge.DotNetClassFromTypeName(Ansi(typeName)) == cls}");
            var sb = new StringBuilder();
            // False when the type has no public constructor; otherwise sb holds one line per
            // constructor, sorted by ConstructorInfoSorter.
            Console.WriteLine(Bridge.ShowConstructors(type, sb) ? $"constructors:\n{sb.ToString().TrimEnd()}" : "constructors: none public");
        }

        // The host window object is allocated with the bridge's own allocator, and the bridge
        // expects a GC handle in the int at byte 188.
        var host = (ATL::MXS_dotNet.mxsCDotNetHostWnd*)Bridge.@new((uint)sizeof(ATL::MXS_dotNet.mxsCDotNetHostWnd));
        *(int*)((long)host + 188) = (int)(IntPtr)GCHandle.Alloc(null);
        ATL::HWND__* parent = nh_create_window(100, 100, 400, 300);
        try
        {
            // Control id 1001, placed at (10,10) with size 200 by 30 inside the parent window.
            if (!Bridge.HostWindowCreate(host, parent, 1001, 10, 10, 200, 30, Ansi(typeName), null, 0))
            {
                Console.WriteLine($"host window for {typeName}: not created (no type with a public parameterless constructor)");
                return;
            }
        }
        catch (InvalidCastException)
        {
            // Thrown when the named type can be built but is not a control.
            Console.WriteLine($"host window for {typeName}: not created (no control)");
            return;
        }
        // The created child window's handle is at byte 32 of the host object.
        ATL::HWND__* window = *(ATL::HWND__**)((long)host + 32);
        int* rect = stackalloc int[4];
        Bridge.GetWindowRect(window, (ATL::tagRECT*)rect);
        Console.Write($"host window: control {WrappedObject(Bridge.HostWindowGetValue(host)).GetType().FullName} at ({rect[0]},{rect[1]})-({rect[2]},{rect[3]}), child of host window={Bridge.GetParent(window) == parent}");
        // Disabling and enabling go through the host object; reading the child window's state
        // shows that it follows.
        Bridge.DisableHostWindow((ATL::CWnd*)host);
        Console.Write($", disabled: enabled={IsWindowEnabled(window) != 0}");
        Bridge.EnableHostWindow((ATL::CWnd*)host);
        Console.WriteLine($", enabled again: enabled={IsWindowEnabled(window) != 0}");
        // Destroys the control window and clears the handle at byte 32.
        Bridge.HostWindowDestruct((ATL::Microsoft.VisualC.MFC.CWinFormsControl*)host);
    }

    static void CombineEnums(string enumTypeName, List<string> members)
    {
        // An unknown type name gives null, so Enum.Parse throws ArgumentNullException, which is an
        // ArgumentException and is caught below.
        Type enumType = Bridge.GetTypeFromName(Ansi(enumTypeName));
        var values = new IntPtr[members.Count];
        try
        {
            for (int i = 0; i < values.Length; i++)
                values[i] = (IntPtr)Bridge.GetMxsContainerForObject(Enum.Parse(enumType, members[i], true));
            // Pinning gives the bridge a stable Value** list for the duration of the call.
            fixed (IntPtr* list = values)
            {
                // For example, AnchorStyles with Top and Left combines to Top, Left = 5.
                object combined = WrappedObject(Bridge.dotNet_combineEnums_cf((ATL::Value**)list, values.Length));
                Console.WriteLine($"combineEnums {string.Join(" ", members)}: {combined} = {Convert.ToInt64(combined)}");
            }
        }
        catch (Exception ex) when (ex is ArgumentException || ex is System.Reflection.TargetParameterCountException)
        {
            // Covers an unknown type or member and an empty member list, which the bridge rejects
            // with TargetParameterCountException.
            Console.WriteLine($"combineEnums {enumTypeName} {string.Join(" ", members)}: error: {ex.Message}");
        }
    }

    static void History(List<string> steps, ToolBarHistoryButton undo, int back)
    {
        hs_set_resource(20883, "Undo %s");
        // Steps are pushed in command-line order, so the last one is the most recent.
        foreach (string step in steps)
            hs_push_undo(step);
        // Calling the opening handler directly fills the button's ItemsSource from the host's undo
        // stack.
        Frame.OnUndoDropDownOpening(undo, EventArgs.Empty);
        var items = (IList)undo.ItemsSource;
        var texts = new List<string>();
        foreach (RibbonItem item in items)
            texts.Add((string)item.Text);
        Console.WriteLine($"undo drop-down: {string.Join(" | ", texts)}");
        // back must be at least 1; a value larger than the list picks the last item, and the
        // command handler undoes as many steps as that item stands for.
        undo.CommandHandler.Execute(items[Math.Min(back, items.Count) - 1]);
        Frame.OnUndoDropDownClosed(undo, EventArgs.Empty);
        Console.WriteLine($"back {back} step(s): {hs_undo_count()} undo step(s) left, {hs_redo_count()} to redo");
    }
}
