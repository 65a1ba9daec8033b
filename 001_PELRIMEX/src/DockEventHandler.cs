/// <summary>
/// Handler signature for dock events, taking the sender and BoolEventArgs.
/// </summary>
public delegate void DockEventHandler(object sender, BoolEventArgs e);
