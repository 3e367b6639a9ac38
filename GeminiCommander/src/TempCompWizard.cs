/*
 * Walks the user through five pages that measure a focuser's temperature coefficient. It records
 * position and temperature at a first best focus, does the same at a second best focus after the
 * temperature has changed, derives steps per degree from the two, and writes the result with a
 * nickname to a chosen mode letter through the focuser's Action commands. CurrentStep is the
 * shared state. button2 advances it and CurrentStepChanged redraws the page from the per-step
 * constants, while button1 runs the page's capture or save and enables button2 when that succeeds.
 * Capturing the second point also computes Coefficient, which step 5 displays and saves.
 */
using System;
using System.Windows.Forms;

using ASCOM.DriverAccess;

namespace Gemini_Commander
{
    public partial class TempCompWizard : Form
    {
        //Step 1
        const string Step1_Title = "Step 1 of 5 - Introduction";
        /// <summary>
        /// Not const because MIN_TEMP_CHANGE.ToString() is a method call, which a constant
        /// expression cannot contain; the same holds for Step3_InstrText.
        /// </summary>
        string Step1_InstrText = "This wizard is provided for you to assist in the process of determining and setting the proper temperature coefficients " +
                                 "for your optical setup. In order to determine an accurate coefficient you must find the ideal focus " +
                                 "point at two different temperatures. The difference between these temperatures should be no less " +
                                 "than " + MIN_TEMP_CHANGE.ToString() + " degrees. " + Environment.NewLine + Environment.NewLine +
                                 " Please note that this process may take several hours to complete.";
        /// <summary>
        /// Each step has a Visible, Text and Enabled setting for both buttons, copied onto them by
        /// CurrentStepChanged. Button2 starts disabled on steps 2, 4 and 5 until button1's action
        /// succeeds.
        /// </summary>
        const bool Step1_Button1_Visible = false;
        const string Step1_Button1_Text = "";
        const bool Step1_Button1_Enabled = false;
        const bool Step1_Button2_Visible = true;
        const string Step1_Button2_Text = "Next";
        const bool Step1_Button2_Enabled = true;
        const bool Step2_Button1_Visible = true;
        const string Step2_Button1_Text = "Capture First Point";
        const bool Step2_Button1_Enabled = true;
        const bool Step2_Button2_Visible = true;
        const string Step2_Button2_Text = "Next";
        const bool Step2_Button2_Enabled = false;
        const bool Step3_Button1_Visible = false;
        const string Step3_Button1_Text = "";
        const bool Step3_Button1_Enabled = true;
        const bool Step3_Button2_Visible = true;
        const string Step3_Button2_Text = "Next";
        const bool Step3_Button2_Enabled = true;
        const bool Step4_Button1_Visible = true;
        const string Step4_Button1_Text = "Capture Second Point";
        const bool Step4_Button1_Enabled = true;
        const bool Step4_Button2_Visible = true;
        const string Step4_Button2_Text = "Next";
        const bool Step4_Button2_Enabled = false;
        const string Step2_Title = "Step 2 of 5 - Focus Scope for First Point";
        /// <summary>
        /// The button captions are built into this text at compile time, so changing a caption
        /// constant also changes the instructions that quote it.
        /// </summary>
        const string Step2_InstrText = "Find the best possible focus of your optical system now. Once you have done " +
                                       "so click '" + Step2_Button1_Text + "' and then '" + Step2_Button2_Text + "' to go to the next step.";
        const string Step3_Title = "Step 3 of 5 - Wait For Temperature Change";
        string Step3_InstrText = "The first data point has been captured. Wait until the temperature changes by at least " + 
                                 MIN_TEMP_CHANGE.ToString() + "° " +
                                 "and then click '" + Step3_Button2_Text + "' to continue to the next step.";
        const string Step4_Title = "Step 4 of 5 - Focus Scope for Second Point";
        const string Step4_InstrText = "Find the best possible focus of your optical system now. Once you have done " +
                                       "so click '" + Step4_Button1_Text + "' and then '" + Step4_Button2_Text + "' to go to the final step.";
        const string Step5_Title = "Step 5 of 5 - Save Coefficient";
        const string Step5_InstrText = "The process is almost complete. The temperature coefficient has been determined. Simply " +
                                       "select the temperature compensation mode, A through E, that you would like to associate this " +
                                       "value with. Then enter a mode Nickname to help you remember what optical setup this mode should " +
                                       "be used with. When you are finished click '" + Step5_Button1_Text + "'";
        const bool Step5_Button1_Visible = true;
        const string Step5_Button1_Text = "Save Coefficient";
        const bool Step5_Button1_Enabled = true;
        const bool Step5_Button2_Visible = true;
        const string Step5_Button2_Text = "Finish";
        const bool Step5_Button2_Enabled = false;

