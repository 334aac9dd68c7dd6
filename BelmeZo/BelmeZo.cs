/*
 * Shows sampled voltages from a serial device as moving traces on a 450 by 450 pixel black grid,
 * with one ring of stored samples for each of up to eight channels. Bytes that arrive on the port
 * are read on the UI thread and then decoded in arrival order on worker threads, each of which
 * waits for the one before it. A header state machine separates command packets from data bytes.
 * Commands pick or create the channel that later data is written to, or ask for a repaint.
 * Painting reads back a 451-sample window for each active channel, placed by settings that the
 * sliders and buttons store for the channel picked in cmbChannelSelect, and the same window can be
 * saved as a CSV file.
 */
using System.Threading;

namespace BelmeZo
{
    //Project "Serial_File_Voltmeter-Scope" is an application configured for use with the
    //Serial Voltmeter-Scope.  The hardware is connected to a Com Port with the 
    //FTDI cable and can display the waveform of one of the 8 possible voltage
    //channels on the oscilloscope.

     using System;
     using System.Windows.Forms;
     using System.Drawing;
     using System.IO;
     using System.IO.Ports;
     using System.Collections.Generic;
     using System.Text.RegularExpressions;
     using Microsoft.Win32;

    public partial class BelmeZo : Form
    {
        //***  Serial Data Packet Framing and Command Field values  ***
        //
        //        Byte 0 == HEADER_BYTE_1
        //        Byte 1 == HEADER_BYTE_2
        //        Byte 2 == HEADER_BYTE_3
        //        Byte 3 == COMMAND
        //
        //***  Serial Data Packet Byte 3 - COMMAND values  ***
        //
        // 0xA1 == Acquire from Channel 0001
        // 0xA2 == Acquire from Channel 0010
        // 0xA3 == Acquire from Channel 0011
        // 0xA4 == Acquire from Channel 0100
        // 0xA5 == Acquire from Channel 0101
        // 0xA6 == Acquire from Channel 0110
        // 0xA7 == Acquire from Channel 0111
        // 0xA8 == Acquire from Channel 1000
        // 0xB8 == Execute Scope Refresh


        //  Byte 0, 1, and 2 are header signature validation bytes, and byte 3
        // is the command field.
        public const byte HEADER_BYTE_1 = 0xC3;
        /// <summary>
        /// Checked only in SERDEV_STATE_HDR_2, right after HEADER_BYTE_1 has matched. Any other
        /// byte there sends the decoder back to idle with result -2, and the held HEADER_BYTE_1 is
        /// then written out as a sample together with that byte.
        /// </summary>
        public const byte HEADER_BYTE_2 = 0xD2;
        /// <summary>
        /// Checked only in SERDEV_STATE_HDR_3. A mismatch gives result -3, and both held header
        /// bytes plus this byte become samples. A match means the next byte, whatever its value, is
        /// taken as the command.
        /// </summary>
        public const byte HEADER_BYTE_3 = 0xE1;

        //| Select Voltage Reference                             |

        public const int SELECT_VREF1 = 1; // AREF bte 001
        public const int SELECT_VREF2 = 2; // 5 V bte 010
        public const int SELECT_VREF3 = 3; // 1.1V bte 011

        // Select TRIGGER source

        public const int SELECT_TRIG1 = 1;   // TRIG 0001
        public const int SELECT_TRIG2 = 2;   // TRIG 0010
        public const int SELECT_TRIG3 = 3;   // TRIG 0011

        public const int REFRESH_TIMEOUT = 150;

        //| Hold data in buffer for external read, consecutive   |
        //| scope_refresh or issue 'Idle' control ctcBits          |

        public const int FIFO_HOLD_TIME = 1200;

        //| Serial Device Command States                         |

        public const int SERDEV_STATE_IDLE = 1;
        /// <summary>
        /// The states run in the order IDLE, HDR_2, HDR_3, CMD and then back to IDLE after the
        /// command byte. A mismatch in any header state also returns to IDLE and resets
        /// CommandIndex to 0, so a packet has to start again from HEADER_BYTE_1.
        /// </summary>
        public const int SERDEV_STATE_HDR_2 = 2;
        public const int SERDEV_STATE_HDR_3 = 3;
        public const int SERDEV_STATE_CMD = 4;

        //| User Interface Variables                             |

        const int kScopeWidth = 450;
        /// <summary>
        /// kScopeWidth also sets the sample window, not only the drawing area. RefreshScope,
        /// GetScopeBufferIndex and SaveCapturedData use kScopeWidth + 1 = 451 samples,
        /// IncrRenroRixIndex compares against it for RenroRixIndexInitFlag, and the channel labels
        /// are placed at x = kScopeWidth. Changing it changes all of these together.
        /// </summary>
        const int kScopeHeight = 450;

        /// <summary>
        /// Loop counter kept as a field: RefreshScope and SaveCapturedData both step it from 0 to
        /// 7, so after either loop finishes it holds 8. It does not mean a selected channel.
        /// </summary>
        public int OuterDimension;

        /// <summary>
        /// Holds the last raw sample read by RefreshScope, before BitScale and VoltageFactor are
        /// applied.
        /// </summary>
        private int SampleValue;

        //         this.StorageArray  - An array that holds
        //          channel 1 voltage data

        int[] StorageArray = new int[50000];

        //         this.ScopeBuffer[]..[2] - An array that holds
        //          the sample data from the device connected
        //          to the serial port

        public int[][] ScopeBuffer = new int[8][];

        //         this.RenroRixIndex  - Indexes the byte being
        //         read from the device connected to the serial port

        public uint[] RenroRixIndex = new uint[8];

        /// <summary>
        /// Channel index, 0 to 7, that incoming data bytes are written into. CommandParser sets it
        /// from command bytes 0xA1 to 0xA8, so every sample after such a packet goes to that
        /// channel until the next one. It starts at 0, which is why InitializeStorageArray adds 1
        /// as the first combo entry.
        /// </summary>
        public int ScopeBufferChannelSelect;

        //         char[] PreScalarValue - Used for the sample rate
        //          (scaling) we request from the external device

        public char[] PreScalarValue = new char[10];

        //         this.VoltageReference - The value requested from the
        //         device for the voltage reference

        public char VoltageReference = '1';

        //         this.TriggerEvent - The trigger event being requested
        //                       from the device

        public char TriggerEvent = '1';

        //         char[] TriggerThreshold - The trigger threshold char
        //                      being requested from the device

        public char[] TriggerThreshold = new char[10];

        //         int SerialDeviceCommandState - the state held
        //          by the serial hardware while receiving data

        public int SerialDeviceCommandState = SERDEV_STATE_IDLE;

        //         byte[] SerDev_Payload - buffer for the data packet
        //          from the serial device

        public byte[] SerDev_Payload;      // Byte payload

        //         byte[] CommandMessageArray - repository for the
        //          command sent by the serial device

        public byte[] CommandMessageArray = new byte[10];         // Command Parameters

        //         int CommandIndex - the position of the next
        //          byte in CommandMessageArray
        public int CommandIndex;
        /// <summary>
        /// This is shared by all channels. It is set in IncrRenroRixIndex and read by
        /// GetScopeBufferIndex.
        /// </summary>
        public bool RenroRixIndexInitFlag;

        //| Serial Device Connection Management Parameters        |
        //      string MatchingComPortList[] - a list of the
        //      COM ports that have been identified as being
        //      from our serial device

        public string[] MatchingComPortList = new string[10];

        //         uint ScopeIndex - the index to the voltage
        //         data being plotted on the terminal
        public uint ScopeIndex;

        /// <summary>
        /// Working window offset for the channel being drawn or saved. LoadChannelSettings sets it
        /// to HorizontalScale_n + HorizontalFastShift_n, and GetScopeBufferIndex subtracts it from
        /// the write position, so a larger value shows older samples.
        /// </summary>
        public int IndexOffset;

        //| Selection Control For Each Channel                   |

        //         bool[] ActiveChannels - a boolean array to hold
        //          whether the respective scope channel is
        //          active

        public bool[] ActiveChannels = new bool[8];

        //         int ChannelSelectControl - interprets the
        //          number in cmbChannelSelect

        public int ChannelSelectControl;

        //         bool TwoByteData - flag indicating a voltage
        //          response from the device that requires two
        //          bytes - e.g., 10 or 12 bits

        public bool TwoByteData;

        //         bool UpperByte - the value of the data byte
        //         we are processing - true indicating the most-
        //         significant data byte of the voltage reading

        public bool UpperByte = true;

        //         bool RefreshBusy - flag indicating the scope
        //          refresh cycle is executing

        public bool RefreshBusy;

        //         int BitScale - the value to scale the voltage
        //          input to match any bit-width

        public int BitScale = 256;

        //         bool StorageOn - indicates saving the captured
        //          scope data to a csv file is enabled

        private bool StorageOn;

        //         textWriter writer - a textWriter instance for
        //          saving captured data

        private StreamWriter writer;

        //         string previousPath - holds the previous file
        //          path on the host device so that file save
        //          knows where to write to.

        public string previousPath = "";

        //         int TimeScaleValue - the time scale control

        public int TimeScaleValue = 1;

        //         bool FifoHold - holds the device command state
        //          so that the next state can be "SERDEV_STATE_IDLE"

        public bool FifoHold;

        //         bool SetFifoHoldEnable - to prevent conflicting
        //          messages from the serial device

        public bool SetFifoHoldEnable;

        //       string Saved_File - the CSV file path

        public string Saved_File;

        //       bool SaveDataToFile - indicates that voltage
        //          data should be saved to the file

        public bool SaveDataToFile;

        //       bool ScopeOn - indicates that scope acquisition
        //          should continue

        private bool ScopeOn;

        //       Thread DisplayThread - thread used for serial
        //          commmand processing from the serial device

        private Thread DisplayThread;

        //       byte[] ReceivedByteArray - data buffer shuttling
        //          bytes from the serial device

        private byte[] ReceivedByteArray;

        //      Initial scaling values....can be extended for
        //      each channel

        public int VoltageScaleValue = 5;
        /// <summary>
        /// Working copies that LoadChannelSettings fills for one channel at a time. RefreshScope
        /// reads VoltageScaleValue, VerticalScaleValue and TimeScaleValue from here, so afterwards
        /// they hold the settings of the last channel handled, not of the channel picked in
        /// cmbChannelSelect.
        /// </summary>
        public int VerticalScaleValue;
        /// <summary>
        /// Per-channel vertical positions from trkVerticalScaleControl, -256 to 256. A value v
        /// moves that channel's trace zero line to y = 256 - v and its label top to 250 - v; for
        /// example, 100 gives a zero line at 156 and a label top at 150.
        /// </summary>
        public int VerticalScale_1;
        public int VerticalScale_2;
        public int VerticalScale_3;
        public int VerticalScale_4;
        public int VerticalScale_5;
        public int VerticalScale_6;
        public int VerticalScale_7;
        public int VerticalScale_8;

        /// <summary>
        /// Per-channel voltage scale positions from trkVoltageScale, starting at 5 so each channel
        /// begins at unity. With the trackbar's default range of 0 to 10, the resulting factor runs
        /// from 6 at 0 down to 1/6 at 10.
        /// </summary>
        public int VScaleChannel_1 = 5;
        public int VScaleChannel_2 = 5;
        public int VScaleChannel_3 = 5;
        public int VScaleChannel_4 = 5;
        public int VScaleChannel_5 = 5;
        public int VScaleChannel_6 = 5;
        public int VScaleChannel_7 = 5;
        public int VScaleChannel_8 = 5;

        public int HorizontalScaleValue;
        /// <summary>
        /// Per-channel horizontal positions from trkHorizScaleControl, -100 to 100, each step one
        /// sample. LoadChannelSettings adds the matching HorizontalFastShift_n to form IndexOffset.
        /// </summary>
        public int HorizontalScale_1;
        public int HorizontalScale_2;
        public int HorizontalScale_3;
        public int HorizontalScale_4;
        public int HorizontalScale_5;
        public int HorizontalScale_6;
        public int HorizontalScale_7;
        public int HorizontalScale_8;

        /// <summary>
        /// Per-channel time scales from trkTimeScale, -10 to 10. They start at 1, one sample per
        /// pixel. RefreshScope turns the value into a pixel step and a sample step.
        /// </summary>
        public int TimeScale_1 = 1;
        public int TimeScale_2 = 1;
        public int TimeScale_3 = 1;
        public int TimeScale_4 = 1;
        public int TimeScale_5 = 1;
        public int TimeScale_6 = 1;
        public int TimeScale_7 = 1;
        public int TimeScale_8 = 1;

        public int HorizontalFastShift;
        /// <summary>
        /// Per-channel totals of the &lt; and &gt; clicks. The code puts no limit on them, unlike
        /// the slider's -100 to 100, so repeated clicks keep moving the window.
        /// </summary>
        public int HorizontalFastShift_1;
        public int HorizontalFastShift_2;
        public int HorizontalFastShift_3;
        public int HorizontalFastShift_4;
        public int HorizontalFastShift_5;
        public int HorizontalFastShift_6;
        public int HorizontalFastShift_7;
        public int HorizontalFastShift_8;

