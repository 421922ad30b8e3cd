/// <summary>
/// Dialog button results, each a distinct negative code.
/// </summary>
public enum DialogInterface
{
	Positive = -1,
	Negative = -2,
	Neutral = -3
}