        /// <summary>
        /// Minimum temperature difference, in degrees, between the two points. Steps 1 and 3 quote
        /// it, and below it SaveSecondPoint asks the user to confirm.
        /// </summary>
        const int MIN_TEMP_CHANGE = 5;

        //Step 2
        //Query Focuser Temperature, store result as Temp1.
        //Query The Focuser Position, store result as Position1
        ASCOM.DriverAccess.Focuser myFocuser;
        /// <summary>
        /// Current page, 1 to 5 while the wizard is open. It becomes 6 only when Finish is clicked,
        /// which closes the form and lets FormClosing skip its prompt.
        /// </summary>
        int CurrentStep = 1;
        /// <summary>
        /// These starting values are overwritten before they are shown, because button2 stays
        /// disabled on steps 2 and 4 until the capture there succeeds.
        /// </summary>
        double FirstTemp = 35.0;
        int FirstPosition = 2850;

        //Step 3 Wait
        double SecondTemp = 25.0;
        int SecondPosition = 3500;


        //Step 4
        //Query Focuser Temperature, store result as Temp2.
        //Query The Focuser Positon, store result as Position2
        //TempCoefficient = - (Position1 - Position2) / (Temp1 - Temp2)


        //Step 5
        private int Coefficient
        { get; set; }

