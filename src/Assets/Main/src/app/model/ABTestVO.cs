namespace Assets.Main.src.app.model
{
    /// <summary>
    /// A test and the variant the player was put in.
    /// </summary>
    public class ABTestVO
    {
        public string TestId;
        public string TestVariant;

        public ABTestVO(string testId, string testVariant)
        {
            TestId = testId;
            TestVariant = testVariant;
        }
    }
}