        /// <summary>
        /// Trace labels placed just right of the grid. Only Channel_1_VerticalLabel exists from the
        /// start; CommandParser creates the others when their channel first appears. Code that
        /// touches them either checks ActiveChannels or ScopeBuffer first, or reaches them through
        /// a channel number taken from cmbChannelSelect, which lists only channels that have been
        /// created.
        /// </summary>
        private System.Windows.Forms.Label Channel_1_VerticalLabel;
        private System.Windows.Forms.Label Channel_2_VerticalLabel;
        private System.Windows.Forms.Label Channel_3_VerticalLabel;
        private System.Windows.Forms.Label Channel_4_VerticalLabel;
        private System.Windows.Forms.Label Channel_5_VerticalLabel;
        private System.Windows.Forms.Label Channel_6_VerticalLabel;
        private System.Windows.Forms.Label Channel_7_VerticalLabel;
        private System.Windows.Forms.Label Channel_8_VerticalLabel;

        private bool ShowSamplesOn;

        private Random r = new Random();

        /// <summary>
        /// Grid area and clip rectangle, 450 by 450 from the form's top-left corner. RefreshScope
        /// clips to it, so trace points with y outside 0 to 450 are cut off instead of being drawn
        /// over the controls beside the grid.
        /// </summary>
        private Rectangle scopeRect = new Rectangle(0, 0, kScopeWidth, kScopeHeight);

        /// <summary>
        /// Trace colours, by channel: the label colours, but for channels 5 and 8, whose black
        /// labels would not show on the black scope.
        /// </summary>
        private Pen[] ChannelPens = { Pens.DarkGreen, Pens.Red, Pens.Blue, Pens.Orange, Pens.Yellow, Pens.DarkOliveGreen, Pens.DimGray, Pens.Cyan };

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The DataReceived event of this port drives acquisition. The designer gives it a
        /// 1024-byte read buffer and adds it to components, which Dispose releases.
        /// </summary>
        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.TrackBar trkTimeScale;
        private System.Windows.Forms.TrackBar trkHorizScaleControl;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Label lblDeviceConnected;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnCloseDevice;
        private System.Windows.Forms.Button btnOpenDevice;
        private System.Windows.Forms.Label lblVoltScale;
        private System.Windows.Forms.TrackBar trkVoltageScale;
        private System.Windows.Forms.TrackBar trkVerticalScaleControl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbDevList;
        private System.Windows.Forms.ComboBox cmbChannelSelect;
        private System.Windows.Forms.Label Channel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnHorizFastUp;
        private System.Windows.Forms.Button btnHorizFastDown;
        private System.Windows.Forms.Button btnResetHorizPos;
        private System.Windows.Forms.Button btnResetTimeScale;
        private System.Windows.Forms.Button btnChannelOnOff;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rdo16BitSelect;
        private System.Windows.Forms.RadioButton rdo12BitSelect;
        private System.Windows.Forms.RadioButton rdo10BitSelect;
        private System.Windows.Forms.RadioButton rdo8BitSelect;
        private System.Windows.Forms.SaveFileDialog saveFD;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        /// <summary>
        /// InitializeComponent has to run first, because InitializeStorageArray adds an item to
        /// cmbChannelSelect and a label to this.Controls. The three styles make the form do all its
        /// own painting in the Paint handler through an off-screen buffer, so each Invalidate from
        /// a command, slider or button redraws the grid and the traces in one pass.
        /// </summary>
        public BelmeZo()
        {
            InitializeComponent();
            InitializeStorageArray();

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Fills cmbDevList with the ports that are both registered in the registry for the vendor
        /// and product id strings passed to ComPortNames and present right now according to
        /// SerialPort.GetPortNames. If the registry has no match, only a message appears and
        /// PortName keeps its default. Either way, the labels and the 8-bit mode are set
        /// afterwards.
        /// </summary>
        private void GARVENEX_Oscilloscope_Load(object sender, EventArgs e)
        {
            int ComPortIndex = 0;
            List<string> serialDevicesList = ComPortNames("0403", "6015");               // FTDI USB

            string[] com_ports = System.IO.Ports.SerialPort.GetPortNames();

            if (serialDevicesList.Count > 0)
            {
                foreach (String s in com_ports)
                {
                    // Registry entries are checked against GetPortNames, so only ports that exist
                    // at this moment are offered.
                    if (serialDevicesList.Contains(s))
                    {
                        MatchingComPortList[ComPortIndex] = s;
                        // The combo item number and the MatchingComPortList slot come from the
                        // same ComPortIndex, so cmbDevList.SelectedIndex maps straight back to the
                        // port name. The array has 10 slots.
                        cmbDevList.Items.Add("Serial Graph Tool " + ComPortIndex++);
                    }
                }
            }
            else
            {
                MessageBox.Show("No Serial Graph Tools found!");
            }

            lblVoltScale.Text = "Unity Scaling";
            lblDeviceConnected.Text = " ";
            // Setting Checked raises rdo8BitSelect_CheckedChanged, which selects one-byte samples
            // with BitScale 256 before any data arrives.
            rdo8BitSelect.Checked = true;
            SetButtonEnables();

        }

        /// <summary>
        /// Start is enabled whether or not the port is open. ScopeOn only decides whether
        /// serialPort1_DataReceived reads, so pressing Start before Open is allowed; nothing
        /// arrives until the port opens.
        /// </summary>
        private void SetButtonEnables()
        {
            btnOpenDevice.Enabled = true;
            btnCloseDevice.Enabled = false;
            btnStart.Enabled = true;
            btnStop.Enabled = false;
        }

        private void cmbDevList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen port in the static PortName, which OpenSerialPort1 reads later.
            // Nothing is opened here.
            PortName = MatchingComPortList[cmbDevList.SelectedIndex];
        }

        private void btnOpenDevice_Click(object sender, EventArgs e)
        {
            // The label changes only when this call opened the port; on false it keeps its
            // previous text.
            if (OpenSerialPort1())
            {
                lblDeviceConnected.Text = "Device Connected";
            }
        }

        private void btnCloseDevice_Click(object sender, EventArgs e)
        {
            CloseSerialPort1();
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // ScopeOn is also read on the port's event thread by serialPort1_DataReceived and on a
            // decode thread by CommandParser for 0xB8.
            ScopeOn = true;
            btnStart.Enabled = false;
            btnStop.Enabled = true;
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Stopping leaves the stored samples in place; Invalidate repaints them once, so the
            // last window stays on screen.
            ScopeOn = false;
            btnStart.Enabled = true;
            btnStop.Enabled = false;
            this.Invalidate();
        }
        /// <summary>
        /// Closing does not clear ScopeOn, so after the port is reopened, data is read again
        /// without pressing Start. The Open and Close buttons are reset even when the port was
        /// already closed.
        /// </summary>
        public void CloseSerialPort1()
        {
            if (serialPort1.IsOpen)
            {
                serialPort1.Close();
            }

            btnOpenDevice.Enabled = true;
            btnCloseDevice.Enabled = false;

        }

        /// <summary>
        /// Builds the port settings from the static strings. BaudRate and DataBits go through
        /// Convert; Parity, StopBits and Handshake go through Enum.Parse, which accepts a member
        /// name such as "None" or a number such as "1". Any parse or open failure is caught and
        /// shown in a message box, and the method returns false. It returns true only when this
        /// call opened the port.
        /// </summary>
        public bool OpenSerialPort1()
        {
            try
            {
                serialPort1.PortName = PortName;
                serialPort1.BaudRate = Convert.ToInt32(BaudRate);
                serialPort1.Parity = (Parity)Enum.Parse(typeof(Parity), vParity);
                serialPort1.DataBits = Convert.ToInt16(DataBits);
                serialPort1.StopBits = (System.IO.Ports.StopBits)Enum.Parse(typeof(System.IO.Ports.StopBits), StopBits);
                serialPort1.Handshake = (Handshake)Enum.Parse(typeof(Handshake), pHandshake);

                if (!serialPort1.IsOpen)
                {
                    serialPort1.Open();

                    // Open is disabled and Close enabled only after Open succeeded, so the buttons
                    // follow the port's real state.
                    btnOpenDevice.Enabled = false;
                    btnCloseDevice.Enabled = true;
                    return true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// The Refresh button only repaints from the stored samples; it sends nothing to the device
        /// and clears nothing.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// Prepares channel 1 before any data arrives: it is marked active, gets its 50000-entry
        /// ring, is listed in cmbChannelSelect as 1 and gets its label. Because ScopeBuffer[0]
        /// already exists, CommandParser's 0xA1 case only selects channel 0 and never adds a second
        /// combo entry for it.
        /// </summary>
        private void InitializeStorageArray()
        {
            for (int i = 0; i < StorageArray.Length; i++)
            {
                StorageArray[i] = 0;
            }

            ActiveChannels[0] = true;
            ScopeBuffer[0] = new int[50000];

            cmbChannelSelect.Items.Add(ScopeBufferChannelSelect + 1);
            Channel_1_VerticalLabel = new System.Windows.Forms.Label();
            Channel_1_VerticalLabel.ForeColor = System.Drawing.Color.DarkGreen;
            // Labels start at y 250. trkVerticalScaleControl_Scroll later moves each one to 250
            // minus its channel's vertical position.
            Channel_1_VerticalLabel.Location = new System.Drawing.Point(kScopeWidth, 250);
            Channel_1_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
            Channel_1_VerticalLabel.Text = "--Ch 1";
            this.Controls.Add(Channel_1_VerticalLabel);



        }

        /// <summary>
        /// Clears the grid area to black and draws grey lines every 50 px from 0 to 400 in both
        /// directions. On the line at 200 it adds white tick marks every 5 px, 4 px to each side at
        /// multiples of 25 and 2 px otherwise, on both the horizontal and the vertical axis. It
        /// then calls RefreshScope, so every repaint redraws all traces from the stored samples.
        /// This axis cross at 200 is separate from each trace's zero line at 256 -
        /// VerticalScaleValue.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            g.FillRectangle(Brushes.Black, scopeRect);

            // i stays below kScopeWidth, so the last grid lines are at 400 and the edges at 450
            // get no line.
            for (int i = 0; i < kScopeWidth; i += 50)
            {
                g.DrawLine(Pens.DarkGray, 0, i, kScopeWidth, i);
                g.DrawLine(Pens.DarkGray, i, 0, i, kScopeHeight);

                if (i == 200)
                {
                    // Vertical ticks along y = 200 at x = j and horizontal ticks along x = 200 at
                    // y = j are drawn in the same pass; j = 0 counts as a multiple of 25 and gets
                    // a long tick.
                    for (int j = 0; j < kScopeWidth; j += 5)
                    {
                        if (j % 25 != 0)
                        {
                            g.DrawLine(Pens.White, j, i - 2, j, i + 2);
                            g.DrawLine(Pens.White, i - 2, j, i + 2, j);
                        }
                        else
                        {
                            g.DrawLine(Pens.White, j, i - 4, j, i + 4);
                            g.DrawLine(Pens.White, i - 4, j, i + 4, j);
                        }

                    }
                }
            }
            RefreshScope(g);
        }

        /// <summary>
        /// Draws the window of every active channel that has a buffer, with that channel's own
        /// vertical scale, vertical position, horizontal position and time scale. A sample stands
        /// SampleValue * 256 / BitScale px above the zero line at y = 256 - VerticalScaleValue,
        /// which is level with the channel's label. The newest sample of the window is at the
        /// right edge.
        /// </summary>
        private void RefreshScope(Graphics g)
        {
            // CommandParser reads RefreshBusy on a decode thread. While it is true, a 0xB8 command
            // does not call Invalidate, so refresh requests that arrive during a paint are
            // dropped, not queued. The finally clears it even when drawing throws.
            RefreshBusy = true;
            try
            {
                // Clipping keeps points whose y falls outside the grid inside scopeRect. For
                // example, a sample of 255 in 8-bit mode at voltage factor 6 would reach y = 256 -
                // 1530.
                g.IntersectClip(scopeRect);

                // Channels are drawn in order 0 to 7, so a higher channel's trace is painted over
                // a lower one where they cross.
                for (OuterDimension = 0; OuterDimension < 8; OuterDimension++)
                {
                    if (ActiveChannels[OuterDimension] == false || ScopeBuffer[OuterDimension] == null)
                    {
                        continue;
                    }
                    // LoadChannelSettings has to run first, because the next line and the scaling
                    // below read the working fields it fills.
                    LoadChannelSettings(OuterDimension);
                    // Start of this channel's window in its ring. Before RenroRixIndexInitFlag is
                    // set, it is 0 for every channel.
                    ScopeIndex = GetScopeBufferIndex(OuterDimension, IndexOffset);

                    // Same factor as trkVoltageScale_Scroll: 5 is unity, above 5 divides by
                    // (value - 4), below 5 multiplies by (6 - value).
                    double VoltageFactor = 1;
                    // Example: trkVoltageScale at 7 gives a factor of 1/3, so a sample that would
                    // rise 150 px rises 50 px; at 3 the factor is 3 and the same sample would rise
                    // 450 px.
                    if (VoltageScaleValue > 5)
                    {
                        VoltageFactor = 1d / (VoltageScaleValue - 4);
                    }
                    else if (VoltageScaleValue < 5)
                    {
                        VoltageFactor = 6 - VoltageScaleValue;
                    }

                    // A time scale above 1 puts samples that many pixels apart. Below -1 only every
                    // |value|-th sample is drawn, at its own pixel. -1, 0 and 1 draw one sample a
                    // pixel. Points are counted back from the newest sample at x = kScopeWidth.
                    int PixelStep = Math.Max(Math.Abs(TimeScaleValue), 1);
                    int SampleStep = (TimeScaleValue < -1) ? PixelStep : 1;
                    PointF PreviousPoint = PointF.Empty;

                    // The loop ends once x would go below 0; with PixelStep 1 that is k = 0 to
                    // 450, which makes 451 points.
                    for (int k = 0; kScopeWidth - k * PixelStep >= 0; k++)
                    {
                        // Read forward from ScopeIndex, wrapping from 49998 to 0 as
                        // IncrRenroRixIndex writes.
                        SampleValue = ScopeBuffer[OuterDimension][(ScopeIndex + (uint)(kScopeWidth - k * SampleStep)) % 49999];
                        PointF Point = new PointF(kScopeWidth - k * PixelStep,
                            (float)(256 - VerticalScaleValue - SampleValue * 256d / BitScale * VoltageFactor));
                        // The first point has nothing to join, so lines start at k = 1, each drawn
                        // from the new point back to the one before it.
                        if (k > 0)
                        {
                            g.DrawLine(ChannelPens[OuterDimension], Point, PreviousPoint);
                        }
                        PreviousPoint = Point;
                    }
                }
            }
            finally
            {
                RefreshBusy = false;
            }
        }

        /// <summary>
        /// The stored settings of the channel (0 to 7) become the working values. The window of the
        /// channel is moved back by its horizontal position plus its &lt; &gt; shift.
        /// </summary>
        private void LoadChannelSettings(int Channel)
        {
            // A channel number outside 0 to 7 matches no case and leaves the working fields as the
            // previous call set them.
            switch (Channel)
            {
                case (0):
                    {
                        VoltageScaleValue = VScaleChannel_1;
                        VerticalScaleValue = VerticalScale_1;
                        HorizontalScaleValue = HorizontalScale_1;
                        TimeScaleValue = TimeScale_1;
                        IndexOffset = HorizontalScale_1 + HorizontalFastShift_1;
                    }
                    break;
                case (1):
                    {
                        VoltageScaleValue = VScaleChannel_2;
                        VerticalScaleValue = VerticalScale_2;
                        HorizontalScaleValue = HorizontalScale_2;
                        TimeScaleValue = TimeScale_2;
                        IndexOffset = HorizontalScale_2 + HorizontalFastShift_2;
                    }
                    break;
                case (2):
                    {
                        VoltageScaleValue = VScaleChannel_3;
                        VerticalScaleValue = VerticalScale_3;
                        HorizontalScaleValue = HorizontalScale_3;
                        TimeScaleValue = TimeScale_3;
                        IndexOffset = HorizontalScale_3 + HorizontalFastShift_3;
                    }
                    break;
                case (3):
                    {
                        VoltageScaleValue = VScaleChannel_4;
                        VerticalScaleValue = VerticalScale_4;
                        HorizontalScaleValue = HorizontalScale_4;
                        TimeScaleValue = TimeScale_4;
                        IndexOffset = HorizontalScale_4 + HorizontalFastShift_4;
                    }
                    break;
                case (4):
                    {
                        VoltageScaleValue = VScaleChannel_5;
                        VerticalScaleValue = VerticalScale_5;
                        HorizontalScaleValue = HorizontalScale_5;
                        TimeScaleValue = TimeScale_5;
                        IndexOffset = HorizontalScale_5 + HorizontalFastShift_5;
                    }
                    break;
                case (5):
                    {
                        VoltageScaleValue = VScaleChannel_6;
                        VerticalScaleValue = VerticalScale_6;
                        HorizontalScaleValue = HorizontalScale_6;
                        TimeScaleValue = TimeScale_6;
                        IndexOffset = HorizontalScale_6 + HorizontalFastShift_6;
                    }
                    break;
                case (6):
                    {
                        VoltageScaleValue = VScaleChannel_7;
                        VerticalScaleValue = VerticalScale_7;
                        HorizontalScaleValue = HorizontalScale_7;
                        TimeScaleValue = TimeScale_7;
                        IndexOffset = HorizontalScale_7 + HorizontalFastShift_7;
                    }
                    break;
                case (7):
                    {
                        VoltageScaleValue = VScaleChannel_8;
                        VerticalScaleValue = VerticalScale_8;
                        HorizontalScaleValue = HorizontalScale_8;
                        TimeScaleValue = TimeScale_8;
                        IndexOffset = HorizontalScale_8 + HorizontalFastShift_8;
                    }
                    break;
            }
        }

        /// <summary>
        /// An exception from drawing is shown in a message box with its full text, and that paint
        /// ends there. RefreshScope's finally has already cleared RefreshBusy by then.
        /// </summary>
        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                DrawGrid(e.Graphics);
            }
            catch (Exception err)
            {
                MessageBox.Show("Form1_Paint Error:" + err);
            }
        }
        private void ShowSampleCheck_CheckedChanged(object sender, EventArgs e)
        {
            ShowSamplesOn = false;
        }

