/*
 * Checks that SaveCapturedData writes a header of channel names, then one comma-separated row per
 * sample of each active channel's window, oldest first. It also checks that a file that can't be
 * created ends in a message.
 */
using System.IO;
using Xunit;

public class SaveTests
{
    [Fact]
    public void WritesEachActiveChannelsWindowOldestFirst()
    {
        using (var form = Scope.Show())
        {
            var first = new byte[600];
            for (int i = 0; i < first.Length; i++)
            {
                first[i] = (byte)i;
            }
            var second = new byte[500];
            for (int i = 0; i < second.Length; i++)
            {
                second[i] = (byte)(i * 3);
            }
            Scope.Feed(form, first);
            Scope.Feed(form, 0xC3, 0xD2, 0xE1, 0xA2);
            Scope.Feed(form, second);
            form.HorizontalScale_1 = 10;

            string file = Path.GetTempFileName();
            form.SaveCapturedData(file);
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.Equal(452, lines.Length);
            Assert.Equal("Ch 1,Ch 2", lines[0]);
            // Channel 1's window starts at 600 - 451 = 149 and its position moves it back to 139,
            // which holds 139; channel 2 starts at 500 - 451 = 49, which holds 49 * 3 = 147. The
            // last row holds slot 589, where (byte)589 = 77, and slot 499, where (byte)1497 = 217.
            Assert.Equal("139,147", lines[1]);
            Assert.Equal("77,217", lines[451]);

            Assert.NotNull(Scope.MessageShownBy(() => form.SaveCapturedData("/no-such-folder/capture.csv")));
        }
    }
}
