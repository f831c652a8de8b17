/*
 * Declares the only AI state event kind, Change, with value 0.
 */
namespace Unique
{
    public enum AIStateEventType
    {
        Change = 0
    }
}
