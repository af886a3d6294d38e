/*
 * Tests the update check by pointing the default web proxy at a local TCP listener that returns a
 * canned Sparkle-style RSS feed. Each test then calls Module1.DRCheckForUpdates inside OnUI and
 * checks the messages collected in Boxes.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

public class UpdateTests : Harness
{
	/// <summary>Answers every request on 127.0.0.1, as the HTTP proxy, with the given body.</summary>
	static void Serve(string body)
	{
		// Port 0 lets the operating system pick a free port, which is read back when the proxy
		// address is built.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() => {
			while (true) {
				using (TcpClient client = listener.AcceptTcpClient()) {
					NetworkStream stream = client.GetStream();
					// The request is read once and ignored, so every request gets the same reply.
					stream.Read(new byte[8192], 0, 8192);
					byte[] response = Encoding.UTF8.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/xml\r\n\r\n" + body);
					stream.Write(response, 0, response.Length);
				}
			}
		}) { IsBackground = true }.Start();
		// Requests that use the default proxy now reach this listener instead of the real host.
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
	}

	static string Feed(params string[] versions)
	{
		StringBuilder items = new StringBuilder();
		foreach (string version in versions) {
			items.AppendFormat("<item><title>Version {0}</title><enclosure url=\"http://www.rallenia.com/download/{0}.zip\" sparkle:version=\"{0}\" type=\"application/octet-stream\"/></item>", version);
		}
		return "<?xml version=\"1.0\"?><rss version=\"2.0\" xmlns:sparkle=\"http://www.andymatuschak.org/xml-namespaces/sparkle\"><channel><title>Updates</title>" + items + "</channel></rss>";
	}

	[Fact]
	public void NewerVersionOffersUpdate()
	{
		Serve(Feed("0.9.0", "9.1.0", "2.0.0"));
		OnUI(() => {
			Module1.DRCheckForUpdates(false);
			// Only 9.1.0 is offered even though 2.0.0 comes last, so the newest version wins
			// rather than the last item.
			Assert.Equal(new[] { "Version 9.1.0 is available - you have version 1.0.0.0. Would you like to download it now?" }, Boxes);
		});
	}

	[Fact]
	public void CurrentVersionIsReportedOnlyWhenAsked()
	{
		Serve(Feed("0.9.0", "1.0.0.0"));
		OnUI(() => {
			Module1.DRCheckForUpdates(false);
			Assert.Empty(Boxes);
			Module1.DRCheckForUpdates(true);
			Assert.Equal(new[] { "You are running the latest version (1.0.0.0)." }, Boxes);
		});
	}

	[Fact]
	public void FailuresAreReportedOnlyWhenAsked()
	{
		OnUI(() => {
			// The check is expected to fail here; the false call adds nothing, and the true call
			// adds one error box.
			Module1.DRCheckForUpdates(false);
			Module1.DRCheckForUpdates(true);
			Assert.Single(Boxes);
			Assert.StartsWith("Error checking for updates - ", Boxes[0]);
		});
		Serve("<html>not a feed");
		OnUI(() => {
			Module1.DRCheckForUpdates(false);
			Module1.DRCheckForUpdates(true);
			// The new error is at index 1, so Boxes keeps the earlier error across both OnUI
			// calls.
			Assert.Equal(2, Boxes.Count);
			Assert.StartsWith("Error checking for updates - ", Boxes[1]);
		});
	}
}
