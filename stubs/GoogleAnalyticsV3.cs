// A plain stand-in for Google's analytics plugin for Unity: LogScreen writes the screen's title
// to the console and sends nothing.
using System;

public class GoogleAnalyticsV3
{
	// The one that the host created; it lives on across scene loads.
	public static GoogleAnalyticsV3 instance;

	public void LogScreen(string title) { Console.WriteLine("analytics screen: " + title); }
}
