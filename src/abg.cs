/// <summary>
/// Base of the pieces of a file transfer (FileChunk); it adds no member of its own.
/// </summary>
internal abstract class abg
{
}
