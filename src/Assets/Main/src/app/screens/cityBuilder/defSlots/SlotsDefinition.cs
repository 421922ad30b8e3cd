namespace Assets.Main.src.app.screens.cityBuilder.defSlots
{
    /// <summary>
    /// A slot machine the player can open: its title, icon, level prefab and the player level
    /// that unlocks it.
    /// </summary>
    public class SlotsDefinition
    {
        public string _Tittle;
        public string _SpriteIcon;
        public string _LevelPrefabId;
        public int _LevelNeed;

        public SlotsDefinition(string tittle, string spriteIcon, string levelPrefabId, int levelNeed)
        {
            _Tittle = tittle;
            _SpriteIcon = spriteIcon;
            _LevelPrefabId = levelPrefabId;
            _LevelNeed = levelNeed;
        }
    }
}
