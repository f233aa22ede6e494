/// <summary>
/// Modes for picking or playing sub-items, and whether a sub-item is a clip.
/// </summary>
public enum AudioPickSubItemMode
{
	Disabled,
	Random,
	RandomNotSameTwice,
	Sequence,
	SequenceWithRandomStart,
	AllSimultaneously,
	TwoSimultaneously,
	StartLoopSequenceWithFirst
}

public enum AudioSubItemType
{
	Clip,
	Item
}
