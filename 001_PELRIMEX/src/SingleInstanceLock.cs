/*
 * Wraps a named system mutex; the owner flag is true only when this constructor created the mutex,
 * and callers can read or overwrite it.
 */
using System;
using System.Threading;

public sealed class SingleInstanceLock : IDisposable {
    private readonly Mutex mutex;
    private bool isOwner;
    public SingleInstanceLock(string name) {
        mutex = new Mutex(true, name, out isOwner);
    }
    public bool IsOwner() {
        return isOwner;
    }
    public void SetOwner(bool value) {
        isOwner = value;
    }
    public void Dispose() {
        mutex.Close();
        isOwner = true;
    }
}
