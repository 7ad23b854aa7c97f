using System;
using System.IO;
using System.Security.Cryptography;
using EVTELIX.Network;
using EVTELIX.Network.Thrift;
using EVTELIX.Network.Thrift.Model;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;
using Xunit;

public class GameServerTests : IDisposable
{
    readonly string dataPath = Path.Combine(Path.GetTempPath(), "GameServerTests-" + Guid.NewGuid().ToString("N"));
    readonly string oldDataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
    readonly GameServer.Server server;

    // The server stand-in at the LOCAL host, chosen through the game's host setting as the First
    // scene does; it writes its key where the client reads it.
    public GameServerTests()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", dataPath);
        EngineLoop.Reset();
        Options.HostTag = "LOCAL";
        Options.Host = FirstSceneInitializer.Hosts[Options.HostTag];
        server = new GameServer.Server(int.Parse(Options.Host.Split(':')[1]));
        server.Start();
    }

    public void Dispose()
    {
        server.Dispose();
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", oldDataPath);
        EngineLoop.Reset();
        Directory.Delete(dataPath, true);
    }

    // The protocol Client.CreateProtocol makes over a new connection to Options.Host.
    static TProtocol Connect()
    {
        var key = RSA.Create();
        key.ImportFromPem(File.ReadAllText(Path.Combine(Application.persistentDataPath, Client.PublicKeyFile)));
        var hostAndPort = Options.Host.Split(':');
        var protocol = new TCompactProtocol(new TSecureTransport(new TSocket(hostAndPort[0], int.Parse(hostAndPort[1]), 5000), new Context(key), 1024, 0xFFFFFF));
        protocol.Transport.Open();
        return protocol;
    }

    // A request as AsyncClient sends it: the operation's byte, the request, a flush; then the answer.
    static TResponse Call<TResponse>(TProtocol protocol, Operation operation, TBase request) where TResponse : TBase, new()
    {
        protocol.WriteByte((sbyte)operation);
        request.Write(protocol);
        protocol.Transport.Flush();
        var response = new TResponse();
        response.Read(protocol);
        return response;
    }

    [Fact]
    public void NewPlayerLogsInSyncsNoCarsAndTheFirstCarBoughtComesBack()
    {
        var protocol = Connect();
        var login = Call<LoginResponse>(protocol, Operation.LOGIN, new LoginRequest { UserId = 7, Password = new byte[] { 1, 2 }, PrivacyPolicyTimestamp = 0 });
        Assert.False(login.__isset.error);
        Assert.Equal(7, login.UserId);

        var sync = Call<SyncResponse>(protocol, Operation.SYNC, new SyncRequest());
        Assert.Equal(7, sync.Profile.Id);
        Assert.NotEmpty(sync.Cars.Items);
        Assert.False(sync.__isset.playerCars);

        int carId = sync.Cars.Items[0].Id;
        var bought = Call<PurchaseCarResponse>(protocol, Operation.PURCHASE_CAR, new PurchaseCarRequest { CarId = carId, PurchasePrice = new Price() });
        Assert.Equal(bought.PlayerCarId, bought.PlayerCars.Items[0].Id);
        Assert.Equal(carId, bought.PlayerCars.Items[0].CarId);
        protocol.Transport.Close();

        // A connection opened again after the keep-alive syncs the garage without a new login.
        protocol = Connect();
        sync = Call<SyncResponse>(protocol, Operation.SYNC, new SyncRequest());
        Assert.Equal(bought.PlayerCarId, sync.PlayerCars.Items[0].Id);
        Assert.Equal(bought.PlayerCarId, sync.Profile.LastUsedPlayerCarId);
        protocol.Transport.Close();
    }

    [Fact]
    public void LoginWithAnotherPasswordOrAnUnknownNameIsRefused()
    {
        var protocol = Connect();
        Assert.False(Call<LoginResponse>(protocol, Operation.LOGIN, new LoginRequest { UserId = 8, Password = new byte[] { 1 } }).__isset.error);
        Assert.Equal(ResponseError.AUTHENTICATION_ERROR, Call<LoginResponse>(protocol, Operation.LOGIN, new LoginRequest { UserId = 8, Password = new byte[] { 2 } }).Error);
        Assert.Equal(ResponseError.USERNAME_UNKNOWN, Call<LoginResponse>(protocol, Operation.LOGIN, new LoginRequest { UsernameOrEmail = "nobody", Password = new byte[] { 1 } }).Error);
        protocol.Transport.Close();
    }
}
