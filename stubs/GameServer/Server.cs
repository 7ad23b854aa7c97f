// Stand-in for the game's server (the server itself can't be had here): answers the operations of a First scene run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using EVTELIX.Network.Thrift.Model;
using Thrift.Protocol;
using Thrift.Transport;

namespace GameServer
{
    /// <summary>
    /// Listens on this machine, speaks the client's secure transport with the compact protocol and
    /// answers each request with the least that lets the game go on: a login opens or finds the account,
    /// a sync sends what is newer than the versions the client holds, a car purchase answers with the
    /// bought car, a lobby sync with the count of accounts online. Other operations get an empty
    /// answer. Accounts and their cars are kept in a file under the game's data path, so a returning
    /// player finds them after a restart.
    /// </summary>
    public class Server : IDisposable
    {
        private const int CatalogueVersion = 1;
        private const int ConfigVersion = 1;

        // The stock cars' upgrades are those the game's offline mode makes.
        private static readonly OfflineModeManager OfflineData = new OfflineModeManager();

        private readonly RSA key = RSA.Create(2048);
        private readonly TcpListener listener;
        private readonly Dictionary<long, Account> accounts = new Dictionary<long, Account>();
        private readonly List<Car> catalogue;
        private Account lastLoggedIn;
        private long nextAccountId;
        private long nextPlayerCarId;

        public Server(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            catalogue = AssetsConfig.STOCK_CARS_FOR_TESTING.Select((assetName, index) => StockCar(index + 1, assetName)).ToList();
            Load();
        }

        public string AccountsPath
        {
            get { return Path.Combine(UnityEngine.Application.persistentDataPath, "ServerAccounts.bin"); }
        }

        public string PublicKeyPath
        {
            get { return Path.Combine(UnityEngine.Application.persistentDataPath, EVTELIX.Network.Client.PublicKeyFile); }
        }

