// Stand-in for the app-rating plug-in: prints the prompt's title, message and three button labels; nothing is rated.
using System;

public static class UniRatePlugin
{
	public static void ShowPrompt(string title, string message, string rateLabel, string cancelLabel, string remindLabel) =>
		Console.WriteLine($"rate prompt: {title}: {message} [{rateLabel}] [{cancelLabel}] [{remindLabel}]");
}
