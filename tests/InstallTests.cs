/*
 * Checks the install reward, with the network steered through HttpClient's default proxy. Without
 * Online, the tests expect the connection check to fail and an error to be logged. Online sends
 * every request to a local listener that answers 200, and the connection then counts as up after
 * 110 frames but not after 50. A saved instaled value hides the button. Installing while connected
 * adds 3000 money, saves it and opens the store page; installing offline shows only the empty
 * panel and pays nothing.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class InstallTests : SceneTest, IDisposable
{
	/// <summary>
	/// Read once, so that Dispose can put the machine's proxy back after each test.
	/// </summary>
	static readonly IWebProxy machineProxy = HttpClient.DefaultProxy;
	TcpListener proxy;

	// A listener of the test's own on 127.0.0.1 answers every request as HttpClient's proxy.
	void Online()
	{
		proxy = new TcpListener(IPAddress.Loopback, 0);
		proxy.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				using var client = await proxy.AcceptTcpClientAsync();
				var stream = client.GetStream();
				var reader = new StreamReader(stream);
				// Reads the request's header lines up to the blank line, then answers with a fixed
				// 200 response whose body is ok and closes the connection.
				while (await reader.ReadLineAsync() is { Length: > 0 }) { }
				await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
			}
		});
		// Port 0 lets the system pick a free port, which is then read back from LocalEndpoint to
		// build the proxy.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
	}

	public void Dispose()
	{
		HttpClient.DefaultProxy = machineProxy;
		proxy?.Stop();
	}

	[Fact]
	public void StartShowsTheButtonAndChecksTheConnection()
	{
		var offline = Scenes.Garage().GetComponent<InstallADD>();
		Engine.Run(110);
		Assert.True(offline.button.activeSelf);
		Assert.Contains("Error", log.ToString());
		Assert.False(offline.internetcon);
		Online();
		var online = Scenes.Garage().GetComponent<InstallADD>();
		Engine.Run(50);
		Assert.False(online.internetcon);
		Engine.Run(60);
		Assert.True(online.internetcon);
		Assert.Contains("Success", log.ToString());
		// Saved prefs last for the whole test, so a new garage made after this line sees the value
		// 2.
		PlayerPrefs.SetInt("instaled", 2);
		var installed = Scenes.Garage().GetComponent<InstallADD>();
		Engine.Run(1);
		Assert.False(installed.button.activeSelf);
	}

	[Fact]
	public void InstallWhenConnectedPaysOnce()
	{
		Online();
		var garage = Scenes.Garage();
		var install = garage.GetComponent<InstallADD>();
		Engine.Run(110);
		install.installAPP();
		// 500 plus 3000 gives 3500.
		Assert.Equal(3500, garage.GetComponent<vehicles>().playermoneycount);
		Assert.Equal(3500, PlayerPrefs.GetInt("plmoney"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.promoapp", log.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("instaled"));
		Assert.False(install.button.activeSelf);
		Assert.Equal("install: shown", Scenes.Shown(install));
		var again = Scenes.Garage().GetComponent<InstallADD>();
		Engine.Run(1);
		Assert.False(again.button.activeSelf);
	}

	[Fact]
	public void InstallOfflineShowsTheEmptyPanel()
	{
		var garage = Scenes.Garage();
		var install = garage.GetComponent<InstallADD>();
		Engine.Run(110);
		install.installAPP();
		Assert.Equal("install: empty", Scenes.Shown(install));
		Assert.Equal(500, garage.GetComponent<vehicles>().playermoneycount);
		Assert.Equal(0, PlayerPrefs.GetInt("instaled"));
		Assert.True(install.button.activeSelf);
	}
}
