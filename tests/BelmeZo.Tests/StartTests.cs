/*
 * Checks how the form finds devices at start-up from a registry branch. The tests write or delete
 * the key that holds a port name, show the form, then read the device combo and any message box
 * shown while it was built. SetCablePort creates the key when needed and sets its PortName value.
 */
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

public class StartTests
{
    const string Cable = "SYSTEM\\CurrentControlSet\\Enum\\FTDIBUS\\VID_0403+PID_6015+SGT00001A\\0000\\Device Parameters";

    static void SetCablePort(string port)
    {
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Cable))
        {
            key.SetValue("PortName", port);
        }
    }

    [Fact]
    public void ListsAttachedCableAndPickingItSetsPortName()
    {
        string[] ports = SerialPort.GetPortNames();
        Assert.NotEmpty(ports);
        // Stores a port name the system reports, which the assertion above requires to exist.
        SetCablePort(ports[0]);
        try
        {
            BelmeZo.BelmeZo form = null;
            Assert.Null(Scope.MessageShownBy(() => form = Scope.Show()));
            using (form)
            {
                ComboBox devices = Scope.Get<ComboBox>(form, "cmbDevList");
                Assert.Equal(new object[] { "Serial Graph Tool 0" }, devices.Items.Cast<object>());
                devices.SelectedIndex = 0;
                // Picking the listed entry copies the key's port name into the static PortName.
                Assert.Equal(ports[0], BelmeZo.BelmeZo.PortName);
            }
        }
        finally
        {
            // CreateSubKey rebuilds the whole path, so this also restores the branch that
            // WithoutFtdiEntryTellsNoToolFound deletes.
            SetCablePort("/dev/ttyUSB0");
        }
    }

    [Fact]
    public void WithoutFtdiEntryTellsNoToolFound()
    {
        Registry.LocalMachine.DeleteSubKeyTree("SYSTEM\\CurrentControlSet\\Enum\\FTDIBUS");
        try
        {
            BelmeZo.BelmeZo form = null;
            Assert.Equal("No Serial Graph Tools found!", Scope.MessageShownBy(() => form = Scope.Show()));
            using (form)
            {
                Assert.Empty(Scope.Get<ComboBox>(form, "cmbDevList").Items);
            }
        }
        finally
        {
            SetCablePort("/dev/ttyUSB0");
        }
    }
}
