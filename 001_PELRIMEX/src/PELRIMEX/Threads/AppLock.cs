using System;
using System.Threading;

namespace PELRIMEX.Threads
{
    /// <summary>
    /// Provides a system-wide mutex synchronization object that one thread can wait on and another can release, that helps to control the application lock.
    /// </summary>
    public sealed class AppLock : IDisposable
    {
        /// <summary>
        /// Named mutex used to tell whether another instance already holds the same id.
        /// </summary>
        private readonly Mutex _Mutex;
        private bool _Open;

        /// <summary>
        /// Initializes a new instance of the AppLock class.
        /// </summary>
        /// <param name="id">Application Globally Unique Identifier.</param>
        /// <remarks>For an application, id should be a Guid string with the form:
        /// XXXXXXXX-XXXX-XXXX-XXXX-XXXXXXXXXXXX</remarks>
        public AppLock(string id)
        {
            // Asks for initial ownership. _Open is true only when this call created the mutex,
            // meaning no other process holds that name.
            _Mutex = new Mutex(true, id, out _Open);
        }

        /// <summary>
        /// Gets a value indicating whether the application lock is open or not.
        /// </summary>
        public bool Open
        {
            get
            {
                return _Open;
            }
            // Only changes the stored flag; the mutex itself is untouched.
            set
            {
                _Open = value;
            }
        }

        /// <summary>
        /// Releases the resources used by the AppLock object.
        /// </summary>
        public void Dispose()
        {
            // After the handle is closed, Open reads true whatever the constructor reported.
            _Mutex.Close();
            Open = true;
        }
    }
}
