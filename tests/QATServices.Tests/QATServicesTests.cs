/*
 * Tests drive Module1's quick access toolbar, undo and redo history, application menu, frame,
 * colour theme, plug-in loader, welcome screen, resource strings and module start-up and unload
 * against a native host library. The hs_ imports put state into that host, such as resource
 * strings, an undo stack, a theme, focus and actions, and read back counters so each test can see
 * what Module1 did there. Several native structs carry a GCHandle pointer in their first 8 bytes,
 * which the tests write directly and read back through Target. The ComponentManager toolbar, the
 * host history, an environment variable and Console.Error are shared by all tests, so parallel
 * runs are turned off.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using AssemblyLoader;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;
using QATServices;
using WPFCustomControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A plug-in whose entry fails, for the loader's error path.</summary>
public static class ThrowingPlugin
{
    /// <summary>
    /// The loader reaches this entry when the test assembly is copied into a plug-in folder as
    /// Plugin.dll, and its message shows up in the standard-error text that
    /// AssemblyLoader_ReportsThrowingEntry checks.
    /// </summary>
    public static void AssemblyMain() { throw new InvalidOperationException("plug-in failed"); }
}

/// <summary>
/// Marked unsafe because tests pass the addresses of native structs to Module1 and read or write
/// their first 8 bytes as a GCHandle pointer.
/// </summary>
public unsafe class QATServicesTests
{
    /// <summary>
    /// On Linux the runtime resolves this name to libnativehost.so, which the ATL loader test also
    /// copies into its plug-in folder.
    /// </summary>
    const string Lib = "nativehost";
    /// <summary>
    /// Strings go to the host as UTF-16 pointers, so placeholders such as %s reach the host
    /// unchanged.
    /// </summary>
    [DllImport(Lib)] static extern void hs_set_resource(int id, [MarshalAs(UnmanagedType.LPWStr)] string text);
    [DllImport(Lib)] static extern void hs_push_undo([MarshalAs(UnmanagedType.LPWStr)] string text);
    [DllImport(Lib)] static extern void hs_clear_history();
    [DllImport(Lib)] static extern int hs_undo_count();
    [DllImport(Lib)] static extern int hs_redo_count();
    [DllImport(Lib)] static extern int hs_theme();
    [DllImport(Lib)] static extern void hs_host_changes_theme(int theme);
    /// <summary>
    /// The returned pointer goes into Module1.pApp, and hs_app_refreshes counts the refreshes made
    /// on that same app.
    /// </summary>
    [DllImport(Lib)] static extern MaxApp.Application* hs_create_app();
    [DllImport(Lib)] static extern int hs_app_refreshes(MaxApp.Application* app);
    [DllImport(Lib)] static extern int hs_maximized();
    [DllImport(Lib)] static extern void hs_set_focus(IntPtr window);
    [DllImport(Lib)] static extern IntPtr hs_add_action(int table, int id);
    [DllImport(Lib)] static extern int hs_action_runs(int table, int id);

    /// <summary>
    /// Reads the slot's first 8 bytes as a handle pointer and returns its target. A zero slot makes
    /// FromIntPtr throw, so a null result means a live handle whose target is null.
    /// </summary>
    static object Target(void* slot) => GCHandle.FromIntPtr(new IntPtr(*(long*)slot)).Target;
    /// <summary>
    /// Every item must be a RibbonItem or the cast throws InvalidCastException.
    /// </summary>
    static string[] Texts(IEnumerable items) => items.Cast<RibbonItem>().Select(i => (string)i.Text).ToArray();

    /// <summary>
    /// Points Loader.FolderVariable at the folder, captures standard error, runs the loader through
    /// create and shutdown, and returns the captured text; an empty string means nothing was
    /// reported.
    /// </summary>
    static string RunLoader(string folder)
    {
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable(Loader.FolderVariable, folder);
        TextWriter error = Console.Error;
        StringWriter text = new StringWriter();
        // Redirected before the loader is created, so anything written during loading lands in the
        // returned text.
        Console.SetError(text);
        MaxApp.ManagedAssemblyLoader loader;
        try
        {
            Module1.CreateAssemblyLoader(&loader);
            Module1.SetShowMessageOnError(&loader, false);
            Module1.ShutDownAssemblyLoader(&loader);
            // Shutdown must leave the handle in the slot with a null target.
            Assert.Null(Target(&loader));
        }
        finally
        {
            // Restored in finally so a failed assert does not leave standard error redirected or
            // the folder variable set for later tests.
            Console.SetError(error);
            Environment.SetEnvironmentVariable(Loader.FolderVariable, null);
        }
        return text.ToString();
    }

    [Fact]
    public void AddQuickAccessCommand_MakesHistoryAndActionButtons()
    {
        // The toolbar is shared, so it is cleared first and the count of 2 below covers only the
        // two items added here.
        ComponentManager.QuickAccessToolBar.Items.Clear();
        // Registers action 40006 in table 0, the same id and table passed to AddQuickAccessCommand
        // and later read by hs_action_runs.
        hs_add_action(0, 40006);
        // The kind of item returned depends on the command: Save yields a RibbonButton and Undo a
        // ToolBarHistoryButton with an UndoCommandHandler whose enabled state follows the handler.
        RibbonButton save = (RibbonButton)Module1.AddQuickAccessCommand(Module1.GetHostServices(), QuickAccessStandardCommands.SaveButton, 40006, 0);
        ToolBarHistoryButton undo = (ToolBarHistoryButton)Module1.AddQuickAccessCommand(Module1.GetHostServices(), QuickAccessStandardCommands.UndoButton, 40015, 0);
        Assert.IsType<UndoCommandHandler>(undo.CommandHandler);
        Assert.True(undo.EnableUsingCommandHandler);
        Assert.Equal(2, Module1.GetQuickAccessItemCount(Module1.GetHostServices()));
        Assert.True(save.CommandHandler.CanExecute(null));
        // One Execute runs the host action once, so its run count goes from 0 to 1.
        save.CommandHandler.Execute(null);
        Assert.Equal(1, hs_action_runs(0, 40006));
    }

    [Fact]
    public void OnQuickAccessItemsChanged_SetsUpAndReleasesHistoryButtons()
    {
        // Attached only for this test and removed in finally, so later additions to the shared
        // toolbar do not reach the handler.
        ComponentManager.QuickAccessToolBar.Items.CollectionChanged += Module1.OnQuickAccessItemsChanged;
        try
        {
            // Adding an item whose Id is RedoButton makes the handler attach a RedoCommandHandler,
            // and removing it sets CommandHandler back to null.
            ToolBarHistoryButton redo = new ToolBarHistoryButton { Id = "RedoButton" };
            ComponentManager.QuickAccessToolBar.Items.Add(redo);
            Assert.IsType<RedoCommandHandler>(redo.CommandHandler);
            ComponentManager.QuickAccessToolBar.Items.Remove(redo);
            Assert.Null(redo.CommandHandler);
        }
        finally
        {
            ComponentManager.QuickAccessToolBar.Items.CollectionChanged -= Module1.OnQuickAccessItemsChanged;
        }
    }

    [Fact]
    public void History_ListsStepsAndGoesToTheChosenOne()
    {
        // Starts from an empty history; resource 20883 holds the format, and the three pushes
        // leave Rotate on top.
        hs_clear_history();
        hs_set_resource(20883, "Undo %s");
        foreach (string step in new[] { "Create", "Move", "Rotate" })
            hs_push_undo(step);
        ToolBarHistoryButton undo = new ToolBarHistoryButton(), redo = new ToolBarHistoryButton();
        Module1.SetUpUndoButton(undo);
        Module1.SetUpRedoButton(redo);
        // The tooltip fills the format with the newest step, giving "Undo Rotate".
        new TooltipOpenedEventReceiver().OnTooltipOpened(undo, EventArgs.Empty);
        Assert.Equal("Undo Rotate", undo.ToolTip);

        // The list runs newest first. Executing entry 1 ("Undo Move") undoes both Rotate and Move,
        // so one undo step (Create) remains, and closing the drop-down sets ItemsSource to null.
        Module1.OnUndoDropDownOpening(undo, EventArgs.Empty);
        Assert.Equal(new[] { "Undo Rotate", "Undo Move", "Undo Create" }, Texts(undo.ItemsSource));
        undo.CommandHandler.Execute(((IList)undo.ItemsSource)[1]);
        Module1.OnUndoDropDownClosed(undo, EventArgs.Empty);
        Assert.Null(undo.ItemsSource);
        Assert.Equal(1, hs_undo_count());

        // Redo entries are plain step names, next redo first. Passing the button itself as the
        // parameter redoes one step: undo count goes from 1 to 2 and redo count from 2 to 1.
        Module1.OnRedoDropDownOpening(redo, EventArgs.Empty);
        Assert.Equal(new[] { "Move", "Rotate" }, Texts(redo.ItemsSource));
        redo.CommandHandler.Execute(redo);
        Assert.Equal(2, hs_undo_count());
        Assert.Equal(1, hs_redo_count());
    }

    [Fact]
    public void History_EmptyGivesEmptyDropDown_NonItemParameterThrows()
    {
        // With no history the drop-down gets an empty collection rather than null, and the tooltip
        // stays null.
        hs_clear_history();
        ToolBarHistoryButton undo = new ToolBarHistoryButton();
        Module1.SetUpUndoButton(undo);
        Module1.OnUndoDropDownOpening(undo, EventArgs.Empty);
        Assert.NotNull(undo.ItemsSource);
        Assert.Empty(undo.ItemsSource);
        new TooltipOpenedEventReceiver().OnTooltipOpened(undo, EventArgs.Empty);
        Assert.Null(undo.ToolTip);
        // A string parameter is neither a list item nor the button, and the handler throws
        // InvalidCastException on it.
        Assert.Throws<InvalidCastException>(() => undo.CommandHandler.Execute("not an item"));
    }

    [Fact]
    public void ApplicationMenu_AndRecentDocuments()
    {
        // Called with null, it hides the recent-documents button and selects the Recent list type.
        Module1.ConfigureApplicationMenu(null);
        Assert.False(ComponentManager.ApplicationMenu.RecentDocumentsButton.IsVisible);
        Assert.Equal(DocumentListType.Recent, ComponentManager.ApplicationMenu.DocumentListType);
        // The list is put behind a GCHandle in the native struct's first 8 bytes, the layout
        // Target reads; FreeRecentDocumentList later zeroes that slot.
        MaxApp.RecentDocumentList list = new MaxApp.RecentDocumentList { "first.doc", "second.doc", "third.doc" };
        MaxApp.ApplicationRecentDocumentList native;
        *(long*)&native = (long)GCHandle.ToIntPtr(GCHandle.Alloc(list));
        // With three entries and a maximum of 2, two remain and list[0] is "third.doc", the last
        // one added.
        Module1.SetMaximumRecentDocumentCount(&native, 2);
        Assert.Equal(2, Module1.GetMaximumRecentDocumentCount(&native));
        Assert.Equal(2, Module1.GetRecentDocumentCount(&native));
        Assert.Equal("third.doc", list[0]);
        MaxApp.ApplicationMenuBuilder builder;
        *(long*)&builder = (long)GCHandle.ToIntPtr(GCHandle.Alloc(null));
        Module1.SetRecentDocumentList(&builder, &native);
        Assert.Same(list, Target(&builder));
        Module1.FreeRecentDocumentList(&native);
        Assert.Equal(0L, *(long*)&native);
    }

    [Fact]
    public void FrameServices()
    {
        // The window handle round-trips as the raw pointer value 0x1234.
        Module1.SetApplicationWindow(null, (HWND__*)0x1234);
        Assert.Equal(0x1234L, (long)Module1.GetApplicationWindow(null));
        ComponentManager.AreKeyTipsVisible = true;
        Assert.True(Module1.AreKeyTipsVisible(null));
        Module1.MaximizeWindow(null);
        Assert.Equal(1, hs_maximized());
        // The info-center window is the toolbar host's Handle; focus counts only when the host's
        // focused window equals it, so 0x55 gives true and 0x66 false.
        ComponentManager.InfoCenterToolBarHost = new InfoCenterToolBarHost { Handle = new IntPtr(0x55) };
        Assert.Equal(0x55L, (long)Module1.GetInfoCenterWindow(null));
        hs_set_focus(new IntPtr(0x55));
        Assert.True(Module1.InfoCenterHasFocus(null));
        hs_set_focus(new IntPtr(0x66));
        Assert.False(Module1.InfoCenterHasFocus(null));
    }

    [Fact] // also a theme neither dark nor light
    public void ColorTheme_SetByCallAndByHostChange()
    {
        // pApp is set first because the theme calls reach this app, as its refresh count shows.
        MaxApp.Application* app = hs_create_app();
        Module1.pApp = app;
        // Dark sets the Dark theme and host theme 0. A host change to 1 switches to Light, and
        // value 7 leaves Light and host theme 1 unchanged; the refresh count reaches 3 over these
        // three steps.
        Module1.SetColorTheme(null, IColorManager.AppFrameColorTheme.DarkTheme);
        Assert.Same(Autodesk.Internal.Windows.Themes.Dark, ComponentManager.CurrentTheme);
        Assert.Equal(0, hs_theme());
        Module1.SubscribeToColorThemeChanges();
        hs_host_changes_theme(1);
        Assert.Same(Autodesk.Internal.Windows.Themes.Light, ComponentManager.CurrentTheme);
        Module1.SetColorTheme(null, (IColorManager.AppFrameColorTheme)7);
        Assert.Same(Autodesk.Internal.Windows.Themes.Light, ComponentManager.CurrentTheme);
        Assert.Equal(1, hs_theme());
        Assert.Equal(3, hs_app_refreshes(app));
    }

    [Fact]
    public void AssemblyLoader_LoadsAtlAndRunsItsEntry()
    {
        // Fixed temp folder with overwrite on copy, so reruns reuse it. Empty standard error plus
        // ATL among loaded assemblies shows the plug-in loaded and its entry ran.
        string folder = Path.Combine(Path.GetTempPath(), "qat-plugins-atl");
        Directory.CreateDirectory(folder);
        foreach (string file in new[] { "ATL.dll", "libnativehost.so" })
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(ThrowingPlugin).Assembly.Location), file), Path.Combine(folder, file), true);
        Assert.Equal("", RunLoader(folder));
        Assert.Contains(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "ATL");
    }

    [Fact] // an entry that throws, reported on standard error
    public void AssemblyLoader_ReportsThrowingEntry()
    {
        string folder = Path.Combine(Path.GetTempPath(), "qat-plugins-throwing");
        Directory.CreateDirectory(folder);
        // Copying the test assembly itself lets the loader find ThrowingPlugin; the report reads
        // "Type.Method failed: message".
        File.Copy(typeof(ThrowingPlugin).Assembly.Location, Path.Combine(folder, "Plugin.dll"), true);
        Assert.Contains("ThrowingPlugin.AssemblyMain failed: plug-in failed", RunLoader(folder));
    }

    [Fact]
    public void WelcomeScreen_ShownOnlyWhenTheSettingSaysSo()
    {
        // The manager starts zeroed, so a slot still 0 after the call means no window was created.
        WelcomeScreenWindow.SettingsFile = Path.GetTempFileName();
        MaxApp.WelcomeScreenManager manager = default;
        File.WriteAllText(WelcomeScreenWindow.SettingsFile, "ShowAtStartup=false\n");
        Module1.ShowWelcomeScreenAtStartup(&manager, (HWND__*)0x42);
        Assert.Equal(0L, *(long*)&manager);
        File.WriteAllText(WelcomeScreenWindow.SettingsFile, "ShowAtStartup=true\n");
        // With the setting true, the slot holds a handle to a visible window owned by 0x42.
        Module1.ShowWelcomeScreenAtStartup(&manager, (HWND__*)0x42);
        WelcomeScreenWindow window = (WelcomeScreenWindow)Target(&manager);
        Assert.True(window.IsVisible);
        Assert.Equal(new IntPtr(0x42), window.Owner);
    }

    [Fact]
    public void LoadResourceString_ReadsTheHostsString()
    {
        hs_set_resource(181, "Layout error");
        Assert.Equal("Layout error", Module1.LoadResourceString(181));
        // An unknown id gives an empty string, not null.
        Assert.Equal("", Module1.LoadResourceString(99999));
    }

    /// <summary>
    /// A static counter, because the exit hook is a static function passed by address.
    /// </summary>
    static int exits;
    static void CountExit() { exits++; }

    [Fact]
    public void ModuleLife_StartedOnceAndUnloadsOnce()
    {
        // Start-up has already finished by the time tests run, so all three stages read Completed.
        Assert.Equal(CrtImplementationDetails.Progress.State.Completed, Module1.ExitProgress);
        Assert.Equal(CrtImplementationDetails.Progress.State.Completed, Module1.RegisterProgress);
        Assert.Equal(CrtImplementationDetails.Progress.State.Completed, Module1.UnloadProgress);
        Assert.True(Module1.UnloadHooked);
        Assert.True(Module1.IsLockCreated());
        Module1._atexit_m_appdomain(&CountExit);
        // The registered exit function runs on the first unload only; the second call leaves exits
        // and ExitSignaled at 1.
        Module1.OnDomainUnload(null, EventArgs.Empty);
        Module1.OnDomainUnload(null, EventArgs.Empty);
        Assert.Equal(1, exits);
        Assert.Equal(1, Module1.ExitSignaled);
    }

    [Fact] // the branches of IsSafeToInitialize, and a failed start named by its stage
    public void IsSafeToInitialize_Branches_AndFailedStart()
    {
        // Both reasons are module-wide statics, saved here and restored in finally.
        uint dllmain = Module1.__native_dllmain_reason, vcclrit = Module1.__native_vcclrit_reason;
        bool Safe(uint d, uint v) { Module1.__native_dllmain_reason = d; Module1.__native_vcclrit_reason = v; return Module1.IsSafeToInitialize(); }
        try
        {
            // Reason pairs tried: (max, max), (1, 5) and (2, max) return true; (1, max) and (0,
            // max) return false.
            Assert.True(Safe(uint.MaxValue, uint.MaxValue));
            Assert.True(Safe(1, 5));
            Assert.False(Safe(1, uint.MaxValue));
            Assert.False(Safe(0, uint.MaxValue));
            Assert.True(Safe(2, uint.MaxValue));
            // Leaves the pair at (1, max), a false case, so Initialize throws with a message
            // naming the native initialization stage.
            Safe(1, uint.MaxValue);
            CrtImplementationDetails.LanguageSupport support;
            Module1.CreateLanguageSupport(&support);
            string message = null;
            try { Module1.Initialize(&support); }
            catch (CrtImplementationDetails.ModuleLoadException ex) { message = ex.Message; }
            // Runs after the catch whether or not Initialize threw.
            Module1.DestroyLanguageSupport(&support);
            Assert.Contains("native initialization", message);
        }
        finally
        {
            Module1.__native_dllmain_reason = dllmain;
            Module1.__native_vcclrit_reason = vcclrit;
        }
    }

    [Fact] // the branches of IsInitializationNeeded
    public void IsInitializationNeeded_Branches()
    {
        // Process flag, domain flag and startup state are statics, saved and restored the same
        // way.
        bool process = Module1.ProcessStarted, domain = Module1.DomainStarted;
        __enative_startup_state state = Module1.__native_startup_state;
        bool Needed(bool p, bool d, __enative_startup_state s) { Module1.ProcessStarted = p; Module1.DomainStarted = d; Module1.__native_startup_state = s; return Module1.IsInitializationNeeded(); }
        try
        {
            // Cases: (false, true, initialized) and (true, false, uninitialized) need
            // initialization; (true, false, initialized) and (true, true, uninitialized) do not.
            Assert.True(Needed(false, true, __enative_startup_state.__initialized));
            Assert.True(Needed(true, false, __enative_startup_state.__uninitialized));
            Assert.False(Needed(true, false, __enative_startup_state.__initialized));
            Assert.False(Needed(true, true, __enative_startup_state.__uninitialized));
        }
        finally
        {
            Module1.ProcessStarted = process;
            Module1.DomainStarted = domain;
            Module1.__native_startup_state = state;
        }
    }
}
