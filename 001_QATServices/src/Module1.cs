/*
 * Connects a native host to its managed ribbon interface. Native structures keep a GCHandle in
 * their first eight bytes, and paired Init, Assign, Get and Free methods create, retarget, read
 * and release those handles, so managed objects such as recent document lists, ribbon items and
 * the assembly loader stay reachable from native code. Host service calls go to
 * Autodesk.Windows.ComponentManager. The quick access toolbar gets standard buttons, and the undo
 * and redo drop-downs are rebuilt from the host's undo manager each time they open. The static
 * constructor runs start-up through InitializeModule, which records progress and names the failing
 * stage in a handle slot, and OnDomainUnload runs the exit callbacks once.
 */
using System;
using System.Windows.Markup;
using System.Windows;
using System.Xml;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows.Forms;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;
using WPFCustomControls;
using QATServices;
using System.Windows.Input;
using System.Windows.Media;
using MaxSDK.Util;
using AssemblyLoader;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps this static at one address, so native code can hold a pointer to
    /// it. It moves from Uninitialized to Started to Completed around the default domain step in
    /// InitializeModule.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State InitProgress;

    /// <summary>
    /// Set to true once InitializeModule has registered the unload handler.
    /// </summary>
    [FixedAddressValueType]
    internal static bool UnloadHooked;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State ExitProgress;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State RegisterProgress;

    /// <summary>
    /// Holds 0 or 1. OnDomainUnload swaps in 1 atomically, so only the first unload notification
    /// runs the exit callbacks.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitSignaled;

    /// <summary>
    /// Counts unload registrations. OnDomainUnload does nothing while this is zero, so
    /// ResetUnloadRegistrations turns that handler off.
    /// </summary>
    [FixedAddressValueType]
    internal static int UnloadRegistrations;

    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State UnloadProgress;

    /// <summary>
    /// Capacity of the app domain exit list in pointer slots. It is set to 32 because 256 bytes are
    /// allocated at 8 bytes per pointer.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start and end of the app domain exit list. Both are set to the same encoded pointer, so the
    /// list starts empty.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static void** __onexitbegin_app_domain;

    [FixedAddressValueType]
    internal unsafe static void** __onexitend_app_domain;

    /// <summary>
    /// Number of references to the shared lock object. The lock is made when the first reference is
    /// added and destroyed when the count returns to zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int LockDepth;

    /// <summary>
    /// Raw GCHandle value for the lock object, or null when no lock exists. GetLock, SetLock and
    /// DestroyLock are the only methods that touch the handle behind it.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static void* LockHandle;

    [DebuggerStepThrough]
    internal unsafe static void FreeManagedObjectRoot(ManagedObjectRoot* d)
    {
        // Reads the handle stored in the first eight bytes of the native root. The slot must hold
        // a handle allocated earlier. Freeing releases the managed object, and zeroing the slot
        // records that no handle is held.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)d = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeRecentDocumentListRoot(RecentDocumentListRoot* d)
    {
        // Same free-and-zero pattern as FreeManagedObjectRoot, applied to a recent document list
        // root.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)d = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeImageSourceRoot(ImageSourceRoot* d)
    {
        // Same free-and-zero pattern, applied to an image source root.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)d = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeManagedItemRoot(ManagedItemRoot* d)
    {
        // Same free-and-zero pattern, applied to a managed item root.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)d = 0L;
    }

    internal unsafe static string LoadResourceString(int resourceId)
    {
        // The resource manager supplies both the module instance and the lookup. new string(char*)
        // copies the native text up to its terminating null, so the managed string does not depend
        // on the native buffer afterwards.
        ResourceManager* resMgr = getResMgr();
        HINSTANCE__* instance = GetResourceInstance(getResMgr());
        return new string(ResourceLoadString(resMgr, resourceId, instance));
    }

    internal static object LoadXamlFile(string aFilePath)
    {
        // An empty path or a missing file returns null without opening anything.
        if (!string.IsNullOrEmpty(aFilePath) && File.Exists(aFilePath))
        {
            object result = null;
            XmlTextReader xmlTextReader = new XmlTextReader(aFilePath);
            // DTDs are skipped and no resolver is set, so references to outside files in the XAML
            // are not fetched while reading.
            xmlTextReader.DtdProcessing = DtdProcessing.Ignore;
            xmlTextReader.XmlResolver = null;
            bool flag = false;
            try
            {
                try
                {
                    // On a parse error or any other exception, a message box shows the exception
                    // text formatted into a resource string, and result stays null.
                    result = XamlReader.Load(xmlTextReader);
                }
                catch (XamlParseException ex)
                {
                    System.Windows.MessageBox.Show(string.Format(LoadResourceString(180), ex.Message), LoadResourceString(181), MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                catch (Exception ex2)
                {
                    System.Windows.MessageBox.Show(string.Format(LoadResourceString(182), ex2.Message), LoadResourceString(183), MessageBoxButton.OK, MessageBoxImage.Hand);
                }

                // Both error paths fall through to here, so the reader is closed and the flag is
                // set whether or not loading succeeded.
                xmlTextReader.Close();
                flag = true;
            }
            finally
            {
                // The reader is disposed here only when an exception escaped the block above
                // before the flag was set.
                if (!flag)
                {
                    xmlTextReader.Dispose();
                }
            }

            xmlTextReader.Dispose();
            return result;
        }

        return null;
    }

    internal unsafe static void ConfigureApplicationMenu(MaxApp.ApplicationMenuBuilder* d)
    {
        // The builder pointer is not read. The application menu is changed directly: the open and
        // recent documents buttons and the group-by button are hidden, recent documents are
        // listed, and they are shown as an ordered list.
        Autodesk.Windows.ComponentManager.ApplicationMenu.OpenDocumentsButton.IsVisible = false;
        Autodesk.Windows.ComponentManager.ApplicationMenu.DocumentListType = DocumentListType.Recent;
        Autodesk.Windows.ComponentManager.ApplicationMenu.RecentDocumentsButton.IsVisible = false;
        Autodesk.Windows.ComponentManager.ApplicationMenu.IsDocumentGroupByButtonVisible = false;
        Autodesk.Windows.ComponentManager.ApplicationMenu.DocumentGroupBy = DocumentGroupBy.OrderedList;
    }

    internal unsafe static void SetRecentDocumentList(MaxApp.ApplicationMenuBuilder* d, MaxApp.ApplicationRecentDocumentList* list)
    {
        // Points the builder's handle at the same managed list that the native list structure
        // refers to, so both handles share one object.
        MaxApp.RecentDocumentList recentDocumentList = GetRecentDocumentList(list);
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = recentDocumentList;
    }

    [DebuggerStepThrough]
    internal unsafe static RecentDocumentListRoot* AssignRecentDocumentList(RecentDocumentListRoot* d, MaxApp.RecentDocumentList t)
    {
        // Retargets the existing handle without allocating a new one, and returns the root so
        // calls can be chained.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return d;
    }

    internal unsafe static ImageSource GetImageSource(ImageSourceRoot* d)
    {
        // The cast throws if the handle's target is some other type.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (ImageSource)gCHandle.Target;
    }

    internal unsafe static int GetMaximumRecentDocumentCount(MaxApp.ApplicationRecentDocumentList* d)
    {
        // The maximum count and the count read and write the managed list that the native
        // structure's handle refers to.
        return GetRecentDocumentList(d).MaximumCount;
    }

    internal unsafe static void SetMaximumRecentDocumentCount(MaxApp.ApplicationRecentDocumentList* d, int count)
    {
        GetRecentDocumentList(d).MaximumCount = count;
    }

    internal unsafe static int GetRecentDocumentCount(MaxApp.ApplicationRecentDocumentList* d)
    {
        return GetRecentDocumentList(d).Count;
    }

    internal unsafe static void DestroyNativeString(ManagedServices.NativeString* d)
    {
        // NativeString and CStr share a layout, so the host's string destructor is applied to it
        // directly.
        DestroyString((CStr*)d);
    }

    internal unsafe static MaxApp.RecentDocumentList GetRecentDocumentList(MaxApp.ApplicationRecentDocumentList* d)
    {
        // Reads the list from the native structure's handle slot. This read is shared by the count
        // accessors above and by SetRecentDocumentList.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (MaxApp.RecentDocumentList)gCHandle.Target;
    }

    internal unsafe static MaxApp.RecentDocumentList GetRootRecentDocumentList(RecentDocumentListRoot* d)
    {
        // Same read as GetRecentDocumentList, but from a RecentDocumentListRoot slot.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (MaxApp.RecentDocumentList)gCHandle.Target;
    }

    internal unsafe static void DestroyActionItemMap(stdext.ActionItemMap* d)
    {
        // The action item map is handed to the host as its hash table type to be destroyed.
        DestroyHashTable((stdext.ActionItemHashTable*)d);
    }

    internal unsafe static int GetQuickAccessItemCount(HostApplicationServicesImp* d)
    {
        // The host services pointer is not read. The count comes straight from the toolbar's
        // items.
        return Autodesk.Windows.ComponentManager.QuickAccessToolBar.Items.Count;
    }

    internal unsafe static void SetColorTheme(HostApplicationServicesImp* d, IColorManager.AppFrameColorTheme index)
    {
        // Only the dark and light values change the theme. Each one sets both the managed theme
        // and the host colour manager. Any other value leaves both alone.
        switch (index)
        {
            case IColorManager.AppFrameColorTheme.DarkTheme:
                Autodesk.Windows.ComponentManager.CurrentTheme = Autodesk.Internal.Windows.Themes.Dark;
                SetDarkTheme(GetColorTheme());
                break;
            case IColorManager.AppFrameColorTheme.LightTheme:
                Autodesk.Windows.ComponentManager.CurrentTheme = Autodesk.Internal.Windows.Themes.Light;
                SetLightTheme(GetColorTheme());
                break;
        }

        // pApp stays null until the host sets it, so a theme change that arrives earlier changes
        // the colours without refreshing the frame.
        if (pApp != null)
        {
            RefreshAppFrame(pApp);
        }
    }

    internal unsafe static HWND__* GetApplicationWindow(HostApplicationServicesImp* d)
    {
        // Converts between the managed IntPtr window handle and the native HWND pointer, in both
        // directions.
        return (HWND__*)Autodesk.Windows.ComponentManager.ApplicationWindow.ToPointer();
    }

    internal unsafe static void SetApplicationWindow(HostApplicationServicesImp* d, HWND__* hWnd)
    {
        Autodesk.Windows.ComponentManager.ApplicationWindow = new IntPtr(hWnd);
    }

    internal unsafe static bool AreKeyTipsVisible(HostApplicationServicesImp* d)
    {
        return Autodesk.Windows.ComponentManager.AreKeyTipsVisible;
    }

    internal unsafe static void InvalidateRibbon(HostApplicationServicesImp* d)
    {
        FrameworkElement ribbon = Autodesk.Windows.ComponentManager.Ribbon;
        // The ribbon may not exist yet, so the redraw request is skipped when it is null.
        if (null != ribbon)
            ribbon.InvalidateVisual();
    }

    internal unsafe static void MaximizeWindow(HostApplicationServicesImp* d)
    {
        MaximizeMainWindow();
    }

    internal unsafe static bool IsMainToolTipOpen(HostApplicationServicesImp* d)
    {
        // Returns false when the ribbon is missing or is not a MaxRibbonControl.
        MaxRibbonControl ribbon = Autodesk.Windows.ComponentManager.Ribbon as MaxRibbonControl;
        return null != ribbon && ribbon.IsMainToolTipOpen;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeManagedCallbackRoot(ManagedCallbackRoot* d)
    {
        // Same free-and-zero pattern, applied to a managed callback root.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)d = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static RibbonItemRoot* SetRibbonItem(RibbonItemRoot* d, RibbonItem t)
    {
        // Retargets the root's existing handle to the ribbon item and returns the root.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return d;
    }

    [DebuggerStepThrough]
    internal unsafe static RibbonItemRoot* InitRibbonItemRoot(RibbonItemRoot* d)
    {
        // Allocates a handle with no target, so the root owns a handle before any item is assigned
        // through SetRibbonItem.
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)d = (long)intPtr;
        return d;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeRibbonItemRoot(RibbonItemRoot* d)
    {
        // Same free-and-zero pattern, applied to a ribbon item root.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)d = 0L;
    }

    internal unsafe static RibbonItemRoot* InitRibbonItemRoot(RibbonItemRoot* d, RibbonItemRoot* r)
    {
        // The copy allocates its own handle to the same target as r. Freeing one root therefore
        // leaves the other root's handle valid.
        IntPtr intPtr = new IntPtr(*(long*)r);
        GCHandle gCHandle = (GCHandle)intPtr;
        IntPtr intPtr3 = (IntPtr)GCHandle.Alloc(gCHandle.Target);
        *(long*)d = (long)intPtr3;
        return d;
    }

    /// <summary>
    /// Nothing is set up here. The info center is only read through GetInfoCenterWindow.
    /// </summary>
    internal unsafe static void InitializeInfoCenter(InfoCenterHostImp* d)
    {
    }

    internal unsafe static HWND__* GetInfoCenterWindow(InfoCenterHostImp* d)
    {
        // Returns null when no info center toolbar host exists.
        return (null != Autodesk.Windows.ComponentManager.InfoCenterToolBarHost)
           ? (HWND__*)Autodesk.Windows.ComponentManager.InfoCenterToolBarHost.Handle.ToPointer()
           : null;
    }

    internal unsafe static bool InfoCenterHasFocus(InfoCenterHostImp* d)
    {
        // Compares native window pointers. When there is no host window, the comparison is against
        // null.
        HWND__* ptr = GetInfoCenterWindow(d);
        return GetFocus() == ptr;
    }

    internal unsafe static MaxApp.ManagedAssemblyLoader* CreateAssemblyLoader(MaxApp.ManagedAssemblyLoader* d)
    {
        // Stores a handle to a new Loader in the native structure. The loader lives until
        // ShutDownAssemblyLoader clears the target.
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(new Loader());
        *(long*)d = (long)intPtr;
        return d;
    }

    internal unsafe static void ShutDownAssemblyLoader(MaxApp.ManagedAssemblyLoader* d)
    {
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        ((Loader)gCHandle.Target).ShutDownAssemblies();
        gCHandle.Target = null;
    }

    internal unsafe static void SetShowMessageOnError(MaxApp.ManagedAssemblyLoader* d, bool value)
    {
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        if (null != gCHandle.Target)
        {
            ((Loader)gCHandle.Target).ShowMessageOnError = value;
        }
    }

    internal static void OnUndoDropDownClosed(object sender, EventArgs e)
    {
        // Clears the list when the drop-down closes, so each opening builds a fresh list from the
        // undo manager.
        ToolBarHistoryButton toolBarHistoryButton = (ToolBarHistoryButton)sender;
        if (toolBarHistoryButton != null)
        {
            toolBarHistoryButton.ItemsSource = null;
        }
    }

    internal unsafe static void OnUndoDropDownOpening(object sender, EventArgs e)
    {
        ToolBarHistoryButton toolBarHistoryButton = (ToolBarHistoryButton)sender;
        if (toolBarHistoryButton != null)
        {
            // Index 0 is checked first so that an empty undo history leaves an empty list. The
            // loop then adds formatted entries until a null description. For example, with two
            // undo entries, indices 0 and 1 are added, index 2 returns null, and the list has two
            // items.
            ObservableCollection<object> observableCollection = new ObservableCollection<object>();
            int num = 0;
            if (GetUndoDescription(getUndoMgr(), 0) != null)
            {
                do
                {
                    // Each raw description passes through the undo manager's formatter, using the
                    // format id given, before it becomes a drop-down item.
                    observableCollection.Add(new DropDownCommandItem(new string(FormatUndoDescription(getUndoMgr(), GetUndoDescription(getUndoMgr(), num), 20883))));
                    num++;
                }
                while (GetUndoDescription(getUndoMgr(), num) != null);
            }

            // Set after the list is complete, so the button binds to the finished collection.
            toolBarHistoryButton.ItemsSource = observableCollection;
        }
    }

    internal static void OnRedoDropDownClosed(object sender, EventArgs e)
    {
        // Mirror of the undo close handler: the redo list is dropped and rebuilt on the next
        // opening.
        ToolBarHistoryButton toolBarHistoryButton = (ToolBarHistoryButton)sender;
        if (toolBarHistoryButton != null)
        {
            toolBarHistoryButton.ItemsSource = null;
        }
    }

    internal unsafe static void OnRedoDropDownOpening(object sender, EventArgs e)
    {
        ToolBarHistoryButton toolBarHistoryButton = (ToolBarHistoryButton)sender;
        if (toolBarHistoryButton != null)
        {
            // Builds the list the same way as OnUndoDropDownOpening, but from the redo
            // descriptions and with a different format id.
            ObservableCollection<object> observableCollection = new ObservableCollection<object>();
            int num = 0;
            if (GetRedoDescription(getUndoMgr(), 0) != null)
            {
                do
                {
                    observableCollection.Add(new DropDownCommandItem(new string(FormatUndoDescription(getUndoMgr(), GetRedoDescription(getUndoMgr(), num), 20884))));
                    num++;
                }
                while (GetRedoDescription(getUndoMgr(), num) != null);
            }

            toolBarHistoryButton.ItemsSource = observableCollection;
        }
    }

    internal unsafe static QATActionItemCommand CreateActionItemCommand(ActionItem* pActionItem)
    {
        // Returns null when the host has no action item, so such a button gets no command handler.
        return (null != pActionItem)
           ? new QATActionItemCommand(pActionItem)
           : null;
    }

    internal static void SetUpUndoButton(ToolBarHistoryButton undoButton)
    {
        // The handler is assigned before its CanExecute is queried, so the starting enabled state
        // matches the undo history. EnableUsingCommandHandler then keeps the state in step with
        // the handler.
        UndoCommandHandler undoCommandHandler = new UndoCommandHandler(undoButton);
        undoButton.CommandHandler = undoCommandHandler;
        undoButton.IsEnabled = undoCommandHandler.CanExecute(undoButton);
        undoButton.EnableUsingCommandHandler = true;
        // The open and close handlers rebuild and drop the history list. OnQuickAccessItemsChanged
        // detaches them when the button leaves the toolbar.
        undoButton.DropDownClosed += OnUndoDropDownClosed;
        undoButton.DropDownOpening += OnUndoDropDownOpening;
    }

    internal static void SetUpRedoButton(ToolBarHistoryButton redoButton)
    {
        // Same set-up as SetUpUndoButton, with the redo handler and the redo drop-down events.
        RedoCommandHandler redoCommandHandler = new RedoCommandHandler(redoButton);
        redoButton.CommandHandler = redoCommandHandler;
        redoButton.IsEnabled = redoCommandHandler.CanExecute(redoButton);
        redoButton.EnableUsingCommandHandler = true;
        redoButton.DropDownClosed += OnRedoDropDownClosed;
        redoButton.DropDownOpening += OnRedoDropDownOpening;
    }

    internal unsafe static void InitializeQuickAccessToolBar()
    {
        // The theme callback is registered and the collection handler attached before any buttons
        // are added. The buttons added here already have a handler, so OnQuickAccessItemsChanged
        // leaves them as they are.
        SubscribeToColorThemeChanges();
        Autodesk.Windows.ComponentManager.QuickAccessToolBar.Items.CollectionChanged += OnQuickAccessItemsChanged;
        // Adds the standard commands in toolbar order: new, open, save, undo, redo. Each uses
        // table 0 and the action id given.
        AddQuickAccessCommand(GetHostServices(), QuickAccessStandardCommands.NewButton, 40004, 0);
        AddQuickAccessCommand(GetHostServices(), QuickAccessStandardCommands.OpenButton, 40003, 0);
        AddQuickAccessCommand(GetHostServices(), QuickAccessStandardCommands.SaveButton, 40006, 0);
        // AddQuickAccessCommand returns a ToolBarHistoryButton for the undo and redo commands,
        // which is what these casts rely on.
        ToolBarHistoryButton toolBarHistoryButton = (ToolBarHistoryButton)AddQuickAccessCommand(GetHostServices(), QuickAccessStandardCommands.UndoButton, 40015, 0);
        ToolBarHistoryButton toolBarHistoryButton2 = (ToolBarHistoryButton)AddQuickAccessCommand(GetHostServices(), QuickAccessStandardCommands.RedoButton, 40016, 0);
        if (null != Autodesk.Windows.ComponentManager.QuickAccessToolBar && null != toolBarHistoryButton && null != toolBarHistoryButton2)
        {
            // Asks WPF to re-query CanExecute, so the new buttons' enabled states refresh. The
            // tooltip receiver is hooked up only when the toolbar and both history buttons exist.
            CommandManager.InvalidateRequerySuggested();
            TooltipOpenedEventReceiver tooltipOpenedEventReceiver = new TooltipOpenedEventReceiver();
            Autodesk.Windows.ComponentManager.ToolTipOpened += tooltipOpenedEventReceiver.OnTooltipOpened;
        }
    }

    internal unsafe static void FreeRecentDocumentList(MaxApp.ApplicationRecentDocumentList* d)
    {
        // Same free-and-zero pattern, applied to the recent document list structure.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)d = 0L;
    }

    internal unsafe static void ShowWelcomeScreenAtStartup(MaxApp.WelcomeScreenManager* d, HWND__* owner)
    {
        // The window opens at start-up only when its saved show-at-startup setting is on.
        if (WelcomeScreenWindow.GetShowAtStartupSetting())
        {
            ShowWelcomeScreen(d, owner);
        }
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeManagedValueRoot(ManagedValueRoot* d)
    {
        // Same free-and-zero pattern, applied to a managed value root.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)d = 0L;
    }

    internal unsafe static bool IsSafeToInitialize()
    {
        // A dllmain reason of uint.MaxValue means it was never set, so start-up may proceed.
        if (__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }

        // A vcclrit reason that has been set also allows start-up.
        if (__native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }

        // Otherwise start-up is refused when the dllmain reason is 0 or 1, and InitializeModule
        // then throws.
        return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
    }

    internal unsafe static int KeepModuleAlive(void* cookie)
    {
        // The cookie is not read, and the method always returns 0.
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    internal static bool IsInitializationNeeded()
    {
        // Needed when the process is starting and not yet started, or when the domain is starting,
        // not yet started, and native start-up is still uninitialized.
        return (IsProcessStartup() && !ProcessStarted) || (IsDomainStartup() && !DomainStarted && __native_startup_state == __enative_startup_state.__uninitialized);
    }

    internal static void ResetUnloadRegistrations()
    {
        // With zero registrations, OnDomainUnload skips its work.
        UnloadRegistrations = 0;
    }

    internal static void ResetExitSignaled()
    {
        // Clearing this lets the next OnDomainUnload run the exit callbacks again.
        ExitSignaled = 0;
    }

    /// <summary>
    /// Each Reset method returns its field to the value it has before InitializeModule runs.
    /// </summary>
    internal static void ResetUnloadHooked()
    {
        UnloadHooked = false;
    }

    internal static void ResetInitProgress()
    {
        InitProgress = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void ResetRegisterProgress()
    {
        RegisterProgress = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal unsafe static void ResetUnloadProgress()
    {
        UnloadProgress = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal static void ResetExitProgress()
    {
        ExitProgress = CrtImplementationDetails.Progress.State.Uninitialized;
    }

    internal unsafe static void StartDefaultDomainInitialization(CrtImplementationDetails.LanguageSupport* d)
    {
        // The slot names this stage, so a failure here reports the default domain message.
        SetHandleSlot((NativeHandleSlot*)d, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomain();
    }

    [DebuggerStepThrough]
    internal unsafe static void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* d)
    {
        // Records the stage first, then registers OnDomainUnload with the module uninitializer.
        SetHandleSlot((NativeHandleSlot*)d, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(OnDomainUnload);
    }

    internal static void RunAppExitCallbacks()
    {
        _app_exit_callback();
    }

    internal unsafe static partial int ExitNative(void* cookie)
    {
        // Runs the exit callbacks and clears the process flag. Native runtime cleanup runs only if
        // native start-up happened, and afterwards the native state returns to uninitialized so
        // later start-up can run again. The domain flag is cleared last. The method returns 0.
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
    internal static void OnDomainUnload(object source, EventArgs arguments)
    {
        // The first notification swaps ExitSignaled to 1 and does the work. Later notifications
        // see 1 and do nothing.
        if (UnloadRegistrations != 0 && Interlocked.Exchange(ref ExitSignaled, 1) == 0)
        {
            // The reference is dropped before the callbacks run, but native cleanup runs only when
            // this was the last module reference.
            bool num = Interlocked.Decrement(ref ModuleReferences) == 0;
            RunAppExitCallbacks();
            if (num)
            {
                CleanupNative();
            }
        }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal unsafe static void CleanupAfterFailure(CrtImplementationDetails.LanguageSupport* d, Exception innerException)
    {
        try
        {
            // Releases the reference that Initialize took, and runs the same exit work as
            // OnDomainUnload.
            bool num = Interlocked.Decrement(ref ModuleReferences) == 0;
            RunAppExitCallbacks();
            if (num)
            {
                CleanupNative();
            }
        }
        catch (Exception e)
        {
            // If cleanup itself throws, the nested exception carries both the original start-up
            // failure and the cleanup failure.
            ThrowNestedModuleLoadException(innerException, e);
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void Initialize(CrtImplementationDetails.LanguageSupport* d)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The slot gets a general failure message, which InitializeModule replaces at each
            // later stage.
            SetHandleSlot((NativeHandleSlot*)d, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The increment sits in a finally block inside a constrained region, so a thread abort
            // cannot separate the increment from setting the flag. The flag tells the catch block
            // whether a reference must be released.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref ModuleReferences);
                flag = true;
            }

            // Runs the start steps only after the reference is counted, so a failure always has a
            // reference to release.
            InitializeModule(d);
        }
        catch (Exception ex)
        {
            // The reference is released only if the increment actually ran.
            if (flag)
            {
                CleanupAfterFailure(d, ex);
            }

            // The thrown load exception uses the message of the stage that failed, read back from
            // the slot.
            ThrowModuleLoadException(GetHandleSlot((NativeHandleSlot*)d), ex);
        }
    }

    internal unsafe static CrtImplementationDetails.LanguageSupport* CreateLanguageSupport(CrtImplementationDetails.LanguageSupport* d)
    {
        // Gives the stack-allocated support structure an empty handle, which SetHandleSlot fills
        // during start-up.
        AllocHandleSlot((NativeHandleSlot*)d);
        return d;
    }

    internal unsafe static void DestroyLanguageSupport(CrtImplementationDetails.LanguageSupport* d)
    {
        // Frees the slot's handle. The static constructor calls this in a finally block, so it
        // runs even when start-up fails.
        FreeHandleSlot((NativeHandleSlot*)d);
    }

    [DebuggerStepThrough]
    internal unsafe static NativeHandleSlot* AllocHandleSlot(NativeHandleSlot* d)
    {
        // The handle starts with no target. SetHandleSlot later stores the stage message in it.
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)d = (long)intPtr;
        return d;
    }

    [DebuggerStepThrough]
    internal unsafe static void FreeHandleSlot(NativeHandleSlot* d)
    {
        // Same free-and-zero pattern, applied to a handle slot.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(long*)d = 0L;
    }

    [DebuggerStepThrough]
    internal unsafe static NativeHandleSlot* SetHandleSlot(NativeHandleSlot* d, string t)
    {
        // Replaces the message in the slot. Each start-up stage overwrites the previous one.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return d;
    }

    internal unsafe static string GetHandleSlot(NativeHandleSlot* d)
    {
        // The cast expects the target to be a string or null.
        IntPtr intPtr = new IntPtr(*(long*)d);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (string)gCHandle.Target;
    }

    [DebuggerStepThrough]
    internal unsafe static ValueType GetLockHandle()
    {
        // Returns the lock handle wrapped as a GCHandle, or null when no lock exists.
        if (LockHandle != null)
        {
            IntPtr value = new IntPtr(LockHandle);
            return GCHandle.FromIntPtr(value);
        }

        return null;
    }

    [DebuggerStepThrough]
    internal static bool IsLockCreated()
    {
        // True whenever LockHandle refers to a live target.
        return GetLock() != null;
    }

    [DebuggerStepThrough]
    internal unsafe static void AddLockReference()
    {
        // On the first reference, a new lock object is made. LockHandle is cleared first so that
        // SetLock allocates a fresh handle instead of retargeting an old one, and the depth starts
        // over from zero.
        if (!IsLockCreated())
        {
            object syncRoot = new object();
            LockHandle = null;
            SetLock(syncRoot);
            LockDepth = 0;
        }

        LockDepth++;
    }

    [DebuggerStepThrough]
    internal static bool EnterLock()
    {
        bool result = false;
        if (IsLockCreated())
        {
            // Returns false without touching Monitor when there is no lock, so callers should
            // check the result before calling ExitLock.
            Monitor.Enter(GetLock());
            result = true;
        }

        return result;
    }

    [DebuggerStepThrough]
    internal static bool ExitLock()
    {
        bool result = false;
        if (IsLockCreated())
        {
            // Must follow a successful EnterLock on the same thread. Monitor.Exit throws for a
            // thread that does not own the lock.
            Monitor.Exit(GetLock());
            result = true;
        }

        return result;
    }

    [DebuggerStepThrough]
    internal static bool EnsureLock()
    {
        // Adds a reference, creating the lock if needed, then reports whether the lock exists.
        AddLockReference();
        return IsLockCreated();
    }

    [DebuggerStepThrough]
    internal static void RemoveLockReference()
    {
        // At depth zero, the lock handle is freed and LockHandle is set back to null.
        LockDepth--;
        if (LockDepth == 0)
        {
            DestroyLock();
        }
    }

    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        int result = 0;
        // Returns 1 after allocating the process exit list, or 0 when no lock is available.
        if (EnsureLock())
        {
            // 256 bytes hold 32 pointer slots of 8 bytes each. Begin and end are the same encoded
            // pointer, which marks the list as empty.
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            ExitListBegin = (void**)_encode_pointer(intPtr.ToPointer());
            ExitListEnd = ExitListBegin;
            ExitListSize = 32uL;
            result = 1;
        }

        return result;
    }

    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        // Allocates the app domain exit list in the same way, but returns 1 whether or not the
        // lock exists.
        if (EnsureLock())
        {
            IntPtr intPtr = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (void**)_encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32uL;
        }

        return 1;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        // The value passed in is treated as a metadata token, resolved to a method of this module,
        // and returned as that method's native entry point.
        ModuleHandle moduleHandle = GetThisModuleHandle();
        RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
        IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// The host application, set by the host once its main frame exists; null until then.
    /// </summary>
    internal unsafe static MaxApp.Application* pApp;

    /// <summary>
    /// Created lazily by GetHostServices. Until then it is null.
    /// </summary>
    internal unsafe static HostApplicationServicesImp* HostServices;

    /// <summary>
    /// Kept alive here while the host holds its function pointer.
    /// </summary>
    internal static ColorThemeChangedCallback ColorThemeChanged;

    /// <summary>
    /// Uses the cdecl convention so the host can call the delegate through the function pointer
    /// passed to RegisterColorThemeCallback.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void ColorThemeChangedCallback(int theme);

    /// <summary>
    /// The ThisCall imports below take the native object as their first argument. The Cdecl and
    /// StdCall imports are plain functions.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ResourceManager* getResMgr();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern HINSTANCE__* GetResourceInstance(ResourceManager* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* ResourceLoadString(ResourceManager* p0, int p1, HINSTANCE__* p2);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern UndoManager* getUndoMgr();

    /// <summary>
    /// Returns null once the index passes the last undo entry. The drop-down loops stop on that
    /// null.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* GetUndoDescription(UndoManager* p0, int p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* GetRedoDescription(UndoManager* p0, int p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* FormatUndoDescription(UndoManager* p0, char* p1, int p2);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void UndoSteps(UndoManager* p0, int p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RedoSteps(UndoManager* p0, int p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern IColorManager* GetColorTheme();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void SetDarkTheme(IColorManager* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void SetLightTheme(IColorManager* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RegisterColorThemeCallback(IColorManager* p0, IntPtr p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RefreshAppFrame(MaxApp.Application* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void MaximizeMainWindow();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern HWND__* GetFocus();

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DestroyString(CStr* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DestroyHashTable(stdext.ActionItemHashTable* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ActionItem* FindActionItem(int p0, int p1);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int IsActionItemEnabled(ActionItem* p0);

    [System.Runtime.InteropServices.DllImport("nativehost", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int ExecuteActionItem(ActionItem* p0);

    /// <summary>
    /// The module constructor: language support start-up runs the module's start steps once.
    /// </summary>
    unsafe static Module1()
    {
        CrtImplementationDetails.LanguageSupport languageSupport;
        // The support structure lives on this stack frame. Only its handle is allocated, and the
        // finally block frees it.
        CreateLanguageSupport(&languageSupport);
        try
        {
            Initialize(&languageSupport);
        }
        finally
        {
            DestroyLanguageSupport(&languageSupport);
        }
    }

    /// <summary>
    /// Runs the start steps in order; each records its progress, and the slot names the stage for
    /// the load exception when a step fails.
    /// </summary>
    internal unsafe static void InitializeModule(CrtImplementationDetails.LanguageSupport* d)
    {
        // The default domain step runs only when IsInitializationNeeded reports pending process or
        // domain start-up.
        if (IsInitializationNeeded())
        {
            InitProgress = CrtImplementationDetails.Progress.State.Started;
            StartDefaultDomainInitialization(d);
            InitProgress = CrtImplementationDetails.Progress.State.Completed;
        }

        SetHandleSlot((NativeHandleSlot*)d, "The C++ module failed to load during native initialization.\n");
        // Start-up stops here if the native code has not finished its own start-up.
        if (!IsSafeToInitialize())
        {
            throw new InvalidOperationException("The native code of this module is still in its loader lock.");
        }

        SetHandleSlot((NativeHandleSlot*)d, "The C++ module failed to load during process initialization.\n");
        // The process exit list is set up before the app domain exit list, and the unload handler
        // is registered last.
        ExitProgress = CrtImplementationDetails.Progress.State.Started;
        _initatexit_m();
        ExitProgress = CrtImplementationDetails.Progress.State.Completed;
        SetHandleSlot((NativeHandleSlot*)d, "The C++ module failed to load during appdomain initialization.\n");
        RegisterProgress = CrtImplementationDetails.Progress.State.Started;
        _initatexit_app_domain();
        RegisterProgress = CrtImplementationDetails.Progress.State.Completed;
        UnloadProgress = CrtImplementationDetails.Progress.State.Started;
        RegisterUnloadEvents(d);
        // Incrementing the count after registration is what lets OnDomainUnload act, because it
        // checks for a non-zero count.
        UnloadRegistrations++;
        UnloadHooked = true;
        UnloadProgress = CrtImplementationDetails.Progress.State.Completed;
    }

    [DebuggerStepThrough]
    internal unsafe static object GetLock()
    {
        // Returns null when there is no handle. Otherwise it returns the handle's current target.
        return (LockHandle != null) ? GCHandle.FromIntPtr(new IntPtr(LockHandle)).Target : null;
    }

    [DebuggerStepThrough]
    internal unsafe static void SetLock(object value)
    {
        // Allocates a handle the first time. After that, it retargets the existing handle so
        // LockHandle keeps the same value.
        if (LockHandle == null)
        {
            LockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
        }
        else
        {
            GCHandle gCHandle = GCHandle.FromIntPtr(new IntPtr(LockHandle));
            gCHandle.Target = value;
        }
    }

    [DebuggerStepThrough]
    internal unsafe static void DestroyLock()
    {
        // Does nothing when no lock exists, so a second call is harmless.
        if (LockHandle != null)
        {
            GCHandle.FromIntPtr(new IntPtr(LockHandle)).Free();
            LockHandle = null;
        }
    }

    /// <summary>
    /// The one host services object of this module, made on first use.
    /// </summary>
    internal unsafe static HostApplicationServicesImp* GetHostServices()
    {
        if (HostServices == null)
        {
            // Allocates native memory the size of the services structure and zeroes only its first
            // eight bytes, where code elsewhere keeps a handle.
            HostServices = (HostApplicationServicesImp*)Marshal.AllocHGlobal(sizeof(HostApplicationServicesImp)).ToPointer();
            *(long*)HostServices = 0L;
        }

        return HostServices;
    }

    /// <summary>
    /// Makes the toolbar button of a standard command and adds it to the quick access toolbar:
    /// undo and redo get history buttons, the others run the host's action item with that id.
    /// </summary>
    internal unsafe static RibbonItem AddQuickAccessCommand(HostApplicationServicesImp* d, QuickAccessStandardCommands command, int actionId, int tableId)
    {
        RibbonButton button;
        switch (command)
        {
            case QuickAccessStandardCommands.UndoButton:
                ToolBarHistoryButton undoButton = new ToolBarHistoryButton();
                SetUpUndoButton(undoButton);
                button = undoButton;
                break;
            case QuickAccessStandardCommands.RedoButton:
                ToolBarHistoryButton redoButton = new ToolBarHistoryButton();
                SetUpRedoButton(redoButton);
                button = redoButton;
                break;
            default:
                button = new RibbonButton();
                // The host looks up the action item by table and id. If none is found, the button
                // has no command handler.
                button.CommandHandler = CreateActionItemCommand(FindActionItem(tableId, actionId));
                break;
        }

        // The Id is the enum name. OnQuickAccessItemsChanged compares against it to tell undo from
        // redo when a button is added back.
        button.Id = command.ToString();
        Autodesk.Windows.ComponentManager.QuickAccessToolBar.Items.Add(button);
        return button;
    }

    /// <summary>
    /// A history button taken off the toolbar stops driving the host's history; one put back
    /// (by the user's customisation) without a handler is set up again.
    /// </summary>
    internal static void OnQuickAccessItemsChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        if (e.OldItems != null)
        {
            foreach (object item in e.OldItems)
            {
                ToolBarHistoryButton button = item as ToolBarHistoryButton;
                if (button != null)
                {
                    button.CommandHandler = null;
                    // Removing a handler that was never attached has no effect, so both the undo
                    // and the redo pairs are removed without checking which kind the button is.
                    button.DropDownOpening -= OnUndoDropDownOpening;
                    button.DropDownClosed -= OnUndoDropDownClosed;
                    button.DropDownOpening -= OnRedoDropDownOpening;
                    button.DropDownClosed -= OnRedoDropDownClosed;
                }
            }
        }

        if (e.NewItems != null)
        {
            foreach (object item in e.NewItems)
            {
                ToolBarHistoryButton button = item as ToolBarHistoryButton;
                // Buttons that already have a handler are skipped, including those just made by
                // AddQuickAccessCommand.
                if (button != null && button.CommandHandler == null)
                {
                    if (button.Id == nameof(QuickAccessStandardCommands.UndoButton))
                    {
                        SetUpUndoButton(button);
                    }
                    else if (button.Id == nameof(QuickAccessStandardCommands.RedoButton))
                    {
                        SetUpRedoButton(button);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The steps a history button's command goes: the button itself means one, an item of its
    /// drop-down means all steps up to and including that one, anything else none.
    /// </summary>
    internal static int GetHistoryStepCount(ToolBarHistoryButton button, RibbonItem item)
    {
        // Clicking the button itself undoes or redoes one step.
        if (item == button)
        {
            return 1;
        }

        // An item at index 2 of the drop-down gives 3 steps. An item not in the list gives IndexOf
        // -1, which becomes 0 steps.
        System.Collections.IList items = (button != null) ? button.ItemsSource as System.Collections.IList : null;
        return (items != null) ? items.IndexOf(item) + 1 : 0;
    }

    /// <summary>
    /// Registers with the host's colour manager once, so a theme change in the host reaches
    /// SetColorTheme.
    /// </summary>
    internal unsafe static void SubscribeToColorThemeChanges()
    {
        // The non-null check makes a second call a no-op, so the host gets only one callback.
        if (ColorThemeChanged == null)
        {
            // Keeping the delegate in a static field stops the garbage collector from reclaiming
            // it while the host still holds its function pointer.
            ColorThemeChanged = OnColorThemeChanged;
            RegisterColorThemeCallback(GetColorTheme(), Marshal.GetFunctionPointerForDelegate(ColorThemeChanged));
        }
    }

    internal unsafe static void OnColorThemeChanged(int theme)
    {
        // The host's int value is cast straight to the theme enum. Values other than dark and
        // light change nothing in SetColorTheme.
        SetColorTheme(GetHostServices(), (IColorManager.AppFrameColorTheme)theme);
    }

    /// <summary>
    /// Shows the manager's welcome window in front of the owner; the window is made on first use and
    /// kept in the manager's handle slot.
    /// </summary>
    internal unsafe static void ShowWelcomeScreen(MaxApp.WelcomeScreenManager* d, HWND__* owner)
    {
        // A zero slot means no window has been made yet. Otherwise the handle's target is reused.
        WelcomeScreenWindow window = (*(long*)d != 0L) ? (WelcomeScreenWindow)GCHandle.FromIntPtr(new IntPtr(*(long*)d)).Target : null;
        if (window == null)
        {
            window = new WelcomeScreenWindow();
            *(long*)d = (long)GCHandle.ToIntPtr(GCHandle.Alloc(window));
        }

        // The owner is set again on each call, so the window follows whichever owner is passed in.
        window.Owner = new IntPtr(owner);
        window.Show();
    }
}
