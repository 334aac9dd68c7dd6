/*
 * Drives the real form through its buttons, combo boxes, trackbars and radio buttons, then checks
 * both the control state and the drawn trace. Each test shows a form through Scope, feeds bytes
 * into its decoder and changes a control as a user would. It then reads private fields by
 * reflection, or draws the form to a bitmap and finds the topmost pixel of a trace colour in a
 * column. The dark green trace belongs to channel 1. With no signal its zero line sits at y 256,
 * and at unity scale an 8-bit sample rises one pixel per count above it.
 */
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class ControlTests
{
    static T Control<T>(BelmeZo.BelmeZo form, string name)
    {
        return Scope.Get<T>(form, name);
    }

    /// <summary>
    /// PerformClick does nothing when the button can't be selected, so a disabled button's Click
    /// handler doesn't run.
    /// </summary>
    static void Click(BelmeZo.BelmeZo form, string button)
    {
        Control<Button>(form, button).PerformClick();
    }

    /// <summary>Shows the form with channel 1 selected, as a user picks it in the combo.</summary>
    static BelmeZo.BelmeZo ShowWithChannelOne(params byte[] samples)
    {
        BelmeZo.BelmeZo form = Scope.Show();
        Scope.Feed(form, samples);
        // Selecting index 0 raises the combo's selection change, which loads channel 1's settings
        // into the trackbars and points the channel buttons at channel 1.
        Control<ComboBox>(form, "cmbChannelSelect").SelectedIndex = 0;
        return form;
    }

    [Fact]
    public void StartAndStopSwitchAcquisitionAndTheirButtons()
    {
        using (var form = Scope.Show())
        {
            Assert.True(Control<Button>(form, "btnOpenDevice").Enabled);
            Assert.False(Control<Button>(form, "btnCloseDevice").Enabled);
            Assert.True(Control<Button>(form, "btnStart").Enabled);
            Assert.False(Control<Button>(form, "btnStop").Enabled);

            Click(form, "btnStart");
            Assert.True(Scope.Get<bool>(form, "ScopeOn"));
            Assert.False(Control<Button>(form, "btnStart").Enabled);
            Assert.True(Control<Button>(form, "btnStop").Enabled);

            // A data event hands the read to the UI thread without waiting for it, so the UI
            // thread can close the port, which waits for the event thread, while bytes arrive.
            var dataReceived = new Thread(() => typeof(BelmeZo.BelmeZo)
                .GetMethod("serialPort1_DataReceived", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { null, null })) { IsBackground = true };
            dataReceived.Start();
            // Join gives up after five seconds if the handler waits on the UI thread, because the
            // UI thread is this test thread and it is blocked here rather than pumping messages.
            Assert.True(dataReceived.Join(5000));
            // Runs the work the handler handed to the UI thread before the port is closed below.
            Application.DoEvents();

            Click(form, "btnStop");
            Assert.False(Scope.Get<bool>(form, "ScopeOn"));
            Assert.True(Control<Button>(form, "btnStart").Enabled);
            Assert.False(Control<Button>(form, "btnStop").Enabled);
        }
    }

    [Fact]
    public void ChannelSelectLoadsThatChannelsSettingsAndMarksItsLabel()
    {
        using (var form = ShowWithChannelOne(0xC3, 0xD2, 0xE1, 0xA2))
        {
            // Channel 2's stored settings are set directly, so the only way they can reach the
            // trackbars is through the selection change below.
            form.VScaleChannel_2 = 4;
            form.VerticalScale_2 = 30;
            form.HorizontalScale_2 = 10;
            form.TimeScale_2 = 2;
            Control<ComboBox>(form, "cmbChannelSelect").SelectedIndex = 1;

            Assert.Equal(4, Control<TrackBar>(form, "trkVoltageScale").Value);
            Assert.Equal(30, Control<TrackBar>(form, "trkVerticalScaleControl").Value);
            Assert.Equal(10, Control<TrackBar>(form, "trkHorizScaleControl").Value);
            Assert.Equal(2, Control<TrackBar>(form, "trkTimeScale").Value);
            Assert.True(Control<Label>(form, "Channel_2_VerticalLabel").Font.Bold);
            Assert.False(Control<Label>(form, "Channel_1_VerticalLabel").Font.Bold);
            Assert.Equal("On", Control<Button>(form, "btnChannelOnOff").Text);
            // Vertical scale 4 reads as a factor of two, the same label mapping checked in
            // VerticalScaleSetsLabelAndTraceHeight.
            Assert.Equal("Vertical Scale:\n * 2", Control<Label>(form, "lblVoltScale").Text);
        }
    }

    [Fact]
    public void ChannelOnOffSwitchesTraceAndShrinksLabel()
    {
        using (var form = ShowWithChannelOne())
        {
            Click(form, "btnChannelOnOff");
            Assert.Equal("Off", Control<Button>(form, "btnChannelOnOff").Text);
            Assert.Equal(4F, Control<Label>(form, "Channel_1_VerticalLabel").Font.Size);
            // Off hides the whole trace: there is no dark green pixel in column 10, not even the
            // zero line.
            Assert.Equal(-1, Scope.TraceTop(Scope.Draw(form), 10, Color.DarkGreen));

            Click(form, "btnChannelOnOff");
            Assert.Equal("On", Control<Button>(form, "btnChannelOnOff").Text);
            Assert.Equal(8F, Control<Label>(form, "Channel_1_VerticalLabel").Font.Size);
            // With no samples the trace lies on the zero line at y 256.
            Assert.Equal(256, Scope.TraceTop(Scope.Draw(form), 10, Color.DarkGreen));
        }
    }

    [Fact]
    public void VerticalScaleSetsLabelAndTraceHeight()
    {
        // 451 zero samples with 64 in slots 20 to 40; 451 samples fill the window exactly, so slot
        // n is drawn at column n.
        using (var form = ShowWithChannelOne(Scope.Samples(451, 20, 40, 64)))
        {
            TrackBar scale = Control<TrackBar>(form, "trkVoltageScale");
            Label label = Control<Label>(form, "lblVoltScale");
            Scope.Scroll(scale, 7);
            Assert.Equal("Vertical Scale:\n 1/3", label.Text);
            Scope.Scroll(scale, 5);
            Assert.Equal("Vertical Scale:\n 1", label.Text);
            Scope.Scroll(scale, 4);
            Assert.Equal("Vertical Scale:\n * 2", label.Text);
            // At factor two the 64 rises 128 pixels: 256 - 64 * 2 = 128.
            Assert.Equal(128, Scope.TraceTop(Scope.Draw(form), 30, Color.DarkGreen));
        }
    }

    [Fact]
    public void VerticalPositionMovesLabelAndZeroLineTogether()
    {
        using (var form = ShowWithChannelOne())
        {
            // At position -50 the label top is 300 and the zero line is drawn six pixels below it,
            // at 306.
            Scope.Scroll(Control<TrackBar>(form, "trkVerticalScaleControl"), -50);
            Assert.Equal(300, Control<Label>(form, "Channel_1_VerticalLabel").Top);
            Assert.Equal(306, Scope.TraceTop(Scope.Draw(form), 10, Color.DarkGreen));
        }
    }

    [Fact]
    public void HorizontalPositionAndFastShiftMoveTraceAndStayPerChannel()
    {
        // 1000 samples with 200 in slots 975 to 979; the window shows the newest 451 from slot
        // 549, so slot 977 lands at column 428 and rises to 256 - 200 = 56.
        using (var form = ShowWithChannelOne(Scope.Samples(1000, 975, 979, 200)))
        {
            Assert.Equal(56, Scope.TraceTop(Scope.Draw(form), 428, Color.DarkGreen));
            // Position 10 plus a fast shift of 10 moves the window back 20 samples, so the same
            // pulse appears at column 448 and column 428 drops back to the zero line.
            Scope.Scroll(Control<TrackBar>(form, "trkHorizScaleControl"), 10);
            Click(form, "btnHorizFastUp");
            Assert.Equal(10, form.HorizontalFastShift_1);
            Bitmap scope = Scope.Draw(form);
            Assert.Equal(56, Scope.TraceTop(scope, 448, Color.DarkGreen));
            Assert.Equal(256, Scope.TraceTop(scope, 428, Color.DarkGreen));

            ComboBox channels = Control<ComboBox>(form, "cmbChannelSelect");
            // The command adds channel 2 to the combo, so index 1 exists to select.
            Scope.Feed(form, 0xC3, 0xD2, 0xE1, 0xA2);
            channels.SelectedIndex = 1;
            Click(form, "btnHorizFastUp");
            // Fast shifts are kept per channel: channel 2's click gives 1 while channel 1 keeps
            // its 10, and Down on channel 1 then brings only its own shift to 0.
            Assert.Equal(1, form.HorizontalFastShift_2);
            channels.SelectedIndex = 0;
            Click(form, "btnHorizFastDown");
            Assert.Equal(0, form.HorizontalFastShift_1);

            Click(form, "btnHorizFastUp");
            // Reset clears the trackbar, the channel's stored position, its fast shift and the
            // current fast shift.
            Click(form, "btnResetHorizPos");
            Assert.Equal(0, Control<TrackBar>(form, "trkHorizScaleControl").Value);
            Assert.Equal(0, form.HorizontalScale_1);
            Assert.Equal(0, form.HorizontalFastShift_1);
            Assert.Equal(0, form.HorizontalFastShift);
        }
    }

    [Fact]
    public void TimeScaleBelowMinusOneDrawsEveryNthSampleAndRstRestoresOne()
    {
        using (var form = ShowWithChannelOne(Scope.Samples(451, 440, 440, 200)))
        {
            // At -3 the pulse in slot 440 is no longer drawn at column 440, which shows only the
            // zero line.
            Scope.Scroll(Control<TrackBar>(form, "trkTimeScale"), -3);
            Assert.Equal(256, Scope.TraceTop(Scope.Draw(form), 440, Color.DarkGreen));

            Click(form, "btnResetTimeScale");
            Assert.Equal(1, Control<TrackBar>(form, "trkTimeScale").Value);
            Assert.Equal(1, form.TimeScale_1);
            // Back at 1 each slot maps to its own column again, so the pulse rises to 256 - 200 =
            // 56.
            Assert.Equal(56, Scope.TraceTop(Scope.Draw(form), 440, Color.DarkGreen));
        }
    }

    [Fact]
    public void ResolutionSetsByteModeAndScale()
    {
        using (var form = Scope.Show())
        {
            Control<RadioButton>(form, "rdo10BitSelect").Checked = true;
            Assert.True(form.TwoByteData);
            Assert.Equal(1024, form.BitScale);
            // Five samples of 0x0200, that is 512 on a 1024 scale, draw at y 128, the same height
            // that 128 reaches on the 8-bit scale of 256.
            Scope.Feed(form, 0x02, 0x00, 0x02, 0x00, 0x02, 0x00, 0x02, 0x00, 0x02, 0x00);
            Assert.Equal(128, Scope.TraceTop(Scope.Draw(form), 2, Color.DarkGreen));

            Control<RadioButton>(form, "rdo12BitSelect").Checked = true;
            Assert.Equal(4096, form.BitScale);
            Control<RadioButton>(form, "rdo16BitSelect").Checked = true;
            Assert.Equal(65536, form.BitScale);
            Control<RadioButton>(form, "rdo8BitSelect").Checked = true;
            Assert.False(form.TwoByteData);
            Assert.Equal(256, form.BitScale);
        }
    }

    [Fact]
    public void RefreshRepaintsTheWindow()
    {
        using (var form = Scope.Show())
        {
            int paints = 0;
            // Lets pending paints run first, so the counter starts from a settled window.
            Application.DoEvents();
            form.Paint += (sender, e) => paints++;
            Application.DoEvents();
            Assert.Equal(0, paints);
            Click(form, "btnReset");
            Application.DoEvents();
            Assert.True(paints > 0);
        }
    }

    [Fact]
    public void CloseAndOpenDevice()
    {
        using (var form = Scope.Show())
        {
            // No port was opened, so the buttons are set by hand to the opened state; otherwise
            // PerformClick would skip the disabled Close button.
            Control<Button>(form, "btnOpenDevice").Enabled = false;
            Control<Button>(form, "btnCloseDevice").Enabled = true;
            Click(form, "btnCloseDevice");
            Assert.True(Control<Button>(form, "btnOpenDevice").Enabled);
            Assert.False(Control<Button>(form, "btnCloseDevice").Enabled);

            // OpenSerialPort1 parses these strings onto serialPort1 before opening. A port that
            // doesn't exist makes it show a message and return false, yet the parsed values stay
            // on the port for the checks below.
            form.Form2_PortName = "/dev/belmezo-no-such-port";
            form.Form2_BaudRate = "9600";
            form.Form2_DataBits = "7";
            form.Form2_Parity = "Even";
            form.Form2_StopBits = "Two";
            form.Form2_Handshake = "RequestToSend";
            try
            {
                bool opened = true;
                Assert.NotNull(Scope.MessageShownBy(() => opened = form.OpenSerialPort1()));
                Assert.False(opened);
                var port = Scope.Get<System.IO.Ports.SerialPort>(form, "serialPort1");
                Assert.Equal("/dev/belmezo-no-such-port", port.PortName);
                Assert.Equal(9600, port.BaudRate);
                Assert.Equal(7, port.DataBits);
                Assert.Equal(System.IO.Ports.Parity.Even, port.Parity);
                Assert.Equal(System.IO.Ports.StopBits.Two, port.StopBits);
                Assert.Equal(System.IO.Ports.Handshake.RequestToSend, port.Handshake);

                // An unparseable baud rate also ends in a message and false, not an exception
                // reaching the caller.
                form.Form2_BaudRate = "abc";
                opened = true;
                Assert.NotNull(Scope.MessageShownBy(() => opened = form.OpenSerialPort1()));
                Assert.False(opened);
            }
            finally
            {
                // Writes fixed values back even when an assertion throws.
                form.Form2_PortName = "COM1";
                form.Form2_BaudRate = "2400";
                form.Form2_DataBits = "8";
                form.Form2_Parity = "None";
                form.Form2_StopBits = "1";
                form.Form2_Handshake = "None";
            }
        }
    }
}
