/// <summary>
/// Callback signature for reporting a message with a progress value.
/// </summary>
public delegate void ProgressUpdateDelegate(string msg, float progress);
