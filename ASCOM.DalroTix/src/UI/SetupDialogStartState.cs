/*
 * Chooses the setup dialog's next state when the connection settings change. A connected hub wins
 * without looking at the settings; otherwise the candidate connection string's validity picks the
 * disconnected valid or invalid state. Each call hands the controller a new state object.
 */
namespace ASCOM.DalroTix.UI
{
    /// <summary>
    /// Hosts the state transition table for the initial state.
    /// </summary>
    internal class SetupDialogStartState : SetupDialogState
    {
        public SetupDialogStartState(SetupDialogController controller, SetupDialogForm view)
            : base(controller, view)
        {
        }

        public override void HandleConnectionStringChanged()
        {
            if (Controller.HubIsConnected)
            {
                Controller.TransitionToState(new SetupDialogConnectedState(Controller, View));
                return;
            }

            // Built only once the hub is known to be disconnected.
            string candidateConnectionString = Controller.CreateCandidateConnectionString();

            if (Controller.IsConnectionStringValid(candidateConnectionString))
            {
                Controller.TransitionToState(new SetupDialogDisconnectedValidState(Controller, View));
                return;
            }

            Controller.TransitionToState(new SetupDialogDisconnectedInvalidState(Controller, View));
        }

        public override string Name
        {
            get
            {
                return "Initial State";
            }
        }
    }
}
