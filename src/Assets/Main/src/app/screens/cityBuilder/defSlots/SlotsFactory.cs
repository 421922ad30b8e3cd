using System.Collections.Generic;

namespace Assets.Main.src.app.screens.cityBuilder.defSlots
{
    /// <summary>
    /// The slot machines of the game, in the order the slots list shows them.
    /// </summary>
    public static class SlotsFactory
    {
        private static List<SlotsDefinition> m_Definitions;

        public static void Init()
        {
            if (m_Definitions == null)
            {
                m_Definitions = new List<SlotsDefinition>
                {
                    new SlotsDefinition("HUNTERS", "Sprites/Slots/Hunters", "Levels/Hunters", 1),
                    new SlotsDefinition("TIGERS", "Sprites/Slots/Tigers", "Levels/Tigers", 10)
                };
            }
        }

        public static List<SlotsDefinition> GetDefinitions()
        {
            return new List<SlotsDefinition>(m_Definitions);
        }

        /// <summary>
        /// The slots that this level unlocks; empty when it unlocks none.
        /// </summary>
        public static List<SlotsDefinition> GetUnlockedSlotsByLevel(int level)
        {
            return m_Definitions.FindAll(x => x._LevelNeed == level);
        }
    }
}
