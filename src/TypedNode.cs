/// <summary>
/// A slot that stands for a place inside another object (such as a field of it) rather than for a
/// plain value; bindings chain through their parent node.
/// </summary>
internal abstract class TypedNode : TypedValue
{
    protected TypedNode(int kind)
        : base(kind)
    {
    }
}
