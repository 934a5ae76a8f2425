// Stand-in for the two servers the site reads and that can't be reached here: the site's data API (the "DAGAPI" setting)
// and the public market-data API (the "CoinGeckoAPI" setting, served under /api/v3).
// Every answer is computed at the request from data.json beside this file; POST /contact appends to contact-messages.txt.
using System.Text.Json;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddCors(options => options.AddDefaultPolicy(policy => policy.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod()));
var app = builder.Build();
app.UseCors();

string dataPath = Path.Combine(app.Environment.ContentRootPath, "data.json");
string contactPath = Path.Combine(app.Environment.ContentRootPath, "contact-messages.txt");
var jsonOptions = new JsonSerializerOptions(JsonSerializerDefaults.Web);
Data Load() => JsonSerializer.Deserialize<Data>(File.ReadAllText(dataPath), jsonOptions);

app.MapGet("/metagraphs", () => Load().Metagraphs);

app.MapGet("/dag/wallets", () => Load().RankedWallets("DAG"));

app.MapGet("/metagraph-wallets", (string metagraph) => Load().RankedWallets(metagraph));

app.MapGet("/dag/wallet", (string address) =>
{
    var data = Load();
    var wallet = data.RankedWallets("DAG").FirstOrDefault(w => w.Address == address);
    if (wallet == null)
    {
        return Results.NotFound();
    }
    wallet.LastSnapshotReward = data.Rewards.Where(r => r.Address == address).Select(r => (DateTime?)r.Timestamp).Max();
    return Results.Ok(wallet);
});

app.MapGet("/application", (string name) =>
    Load().SyncTimes.TryGetValue(name, out var lastRun) ? Results.Ok(new { lastRun }) : Results.NotFound());

app.MapGet("/rewards", (string address, string startDate, string endDate) =>
{
    var addresses = address.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    var rewards = Load().Rewards.Where(r => addresses.Contains(r.Address));
    if (!string.IsNullOrEmpty(startDate))
    {
        rewards = rewards.Where(r => r.Timestamp.Date >= DateTime.Parse(startDate));
    }
    if (!string.IsNullOrEmpty(endDate))
    {
        rewards = rewards.Where(r => r.Timestamp.Date <= DateTime.Parse(endDate));
    }
    return rewards.OrderByDescending(r => r.Timestamp);
});

app.MapGet("/dag/reward-distribution", () => Load().Rewards
    .Where(r => r.Currency == "DAG")
    .GroupBy(r => new { Month = new DateTime(r.Timestamp.Year, r.Timestamp.Month, 1), r.RewardType })
    .Select(g => new { timestamp = g.Key.Month, amount = g.Sum(r => r.Amount), tag = g.Key.RewardType }));

app.MapGet("/snapshotcount", () => Load().Snapshots
    .GroupBy(s => s.Timestamp.Date)
    .OrderBy(g => g.Key)
    .Select(g => new { timestamp = g.Key, count = g.Count() }));

app.MapGet("/snapshotfees", () => Load().Snapshots
    .GroupBy(s => s.Timestamp.Date)
    .OrderBy(g => g.Key)
    .Select(g => new { timestamp = g.Key, feeAmount = g.Sum(s => s.Fee) }));

app.MapGet("/dag/total-supply", () => new { total = Load().Wallets.Where(w => w.Currency == "DAG").Sum(w => w.Balance) * 100000000 });

app.MapGet("/epochProgress", () => new { epochProgress = Load().EpochProgress });

// Answers with only market_cap_rank and three market_data fields, priced in USD alone, while
// CoinGecko's /coins/{id} returns many more fields and gives each price in many currencies.
app.MapGet("/api/v3/coins/{id}", (string id) =>
{
    if (!Load().Coins.TryGetValue(id, out var coin))
    {
        return Results.NotFound();
    }
    return Results.Json(new
    {
        market_cap_rank = coin.MarketCapRank,
        market_data = new
        {
            current_price = new { usd = coin.Price },
            max_supply = coin.MaxSupply,
            total_volume = new { usd = coin.Volume }
        }
    });
});

app.MapPost("/contact", (ContactMessage message) =>
{
    if (string.IsNullOrWhiteSpace(message.Name) || string.IsNullOrWhiteSpace(message.Email) || string.IsNullOrWhiteSpace(message.Message))
    {
        return Results.BadRequest();
    }
    File.AppendAllText(contactPath, $"{DateTime.UtcNow:yyyy-MM-dd HH:mm:ss} UTC | {message.Site} | {message.Name} <{message.Email}>{Environment.NewLine}{message.Message}{Environment.NewLine}{Environment.NewLine}");
    return Results.Ok();
});

app.Run();

class Data
{
    public JsonElement Metagraphs { get; set; }
    public List<Wallet> Wallets { get; set; }
    public List<Reward> Rewards { get; set; }
    public List<Snapshot> Snapshots { get; set; }
    public Dictionary<string, DateTime> SyncTimes { get; set; }
    public long EpochProgress { get; set; }
    public Dictionary<string, Coin> Coins { get; set; }

    /// <summary>The wallets of one currency, largest first, with their rank, share of the supply and value in USD.</summary>
    public List<Wallet> RankedWallets(string currency)
    {
        var wallets = Wallets.Where(w => w.Currency == currency).OrderByDescending(w => w.Balance).ToList();
        double total = wallets.Sum(w => w.Balance);
        double price = Coins.Values.Where(c => c.Currency == currency).Select(c => c.Price).FirstOrDefault();
        for (int i = 0; i < wallets.Count; i++)
        {
            wallets[i].Rank = i + 1;
            wallets[i].SupplyPercentage = total == 0 ? 0 : wallets[i].Balance / total;
            wallets[i].BalanceUSD = wallets[i].Balance * price;
        }
        return wallets;
    }
}

class Wallet
{
    public string Address { get; set; }
    public string Tag { get; set; }
    public double Balance { get; set; }
    public string Currency { get; set; }
    public double BalanceUSD { get; set; }
    public double SupplyPercentage { get; set; }
    public long? Rank { get; set; }
    public DateTime? LastSnapshotReward { get; set; }
}

class Reward
{
    public string Address { get; set; }
    public DateTime Timestamp { get; set; }
    public double Amount { get; set; }
    public string Currency { get; set; }
    public string RewardType { get; set; }
    public string TransactionHash { get; set; }
}

class Snapshot
{
    public DateTime Timestamp { get; set; }
    public decimal Fee { get; set; }
}

class Coin
{
    public string Currency { get; set; }
    public int MarketCapRank { get; set; }
    public double Price { get; set; }
    public double MaxSupply { get; set; }
    public double Volume { get; set; }
}

class ContactMessage
{
    public string Site { get; set; }
    public string Name { get; set; }
    public string Email { get; set; }
    public string Message { get; set; }
}
