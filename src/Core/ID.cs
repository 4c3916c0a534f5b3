namespace Core
{
    /// <summary>
    /// Ids of the framework's own entities; a game's ids extend these.
    /// </summary>
    public class ID
    {
        public const int MOUTH = 20;
    }
}
