// Stand-in for LiteNetLib's SendOptions, the delivery kinds of a message (the served LiteNetLib has no such type).
namespace LiteNetLib
{
    public enum SendOptions
    {
        Unreliable,
        ReliableUnordered,
        Sequenced,
        ReliableOrdered
    }
}
