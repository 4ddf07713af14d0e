/// <summary>
/// Holds one chunk of a transferred file; the setters keep the given array, so later changes to it
/// show through ChunkData.
/// </summary>
internal sealed class FileChunk : abg
{
    private int chunkIndex;
    private byte[] chunkData;
    private long chunkOffset;
    private int chunkLength;

    public int ChunkIndex
    {
        get { return chunkIndex; }
    }

    public void SetChunkIndex(int value)
    {
        chunkIndex = value;
    }

    public byte[] ChunkData
    {
        get { return chunkData; }
    }

    public void SetChunkData(byte[] value)
    {
        chunkData = value;
    }

    public long ChunkOffset
    {
        get { return chunkOffset; }
    }

    public void SetChunkOffset(long value)
    {
        chunkOffset = value;
    }

    public int ChunkLength()
    {
        return chunkLength;
    }

    /// <summary>
    /// Stored separately from the data array, so it is not checked against ChunkData's size.
    /// </summary>
    public void SetChunkLength(int value)
    {
        chunkLength = value;
    }
}
