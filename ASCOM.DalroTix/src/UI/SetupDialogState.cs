namespace ASCOM.DalroTix.UI
{
    /// <summary>
    /// Base class for implementations of <see cref="SetupDialogState"/>. The
    /// base implementations ignore all events i.e. default is do nothing.
    /// </summary>
    internal abstract class SetupDialogState : IUiState, ISetupDialogBehaviours
    {
        /// <summary>
        /// Name of state used in logs, assertion failures etc.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Controller i.e. invokes state methods in response to user events.
        /// </summary>
        protected readonly SetupDialogController Controller;

        /// <summary>
        /// Setup dialog form.
        /// </summary>
        protected readonly SetupDialogForm View;

        /// <summary>
        /// Connect this with the owning controller.
        /// </summary>
        /// <param name="controller">Cannot be <c>null</c>..</param>
        /// <param name="view">Cannot be <c>null</c>..</param>
        protected SetupDialogState(SetupDialogController controller, SetupDialogForm view)
        {
            // Stored without null checks, so passing null only fails later, when a derived state
            // uses Controller or View.
            Controller = controller;
            View = view;
        }

        /// <summary>
        /// Every handler is an empty virtual, so a state overrides only the events it cares about
        /// and ignores the rest.
        /// </summary>
        public virtual void HandleConnectionStringChanged()
        {
        }

        public virtual void HandleConnectRequested()
        {
        }

        public virtual void HandleDisconnectRequested()
        {
        }

        public virtual void HandleConfigureRotatorRequested()
        {
        }

        public virtual void HandleLedBrightnessChange() { }

        public virtual void HandleConfigureFocuserRequested()
        {
        }

        /// <summary>
        /// Called by the state machine before the next state's OnEnter; exceptions here are logged,
        /// not rethrown.
        /// </summary>
        public virtual void OnExit()
        {
        }

        public virtual void OnEnter()
        {
        }
    }
}
