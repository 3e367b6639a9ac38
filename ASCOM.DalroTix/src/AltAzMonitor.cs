/*
 * Shows and edits the settings of one alt-az engine instance, chosen by the number passed to the
 * constructor. On load it fetches the shared CoreInstance, copies the three stored options into
 * both the check boxes and the core, and starts the update timer. Each tick rewrites the value
 * label and invalidates the picture box, so its Paint handler redraws the error history. Each
 * option handler writes the shared setting first and then the core, keeping the two in step.
 */
using AltAzEngine;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ASCOM.DalroTix
{
    /// <summary>
    /// Monitor window of one alt-az engine instance: its settings, its state and its error history.
    /// Closing it leaves the engine running.
    /// </summary>
    public partial class AltAzMonitor : Form
    {
        private readonly int InstanceID;
        private CoreInstance Core;

        public AltAzMonitor(int instanceID)
        {
            InitializeComponent();
            InstanceID = instanceID;
        }

        private void AltAzMonitor_Load(object sender, EventArgs e)
        {
            // Core must be set before the check boxes below change, because changing Checked
            // raises the CheckedChanged handlers, which write through Core.
            Core = SharedResources.AltAzCores(InstanceID);
            // The stored value goes into the check box first; if it differs from the current
            // state, the handler stores that same value back, so nothing changes.
            Core.ReverseDerotation = checkBoxReverse.Checked = SharedResources.ReverseDerotation(InstanceID);
            Core.CorrectForSlews = checkBoxCorrectForSlews.Checked = SharedResources.CorrectForSlews(InstanceID);
            Core.UsePWCalculation = checkBoxUsePW4.Checked = SharedResources.UsePW4Data(InstanceID);
            textBoxProgID.Text = SharedResources.TelescopeProgID(InstanceID);
            timerUpdate.Start();
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            try
            {
                // The trimmed ProgID is stored before ChangeTelescope runs; a failure of either
                // call is shown in a message box instead of propagating.
                SharedResources.TelescopeProgID(InstanceID, textBoxProgID.Text.Trim());
                SharedResources.ChangeTelescope(InstanceID);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Telescope");
            }
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // Both the Connect and Disconnect buttons use this handler: the Connect button
                // sets Connected to true, and any other sender sets it to false.
                SharedResources.GetTelescope(InstanceID).Connected = sender == buttonConnect;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Telescope");
            }
        }

        private void checkBoxReverse_CheckedChanged(object sender, EventArgs e)
        {
            SharedResources.ReverseDerotation(InstanceID, checkBoxReverse.Checked);
            Core.ReverseDerotation = checkBoxReverse.Checked;
        }

        private void checkBoxCorrectForSlews_CheckedChanged(object sender, EventArgs e)
        {
            SharedResources.CorrectForSlews(InstanceID, checkBoxCorrectForSlews.Checked);
            Core.CorrectForSlews = checkBoxCorrectForSlews.Checked;
        }

        private void checkBoxUsePW4_CheckedChanged(object sender, EventArgs e)
        {
            SharedResources.UsePW4Data(InstanceID, checkBoxUsePW4.Checked);
            Core.UsePWCalculation = checkBoxUsePW4.Checked;
        }

        private void timerUpdate_Tick(object sender, EventArgs e)
        {
            string moving;
            try
            {
                moving = Core.IsMoving.ToString();
            }
            catch (Exception ex)
            {
                // IsMoving asks the rotator, which fails while the hub is not connected.
                moving = ex.Message;
            }
            labelValues.Text = string.Format("Latitude: {0:F4}\nAltitude: {1:F4}\nAzimuth: {2:F4}\nParallactic angle: {3:F4}\n" +
                "Rotator position: {4:F3}\nTarget position: {5:F3}\nError: {6:F4} deg, {7:F1} steps\nRotation rate: {8:F6} deg/s\nMoving: {9}",
                Core.Latitude, Core.Altitude, Core.Azimuth, Core.ParallacticAngle, Core.RotatorPosition, Core.TargetPosition,
                Core.Error, Core.ErrorInSteps, Core.RotationRate, moving);
            pictureBoxError.Invalidate();
        }

        /// <summary>
        /// Draws the error history (time, error in steps) as a line, oldest point on the left, around a zero line.
        /// </summary>
        private void pictureBoxError_Paint(object sender, PaintEventArgs e)
        {
            float w = pictureBoxError.ClientSize.Width - 1, h = pictureBoxError.ClientSize.Height / 2.0F;
            e.Graphics.DrawLine(Pens.Gray, 0, h, w, h);
            // Core stays null until Load runs, so an early paint draws only the zero line.
            if (Core == null)
                return;
            // Null slots of the buffer are dropped and the rest sorted by time, so points draw
            // left to right whatever order the buffer holds them in.
            Tuple<float, float>[] points = Core.ErrorBuffer.BufferedData.Where(p => p != null).OrderBy(p => p.Item1).ToArray();
            if (points.Length < 2)
                return;
            float t0 = points[0].Item1, span = Math.Max(points[points.Length - 1].Item1 - t0, 0.001F);
            // Errors scale to their largest magnitude, but to at least 1 step, so small errors are
            // not stretched to full height. With points (10, 0.5) and (12, -3), span is 2 and
            // scale is 3, so the second point lands at x = w and y = h + (h - 1), the bottom pixel
            // row.
            float scale = Math.Max(1.0F, points.Max(p => Math.Abs(p.Item2)));
            e.Graphics.DrawLines(Pens.Red, points.Select(p => new PointF((p.Item1 - t0) / span * w, h - p.Item2 / scale * (h - 1))).ToArray());
        }
    }
}
