namespace Assets.Main.src.app.tutorial
{
    /// <summary>
    /// Tutorial steps that a level-up starts: the new slot (5), the new building (7) and the last
    /// building (14).
    /// </summary>
    public enum ETutorialDef_Steps
    {
        LevelUp01FadeUp = 5,
        LevelUp02FadeUp = 7,
        LevelUp03FadeUp = 14
    }
}
