using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Plays a user: runs start on a UI thread of its own and, each time the window on top is ready for
/// the next step, does that step to it, as a person would answer each window in turn.
/// </summary>
internal static class Ui
{
    /// <summary>
    /// Mono posts every await's continuation to the first thread that made a control, so all the
    /// scenarios run on this one thread.
    /// </summary>
    private static readonly BlockingCollection<Action> Scenarios = StartThread();

    private static BlockingCollection<Action> StartThread()
    {
        var scenarios = new BlockingCollection<Action>();
        var thread = new Thread(() =>
        {
            foreach (var scenario in scenarios.GetConsumingEnumerable())
            {
                scenario();
            }
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        return scenarios;
    }

    internal static void Run(Action start, params (Func<Form, bool> ready, Action<Form> act)[] steps)
    {
        var queue = new Queue<(Func<Form, bool> ready, Action<Form> act)>(steps);
        string failure = null;
        var finished = new ManualResetEventSlim();
        Scenarios.Add(() =>
        {
            var watch = Stopwatch.StartNew();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            bool acting = false;
            timer.Tick += (s, e) =>
            {
                // Mono does not tick a timer again while its handler runs, so a step that opens a
                // dialog is run from the message loop rather than from here.
                var top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (!acting && queue.Count > 0 && top != null && Try(() => queue.Peek().ready(top)))
                {
                    var act = queue.Dequeue().act;
                    acting = true;
                    top.BeginInvoke((Action)(() =>
                    {
                        acting = false;
                        Try(() =>
                        {
                            act(top);
                            return true;
                        });
                    }));
                }
                else if (watch.Elapsed > TimeSpan.FromSeconds(60) && top != null)
                {
                    failure = failure ?? $"{steps.Length - queue.Count} steps done; on top: {top.Text} {Message(top)}";
                    top.Close();
                }
            };
            timer.Start();
            Try(() =>
            {
                start();
                return true;
            });
            while (queue.Count > 0 && failure == null && watch.Elapsed < TimeSpan.FromSeconds(60))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            timer.Dispose();
            finished.Set();
        });
        bool Try(Func<bool> part)
        {
            try
            {
                return part();
            }
            catch (Exception ex)
            {
                failure = failure ?? ex.ToString();
                return false;
            }
        }

        finished.Wait();
        Assert.Null(failure);
        Assert.Empty(queue);
    }

    internal static (Func<Form, bool>, Action<Form>) On<T>(Action<T> act, Func<T, bool> when = null) where T : Form =>
        (f => f is T t && (when == null || when(t)), f => act((T)f));

    /// <summary>A message box whose text holds the given text: closed, as with its OK button.</summary>
    internal static (Func<Form, bool>, Action<Form>) Message(string text) =>
        (f => Message(f)?.Contains(text) == true, f => f.Close());

    internal static string Message(Form form) =>
        form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string;

    internal static T Get<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    internal static void Click(Form form, string name) => Get<Button>(form, name).PerformClick();

    /// <summary>A key pressed on the form, as its KeyDown handlers see it.</summary>
    internal static void Press(Form form, Keys keys) =>
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new KeyEventArgs(keys) });

    internal static void Type(Form form, string name, string text) => Get<TextBox>(form, name).Text = text;
}
