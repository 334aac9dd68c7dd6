/*
 * Checks how the receive path splits the byte stream into samples per channel. Plain bytes are
 * channel 1 samples stored from slot 0. A four-byte command sends the following samples to another
 * channel and registers it. Two-byte mode joins each pair high byte first, and a header that
 * breaks off is stored as ordinary data.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class DecodeTests
{
    [Fact]
    public void PlainBytesAreSamplesOfChannelOne()
    {
        using (var form = Scope.Show())
        {
            Scope.Feed(form, 1, 2, 255);
            Assert.Equal(new[] { 1, 2, 255, 0 }, form.ScopeBuffer[0].Take(4));
            // RenroRixIndex is the next slot to write: 3 after three samples.
            Assert.Equal(3u, form.RenroRixIndex[0]);
        }
    }

    [Fact]
    public void ChannelCommandCreatesChannelAndRedirectsSamples()
    {
        using (var form = Scope.Show())
        {
            Scope.Feed(form, 9, 0xC3, 0xD2, 0xE1, 0xA2, 7, 8);
            // The 9 before the command stays on channel 1; only the 7 and 8 after it go to channel
            // 2.
            Assert.Equal(new[] { 9, 0 }, form.ScopeBuffer[0].Take(2));
            Assert.Equal(new[] { 7, 8, 0 }, form.ScopeBuffer[1].Take(3));
            Assert.True(form.ActiveChannels[1]);
            Assert.Contains(2, Scope.Get<ComboBox>(form, "cmbChannelSelect").Items.Cast<int>());
            Label label = Scope.Get<Label>(form, "Channel_2_VerticalLabel");
            Assert.Equal("--Ch 2", label.Text);
            Assert.Same(form, label.Parent);
        }
    }

    [Fact]
    public void TwoByteModeJoinsUpperAndLowerByte()
    {
        using (var form = Scope.Show())
        {
            form.TwoByteData = true;
            Scope.Feed(form, 0x03, 0xFF, 0x0A, 0xBC);
            // 0x03, 0xFF become 0x03FF because the first byte of each pair is the upper one.
            Assert.Equal(new[] { 0x03FF, 0x0ABC, 0 }, form.ScopeBuffer[0].Take(3));
        }
    }

    [Fact]
    public void BrokenSignatureAfterFirstHeaderByteIsReplayedAsTwoSamples()
    {
        using (var form = Scope.Show())
        {
            Scope.Feed(form, 0xC3, 0x55);
            // 0xC3 starts a header, but 0x55 breaks it, so both bytes are stored as samples.
            Assert.Equal(new[] { 0xC3, 0x55, 0 }, form.ScopeBuffer[0].Take(3));
        }
    }

    [Fact]
    public void BrokenSignatureAfterTwoHeaderBytesReplaysOnlyThoseTwo()
    {
        using (var form = Scope.Show())
        {
            Scope.Feed(form, 0xC3, 0xD2, 0x55);
            Assert.Equal(new[] { 0xC3, 0xD2, 0x55, 0 }, form.ScopeBuffer[0].Take(4));
            Assert.Equal(3u, form.RenroRixIndex[0]);

            form.TwoByteData = true;
            Scope.Feed(form, 0xC3, 0xD2, 0x55, 0x66);
            // In two-byte mode the stored 0xC3, 0xD2 pair up into one sample and 0x55, 0x66 into
            // the next, after the three earlier slots.
            Assert.Equal(new[] { 0xC3D2, 0x5566, 0 }, form.ScopeBuffer[0].Skip(3).Take(3));
        }
    }
}