        /// <summary>
        /// Redraws the form for CurrentStep. It first hides the mode controls, then the matching
        /// case applies that step's title, instructions and button settings. Calling it again
        /// therefore undoes any enabling that button1_Click did on the current page.
        /// </summary>
        private void CurrentStepChanged()
        {
            // The bar runs from 0 to 6, so steps 1 to 5 fill it only partly, and a successful save
            // at step 5 adds the last unit.
            progressBar1.Value = CurrentStep;
            ModeLBL.Visible = false;
            ModeCB.Visible = false;
            ModeNicknameLBL.Visible = false;
            ModeNicknameTB.Visible = false;
            switch (CurrentStep)
            {
                case 1:
                    TitleLBL.Text = Step1_Title;
                    InstrTB.Text = Step1_InstrText;
                    button1.Visible = Step1_Button1_Visible;
                    button1.Text = Step1_Button1_Text;
                    button1.Enabled = Step1_Button1_Enabled;
                    button2.Text = Step1_Button2_Text;
                    button2.Visible = Step1_Button2_Visible;
                    button2.Enabled = Step1_Button2_Enabled;
                    break;
                case 2:
                    TitleLBL.Text = Step2_Title;
                    InstrTB.Text = Step2_InstrText;
                    button1.Visible = Step2_Button1_Visible;
                    button1.Text = Step2_Button1_Text;
                    button1.Enabled = Step2_Button1_Enabled;
                    button2.Text = Step2_Button2_Text;
                    button2.Visible = Step2_Button2_Visible;
                    button2.Enabled = Step2_Button2_Enabled;
                    break;
                case 3:
                    TitleLBL.Text = Step3_Title;
                    InstrTB.Text = Step3_InstrText;
                    button1.Visible = Step3_Button1_Visible;
                    button1.Text = Step3_Button1_Text;
                    button1.Enabled = Step3_Button1_Enabled;
                    button2.Text = Step3_Button2_Text;
                    button2.Visible = Step3_Button2_Visible;
                    button2.Enabled = Step3_Button2_Enabled;
                    // Appends the captured first point under the instructions, e.g. Temperature =
                    // 35.00°C and Position = 2850 Steps.
                    InstrTB.Text += Environment.NewLine + Environment.NewLine;
                    InstrTB.Text += "First Point Data:" + Environment.NewLine;
                    InstrTB.Text += "Temperature = " + FirstTemp.ToString("0.00°C") + Environment.NewLine;
                    InstrTB.Text += "Position = " + FirstPosition.ToString("0 Steps");
                    break;
                case 4:
                    TitleLBL.Text = Step4_Title;
                    InstrTB.Text = Step4_InstrText;
                    button1.Visible = Step4_Button1_Visible;
                    button1.Text = Step4_Button1_Text;
                    button1.Enabled = Step4_Button1_Enabled;
                    button2.Text = Step4_Button2_Text;
                    button2.Visible = Step4_Button2_Visible;
                    button2.Enabled = Step4_Button2_Enabled;
                    break;
                case 5:
                    TitleLBL.Text = Step5_Title;
                    InstrTB.Text = Step5_InstrText;
                    button1.Visible = Step5_Button1_Visible;
                    button1.Text = Step5_Button1_Text;
                    button1.Enabled = Step5_Button1_Enabled;
                    button2.Text = Step5_Button2_Text;
                    button2.Visible = Step5_Button2_Visible;
                    button2.Enabled = Step5_Button2_Enabled;
                    // Only step 5 shows the mode letter and nickname inputs; every other step
                    // leaves them hidden by the reset above.
                    ModeLBL.Visible = true;
                    ModeCB.Visible = true;
                    ModeNicknameLBL.Visible = true;
                    ModeNicknameTB.Visible = true;
                    InstrTB.Text += Environment.NewLine + Environment.NewLine;
                    InstrTB.Text += "Temperature Coefficient Calculation:" + Environment.NewLine;
                    // Shows the formula with the captured numbers. With 2850, 3500, 35 and 25 it
                    // reads -1 * (2850 - 3500) / (35 - 25) = 65 Steps/Degree.
                    InstrTB.Text += "-1 * (" + FirstPosition.ToString() + " - " + SecondPosition.ToString() + ") / (" + FirstTemp.ToString() + " - " + SecondTemp.ToString() + ") = " + Coefficient.ToString() + " Steps/Degree";
                    InstrTB.Text += Environment.NewLine + "Note that for historical consistency the Jalrobex TC is the negative of the slope of the linear temperature relationship.";
                    break;
                // Any value outside 1 to 5 restarts at step 1 and redraws once. button2_Click
                // closes the form before a CurrentStep of 6 can reach here.
                default:
                    CurrentStep = 1;
                    CurrentStepChanged();
                    break;
            }
        }

        /// <summary>
        /// The focuser is kept for all later reads and Action commands, and its nickname reply
        /// becomes the form's Name.
        /// </summary>
        public TempCompWizard(ASCOM.DriverAccess.Focuser focuser)
        {
            InitializeComponent();
            myFocuser = focuser;
            this.Name = myFocuser.Action("GetDeviceNickname", "");
        }

        private void TempCompWizard_Load(object sender, EventArgs e)
        {
            // Each time the form loads, it shows the focuser nickname and starts again at step 1.
            FocuserNameLBL.Text = myFocuser.Action("GetDeviceNickname", "");
            CurrentStep = 1;
            CurrentStepChanged();
        }

        /// <summary>
        /// Runs the action for the current page. Steps 1 and 3 hide button1, so only steps 2, 4 and
        /// 5 have a case. On success it disables button1, so the capture or save happens once, and
        /// enables button2 to move on.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            bool saveResult = false;

