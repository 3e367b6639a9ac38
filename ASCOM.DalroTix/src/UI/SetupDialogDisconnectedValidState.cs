/*
 * Holds the dialog disconnected with a valid connection string; of the states shown, only this one
 * enables Connect. An invalid edit moves to the invalid state without saving, so the last saved
 * string is kept. A connect request moves to the connected state only if the hub then reports
 * connected; otherwise the dialog stays here.
 */
namespace ASCOM.DalroTix.UI
{
    class SetupDialogDisconnectedValidState : SetupDialogState
    {
        public SetupDialogDisconnectedValidState(SetupDialogController controller, SetupDialogForm view) : base(controller, view)
        { }

        public override void HandleConnectionStringChanged()
        {
            var connectionString = Controller.CreateCandidateConnectionString();
            // An edit that stays valid is saved; one that becomes invalid just switches to the
            // invalid state.
            if (!Controller.IsConnectionStringValid(connectionString))
                Controller.TransitionToState(
                    new SetupDialogDisconnectedInvalidState(Controller, View)
                );
            else
                Controller.SaveConnectionString(connectionString);
        }

        public override void OnEnter()
        {
            base.OnEnter();
            View.Connect.Enabled = true;
            View.ConnectionSetupGroup.Enabled = true;
            View.ConfigureButtonsGroup.Enabled = false;
        }

        /// <summary>
        /// Turning Connect off on exit leaves it disabled in the next state unless that state's
        /// OnEnter enables it again.
        /// </summary>
        public override void OnExit() { base.OnExit(); View.Connect.Enabled = false; }

        public override void HandleConnectRequested()
        {
            base.HandleConnectRequested();
            Controller.ConnectToHub();
            if (Controller.HubIsConnected)
                Controller.TransitionToState(new SetupDialogConnectedState(Controller, View));
        }
        public override string Name { get { return "Disconnected Valid Endpoint"; } }
    }
}
