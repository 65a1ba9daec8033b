using System;
using System.Threading;
using System.Windows.Forms;

public class BackgroundPoller
{
    private DockEventHandler stateChanged;

    private DockSizeHandler progressChanged;

    private Thread workerThread;

    private bool running;

    private bool reportsProgress;

    private bool success;

    private ItemInfo progressInfo;

    private System.Windows.Forms.Timer pollTimer;

    public BackgroundPoller()
    {
        pollTimer = new System.Windows.Forms.Timer();
        pollTimer.Interval = 600;
        pollTimer.Tick += new EventHandler(OnTimerTick);
        pollTimer.Enabled = false;
        reportsProgress = false;
        running = false;
    }

    public void AddStateChanged(DockEventHandler value)
    {
        // Lock-free subscribe: if another thread swapped the field between the read and
        // CompareExchange, retry with the value it left.
        DockEventHandler current = stateChanged;
        DockEventHandler previous;
        do
        {
            previous = current;
            DockEventHandler combined = (DockEventHandler)Delegate.Combine(previous, value);
            current = Interlocked.CompareExchange(ref stateChanged, combined, previous);
        }
        while (current != previous);
    }

    public void RemoveStateChanged(DockEventHandler value)
    {
        // Same retry loop as AddStateChanged, so a concurrent add or remove is never lost.
        DockEventHandler current = stateChanged;
        DockEventHandler previous;
        do
        {
            previous = current;
            DockEventHandler removed = (DockEventHandler)Delegate.Remove(previous, value);
            current = Interlocked.CompareExchange(ref stateChanged, removed, previous);
        }
        while (current != previous);
    }

    protected virtual void OnStateChanged(BoolEventArgs e)
    {
        if (stateChanged != null)
        {
            stateChanged(this, e);
        }
    }

    public void AddProgressChanged(DockSizeHandler value)
    {
        DockSizeHandler current = progressChanged;
        DockSizeHandler previous;
        do
        {
            previous = current;
            DockSizeHandler combined = (DockSizeHandler)Delegate.Combine(previous, value);
            current = Interlocked.CompareExchange(ref progressChanged, combined, previous);
        }
        while (current != previous);
    }

    public void RemoveProgressChanged(DockSizeHandler value)
    {
        DockSizeHandler current = progressChanged;
        DockSizeHandler previous;
        do
        {
            previous = current;
            DockSizeHandler removed = (DockSizeHandler)Delegate.Remove(previous, value);
            current = Interlocked.CompareExchange(ref progressChanged, removed, previous);
        }
        while (current != previous);
    }

    protected virtual void OnProgressChanged(ItemEventArgs e)
    {
        if (progressChanged != null)
        {
            progressChanged(this, e);
        }
    }

    public int GetInterval()
    {
        return pollTimer.Interval;
    }

    public void SetInterval(int value)
    {
        pollTimer.Interval = value;
    }

    public bool IsRunning()
    {
        return running;
    }

    public bool IsSuccess()
    {
        return success;
    }

    public void SetSuccess(bool value)
    {
        success = value;
    }

    public bool GetReportsProgress()
    {
        return reportsProgress;
    }

    public void SetReportsProgress(bool value)
    {
        reportsProgress = value;
        if (reportsProgress && progressInfo == null)
        {
            progressInfo = new ItemInfo();
        }
    }

    public ItemInfo GetProgressInfo()
    {
        return progressInfo;
    }

    /// <summary>
    /// The WinForms timer raises Tick on the thread that owns its message loop, so both events
    /// reach handlers there rather than on the worker. Completion is noticed up to one Interval
    /// late (600 ms by default).
    /// </summary>
    private void OnTimerTick(object sender, EventArgs e)
    {
        if (workerThread != null && !workerThread.IsAlive)
        {
            pollTimer.Enabled = false;
            running = false;
            // The completion tick raises only the state event; no last progress event follows.
            OnStateChanged(new BoolEventArgs(success));
        }
        else if (reportsProgress)
        {
            // Raised only while reportsProgress is set, and SetReportsProgress creates
            // progressInfo at that point, so the args carry a non-null info.
            OnProgressChanged(new ItemEventArgs(progressInfo));
        }
    }

    /// <summary>
    /// Only one worker per run: calls made while running are ignored, and running is cleared only
    /// by the tick that sees the thread finished.
    /// </summary>
    public void Start(bool isBackground)
    {
        if (!running)
        {
            running = true;
            workerThread = new Thread(DoWork);
            workerThread.IsBackground = isBackground;
            // The poller itself goes to DoWork as state.
            workerThread.Start(this);
            pollTimer.Enabled = true;
        }
    }

    protected virtual void DoWork(object state)
    {
    }
}