        /// <summary>
        /// Writes the public half of the key made at start where the client reads it, then accepts
        /// connections, each served on its own thread.
        /// </summary>
        public void Start()
        {
            File.WriteAllText(PublicKeyPath, key.ExportSubjectPublicKeyInfoPem());
            listener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
            key.Dispose();
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient connection;
                try
                {
                    connection = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                new Thread(() => Serve(connection)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// A request is the operation's byte and the request struct; the answer is the response struct.
        /// The connection ends when the client closes it or a frame fails.
        /// </summary>
        private void Serve(TcpClient connection)
        {
            Stream stream = connection.GetStream();
            var transport = new ServerSecureTransport(new TStreamTransport(stream, stream), key);
            var protocol = new TCompactProtocol(transport);
            Account account = null;
            try
            {
                while (true)
                {
                    var operation = (Operation)protocol.ReadByte();
                    TBase response = Answer(operation, protocol, ref account);
                    if (response != null)
                    {
                        response.Write(protocol);
                    }
                    else
                    {
                        protocol.WriteStructBegin(new TStruct("EmptyResponse"));
                        protocol.WriteFieldStop();
                        protocol.WriteStructEnd();
                    }
                    transport.Flush();
                }
            }
            catch (TTransportException e)
            {
                if (e.Type != TTransportException.ExceptionType.EndOfFile)
                {
                    Console.WriteLine("connection closed: " + e.Message);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("connection closed: " + e);
            }
            finally
            {
                connection.Close();
            }
        }

        // A connection opened again after the keep-alive brings no login: it acts for the account
        // that logged in last.
        private TBase Answer(Operation operation, TProtocol protocol, ref Account account)
        {
            switch (operation)
            {
                case Operation.LOGIN:
                    return Login(Read<LoginRequest>(protocol), ref account);
                case Operation.SYNC:
                    return Sync(Read<SyncRequest>(protocol), account ?? lastLoggedIn);
                case Operation.PURCHASE_CAR:
                    return PurchaseCar(Read<PurchaseCarRequest>(protocol), account ?? lastLoggedIn);
                case Operation.LOBBY_SYNC:
                    Read<LobbySyncRequest>(protocol);
                    lock (accounts)
                    {
                        Console.WriteLine("LOBBY_SYNC");
                        return new LobbySyncResponse { OnlinePlayersCount = accounts.Count };
                    }
                default:
                    TProtocolUtil.Skip(protocol, TType.Struct);
                    Console.WriteLine(operation + ": answered empty");
                    return null;
            }
        }

        private static T Read<T>(TProtocol protocol) where T : TBase, new()
        {
            var request = new T();
            request.Read(protocol);
            return request;
        }

        /// <summary>
        /// A user id logs in to its account, made on first sight, whose password hash is the first one
        /// it logged in with. A request with neither id nor user name registers a new account. The
        /// stand-in knows no user names.
        /// </summary>
        private LoginResponse Login(LoginRequest request, ref Account account)
        {
            lock (accounts)
            {
                Account found;
                if (request.__isset.userId)
                {
                    if (!accounts.TryGetValue(request.UserId, out found))
                    {
                        found = new Account(request.UserId) { PasswordHash = request.Password };
                        accounts[found.Id] = found;
                        nextAccountId = Math.Max(nextAccountId, found.Id);
                        Save();
                    }
                    else if (found.PasswordHash != null && (request.Password == null || !found.PasswordHash.SequenceEqual(request.Password)))
                    {
                        Console.WriteLine("LOGIN " + request.UserId + ": wrong password");
                        return new LoginResponse { Error = ResponseError.AUTHENTICATION_ERROR };
                    }
                }
                else if (request.__isset.usernameOrEmail)
                {
                    Console.WriteLine("LOGIN " + request.UsernameOrEmail + ": unknown user name");
                    return new LoginResponse { Error = ResponseError.USERNAME_UNKNOWN };
                }
                else
                {
                    found = new Account(++nextAccountId) { PasswordHash = request.Password };
                    accounts[found.Id] = found;
                    Save();
                }
                if (request.__isset.privacyPolicyTimestamp && request.PrivacyPolicyTimestamp != found.PrivacyPolicyTimestamp)
                {
                    found.PrivacyPolicyTimestamp = request.PrivacyPolicyTimestamp;
                    found.Version++;
                    Save();
                }
                account = found;
                lastLoggedIn = found;
                Console.WriteLine("LOGIN " + found.Id + ": ok");
                return new LoginResponse { UserId = found.Id };
            }
        }

        /// <summary>
        /// Sends each part whose version is newer than the one in the request; a confirmation gets an
        /// empty answer. The garage is sent whole, flushing the client's, when its version differs.
        /// </summary>
        private SyncResponse Sync(SyncRequest request, Account account)
        {
            var response = new SyncResponse();
            if (request.SynchronizationConfirmation)
            {
                Console.WriteLine("SYNC confirmation");
                return response;
            }
            if (request.CarVersion < CatalogueVersion)
            {
                response.Cars = new Cars { Items = catalogue };
            }
            if (request.ConfigVersion < ConfigVersion)
            {
                response.Config = new Config { Version = ConfigVersion };
            }
            if (account != null)
            {
                lock (accounts)
                {
                    if (request.ProfileVersion < account.Version)
                    {
                        response.Profile = Profile(account);
                    }
                    if (request.PlayerCarVersion != account.PlayerCarsVersion)
                    {
                        response.PlayerCars = new PlayerCars { Flush = true, Items = account.PlayerCars.ToList(), Version = account.PlayerCarsVersion };
                    }
                }
            }
            Console.WriteLine("SYNC " + (account == null ? "without login" : account.Id + ": " + account.PlayerCars.Count + " cars"));
            return response;
        }

        /// <summary>
        /// The bought car is a new player car of the stock car asked for, with the name and
        /// customization the request gives; the answer carries it. Nothing is charged.
        /// </summary>
        private PurchaseCarResponse PurchaseCar(PurchaseCarRequest request, Account account)
        {
            Car stockCar = catalogue.FirstOrDefault(c => c.Id == request.CarId);
            if (account == null || stockCar == null)
            {
                throw new InvalidOperationException("PURCHASE_CAR of car " + request.CarId + (account == null ? " without login" : ": no such car"));
            }
            var playerCar = new PlayerCar
            {
                Id = Interlocked.Increment(ref nextPlayerCarId),
                CarId = stockCar.Id,
                Name = request.__isset.name ? request.Name : stockCar.Model,
                Version = 1,
                TimeCreated = DateTimeOffset.UtcNow.ToUnixTimeSeconds()
            };
            if (request.__isset.customization)
            {
                playerCar.Customization = request.Customization;
            }
            lock (accounts)
            {
                account.PlayerCars.Add(playerCar);
                account.PlayerCarsVersion++;
                account.Version++;
                Save();
                Console.WriteLine("PURCHASE_CAR " + account.Id + ": " + stockCar.AssetName + " as player car " + playerCar.Id);
                return new PurchaseCarResponse
                {
                    PlayerCarId = playerCar.Id,
                    PlayerCars = new PlayerCars { Items = new List<PlayerCar> { playerCar }, Version = account.PlayerCarsVersion }
                };
            }
        }

        // Each account: its id, password hash, privacy policy time, versions and cars, in the compact protocol.
        private void Save()
        {
            using (var file = File.Create(AccountsPath))
            {
                var protocol = new TCompactProtocol(new TStreamTransport(null, file));
                protocol.WriteI32(accounts.Count);
                foreach (Account account in accounts.Values)
                {
                    protocol.WriteI64(account.Id);
                    protocol.WriteBinary(account.PasswordHash ?? new byte[0]);
                    protocol.WriteI32(account.PrivacyPolicyTimestamp);
                    protocol.WriteI32(account.Version);
                    protocol.WriteI64(account.PlayerCarsVersion);
                    protocol.WriteI32(account.PlayerCars.Count);
                    foreach (PlayerCar playerCar in account.PlayerCars)
                    {
                        playerCar.Write(protocol);
                    }
                }
            }
        }

        private void Load()
        {
            if (!File.Exists(AccountsPath))
            {
                return;
            }
            using (var file = File.OpenRead(AccountsPath))
            {
                var protocol = new TCompactProtocol(new TStreamTransport(file, null));
                for (int count = protocol.ReadI32(); count > 0; count--)
                {
                    var account = new Account(protocol.ReadI64());
                    byte[] passwordHash = protocol.ReadBinary();
                    account.PasswordHash = passwordHash.Length == 0 ? null : passwordHash;
                    account.PrivacyPolicyTimestamp = protocol.ReadI32();
                    account.Version = protocol.ReadI32();
                    account.PlayerCarsVersion = protocol.ReadI64();
                    for (int cars = protocol.ReadI32(); cars > 0; cars--)
                    {
                        account.PlayerCars.Add(Read<PlayerCar>(protocol));
                    }
                    accounts[account.Id] = account;
                    nextAccountId = Math.Max(nextAccountId, account.Id);
                    nextPlayerCarId = Math.Max(nextPlayerCarId, account.PlayerCars.Select(c => c.Id).DefaultIfEmpty(0).Max());
                }
            }
        }

        private static Profile Profile(Account account)
        {
            var profile = new Profile
            {
                Id = account.Id,
                Version = account.Version,
                Username = "Racer" + account.Id,
                License = License.LICENSE_1,
                PrivacyPolicyAgreementTimestamp = account.PrivacyPolicyTimestamp
            };
            if (account.PlayerCars.Count > 0)
            {
                profile.LastUsedPlayerCarId = account.PlayerCars[account.PlayerCars.Count - 1].Id;
            }
            return profile;
        }

        private static Car StockCar(int id, string assetName)
        {
            return new Car
            {
                Id = id,
                Version = CatalogueVersion,
                AssetName = assetName,
                Model = assetName,
                ModelShort = assetName,
                BrandId = id,
                Cls = CarClass.COMPACT_SPORTS,
                Tier = Tier.STREET,
                Active = true,
                Price = new Price(),
                Upgrades = OfflineData.CreateUpgrades(),
                Customizations = new Customizations { StockPaintVariants = new List<CustomizationVariant> { CustomizationVariant.S }, CustomParts = new Dictionary<CarPart, List<CustomizationVariant>>() },
                ShopStats = new CarShopStats(),
                // the car's physics description, as the offline mode reads it from the car's physics prefab
                Details = CarDetailsExtension.ToCarDetails(((CarX.Car)UnityEngine.Resources.Load<UnityEngine.GameObject>("CarsPhysics/" + assetName).GetComponent<CARXCar>()).GetCarDesc())
            };
        }
    }
}
