using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

/// <summary>
/// The one way the tests drive Windows Forms in-process: a test marked [GuiFact] or [GuiTheory]
/// runs whole (constructor, body, Dispose) on one dedicated thread, the same for every such test.
/// It starts with the first of them, after the parallel tests (none of which uses Windows Forms), so
/// it is the first thread to use Windows Forms in the test domain, the one Mono's X11 driver serves
/// fully: the driver gives that thread the queue of its hidden parent window, to which
/// Application.ExitThread posts WM_QUIT when the loop's context has no main form; and a Windows Forms
/// timer started on a thread that has no message queue yet is attached to none until a window is
/// activated. A GUI test class still goes in a collection of its own with DisableParallelization.
/// </summary>
static class GuiThread
{
    static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
    static readonly FieldInfo ambientTransaction =
        typeof(System.Transactions.Transaction).GetField("ambient", BindingFlags.NonPublic | BindingFlags.Static);
    static bool testRunning;

    static GuiThread()
    {
        // Mono's file dialogs open in the last folder used or else the desktop folder, and refuse
        // every file name while that folder is missing, as on a machine with no desktop session.
        Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", AppDomain.CurrentDomain.BaseDirectory);
        new Thread(Loop) { IsBackground = true, Name = "GUI tests" }.Start();
    }

    // Posts xunit's continuations of a test back to this thread.
    class Context : SynchronizationContext
    {
        public override void Post(SendOrPostCallback callback, object state) => work.Add(() => callback(state));
        public override SynchronizationContext CreateCopy() => this;
    }

    static void Loop()
    {
        var context = new Context();
        SynchronizationContext.SetSynchronizationContext(context);
        // Makes the driver (if no other thread did) and this thread's message queue now, before a
        // test starts a timer here.
        Application.DoEvents();
        while (true)
        {
            if (work.TryTake(out Action next, 20))
                next();
            else if (testRunning)
                // A control made by the test installs Windows Forms' own context, which xunit may
                // post to: its messages are served while the test waits.
                Application.DoEvents();
            SynchronizationContext.SetSynchronizationContext(context);
        }
    }

    /// <summary>Runs a test case on the GUI thread; completes when it has.</summary>
    public static Task<RunSummary> Run(Func<Task<RunSummary>> test)
    {
        var done = new TaskCompletionSource<RunSummary>();
        work.Add(() =>
        {
            // This thread's own context: the test's controls may have made another current.
            TaskScheduler here = TaskScheduler.FromCurrentSynchronizationContext();
            testRunning = true;
            test().ContinueWith(run =>
            {
                testRunning = false;
                // Mono's net.tcp channel factory (a WCF client) leaves its transaction scope's
                // transaction as the thread's ambient one, in which every later SQLite connection
                // on this thread would enlist and keep its lock: it ends with the test that left it.
                ambientTransaction?.SetValue(null, null);
                if (run.IsFaulted)
                    done.SetException(run.Exception.InnerExceptions);
                else
                    done.SetResult(run.Result);
            }, here);
        });
        return done.Task;
    }
}

/// <summary>A [Fact] that runs on the GUI thread.</summary>
[XunitTestCaseDiscoverer("GuiFactDiscoverer", "Tests")]
public class GuiFactAttribute : FactAttribute { }

/// <summary>A [Theory] whose rows run on the GUI thread.</summary>
[XunitTestCaseDiscoverer("GuiTheoryDiscoverer", "Tests")]
public class GuiTheoryAttribute : TheoryAttribute { }

public class GuiFactDiscoverer : FactDiscoverer
{
    public GuiFactDiscoverer(IMessageSink diagnosticMessageSink) : base(diagnosticMessageSink) { }

    protected override IXunitTestCase CreateTestCase(ITestFrameworkDiscoveryOptions options, ITestMethod method, IAttributeInfo attribute) =>
        new GuiTestCase(DiagnosticMessageSink, options.MethodDisplayOrDefault(), options.MethodDisplayOptionsOrDefault(), method);
}

public class GuiTheoryDiscoverer : TheoryDiscoverer
{
    public GuiTheoryDiscoverer(IMessageSink diagnosticMessageSink) : base(diagnosticMessageSink) { }

    protected override IXunitTestCase CreateTestCaseForDataRow(ITestFrameworkDiscoveryOptions options, ITestMethod method, IAttributeInfo attribute, object[] row) =>
        new GuiTestCase(DiagnosticMessageSink, options.MethodDisplayOrDefault(), options.MethodDisplayOptionsOrDefault(), method, row);

    protected override IXunitTestCase CreateTestCaseForTheory(ITestFrameworkDiscoveryOptions options, ITestMethod method, IAttributeInfo attribute) =>
        new GuiTheoryTestCase(DiagnosticMessageSink, options.MethodDisplayOrDefault(), options.MethodDisplayOptionsOrDefault(), method);
}

public class GuiTestCase : XunitTestCase
{
    [Obsolete("Called by the de-serializer", true)]
    public GuiTestCase() { }

    public GuiTestCase(IMessageSink sink, TestMethodDisplay display, TestMethodDisplayOptions displayOptions, ITestMethod method, object[] arguments = null)
        : base(sink, display, displayOptions, method, arguments) { }

    public override Task<RunSummary> RunAsync(IMessageSink sink, IMessageBus bus, object[] arguments, ExceptionAggregator aggregator, CancellationTokenSource cancellation) =>
        GuiThread.Run(() => base.RunAsync(sink, bus, arguments, aggregator, cancellation));
}

// A theory whose rows are found only when it runs.
public class GuiTheoryTestCase : XunitTheoryTestCase
{
    [Obsolete("Called by the de-serializer", true)]
    public GuiTheoryTestCase() { }

    public GuiTheoryTestCase(IMessageSink sink, TestMethodDisplay display, TestMethodDisplayOptions displayOptions, ITestMethod method)
        : base(sink, display, displayOptions, method) { }

    public override Task<RunSummary> RunAsync(IMessageSink sink, IMessageBus bus, object[] arguments, ExceptionAggregator aggregator, CancellationTokenSource cancellation) =>
        GuiThread.Run(() => base.RunAsync(sink, bus, arguments, aggregator, cancellation));
}

/// <summary>
/// Acts on a GUI test's windows at each interval, as its user would (answers dialogs, closes message
/// boxes). The act is posted to the thread's message loop, not run in the timer's tick: Mono fires no
/// tick of a timer whose tick is still running, so a dialog the act opened there would never be
/// answered, and with that timer due and never served Mono's message loop spins at full CPU.
/// </summary>
public sealed class Answerer : IDisposable
{
    readonly System.Windows.Forms.Timer timer;
    Control poster;
    bool posted, disposed;

    public Answerer(Action act, int interval = 200)
    {
        timer = new System.Windows.Forms.Timer { Interval = interval };
        timer.Tick += (s, e) =>
        {
            if (posted) return;
            // Made at the first tick, in the message loop: a program's Main sets Windows Forms up
            // before its first window.
            if (poster == null)
            {
                poster = new Control();
                poster.CreateControl();
            }
            posted = true;
            poster.BeginInvoke((Action)(() =>
            {
                posted = false;
                // An act still posted when its test ended is dropped, not run in the next test.
                if (!disposed) act();
            }));
        };
        timer.Start();
    }

    public void Dispose()
    {
        disposed = true;
        timer.Dispose();
        poster?.Dispose();
    }
}
