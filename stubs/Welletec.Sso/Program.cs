// Stand-in for the SSO server: hands out its public key and a snapshot of its product kits, which has none. Not the real SSO server.
using System.Security.Cryptography;
using Welletec.Common.Web.DataModels;

// Its own key pair, made at each start and kept in memory only; only the public half leaves it.
using var rsa = RSA.Create(2048);
var publicKey = rsa.ExportSubjectPublicKeyInfoPem();
// The snapshot is the one taken at start: no product kit, so no licence to give.
var snapshot = new ProductsKitsSnapshotDto { Timestamp = DateTime.UtcNow.ToString("O") };

var app = WebApplication.CreateBuilder(args).Build();
app.MapPost("/api/auth/get-public-key", () => publicKey);
app.MapPost("/api/products-kits/get-snapshot", () => snapshot);
app.Run();
