/*
 * Holds the dialog disconnected while the connection string is invalid: the settings stay
 * editable, but Connect and the configure buttons are off. Each edit builds a candidate string. A
 * valid one is saved before the dialog moves to the valid disconnected state; an invalid one is
 * neither saved nor acted on.
 */
namespace ASCOM.DalroTix.UI
{
    class SetupDialogDisconnectedInvalidState : SetupDialogState
    {
        public SetupDialogDisconnectedInvalidState(SetupDialogController controller, SetupDialogForm view) : base(controller, view)
        { }

        public override void HandleConnectionStringChanged()
        {
            var connectionString = Controller.CreateCandidateConnectionString();
            if (Controller.IsConnectionStringValid(connectionString))
            {
                Controller.SaveConnectionString(connectionString);
                Controller.TransitionToState(
                    new SetupDialogDisconnectedValidState(Controller, View)
                );
            }
        }

        public override void OnEnter()
        {
            base.OnEnter();
            View.Connect.Enabled = false;
            View.ConnectionSetupGroup.Enabled = true;
            View.ConfigureButtonsGroup.Enabled = false;
        }

        public override void OnExit() { base.OnExit(); View.ConnectionSetupGroup.Enabled = false; }
        public override string Name { get { return "Disconnected Invalid Endpoint"; } }
    }
}
