/*
 * Fills a dialog with the focuser's five temperature compensation slots A to E, each a mode radio
 * button, name text box and coefficient box, and writes edits back when the user confirms. The
 * constructor builds the slot dictionary, then reads the focuser's current configuration into the
 * controls and keeps it as a snapshot. On OK, each coefficient is compared with that snapshot so
 * only changed values are sent, names are stored per instance, and the checked slot's mode is
 * sent. The form is disposed once the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Optec.Gemini;

namespace ASCOM.DalroTix.UI.TemperatureCompensation
{
    internal class TemperatureCompensationConfigurationController : ConfigurationControllerBase
    {
        readonly TemperatureCompensationConfigurationForm view;
        Dictionary<char, TemperatureCompensationSetting> controlDictionary;

        /// <summary>
        /// Fetched again from SharedResources on every access, so InstanceID must already be set;
        /// the constructor assigns it first.
        /// </summary>
        Optec.Gemini.Focuser focuser => SharedResources.GetGemini(InstanceID).FocusControllerInstance;
        /// <summary>
        /// Snapshot taken when the dialog opens; SetTemperatureCompensationFromView compares edits
        /// against it.
        /// </summary>
        private FocuserConfiguration initialConfiguration;
        private readonly int InstanceID;

        public TemperatureCompensationConfigurationController(int instanceID)
        {
            this.InstanceID = instanceID;
            view = new TemperatureCompensationConfigurationForm();

            // Must run before SetInitialControlStates, which iterates this dictionary's keys.
            LoadControlDictionary();
            SetInitialControlStates();
            SubscribeToViewEvents();
            view.NameA.Text = SharedResources.GetTCName(InstanceID, 'A');
            view.NameB.Text = SharedResources.GetTCName(InstanceID, 'B');
            view.NameC.Text = SharedResources.GetTCName(InstanceID, 'C');
            view.NameD.Text = SharedResources.GetTCName(InstanceID, 'D');
            view.NameE.Text = SharedResources.GetTCName(InstanceID, 'E');
        }

        void LoadControlDictionary()
        {
            controlDictionary = new Dictionary<char, TemperatureCompensationSetting>()
            {
                { 'A', new TemperatureCompensationSetting(view.ModeA, view.NameA, view.CoefficientA) },
                { 'B', new TemperatureCompensationSetting(view.ModeB, view.NameB, view.CoefficientB) },
                { 'C', new TemperatureCompensationSetting(view.ModeC, view.NameC, view.CoefficientC) },
                { 'D', new TemperatureCompensationSetting(view.ModeD, view.NameD, view.CoefficientD) },
                { 'E', new TemperatureCompensationSetting(view.ModeE, view.NameE, view.CoefficientE) },
            };

        }

        void SubscribeToViewEvents()
        {

        }

        /// <summary>
        /// Pairs each key with the coefficient at the same position, relying on the keys
        /// enumerating A to E, so A takes coefficients[0] and E takes coefficients[4].
        /// </summary>
        void SetInitialControlStates()
        {
            initialConfiguration = focuser.CurrentConfiguration;

            var coefficients = initialConfiguration.TemperatureCoefficients;

            int index = 0;
            foreach (var mode in controlDictionary.Keys)
            {
                var controlPair = controlDictionary[mode];

                // At most one radio button ends up checked, and none if the stored mode is not one
                // of A to E.
                controlPair.ModeControl.Checked = mode == initialConfiguration.TemperatureCompensationMode;

                // If the focuser reports three coefficients, D and E get disabled coefficient
                // boxes and keep the designer defaults.
                if (index < coefficients.Count)
                {
                    // Maximum and Minimum are set before Value, so a stored coefficient outside the
                    // designer's default range is taken.
                    controlPair.CoefficientControl.Maximum = focuser.MaxPositionInSteps;
                    // The range is symmetric, so a maximum of 50000 steps allows -50000 to 50000.
                    controlPair.CoefficientControl.Minimum = -focuser.MaxPositionInSteps;
                    controlPair.CoefficientControl.Value = coefficients[index];
                    controlPair.CoefficientControl.Enabled = true;
                    controlPair.NameControl.Enabled = true;
                }
                else
                {
                    controlPair.CoefficientControl.Enabled = false;
                }
                index++;
            }

        }

        internal void ShowDialog()
        {
            try
            {
                // Cancel or closing the form sends nothing to the focuser.
                if (view.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    SetTemperatureCompensationFromView();
                }
            }
            finally
            {
                // Disposed whether or not OK was pressed, so each controller can show its dialog
                // only once.
                view.Dispose();
            }
        }

        void SetTemperatureCompensationFromView()
        {
            int index = 0;
            foreach (var mode in controlDictionary.Keys)
            {
                var controlPair = controlDictionary[mode];

                //Temperature coefficient
                int newCoefficient = (int)controlPair.CoefficientControl.Value;
                // With B stored as 20 and edited to 25, only
                // SetTemperatureCompensationCoefficient('B', 25) is sent; the decimal value is
                // truncated to int first, and slots beyond the reported count send nothing.
                if (index < initialConfiguration.TemperatureCoefficients.Count &&
                    newCoefficient != initialConfiguration.TemperatureCoefficients[index])
                {
                    // Each device call goes through the base class's SafeCommand with a label
                    // naming the slot.
                    SafeCommand(new Action(() =>
                    {
                        focuser.SetTemperatureCompensationCoefficient(mode, newCoefficient);
                    }), $"Set coefficient {mode}");
                }

                //Compensation name
                    SharedResources.SetTCName(InstanceID,'A', view.NameA.Text);
                    SharedResources.SetTCName(InstanceID,'B', view.NameB.Text);
                    SharedResources.SetTCName(InstanceID,'C', view.NameC.Text);
                    SharedResources.SetTCName(InstanceID,'D', view.NameD.Text);
                    SharedResources.SetTCName(InstanceID,'E', view.NameE.Text);
                    // Persists the names written through SharedResources.
                    OptecGemini.Properties.Settings.Default.Save();

                // Sent for the checked slot even when it matches the mode already stored.
                if (controlPair.ModeControl.Checked)
                {
                    SafeCommand(new Action(() =>
                    {
                        focuser.SetTemperatureCompensationMode(mode);
                    }), $"Set temperature compensation mode {mode}");
                }

                index++;
            }

        }

        /// <summary>
        /// Groups one slot's three controls so both loops can reach them by key.
        /// </summary>
        class TemperatureCompensationSetting
        {
            internal TemperatureCompensationSetting(RadioButton modeControl, TextBox nameControl, NumericUpDown coefficientControl)
            {
                ModeControl = modeControl;
                NameControl = nameControl;
                CoefficientControl = coefficientControl;
            }

            internal RadioButton ModeControl { get; set; }
            internal TextBox NameControl { get; set; }
            internal NumericUpDown CoefficientControl { get; set; }
        }
    }

}
