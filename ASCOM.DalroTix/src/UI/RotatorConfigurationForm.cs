using System;
using System.Windows.Forms;

namespace ASCOM.DalroTix.UI
{
    /// <summary>
    /// The rotator configuration view; RotatorConfigurationController fills and reads it.
    /// </summary>
    internal partial class RotatorConfigurationForm : Form
    {
        public RotatorConfigurationForm()
        {
            InitializeComponent();
        }

        private void BacklashCompensationEnabled_CheckedChanged(object sender, EventArgs e)
        {
            BacklashCompensationSteps.Enabled = BacklashCompensationEnabled.Checked;
        }
    }
}
