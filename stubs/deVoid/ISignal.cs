// Stand-in for deVoid Signals' ISignal interface.
namespace deVoid.Utils
{
    public interface ISignal
    {
        string Hash { get; }
    }
}
