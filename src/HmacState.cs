/// <summary>
/// Data waiting to be signed with a key: aboq gives the HMAC-SHA1 of the data followed by the
/// counter as eight big-endian bytes.
/// </summary>
internal sealed class HmacState
{
    private readonly byte[] data;
    private readonly long counter;

    public HmacState(byte[] data, long counter)
    {
        if (data == null)
        {
            throw new System.ArgumentNullException("data");
        }
        this.data = data;
        this.counter = counter;
    }

    public byte[] aboq(byte[] key)
    {
        HmacComputer hmac = new HmacComputer();
        hmac.SetKey(key);
        hmac.Update(this.data, 0, this.data.Length);
        hmac.Update(Serializer.BigEndian((ulong)this.counter, 8), 0, 8);
        byte[] mac = new byte[hmac.GetHashSize()];
        hmac.Finish(mac, 0);
        return mac;
    }
}
