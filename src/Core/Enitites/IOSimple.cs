/*
 * A concrete object with no behaviour beyond what IObject gives.
 */
namespace Core.Enitites
{
    public class IOSimple : IObject
    {
    }
}
