using System.Windows.Forms;

namespace ASCOM.DalroTix.UI.TemperatureCompensation
{
    /// <summary>
    /// The temperature-compensation view: a mode, a name and a coefficient for each of A to E.
    /// </summary>
    internal partial class TemperatureCompensationConfigurationForm : Form
    {
        public TemperatureCompensationConfigurationForm()
        {
            InitializeComponent();
        }
    }
}