            switch (CurrentStep)
            {
                case 2:
                    if (SaveFirstPoint())
                    {
                        button1.Enabled = false;
                        button2.Enabled = true;
                        button2.Visible = true;
                    }
                    break;
                case 4:
                    if (SaveSecondPoint())
                    {
                        button1.Enabled = false;
                        button2.Enabled = true;
                        button2.Visible = true;
                        // Unlike the first point, which step 3 displays, the second point is
                        // appended here on the step 4 page itself.
                        InstrTB.Text += Environment.NewLine + Environment.NewLine;
                        InstrTB.Text += "Second Point Data:" + Environment.NewLine;
                        InstrTB.Text += "Temperature = " + SecondTemp.ToString("0.00°C") + Environment.NewLine;
                        InstrTB.Text += "Position = " + SecondPosition.ToString("0 Steps");

                    }
                    break;
                case 5:
                    saveResult = SaveCoefficient();
                    if (saveResult)
                    {
                        button1.Enabled = false;
                        button2.Enabled = true;
                        ModeCB.Enabled = false;
                        ModeNicknameTB.Enabled = false;
                        // Moves the bar from 5 to its maximum of 6 once the coefficient is stored.
                        progressBar1.Value++;
                    }
                    break;
            }
        }

        private bool SaveFirstPoint()
        {
            try
            {
                // If the focuser has disconnected, the user is told and nothing is captured. Any
                // error while reading the focuser is shown, and nothing is captured either.
                if (!myFocuser.Connected)
                {
                    MessageBox.Show("Focuser " + FocuserNameLBL.Text + " is no longer connected. Please reconnect and try again.", "Not Connected!");
                    return false;
                }
                // Position is read first. If the temperature read then throws, FirstPosition
                // already holds the new reading while FirstTemp keeps its old value, and the
                // capture still reports failure and must be repeated.
                FirstPosition = myFocuser.Position;
                FirstTemp = myFocuser.Temperature;

            }
            catch (Exception e)
            {
                MessageBox.Show("An error occurred while attempting to capture the first point. " + e.Message, "Point Not Captured");
                return false;
            }
            return true;
        }

