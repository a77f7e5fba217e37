/*
 * Runs the program's windows for the tests on one UI thread, and answers the windows they open:
 * each step waits for a visible form of its type, then acts on it from that form's message loop.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Ui
{
    private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
    private static readonly Queue<Tuple<string, Func<Form, bool>, Action<Form>>> Steps = new Queue<Tuple<string, Func<Form, bool>, Action<Form>>>();
    private static System.Windows.Forms.Timer _timer;

    static Ui()
    {
        var t = new Thread(() => { foreach (var a in Work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
    }

    /// <summary>
    /// Runs body on the UI thread; fails when a step is left unanswered.
    /// </summary>
    public static void Run(Action body)
    {
        Exception error = null;
        var done = new ManualResetEventSlim();
        Work.Add(() =>
        {
            try
            {
                Steps.Clear();
                if (_timer == null)
                {
                    _timer = new System.Windows.Forms.Timer { Interval = 50 };
                    _timer.Tick += (s, e) => Next();
                    _timer.Start();
                }
                body();
                Assert.True(Steps.Count == 0, "unanswered window: " + string.Join(", ", Steps.Select(p => p.Item1)));
            }
            catch (Exception ex)
            {
                error = ex;
            }
            finally
            {
                done.Set();
            }
        });
        Assert.True(done.Wait(TimeSpan.FromSeconds(60)), "the UI did not finish");
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
    }

    public static void On<T>(Action<T> act, string title = null) where T : Form
    {
        Steps.Enqueue(Tuple.Create<string, Func<Form, bool>, Action<Form>>(typeof(T).Name,
            f => f is T && (title == null || f.Text == title), f => act((T)f)));
    }

    private static void Next()
    {
        if (Steps.Count == 0) return;
        var step = Steps.Peek();
        var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && step.Item2(f));
        if (form == null) return;
        Steps.Dequeue();
        form.BeginInvoke(new Action(() => step.Item3(form)));
    }

    /// <summary>
    /// Runs the message loop until the condition holds; fails after 20 seconds. The condition is
    /// not asked again once it held: live values may have moved on since.
    /// </summary>
    public static void Wait(Func<bool> done)
    {
        var end = DateTime.Now.AddSeconds(20);
        bool held;
        while (!(held = done()) && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(20);
        }
        Assert.True(held, "timed out");
    }

    public static T Find<T>(Control parent, string name) where T : Control
    {
        return (T)parent.Controls.Find(name, true).Single();
    }

    /// <summary>
    /// All the texts a window shows, joined.
    /// </summary>
    public static string Text(Control c)
    {
        return string.Join(" ", new[] { c.Text }.Concat(c.Controls.Cast<Control>().Select(Text)));
    }

    public static void Click(Control parent, string text)
    {
        All(parent).OfType<Button>().First(b => b.Text == text).PerformClick();
    }

    public static IEnumerable<Control> All(Control c)
    {
        return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
    }

    /// <summary>
    /// Answers the next message box with the button of that text and keeps its message.
    /// </summary>
    public static void Answer(List<string> messages, string button = "OK")
    {
        On<Core.ConfirmBox>(b =>
        {
            messages.Add(Text(b));
            Click(b, button);
        });
    }
}
