/// <summary>
/// Handler signature for dock size events, taking the sender and ItemEventArgs.
/// </summary>
public delegate void DockSizeHandler(object sender, ItemEventArgs e);
