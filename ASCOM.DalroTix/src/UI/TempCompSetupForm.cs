/*
 * Lets a user view and edit five temperature-compensation coefficients and their names on a
 * focuser, and choose which mode is active. Load reads each coefficient, name and the selected
 * mode through the focuser's Action string commands, and keeps copies of the coefficients and
 * names as a baseline. Apply checks every coefficient box, sends only the values and names that
 * differ from that baseline, and then makes what was sent the new baseline. The mode picked with
 * the radio buttons is only stored in a field, and it is sent to the device when Close is clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ASCOM.DriverAccess;

namespace ASCOM.DalroTix.UI
{
    /// <summary>
    /// Partial class for Temperature Compensation Setup Form
    /// </summary>
    public partial class TempCompSetupForm : Form
    {
        #region Private Variables
        /// <summary>
        /// Set by the constructor that takes a focuser; every device read and write in the form
        /// goes through its Action method.
        /// </summary>
        private ASCOM.DeviceInterface.IFocuserV2 myFocuser;
        /// <summary>
        /// Baseline coefficients in the order A to E; Apply compares them by index with the new
        /// entries, so this order must match the order of the boxes in CoeffPanel.
        /// </summary>
        private List<int> OriginalCoeffs = new List<int>();
        /// <summary>
        /// Baseline names in the order A to E, compared with the name boxes on Apply.
        /// </summary>
        private List<string> OriginalNames = new List<string>();
        private bool EditingValues;
        /// <summary>
        /// Holds the mode letter from the tag of the radio button checked last; the default '\0'
        /// means no mode is held, and then Close sends no mode.
        /// </summary>
        private char newSelectedMode;
        #endregion

        #region DEFAULT CONSTRUCTOR
        /// <summary>
        /// Default Constructor
        /// </summary>
        public TempCompSetupForm(ASCOM.DeviceInterface.IFocuserV2 foc)
        {
            InitializeComponent();
            myFocuser = foc;
            // The focuser is connected here, before Load makes its first Action call.
            myFocuser.Connected = true;
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public TempCompSetupForm()
        {
            this.InitializeComponent();
            if (myFocuser != null) myFocuser.Connected = true;
        }
        #endregion

        #region Form Methods

        /// <summary>
        /// Each coefficient reply is parsed with int.Parse, so a reply that is not a whole number
        /// throws, and Load stops before the names and the mode are read.
        /// </summary>
        private void TempCompSetupForm_Load(object sender, EventArgs e)
        {
            //Set Coefficient value labels
            CoeffA.Text = myFocuser.Action("GetTempCoeffValue", "A");
            CoeffB.Text = myFocuser.Action("GetTempCoeffValue", "B");
            CoeffC.Text = myFocuser.Action("GetTempCoeffValue", "C");
            CoeffD.Text = myFocuser.Action("GetTempCoeffValue", "D");
            CoeffE.Text = myFocuser.Action("GetTempCoeffValue", "E");

            //Original coeffs gets a list of all the coefficient values at load time to find changes later when saving configuration
            OriginalCoeffs.Add(int.Parse(CoeffA.Text));
            OriginalCoeffs.Add(int.Parse(CoeffB.Text));
            OriginalCoeffs.Add(int.Parse(CoeffC.Text));
            OriginalCoeffs.Add(int.Parse(CoeffD.Text));
            OriginalCoeffs.Add(int.Parse(CoeffE.Text));

            //Set Coefficient value name textboxes
            NameA.Text = myFocuser.Action("GetTempCoeffName", "A");
            NameB.Text = myFocuser.Action("GetTempCoeffName", "B");
            NameC.Text = myFocuser.Action("GetTempCoeffName", "C");
            NameD.Text = myFocuser.Action("GetTempCoeffName", "D");
            NameE.Text = myFocuser.Action("GetTempCoeffName", "E");

            //Original Names gets a list of all the coefficient value names at load time to find changes later when saving configuration
            OriginalNames.Add(NameA.Text);
            OriginalNames.Add(NameB.Text);
            OriginalNames.Add(NameC.Text);
            OriginalNames.Add(NameD.Text);
            OriginalNames.Add(NameE.Text);

            //Set the radiobutton for the selected temp comp mode
            switch (myFocuser.Action("GetSelectedTempCompMode", ""))
            {
                // Checking a button here raises ModeRB_CheckedChanged, so newSelectedMode already
                // holds the device's current mode after Load. For example, a reply of "C" sets it
                // to 'C', and Close then sends C even if the user picks nothing. Any reply other
                // than A to E throws.
                case "A":
                    ModeA.Checked = true;
                    break;
                case "B":
                    ModeB.Checked = true;
                    break;
                case "C":
                    ModeC.Checked = true;
                    break;
                case "D":
                    ModeD.Checked = true;
                    break;
                case "E":
                    ModeE.Checked = true;
                    break;
                default:
                    throw new ApplicationException("Unknown temp comp mode returned from device.");
            }
            //Make sure the first name box is editable
            NameA.Enabled = true;
            NameA.ReadOnly = false;
        }

        private void ApplyBTN_Click(object sender, EventArgs e)
        {
            // Baselines are updated only after every send has succeeded, so if a send throws they
            // keep their older values and the next Apply sends those changes again.
            try
            {
                //Set coefficient value & name labels
                List<int> NewCoeffs = new List<int>();
                // Walks the boxes in the order they were added to CoeffPanel, A to E, so
                // NewCoeffs[i] lines up with OriginalCoeffs[i]. The first invalid box shows a
                // message and returns before anything is sent, so one bad entry also holds back
                // any name changes.
                foreach (Control c in CoeffPanel.Controls)
                {
                    int coeff;
                    // TryParse rejects empty text and decimals such as 1.5; an accepted value must
                    // then lie within -9999 to 9999 inclusive, so 9999 passes and 10000 is
                    // refused.
                    if (!int.TryParse(c.Text, out coeff))
                    {
                        MessageBox.Show("The coefficient entered for " + c.Tag.ToString() + " is not a valid number.", "Invalid Number");
                        return;
                    }
                    else if (coeff > 9999 || coeff < -9999)
                    {
                        MessageBox.Show("All coefficients must be between -9999 and 9999. The value entered for " + c.Tag.ToString() + " is out of this range.", "Invalid Number");
                        return;
                    }
                    else
                    {
                        NewCoeffs.Add(coeff);
                    }
                }

                //check for changed values
                if (OriginalCoeffs[0] != NewCoeffs[0])
                {
                    //Value A
                    myFocuser.Action("SetTempCoeffValue", "A|" + NewCoeffs[0].ToString());
                }
                if (OriginalCoeffs[1] != NewCoeffs[1])
                {
                    //Value B
                    myFocuser.Action("SetTempCoeffValue", "B|" + NewCoeffs[1].ToString());
                }
                if (OriginalCoeffs[2] != NewCoeffs[2])
                {
                    //Value C
                    myFocuser.Action("SetTempCoeffValue", "C|" + NewCoeffs[2].ToString());
                }
                if (OriginalCoeffs[3] != NewCoeffs[3])
                {
                    //Value D
                    myFocuser.Action("SetTempCoeffValue", "D|" + NewCoeffs[3].ToString());
                }
                if (OriginalCoeffs[4] != NewCoeffs[4])
                {
                    //Value E
                    myFocuser.Action("SetTempCoeffValue", "E|" + NewCoeffs[4].ToString());
                }
                // Names are compared with ordinary string equality, so a change in letter case
                // alone is sent. Each command argument is the letter, a '|' and the value, and '|'
                // is one of the characters Name_KeyPress refuses.
                if (OriginalNames[0] != NameA.Text)
                {
                    //Name A
                    myFocuser.Action("SetTempCoeffName", "A|" + NameA.Text);
                }
                if (OriginalNames[1] != NameB.Text)
                {
                    //Name B
                    myFocuser.Action("SetTempCoeffName", "B|" + NameB.Text);
                }
                if (OriginalNames[2] != NameC.Text)
                {
                    //Name C
                    myFocuser.Action("SetTempCoeffName", "C|" + NameC.Text);
                }
                if (OriginalNames[3] != NameD.Text)
                {
                    //Name D
                    myFocuser.Action("SetTempCoeffName", "D|" + NameD.Text);
                }
                if (OriginalNames[4] != NameE.Text)
                {
                    //Name E
                    myFocuser.Action("SetTempCoeffName", "E|" + NameE.Text);
                }
                // What was applied is the new baseline for the next Apply.
                OriginalCoeffs = NewCoeffs;
                OriginalNames = new List<string> { NameA.Text, NameB.Text, NameC.Text, NameD.Text, NameE.Text };
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error While Applying Network Settings", ex);
            }
        }

        private void CloseBTN_Click(object sender, EventArgs e)
        {
            try
            {
                if (EditingValues)
                {
                    //Prompt to see if user wants to exit anyway
                    if (MessageBox.Show("It appears as though you may have unsaved changes. Would you like to exit anyways?", "Exit?", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return;
                    }
                }
                //MUST SET THE COMPENSATION MODE LAST FOR IT TO WORK. Leave this at the end of the close button function
                if (newSelectedMode != '\0')
                {
                    // Sends the letter chosen last, or the one stored during Load. If this call
                    // throws, the wrapped exception leaves the handler before this.Close runs, so
                    // the form stays open.
                    myFocuser.Action("SetTempCompMode", newSelectedMode.ToString());
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Error While Closing Form", ex);
            }
            // Reached only when the user did not answer No and the mode send did not throw.
            this.Close();
        }
        #endregion

        /// <summary>
        /// Unchecking a button also raises this event, so only the newly checked button's tag is
        /// stored. The first character of the tag becomes the mode letter; for example, the tag "D"
        /// gives 'D'.
        /// </summary>
        private void ModeRB_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;
            if (rb.Checked)
            {
                newSelectedMode = rb.Tag.ToString()[0];
            }
        }

        /// <summary>
        /// Runs for each typed character; setting Handled drops '&lt;', '&gt;' and '|' so they
        /// never reach the name box.
        /// </summary>
        private void Name_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if ((c == '<' || c == '>' || c == '|'))
            {
                MessageBox.Show("Temp Coefficient names cannot contain the following characters: '<', '>', or'|'", "Invalid Input");
                e.Handled = true;
            }
        }
    }
}
