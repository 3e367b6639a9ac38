/*
 * Replaces the firmware of a device reached through an ASCOM focuser and rotator. On load, the
 * form reads the installed version and asks NVC for the latest released one. A hex file then comes
 * either from an asynchronous web download into the application-data folder or from a file picked
 * on disk. UploadNowBtn_Click parses that file with ds30Loader, frees the serial port from the
 * drivers, gets the device into its bootloader and calls the loader's writer. Events from the
 * parser, the writer and the downloader feed txtInfo and two progress bars, while fields such as
 * fileIsAutoDownloaded, hexFileDestPath and CurrentFirmwareVersion carry state between the
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Windows.Forms;

namespace Gemini_Commander
{
    /// <summary>
    /// The focuser and rotator are passed in already constructed; the form only toggles their
    /// Connected state and sends actions to them.
    /// </summary>
    public class Firmware_Upgrade_Assistant : Form
    {
        private System.Version CurrentFirmwareVersion = new System.Version();
        /// <summary>
        /// Checked by FormClosing to refuse closing while an upload runs, and cleared in the
        /// upload's finally block.
        /// </summary>
        private bool uploadInProgress;
        /// <summary>
        /// Local target of the auto-download: the application-data folder plus the file name from
        /// the URL. It is parsed on upload and deleted after a successful write.
        /// </summary>
        private string hexFileDestPath = string.Empty;
        /// <summary>
        /// URL reported by NVC; set only on the auto-download path.
        /// </summary>
        private string hexFileSourcePath = string.Empty;
        /// <summary>
        /// File name part of the URL, shown in HexFilePathTB once the download completes.
        /// </summary>
        private string hexFileName = string.Empty;
        /// <summary>
        /// Guards AutoDownloadBtn_Click against starting a second download. It is raised after
        /// DownloadFileAsync starts and cleared by the completion handler on both success and
        /// failure.
        /// </summary>
        private volatile bool fileIsDownloading = false;
        /// <summary>
        /// Chooses which file UploadNowBtn_Click parses: true means hexFileDestPath, false means
        /// the path shown in HexFilePathTB.
        /// </summary>
        private bool fileIsAutoDownloaded = false;
        /// <summary>
        /// Queried both on load and on auto-download for the latest version and the URL of its hex
        /// file.
        /// </summary>
        private Optec.NewVersionChecker NVC = new Optec.NewVersionChecker();
        /// <summary>
        /// Used to read the firmware version and the port name and to send ForceHubDisconnect. Load
        /// disconnects it again so the serial port can be opened directly later.
        /// </summary>
        private ASCOM.DriverAccess.Focuser myFocuser;
        private ASCOM.DriverAccess.Rotator myRotator;

        private IContainer components;
        private Label label1;
        private TextBox HexFilePathTB;
        private Button BrowseBtn;
        private Label label4;
        private Label label5;
        private Button AutoDownloadBtn;
        private Label label8;
        private Label label6;
        private Label label7;
        private Button UploadNowBtn;
        private Button CloseBtn;
        private Panel panel1;
        private Label NewFirmLBL;
        private Label CurrentFirmLBL;
        private Label label9;
        private Label label2;
        private Label label11;
        private ProgressBar DownloadProgBar;
        private Label DownloadingLBL;
        private TextBox txtInfo;
        private ProgressBar progressBar;
        private Label label3;
        private ToolTip toolTip1;
        private ComboBox TimeoutCB;
        private Button FactoryReset;
        private Button buttonReboot;

        /// <summary>
        /// Subscribes to the static Writeing event of clsds30Loader. Dispose removes the handler
        /// again, because a static event keeps a reference to this form.
        /// </summary>
        public Firmware_Upgrade_Assistant(ASCOM.DriverAccess.Focuser focuser, ASCOM.DriverAccess.Rotator rotator)
        {
            InitializeComponent();
            myFocuser = focuser;
            myRotator = rotator;
            ds30Loader.clsds30Loader.Writeing += new ds30Loader.clsds30Loader.WriteingDelegate(this.clsds30Loader_Writeing);
        }

        /// <summary>
        /// Routes writer events into the UI. Message-type events append e.message to txtInfo, step
        /// events drive progressBar from e.tabLevel, and the end of a step resets and hides the
        /// bar. Unlisted event types add a generic line instead of throwing.
        /// </summary>
        private void clsds30Loader_Writeing(object sender, ds30Loader.clsWriteingEventArgs e)
        {
            switch (e.eventType)
            {
                case ds30Loader.clsWriteingEventArgs.EventType.programmingStart:
                case ds30Loader.clsWriteingEventArgs.EventType.configStart:
                case ds30Loader.clsWriteingEventArgs.EventType.writeProgramStart:
                case ds30Loader.clsWriteingEventArgs.EventType.writeProgramEnd:
                case ds30Loader.clsWriteingEventArgs.EventType.programmingStop:
                case ds30Loader.clsWriteingEventArgs.EventType.programmingMessage:
                    txtInfo.Text = txtInfo.Text + e.message + Environment.NewLine;
                    break;
                case ds30Loader.clsWriteingEventArgs.EventType.pgmStepStart:
                    // e.tabLevel is cast straight into the bar value, so it must lie within the
                    // bar's range (0..100 by default) or ProgressBar throws.
                    progressBar.Value = (int)e.tabLevel;
                    progressBar.Visible = true;
                    break;
                case ds30Loader.clsWriteingEventArgs.EventType.pgmStepProgress:
                    progressBar.Value = (int)e.tabLevel;
                    break;
                case ds30Loader.clsWriteingEventArgs.EventType.pgmStepEnd:
                    progressBar.Value = 0;
                    progressBar.Visible = false;
                    break;
                default:
                    txtInfo.Text = txtInfo.Text + "Unknown download event" + Environment.NewLine;
                    break;
            }
        }

        private void Firmware_Upgrade_Assistant_Load(object sender, EventArgs e)
        {
            try
            {
                myFocuser.Connected = true;
                CurrentFirmwareVersion = new System.Version(myFocuser.Action("GetFirmwareVersion", "") + ".0");
                CurrentFirmLBL.Text = CurrentFirmwareVersion.ToString();

                Version latestFirmware;
                string url;
                // If NVC reports failure, NewFirmLBL keeps its placeholder text and the load
                // carries on.
                if (NVC.GetLatestVersionInfo("GeminiFirmware", out latestFirmware, out url))
                {
                    NewFirmLBL.Text = latestFirmware.ToString();
                }

                System.Threading.Thread.Sleep(100);
                myFocuser.Connected = false;
                myRotator.Connected = false;

            }
            catch
            {
                if (MessageBox.Show("The program was unable to read a current firmware version from your device. It is likely that you have not selected the correct serial port or that you have a power/connection problem. It is recommended that you resolve this issue before continuing. Are you sure you want to continue?"
                    , "Unable to Connect"
                    , MessageBoxButtons.YesNo
                    , MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Works in two stages. The first checks the web version and asks before reinstalling or
        /// going back a version; the second confirms the file exists with an HTTP HEAD request and
        /// starts an asynchronous download. The method returns as soon as the download has started,
        /// and the completion handler enables upload.
        /// </summary>
        private void AutoDownloadBtn_Click(object sender, EventArgs e)
        {
            Optec.EventLogger.LogMessage("Attempting to auto-download new firmware hex file...", TraceLevel.Info);
            if (fileIsDownloading)
            {
                Optec.EventLogger.LogMessage("A file is already downloading...", TraceLevel.Info);
                MessageBox.Show("A file is currently downloading. Please wait for the download to complete.", "Please Wait");
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;

                Version latestFirmware;
                string url;
                if (!NVC.GetLatestVersionInfo("GeminiFirmware", out latestFirmware, out url))
                {
                    Optec.EventLogger.LogMessage("Unable to obtain most recent firmware from web server", TraceLevel.Error);
                    MessageBox.Show(url, "Unable to obtain most recent firmware from web server. Do you have an Internet connection?");
                    return;
                }

                Optec.EventLogger.LogMessage("Attempting to auto-download new firmware hex file...", TraceLevel.Info);
                hexFileSourcePath = url;
                NewFirmLBL.Text = latestFirmware.ToString();
                Optec.EventLogger.LogMessage("Web server reported latest firmware version is: " + latestFirmware.ToString(), TraceLevel.Info);
                Optec.EventLogger.LogMessage("Web server reported path to hex file is: " + hexFileSourcePath, TraceLevel.Info);

                hexFileName = Path.GetFileName(hexFileSourcePath);
                if ((CurrentFirmwareVersion.CompareTo(latestFirmware) >= 0))
                {
                    if (MessageBox.Show("The firmware you have currently installed is already the latest version. Are you sure you want to continue?", "Warning", MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        this.Close();
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Optec.EventLogger.LogMessage("Firmware upgrade error: " + ex.ToString() + " " + ex.Message, TraceLevel.Error);
                MessageBox.Show("Firmware Version Check Error: " + ex.Message);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // The destination keeps the file name taken from the URL.
            hexFileDestPath = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Path.GetFileName(hexFileSourcePath));
            // The flag is set here, before the outcome of the download is known.
            fileIsAutoDownloaded = true;

            try
            {
                this.Cursor = Cursors.WaitCursor;
                Optec.EventLogger.LogMessage("Attempting to download hex file.", TraceLevel.Info);
                using (WebClient webClient = new System.Net.WebClient())
                {
                    try
                    {
                        // The HEAD request checks that the URL answers without fetching the body.
                        // A non-200 status, or an exception from GetResponse, shows a message and
                        // closes the dialog.
                        WebRequest myWebRequest = WebRequest.Create(hexFileSourcePath);
                        myWebRequest.Method = "HEAD";
                        myWebRequest.Credentials = CredentialCache.DefaultCredentials;
                        HttpWebResponse Response;
                        using (Response = (HttpWebResponse)myWebRequest.GetResponse())
                            if (Response.StatusCode != HttpStatusCode.OK)
                                throw new ApplicationException();
                    }
                    catch (Exception ex)
                    {
                        Optec.EventLogger.LogMessage(ex?.ToString() ?? "", TraceLevel.Error);
                        MessageBox.Show("The auto-download file could not be found on the web server. Please contact Northwind technical support for the most recent hex file.", "Download Not Found");
                        this.Close();
                        return;
                    }

                    // The handlers are attached before DownloadFileAsync is called, so neither
                    // progress nor completion events are missed.
                    webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
                    webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);
                    webClient.DownloadFileAsync(new Uri(hexFileSourcePath), hexFileDestPath);
                    // The flag is raised only once the async call has returned without throwing.
                    fileIsDownloading = true;
                    DownloadingLBL.Text = "Downloading...";
                    DownloadingLBL.Visible = true;
                    DownloadProgBar.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Firmware Auto-Download Error: " + ex.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// ProgressPercentage fits the bar's default 0..100 range.
        /// </summary>
        void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            DownloadProgBar.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// On success the box shows a placeholder instead of the real path; it only has to be
        /// non-empty for the upload check, since the file actually parsed is hexFileDestPath.
        /// Browse and auto-download are disabled so the choice cannot change before upload.
        /// </summary>
        void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // On failure or cancellation the buttons keep their state, so the user can retry or
            // browse instead.
            if (e.Cancelled || e.Error != null)
            {
                fileIsDownloading = false;
                DownloadingLBL.Text = "Download Failed!";
                MessageBox.Show("Firmware Auto-Download Error: " + (e.Error != null ? e.Error.Message : "the download was cancelled."));
                return;
            }
            HexFilePathTB.Text = "(temporary location)/" + hexFileName;
            HexFilePathTB.Font = new Font(Font, FontStyle.Italic);
            fileIsDownloading = false;
            DownloadingLBL.Text = "Download Complete!";
            UploadNowBtn.Enabled = true;
            BrowseBtn.Enabled = false;
            AutoDownloadBtn.Enabled = false;
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Runs the upgrade in a fixed order. It initializes the loader, looks up the device entry,
        /// parses the hex file, forces the drivers off the hub, builds the write settings, gets the
        /// device into its bootloader, writes and cleans up. Each failed stage shows a message and
        /// returns before any later stage runs, so nothing is written unless parsing succeeded.
        /// </summary>
        private void UploadNowBtn_Click(object sender, EventArgs e)
        {
            uploadInProgress = true;
            if (HexFilePathTB.Text.Length == 0)
            {
                MessageBox.Show("You must select the path to the desired Hex file in order to perform upload.", "File Path Error");
                return;
            }

            bool success = false;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Initialize
                string path = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                bool isInitialized = false;
                // Initialize receives the directory of the running executable and reports the
                // outcome through the ref flag.
                ds30Loader.clsds30Loader.Initialize(path, ref isInitialized);
                if (!isInitialized)
                {
                    MessageBox.Show("Failed to initialize ds30 Loader.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Device
                ds30Loader.clsDevice device = ds30Loader.clsDeviceDb.DeviceGet(deviceStr: "PIC24HJ128GP204");
                if (device == null)
                {
                    MessageBox.Show("Unknown device, write aborted.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    return;
                }

                // Hex file
                ds30Loader.clsHex objHex;

                // Picks the downloaded copy or the browsed path according to fileIsAutoDownloaded.
                if (!fileIsAutoDownloaded)
                    objHex = new ds30Loader.clsHex(hexFilePath: HexFilePathTB.Text);
                else
                    objHex = new ds30Loader.clsHex(hexFilePath: hexFileDestPath);

                bool parseSuccessful = false;

                // Parse settings
                ds30Loader.clsParseSettings objParseSettings = new ds30Loader.clsParseSettings();
                // The handlers are attached before ParseHexFile, so its start, message and
                // finished events reach txtInfo.
                objHex.HexFileValidate += this.objHex_HexFileValidate;
                objHex.HexFileParse += this.objHex_HexFileParse;
                objParseSettings.device = device;
                objHex.ParseHexFile(rParseSetting: objParseSettings, validateOnly: false, validateMode: 0, parseSuccessful: ref parseSuccessful);
                if (!parseSuccessful)
                {
                    MessageBox.Show("Parse of hex file failed, write process aborted.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    return;
                }

                bool writeSuccessful = false;

                // Both drivers are told to release the hub so the serial port can be opened
                // directly below, since a COM port can be held by one owner only.
                myFocuser.Action("ForceHubDisconnect", "");
                myRotator.Action("ForceHubDisconnect", "");

                ds30Loader.clsWriteSettings settings = new ds30Loader.clsWriteSettings();
                // The port name comes from the focuser driver, so upload, reset and reboot all use
                // the port that driver is configured for.
                settings.portName = myFocuser.Action("GetCOMPortName", "");
                settings.writeProgram = true;

                settings.baudRate = 115200;
                string timeout = TimeoutCB.Text;
                // Maps the combo text to milliseconds. TimeoutCB is editable, and any text outside
                // the list falls back to 10000.
                switch (timeout)
                {
                    case "10 Sec":
                        settings.timeout = 10000;
                        break;
                    case "30 Sec":
                        settings.timeout = 30000;
                        break;
                    case "60 Sec":
                        settings.timeout = 60000;
                        break;
                    default:
                        settings.timeout = 10000;
                        break;
                }

                if (CurrentFirmwareVersion >= new System.Version("1.0.5.0"))
                {
                    MessageBox.Show("When you press 'OK' the Gemini Hub should automatically reboot. If your hub fails to automatically reboot you can retry by turning the Hub off, pressing 'OK' and turning the hub back on before the timeout period expires."
                        , "Bootloader"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Press 'OK' and then cycle the power to the Gemini device before the timeout period expires."
                        , "Bootloader"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Information);
                }

                txtInfo.Text += "Waiting for device power cycle..." + Environment.NewLine;

                // The port is opened here only to trigger and detect the restart, and it is closed
                // before Write is called.
                using (SerialPort port = new SerialPort(settings.portName, settings.baudRate))
                {
                    port.Open();

                    port.DiscardInBuffer();
                    port.DiscardOutBuffer();
                    if (port.BytesToRead > 0) port.ReadExisting();

                    if (CurrentFirmwareVersion >= new System.Version("1.0.5.0"))
                        port.Write("<H123REBOOT>");

                    DateTime timeStart = DateTime.UtcNow;
                    // Polls without delay for the first byte from the device, for at most timeout
                    // minus 2000 ms; with "30 Sec" that is 28000 ms. On the first byte it sleeps
                    // 1000 ms and stops waiting. If nothing arrives, it continues to the write
                    // anyway.
                    while (DateTime.UtcNow.Subtract(timeStart).TotalMilliseconds < settings.timeout - 2000)
                    {
                        if (port.BytesToRead > 0)
                        {
                            System.Threading.Thread.Sleep(1000);
                            break;
                        }
                    }

                    // Whatever the device sent during the restart is logged by count and dropped,
                    // so the loader starts with an empty receive buffer.
                    Optec.EventLogger.LogMessage("Bootloader discarding " + port.BytesToRead + " bytes of junk before bootload", TraceLevel.Info);
                    if (port.BytesToRead > 0) port.ReadExisting();
                    port.DiscardInBuffer();
                    port.Close();
                }

                ds30Loader.clsds30Loader.Write(device: device, hex: objHex, settings: settings, firmwareOnly: 0, writeSuccessful: ref writeSuccessful);
                if (!writeSuccessful)
                {
                    MessageBox.Show("Write failed", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Cursor = Cursors.Default;
                    success = false;
                    return;
                }

                // success is set only after a successful write; the final message is shown after
                // the finally block.
                success = true;

                // Opens the port once more, only to clear both buffers after writing.
                using (SerialPort port = new SerialPort(settings.portName, settings.baudRate))
                {
                    port.Open();
                    port.DiscardInBuffer();
                    port.DiscardOutBuffer();
                    if (port.BytesToRead > 0) port.ReadExisting();
                    port.DiscardInBuffer();
                    port.Close();
                }

                // The temporary download is removed only after a successful write. A failed delete
                // is ignored so it cannot turn the result into an error.
                if (fileIsAutoDownloaded)
                {
                    try
                    {
                        File.Delete(hexFileDestPath);
                        txtInfo.Text += "Temporary hex file removed" + Environment.NewLine;
                    }
                    catch
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error occurred during firmware upload. " + ex.Message, "Error");
            }
            finally
            {
                // Every exit inside the try, including its early returns, passes through here and
                // resets the busy flag and the cursor.
                uploadInProgress = false;
                this.Cursor = Cursors.Default;
            }

            if (success)
                MessageBox.Show("The device firmware has been successfully upgraded!", "Upload Complete");
        }

        /// <summary>
        /// sender is the clsHex being parsed; it is cast back to read the word and row counts once
        /// parsing has finished.
        /// </summary>
        private void objHex_HexFileParse(object sender, ds30Loader.clsHexFileParseEventArgs e)
        {
            ds30Loader.clsHex objHex = (ds30Loader.clsHex)sender;

            switch (e.eventType)
            {
                case ds30Loader.clsHexFileParseEventArgs.EventType.Start:
                    txtInfo.Text += "Parsing hex-file..." + Environment.NewLine;
                    break;
                case ds30Loader.clsHexFileParseEventArgs.EventType.Message:
                case ds30Loader.clsHexFileParseEventArgs.EventType.Warning:
                    txtInfo.Text += e.message + Environment.NewLine;
                    break;
                case ds30Loader.clsHexFileParseEventArgs.EventType.ParseFailed:
                    txtInfo.Text += "Parsing of hex-file failed" + Environment.NewLine;
                    break;
                case ds30Loader.clsHexFileParseEventArgs.EventType.Finished:
                    txtInfo.Text += "Hex-file successfully parsed" + Environment.NewLine;
                    txtInfo.Text += Environment.NewLine;
                    txtInfo.Text += objHex.progWordsUsed.ToString() + " program words found in " + objHex.progRowsUsed.ToString() + " rows " + Environment.NewLine;
                    txtInfo.Text += objHex.eeWordsUsed.ToString() + " Eeprom words found " + Environment.NewLine;
                    txtInfo.Text += objHex.configWordsUsed.ToString() + " config words found " + Environment.NewLine;
                    break;
                default:
                    txtInfo.Text += "Unknown hex parse event" + Environment.NewLine;
                    break;
            }
        }

        /// <summary>
        /// Valid appends "OK" without a line break, so the next message continues on the same line.
        /// </summary>
        private void objHex_HexFileValidate(object sender, ds30Loader.clsHexFileValidateEventArgs e)
        {
            switch (e.eventType)
            {
                case ds30Loader.clsHexFileValidateEventArgs.EventType.Start:
                    txtInfo.Text += "Validating hex-file..." + Environment.NewLine;
                    break;
                case ds30Loader.clsHexFileValidateEventArgs.EventType.Message:
                    txtInfo.Text += e.message + Environment.NewLine;
                    break;
                case ds30Loader.clsHexFileValidateEventArgs.EventType.Valid:
                    txtInfo.Text += "OK";
                    break;
                default:
                    txtInfo.Text += "Unknown hex validate event" + Environment.NewLine;
                    break;
            }
        }

        /// <summary>
        /// Cancelling the close while uploadInProgress is set also blocks Close calls made from
        /// code, such as CloseBtn_Click.
        /// </summary>
        private void Firmware_Upgrade_Assistant_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (uploadInProgress)
            {
                MessageBox.Show("A firmware upload is currently in progress. Terminating the upload now could cause damage to the device. Please wait until the upload is complete.", "Upload in Progress");
                e.Cancel = true;
            }
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lets the user pick a hex file and checks its name against the pattern "name Vn.n.n". It
        /// compares that version with the installed one and asks before accepting an unexpected
        /// name or a version that is not newer. The chosen folder is saved as the next starting
        /// folder.
        /// </summary>
        private void BrowseBtn_Click(object sender, EventArgs e)
        {
            string hexDir = Properties.Settings.Default.DefaultHexDir;
            // Falls back to the desktop when the saved folder is missing or unset, since
            // Directory.Exists returns false for both.
            if (!Directory.Exists(hexDir))
            {
                hexDir = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Select a Hex File for Upload";
            dialog.Filter = "Hex File|*.hex";
            dialog.DefaultExt = ".hex";
            dialog.InitialDirectory = hexDir;
            dialog.Multiselect = false;

            DialogResult dlgResults = dialog.ShowDialog();
            if (dlgResults != DialogResult.OK)
                return;

            string versionStr = Path.GetFileNameWithoutExtension(dialog.FileName);
            // For example, "Hub V1.0.6" gives dLoc 4 and versionStr "1.0.6", which splits into
            // three parts. A name without a V gives dLoc -1, so Substring(0) keeps the whole name
            // and the file is flagged; a V at index 0 is flagged as well.
            int dLoc = versionStr.LastIndexOf('V');
            bool badFile = (dLoc <= 0);
            versionStr = versionStr.Substring(dLoc + 1);
            string[] revs = versionStr.Split(new char[] { '.' });
            if (revs.Length != 3)
                badFile = true;

            if (badFile)
            {
                DialogResult result;

                result = MessageBox.Show("The hex file you selected is not recognized as an acceptable Gemini file because it does not have the expected filename format (Gemini Vn.n.n.hex). Do you still want to continue with the upload?"
                    , "Bad Filename"
                    , MessageBoxButtons.YesNo);

                if (result != DialogResult.Yes)
                    return;
            }
            else
            {
                try
                {
                    // Appends ".0" as Load does, so both versions have four parts: "1.0.6" becomes
                    // 1.0.6.0. Non-numeric parts make the constructor throw and lead to the same
                    // bad-name prompt in the catch.
                    System.Version fileVersion = new System.Version(versionStr + ".0");

                    if (CurrentFirmwareVersion.CompareTo(fileVersion) >= 0)
                    {
                        if (MessageBox.Show("The version number of the file you selected is not newer than the version currently running. Do you still want to continue with the upload?"
                            , "Older Version Selected"
                            , MessageBoxButtons.YesNo) != DialogResult.Yes)
                            return;
                    }
                }
                catch
                {
                    if (MessageBox.Show("The hex file you selected is not recognized as an acceptable Gemini file because it does not have the expected filename format (Gemini Vn.n.n.hex). Do you still want to continue with the upload?"
                        , "Bad Filename"
                        , MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            FileInfo info = new FileInfo(dialog.FileName);
            string directory = info.DirectoryName;

            // The folder is saved only after the user has accepted the file.
            Properties.Settings.Default.DefaultHexDir = directory;
            Properties.Settings.Default.Save();

            HexFilePathTB.Text = dialog.FileName;
            dialog.Dispose();
            UploadNowBtn.Enabled = true;
            BrowseBtn.Enabled = false;
            AutoDownloadBtn.Enabled = false;
            // Cleared so the upload parses this browsed path, even if an earlier auto-download set
            // the flag before it failed.
            fileIsAutoDownloaded = false;
        }

        /// <summary>
        /// Moves the caret to the end and scrolls there, so the newest line stays visible after
        /// each append.
        /// </summary>
        private void txtInfo_TextChanged(object sender, EventArgs e)
        {
            txtInfo.SelectionStart = txtInfo.Text.Length;
            txtInfo.ScrollToCaret();
        }

        /// <summary>
        /// After confirmation, writes three commands in turn on the serial port. After each one it
        /// waits for a reply, pauses 1000 ms on the first byte, clears the buffers and waits 2000
        /// ms before the next command. The form closes in finally, whether the reset succeeded or
        /// not.
        /// </summary>
        private void FactoryReset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("This will reset your device back to the factory defaults. Are you sure you wish to continue?"
                , "Factory Reset"
                , MessageBoxButtons.YesNo
                , MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                try
                {
                    this.UseWaitCursor = true;
                    ds30Loader.clsWriteSettings settings = new ds30Loader.clsWriteSettings();
                    settings.portName = myFocuser.Action("GetCOMPortName", "");
                    settings.writeProgram = true;
                    settings.baudRate = 115200;

                    myFocuser.Action("ForceHubDisconnect", "");
                    myFocuser.Action("ForceHubDisconnect", "");

                    using (SerialPort port = new SerialPort(settings.portName, settings.baudRate))
                    {
                        port.Open();
                        port.DiscardInBuffer();
                        port.DiscardOutBuffer();
                        if (port.BytesToRead > 0) port.ReadExisting();
                        DateTime start = DateTime.UtcNow;

                        port.Write("<F123RESETF>");

                        while (DateTime.UtcNow.Subtract(start).TotalMilliseconds < settings.timeout - 2000)
                        {
                            if (port.BytesToRead > 0)
                            {
                                System.Threading.Thread.Sleep(1000);
                                break;
                            }
                        }
                        if (port.BytesToRead > 0) port.ReadExisting();
                        port.DiscardInBuffer();
                        if (port.BytesToRead > 0) port.ReadExisting();

                        // The start time is taken before the 2000 ms sleep, so that pause counts
                        // toward the wait limit of the following loop.
                        start = DateTime.UtcNow;
                        System.Threading.Thread.Sleep(2000);
                        port.Write("<R123RESETR>");
                        while (DateTime.UtcNow.Subtract(start).TotalMilliseconds < settings.timeout - 2000)
                        {
                            if (port.BytesToRead > 0)
                            {
                                System.Threading.Thread.Sleep(1000);
                                break;
                            }
                        }
                        if (port.BytesToRead > 0) port.ReadExisting();
                        port.DiscardInBuffer();
                        if (port.BytesToRead > 0) port.ReadExisting();

                        start = DateTime.UtcNow;
                        System.Threading.Thread.Sleep(2000);
                        port.Write("<H123RESETH>");
                        while (DateTime.UtcNow.Subtract(start).TotalMilliseconds < settings.timeout - 2000)
                        {
                            if (port.BytesToRead > 0)
                            {
                                System.Threading.Thread.Sleep(1000);
                                break;
                            }
                        }
                        if (port.BytesToRead > 0) port.ReadExisting();
                        port.DiscardInBuffer();
                        if (port.BytesToRead > 0) port.ReadExisting();
                        port.Close();
                    }
                    MessageBox.Show("Reset complete.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show("An error occurred during factory reset. " + ex.Message, "Error");
                }
                finally
                {
                    this.UseWaitCursor = false;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Sends the reboot command only when the installed version is at least 1.0.5.0. For older
        /// or unread versions, the port is opened, cleared and closed without anything being
        /// written.
        /// </summary>
        private void buttonReboot_Click(object sender, EventArgs e)
        {
            try
            {
                ds30Loader.clsWriteSettings settings = new ds30Loader.clsWriteSettings();
                settings.portName = myFocuser.Action("GetCOMPortName", "");
                settings.writeProgram = true;
                settings.baudRate = 115200;

                using (SerialPort port = new SerialPort(settings.portName, settings.baudRate))
                {
                    port.Open();
                    port.DiscardInBuffer();
                    port.DiscardOutBuffer();
                    if (port.BytesToRead > 0) port.ReadExisting();

                    if (CurrentFirmwareVersion >= new System.Version("1.0.5.0"))
                        port.Write("<H123REBOOT>");

                    if (port.BytesToRead > 0) port.ReadExisting();
                    port.DiscardInBuffer();
                    port.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Removes the static Writeing handler before disposing the designer components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ds30Loader.clsds30Loader.Writeing -= new ds30Loader.clsds30Loader.WriteingDelegate(this.clsds30Loader_Writeing);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: TimeoutCB starts at "10 Sec" and UploadNowBtn starts disabled. The
        /// download bar and its label stay hidden until a download runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Firmware_Upgrade_Assistant));
            this.label1 = new System.Windows.Forms.Label();
            this.HexFilePathTB = new System.Windows.Forms.TextBox();
            this.BrowseBtn = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.AutoDownloadBtn = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.UploadNowBtn = new System.Windows.Forms.Button();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonReboot = new System.Windows.Forms.Button();
            this.FactoryReset = new System.Windows.Forms.Button();
            this.NewFirmLBL = new System.Windows.Forms.Label();
            this.CurrentFirmLBL = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.DownloadProgBar = new System.Windows.Forms.ProgressBar();
            this.DownloadingLBL = new System.Windows.Forms.Label();
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label3 = new System.Windows.Forms.Label();
            this.TimeoutCB = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(20, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(717, 47);
            this.label1.TabIndex = 0;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // HexFilePathTB
            // 
            this.HexFilePathTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HexFilePathTB.Location = new System.Drawing.Point(185, 221);
            this.HexFilePathTB.Multiline = true;
            this.HexFilePathTB.Name = "HexFilePathTB";
            this.HexFilePathTB.ReadOnly = true;
            this.HexFilePathTB.Size = new System.Drawing.Size(459, 34);
            this.HexFilePathTB.TabIndex = 6;
            // 
            // BrowseBtn
            // 
            this.BrowseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BrowseBtn.Location = new System.Drawing.Point(650, 232);
            this.BrowseBtn.Name = "BrowseBtn";
            this.BrowseBtn.Size = new System.Drawing.Size(66, 23);
            this.BrowseBtn.TabIndex = 7;
            this.BrowseBtn.Text = "Browse";
            this.BrowseBtn.UseVisualStyleBackColor = true;
            this.BrowseBtn.Click += new System.EventHandler(this.BrowseBtn_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(185, 59);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(117, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Download Hex File:";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(185, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(531, 48);
            this.label5.TabIndex = 5;
            this.label5.Text = resources.GetString("label5.Text");
            // 
            // AutoDownloadBtn
            // 
            this.AutoDownloadBtn.Location = new System.Drawing.Point(372, 130);
            this.AutoDownloadBtn.Name = "AutoDownloadBtn";
            this.AutoDownloadBtn.Size = new System.Drawing.Size(121, 23);
            this.AutoDownloadBtn.TabIndex = 8;
            this.AutoDownloadBtn.Text = "Auto Download...";
            this.AutoDownloadBtn.UseVisualStyleBackColor = true;
            this.AutoDownloadBtn.Click += new System.EventHandler(this.AutoDownloadBtn_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(185, 173);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(150, 13);
            this.label8.TabIndex = 9;
            this.label8.Text = "Select Hex File Location:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(185, 275);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Upload Firmware:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(185, 297);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(530, 25);
            this.label7.TabIndex = 11;
            this.label7.Text = "Press the \"Upload Now\" button to complete the firmware upgrade process.";
            // 
            // UploadNowBtn
            // 
            this.UploadNowBtn.Enabled = false;
            this.UploadNowBtn.Location = new System.Drawing.Point(492, 321);
            this.UploadNowBtn.Name = "UploadNowBtn";
            this.UploadNowBtn.Size = new System.Drawing.Size(84, 23);
            this.UploadNowBtn.TabIndex = 12;
            this.UploadNowBtn.Text = "Upload Now";
            this.UploadNowBtn.UseVisualStyleBackColor = true;
            this.UploadNowBtn.Click += new System.EventHandler(this.UploadNowBtn_Click);
            // 
            // CloseBtn
            // 
            this.CloseBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CloseBtn.Location = new System.Drawing.Point(662, 513);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(75, 23);
            this.CloseBtn.TabIndex = 13;
            this.CloseBtn.Text = "Close";
            this.CloseBtn.UseVisualStyleBackColor = true;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panel1.Controls.Add(this.buttonReboot);
            this.panel1.Controls.Add(this.FactoryReset);
            this.panel1.Controls.Add(this.NewFirmLBL);
            this.panel1.Controls.Add(this.CurrentFirmLBL);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(23, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(145, 475);
            this.panel1.TabIndex = 14;
            // 
            // buttonReboot
            // 
            this.buttonReboot.Location = new System.Drawing.Point(3, 448);
            this.buttonReboot.Name = "buttonReboot";
            this.buttonReboot.Size = new System.Drawing.Size(139, 23);
            this.buttonReboot.TabIndex = 4;
            this.buttonReboot.Text = "Reboot";
            this.buttonReboot.UseVisualStyleBackColor = true;
            this.buttonReboot.Click += new System.EventHandler(this.buttonReboot_Click);
            // 
            // FactoryReset
            // 
            this.FactoryReset.Location = new System.Drawing.Point(3, 419);
            this.FactoryReset.Name = "FactoryReset";
            this.FactoryReset.Size = new System.Drawing.Size(139, 23);
            this.FactoryReset.TabIndex = 3;
            this.FactoryReset.Text = "Factory Reset";
            this.FactoryReset.UseVisualStyleBackColor = true;
            this.FactoryReset.Click += new System.EventHandler(this.FactoryReset_Click);
            // 
            // NewFirmLBL
            // 
            this.NewFirmLBL.AutoSize = true;
            this.NewFirmLBL.Location = new System.Drawing.Point(22, 128);
            this.NewFirmLBL.Name = "NewFirmLBL";
            this.NewFirmLBL.Size = new System.Drawing.Size(34, 13);
            this.NewFirmLBL.TabIndex = 1;
            this.NewFirmLBL.Text = "- - - - -";
            // 
            // CurrentFirmLBL
            // 
            this.CurrentFirmLBL.AutoSize = true;
            this.CurrentFirmLBL.Location = new System.Drawing.Point(22, 55);
            this.CurrentFirmLBL.Name = "CurrentFirmLBL";
            this.CurrentFirmLBL.Size = new System.Drawing.Size(34, 13);
            this.CurrentFirmLBL.TabIndex = 1;
            this.CurrentFirmLBL.Text = "- - - - -";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(12, 90);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 26);
            this.label9.TabIndex = 0;
            this.label9.Text = "Latest Released \r\nFirmware Version:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(109, 26);
            this.label2.TabIndex = 0;
            this.label2.Text = "Currently Installed\r\nFirmware Version:";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(185, 196);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(415, 13);
            this.label11.TabIndex = 15;
            this.label11.Text = "Click the \"Browse\" button to select the Hex File location if you manually downloaded it.";
            // 
            // DownloadProgBar
            // 
            this.DownloadProgBar.Location = new System.Drawing.Point(516, 130);
            this.DownloadProgBar.MarqueeAnimationSpeed = 1;
            this.DownloadProgBar.Name = "DownloadProgBar";
            this.DownloadProgBar.Size = new System.Drawing.Size(100, 23);
            this.DownloadProgBar.TabIndex = 16;
            this.DownloadProgBar.Visible = false;
            // 
            // DownloadingLBL
            // 
            this.DownloadingLBL.AutoSize = true;
            this.DownloadingLBL.Location = new System.Drawing.Point(624, 135);
            this.DownloadingLBL.Name = "DownloadingLBL";
            this.DownloadingLBL.Size = new System.Drawing.Size(78, 13);
            this.DownloadingLBL.TabIndex = 17;
            this.DownloadingLBL.Text = "Downloading...";
            this.DownloadingLBL.Visible = false;
            // 
            // txtInfo
            // 
            this.txtInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInfo.Location = new System.Drawing.Point(188, 355);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInfo.Size = new System.Drawing.Size(527, 110);
            this.txtInfo.TabIndex = 18;
            this.txtInfo.TextChanged += new System.EventHandler(this.txtInfo_TextChanged);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(188, 473);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(527, 23);
            this.progressBar.TabIndex = 19;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(307, 326);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Bootload Timeout:";
            this.toolTip1.SetToolTip(this.label3, "The amount of time that the program will wait for a device reset before the process times out.");
            // 
            // TimeoutCB
            // 
            this.TimeoutCB.FormattingEnabled = true;
            this.TimeoutCB.Items.AddRange(new object[] {
            "10 Sec",
            "30 Sec",
            "60 Sec"});
            this.TimeoutCB.Location = new System.Drawing.Point(407, 322);
            this.TimeoutCB.Name = "TimeoutCB";
            this.TimeoutCB.Size = new System.Drawing.Size(65, 21);
            this.TimeoutCB.TabIndex = 21;
            this.TimeoutCB.Text = "10 Sec";
            this.toolTip1.SetToolTip(this.TimeoutCB, "The amount of time that the program will wait for a device reset before the process times out.");
            // 
            // Firmware_Upgrade_Assistant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 541);
            this.Controls.Add(this.TimeoutCB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.txtInfo);
            this.Controls.Add(this.DownloadingLBL);
            this.Controls.Add(this.DownloadProgBar);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.CloseBtn);
            this.Controls.Add(this.UploadNowBtn);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.BrowseBtn);
            this.Controls.Add(this.AutoDownloadBtn);
            this.Controls.Add(this.HexFilePathTB);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Firmware_Upgrade_Assistant";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Upgrade Assistant";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Firmware_Upgrade_Assistant_FormClosing);
            this.Load += new System.EventHandler(this.Firmware_Upgrade_Assistant_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
