namespace QATServices
{
    /// <summary>
    /// The standard commands the quick access toolbar starts with.
    /// </summary>
    internal enum QuickAccessStandardCommands
    {
        NewButton,
        OpenButton,
        SaveButton,
        UndoButton,
        RedoButton
    }
}
