/*
 * Lets the user edit a Gemini rotator's settings in a modal dialog. The constructor copies the
 * rotator's current configuration into the form, keeps that snapshot, and hooks nickname
 * validation. ShowDialog then applies changes only when the user presses OK. Each form value is
 * compared with the snapshot, and a command is sent through SafeCommand only for the settings that
 * differ. The form is disposed after the dialog closes, so one controller serves one dialog
 * session.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DalroTix;
using Optec.Gemini;

namespace ASCOM.DalroTix.UI {
    internal class RotatorConfigurationController : ConfigurationControllerBase {
        
        private const int NicknameMaximumLength = 32;
        private const int MaximumBacklashSteps = 99;

        private readonly int InstanceID;
        private readonly RotatorConfigurationForm view;

        /// <summary>
        /// Resolved through SharedResources on every access, so each use gets whatever rotator is
        /// held for this instance ID at that moment.
        /// </summary>
        private Optec.Gemini.Rotator rotator => SharedResources.GetGemini(InstanceID).RotatorControllerInstance;

        /// <summary>
        /// Snapshot taken at load, so that unchanged settings send no commands to the device.
        /// </summary>
        private RotatorConfiguration initialConfiguration;

        public RotatorConfigurationController(int instanceID) {
            InstanceID = instanceID;
            view = new RotatorConfigurationForm();
            // Reads the rotator while the controller is being built, so the device must be
            // reachable at construction.
            SetInitialControlStates();
            SubscribeToViewEvents();
        }

        /// <summary> Displays the view as dialog.  The caller will be blocked until the dialog is dismissed.
        /// </summary>
        internal void ShowDialog() {
            try {
                if (view.ShowDialog() == DialogResult.OK) {
                    SetRotatorConfigurationFromView();
                }
            }
            finally {
                // Runs whether the dialog is accepted or cancelled, or a command throws.
                view.Dispose();
            }
        }

        /// <summary> Subscribes to events raised by view objects.
        /// </summary>
        private void SubscribeToViewEvents() {
            view.Nickname.Validating += Nickname_Validating;
        }

        /// <summary> Respond to the Validating event raised by the Nickname text box.
        /// </summary>
        /// <param name="sender">   Event sender. </param>
        /// <param name="e">        Cancel event information. </param>
        private void Nickname_Validating(object sender, CancelEventArgs e) {
            // Leaving Cancel true keeps focus in the text box. Each early return therefore blocks
            // leaving the field, for example on an empty name or a 33-character name.
            e.Cancel = true;  // assume failure until all validation passes
            var nickname = view.Nickname.Text;
            if (string.IsNullOrEmpty(nickname)) {
                view.ErrorProvider.SetError(view.Nickname, "The nickname must not be empty.");
                return;
            }
            if (nickname.Length > NicknameMaximumLength) {
                var message = $"The nickname can be at most {NicknameMaximumLength} characters.";
                view.ErrorProvider.SetError(view.Nickname, message);
                return;
            }
            view.ErrorProvider.SetError(view.Nickname, null);  // clear any previous error message

            e.Cancel = false;
        }

        /// <summary> Sets initial control states.
        /// </summary>
        private void SetInitialControlStates() {
            var rotatorConfiguration = rotator.CurrentConfiguration;
            view.BacklashCompensationEnabled.Checked = rotatorConfiguration.BacklashCompensationEnabled;
            // Set before Value because NumericUpDown rejects a Value outside its Minimum..Maximum
            // range.
            view.BacklashCompensationSteps.Maximum = MaximumBacklashSteps;
            view.BacklashCompensationSteps.Value = rotatorConfiguration.BacklashCompensationSteps;
            // The steps field starts editable only when compensation is on at load.
            view.BacklashCompensationSteps.Enabled = rotatorConfiguration.BacklashCompensationEnabled;
            view.HomeOnStart.Checked = rotatorConfiguration.HomeAtStartup;
            view.Nickname.Text = rotatorConfiguration.Nickname;
            // Read from the rotator property rather than from the configuration snapshot.
            view.ReverseDirection.Checked = rotator.DirectionReversed;

            initialConfiguration = rotatorConfiguration;
        }

        /// <summary> Sets the rotator configuration from values read from the view, as necessary.
        /// </summary>
        private void SetRotatorConfigurationFromView() {
            // Each block is independent, so one changed setting sends exactly one command.
            if (view.BacklashCompensationEnabled.Checked != initialConfiguration.BacklashCompensationEnabled) {
                SafeCommand(() => rotator.SetBacklashCompensationMode(view.BacklashCompensationEnabled.Checked), "Enable backlash compensation");
            }
            if (view.BacklashCompensationSteps.Value != initialConfiguration.BacklashCompensationSteps) {
                // NumericUpDown.Value is decimal, and the cast to int relies on the whole-number
                // range up to 99.
                SafeCommand(() => rotator.SetBacklashCompensationSteps((int)view.BacklashCompensationSteps.Value), "Set Backlash Amount");  
            }
            if (initialConfiguration.Nickname != view.Nickname.Text) {
                SafeCommand(() => rotator.SetNickname(view.Nickname.Text), "Set Nickname");
            }
            if (initialConfiguration.HomeAtStartup != view.HomeOnStart.Checked) {
                var enable = view.HomeOnStart.Checked;
                // The action label passed to SafeCommand is built from the new value via
                // AsEnableOrDisable.
                var message = $"{enable.AsEnableOrDisable()} Home on Start-up";
                SafeCommand(() => rotator.SetHomeAtStartup(enable), message);
            }
            // Compared with the live rotator value, not initialConfiguration, matching how the
            // checkbox was filled at load.
            if (rotator.DirectionReversed != view.ReverseDirection.Checked) {
                var reversed = view.ReverseDirection.Checked;
                var message = $"{reversed.AsEnableOrDisable()} Direction Reversed";
                SafeCommand(() => rotator.SetDirectionReversed(reversed), message);
            }
        }
    }
}
