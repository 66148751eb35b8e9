/// <summary>
/// Draws integers from one shared generator, lower bound included, upper bound excluded.
/// </summary>
public class WMMCore
{
    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int RandomRange(int _min, int _max)
        {
            return random.Next(_min, _max);
        }
    }
}
