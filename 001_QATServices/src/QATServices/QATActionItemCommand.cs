/*
 * Wraps a native action item as a WPF command: CanExecute asks the host whether the item is
 * enabled, and Execute has the host run it.
 */
using System;
using System.Windows.Input;

namespace QATServices
{
    /// <summary>
    /// A toolbar command that runs one of the host's action items.
    /// </summary>
    unsafe class QATActionItemCommand : ICommand
    {
        #region member variables
        /// <summary>
        /// Kept exactly as given: this class neither checks nor frees the pointer, so the host's
        /// item must outlive the command.
        /// </summary>
        protected ActionItem* mActionItem;
        #endregion

        public QATActionItemCommand(ActionItem* pActionItem)
        {
            mActionItem = pActionItem;
        }

        public virtual bool CanExecute(object parameter)
        {
            return Module1.IsActionItemEnabled(mActionItem) != 0;
        }

        public virtual void Execute(object parameter)
        {
            Module1.ExecuteActionItem(mActionItem);
        }

        public virtual event EventHandler CanExecuteChanged;
    }
}
