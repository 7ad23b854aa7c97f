/*
 * Checks that generated Thrift model structs survive compact-protocol serialisation. Write encodes
 * any number of structs one after another into one in-memory buffer, and Reader wraps such a
 * buffer for decoding. Both tests decode through a single protocol instance, so each Read
 * continues where the previous one stopped. The second test reads a LoginRequest's bytes as a
 * WildCard. It passes only if that read consumes the whole struct and leaves the following
 * SyncRequest intact.
 */
using System.IO;
using EVTELIX.Network.Thrift.Model;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

public class ThriftModelTests
{
    /// <summary>
    /// Structs are written in argument order with no separator, so a reader must take them back in
    /// the same order.
    /// </summary>
    static byte[] Write(params TBase[] structs)
    {
        var stream = new MemoryStream();
        // The transport gets only an output stream here; decoding goes through Reader, which
        // supplies only an input stream.
        var protocol = new TCompactProtocol(new TStreamTransport(null, stream));
        foreach (TBase s in structs)
        {
            s.Write(protocol);
        }
        return stream.ToArray();
    }

    static TCompactProtocol Reader(byte[] bytes)
    {
        return new TCompactProtocol(new TStreamTransport(new MemoryStream(bytes), null));
    }

    /// <summary>
    /// UserId needs more than 32 bits and is negative, and Password contains a byte above 127.
    /// DeviceInfo is assigned empty but still counts as set. Version is left unassigned.
    /// </summary>
    static LoginRequest Login()
    {
        return new LoginRequest
        {
            Platform = Platform.ANDROID,
            UserId = -1234567890123L,
            UsernameOrEmail = "driver@example.org",
            Password = new byte[] { 1, 2, 255 },
            DeviceInfo = new DeviceInfo(),
            DoNotCreateNewProfile = true,
            PrivacyPolicyTimestamp = 1700000000,
        };
    }

    [Fact]
    public void CompactRoundTripKeepsSetFieldsAndLeavesOthersUnset()
    {
        LoginRequest sent = Login();
        var read = new LoginRequest();
        read.Read(Reader(Write(sent)));

        Assert.Equal(Platform.ANDROID, read.Platform);
        Assert.Equal(-1234567890123L, read.UserId);
        Assert.Equal("driver@example.org", read.UsernameOrEmail);
        Assert.Equal(new byte[] { 1, 2, 255 }, read.Password);
        Assert.True(read.DoNotCreateNewProfile);
        Assert.Equal(1700000000, read.PrivacyPolicyTimestamp);
        // The empty DeviceInfo must still be marked set after decoding, while the never-assigned
        // Version stays unset and null.
        Assert.True(read.__isset.deviceInfo);
        Assert.False(read.__isset.version);
        Assert.Null(read.Version);
        // Comparing ToString output covers all fields at once, including any not asserted above.
        Assert.Equal(sent.ToString(), read.ToString());
    }

    [Fact]
    public void FieldsTheReaderDoesNotKnowAreSkippedWhole()
    {
        var sync = new SyncRequest { ConfigVersion = 7, SynchronizationConfirmation = true, DriftConfigVersion = 3 };
        TCompactProtocol reader = Reader(Write(Login(), sync));

        var wildCard = new WildCard();
        wildCard.Read(reader);
        // None of the LoginRequest's fields may land in WildCard's type field.
        Assert.False(wildCard.__isset.type);

        var next = new SyncRequest();
        next.Read(reader);
        // This equality holds only if the WildCard read stopped exactly at the end of the
        // LoginRequest bytes.
        Assert.Equal(sync, next);
        Assert.False(next.__isset.profileVersion);
    }
}
