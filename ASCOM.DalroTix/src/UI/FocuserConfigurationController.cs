/*
 * Runs a modal settings dialog for one focuser instance. The constructor copies the focuser's
 * current configuration and the stored temperature offset into the form and hooks up validation.
 * On OK, only the values that differ from that snapshot are sent back. Device writes go through
 * SafeCommand, which shows timeout, invalid-operation and argument errors as message boxes so that
 * one rejected setting does not stop the others. The temperature offset is written to the Profile
 * rather than sent to the device.
 */
using Optec;
using Optec.Gemini;
using DalroTix;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ASCOM.DalroTix.UI
{
	internal class ConfigurationControllerBase : UiControllerStateMachine
	{
		/// <summary>
		/// Only these three exception types are caught and shown. Any other exception propagates to
		/// the caller.
		/// </summary>
		protected void SafeCommand(Action action, string description)
		{
			try
			{
				action();
			}
			catch (TimeoutException)
			{
				MessageBox.Show($"{description} timed out.", "Communication failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (InvalidOperationException ioex)
			{
				MessageBox.Show($"{description} failed with error\n{ioex.Message}", "Operation Failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (ArgumentException argex)
			{
				MessageBox.Show($"{description} failed because the controller rejected the value provided:\n{argex.Message}", "Invalid Argument", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}

	internal class FocuserConfigurationController : ConfigurationControllerBase
	{
		const int NicknameMaximumLength = 32;
		const int MaximumBacklashSteps = 2048;

		readonly int InstanceID;
		/// <summary>
		/// Looked up through SharedResources on every access, never stored.
		/// </summary>
		private Optec.Gemini.Focuser focuser => SharedResources.GetGemini(InstanceID).FocusControllerInstance;
		readonly FocuserConfigurationForm view;

		/// <summary>
		/// A snapshot taken at load, used on OK to send only the settings that changed.
		/// </summary>
		FocuserConfiguration initialConfiguration;

		public FocuserConfigurationController(int instanceID)
		{
			this.InstanceID = instanceID;
			this.view = new FocuserConfigurationForm();

			setInitialControlStates();
			subscribeToViewEvents();
		}

		internal void ShowDialog()
		{
			try
			{
				if (view.ShowDialog() == DialogResult.OK)
					setFocuserConfigurationFromView();
			}
			finally
			{
				// The form is disposed even if applying the settings throws, so each controller
				// supports a single ShowDialog call.
				view.Dispose();
			}
		}

		private void subscribeToViewEvents()
		{
			view.Nickname.Validating += validateNickname;
			view.TemperatureCompensation.Click += new System.EventHandler(this.TemperatureCompensation_Click);
		}

		private void TemperatureCompensation_Click(object sender, EventArgs e)
		{
			var tempCompController = new TemperatureCompensation.TemperatureCompensationConfigurationController(InstanceID);
			// A separate modal dialog. Its changes are not affected by OK or Cancel on this form.
			tempCompController.ShowDialog();
		}

		private void validateNickname(object sender, CancelEventArgs e)
		{
			// Must be explicitly set to false on success
			e.Cancel = true;

			// For example, a 33-character nickname is rejected, and so is an empty one.
			var nickname = view.Nickname.Text;

			if (string.IsNullOrEmpty(nickname))
			{
				view.ErrorProvider.SetError(view.Nickname, "The nickname must not be empty.");
				return;
			}

			if (nickname.Length > NicknameMaximumLength)
			{
				var errorMessage = $"The nickname can be at most {NicknameMaximumLength} characters.";
				view.ErrorProvider.SetError(view.Nickname, errorMessage);
				return;
			}

			// Clears any earlier error icon before the field is accepted.
			view.ErrorProvider.SetError(view.Nickname, null);
			e.Cancel = false;
		}

		private void setInitialControlStates()
		{
			var config = focuser.CurrentConfiguration;

			view.BacklashCompensationEnabled.Checked = config.BacklashCompensationEnabled;
			// Widened to a larger stored step count, so that OK leaves it as it is.
			view.BacklashCompensationSteps.Maximum = Math.Max(MaximumBacklashSteps, config.BacklashCompensationSteps);
			// A stored step count below the spinner range makes setting Value throw. It is
			// logged and the spinner keeps its previous value.
			try
			{
				view.BacklashCompensationSteps.Value = config.BacklashCompensationSteps;
			}
			catch (Exception ex)
			{
				EventLogger.LogMessage(ex);
			}
			view.BacklashCompensationSteps.Enabled = config.BacklashCompensationEnabled;

			view.HomeOnStart.Checked = config.HomeAtStartup;
			view.TemperatureCompensationAtStart.Checked = config.TemperatureCompensationEnabledAtStartup;
			view.Nickname.Text = config.Nickname;
			view.TemperatureOffset.Value = Convert.ToDecimal(SharedResources.GetTemperatureOffset(InstanceID));
			initialConfiguration = config;
		}

		private void setFocuserConfigurationFromView()
		{
			if (view.BacklashCompensationEnabled.Checked != initialConfiguration.BacklashCompensationEnabled)
			{
				SafeCommand(() => { focuser.SetBacklashCompensationMode(view.BacklashCompensationEnabled.Checked); }, "Enable backlash compensation");
			}
			// Compares the decimal spinner value with the int snapshot. If the initial Value set
			// failed, this may send a change the user never made.
			if (view.BacklashCompensationSteps.Value != initialConfiguration.BacklashCompensationSteps)
			{
				SafeCommand(() => { focuser.SetBacklashCompensationSteps((int)view.BacklashCompensationSteps.Value); }, "Set Backlash Amount");
			}
			if (initialConfiguration.Nickname != view.Nickname.Text)
			{
				SafeCommand(() => { focuser.SetNickname(view.Nickname.Text); }, "Set Nickname");
			}
			if (initialConfiguration.HomeAtStartup != view.HomeOnStart.Checked)
			{
				SafeCommand(() => { focuser.SetHomeAtStart(view.HomeOnStart.Checked); }, "Set Home on Start-up");
			}
			if(initialConfiguration.TemperatureCompensationEnabledAtStartup != view.TemperatureCompensationAtStart.Checked)
			{
				SafeCommand(() => { focuser.SetTemperatureCompensationModeAtStartup(view.TemperatureCompensationAtStart.Checked); }, "Set Temperature Compensation on Start-up");
			}
			// Compared against the Profile value read again now rather than against a snapshot,
			// after conversion to decimal so the spinner value matches.
			if (Convert.ToDecimal(SharedResources.GetTemperatureOffset(InstanceID)) != view.TemperatureOffset.Value)
			{
				SharedResources.SetTemperatureOffset(InstanceID, Convert.ToDouble(view.TemperatureOffset.Value));
			}
		}
	}
}
