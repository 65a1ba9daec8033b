using System;
using System.Windows.Forms;
using System.Threading;

namespace PELRIMEX.Threads
{

    /// <summary>
    /// Provides data for the ProcessDone event for the Single Thread Process.
    /// </summary>
    public class ThreadWorkDoneEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ThreadWorkDoneEventArgs class.
        /// </summary>
        /// <param name="cancelled">indicating whether the Single Thread Process was canceled.</param>
        public ThreadWorkDoneEventArgs(bool cancelled)
        {
            // Holds SingleThread.Cancelled as it was when the timer saw the thread end. Nothing
            // stops the thread, so Job must poll Cancelled itself.
            Cancelled = cancelled;
        }

        /// <summary>
        /// Gets a value indicating whether the Single Thread Process was canceled.
        /// </summary>
        public bool Cancelled { get; }
    }

    /// <summary>
    /// Represents methods that handle the Single Thread Process done of any event, with data provided by the ThreadWorkDoneEventArgs object.
    /// </summary>
    /// <param name="sender">Object that sent the event.</param>
    /// <param name="e">ProcessDoneEventArgs that contains the event data.</param>
    public delegate void ThreadWorkDoneEventHandler(object sender, ThreadWorkDoneEventArgs e);

    /// <summary>
    /// Provides access to the data about the Single Thread Process.
    /// </summary>
    public sealed class ThreadWorkProgress
    {
        /// <summary>
        /// Written by the job thread and read by the UI timer. No lock is taken, and no range is
        /// enforced on Progress.
        /// </summary>
        private string _Status;
        private int _Progress;

        /// <summary>
        /// Initializes a new instance of the ThreadWorkProgress class.
        /// </summary>
        public ThreadWorkProgress()
        {
            // Starts with an empty status and progress 0.
            Reset();
        }

        /// <summary>
        /// Initializes a new instance of the ThreadWorkProgress class with the
        /// specified status and progress.
        /// </summary>
        /// <param name="status">The current status.</param>
        /// <param name="progress">The current progress.</param>
        public ThreadWorkProgress(string status, int progress)
        {
            _Status = status;
            _Progress = progress;
        }

        /// <summary>
        /// Resets all the work member variables to their original state.
        /// </summary>
        public void Reset()
        {
            _Status = string.Empty;
            _Progress = 0;
        }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <returns>The current status.</returns>
        public string Status
        {
            get
            {
                return _Status;
            }

            set
            {
                _Status = value;
            }
        }

        /// <summary>
        /// Gets or sets the progress.
        /// </summary>
        /// <returns>The current progress.</returns>
        public int Progress
        {
            get
            {
                return _Progress;
            }

            set
            {
                _Progress = value;
            }
        }
    }

    /// <summary>
    /// Provides data for the ProcessProgress event for the Single Thread Process.
    /// </summary>
    public class ThreadWorkProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Initilizes a new instance of the ThreadWorkProgressEventArgs class.
        /// </summary>
        /// <param name="workProgress">The Single Thread Process progress status and value.</param>
        public ThreadWorkProgressEventArgs(ThreadWorkProgress workProgress)
        {
            WorkProgress = workProgress;
        }

        /// <summary>
        /// Gets the Single Thread Process progress status and value.
        /// </summary>
        public ThreadWorkProgress WorkProgress { get; }
    }

    /// <summary>
    /// Represents methods that handle the Single Thread Process progress of any event, 
    /// with data provided by the ThreadWorkProgressEventArgs object.
    /// </summary>
    /// <param name="sender">Object that sent the event.</param>
    /// <param name="e">ProcessProgressEventArgs that contains the event data.</param>
    public delegate void ThreadWorkProgressEventHandler(object sender, ThreadWorkProgressEventArgs e);

    /// <summary>
    /// Provides a way to start a process in a seperated thread and to track
    /// the progress and handle the done event.
    /// </summary>
    public class SingleThread
    {
        /// <summary>
        /// Job runs on a worker thread, and a WinForms timer polls for its end. Both events are
        /// raised on the thread that created this object, which needs a running message loop.
        /// </summary>
        private Thread _Thread;
        private bool _ReportProgress;
        private readonly System.Windows.Forms.Timer _Timer;

        /// <summary>
        /// Raises the ThreadWorkDone event.
        /// </summary>
        protected virtual void OnThreadWorkDone(ThreadWorkDoneEventArgs e)
        {
            ThreadWorkDone?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the ThreadWorkReportProgress event.
        /// </summary>
        protected virtual void OnThreadWorkProgress(ThreadWorkProgressEventArgs e)
        {
            ThreadWorkProgress?.Invoke(this, e);
        }

        /// <summary>
        /// Occurs when the Single Thread Process is done.
        /// </summary>
        public event ThreadWorkDoneEventHandler ThreadWorkDone;

        /// <summary>
        /// Occurs when the Single Thread Process changes.
        /// </summary>
        public event ThreadWorkProgressEventHandler ThreadWorkProgress;

        /// <summary>
        /// Gets or sets the time in milliseconds that the timer will check
        /// if the Single Thread Process is done, default is 600 ms.
        /// </summary>
        /// <returns>Timer interval in milliseconds.</returns>
        public int TimerInterval
        {
            // The interval also sets how often progress is reported and how late the end of the
            // job can be noticed.
            get
            {
                return _Timer.Interval;
            }
            set
            {
                _Timer.Interval = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Single Thread Process is starting or running.
        /// </summary>
        public bool Working { get; private set; }

        /// <summary>
        /// Gets or sets a vallue indicating whether the Single Thread Process 
        /// should be canceled.
        /// </summary>
        public bool Cancelled { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the Single Thread Process should 
        /// report progress, default is false.
        /// </summary>
        public bool ReportProgress
        {
            get
            {
                return _ReportProgress;
            }
            set
            {
                // Assignment in the condition. Enabling creates Progress once, and disabling keeps
                // the existing object. Progress stays null until ReportProgress is first set to
                // true.
                if (_ReportProgress = value)
                if (Progress == null) Progress = new ThreadWorkProgress();
            }
        }

        /// <summary>
        /// Gets The Single Thread Process current progress status and data.
        /// </summary>
        public ThreadWorkProgress Progress { get; private set; }

        /// <summary>
        /// Initializes a new instance of the SingleThread class.
        /// </summary>
        public SingleThread()
        {
            // 600 ms by default. The timer starts only in DoWork.
            _Timer = new System.Windows.Forms.Timer(){Interval = 600};
            _Timer.Tick += _Timer_Tick;
            _Timer.Enabled = false;
            _ReportProgress = false;
            Working = false;
        }

        private void _Timer_Tick(object sender, EventArgs e)
        {
            // Check if the Single thread is done.
            if ((_Thread != null) && (!_Thread.IsAlive))
            {
                _Timer.Enabled = false;
                // Working is cleared before the event is raised, so a handler may call DoWork
                // again to start a new run.
                Working = false;
                OnThreadWorkDone(new ThreadWorkDoneEventArgs(Cancelled));
                return;
            }
            
            // Report progress.
            if (_ReportProgress)
                OnThreadWorkProgress(new ThreadWorkProgressEventArgs(Progress));
        }

        /// <summary>
        /// Opens the Single Thread Process.
        /// </summary>
        /// <param name="stopOnAppClose">Indicates whether the thread will be aborted or not when the application closes.</param>
        public void DoWork(bool stopOnAppClose)
        {
            // Fail if we are already doing the work.
            if (Working)
                return;

            // Set the flag to true.
            Working = true;
            // Reset for every run, so setting Cancelled before DoWork has no effect.
            Cancelled = false;

            // Destroy the old thread if exists.
            _Thread = null;

            // Create and setup the thread.
            _Thread = new Thread(Job) {IsBackground = stopOnAppClose};

            // Start thread
            _Thread.Start(this);

            // Enable timer.
            _Timer.Enabled = true;
        }

        /// <summary>
        /// Represents job perform in the seperate Single Thread Process.
        /// </summary>
        /// <param name="sender">A SingleThread object.</param>
        protected virtual void Job(object sender)
        {
            // Override this to do the job you want.
        }
    }
}
