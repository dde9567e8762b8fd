/*
 * Puts text on an undo or redo history button's tooltip each time it opens. The text comes from
 * the undo manager's description of the step, and the button's command handler decides which
 * direction is used.
 */
namespace QATServices
{
    class TooltipOpenedEventReceiver
    {
        public TooltipOpenedEventReceiver()
        {}

        /// <summary>
        /// A history button's tooltip names the step its click would undo (redo); none when the
        /// history is empty.
        /// </summary>
        public unsafe void OnTooltipOpened(object sender, System.EventArgs e)
        {
            Autodesk.Windows.ToolBars.ToolBarHistoryButton button = sender as Autodesk.Windows.ToolBars.ToolBarHistoryButton;
            if (button == null)
            {
                return;
            }

            // The handler's type decides the direction. A button whose handler is neither
            // UndoCommandHandler nor RedoCommandHandler keeps its tooltip as it is.
            bool undo = button.CommandHandler is UndoCommandHandler;
            if (!undo && !(button.CommandHandler is RedoCommandHandler))
            {
                return;
            }

            char* description = undo ? Module1.GetUndoDescription(Module1.getUndoMgr(), 0) : Module1.GetRedoDescription(Module1.getUndoMgr(), 0);
            // A null description sets the tooltip to null rather than leaving the previous text
            // showing.
            button.ToolTip = (description != null) ? new string(Module1.FormatUndoDescription(Module1.getUndoMgr(), description, undo ? 20883 : 20884)) : null;
        }
    }
}
