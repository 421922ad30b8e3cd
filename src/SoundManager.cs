/// <summary>
/// How much audio to duck: none, only effects, only music, or all.
/// </summary>
public enum SoundDuckingSetting
{
	DoNotDuck = 0,
	OnlyDuckSFX = 1,
	OnlyDuckMusic = 2,
	DuckAll = 3
}
public enum SoundPocketType
{
	Additive=0,
	Subtractive=1
}