        private bool SaveSecondPoint()
        {
            //Step 4
            try
            {
                // The readings are stored before the checks below, so a declined or out-of-range
                // point still leaves them in SecondPosition and SecondTemp until the next capture.
                SecondPosition = myFocuser.Position;
                SecondTemp = myFocuser.Temperature;
            }
            catch (Exception e)
            {
                MessageBox.Show("An error occurred while attempting to capture the second point. " + e.Message, "Point Not Captured");
                return false;
            }

            // The difference counts in either direction. For example, 35 then 32 gives 3, which is
            // under the minimum, so the user is asked whether to go on; answering No keeps the
            // wizard on step 4.
            if (Math.Abs(SecondTemp - FirstTemp) < MIN_TEMP_CHANGE)
            {
                if (MessageBox.Show("It is recommended that there be at least 5 degrees difference between Temp1 and Temp 2." +
                                    " The current difference is " + Math.Abs(SecondTemp-FirstTemp).ToString() + ". " +
                                    "Are you sure you want to continue?", "Continue?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                { return false; }
            }
            string error = "";
            // The coefficient is computed as soon as the second point is accepted, so step 5 can
            // display it. One out of range has been shown and keeps the wizard on step 4.
            if (!CalculateCoefficient(out error))
            {
                return false;
            }
            return true;
        }

        private bool CalculateCoefficient(out string errorString)
        {
            //Step 5
            double newCoefficient = 0.0;
            // Slope in steps per degree, using double division so fractions are kept, e.g. (2850 -
            // 3500) / (35 - 25) = -65.0.
            newCoefficient = (FirstPosition - SecondPosition) / (double)(FirstTemp - SecondTemp);
            // Negates the slope and truncates toward zero. A slope of -65.0 gives 65, and a slope
            // of 12.7 gives -12.
            Coefficient = (int)(newCoefficient * -1.0);
            // Out of range, the message is shown here and the method reports failure.
            if ((Coefficient < -9999) || (Coefficient > 9999))
            {
                MessageBox.Show("The temperature coefficient must be in the range of -9999 to 9999. " +
                                "The calculated coefficient is " + Coefficient.ToString() + ". Coefficient can not be saved.", "Coefficient Out Of Bounds");
                errorString = "Coefficient Out Of Bounds";
                return false;
            }
            errorString = "";
            return true;
        }

        /// <summary>
        /// Checks the connection, mode letter and nickname, then sends the coefficient and nickname
        /// to the focuser and offers to make the mode active. It returns true once the coefficient
        /// is sent, even if a later step fails.
        /// </summary>
        private bool SaveCoefficient()
        {
            //Step5
            if (!myFocuser.Connected)
            {
                MessageBox.Show("The Focuser is no longer connected. Please reconnect to the focuser and try again.", "Connection Lost");
                return false;
            }

            // Only the first character counts, and it must be an uppercase letter from A to E. A
            // typed 'a' is refused, while 'Cx' is taken as mode C.
            if ((ModeCB.Text.Length == 0) || (ModeCB.Text[0] < 'A') || (ModeCB.Text[0] > 'E'))
            {
                MessageBox.Show("One of the temperature compensation modes must be selected.", "No Mode Selected");
                return false;
            }

            // The text box limits typing to 16 characters, so an accepted nickname has 1 to 16
            // characters.
            if (ModeNicknameTB.Text.Length < 1)
            {
                MessageBox.Show("Please enter a nickname of at least one character for this mode.", "Nickname Required");
                return false;
            }

            try
            {
                // The argument is the mode letter, a bar and the coefficient formatted to at least
                // four digits, e.g. C|0065 for 65 or C|-0065 for -65.
                myFocuser.Action("SetTempCoeffValue",
                                      ModeCB.Text[0].ToString() + "|" + Coefficient.ToString("0000"));
            }
            catch (Exception e)
            {
                MessageBox.Show("An error occurred while attempting to save the temperature coefficient. " + e.Message, "Coefficient Not Saved");
                return false;
            }
            //Store Nickname
            try
            {
                // A failure here is only shown. The coefficient is already stored, so the method
                // goes on and still reports success.
                myFocuser.Action("SetTempCoeffName",
                                      ModeCB.Text[0].ToString() + "|" + ModeNicknameTB.Text);
            }
            catch (Exception e)
            {
                MessageBox.Show("An error occurred while attempting to save the temperature coefficient nickname. " + e.Message, "Nickname Not Saved");
            }
            // Success is reported before the mode check, so the user sees it even if making the
            // mode active then fails.
            InstrTB.Text += Environment.NewLine + Environment.NewLine + "Temperature Coefficient Saved!";
            MessageBox.Show("Temperature Coefficient Successfully Saved!", "Save Successful");
            try
            {
                char currentMode;
                // The first character of the reply is compared with the chosen letter. An empty
                // reply throws, and that is shown below as a mode activation error.
                string mode = myFocuser.Action("GetSelectedTempCompMode", "");
                currentMode = mode[0];
                if (currentMode != ModeCB.Text[0])
                {
                    if (MessageBox.Show("Would you like to make mode " + ModeCB.Text[0].ToString() + " the active temp comp mode for this focuser?", "Set Mode Active?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Sends only the first character, the same letter the coefficient was
                        // stored under.
                        myFocuser.Action("SetTempCompMode", ModeCB.Text.Substring(0, 1));
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("An error occurred while attempting to make the mode active. " + e.Message, "Mode Activation Error");
            }
            return true;
        }

        /// <summary>
        /// Advances one page. From step 5 (Finish) CurrentStep reaches 6 and the form closes, so
        /// CurrentStepChanged is never called with 6.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            CurrentStep++;
            if (CurrentStep == 6)
            {
                this.Close();
                return;
            }
            CurrentStepChanged();

        }

        private void TempCompWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close before Finish, including the title bar button, asks for confirmation and
            // cancels the close if the user answers No.
            if (CurrentStep != 6)
            {
                if (MessageBox.Show("The wizard process is not complete. Are you sure you want to Exit now?", "Exit?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                { e.Cancel = true; }
            }
        }
    }
}
