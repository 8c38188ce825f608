/*
 * Drives the news panel outside Unity. Each test writes an entry list to a temporary file, runs
 * the panel's private Start through reflection, then presses its buttons or calls Update. It
 * asserts on the shown caption, the sprite sizes and the printed output, and the analytics test
 * switches the shared Sys.buildType.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Tests
{
	static NewsImagesManager Load(string list)
	{
		string file = Path.GetTempFileName();
		File.WriteAllText(file, list);
		NewsImagesManager news = new NewsImagesManager { activeNewsImage = new Image(), activeNewsText = new Text(), newsListURL = "file://" + file };
		Call(news, "Start");
		return news;
	}

	static NewsImagesManager LoadTwo()
	{
		// Each line holds an image URL, a link and a caption split by "[]". The middle line has
		// only two parts and is expected to be dropped, which leaves two entries. wide.png and
		// tall.png must be in the working directory.
		return Load("file://" + Path.GetFullPath("wide.png") + "[]https://example.com/a[]First\nno[]parts\nfile://" + Path.GetFullPath("tall.png") + "[]ftp://example.com/a[]Second\n");
	}

	static void Call(NewsImagesManager news, string method)
	{
		// NonPublic matches only non-public methods, so Start and Update must stay non-public or
		// GetMethod returns null.
		typeof(NewsImagesManager).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(news, null);
	}

	static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// Only Console.Out is captured, and LogError writes to Console.Error.
		Console.SetOut(output);
		action();
		Console.SetOut(console);
		return output.ToString();
	}

	[Fact]
	public void StartLoadsEntriesInOrderAndShowsTheFirst()
	{
		NewsImagesManager news = LoadTwo();
		Assert.Equal(2, news.newsEntries.Count);
		Assert.Equal("First", news.activeNewsText.text);
		Assert.Equal(3, news.activeNewsImage.sprite.rect.width);
		Assert.Equal(2, news.newsEntries[1].sprite.rect.height);
	}

	[Fact]
	public void NextAndPreviousWrapAround()
	{
		NewsImagesManager news = LoadTwo();
		news.SelectPreviousNewsItem();
		Assert.Equal("Second", news.activeNewsText.text);
		news.SelectNextNewsItem();
		Assert.Equal("First", news.activeNewsText.text);
		Assert.Contains("No news to display", Output(Load("").SelectNextNewsItem));
	}

	[Fact]
	public void UpdateAdvancesWhileTimingAndManualStepRestartsCountdown()
	{
		NewsImagesManager news = LoadTwo();
		Time.deltaTime = 4;
		Call(news, "Update");
		news.SelectNextNewsItem();
		// The manual step restarts the countdown: one 4 s Update keeps Second and a second one (8
		// s) moves on, so the interval lies between them.
		Call(news, "Update");
		Assert.Equal("Second", news.activeNewsText.text);
		Call(news, "Update");
		Assert.Equal("First", news.activeNewsText.text);
		news.ToggleTimer(false);
		Call(news, "Update");
		Call(news, "Update");
		Assert.Equal("First", news.activeNewsText.text);
	}

	[Fact]
	public void NewsButtonOpensOnlyWebAddresses()
	{
		NewsImagesManager news = LoadTwo();
		Assert.Contains("Opening https://example.com/a", Output(news.OnNewsButton));
		news.SelectNextNewsItem();
		Assert.Equal("News entry link is not a web address: ftp://example.com/a\n", Output(news.OnNewsButton));
	}

	[Fact]
	public void AnalyticsMarksEventsOfTestBuildsOnly()
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		// Sys.buildType is static and shared, so it is set back to client below.
		Sys.buildType = Sys.BuildType.testClient;
		string output = Output(() => PRIRITIXAnalytics.CustomEvent("launch", data));
		Assert.Contains("Testing-launch", output);
		Assert.Contains("Reporting analytics: launch", output);
		Sys.buildType = Sys.BuildType.client;
		Assert.StartsWith("Analytics event launch", Output(() => PRIRITIXAnalytics.CustomEvent("launch", data)));
		Assert.Contains("user-7", Output(() => PRIRITIXAnalytics.SetUserId("user-7")));
	}
}
