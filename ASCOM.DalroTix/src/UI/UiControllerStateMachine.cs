using System;
using Optec;
using System.Diagnostics;
using System.Windows.Forms;

namespace ASCOM.DalroTix.UI
{
    /// <summary>
    /// Encapsulates series of defined states that the UI can assume. Each state handles UI events that are relevant to that state.
    /// </summary>
    public abstract class UiControllerStateMachine {
        /// <summary>
        /// Current state of the UI.
        /// </summary>
        protected IUiState CurrentState;

        /// <summary>
        /// Stop the current state, start the new state.
        /// </summary>
        /// <param name="newState">Next state. Cannot be <c>null</c>,</param>
        /// <exception cref="ArgumentNullException"><c>newState</c> is <c>null</c>.</exception>
        internal void TransitionToState(IUiState newState)
        {
            if (newState == null)
            {
                throw new ArgumentNullException(nameof(newState), "Must reference a valid state instance.");
            }

            // The first transition has no current state, so the log shows "(no state)" and no
            // OnExit is called.
            string previousState = CurrentState == null ? "(no state)" : CurrentState.Name;
            string thisState = newState.Name;

            EventLogger.LogMessage($"Transitioning from {previousState} => {thisState}", TraceLevel.Info);

            if (CurrentState != null)
            {
                try
                {
                    CurrentState.OnExit();
                }
                catch (Exception ex)
                {
                    // Exit failures are logged and swallowed so a faulty old state cannot block
                    // the switch to the new one.
                    EventLogger.LogMessage(CurrentState.Name + " exception in OnExit():\n" + ex, TraceLevel.Error);
                }
            }

            // Assigned before OnEnter runs, so the new state is current even if OnEnter throws,
            // and the next transition will call its OnExit.
            CurrentState = newState;

            try
            {
                newState.OnEnter();
            }
            catch (Exception ex)
            {
                EventLogger.LogMessage(thisState + "exception in OnExit():\n" + ex, TraceLevel.Error);
                // An entry failure is shown to the user as well as logged; the transition still
                // completes and no exception reaches the caller.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs whether or not OnEnter threw, so every logged start has a matching
                // completion entry.
                EventLogger.LogMessage("Transition from " + previousState + " => " + thisState + " complete.", TraceLevel.Info);
            }
        }
    }
}
