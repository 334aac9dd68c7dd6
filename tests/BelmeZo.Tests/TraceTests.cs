/*
 * Checks how sample values become trace pixels by drawing the form to a bitmap and finding the
 * topmost pixel of a trace colour in a column. Zero lies at y 256, and at unity scale an 8-bit
 * sample rises one pixel per count, so 128 reaches 128 and 255 reaches 1. The last test calls
 * GetScopeBufferIndex directly to check where the drawn window starts in the wrapping buffer.
 */
using System.Drawing;
using Xunit;

public class TraceTests
{
    [Fact]
    public void UnityDrawsEightBitFullScaleAboveZeroLine()
    {
        using (var form = Scope.Show())
        {
            Scope.Feed(form, Scope.Samples(451, 20, 40, 128));
            form.ScopeBuffer[0][70] = 255;
            Bitmap scope = Scope.Draw(form);
            Assert.Equal(256, Scope.TraceTop(scope, 10, Color.DarkGreen));
            Assert.Equal(128, Scope.TraceTop(scope, 30, Color.DarkGreen));
            Assert.Equal(1, Scope.TraceTop(scope, 70, Color.DarkGreen));
            // The draw leaves RefreshBusy cleared.
            Assert.False(form.RefreshBusy);
        }
    }

    [Fact]
    public void VerticalScaleAboveFiveDividesHeight()
    {
        using (var form = Scope.Show())
        {
            Scope.Feed(form, Scope.Samples(451, 20, 40, 128));
            form.VScaleChannel_1 = 6;
            // Scale 6 halves heights: 256 - 128 / 2 = 192.
            Assert.Equal(192, Scope.TraceTop(Scope.Draw(form), 30, Color.DarkGreen));
        }
    }

    [Fact]
    public void VerticalPositionMovesOnlyItsChannelsZeroLine()
    {
        using (var form = Scope.Show())
        {
            Scope.Feed(form, 0, 0xC3, 0xD2, 0xE1, 0xA2, 0);
            form.VerticalScale_1 = 100;
            Bitmap scope = Scope.Draw(form);
            // Position 100 lifts channel 1's zero line to 256 - 100 = 156, while channel 2's red
            // zero line stays at 256.
            Assert.Equal(156, Scope.TraceTop(scope, 10, Color.DarkGreen));
            Assert.Equal(256, Scope.TraceTop(scope, 10, Color.Red));
        }
    }

    [Fact]
    public void TimeScaleAboveOneSpacesSamplesBackFromNewest()
    {
        using (var form = Scope.Show())
        {
            Scope.Feed(form, Scope.Samples(451, 440, 440, 200));
            form.TimeScale_1 = 3;
            Bitmap scope = Scope.Draw(form);
            // At time scale 3 the pulse in slot 440 is drawn at column 420, left of its own
            // column, which shows only the zero line.
            Assert.Equal(56, Scope.TraceTop(scope, 420, Color.DarkGreen));
            Assert.Equal(256, Scope.TraceTop(scope, 440, Color.DarkGreen));
        }
    }

    [Fact]
    public void WindowMovesBackByOffsetOnBothSidesOfWrap()
    {
        using (var form = new BelmeZo.BelmeZo())
        {
            form.RenroRixIndexInitFlag = true;
            form.RenroRixIndex[0] = 1000;
            // The window starts 451 slots before the write index: 1000 - 451 = 549, and an offset
            // of 20 moves it back to 529.
            Assert.Equal(549u, form.GetScopeBufferIndex(0, 0));
            Assert.Equal(529u, form.GetScopeBufferIndex(0, 20));
            form.RenroRixIndex[0] = 300;
            // Below 451 the start wraps past the buffer's end: 300 - 451 + 50000 = 49849.
            Assert.Equal(49849u, form.GetScopeBufferIndex(0, 0));
            Assert.Equal(49829u, form.GetScopeBufferIndex(0, 20));
        }
    }
}
