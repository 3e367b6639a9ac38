namespace ASCOM.DalroTix.UI
{
    /// <summary>
    /// Shows the focuser configuration dialog for this instance, then returns to the connected
    /// state.
    /// </summary>
    class SetupDialogFocuserConfigurationState : SetupDialogState
    {
        public SetupDialogFocuserConfigurationState(SetupDialogController controller, SetupDialogForm view) : base(controller, view)
        { }

        public override string Name { get { return "Focuser Configuration"; } }

        public override void OnEnter()
        {
            base.OnEnter();
            try
            {
                new FocuserConfigurationController(Controller.InstanceID).ShowDialog();
            }
            finally
            {
                Controller.TransitionToState(new SetupDialogConnectedState(Controller, View));
            }
        }
    }
}
