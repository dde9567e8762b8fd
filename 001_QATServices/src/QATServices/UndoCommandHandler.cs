/*
 * Implements WPF ICommand for the undo and redo history buttons. Each handler stores the button it
 * was built for and reports itself executable for any parameter. On Execute, it passes the ribbon
 * item it receives to its Undo or Redo routine. The tooltip receiver tells the two directions
 * apart by checking which of these handler types a button's CommandHandler is.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;

namespace QATServices
{
    partial class UndoCommandHandler : ICommand
    {
        #region member variables
        /// <summary>
        /// The constructor sets this, and the shown code only stores it.
        /// </summary>
        protected ToolBarHistoryButton mUndoButton;
        #endregion
        #region constructor
        #region UndoCommandHandler Constructor
        public UndoCommandHandler(ToolBarHistoryButton btn)
        {
            mUndoButton = btn;
        }
        #endregion UndoCommandHandler Constructor
        #endregion
        #region public interface methods implementation
        #region CanExecute Implementation
        /// <summary>
        /// Returns true for any parameter, so this command never disables the button.
        /// </summary>
        public virtual bool CanExecute(object parameter)
        {
            return true;
        }
        #endregion CanExecute Implementation

        #region Execute Implementation
        public virtual void Execute(object parameter)
        {
            // This is a direct cast. A null parameter passes through and is skipped below. A
            // non-null object that is not a RibbonItem throws InvalidCastException.
            RibbonItem item = (RibbonItem)parameter;

            if (item != null)
            {
                Undo(item);
            }
        }
        #endregion Execute Implementation
        #endregion

        #region event handler declarations
        #region CanExecuteChanged Event Declaration
        /// <summary>
        /// ICommand requires this event, but nothing in this class raises it, which fits the
        /// constant CanExecute.
        /// </summary>
        public virtual event EventHandler CanExecuteChanged;
        #endregion

        #endregion
    }
    partial class RedoCommandHandler : ICommand
    {
        #region member variables
        protected ToolBarHistoryButton mRedoButton;
        #endregion
        #region constructor
        #region RedoCommandHandler Constructor
        public RedoCommandHandler(ToolBarHistoryButton btn)
        {
            mRedoButton = btn;
        }
        #endregion RedoCommandHandler Constructor
        #endregion
        #region public interface methods implementation
        #region CanExecute Implementation
        public virtual bool CanExecute(object parameter)
        {
            return true;
        }
        #endregion CanExecute Implementation

        #region Execute Implementation
        public virtual void Execute(object parameter)
        {
            // Uses the same cast and null check as the undo handler, but routes the item to Redo.
            RibbonItem item = (RibbonItem)parameter;

            if (item != null)
            {
                Redo(item);
            }
        }
        #endregion Execute Implementation
        #endregion

        #region event handler declarations
        #region CanExecuteChanged Event Declaration
        public virtual event EventHandler CanExecuteChanged;
        #endregion

        #endregion
    }
}
