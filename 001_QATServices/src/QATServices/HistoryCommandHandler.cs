using Autodesk.Windows;

namespace QATServices
{
    partial class UndoCommandHandler
    {
        #region Undo Implementation
        /// <summary>
        /// The host goes back to the chosen step (the button itself: one step).
        /// </summary>
        protected unsafe virtual void Undo(RibbonItem item)
        {
            int steps = Module1.GetHistoryStepCount(mUndoButton, item);
            if (steps > 0)
            {
                Module1.UndoSteps(Module1.getUndoMgr(), steps);
            }
        }
        #endregion Undo Implementation
    }
    partial class RedoCommandHandler
    {
        #region Redo Implementation
        /// <summary>
        /// The host goes forward to the chosen step (the button itself: one step).
        /// </summary>
        protected unsafe virtual void Redo(RibbonItem item)
        {
            int steps = Module1.GetHistoryStepCount(mRedoButton, item);
            if (steps > 0)
            {
                Module1.RedoSteps(Module1.getUndoMgr(), steps);
            }
        }
        #endregion Redo Implementation
    }
}
