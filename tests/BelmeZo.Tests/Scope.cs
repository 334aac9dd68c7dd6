// Test helpers: show the real form, reach its private members, feed bytes the way CallGetData
// hands them, draw the form to a bitmap and close a message box that a call shows.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scope
{
    const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    public static BelmeZo.BelmeZo Show()
    {
        var form = new BelmeZo.BelmeZo();
        form.Show();
        return form;
    }

    public static T Get<T>(object form, string name)
    {
        return (T)form.GetType().GetField(name, Members).GetValue(form);
    }

    public static void Set(object form, string name, object value)
    {
        form.GetType().GetField(name, Members).SetValue(form, value);
    }

    /// <summary>Moves the trackbar as a user does: a new Value, then its Scroll event.</summary>
    public static void Scroll(TrackBar bar, int value)
    {
        bar.Value = value;
        typeof(TrackBar).GetMethod("OnScroll", Members).Invoke(bar, new object[] { EventArgs.Empty });
    }

    public static void Feed(BelmeZo.BelmeZo form, params byte[] bytes)
    {
        Set(form, "ReceivedByteArray", bytes);
        form.BLockOutReceive();
    }

    /// <summary>count zero samples, with value in the slots from first to last.</summary>
    public static byte[] Samples(int count, int first, int last, byte value)
    {
        var samples = new byte[count];
        for (int i = first; i <= last; i++)
        {
            samples[i] = value;
        }
        return samples;
    }

    public static Bitmap Draw(Form form)
    {
        var bitmap = new Bitmap(form.Width, form.Height);
        form.DrawToBitmap(bitmap, new Rectangle(Point.Empty, form.Size));
        return bitmap;
    }

    /// <summary>The topmost pixel of column x in the scope that has the colour, or -1.</summary>
    public static int TraceTop(Bitmap bitmap, int x, Color colour)
    {
        for (int y = 0; y < 450; y++)
        {
            if (bitmap.GetPixel(x, y).ToArgb() == colour.ToArgb())
            {
                return y;
            }
        }
        return -1;
    }

    /// <summary>Runs the action and returns the text of the message box it showed, or null.</summary>
    public static string MessageShownBy(Action action)
    {
        string text = null;
        using (var timer = new Timer { Interval = 100 })
        {
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.GetType().Name == "MessageBoxForm")
                    {
                        text = (string)open.GetType().GetField("msgbox_text", Members).GetValue(open);
                        open.Close();
                        return;
                    }
                }
            };
            timer.Start();
            action();
        }
        return text;
    }
}
