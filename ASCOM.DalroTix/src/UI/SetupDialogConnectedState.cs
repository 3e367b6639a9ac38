/*
 * Runs the setup dialog while a hub connection is open. On entry it locks the connection settings,
 * enables Disconnect, the configure buttons and LED brightness, shows the red light, hides the
 * serial number labels and binds the hub controller settings. On exit it turns these controls off
 * and shows the grey light. A disconnect moves to the valid disconnected state only if the hub
 * then reports disconnected, so a failed disconnect keeps the dialog here. Configure requests open
 * the rotator or focuser configuration state.
 */
namespace ASCOM.DalroTix.UI
{
    class SetupDialogConnectedState : SetupDialogState
    {
        public SetupDialogConnectedState(SetupDialogController controller, SetupDialogForm view) : base(controller, view)
        { }

        public override string Name { get { return "Connected"; } }

        public override void OnEnter()
        {
            base.OnEnter();
            View.Connect.Enabled = false;
            View.Disconnect.Enabled = true;
            View.ConnectionSetupGroup.Enabled = false;
            View.ConfigureButtonsGroup.Enabled = true;
            View.LedBrightness.Enabled = true;
            View.PowerLight.Image = Properties.Resources.RedLight;
            View.labelSerialNumber.Visible = false;
            View.labelSerialNumberText.Visible = false;
            Controller.DataBindHubControllerSettings();
        }

        public override void HandleLedBrightnessChange()
        {
            base.HandleLedBrightnessChange();
        }

        public override void OnExit()
        {
            base.OnExit();
            // Connect and the connection setup group are not changed here, so they stay disabled
            // unless the next state's OnEnter enables them.
            View.Disconnect.Enabled = false;
            View.ConfigureButtonsGroup.Enabled = false;
            View.LedBrightness.Enabled = false;
            View.PowerLight.Image = Properties.Resources.GreyLight;
        }

        public override void HandleDisconnectRequested()
        {
            base.HandleDisconnectRequested();
            Controller.DisconnectFromHub();
            if (!Controller.HubIsConnected)
                Controller.TransitionToState(new SetupDialogDisconnectedValidState(Controller, View));
        }

        public override void HandleConfigureRotatorRequested()
        {
            base.HandleConfigureRotatorRequested();
            Controller.TransitionToState(new SetupDialogRotatorConfigurationState(Controller, View));
        }

        public override void HandleConfigureFocuserRequested()
        {
            base.HandleConfigureFocuserRequested();
            Controller.TransitionToState(new SetupDialogFocuserConfigurationState(Controller, View));
        }
    }
}
