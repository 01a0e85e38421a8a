// Stand-in for the game's web server (not the real one), on 127.0.0.1: the version file and the three account
// pages, with the accounts kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class WebServer
{
	public readonly string url;
	string folder;
	HttpListener listener = new HttpListener();
	// account -> { password, nickname }
	Dictionary<string, string[]> accounts = new Dictionary<string, string[]>();

	// Serves csversion.txt from the folder given, else from its own.
	public WebServer(string folder = null)
	{
		this.folder = folder ?? Path.Combine(AppContext.BaseDirectory, "Web");
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		listener.Prefixes.Add(url + "/");
		listener.Start();
		new Thread(() => {
			while(true){
				Serve(listener.GetContext());
			}
		}) { IsBackground = true }.Start();
	}

	void Serve(HttpListenerContext context)
	{
		var query = context.Request.QueryString;
		string account = query["account"] ?? string.Empty, pwd = query["pwd"], answer = null;
		string[] found;
		accounts.TryGetValue(account, out found);
		switch(context.Request.Url.AbsolutePath){
		case "/csversion.txt":
			string file = Path.Combine(folder, "csversion.txt");
			answer = File.Exists(file) ? File.ReadAllText(file) : null;
			break;
		case "/UserReg.aspx":
			if(found != null || accounts.Values.Any(a => a[1] == query["nickName"])){
				answer = "reg refused: account or nickname taken";
			}else{
				accounts[account] = new string[] { pwd, query["nickName"] };
				answer = "reg ok";
			}
			break;
		case "/UserLogin.aspx":
			answer = found != null && found[0] == pwd ? "login ok:" + found[1] : "login refused";
			break;
		case "/UserModifyPwd.aspx":
			if(found != null && found[0] == pwd){
				found[0] = query["newPwd"];
				answer = "modify ok:" + found[0];
			}else{
				answer = "modify refused";
			}
			break;
		}
		context.Response.StatusCode = answer == null ? 404 : 200;
		byte[] body = Encoding.UTF8.GetBytes(answer ?? "not found");
		context.Response.ContentType = "text/plain; charset=utf-8";
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}
}
