// Small working replacement for the dreamlo ranking web service, on 127.0.0.1 and a free port:
// GET /lb/{key}/add/{name}/{score} stores the score (one entry a name, the higher score kept) and
// GET /lb/{key}/json/ lists the entries, highest first, in dreamlo's layout. One board, in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace Dreamlo
{
    public class Servidor
    {
        readonly HttpListener oyente = new HttpListener();
        readonly Dictionary<string, int> puntos = new Dictionary<string, int>();

        // The service's address, ending in "/".
        public string Url { get; }

        public Servidor()
        {
            var libre = new TcpListener(IPAddress.Loopback, 0);
            libre.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)libre.LocalEndpoint).Port + "/";
            libre.Stop();
            oyente.Prefixes.Add(Url);
            oyente.Start();
            Task.Run(Atender);
        }

        public void Detener() { oyente.Close(); }

        async Task Atender()
        {
            while (true)
            {
                HttpListenerContext c;
                try { c = await oyente.GetContextAsync(); }
                catch (Exception) { return; }
                string[] p = c.Request.Url.AbsolutePath.Split('/', StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
                string cuerpo = "";
                if (p.Length == 5 && p[0] == "lb" && p[2] == "add" && int.TryParse(p[4], out int score))
                {
                    puntos[p[3]] = Math.Max(score, puntos.GetValueOrDefault(p[3], int.MinValue));
                    cuerpo = "OK";
                }
                else if (p.Length == 3 && p[0] == "lb" && p[2] == "json")
                {
                    var entry = puntos.OrderByDescending(e => e.Value).Select(e => new { name = e.Key, score = e.Value });
                    cuerpo = JsonSerializer.Serialize(new { dreamlo = new { leaderboard = new { entry } } });
                }
                else
                {
                    c.Response.StatusCode = 404;
                }
                byte[] datos = Encoding.UTF8.GetBytes(cuerpo);
                c.Response.OutputStream.Write(datos, 0, datos.Length);
                c.Response.Close();
            }
        }
    }
}
