// Stand-in for the SyroRa server: its three calls (distance, search, geocode) on 127.0.0.1, each
// signed as the app signs it, answered from the data files in Data/ (pronto soccorso, places).
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Xml.Linq;

namespace SyroRa.Stubs.Server;

public static class ServerHost
{
    /// <summary>The app's signing key.</summary>
    private const string Key = "YOUR_SIGNING_KEY";

    /// <summary>Farther than this from every PS the position is outside the region.</summary>
    private const double MaxRouteKm = 80;

    private static readonly JsonSerializerOptions Json = new() { PropertyNameCaseInsensitive = true };

    private sealed record Ps(long Psid, string Asl, string Nome, string Presidio, string Indirizzo, double Lat, double Lng,
        string Tipo, Dictionary<string, int> Tempi, Dictionary<string, int> Max, Dictionary<string, int[]> Pazienti,
        string Note, string Agg);

    private sealed record Place(string Name, string Address, double Lat, double Lng);

    /// <summary>Starts the server on a free port of 127.0.0.1 and returns its base address.</summary>
    public static string Start()
    {
        var builder = WebApplication.CreateSlimBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls("http://127.0.0.1:0");
        var app = builder.Build();

        var data = Path.Combine(AppContext.BaseDirectory, "Data");
        var ps = JsonSerializer.Deserialize<List<Ps>>(File.ReadAllText(Path.Combine(data, "prontosoccorso.json")), Json)!;
        var places = JsonSerializer.Deserialize<List<Place>>(File.ReadAllText(Path.Combine(data, "places.json")), Json)!;

        app.MapGet("/syrora/app/v3/distance", (HttpRequest req) =>
        {
            if (Refused(req, out var refusal, "client", "lat", "lng"))
                return refusal;
            if (!double.TryParse(req.Query["lat"], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) ||
                !double.TryParse(req.Query["lng"], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng) ||
                Math.Abs(lat) > 90 || Math.Abs(lng) > 180)
                return Error(400, "Coordinate non valide", "INVALID_REQUEST");

            var nearest = ps.Select(p => (Ps: p, Km: Km(lat, lng, p.Lat, p.Lng))).OrderBy(x => x.Km).ToList();
            if (nearest[0].Km > MaxRouteKm)
                return Error(400, "Percorso troppo lungo", "MAX_ROUTE_LENGTH_EXCEEDED");

            return List(nearest.Select(x =>
            {
                // Strada ~1,3 volte la linea d'aria; auto a 60 km/h, a piedi a 5 km/h.
                var road = x.Km * 1.3;
                return Element(x.Ps,
                    new XElement("distanza", road.ToString("0.0", CultureInfo.InvariantCulture)),
                    new XElement("tempo__arrivo", $"{Math.Round(road)} min"),
                    new XElement("tempo__arrivo__piedi", $"{Math.Round(road * 12)} min"));
            }));
        });

        app.MapGet("/syrora/app/v2/search", (HttpRequest req) =>
            Refused(req, out var refusal, "client", "asl")
                ? refusal
                : List(ps.Where(p => p.Asl == req.Query["asl"]).Select(p => Element(p))));

        app.MapGet("/syrora/app/v3/geocode", (HttpRequest req) =>
        {
            if (Refused(req, out var refusal, "client", "address"))
                return refusal;
            string address = req.Query["address"]!;
            var results = places.Where(p => address.Contains(p.Name, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(p => p.Name.Length).Take(1)
                .Select(p => new { formatted_address = p.Address, geometry = new { location = new { lat = p.Lat, lng = p.Lng } } });
            return Results.Content(JsonSerializer.Serialize(new { results }), "application/json");
        });

        app.Start();
        return app.Urls.First();
    }

    /// <summary>A missing parameter or a signature that does not match the path and query before it.</summary>
    private static bool Refused(HttpRequest req, out IResult refusal, params string[] required)
    {
        var pathAndQuery = req.Path.Value + req.QueryString.Value;
        var at = pathAndQuery.IndexOf("&signature=", StringComparison.Ordinal);
        var signature = at < 0 ? null : pathAndQuery[(at + 11)..].Split('&')[0];
        refusal = signature == null || signature != Sign(pathAndQuery[..at])
            ? Error(403, "Firma non valida", "REQUEST_DENIED")
            : required.FirstOrDefault(p => string.IsNullOrEmpty(req.Query[p])) is { } missing
                ? Error(400, $"Parametro mancante: {missing}", "INVALID_REQUEST")
                : null!;
        return refusal != null;
    }

    /// <summary>HMAC-SHA1 over path and query, key as Base64 or else UTF-8, Base64 made URL-safe.</summary>
    private static string Sign(string pathAndQuery)
    {
        byte[] key;
        try { key = Convert.FromBase64String(Key); }
        catch (FormatException) { key = Encoding.UTF8.GetBytes(Key); }
        return Convert.ToBase64String(HMACSHA1.HashData(key, Encoding.UTF8.GetBytes(pathAndQuery)))
            .Replace("+", "-").Replace("/", "_").Replace("=", "%3D");
    }

    private static IResult Error(int status, string message, string code)
        => Results.Content(new XElement("error", new XElement("message", message), new XElement("status", code)).ToString(),
            "application/xml", statusCode: status);

    private static IResult List(IEnumerable<XElement> items)
        => Results.Content(new XElement("ListaPS", items).ToString(), "application/xml");

    /// <summary>One PS with the element names the app reads; a colour without patients is left out.</summary>
    private static XElement Element(Ps p, params XElement[] route)
    {
        string F(double d) => d.ToString(CultureInfo.InvariantCulture);
        var e = new XElement("ps",
            new XElement("coordLat", F(p.Lat)), new XElement("coordLng", F(p.Lng)),
            new XElement("psid", p.Psid), new XElement("indirizzo", p.Indirizzo), new XElement("nome", p.Nome),
            new XElement("note", p.Note), new XElement("presidio__ospedaliero", p.Presidio),
            new XElement("tipologia", p.Tipo), new XElement("ultimo__aggiornamento", p.Agg),
            new XElement("url", $"https://syrora.example/syrora/monitor/{p.Asl}/ps{p.Psid}"), route);
        foreach (var (colour, counts) in p.Pazienti)
            for (var i = 0; i < 3; i++)
                e.Add(new XElement($"pazienti__{new[] { "arrivo118", "attesa", "visita" }[i]}__{colour}", counts[i]));
        foreach (var (colour, minutes) in p.Tempi)
            e.Add(new XElement($"tempo__{colour}", minutes));
        foreach (var (colour, minutes) in p.Max)
            e.Add(new XElement($"tempo__max__attesa__{colour}", minutes));
        return e;
    }

    private static double Km(double lat1, double lng1, double lat2, double lng2)
    {
        double R(double d) => d * Math.PI / 180;
        var a = Math.Pow(Math.Sin(R(lat2 - lat1) / 2), 2) +
                Math.Cos(R(lat1)) * Math.Cos(R(lat2)) * Math.Pow(Math.Sin(R(lng2 - lng1) / 2), 2);
        return 6371 * 2 * Math.Asin(Math.Sqrt(a));
    }
}
