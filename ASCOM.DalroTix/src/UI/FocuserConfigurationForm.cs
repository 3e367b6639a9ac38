using System;
using System.Windows.Forms;

namespace ASCOM.DalroTix.UI
{
    /// <summary>
    /// The focuser configuration view; FocuserConfigurationController fills and reads it.
    /// </summary>
    internal partial class FocuserConfigurationForm : Form
    {
        public FocuserConfigurationForm()
        {
            InitializeComponent();
        }

        private void BacklashCompensationEnabled_CheckedChanged(object sender, EventArgs e)
        {
            BacklashCompensationSteps.Enabled = BacklashCompensationEnabled.Checked;
        }
    }
}
