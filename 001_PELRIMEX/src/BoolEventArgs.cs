/*
 * Event arguments carrying one boolean value, read back through GetValue.
 */
using System;

public sealed class BoolEventArgs : EventArgs
{
    private readonly bool value;

    public BoolEventArgs(bool value) {
        this.value = value;
    }

    public bool GetValue() {
        return value;
    }
}
