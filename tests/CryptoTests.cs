/*
 * Checks the program's cryptographic helpers against known answers and against the .NET
 * framework's own implementations: AES in ECB and CBC modes, HMAC-SHA1, PBKDF2 key derivation, a
 * string cipher, a keyed digest with its verifier, and modular exponentiation under a small key.
 * Each test builds its own instances, so no state passes between tests. Hex turns the expected hex
 * literals into byte arrays.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class CryptoTests
{
    static byte[] Hex(string hex)
    {
        // Reads the string two characters at a time as base-16 bytes, so "0aff" gives {10, 255}; a
        // trailing odd character is dropped, and a pair that is not hex throws FormatException.
        return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
    }

    [Fact]
    public void AesEcbAlgorithmMatchesFips197AndTheFrameworkAndZeroPadsTheLastBlock()
    {
        byte[] key = Hex("000102030405060708090a0b0c0d0e0f");
        using (var aes = new AesEcbAlgorithm())
        {
            // The key and block are the AES-128 example from FIPS-197. ECB takes no IV, hence
            // null, and an exact 16-byte input needs no padding.
            byte[] block = aes.CreateEncryptor(key, null).TransformFinalBlock(Hex("00112233445566778899aabbccddeeff"), 0, 16);
            Assert.Equal(Hex("69c4e0d86a7b0430d8cdb78070b4c55a"), block);

            byte[] message = Encoding.ASCII.GetBytes("twenty bytes of text");
            // Twenty bytes fill one block and four bytes of a second, so the output is 32 bytes,
            // with the last 12 input bytes zero-filled before encryption.
            byte[] sealedText = aes.CreateEncryptor(key, null).TransformFinalBlock(message, 0, message.Length);
            using (var framework = Aes.Create())
            {
                framework.Mode = CipherMode.ECB;
                framework.Padding = PaddingMode.Zeros;
                // The framework call needs an IV argument even in ECB, where it is not used; equal
                // output shows that the zero padding matches PaddingMode.Zeros.
                Assert.Equal(framework.CreateEncryptor(key, new byte[16]).TransformFinalBlock(message, 0, message.Length), sealedText);
            }
            byte[] opened = aes.CreateDecryptor(key, null).TransformFinalBlock(sealedText, 0, sealedText.Length);
            // Decryption keeps the padding, so the 32 bytes returned are the 20 message bytes
            // followed by 12 zeros.
            Assert.Equal(message.Concat(new byte[12]), opened);
        }
    }

    [Fact]
    public void AesEcbAlgorithmEncryptsUnderAGeneratedKeyThatIsNotZero()
    {
        byte[] message = Encoding.ASCII.GetBytes("sixteen byte msg");
        using (var aes = new AesEcbAlgorithm())
        {
            // The parameterless CreateEncryptor uses the instance's own Key. Nothing here sets
            // that key, so the generated one is used.
            byte[] sealedText = aes.CreateEncryptor().TransformFinalBlock(message, 0, 16);
            // A different result from an explicit zero-filled key shows that the generated key is
            // not all zeros.
            Assert.NotEqual(aes.CreateEncryptor(new byte[16], null).TransformFinalBlock(message, 0, 16), sealedText);
        }
    }

    [Fact]
    public void AesEcbAlgorithmInCbcModeSealsTheSameMessageDifferentlyUnderGeneratedIvs()
    {
        byte[] key = Hex("000102030405060708090a0b0c0d0e0f");
        byte[] message = Encoding.ASCII.GetBytes("sixteen byte msg");
        Func<byte[]> seal = () =>
        {
            // Each call builds a fresh instance whose IV is generated when first read, so the two
            // seals use different IVs over the same key and block.
            var aes = new AesEcbAlgorithm { Mode = CipherMode.CBC };
            return aes.CreateEncryptor(key, aes.IV).TransformFinalBlock(message, 0, 16);
        };
        Assert.NotEqual(seal(), seal());
    }

    [Fact]
    public void HmacComputerMatchesHmacSha1ForShortAndLongKeysAndAfterReuse()
    {
        byte[] data = Encoding.ASCII.GetBytes("what do ya want for nothing?");
        // The 80-byte key is longer than SHA-1's 64-byte block, so HMAC hashes the key first; the
        // 4-byte key is used as it is.
        foreach (byte[] key in new[] { Encoding.ASCII.GetBytes("Jefe"), Enumerable.Repeat((byte)0xaa, 80).ToArray() })
        {
            var hmac = new HmacComputer();
            hmac.SetKey(key);
            var expected = new HMACSHA1(key).ComputeHash(data);
            // The second round on the same instance gives the same MAC only if Finish resets the
            // state after it writes the MAC.
            for (int round = 0; round < 2; round++)
            {
                byte[] mac = new byte[hmac.GetHashSize()];
                hmac.Update(data, 0, data.Length);
                // Finish returns how many bytes it wrote, which is 20 for SHA-1.
                Assert.Equal(20, hmac.Finish(mac, 0));
                Assert.Equal(expected, mac);
            }
        }
    }

    [Fact]
    public void Rfc2898WithFallbackTakesAShortSaltAndDerivesLikeRfc2898DeriveBytes()
    {
        // RFC 6070, c = 2: the four-byte salt is below what Rfc2898DeriveBytes takes.
        var derived = new Rfc2898WithFallback(Encoding.ASCII.GetBytes("password"), Encoding.ASCII.GetBytes("salt"), 2);
        // Twenty bytes are exactly one SHA-1 block of output.
        Assert.Equal(Hex("ea6c014dc72d6f8ccd1ed92ace1d41f0d8de8957"), derived.GetBytes(20));

        byte[] password = Encoding.UTF8.GetBytes("geheim");
        byte[] salt = Encoding.ASCII.GetBytes("a longer salt");
        // Thirteen bytes meet the framework's eight-byte salt minimum, so both derivers can run on
        // the same inputs.
        var framework = new Rfc2898DeriveBytes(password, salt, 1000);
        var own = new PasswordDeriver(password, salt, 1000);
        // The two calls continue one stream: bytes 0 to 9, then bytes 10 to 39, which crosses from
        // the first 20-byte block into the second.
        Assert.Equal(framework.GetBytes(10), own.GetBytes(10));
        Assert.Equal(framework.GetBytes(30), own.GetBytes(30));
    }

    [Fact]
    public void Rfc2898WithFallbackContinuesItsStreamOnEachCallAfterFallingBack()
    {
        // RFC 6070, c = 2, taken in two halves: the four-byte salt makes it fall back.
        var derived = new Rfc2898WithFallback(Encoding.ASCII.GetBytes("password"), Encoding.ASCII.GetBytes("salt"), 2);
        // Together the two halves equal the 20 bytes checked in the previous test, so the second
        // call resumes where the first one stopped.
        Assert.Equal(Hex("ea6c014dc72d6f8ccd1e"), derived.GetBytes(10));
        Assert.Equal(Hex("d92ace1d41f0d8de8957"), derived.GetBytes(10));
    }

    [Fact]
    public void StringCipherRoundTripsAndGivesEmptyTextForWhatItCannotDecrypt()
    {
        var cipher = new StringCipher();
        // The euro sign is outside ASCII, so the round trip also covers multi-byte UTF-8 text.
        string sealedText = cipher.Encrypt("Stock 12 € left");
        Assert.NotEqual("Stock 12 € left", sealedText);
        Assert.Equal("Stock 12 € left", cipher.Decrypt(sealedText));
        // Input that is not Base64 gives an empty string instead of an exception.
        Assert.Equal(string.Empty, cipher.Decrypt("not base64!"));
    }

    [Fact]
    public void HashVerifierDigestIsHmacSha1OfTheJsonAndCounter()
    {
        byte[] key = Encoding.ASCII.GetBytes("secret");
        // The hashed message is the UTF-8 JSON of each value run together ("a" quoted, 5 bare),
        // followed by the counter 7 as eight big-endian bytes.
        byte[] expected = new HMACSHA1(key).ComputeHash(Encoding.UTF8.GetBytes("\"a\"5").Concat(new byte[] { 0, 0, 0, 0, 0, 0, 0, 7 }).ToArray());
        Assert.Equal(expected, HashVerifier.ComputeKeyedDigest(new object[] { "a", 5 }, key, 7));
    }

    [Fact]
    public void HashVerifierRefusesNullsAndItsPlaceholderKey()
    {
        // A null key, or a value array that holds a null, each gives false, while a null value
        // argument throws.
        Assert.False(HashVerifier.VerifyKeyedHash("x", null, 1, 1));
        Assert.False(HashVerifier.VerifyKeyedHash(new object[] { "a", null }, new byte[1], 1, 0));
        Assert.Throws<ArgumentNullException>(() => HashVerifier.VerifyKeyedHash(null, new byte[1], 1, 1));
        // Its 256-byte key modulus is all zeros in the source, which the keyed hash refuses.
        Assert.Throws<CryptographicException>(() => HashVerifier.VerifyKeyedHash("x", new byte[256], 1, 0));
    }

    [Fact]
    public void KeyedAlgorithmRaisesToTheKeyModuloTheModulus()
    {
        // n = 3233, e = 17, d = 2753: 65 encrypts to 2790 and back.
        var modulus = new BigKey(1, new byte[] { 0x0c, 0xa1 });
        var encrypt = new KeyedAlgorithm(true, new KeyPairContext(false, modulus, BigKey.lkm(17)), true);
        var decrypt = new KeyedAlgorithm(false, new KeyPairContext(true, modulus, BigKey.lkm(2753)), true);
        // 0x0ca1 is 3233 and 0x0ae6 is 2790. The decrypted 65 comes back as a single byte, not
        // padded with leading zeros to the modulus length.
        Assert.Equal(new byte[] { 0x0a, 0xe6 }, encrypt.Transform(new byte[] { 65 }));
        Assert.Equal(new byte[] { 65 }, decrypt.Transform(new byte[] { 0x0a, 0xe6 }));
    }
}
