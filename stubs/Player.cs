// A plain stand-in for the Unity player: calls the news panel's Start, then its Update about every
// 0.1 s, turns each typed line into a press of its buttons, and logs what a script throws.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
	public static void Main(string[] args)
	{
		NewsImagesManager news = new NewsImagesManager { activeNewsImage = new Image(), activeNewsText = new Text() };
		if (args.Length > 0)
		{
			news.newsListURL = args[0];
		}
		// Unity calls the private Start and Update messages itself; here reflection finds them by
		// name and invokes them with no arguments.
		Action<string> call = method => typeof(NewsImagesManager).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(news, null);
		Run(() => call("Start"));
		Task<string> typed = Task.Run(Console.ReadLine);
		Sprite shown = null;
		System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
		while (true)
		{
			Thread.Sleep(100);
			Time.deltaTime = (float)clock.Elapsed.TotalSeconds;
			clock.Restart();
			if (typed.IsCompleted)
			{
				if (typed.Result == null)
				{
					return;
				}
				string[] words = typed.Result.Split(' ', 2);
				typed = Task.Run(Console.ReadLine);
				Run(words[0] switch
				{
					"next" => () => news.SelectNextNewsItem(),
					"prev" => () => news.SelectPreviousNewsItem(),
					"open" => () => news.OnNewsButton(),
					"timer" => () => news.ToggleTimer(words[1] == "on"),
					"event" => () => PRIRITIXAnalytics.CustomEvent(words[1], new Dictionary<string, object>()),
					"user" => () => PRIRITIXAnalytics.SetUserId(words[1]),
					_ => () => Debug.Log("Unknown press: " + words[0]),
				});
			}
			Run(() => call("Update"));
			if (news.activeNewsImage.sprite != shown)
			{
				shown = news.activeNewsImage.sprite;
				Console.WriteLine("Entry " + news.currentNewsItem + ": " + news.activeNewsText.text + " (" + shown.rect.width + " x " + shown.rect.height + ")");
			}
		}
	}

	static void Run(Action script)
	{
		try
		{
			script();
		}
		catch (Exception e)
		{
			Debug.LogError(e.GetBaseException());
		}
	}
}
