namespace PELRIMEX.Threads
{
    public delegate void ThreadWorkDoneEventHandler(object sender, ThreadWorkDoneEventArgs e);
    public delegate void ThreadWorkProgressEventHandler(object sender, ThreadWorkProgressEventArgs e);
}
