// Stand-in for SQL Server: a small TDS server on 127.0.0.1 that does its work on SQLite (see README).
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using SqlServerStandIn;

string Arg(string name, string env, string dflt)
{
    int i = Array.IndexOf(args, "--" + name);
    if (i >= 0 && i + 1 < args.Length) return args[i + 1];
    var e = Environment.GetEnvironmentVariable(env);
    return string.IsNullOrEmpty(e) ? dflt : e;
}

// the scripts folder by default: CybeVel.CommonExt/sql found by walking up from the current folder
string FindScripts()
{
    for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
    {
        var p = Path.Combine(d.FullName, "CybeVel.CommonExt", "sql");
        if (Directory.Exists(p)) return p;
    }
    return null;
}

int port = int.Parse(Arg("port", "SQLSTANDIN_PORT", "1433"));
Session.Login = Arg("login", "SQLSTANDIN_LOGIN", "sbxadmin");
Session.Password = Arg("password", "SQLSTANDIN_PASSWORD", "Cybe!Vel2026");
Catalog.DataDir = Path.GetFullPath(Arg("data", "SQLSTANDIN_DATA", "sqlstandin-data"));
Catalog.ScriptsDir = Arg("scripts", "SQLSTANDIN_SCRIPTS", null) ?? FindScripts();
// the catalogs it serves (comma-separated), made at start so that the database list offers them at once
foreach (var name in Arg("catalogs", "SQLSTANDIN_CATALOGS", "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
    Catalog.Get(name);

using (var rsa = RSA.Create(2048))
{
    var req = new CertificateRequest("CN=localhost", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
    req.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
    using var cert = req.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddYears(5));
    Session.Certificate = X509CertificateLoader.LoadPkcs12(cert.Export(X509ContentType.Pfx), null);
}

var listener = new TcpListener(IPAddress.Loopback, port);
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port} (data {Catalog.DataDir}, scripts {Catalog.ScriptsDir ?? "none"})");
Console.Out.Flush();
while (true)
{
    var client = listener.AcceptTcpClient();
    client.NoDelay = true;
    new Thread(() =>
    {
        using (client)
        {
            try { new Session(new Tds(client.GetStream())).Run(); }
            catch (Exception e) { Session.Log("session failed: " + e); }
        }
    }) { IsBackground = true }.Start();
}
