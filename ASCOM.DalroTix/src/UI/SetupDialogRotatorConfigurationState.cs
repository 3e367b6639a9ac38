namespace ASCOM.DalroTix.UI
{
    /// <summary>
    /// Shows the rotator configuration dialog for this instance, then returns to the connected
    /// state.
    /// </summary>
    class SetupDialogRotatorConfigurationState : SetupDialogState
    {
        public SetupDialogRotatorConfigurationState(SetupDialogController controller, SetupDialogForm view) : base(controller, view)
        { }

        public override string Name { get { return "Rotator Configuration"; } }

        public override void OnEnter()
        {
            base.OnEnter();
            try
            {
                new RotatorConfigurationController(Controller.InstanceID).ShowDialog();
            }
            finally
            {
                Controller.TransitionToState(new SetupDialogConnectedState(Controller, View));
            }
        }
    }
}
