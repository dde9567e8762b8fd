// Stands in for the host's ribbon library (the component manager, ribbon items, the quick access
// toolbar's history buttons and the themes): only the members QATServices calls. Values of WPF
// types are kept as object, so these classes load where WPF is missing.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Autodesk.Windows
{
    public enum DocumentListType { Recent, Open }

    public enum DocumentGroupBy { None, OrderedList, DocumentType }

    public class RibbonItem
    {
        public string Id { get; set; }
        public object Text { get; set; }
        public object ToolTip { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
    }

    public class RibbonButton : RibbonItem
    {
        public ICommand CommandHandler { get; set; }
    }

    /// <summary>The ribbon's WPF control; only built, since WPF does not run here.</summary>
    public class RibbonControl : System.Windows.Controls.Control
    {
    }

    public class ApplicationMenu
    {
        public RibbonItem OpenDocumentsButton { get; } = new RibbonItem();
        public RibbonItem RecentDocumentsButton { get; } = new RibbonItem();
        public DocumentListType DocumentListType { get; set; } = DocumentListType.Open;
        public DocumentGroupBy DocumentGroupBy { get; set; }
        public bool IsDocumentGroupByButtonVisible { get; set; } = true;
    }

    public class QuickAccessToolBarSource
    {
        public ObservableCollection<RibbonItem> Items { get; } = new ObservableCollection<RibbonItem>();
    }

    public class InfoCenterToolBarHost
    {
        public IntPtr Handle { get; set; }
    }

    public static class ComponentManager
    {
        private static object ribbon;
        public static ApplicationMenu ApplicationMenu { get; } = new ApplicationMenu();
        public static QuickAccessToolBarSource QuickAccessToolBar { get; } = new QuickAccessToolBarSource();
        public static Autodesk.Internal.Windows.Theme CurrentTheme { get; set; } = Autodesk.Internal.Windows.Themes.Light;
        public static IntPtr ApplicationWindow { get; set; }
        public static bool AreKeyTipsVisible { get; set; }
        public static InfoCenterToolBarHost InfoCenterToolBarHost { get; set; }
        public static RibbonControl Ribbon { get { return (RibbonControl)ribbon; } set { ribbon = value; } }
        public static event EventHandler ToolTipOpened;
    }
}

namespace Autodesk.Windows.ToolBars
{
    /// <summary>A split button whose drop-down lists history steps (ItemsSource).</summary>
    public class ToolBarHistoryButton : RibbonButton
    {
        public bool EnableUsingCommandHandler { get; set; }
        public IEnumerable ItemsSource { get; set; }
        public event EventHandler DropDownOpening;
        public event EventHandler DropDownClosed;
    }
}

namespace Autodesk.Internal.Windows
{
    public sealed class Theme
    {
        internal Theme(string name) { Name = name; }
        public string Name { get; }
    }

    public static class Themes
    {
        public static Theme Dark { get; } = new Theme("Dark");
        public static Theme Light { get; } = new Theme("Light");
    }
}
