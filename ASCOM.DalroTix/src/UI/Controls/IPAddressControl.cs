using System.Net;
using System.Windows.Forms;

namespace ASCOM.DalroTix.UI.Controls
{
    /// <summary>
    /// One IPv4 address in four boxes of up to three digits each.
    /// </summary>
    public partial class IPAddressControl : UserControl
    {
        public IPAddressControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// An empty box or a part above 255 throws FormatException or OverflowException.
        /// </summary>
        public IPAddress CurrentValue
        {
            get { return new IPAddress(new[] { byte.Parse(textBox1.Text), byte.Parse(textBox2.Text), byte.Parse(textBox3.Text), byte.Parse(textBox4.Text) }); }
            set
            {
                var bytes = value.GetAddressBytes();
                textBox1.Text = bytes[0].ToString();
                textBox2.Text = bytes[1].ToString();
                textBox3.Text = bytes[2].ToString();
                textBox4.Text = bytes[3].ToString();
            }
        }

        private void Part_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Digits and editing keys only; the dot moves on to the next part.
            if (e.KeyChar == '.')
                SelectNextControl((Control)sender, true, true, false, false);
            e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
        }
    }
}
