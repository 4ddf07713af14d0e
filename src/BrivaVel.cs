/*
 * Declares contracts without implementations; the one link among them is that an IStateSource
 * hands out an IStateHolder, which callers then query for readiness and state.
 */
using System;
using System.Security.Cryptography;

#region ICipherTransform

internal interface ICipherTransform
{
    int TransformBlock();
    int Reset();
    int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset, RandomNumberGenerator random);
}

#endregion

#region IStateSource

internal interface IStateSource
{
    IStateHolder GetHolder();
}

#endregion

#region IExecutable

internal interface IExecutable
{
    void Execute();
}

#endregion

#region IStateHolder

internal interface IStateHolder
{
    bool IsReady();
    object GetState();
    void Refresh();
}

#endregion

#region IndexedCallback

public delegate void IndexedCallback(int index, int value, int count);

#endregion

#region IByteBuffer

internal interface IByteBuffer : IDisposable
{
    /// <summary>
    /// The byte comes back only through out, which the implementation must assign before returning.
    /// </summary>
    void TryRead(int position, out byte value);

    /// <summary>
    /// Passed by ref, so an implementation can replace the caller's byte.
    /// </summary>
    void Update(int position, ref byte value);
}

#endregion

#region CellPosition

internal struct CellPosition
{
    public int Row;
    public int Column;
}

#endregion
