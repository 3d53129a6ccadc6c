// The start: does the engine's part (filled by the start issue).
namespace Host
{
    public static class Program
    {
        public static void Main()
        {
        }
    }
}
