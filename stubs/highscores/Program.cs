// Stand-in for the game's high-score web service (a game's server, not rebuilt): addscore.php
// keeps a score when its hash is md5(name + score + secret key), display.php lists the scores,
// best first, and leader.php answers the best score. The game reaches it through http_proxy.
using System.Security.Cryptography;
using System.Text;

var app = WebApplication.Create(args);
var key = app.Configuration["key"] ?? "YOUR_SECRET_KEY";
var scores = new List<(string name, int score)>();

app.MapGet("/{game}/addscore.php", (string name, string score, string hash) =>
{
	var expected = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(name + score + key)));
	if (hash != expected || !int.TryParse(score, out var points)) return Results.StatusCode(403);
	lock (scores) scores.Add((name, points));
	return Results.Ok();
});
app.MapGet("/{game}/display.php", () =>
{
	lock (scores) return string.Join("\n", scores.OrderByDescending(s => s.score).Select(s => s.name + "\t" + s.score));
});
app.MapGet("/{game}/leader.php", () =>
{
	lock (scores) return scores.Count == 0 ? "0" : scores.Max(s => s.score).ToString();
});
app.Run(app.Configuration["urls"] ?? "http://127.0.0.1:8088");