        /// <summary>
        /// Each event schedules one CallGetData call. Several can queue before the UI thread runs
        /// them, and a later one can find BytesToRead already at 0; it then passes an empty chunk
        /// through a decode thread.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (ScopeOn)
            {
                // DataReceived is raised on a worker thread, so the read is marshalled to the UI
                // thread. BeginInvoke does not hold this event thread, which Close waits for. While
                // ScopeOn is false, bytes are not read and stay in the port's input buffer.
                this.BeginInvoke(new EventHandler(CallGetData));
            }
        }

        /// <summary>
        /// Runs on the UI thread. It drains what the port buffer holds at that moment into a new
        /// array, so each chunk belongs to one decode thread only, and then starts that thread. An
        /// exception from the read or from starting the thread, for example because the port was
        /// closed after the event, is caught and the chunk is dropped.
        /// </summary>
        private void CallGetData(object sender, EventArgs e)
        {
            try
            {
                // BytesToRead is read once; bytes that arrive after this point are left for the
                // next DataReceived event.
                byte[] ReceivedBytes = new byte[serialPort1.BytesToRead];
                serialPort1.Read(ReceivedBytes, 0, ReceivedBytes.Length);

                // Decoding runs off the UI thread because CommandParser blocks on Invoke. Header
                // state, UpperByte, ReceivedByteArray and the write indexes are shared fields, so
                // each decode thread waits for the one before it to finish before it decodes.
                Thread PreviousThread = DisplayThread;
                // The delegate captures its own ReceivedBytes and PreviousThread, so each thread
                // decodes its own chunk even though the next call replaces DisplayThread.
                DisplayThread = new System.Threading.Thread(delegate ()
                {
                    if (PreviousThread != null)
                    {
                        // Dropping the finished thread keeps the threads from holding each
                        // other in a chain that grows with every chunk.
                        PreviousThread.Join();
                        PreviousThread = null;
                    }
                    // ReceivedByteArray is shared. It is assigned only after the previous thread
                    // has finished, so BLockOutReceive reads this chunk and not a newer one.
                    ReceivedByteArray = ReceivedBytes;
                    BLockOutReceive();
                });
                DisplayThread.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Feeds one byte into the header state machine and tells BLockOutReceive what to do with
        /// it. 0 means a plain data byte. -4 means the byte was held as a header byte and must not
        /// be stored yet. -2 and -3 mean a partial header broke off, so the held header bytes and
        /// this byte are data. -1 means a packet ended and CommandMessageArray[3] holds its
        /// command. A byte that breaks a partial header is not tested as the start of a new header.
        /// </summary>
        public int SerDev_DCommandReceiveDecode(byte SerDev_DReceiveByte)
        {
            switch (SerialDeviceCommandState)
            {
                case SERDEV_STATE_IDLE:
                    if (SerDev_DReceiveByte == HEADER_BYTE_1)
                    {
                        // The held header bytes sit at CommandMessageArray[0] and [1]. Resetting
                        // CommandIndex later does not clear them, so BLockOutReceive can still
                        // read them for the -2 and -3 cases.
                        CommandMessageArray[CommandIndex++] = SerDev_DReceiveByte;
                        SerialDeviceCommandState = SERDEV_STATE_HDR_2;
                    }
                    else
                    {
                        SerialDeviceCommandState = SERDEV_STATE_IDLE;
                        CommandIndex = 0;
                        return 0;
                    }
                    break;
                case SERDEV_STATE_HDR_2:
                    if (SerDev_DReceiveByte == HEADER_BYTE_2)
                    {
                        CommandMessageArray[CommandIndex++] = SerDev_DReceiveByte;
                        SerialDeviceCommandState = SERDEV_STATE_HDR_3;
                    }
                    else
                    {
                        SerialDeviceCommandState = SERDEV_STATE_IDLE;
                        CommandIndex = 0;
                        // Example: HEADER_BYTE_1 followed by 0x05 gives -4 and then -2, and
                        // BLockOutReceive stores HEADER_BYTE_1 and then 0x05 as data.
                        return -2;
                    }
                    break;
                case SERDEV_STATE_HDR_3:
                    if (SerDev_DReceiveByte == HEADER_BYTE_3)
                    {
                        CommandMessageArray[CommandIndex++] = SerDev_DReceiveByte;
                        SerialDeviceCommandState = SERDEV_STATE_CMD;
                    }
                    else
                    {
                        SerialDeviceCommandState = SERDEV_STATE_IDLE;
                        CommandIndex = 0;
                        return -3;
                    }
                    break;
                case SERDEV_STATE_CMD:
                    // Any value is accepted as the command here. CommandParser ignores values it
                    // has no case for, but the four bytes are still consumed and none of them
                    // reaches ScopeBuffer.
                    CommandMessageArray[CommandIndex] = SerDev_DReceiveByte;
                    SerialDeviceCommandState = SERDEV_STATE_IDLE;
                    CommandIndex = 0;
                    return -1;
                // Reached only if SerialDeviceCommandState holds a value outside 1 to 4; the byte
                // is then treated as data.
                default:
                    return 0;
            }

            // -4: a header byte matched and is held. BLockOutReceive has no case for it, so
            // nothing is stored for it yet.
            return -4;
        }

        //| Sequentially decodes bytes received by serial port   |

        public void BLockOutReceive()
        {
            // Runs on a decode thread, one chunk at a time. In two-byte mode UpperByte alternates
            // for each stored byte, and each pair lands in one slot: IncrRenroRixIndex returns the
            // slot unchanged for the upper byte and advances it after the lower byte. Example:
            // 0x02 then 0x5A store 0x0200 and then OR in 0x5A, giving 0x025A = 602 in a single
            // slot. An exception ends the whole chunk, and the next chunk's thread waits in Join
            // until the message box is closed.
            try
            {
                foreach (byte SerDev_DReceiveByteRead in ReceivedByteArray)
                {
                    int decodeResult = SerDev_DCommandReceiveDecode(SerDev_DReceiveByteRead);

                    switch (decodeResult)
                    {

                        case 0:
                            if (TwoByteData == true)
                            {
                                if (UpperByte == true)
                                {
                                    // Upper byte: plain assignment replaces whatever the slot held
                                    // from the previous lap of the ring before the lower byte is
                                    // ORed in.
                                    ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] = SerDev_DReceiveByteRead << 8;
                                    UpperByte = false;
                                }
                                else if (UpperByte == false)
                                {
                                    // Lower byte: the same slot, advanced after this call. The OR
                                    // keeps the upper byte stored just before.
                                    ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] |= SerDev_DReceiveByteRead;
                                    UpperByte = true;
                                }
                            }
                            else
                            {
                                ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] = SerDev_DReceiveByteRead;

                            }
                            break;
                        case -1:
                            // Command packets never reach ScopeBuffer. CommandParser also sets
                            // UpperByte to true, so a pair interrupted by a packet starts over,
                            // with the next data byte taken as an upper byte.
                            CommandParser(CommandMessageArray[3]);
                            break;
                        // The held HEADER_BYTE_1 came before the current byte in the stream, so it
                        // is stored first.
                        case -2: // Placed header2 in the scope buffer channel 
                            if (TwoByteData == true)
                            {
                                if (UpperByte == true)
                                {
                                    // When the next stored byte is an upper byte, the held byte
                                    // becomes the upper half and the current byte the lower half
                                    // of one sample. The two toggles leave UpperByte true again.
                                    ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] = CommandMessageArray[0] << 8;
                                    UpperByte = !UpperByte;
                                    ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] |= SerDev_DReceiveByteRead;
                                    UpperByte = !UpperByte;

                                }
                                else 
                                {
                                    // Otherwise the held byte completes the sample whose upper
                                    // byte is already stored, and the current byte starts a new
                                    // sample. UpperByte ends false, waiting for that sample's
                                    // lower byte.
                                    ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] |= CommandMessageArray[0];
                                    UpperByte = !UpperByte;
                                    ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] = SerDev_DReceiveByteRead << 8;
                                    UpperByte = !UpperByte;

                                }
                            }
                            else
                            {
                                // One-byte mode: two slots, the held byte first and then the
                                // current byte.
                                ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] = CommandMessageArray[0];
                                ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] = SerDev_DReceiveByteRead;
                            }

                            break;
                        case -3: // placed header3 in the ScopeBuffer channel
                            // The two held header bytes, oldest first, and then the current byte
                            // go through the same upper and lower alternation as plain data. In
                            // two-byte mode these three bytes fill one and a half samples, so
                            // UpperByte ends the opposite of how it started.
                            foreach (byte HeldHeaderByte in new byte[] { CommandMessageArray[0], CommandMessageArray[1] })
                            {

                                if (TwoByteData == true)
                                {
                                    if (UpperByte == true)
                                    {
                                        ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] = HeldHeaderByte << 8;
                                        UpperByte = !UpperByte;
                                    }
                                    else
                                    {
                                        ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] |= HeldHeaderByte;
                                        UpperByte = !UpperByte;
                                    }

                                }
                                else
                                {
                                    ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] = HeldHeaderByte;
                                }
                            }
                            if (TwoByteData == true)
                            {
                                if (UpperByte == true)
                                {
                                    ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] = SerDev_DReceiveByteRead << 8;
                                    UpperByte = !UpperByte;
                                }
                                else
                                {
                                    ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] |= SerDev_DReceiveByteRead;
                                    UpperByte = !UpperByte;
                                }
                            }
                            else
                            {
                                ScopeBuffer[ScopeBufferChannelSelect][IncrRenroRixIndex(ScopeBufferChannelSelect, TwoByteData, UpperByte)] = SerDev_DReceiveByteRead;
                            }
                            break;
                    }
                }
            }

            catch (Exception IxleRia)
            {
                MessageBox.Show("RenroRixIndex = " + RenroRixIndex + " TalraNexReceive Error: " + IxleRia);
            }
        }

        //| Wraps around the SerialDataBuffer index              |
        //| scope buffer overflows when exceeding 50,000         |

        public uint IncrRenroRixIndex(int SelectedChannel, bool MultiByteData, bool UpperLowerByte)
        {

            // Returns the slot for the next byte of the given channel. It advances that channel's
            // index after a one-byte sample and after the lower byte of a two-byte sample, but not
            // after an upper byte. The wrap test comes first, so indexes run from 0 to 49998.
            // Example: at 49998, one-byte data returns 49998 and leaves 49999; the next call
            // resets to 0, returns 0 and leaves 1.
            if (RenroRixIndex[SelectedChannel] > 49998)
            {
                RenroRixIndex[SelectedChannel] = 0;
            }
            // RenroRixIndexInitFlag is one flag for all channels. It turns true once any channel
            // has written more than kScopeWidth (450) samples, which is enough for a full screen
            // width.
            if (RenroRixIndex[SelectedChannel] > (kScopeWidth))      // kScopeWidth = The width of the oscilloscope grid
            {
                RenroRixIndexInitFlag = true;
            }
            if (MultiByteData == true)
            {
                if (UpperLowerByte == true)
                {
                    return RenroRixIndex[SelectedChannel];
                }
                else
                {
                    return RenroRixIndex[SelectedChannel]++;
                }
            }
            else
            {
                return RenroRixIndex[SelectedChannel]++;
            }
        }

        //| Returns the offset index to the scope buffer         |
        public uint GetScopeBufferIndex(int SelectedChannel, int IndexOffset)
        {
            // Start of the 451-sample window, counted back from the channel's write index, the
            // slot the next sample goes to, and moved back further by IndexOffset. Example: write
            // index 1000 and offset 0 give 1000 - 451 = 549, so the window is slots 549 to 999;
            // offset 20 gives slots 529 to 979. The flag is shared, so once any channel has passed
            // 450 samples, a channel with fewer samples also uses this arithmetic.
            if (RenroRixIndexInitFlag == false)
            {
                return 0;
            }
            else
            {
                if (RenroRixIndex[SelectedChannel] < (kScopeWidth + 1 + IndexOffset))
                {
                    // When the start would fall below 0, adding 49999 moves it to the end of the
                    // ring. The arithmetic is uint, so the subtraction underflows and the added
                    // 49999 brings it back. Example: write index 100 and offset 0 give 101 - 451 +
                    // 49999 = 49649.
                    return (RenroRixIndex[SelectedChannel] + 1) - ((kScopeWidth + 1) + (uint)IndexOffset) + 49999;
                }
                else
                {
                    // A negative IndexOffset cast to uint makes this subtraction act as an
                    // addition. Example: index 1000 and offset -50 give 1000 - 451 + 50 = 599.
                    return (RenroRixIndex[SelectedChannel] - (kScopeWidth + 1)) - (uint)IndexOffset;
                }
            }
        }

        //| Checks for state updates to the external serial      |
        //| device                                               |
        public void CommandParser(byte CommandByte)
        {
            // Runs on a decode thread. Every packet resets UpperByte, so two-byte pairing restarts
            // with the next data byte. Commands 0xA1 to 0xA8 send the following data to channels 0
            // to 7; a channel that has no ring yet is also made active and gets a 50000-entry
            // ring, a combo entry and its label. 0xB8 asks for a repaint, and any other value does
            // nothing.
            UpperByte = true;

            switch (CommandByte)
            {
                case 0xA1:
                    ScopeBufferChannelSelect = 0;
                    // ScopeBuffer[0] is created in InitializeStorageArray, so this test finds it
                    // already set and only the selection changes.
                    if (ScopeBuffer[0] != null)
                    {
                        break;
                    }
                    ActiveChannels[0] = true;
                    ScopeBuffer[0] = new int[50000];
                    cmbChannelSelect.Items.Add(ScopeBufferChannelSelect + 1);
                    break;
                case 0xA2:
                    ScopeBufferChannelSelect = 1;
                    if (ScopeBuffer[1] != null)  // buffer storage for channel has been created
                    {
                        break;
                    }
                    ActiveChannels[1] = true;
                    ScopeBuffer[1] = new int[50000];

                    // Each UI change goes through Invoke, which blocks this decode thread until
                    // the UI thread has run it, so the label is created, styled and added in that
                    // order. Because of this blocking, code on the UI thread must not Join a
                    // decode thread.
                    this.Invoke(new MethodInvoker(() => { cmbChannelSelect.Items.Add(ScopeBufferChannelSelect + 1); }));
                    this.Invoke(new MethodInvoker(() => { Channel_2_VerticalLabel = new System.Windows.Forms.Label(); }));
                    this.Invoke(new MethodInvoker(() => { Channel_2_VerticalLabel.ForeColor = System.Drawing.Color.Red; }));
                    this.Invoke(new MethodInvoker(() => { Channel_2_VerticalLabel.Location = new System.Drawing.Point(kScopeWidth, 250); }));
                    this.Invoke(new MethodInvoker(() => { Channel_2_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F); }));
                    this.Invoke(new MethodInvoker(() => { Channel_2_VerticalLabel.Text = "--Ch 2"; }));
                    this.Invoke(new MethodInvoker(() => { this.Controls.Add(Channel_2_VerticalLabel); }));
                    break;
                case 0xA3:
                    ScopeBufferChannelSelect = 2;
                    if (ScopeBuffer[2] != null)  // buffer storage for channel has been created
                    {
                        break;
                    }
                    ActiveChannels[2] = true;
                    ScopeBuffer[2] = new int[50000];
                    this.Invoke(new MethodInvoker(() => { cmbChannelSelect.Items.Add(ScopeBufferChannelSelect + 1); }));
                    this.Invoke(new MethodInvoker(() => { Channel_3_VerticalLabel = new System.Windows.Forms.Label(); }));
                    this.Invoke(new MethodInvoker(() => { Channel_3_VerticalLabel.ForeColor = System.Drawing.Color.Blue; }));
                    this.Invoke(new MethodInvoker(() => { Channel_3_VerticalLabel.Location = new System.Drawing.Point(kScopeWidth, 250); }));
                    this.Invoke(new MethodInvoker(() => { Channel_3_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F); }));
                    this.Invoke(new MethodInvoker(() => { Channel_3_VerticalLabel.Text = "--Ch 3"; }));
                    this.Invoke(new MethodInvoker(() => { this.Controls.Add(Channel_3_VerticalLabel); }));

                    break;
                case 0xA4:
                    ScopeBufferChannelSelect = 3;
                    if (ScopeBuffer[3] != null)  // buffer storage for channel has been created
                    {
                        break;
                    }
                    ActiveChannels[3] = true;
                    ScopeBuffer[3] = new int[50000];
                    this.Invoke(new MethodInvoker(() => { cmbChannelSelect.Items.Add(ScopeBufferChannelSelect + 1); }));
                    this.Invoke(new MethodInvoker(() => { Channel_4_VerticalLabel = new System.Windows.Forms.Label(); }));
                    this.Invoke(new MethodInvoker(() => { Channel_4_VerticalLabel.ForeColor = System.Drawing.Color.Orange; }));
                    this.Invoke(new MethodInvoker(() => { Channel_4_VerticalLabel.Location = new System.Drawing.Point(kScopeWidth, 250); }));
                    this.Invoke(new MethodInvoker(() => { Channel_4_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F); }));
                    this.Invoke(new MethodInvoker(() => { Channel_4_VerticalLabel.Text = "--Ch 4"; }));
                    this.Invoke(new MethodInvoker(() => { this.Controls.Add(Channel_4_VerticalLabel); }));
                    break;
                case 0xA5:
                    ScopeBufferChannelSelect = 4;
                    if (ScopeBuffer[4] != null)  // buffer storage for channel has been created
                    {
                        break;
                    }
                    ActiveChannels[4] = true;
                    ScopeBuffer[4] = new int[50000];

                    this.Invoke(new MethodInvoker(() => { cmbChannelSelect.Items.Add(ScopeBufferChannelSelect + 1); }));
                    this.Invoke(new MethodInvoker(() => { Channel_5_VerticalLabel = new System.Windows.Forms.Label(); }));
                    this.Invoke(new MethodInvoker(() => { Channel_5_VerticalLabel.ForeColor = System.Drawing.Color.Black; }));
                    this.Invoke(new MethodInvoker(() => { Channel_5_VerticalLabel.Location = new System.Drawing.Point(kScopeWidth, 250); }));
                    this.Invoke(new MethodInvoker(() => { Channel_5_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F); }));
                    this.Invoke(new MethodInvoker(() => { Channel_5_VerticalLabel.Text = "--Ch 5"; }));
                    this.Invoke(new MethodInvoker(() => { this.Controls.Add(Channel_5_VerticalLabel); }));
                    break;
                case 0xA6:
                    ScopeBufferChannelSelect = 5;
                    if (ScopeBuffer[5] != null)  // buffer storage for channel has been created
                    {
                        break;
                    }
                    ActiveChannels[5] = true;
                    ScopeBuffer[5] = new int[50000];

                    this.Invoke(new MethodInvoker(() => { cmbChannelSelect.Items.Add(ScopeBufferChannelSelect + 1); }));
                    this.Invoke(new MethodInvoker(() => { Channel_6_VerticalLabel = new System.Windows.Forms.Label(); }));
                    this.Invoke(new MethodInvoker(() => { Channel_6_VerticalLabel.ForeColor = System.Drawing.Color.DarkOliveGreen; }));
                    this.Invoke(new MethodInvoker(() => { Channel_6_VerticalLabel.Location = new System.Drawing.Point(kScopeWidth, 250); }));
                    this.Invoke(new MethodInvoker(() => { Channel_6_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F); }));
                    this.Invoke(new MethodInvoker(() => { Channel_6_VerticalLabel.Text = "--Ch 6"; }));
                    this.Invoke(new MethodInvoker(() => { this.Controls.Add(Channel_6_VerticalLabel); }));
                    break;
                case 0xA7:
                    ScopeBufferChannelSelect = 6;
                    if (ScopeBuffer[6] != null)  // buffer storage for channel has been created
                    {
                        break;
                    }
                    ActiveChannels[6] = true;
                    ScopeBuffer[6] = new int[50000];

                    this.Invoke(new MethodInvoker(() => { cmbChannelSelect.Items.Add(ScopeBufferChannelSelect + 1); }));
                    this.Invoke(new MethodInvoker(() => { Channel_7_VerticalLabel = new System.Windows.Forms.Label(); }));
                    this.Invoke(new MethodInvoker(() => { Channel_7_VerticalLabel.ForeColor = System.Drawing.Color.DimGray; }));
                    this.Invoke(new MethodInvoker(() => { Channel_7_VerticalLabel.Location = new System.Drawing.Point(kScopeWidth, 250); }));
                    this.Invoke(new MethodInvoker(() => { Channel_7_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F); }));
                    this.Invoke(new MethodInvoker(() => { Channel_7_VerticalLabel.Text = "--Ch 7"; }));
                    this.Invoke(new MethodInvoker(() => { this.Controls.Add(Channel_7_VerticalLabel); }));
                    break;
                case 0xA8:
                    ScopeBufferChannelSelect = 7;
                    if (ScopeBuffer[7] != null)  // buffer storage for channel has been created
                    {
                        break;
                    }
                    ActiveChannels[7] = true;
                    ScopeBuffer[7] = new int[50000];

                    this.Invoke(new MethodInvoker(() => { cmbChannelSelect.Items.Add(ScopeBufferChannelSelect + 1); }));
                    this.Invoke(new MethodInvoker(() => { Channel_8_VerticalLabel = new System.Windows.Forms.Label(); }));
                    this.Invoke(new MethodInvoker(() => { Channel_8_VerticalLabel.ForeColor = System.Drawing.Color.Black; }));
                    this.Invoke(new MethodInvoker(() => { Channel_8_VerticalLabel.Location = new System.Drawing.Point(kScopeWidth, 250); }));
                    this.Invoke(new MethodInvoker(() => { Channel_8_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F); }));
                    this.Invoke(new MethodInvoker(() => { Channel_8_VerticalLabel.Text = "--Ch 8"; }));
                    this.Invoke(new MethodInvoker(() => { this.Controls.Add(Channel_8_VerticalLabel); }));
                    break;
                case 0xB8:
                    // Invalidate only marks the form for repainting; the paint runs later on the
                    // UI thread, and no request is made while a paint is running or while
                    // acquisition is stopped.
                    if (!RefreshBusy & ScopeOn)
                    {
                        this.Invalidate();
                    }
                    break;
            }
        }

        /// <summary>
        /// Walks HKLM\SYSTEM\CurrentControlSet\Enum bus by bus, looking for device keys whose names
        /// start with VID_ and the given VID, then any single character, then PID_ and the given
        /// PID, ignoring case. For each matching device it collects the PortName value under each
        /// instance's Device Parameters key. The list can name ports that are not present, which is
        /// why the Load handler checks it against GetPortNames.
        /// </summary>
        private List<String> ComPortNames(String VID, String PID)
        {
            // Example: VID 1234 and PID 5678 give the pattern ^VID_1234.PID_5678, which matches a
            // key name such as VID_1234&PID_5678 followed by anything.
            String pattern = String.Format("^VID_{0}.PID_{1}", VID, PID);
            Regex _rx = new Regex(pattern, RegexOptions.IgnoreCase);
            List<String> comports = new List<String>();
            RegistryKey enumKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");
            foreach (String bus in enumKey.GetSubKeyNames())
            {
                RegistryKey busKey = enumKey.OpenSubKey(bus);
                foreach (String device in busKey.GetSubKeyNames())
                {
                    if (_rx.Match(device).Success)
                    {
                        RegistryKey deviceKey = busKey.OpenSubKey(device);
                        foreach (String instance in deviceKey.GetSubKeyNames())
                        {
                            RegistryKey instanceKey = deviceKey.OpenSubKey(instance);
                            RegistryKey parametersKey = instanceKey.OpenSubKey("Device Parameters");
                            // An instance that has no PortName value adds null to the list.
                            comports.Add((string)parametersKey.GetValue("PortName"));
                            parametersKey.Close();
                            instanceKey.Close();
                        }
                        deviceKey.Close();
                    }
                }
                busKey.Close();
            }
            enumKey.Close();
            return comports;
        }

        /// <summary>
        /// Makes the picked channel (1 to 8, from the combo text) the target of every slider and
        /// button handler through ChannelSelectControl, and loads its stored settings into the
        /// controls. Assigning a trackbar Value raises ValueChanged, not Scroll, so these
        /// assignments do not write back into the per-channel fields. SetChannelFontToRegular
        /// resets the labels of all active channels, and then only the picked one is enlarged and
        /// made bold.
        /// </summary>
        private void cmbChannelSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChannelSelectControl = Convert.ToInt32(cmbChannelSelect.Text);
            SetChannelFontToRegular();
            switch (ChannelSelectControl)                          // set the font of the selected channel's label to Bold, resets all the other label's fonts to regular
            {
                case (1):
                    {
                        trkVoltageScale.Value = VScaleChannel_1;
                        trkVerticalScaleControl.Value = VerticalScale_1;
                        trkHorizScaleControl.Value = HorizontalScale_1;
                        trkTimeScale.Value = TimeScale_1;
                        // Reloading HorizontalFastShift here makes the < and > buttons continue
                        // from this channel's own total and not from the previous channel's.
                        HorizontalFastShift = HorizontalFastShift_1;
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            // Two steps: a 10 pt Arial font, then a bold copy of it.
                            Channel_1_VerticalLabel.Font = new System.Drawing.Font("Arial", 10F);
                            Channel_1_VerticalLabel.Font = new System.Drawing.Font(Channel_1_VerticalLabel.Font, FontStyle.Bold);
                            btnChannelOnOff.Text = "On";
                        }
                        else { btnChannelOnOff.Text = "Off"; }
                    }
                    break;
                case (2):
                    {
                        trkVoltageScale.Value = VScaleChannel_2;
                        trkVerticalScaleControl.Value = VerticalScale_2;
                        trkHorizScaleControl.Value = HorizontalScale_2;
                        trkTimeScale.Value = TimeScale_2;
                        HorizontalFastShift = HorizontalFastShift_2;
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            Channel_2_VerticalLabel.Font = new System.Drawing.Font("Arial", 10F);
                            Channel_2_VerticalLabel.Font = new System.Drawing.Font(Channel_2_VerticalLabel.Font, FontStyle.Bold);
                            btnChannelOnOff.Text = "On";
                        }
                        else { btnChannelOnOff.Text = "Off"; }
                    }
                    break;
                case (3):
                    {
                        trkVoltageScale.Value = VScaleChannel_3;
                        trkVerticalScaleControl.Value = VerticalScale_3;
                        trkHorizScaleControl.Value = HorizontalScale_3;
                        trkTimeScale.Value = TimeScale_3;
                        HorizontalFastShift = HorizontalFastShift_3;
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            Channel_3_VerticalLabel.Font = new System.Drawing.Font("Arial", 10F);
                            Channel_3_VerticalLabel.Font = new System.Drawing.Font(Channel_3_VerticalLabel.Font, FontStyle.Bold);
                            btnChannelOnOff.Text = "On";
                        }
                        else { btnChannelOnOff.Text = "Off"; }
                    }
                    break;
                case (4):
                    {
                        trkVoltageScale.Value = VScaleChannel_4;
                        trkVerticalScaleControl.Value = VerticalScale_4;
                        trkHorizScaleControl.Value = HorizontalScale_4;
                        trkTimeScale.Value = TimeScale_4;
                        HorizontalFastShift = HorizontalFastShift_4;
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            Channel_4_VerticalLabel.Font = new System.Drawing.Font("Arial", 10F);
                            Channel_4_VerticalLabel.Font = new System.Drawing.Font(Channel_4_VerticalLabel.Font, FontStyle.Bold);
                            btnChannelOnOff.Text = "On";
                        }
                        else { btnChannelOnOff.Text = "Off"; }
                    }
                    break;
                case (5):
                    {
                        trkVoltageScale.Value = VScaleChannel_5;
                        trkVerticalScaleControl.Value = VerticalScale_5;
                        trkHorizScaleControl.Value = HorizontalScale_5;
                        trkTimeScale.Value = TimeScale_5;
                        HorizontalFastShift = HorizontalFastShift_5;
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            Channel_5_VerticalLabel.Font = new System.Drawing.Font("Arial", 10F);
                            Channel_5_VerticalLabel.Font = new System.Drawing.Font(Channel_5_VerticalLabel.Font, FontStyle.Bold);
                            btnChannelOnOff.Text = "On";
                        }
                        else { btnChannelOnOff.Text = "Off"; }
                    }
                    break;
                case (6):
                    {
                        trkVoltageScale.Value = VScaleChannel_6;
                        trkVerticalScaleControl.Value = VerticalScale_6;
                        trkHorizScaleControl.Value = HorizontalScale_6;
                        trkTimeScale.Value = TimeScale_6;
                        HorizontalFastShift = HorizontalFastShift_6;
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            Channel_6_VerticalLabel.Font = new System.Drawing.Font("Arial", 10F);
                            Channel_6_VerticalLabel.Font = new System.Drawing.Font(Channel_6_VerticalLabel.Font, FontStyle.Bold);
                            btnChannelOnOff.Text = "On";
                        }
                        else { btnChannelOnOff.Text = "Off"; }
                    }
                    break;
                case (7):
                    {
                        trkVoltageScale.Value = VScaleChannel_7;
                        trkVerticalScaleControl.Value = VerticalScale_7;
                        trkHorizScaleControl.Value = HorizontalScale_7;
                        trkTimeScale.Value = TimeScale_7;
                        HorizontalFastShift = HorizontalFastShift_7;
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            Channel_7_VerticalLabel.Font = new System.Drawing.Font("Arial", 10F);
                            Channel_7_VerticalLabel.Font = new System.Drawing.Font(Channel_7_VerticalLabel.Font, FontStyle.Bold);
                            btnChannelOnOff.Text = "On";
                        }
                        else { btnChannelOnOff.Text = "Off"; }
                    }
                    break;
                case (8):
                    {
                        trkVoltageScale.Value = VScaleChannel_8;
                        trkVerticalScaleControl.Value = VerticalScale_8;
                        trkHorizScaleControl.Value = HorizontalScale_8;
                        trkTimeScale.Value = TimeScale_8;
                        HorizontalFastShift = HorizontalFastShift_8;
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            Channel_8_VerticalLabel.Font = new System.Drawing.Font("Arial", 10F);
                            Channel_8_VerticalLabel.Font = new System.Drawing.Font(Channel_8_VerticalLabel.Font, FontStyle.Bold);
                            btnChannelOnOff.Text = "On";
                        }
                        else { btnChannelOnOff.Text = "Off"; }
                    }
                    break;
            }
            // The label text uses the same mapping as RefreshScope's VoltageFactor: 7 shows "1/3",
            // 3 shows "* 3" and 5 shows "1".
            double ScaleFactor = 0;
            if (trkVoltageScale.Value == 5)
            {
                lblVoltScale.Text = "Vertical Scale:\n 1";
            }
            else if (trkVoltageScale.Value > 5)
            {
                ScaleFactor = trkVoltageScale.Value - 4;
                lblVoltScale.Text = "Vertical Scale:\n 1/" + ScaleFactor;
            }
            else
            {
                ScaleFactor = 6 - trkVoltageScale.Value;
                lblVoltScale.Text = "Vertical Scale:\n * " + ScaleFactor;
            }
        }

        /// <summary>
        /// Stores the slider value in the picked channel's VScaleChannel_n and updates the label.
        /// ChannelSelectControl stays 0 until a channel is picked in the combo; then no case
        /// matches, no setting or label changes, and only the repaint happens.
        /// </summary>
        private void trkVoltageScale_Scroll(object sender, EventArgs e)
        {

            double ScaleFactor = 0;

            switch (ChannelSelectControl)
            {
                case (1):
                    {
                        VScaleChannel_1 = trkVoltageScale.Value;
                        if (VScaleChannel_1 == 5)
                        {
                            lblVoltScale.Text = "Vertical Scale:\n 1";
                        }
                        else if (VScaleChannel_1 > 5)
                        {
                            ScaleFactor = VScaleChannel_1 - 4;
                            lblVoltScale.Text = "Vertical Scale:\n 1/" + ScaleFactor;
                        }
                        else
                        {
                            ScaleFactor = 6 - VScaleChannel_1;
                            lblVoltScale.Text = "Vertical Scale:\n * " + ScaleFactor;
                        }
                    }
                    break;
                case (2):
                    {
                        VScaleChannel_2 = trkVoltageScale.Value;
                        if (VScaleChannel_2 == 5)
                        {
                            lblVoltScale.Text = "Vertical Scale:\n 1";
                        }
                        else if (VScaleChannel_2 > 5)
                        {
                            ScaleFactor = VScaleChannel_2 - 4;
                            lblVoltScale.Text = "Vertical Scale:\n 1/" + ScaleFactor;
                        }
                        else
                        {
                            ScaleFactor = 6 - VScaleChannel_2;
                            lblVoltScale.Text = "Vertical Scale:\n * " + ScaleFactor;
                        }
                    }
                    break;
                case (3):
                    {
                        VScaleChannel_3 = trkVoltageScale.Value;
                        if (VScaleChannel_3 == 5)
                        {
                            lblVoltScale.Text = "Vertical Scale:\n 1";
                        }
                        else if (VScaleChannel_3 > 5)
                        {
                            ScaleFactor = VScaleChannel_3 - 4;
                            lblVoltScale.Text = "Vertical Scale:\n 1/" + ScaleFactor;
                        }
                        else
                        {
                            ScaleFactor = 6 - VScaleChannel_3;
                            lblVoltScale.Text = "Vertical Scale:\n * " + ScaleFactor;
                        }
                    }
                    break;
                case (4):
                    {
                        VScaleChannel_4 = trkVoltageScale.Value;
                        if (VScaleChannel_4 == 5)
                        {
                            lblVoltScale.Text = "Vertical Scale:\n 1";
                        }
                        else if (VScaleChannel_4 > 5)
                        {
                            ScaleFactor = VScaleChannel_4 - 4;
                            lblVoltScale.Text = "Vertical Scale:\n 1/" + ScaleFactor;
                        }
                        else
                        {
                            ScaleFactor = 6 - VScaleChannel_4;
                            lblVoltScale.Text = "Vertical Scale:\n * " + ScaleFactor;
                        }
                    }
                    break;
                case (5):
                    {
                        VScaleChannel_5 = trkVoltageScale.Value;
                        if (VScaleChannel_5 == 5)
                        {
                            lblVoltScale.Text = "Vertical Scale:\n 1";
                        }
                        else if (VScaleChannel_5 > 5)
                        {
                            ScaleFactor = VScaleChannel_5 - 4;
                            lblVoltScale.Text = "Vertical Scale:\n 1/" + ScaleFactor;
                        }
                        else
                        {
                            ScaleFactor = 6 - VScaleChannel_5;
                            lblVoltScale.Text = "Vertical Scale:\n * " + ScaleFactor;
                        }
                    }
                    break;
                case (6):
                    {
                        VScaleChannel_6 = trkVoltageScale.Value;
                        if (VScaleChannel_6 == 5)
                        {
                            lblVoltScale.Text = "Vertical Scale:\n 1";
                        }
                        else if (VScaleChannel_6 > 5)
                        {
                            ScaleFactor = VScaleChannel_6 - 4;
                            lblVoltScale.Text = "Vertical Scale:\n 1/" + ScaleFactor;
                        }
                        else
                        {
                            ScaleFactor = 6 - VScaleChannel_6;
                            lblVoltScale.Text = "Vertical Scale:\n * " + ScaleFactor;
                        }
                    }
                    break;
                case (7):
                    {
                        VScaleChannel_7 = trkVoltageScale.Value;
                        if (VScaleChannel_7 == 5)
                        {
                            lblVoltScale.Text = "Vertical Scale:\n 1";
                        }
                        else if (VScaleChannel_7 > 5)
                        {
                            ScaleFactor = VScaleChannel_7 - 4;
                            lblVoltScale.Text = "Vertical Scale:\n 1/" + ScaleFactor;
                        }
                        else
                        {
                            ScaleFactor = 6 - VScaleChannel_7;
                            lblVoltScale.Text = "Vertical Scale:\n * " + ScaleFactor;
                        }
                    }
                    break;
                case (8):
                    {
                        VScaleChannel_8 = trkVoltageScale.Value;
                        if (VScaleChannel_8 == 5)
                        {
                            lblVoltScale.Text = "Vertical Scale:\n 1";
                        }
                        else if (VScaleChannel_8 > 5)
                        {
                            ScaleFactor = VScaleChannel_8 - 4;
                            lblVoltScale.Text = "Vertical Scale:\n 1/" + ScaleFactor;
                        }
                        else
                        {
                            ScaleFactor = 6 - VScaleChannel_8;
                            lblVoltScale.Text = "Vertical Scale:\n * " + ScaleFactor;
                        }
                    }
                    break;
            }
            this.Invalidate();
        }

        /// <summary>
        /// The label top and the trace zero line are both shifted by the same value v, so positive
        /// values lift both together. With no channel picked, nothing is stored.
        /// </summary>
        private void trkVerticalScaleControl_Scroll(object sender, EventArgs e)
        {
            switch (ChannelSelectControl)
            {
                case (1):
                    {
                        VerticalScale_1 = trkVerticalScaleControl.Value;
                        Channel_1_VerticalLabel.Top = 250 - VerticalScale_1;
                    }
                    break;
                case (2):
                    {
                        VerticalScale_2 = trkVerticalScaleControl.Value;
                        Channel_2_VerticalLabel.Top = 250 - VerticalScale_2;
                    }
                    break;
                case (3):
                    {
                        VerticalScale_3 = trkVerticalScaleControl.Value;
                        Channel_3_VerticalLabel.Top = 250 - VerticalScale_3;
                    }
                    break;
                case (4):
                    {
                        VerticalScale_4 = trkVerticalScaleControl.Value;
                        Channel_4_VerticalLabel.Top = 250 - VerticalScale_4;
                    }
                    break;
                case (5):
                    {
                        VerticalScale_5 = trkVerticalScaleControl.Value;
                        Channel_5_VerticalLabel.Top = 250 - VerticalScale_5;
                    }
                    break;
                case (6):
                    {
                        VerticalScale_6 = trkVerticalScaleControl.Value;
                        Channel_6_VerticalLabel.Top = 250 - VerticalScale_6;
                    }
                    break;
                case (7):
                    {
                        VerticalScale_7 = trkVerticalScaleControl.Value;
                        Channel_7_VerticalLabel.Top = 250 - VerticalScale_7;
                    }
                    break;
                case (8):
                    {
                        VerticalScale_8 = trkVerticalScaleControl.Value;
                        Channel_8_VerticalLabel.Top = 250 - VerticalScale_8;
                    }
                    break;
            }
            this.Invalidate();
        }

        /// <summary>
        /// The value goes into HorizontalScale_n, and LoadChannelSettings adds the &lt; &gt; shift
        /// to it to get IndexOffset. Example: slider 40 and shift -10 give IndexOffset 30, so the
        /// window ends 30 samples before the newest one.
        /// </summary>
        private void trkHorizScaleControl_Scroll(object sender, EventArgs e)
        {
            switch (ChannelSelectControl)
            {
                case (1):
                    {
                        HorizontalScale_1 = trkHorizScaleControl.Value;
                    }
                    break;
                case (2):
                    {
                        HorizontalScale_2 = trkHorizScaleControl.Value;
                    }
                    break;
                case (3):
                    {
                        HorizontalScale_3 = trkHorizScaleControl.Value;
                    }
                    break;
                case (4):
                    {
                        HorizontalScale_4 = trkHorizScaleControl.Value;
                    }
                    break;
                case (5):
                    {
                        HorizontalScale_5 = trkHorizScaleControl.Value;
                    }
                    break;
                case (6):
                    {
                        HorizontalScale_6 = trkHorizScaleControl.Value;
                    }
                    break;
                case (7):
                    {
                        HorizontalScale_7 = trkHorizScaleControl.Value;
                    }
                    break;
                case (8):
                    {
                        HorizontalScale_8 = trkHorizScaleControl.Value;
                    }
                    break;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Stores -10 to 10 in the picked channel's TimeScale_n; RefreshScope reads it through
        /// LoadChannelSettings on the next paint.
        /// </summary>
        private void trkTimeScale_Scroll(object sender, EventArgs e)
        {
            switch (ChannelSelectControl)
            {
                case (1):
                    {
                        TimeScale_1 = trkTimeScale.Value;
                    }
                    break;
                case (2):
                    {
                        TimeScale_2 = trkTimeScale.Value;
                    }
                    break;
                case (3):
                    {
                        TimeScale_3 = trkTimeScale.Value;
                    }
                    break;
                case (4):
                    {
                        TimeScale_4 = trkTimeScale.Value;
                    }
                    break;
                case (5):
                    {
                        TimeScale_5 = trkTimeScale.Value;
                    }
                    break;
                case (6):
                    {
                        TimeScale_6 = trkTimeScale.Value;
                    }
                    break;
                case (7):
                    {
                        TimeScale_7 = trkTimeScale.Value;
                    }
                    break;
                case (8):
                    {
                        TimeScale_8 = trkTimeScale.Value;
                    }
                    break;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Setting Value in code does not raise Scroll, so the stored TimeScale_n is copied here as
        /// well. The slider goes back to 1 even when no channel is picked.
        /// </summary>
        private void btnResetTimeScale_Click(object sender, EventArgs e)
        {
            trkTimeScale.Value = 1;

            switch (ChannelSelectControl)
            {
                case (1):
                    {
                        TimeScale_1 = trkTimeScale.Value;
                    }
                    break;
                case (2):
                    {
                        TimeScale_2 = trkTimeScale.Value;
                    }
                    break;
                case (3):
                    {
                        TimeScale_3 = trkTimeScale.Value;
                    }
                    break;
                case (4):
                    {
                        TimeScale_4 = trkTimeScale.Value;
                    }
                    break;
                case (5):
                    {
                        TimeScale_5 = trkTimeScale.Value;
                    }
                    break;
                case (6):
                    {
                        TimeScale_6 = trkTimeScale.Value;
                    }
                    break;
                case (7):
                    {
                        TimeScale_7 = trkTimeScale.Value;
                    }
                    break;
                case (8):
                    {
                        TimeScale_8 = trkTimeScale.Value;
                    }
                    break;
            }

            this.Invalidate();
        }

        /// <summary>
        /// Returns the label of every active channel to 8 pt regular Arial; the second assignment
        /// on each label replaces the first straight away. Inactive channels are skipped, which
        /// includes channels whose label was never created, so a channel that was turned off keeps
        /// its 4 pt font.
        /// </summary>
        public void SetChannelFontToRegular()
        {
            if (ActiveChannels[0] == true)
            {
                Channel_1_VerticalLabel.Font = new System.Drawing.Font(Channel_1_VerticalLabel.Font, FontStyle.Regular);
                Channel_1_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
            }
            if (ActiveChannels[1] == true)
            {
                Channel_2_VerticalLabel.Font = new System.Drawing.Font(Channel_2_VerticalLabel.Font, FontStyle.Regular);
                Channel_2_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
            }
            if (ActiveChannels[2] == true)
            {
                Channel_3_VerticalLabel.Font = new System.Drawing.Font(Channel_3_VerticalLabel.Font, FontStyle.Regular);
                Channel_3_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
            }
            if (ActiveChannels[3] == true)
            {
                Channel_4_VerticalLabel.Font = new System.Drawing.Font(Channel_4_VerticalLabel.Font, FontStyle.Regular);
                Channel_4_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
            }
            if (ActiveChannels[4] == true)
            {
                Channel_5_VerticalLabel.Font = new System.Drawing.Font(Channel_5_VerticalLabel.Font, FontStyle.Regular);
                Channel_5_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
            }
            if (ActiveChannels[5] == true)
            {
                Channel_6_VerticalLabel.Font = new System.Drawing.Font(Channel_6_VerticalLabel.Font, FontStyle.Regular);
                Channel_6_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
            }
            if (ActiveChannels[6] == true)
            {
                Channel_7_VerticalLabel.Font = new System.Drawing.Font(Channel_7_VerticalLabel.Font, FontStyle.Regular);
                Channel_7_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
            }
            if (ActiveChannels[7] == true)
            {
                Channel_8_VerticalLabel.Font = new System.Drawing.Font(Channel_8_VerticalLabel.Font, FontStyle.Regular);
                Channel_8_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
            }

        }

        /// <summary>
        /// HorizontalFastShift is the running total of the selected channel, loaded from its field
        /// when the channel is selected. Each click changes it and copies it into that field.
        /// </summary>
        private void btnHorizFastDown_Click(object sender, EventArgs e)
        {
            // The step is one sample when the slider is at 0, otherwise the slider's size whatever
            // its sign: a slider at -30 moves 30. Example: shift 0 and slider 20, one click gives
            // a shift of -20 and IndexOffset 20 + (-20) = 0, moving the window 20 samples toward
            // newer data.
            if (trkHorizScaleControl.Value == 0)
            { HorizontalFastShift--; }
            else
            {
                HorizontalFastShift -= (Math.Abs(trkHorizScaleControl.Value));
            }
            switch (ChannelSelectControl)
            {
                case (1):
                    {
                        HorizontalFastShift_1 = HorizontalFastShift;
                    }
                    break;
                case (2):
                    {
                        HorizontalFastShift_2 = HorizontalFastShift;
                    }
                    break;
                case (3):
                    {
                        HorizontalFastShift_3 = HorizontalFastShift;
                    }
                    break;
                case (4):
                    {
                        HorizontalFastShift_4 = HorizontalFastShift;
                    }
                    break;
                case (5):
                    {
                        HorizontalFastShift_5 = HorizontalFastShift;
                    }
                    break;
                case (6):
                    {
                        HorizontalFastShift_6 = HorizontalFastShift;
                    }
                    break;
                case (7):
                    {
                        HorizontalFastShift_7 = HorizontalFastShift;
                    }
                    break;
                case (8):
                    {
                        HorizontalFastShift_8 = HorizontalFastShift;
                    }
                    break;
            }
            this.Invalidate();
        }

        private void btnHorizFastUp_Click(object sender, EventArgs e)
        {
            HorizontalFastKeyUp();
        }
        /// <summary>
        /// Adds the same step that btnHorizFastDown_Click subtracts, so IndexOffset grows and the
        /// window moves back toward older samples. Example: slider at 0, three clicks give a shift
        /// of 3.
        /// </summary>
        private void HorizontalFastKeyUp()
        {
            if (trkHorizScaleControl.Value == 0)
            { HorizontalFastShift++; }
            else
            {
                HorizontalFastShift += (Math.Abs(trkHorizScaleControl.Value));
            }
            switch (ChannelSelectControl)
            {
                case (1):
                    {
                        HorizontalFastShift_1 = HorizontalFastShift;
                    }
                    break;
                case (2):
                    {
                        HorizontalFastShift_2 = HorizontalFastShift;
                    }
                    break;
                case (3):
                    {
                        HorizontalFastShift_3 = HorizontalFastShift;
                    }
                    break;
                case (4):
                    {
                        HorizontalFastShift_4 = HorizontalFastShift;
                    }
                    break;
                case (5):
                    {
                        HorizontalFastShift_5 = HorizontalFastShift;
                    }
                    break;
                case (6):
                    {
                        HorizontalFastShift_6 = HorizontalFastShift;
                    }
                    break;
                case (7):
                    {
                        HorizontalFastShift_7 = HorizontalFastShift;
                    }
                    break;
                case (8):
                    {
                        HorizontalFastShift_8 = HorizontalFastShift;
                    }
                    break;
            }
            this.Invalidate();
        }
        /// <summary>
        /// Clears both parts of the picked channel's horizontal position. Setting Value to 0 does
        /// not raise Scroll, so HorizontalScale_n is zeroed here directly.
        /// </summary>
        private void btnResetHorizPos_Click(object sender, EventArgs e)
        {
            trkHorizScaleControl.Value = 0;
            HorizontalFastShift = 0;
            switch (ChannelSelectControl)
            {
                case (1):
                    {
                        HorizontalFastShift_1 = 0;
                        HorizontalScale_1 = 0;
                    }
                    break;
                case (2):
                    {
                        HorizontalFastShift_2 = 0;
                        HorizontalScale_2 = 0;
                    }
                    break;
                case (3):
                    {
                        HorizontalFastShift_3 = 0;
                        HorizontalScale_3 = 0;
                    }
                    break;
                case (4):
                    {
                        HorizontalFastShift_4 = 0;
                        HorizontalScale_4 = 0;
                    }
                    break;
                case (5):
                    {
                        HorizontalFastShift_5 = 0;
                        HorizontalScale_5 = 0;
                    }
                    break;
                case (6):
                    {
                        HorizontalFastShift_6 = 0;
                        HorizontalScale_6 = 0;
                    }
                    break;
                case (7):
                    {
                        HorizontalFastShift_7 = 0;
                        HorizontalScale_7 = 0;
                    }
                    break;
                case (8):
                    {
                        HorizontalFastShift_8 = 0;
                        HorizontalScale_8 = 0;
                    }
                    break;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Off shrinks the label to 4 pt and removes the channel from RefreshScope and
        /// SaveCapturedData, while BLockOutReceive keeps writing its samples into its ring. On is
        /// allowed only for a channel that has a ring, so a channel the device never announced
        /// stays off.
        /// </summary>
        private void btnChannelOnOff_Click(object sender, EventArgs e)
        {
            switch (ChannelSelectControl)
            {
                case (1):
                    {
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            ActiveChannels[ChannelSelectControl - 1] = false;
                            btnChannelOnOff.Text = "Off";
                            Channel_1_VerticalLabel.Font = new System.Drawing.Font("Arial", 4F);

                        }
                        else
                        {
                            if (ScopeBuffer[ChannelSelectControl - 1] != null)
                            {
                                ActiveChannels[ChannelSelectControl - 1] = true;
                                btnChannelOnOff.Text = "On";
                                Channel_1_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
                            }
                        }
                    }
                    break;
                case (2):
                    {
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            ActiveChannels[ChannelSelectControl - 1] = false;
                            btnChannelOnOff.Text = "Off";
                            Channel_2_VerticalLabel.Font = new System.Drawing.Font("Arial", 4F);
                        }
                        else
                        {
                            if (ScopeBuffer[ChannelSelectControl - 1] != null)
                            {
                                ActiveChannels[ChannelSelectControl - 1] = true;
                                btnChannelOnOff.Text = "On";
                                Channel_2_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
                            }
                        }
                    }
                    break;
                case (3):
                    {
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            ActiveChannels[ChannelSelectControl - 1] = false;
                            btnChannelOnOff.Text = "Off";
                            Channel_3_VerticalLabel.Font = new System.Drawing.Font("Arial", 4F);
                        }
                        else
                        {
                            if (ScopeBuffer[ChannelSelectControl - 1] != null)
                            {
                                ActiveChannels[ChannelSelectControl - 1] = true;
                                btnChannelOnOff.Text = "On";
                                Channel_3_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
                            }
                        }
                    }
                    break;
                case (4):
                    {
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            ActiveChannels[ChannelSelectControl - 1] = false;
                            btnChannelOnOff.Text = "Off";
                            Channel_4_VerticalLabel.Font = new System.Drawing.Font("Arial", 4F);
                        }
                        else
                        {
                            if (ScopeBuffer[ChannelSelectControl - 1] != null)
                            {
                                ActiveChannels[ChannelSelectControl - 1] = true;
                                btnChannelOnOff.Text = "On";
                                Channel_4_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
                            }
                        }
                    }
                    break;
                case (5):
                    {
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            ActiveChannels[ChannelSelectControl - 1] = false;
                            btnChannelOnOff.Text = "Off";
                            Channel_5_VerticalLabel.Font = new System.Drawing.Font("Arial", 4F);
                        }
                        else
                        {
                            if (ScopeBuffer[ChannelSelectControl - 1] != null)
                            {
                                ActiveChannels[ChannelSelectControl - 1] = true;
                                btnChannelOnOff.Text = "On";
                                Channel_5_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
                            }
                        }
                    }
                    break;
                case (6):
                    {
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            ActiveChannels[ChannelSelectControl - 1] = false;
                            btnChannelOnOff.Text = "Off";
                            Channel_6_VerticalLabel.Font = new System.Drawing.Font("Arial", 4F);
                        }
                        else
                        {
                            if (ScopeBuffer[ChannelSelectControl - 1] != null)
                            {
                                ActiveChannels[ChannelSelectControl - 1] = true;
                                btnChannelOnOff.Text = "On";
                                Channel_6_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
                            }
                        }
                    }
                    break;
                case (7):
                    {
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            ActiveChannels[ChannelSelectControl - 1] = false;
                            btnChannelOnOff.Text = "Off";
                            Channel_7_VerticalLabel.Font = new System.Drawing.Font("Arial", 4F);
                        }
                        else
                        {
                            if (ScopeBuffer[ChannelSelectControl - 1] != null)
                            {
                                ActiveChannels[ChannelSelectControl - 1] = true;
                                btnChannelOnOff.Text = "On";
                                Channel_7_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
                            }
                        }
                    }
                    break;
                case (8):
                    {
                        if (ActiveChannels[ChannelSelectControl - 1] == true)
                        {
                            ActiveChannels[ChannelSelectControl - 1] = false;
                            btnChannelOnOff.Text = "Off";
                            Channel_8_VerticalLabel.Font = new System.Drawing.Font("Arial", 4F);
                        }
                        else
                        {
                            if (ScopeBuffer[ChannelSelectControl - 1] != null)
                            {
                                ActiveChannels[ChannelSelectControl - 1] = true;
                                btnChannelOnOff.Text = "On";
                                Channel_8_VerticalLabel.Font = new System.Drawing.Font("Arial", 8F);
                            }
                        }
                    }
                    break;
            }
            this.Invalidate();
        }
        /// <summary>
        /// The bit width is one setting shared by all channels. Each width handler sets UpperByte
        /// to true, so the next data byte starts a new sample. Stored samples keep their values,
        /// and the next paint divides them by the new BitScale.
        /// </summary>
        private void rdo8BitSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (rdo8BitSelect.Checked)
            {
                TwoByteData = false;
                UpperByte = true;
                BitScale = 256;

            }
        }

        private void rdo10BitSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (rdo10BitSelect.Checked)
            {
                // 10, 12 and 16 bit all use two bytes per sample, upper byte first. BitScale is
                // the full range: a 10-bit value of 1023 draws 1023 * 256 / 1024 = 255.75 px at
                // unity.
                TwoByteData = true;
                UpperByte = true;
                BitScale = 1024;
            }
        }

        private void rdo12BitSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (rdo12BitSelect.Checked)
            {
                TwoByteData = true;
                UpperByte = true;
                BitScale = 4096;
            }
        }

        private void rdo16BitSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (rdo16BitSelect.Checked)
            {
                TwoByteData = true;
                UpperByte = true;
                // At 65536, the largest two-byte value, 65535, draws about 255.99 px at unity.
                BitScale = 65536;
            }
        }

        /// <summary>
        /// Remembers the folder of the last chosen file so the dialog opens there next time;
        /// previousPath starts empty. Cancelling writes nothing.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            saveFD.Filter = "CSV files (*.csv)|*.csv";
            saveFD.InitialDirectory = previousPath;
            if (saveFD.ShowDialog() == DialogResult.OK)
            {
                Saved_File = saveFD.FileName;
                previousPath = Path.GetDirectoryName(Saved_File);
                SaveCapturedData(Saved_File);
            }
        }

        /// <summary>
        /// Writes a CSV file with one column per active channel: a header line, then the 451 samples
        /// of the window that the channel's trace shows at time scale 1, oldest first, as received.
        /// </summary>
        public void SaveCapturedData(string FilePath)
        {
            // Columns follow channel number, and a channel that is turned off is left out.
            // LoadChannelSettings is reused, so the working fields and OuterDimension change just
            // as they do after a paint. Any failure is shown in a message box.
            try
            {
                List<int> SavedChannels = new List<int>();
                List<uint> WindowStart = new List<uint>();
                List<string> Row = new List<string>();
                for (OuterDimension = 0; OuterDimension < 8; OuterDimension++)
                {
                    if (ActiveChannels[OuterDimension] == true)
                    {
                        LoadChannelSettings(OuterDimension);
                        SavedChannels.Add(OuterDimension);
                        WindowStart.Add(GetScopeBufferIndex(OuterDimension, IndexOffset));
                        Row.Add("Ch " + (OuterDimension + 1));
                    }
                }
                // The using block closes the file even when an exception occurs; afterwards writer
                // still refers to the closed StreamWriter.
                using (writer = new StreamWriter(FilePath))
                {
                    writer.WriteLine(String.Join(",", Row));
                    // Sample runs from 0 to kScopeWidth inclusive, giving 451 rows after the
                    // header. Example: window start 549 gives slots 549 to 999, oldest first. With
                    // no active channel, the header and every row are empty lines.
                    for (int Sample = 0; Sample <= kScopeWidth; Sample++)
                    {
                        Row.Clear();
                        for (int i = 0; i < SavedChannels.Count; i++)
                        {
                            Row.Add(ScopeBuffer[SavedChannels[i]][(WindowStart[i] + Sample) % 49999].ToString());
                        }
                        writer.WriteLine(String.Join(",", Row));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// components holds serialPort1, so disposing the form also disposes the port.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.trkTimeScale = new System.Windows.Forms.TrackBar();
            this.trkHorizScaleControl = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnReset = new System.Windows.Forms.Button();
            this.lblDeviceConnected = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnCloseDevice = new System.Windows.Forms.Button();
            this.btnOpenDevice = new System.Windows.Forms.Button();
            this.lblVoltScale = new System.Windows.Forms.Label();
            this.trkVoltageScale = new System.Windows.Forms.TrackBar();
            this.trkVerticalScaleControl = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbDevList = new System.Windows.Forms.ComboBox();
            this.cmbChannelSelect = new System.Windows.Forms.ComboBox();
            this.Channel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnResetTimeScale = new System.Windows.Forms.Button();
            this.btnResetHorizPos = new System.Windows.Forms.Button();
            this.btnHorizFastUp = new System.Windows.Forms.Button();
            this.btnHorizFastDown = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnChannelOnOff = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rdo16BitSelect = new System.Windows.Forms.RadioButton();
            this.rdo12BitSelect = new System.Windows.Forms.RadioButton();
            this.rdo10BitSelect = new System.Windows.Forms.RadioButton();
            this.rdo8BitSelect = new System.Windows.Forms.RadioButton();
            this.saveFD = new System.Windows.Forms.SaveFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.trkTimeScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkHorizScaleControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkVoltageScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkVerticalScaleControl)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPort1
            // 
            this.serialPort1.ReadBufferSize = 1024;
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // trkTimeScale
            // 
            this.trkTimeScale.Location = new System.Drawing.Point(629, 183);
            this.trkTimeScale.Minimum = -10;
            this.trkTimeScale.Name = "trkTimeScale";
            this.trkTimeScale.Size = new System.Drawing.Size(104, 45);
            this.trkTimeScale.TabIndex = 65;
            this.trkTimeScale.Value = 1;
            this.trkTimeScale.Scroll += new System.EventHandler(this.trkTimeScale_Scroll);
            // 
            // trkHorizScaleControl
            // 
            this.trkHorizScaleControl.LargeChange = 20;
            this.trkHorizScaleControl.Location = new System.Drawing.Point(38, 112);
            this.trkHorizScaleControl.Maximum = 100;
            this.trkHorizScaleControl.Minimum = -100;
            this.trkHorizScaleControl.Name = "trkHorizScaleControl";
            this.trkHorizScaleControl.Size = new System.Drawing.Size(108, 45);
            this.trkHorizScaleControl.SmallChange = 10;
            this.trkHorizScaleControl.TabIndex = 58;
            this.trkHorizScaleControl.TickFrequency = 10;
            this.trkHorizScaleControl.Scroll += new System.EventHandler(this.trkHorizScaleControl_Scroll);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(635, 164);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(102, 16);
            this.label5.TabIndex = 55;
            this.label5.Text = "Horizontal  (Scale)";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(636, 231);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(102, 16);
            this.label3.TabIndex = 53;
            this.label3.Text = "Horizontal Position";
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(517, 404);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(52, 23);
            this.btnReset.TabIndex = 72;
            this.btnReset.Text = "Refresh";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // lblDeviceConnected
            // 
            this.lblDeviceConnected.AutoSize = true;
            this.lblDeviceConnected.Location = new System.Drawing.Point(688, 38);
            this.lblDeviceConnected.Name = "lblDeviceConnected";
            this.lblDeviceConnected.Size = new System.Drawing.Size(35, 13);
            this.lblDeviceConnected.TabIndex = 71;
            this.lblDeviceConnected.Text = "label1";
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(739, 101);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(52, 23);
            this.btnStop.TabIndex = 70;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnStart
            // 
            this.btnStart.Location = new System.Drawing.Point(683, 101);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(50, 23);
            this.btnStart.TabIndex = 69;
            this.btnStart.Text = "Start";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnCloseDevice
            // 
            this.btnCloseDevice.Location = new System.Drawing.Point(739, 59);
            this.btnCloseDevice.Name = "btnCloseDevice";
            this.btnCloseDevice.Size = new System.Drawing.Size(52, 23);
            this.btnCloseDevice.TabIndex = 68;
            this.btnCloseDevice.Text = "Close";
            this.btnCloseDevice.UseVisualStyleBackColor = true;
            this.btnCloseDevice.Click += new System.EventHandler(this.btnCloseDevice_Click);
            // 
            // btnOpenDevice
            // 
            this.btnOpenDevice.Location = new System.Drawing.Point(683, 59);
            this.btnOpenDevice.Name = "btnOpenDevice";
            this.btnOpenDevice.Size = new System.Drawing.Size(50, 23);
            this.btnOpenDevice.TabIndex = 67;
            this.btnOpenDevice.Text = "Open";
            this.btnOpenDevice.UseVisualStyleBackColor = true;
            this.btnOpenDevice.Click += new System.EventHandler(this.btnOpenDevice_Click);
            // 
            // lblVoltScale
            // 
            this.lblVoltScale.AutoSize = true;
            this.lblVoltScale.Location = new System.Drawing.Point(664, 381);
            this.lblVoltScale.Name = "lblVoltScale";
            this.lblVoltScale.Size = new System.Drawing.Size(41, 13);
            this.lblVoltScale.TabIndex = 82;
            this.lblVoltScale.Text = "label10";
            // 
            // trkVoltageScale
            // 
            this.trkVoltageScale.Location = new System.Drawing.Point(22, 52);
            this.trkVoltageScale.Name = "trkVoltageScale";
            this.trkVoltageScale.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkVoltageScale.Size = new System.Drawing.Size(45, 104);
            this.trkVoltageScale.TabIndex = 81;
            this.trkVoltageScale.Value = 5;
            this.trkVoltageScale.Scroll += new System.EventHandler(this.trkVoltageScale_Scroll);
            // 
            // trkVerticalScaleControl
            // 
            this.trkVerticalScaleControl.Location = new System.Drawing.Point(746, 360);
            this.trkVerticalScaleControl.Maximum = 256;
            this.trkVerticalScaleControl.Minimum = -256;
            this.trkVerticalScaleControl.Name = "trkVerticalScaleControl";
            this.trkVerticalScaleControl.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trkVerticalScaleControl.Size = new System.Drawing.Size(45, 104);
            this.trkVerticalScaleControl.TabIndex = 80;
            this.trkVerticalScaleControl.TickFrequency = 20;
            this.trkVerticalScaleControl.Scroll += new System.EventHandler(this.trkVerticalScaleControl_Scroll);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.TabIndex = 79;
            this.label1.Text = "Vertical (Scale)";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(719, 339);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 18);
            this.label2.TabIndex = 77;
            this.label2.Text = "Vertical Position";
            // 
            // cmbDevList
            // 
            this.cmbDevList.FormattingEnabled = true;
            this.cmbDevList.Location = new System.Drawing.Point(683, 12);
            this.cmbDevList.Name = "cmbDevList";
            this.cmbDevList.Size = new System.Drawing.Size(128, 21);
            this.cmbDevList.TabIndex = 84;
            this.cmbDevList.SelectedIndexChanged += new System.EventHandler(this.cmbDevList_SelectedIndexChanged);
            // 
            // cmbChannelSelect
            // 
            this.cmbChannelSelect.FormattingEnabled = true;
            this.cmbChannelSelect.Location = new System.Drawing.Point(517, 140);
            this.cmbChannelSelect.Name = "cmbChannelSelect";
            this.cmbChannelSelect.Size = new System.Drawing.Size(34, 21);
            this.cmbChannelSelect.TabIndex = 85;
            this.cmbChannelSelect.SelectedIndexChanged += new System.EventHandler(this.cmbChannelSelect_SelectedIndexChanged);
            // 
            // Channel
            // 
            this.Channel.AutoSize = true;
            this.Channel.Location = new System.Drawing.Point(514, 101);
            this.Channel.Name = "Channel";
            this.Channel.Size = new System.Drawing.Size(46, 13);
            this.Channel.TabIndex = 86;
            this.Channel.Text = "Channel";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(517, 118);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 87;
            this.label4.Text = "Select";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnResetTimeScale);
            this.groupBox1.Controls.Add(this.btnResetHorizPos);
            this.groupBox1.Controls.Add(this.btnHorizFastUp);
            this.groupBox1.Controls.Add(this.btnHorizFastDown);
            this.groupBox1.Controls.Add(this.trkHorizScaleControl);
            this.groupBox1.Location = new System.Drawing.Point(591, 130);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(220, 170);
            this.groupBox1.TabIndex = 88;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Horizontal";
            // 
            // btnResetTimeScale
            // 
            this.btnResetTimeScale.Location = new System.Drawing.Point(180, 34);
            this.btnResetTimeScale.Name = "btnResetTimeScale";
            this.btnResetTimeScale.Size = new System.Drawing.Size(34, 23);
            this.btnResetTimeScale.TabIndex = 90;
            this.btnResetTimeScale.Text = "Rst";
            this.btnResetTimeScale.UseVisualStyleBackColor = true;
            this.btnResetTimeScale.Click += new System.EventHandler(this.btnResetTimeScale_Click);
            // 
            // btnResetHorizPos
            // 
            this.btnResetHorizPos.Location = new System.Drawing.Point(180, 90);
            this.btnResetHorizPos.Name = "btnResetHorizPos";
            this.btnResetHorizPos.Size = new System.Drawing.Size(34, 23);
            this.btnResetHorizPos.TabIndex = 90;
            this.btnResetHorizPos.Text = "Rst";
            this.btnResetHorizPos.UseVisualStyleBackColor = true;
            this.btnResetHorizPos.Click += new System.EventHandler(this.btnResetHorizPos_Click);
            // 
            // btnHorizFastUp
            // 
            this.btnHorizFastUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHorizFastUp.Location = new System.Drawing.Point(152, 119);
            this.btnHorizFastUp.Name = "btnHorizFastUp";
            this.btnHorizFastUp.Size = new System.Drawing.Size(21, 23);
            this.btnHorizFastUp.TabIndex = 90;
            this.btnHorizFastUp.Text = ">";
            this.btnHorizFastUp.UseVisualStyleBackColor = true;
            this.btnHorizFastUp.Click += new System.EventHandler(this.btnHorizFastUp_Click);
            // 
            // btnHorizFastDown
            // 
            this.btnHorizFastDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHorizFastDown.Location = new System.Drawing.Point(11, 120);
            this.btnHorizFastDown.Name = "btnHorizFastDown";
            this.btnHorizFastDown.Size = new System.Drawing.Size(21, 23);
            this.btnHorizFastDown.TabIndex = 90;
            this.btnHorizFastDown.Text = "<";
            this.btnHorizFastDown.UseVisualStyleBackColor = true;
            this.btnHorizFastDown.Click += new System.EventHandler(this.btnHorizFastDown_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.trkVoltageScale);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(591, 306);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(220, 156);
            this.groupBox2.TabIndex = 89;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Vertical";
            // 
            // btnChannelOnOff
            // 
            this.btnChannelOnOff.Location = new System.Drawing.Point(520, 183);
            this.btnChannelOnOff.Name = "btnChannelOnOff";
            this.btnChannelOnOff.Size = new System.Drawing.Size(34, 23);
            this.btnChannelOnOff.TabIndex = 90;
            this.btnChannelOnOff.Text = "Off";
            this.btnChannelOnOff.UseVisualStyleBackColor = true;
            this.btnChannelOnOff.Click += new System.EventHandler(this.btnChannelOnOff_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rdo16BitSelect);
            this.groupBox3.Controls.Add(this.rdo12BitSelect);
            this.groupBox3.Controls.Add(this.rdo10BitSelect);
            this.groupBox3.Controls.Add(this.rdo8BitSelect);
            this.groupBox3.Location = new System.Drawing.Point(517, 221);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(68, 173);
            this.groupBox3.TabIndex = 91;
            this.groupBox3.TabStop = false;
            // 
            // rdo16BitSelect
            // 
            this.rdo16BitSelect.AutoSize = true;
            this.rdo16BitSelect.Location = new System.Drawing.Point(7, 128);
            this.rdo16BitSelect.Name = "rdo16BitSelect";
            this.rdo16BitSelect.Size = new System.Drawing.Size(52, 17);
            this.rdo16BitSelect.TabIndex = 3;
            this.rdo16BitSelect.TabStop = true;
            this.rdo16BitSelect.Text = "16 Bit";
            this.rdo16BitSelect.UseVisualStyleBackColor = true;
            this.rdo16BitSelect.CheckedChanged += new System.EventHandler(this.rdo16BitSelect_CheckedChanged);
            // 
            // rdo12BitSelect
            // 
            this.rdo12BitSelect.AutoSize = true;
            this.rdo12BitSelect.Location = new System.Drawing.Point(7, 96);
            this.rdo12BitSelect.Name = "rdo12BitSelect";
            this.rdo12BitSelect.Size = new System.Drawing.Size(52, 17);
            this.rdo12BitSelect.TabIndex = 2;
            this.rdo12BitSelect.TabStop = true;
            this.rdo12BitSelect.Text = "12 Bit";
            this.rdo12BitSelect.UseVisualStyleBackColor = true;
            this.rdo12BitSelect.CheckedChanged += new System.EventHandler(this.rdo12BitSelect_CheckedChanged);
            // 
            // rdo10BitSelect
            // 
            this.rdo10BitSelect.AutoSize = true;
            this.rdo10BitSelect.Location = new System.Drawing.Point(7, 61);
            this.rdo10BitSelect.Name = "rdo10BitSelect";
            this.rdo10BitSelect.Size = new System.Drawing.Size(52, 17);
            this.rdo10BitSelect.TabIndex = 1;
            this.rdo10BitSelect.TabStop = true;
            this.rdo10BitSelect.Text = "10 Bit";
            this.rdo10BitSelect.UseVisualStyleBackColor = true;
            this.rdo10BitSelect.CheckedChanged += new System.EventHandler(this.rdo10BitSelect_CheckedChanged);
            // 
            // rdo8BitSelect
            // 
            this.rdo8BitSelect.AutoSize = true;
            this.rdo8BitSelect.Location = new System.Drawing.Point(7, 29);
            this.rdo8BitSelect.Name = "rdo8BitSelect";
            this.rdo8BitSelect.Size = new System.Drawing.Size(46, 17);
            this.rdo8BitSelect.TabIndex = 0;
            this.rdo8BitSelect.TabStop = true;
            this.rdo8BitSelect.Text = "8 Bit";
            this.rdo8BitSelect.UseVisualStyleBackColor = true;
            this.rdo8BitSelect.CheckedChanged += new System.EventHandler(this.rdo8BitSelect_CheckedChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(831, 24);
            this.menuStrip1.TabIndex = 93;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.saveToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(95, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(98, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // BelmeZo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 463);
            this.Controls.Add(this.cmbDevList);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnChannelOnOff);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.Channel);
            this.Controls.Add(this.cmbChannelSelect);
            this.Controls.Add(this.lblVoltScale);
            this.Controls.Add(this.trkVerticalScaleControl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.lblDeviceConnected);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnCloseDevice);
            this.Controls.Add(this.btnOpenDevice);
            this.Controls.Add(this.trkTimeScale);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Name = "BelmeZo";
            this.Text = "Serial Graph Tool";
            this.Load += new System.EventHandler(this.GARVENEX_Oscilloscope_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.trkTimeScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkHorizScaleControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkVoltageScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkVerticalScaleControl)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Instance properties over static fields, so every BelmeZo instance shares the same
        /// values. A value set here takes effect at the next OpenSerialPort1 call, not on a port
        /// that is already open.
        /// </summary>
        public string Form2_PortName
        {
            get { return PortName; }
            set { PortName = value; }
        }

        public string Form2_BaudRate
        {
            get { return BaudRate; }
            set { BaudRate = value; }
        }

        public string Form2_DataBits
        {
            get { return DataBits; }
            set { DataBits = value; }
        }

        public string Form2_Parity
        {
            get { return vParity; }
            set { vParity = value; }
        }

        public string Form2_StopBits
        {
            get { return StopBits; }
            set { StopBits = value; }
        }

        public string Form2_Handshake
        {
            get { return pHandshake; }
            set { pHandshake = value; }
        }

        /// <summary>
        /// Defaults used until something sets them; cmbDevList_SelectedIndexChanged replaces
        /// PortName. The strings have to parse the way OpenSerialPort1 expects: numbers for
        /// BaudRate and DataBits, and enum names or numbers for parity, stop bits and handshake.
        /// </summary>
        public static string PortName = "COM1";
        public static string BaudRate = "2400";
        public static string DataBits = "8";
        public static string vParity = "None";
        public static string StopBits = "1";
        public static string pHandshake = "None";
    }
}
