// Stand-in for the Ministry of Finance White-list ("Wykaz podatników VAT") REST API (not MF's code).
// Answers GET /api/search/nip/{nip}?date=yyyy-MM-dd on 127.0.0.1 from a JSON data file (an array of
// subjects in the API's shape), with the API's 400 {"code":"WL-1xx","message":...} for a bad date or NIP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Script.Serialization;

namespace WhiteList
{
  /// <summary>
  /// Loads the data file's subjects once, keyed by their nip, and answers requests one at a time on
  /// a single thread. A request is checked in order: path, then whether the date is present, well
  /// formed and not in the future, then whether the NIP is empty, ten digits long and has a valid
  /// check digit (the weighted digits summed mod 11 must equal the last digit). A valid NIP that is
  /// not in the file still gets 200, with a null subject.
  /// </summary>
  public sealed class WhiteListServer : IDisposable
  {
    private readonly HttpListener listener = new HttpListener();
    private readonly JavaScriptSerializer json = new JavaScriptSerializer();
    private readonly Dictionary<string, object> subjects;
    public string Url { get; }

    public WhiteListServer(int port, string dataFile)
    {
      subjects = ((object[])json.DeserializeObject(File.ReadAllText(dataFile)))
        .Cast<Dictionary<string, object>>().ToDictionary(s => (string)s["nip"], s => (object)s);
      Url = $"http://127.0.0.1:{port}/";
      listener.Prefixes.Add(Url);
      listener.Start();
      new Thread(Serve) { IsBackground = true }.Start();
    }

    private void Serve()
    {
      while (listener.IsListening)
      {
        HttpListenerContext context;
        try { context = listener.GetContext(); } catch (Exception) { return; }
        var (status, body) = Answer(context.Request);
        var bytes = Encoding.UTF8.GetBytes(json.Serialize(body));
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json; charset=utf-8";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
      }
    }

    private (int, object) Answer(HttpListenerRequest request)
    {
      var path = Regex.Match(request.Url.AbsolutePath, "^/api/search/nip/([^/]*)$");
      if (request.HttpMethod != "GET" || !path.Success) return (404, Error("WL-100", "Nie znaleziono zasobu."));
      var date = request.QueryString["date"];
      if (string.IsNullOrEmpty(date)) return (400, Error("WL-101", "Pole 'data' nie może być puste."));
      if (!DateTime.TryParseExact(date, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out var day))
        return (400, Error("WL-102", "Pole 'data' ma nieprawidłowy format."));
      if (day > DateTime.Today) return (400, Error("WL-103", "Data nie może być datą przyszłą."));
      var nip = Uri.UnescapeDataString(path.Groups[1].Value);
      if (nip == "") return (400, Error("WL-112", "Pole 'NIP' nie może być puste."));
      if (nip.Length != 10) return (400, Error("WL-113", $"Pole 'NIP' ma nieprawidłową długość. Wymagane 10 znaków ({nip})."));
      if (!nip.All(char.IsDigit)) return (400, Error("WL-114", $"Pole 'NIP' zawiera niedozwolone znaki. Wymagane tylko cyfry ({nip})."));
      var sum = new[] { 6, 5, 7, 2, 3, 4, 5, 6, 7 }.Select((w, i) => w * (nip[i] - '0')).Sum() % 11;
      if (sum != nip[9] - '0') return (400, Error("WL-115", $"Nieprawidłowy NIP ({nip})."));
      subjects.TryGetValue(nip, out var subject);
      return (200, new Dictionary<string, object> { ["result"] = new Dictionary<string, object> {
        ["subject"] = subject,
        ["requestDateTime"] = DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss"),
        ["requestId"] = Guid.NewGuid().ToString("N").Substring(0, 13) } });
    }

    private static object Error(string code, string message) => new Dictionary<string, object> { ["code"] = code, ["message"] = message };

    public void Dispose() => listener.Close();

    /// <summary>WhiteList.exe PORT DATAFILE - serves until killed.</summary>
    public static void Main(string[] args)
    {
      using (var server = new WhiteListServer(int.Parse(args[0]), args[1]))
      {
        Console.WriteLine($"White-list stand-in on {server.Url}");
        Thread.Sleep(Timeout.Infinite);
      }
    }
  }
}
