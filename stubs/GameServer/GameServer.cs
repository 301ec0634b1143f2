// Stand-in for the game's server (a game's server is not rebuilt): plain HTTP on 127.0.0.1 at the paths that
// WebURL names under /bike_freestyle/. It keeps one player's profile in memory, seeded from GameServer.json
// beside it, and changes it from what each request carries. It also stands in for the ride-record test
// server: a POST to /record/test/ keeps the body, a GET of /record/ answers the last body kept.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace StandIns
{
	public sealed class GameServer : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly JObject seed;
		readonly JObject profile;
		// No ride kept yet: an empty ride.
		string lastRide = "[[],[]]";
		int sessions;

		/// <summary>e.g. "http://127.0.0.1:40123/"; map "https://game-server.example/" to it.</summary>
		public readonly string BaseUrl;
		/// <summary>Where to map the recorder's "http://192.168.1.10:8081/".</summary>
		public string RecordUrl { get { return BaseUrl + "record/"; } }

		public GameServer(string seedFile = null)
		{
			seed = JObject.Parse(File.ReadAllText(seedFile ?? Path.Combine(AppContext.BaseDirectory, "GameServer.json")));
			profile = (JObject)seed["profile"];
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			BaseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			listener.Prefixes.Add(BaseUrl);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		/// <summary>The last ride the recorder uploaded.</summary>
		public string LastRide { get { lock (profile) return lastRide; } }

		/// <summary>The profile as the server holds it now.</summary>
		public JObject Profile { get { lock (profile) return (JObject)profile.DeepClone(); } }

		public void Dispose() { listener.Close(); }

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); } catch (Exception) { return; }
				string body = new StreamReader(context.Request.InputStream).ReadToEnd();
				string reply;
				lock (profile) reply = Handle(context, body);
				byte[] bytes = Encoding.UTF8.GetBytes(reply);
				context.Response.ContentType = "application/json";
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		string Handle(HttpListenerContext context, string body)
		{
			string path = context.Request.Url.AbsolutePath;
			if (path == "/record/test/") { lastRide = body; return "{\"result\":\"success\"}"; }
			if (path == "/record/") return lastRide;
			if (path == "/bike_freestyle/signin/") return SignIn(context, body);
			string cookie = context.Request.Headers["Cookie"] ?? "";
			if (!Enumerable.Range(1, sessions).Any(s => cookie.Contains("sessionid=session" + s))) return Result("error").ToString();
			JObject request;
			try { request = JObject.Parse(body); }
			catch (Newtonsoft.Json.JsonReaderException) { context.Response.StatusCode = 400; return Result("error").ToString(); }
			switch (path)
			{
				case "/bike_freestyle/bikemodification/": return BikeModification(request).ToString();
				case "/bike_freestyle/ridermodification/": return RiderModification(request).ToString();
				case "/bike_freestyle/scoreupdate/":
				case "/bike_freestyle/scoreupdate_new/": return ScoreUpdate(request).ToString();
				case "/bike_freestyle/getriders/": return GetRiders(request).ToString();
			}
			return Result("error").ToString();
		}

		static JObject Result(string result) { return new JObject { ["result"] = result }; }

		/// <summary>hashId must be the MD5 (lower-case hex) of the device id followed by the secret key.</summary>
		string SignIn(HttpListenerContext context, string body)
		{
			var form = System.Web.HttpUtility.ParseQueryString(body);
			string expected = string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(form["deviceid"] + (string)seed["secretKey"])).Select(b => b.ToString("x2")));
			context.Response.Headers.Add("Set-Cookie", "sessionid=session" + (++sessions) + "; Path=/");
			JObject reply = Result("success");
			if (form["hashId"] != expected)
			{
				reply["ServerMessage"] = new JArray(1004, 0, "Request refused: this device could not be verified");
				return reply.ToString();
			}
			string motd = (string)seed["messageOfTheDay"];
			reply["ServerMessage"] = string.IsNullOrEmpty(motd) ? new JArray(1000, 0, "") : new JArray(1002, 1, motd);
			foreach (var field in profile) reply[field.Key] = field.Value.DeepClone();
			return reply.ToString();
		}

		/// <summary>Charges the install price of the column held in the seed; false when cash is short.</summary>
		bool Charge(string column)
		{
			int price = (int)(seed["installPrices"][column] ?? seed["installPrices"]["default"]);
			if ((int)profile["Cash"] < price) return false;
			profile["Cash"] = (int)profile["Cash"] - price;
			return true;
		}

		JObject BikeModification(JObject request)
		{
			JObject bike = profile["BikeDetails"].Children<JObject>().FirstOrDefault(b => (int)b["bikeNo"] == (int)request["bikeno"]);
			string column = (string)request["column"];
			if (bike == null) return Result("error");
			if (!Charge(column)) return Result("low balance");
			JToken gains = seed["installGains"][column];
			int astetic = gains == null ? 0 : (int)gains["bikeAstetic"], speed = gains == null ? 0 : (int)gains["bikeSpeed"];
			bike[column] = request["value"];
			bike["bikeAstetic"] = (int)bike["bikeAstetic"] + astetic;
			bike["bikeSpeed"] = (int)bike["bikeSpeed"] + speed;
			bike["healthDecRate"] = request["healthdecrate"];
			JObject reply = Result("success");
			reply["bikeAstetic"] = astetic;
			reply["bikeSpeed"] = speed;
			reply["healthDecRate"] = bike["healthDecRate"];
			reply["Cash"] = profile["Cash"];
			return reply;
		}

		JObject RiderModification(JObject request)
		{
			string column = (string)request["column"];
			if (!Charge(column)) return Result("low balance");
			profile[column] = request["value"];
			JObject reply = Result("success");
			reply["Cash"] = profile["Cash"];
			return reply;
		}

		/// <summary>Counts the run, stores what the run carries and credits the reward the game shows for the
		/// mode: score/250 in career and challenger runs, score*2 in the stoppie challenge, score*7 in the crash
		/// challenge. XP: score/100 points, a level up for each level*100 points.</summary>
		JObject ScoreUpdate(JObject request)
		{
			int score = (int)request["score"], mode = (int)request["gamemode"];
			int reward = mode == 12 ? score * 2 : mode == 13 ? score * 7 : score / 250;
			profile["Run"] = (int)profile["Run"] + 1;
			profile["Cash"] = (int)profile["Cash"] + reward;
			profile["LastBikeHealth"] = request["bikehealth"];
			if (request["longeststoppie"] != null) profile["LongestStoppie"] = Math.Max((int)profile["LongestStoppie"], (int)request["longeststoppie"]);
			if (request["gyrovalue"] != null) profile["GyroValue"] = request["gyrovalue"];
			if (mode == 11) profile["ChallengeCompleted"] = (int)profile["ChallengeCompleted"] + 1;
			int level = (int)profile["ExpLevel"], points = (int)profile["ExpPoint"] + score / 100;
			for (; points >= level * 100; level++) points -= level * 100;
			profile["ExpLevel"] = level;
			profile["ExpPoint"] = points;
			JObject reply = Result("success");
			foreach (string key in new[] { "Cash", "Run", "Coupon", "ExpLevel", "ExpPoint", "ChallengeCompleted" }) reply[key] = profile[key];
			return reply;
		}

		JObject GetRiders(JObject request)
		{
			JObject reply = Result("success");
			reply.Merge(seed["riders"][(string)request["mode"]] ?? seed["riders"]["freestyle"]);
			return reply;
		}
	}
}
