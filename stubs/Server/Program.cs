// Stand-in for the game's config and coupon server: on 127.0.0.1 at the port given, it answers the config from
// serverConfig.json and redeems keys from coupons.json (recording a spent key there), encrypted as EasyCrypt does.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using Assets.External_Assets.Utils;

public static class Program
{
    public static void Main(string[] args)
    {
        string folder = args.Length > 1 ? args[1] : AppContext.BaseDirectory;
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
        listener.Start();
        Console.WriteLine("Server stand-in on 127.0.0.1:" + args[0] + ", files in " + folder);
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string path = context.Request.Url.AbsolutePath;
            string answer = path == "/slotsCity/serverConfig.php" ? File.ReadAllText(Path.Combine(folder, "serverConfig.json"))
                : path == "/coupons/coupons.php" ? Redeem(Path.Combine(folder, "coupons.json"), context.Request.QueryString["k"] ?? "")
                : null;
            Console.WriteLine(context.Request.Url.PathAndQuery + (answer == null ? " -> 404" : " -> " + answer.Length + " chars"));
            if (answer == null) context.Response.StatusCode = 404;
            byte[] body = Encoding.UTF8.GetBytes(answer == null ? "" : EasyCrypt.Encrypt(answer, ""));
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }

    // The coupon file maps each key to { "active": bool, "result": [ { "type": ..., "value": ... } ] }.
    static string Redeem(string file, string key)
    {
        JsonObject coupons = JsonNode.Parse(File.ReadAllText(file)).AsObject();
        JsonNode coupon = coupons[key];
        string reason = key == "" ? "INPUT EMPTY" : coupon == null ? "KEY INVALID" : !(bool)coupon["active"] ? "KEY INACTIVE" : null;
        if (reason != null)
        {
            return new JsonObject { ["status"] = "failed", ["reason"] = reason }.ToJsonString();
        }
        coupon["active"] = false;
        coupon["used"] = DateTime.UtcNow.ToString("o");
        File.WriteAllText(file, coupons.ToJsonString(new System.Text.Json.JsonSerializerOptions { WriteIndented = true }));
        return new JsonObject { ["status"] = "success", ["result"] = coupon["result"].DeepClone() }.ToJsonString();
    }
}
