/*
 * Holds the event name sent to tracking on a game's first launch.
 */
namespace Assets.Main.src
{
    public class InfinarioCons
    {
        public const string first_run = "first_run";
    }
}
