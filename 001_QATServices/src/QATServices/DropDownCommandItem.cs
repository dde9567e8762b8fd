using Autodesk.Windows;

namespace QATServices
{
    /// <summary>
    /// One step of the undo or redo history, as an item of the history button's drop-down.
    /// </summary>
    class DropDownCommandItem : RibbonItem
    {
        public DropDownCommandItem(string text)
        {
            Text = text;
        }
    }
}
