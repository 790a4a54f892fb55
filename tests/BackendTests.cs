/*
 * Checks the backend test screen end to end, the parser of sync answers, and a save and load
 * reached by reflection. The screen test clicks buttons in an order where each step needs the one
 * before: a sync without an account ID fails, then come the ID, a first sync, a buy that doubles
 * the items, currency commits, and a stopped server.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using CynoRex.Data;
using UnityEngine;
using Xunit;

public class BackendTests
{
	// Clicks a test-screen button, then runs frames until the client's request has been answered.
	static string Click(string label, StringWriter log)
	{
		// Length of the log before the click, so the returned text is only what this click and its
		// frames printed.
		int start = log.ToString().Length;
		Assert.True(Engine.ClickButton(label));
		// A GUI label ending in "..." is taken as a request still waiting; 400 rounds of a 5 ms
		// sleep and one frame bound the wait, and after that the output so far is returned anyway.
		for (int i = 0; i < 400 && Engine.GuiLabels().Exists(t => t.EndsWith("...")); i++)
		{
			Thread.Sleep(5);
			Engine.RunFrames(1);
		}
		return log.ToString().Substring(start);
	}

	[Fact]
	public void TestScreenGetsIdSyncsAndKeepsABuy()
	{
		Engine.Reset();
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Engine.RegisterScene(Host.BackendTestScene.Name, Host.BackendTestScene.Build);
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		// Redirected before the scene loads so everything it prints lands in the log; the finally
		// puts the console back even when an assertion fails.
		Console.SetOut(log);
		try
		{
			Engine.LoadScene(Host.BackendTestScene.Name);
			Engine.RunFrames(2);
			Assert.Contains("Must Call QueryAccountID", Click("JustSync", log));
			Click("WriteFile", log);
			Assert.Contains("Content Loaded: 5 Alou", Click("ReadFile", log));
			Assert.Matches(@"show ID response -- [1-9]", Click("QueryAccountID", log));
			string first = Click("AppInstallationFirstSync", log);
			Assert.Contains("item -- Extra Life", first);
			Assert.Contains("CurrencyAmount -- 0", first);
			Click("BuyItemsAndSync", log);
			string again = Click("AppInstallationFirstSync", log);
			Assert.Equal(2 * Regex.Matches(first, "item -- ").Count, Regex.Matches(again, "item -- ").Count);
			Assert.Contains("CurrencyAmount -- 500", Click("CommitBuy", log));
			Assert.Contains("CurrencyAmount -- -500", Click("SubtractCoinSync", log));

			Host.BackendTestScene.StopServer();
			Assert.Contains("errorMessage -- sync", Click("JustSync", log));
			Host.BackendTestScene.StartServer();
		}
		finally
		{
			Console.SetOut(console);
		}
	}

	[Fact]
	public void OwnedItemsMayOmitTheirList()
	{
		IlsSyncObj data = IlsSyncObj.parseJsonObject("{\"result\":\"OK\",\"data\":{\"items\":{\"my\":{\"version\":4}}}}");
		Assert.Equal(4, data.myItems.version);
		// An owned list with no "items" key still gives an empty list, not null.
		Assert.Empty(data.myItems.items);
		Assert.Null(data.shopItems);
		Assert.Null(data.currency);
	}

	[Fact]
	public void AnyConsumableAboveZeroIsTrue()
	{
		IlsSyncObj data = IlsSyncObj.parseJsonObject("{\"result\":\"OK\",\"data\":{\"items\":{\"my\":{\"version\":1,\"items\":[" +
			"{\"game_items_id\":1,\"amount\":2,\"consumable\":0.5,\"name\":\"a\"},{\"game_items_id\":2,\"amount\":1,\"consumable\":0,\"name\":\"b\"}]}}}}");
		Assert.True(data.myItems.items[0].consumable);
		Assert.False(data.myItems.items[1].consumable);
		Assert.Equal(2, data.myItems.items[0].amount);
	}

	[Theory]
	[InlineData("{\"result\":\"NO\",\"error\":\"no account\"}", "no account")]
	[InlineData("{\"result\":\"NO\"}", "ERROR")]
	[InlineData("{\"result\":", "ERROR(userId.parseJsonObject): Error decoding JSON.")]
	public void AFailedAnswerIsKO(string json, string error)
	{
		IlsSyncObj data = IlsSyncObj.parseJsonObject(json);
		Assert.Equal("KO", data.result);
		Assert.Equal(error, data.error);
	}

	[Fact]
	public void SaveFileKeepsANullString()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		// These flags cover every visibility, so the nested type and both methods are found
		// whether they are public or not.
		BindingFlags any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		Type saved = typeof(TestCases).GetNestedType("DataToSave", any);
		object dts = Activator.CreateInstance(saved);
		saved.GetField("integer").SetValue(dts, 7);
		typeof(TestCases).GetMethod("binDataSave", any).Invoke(null, new object[] { dts });
		object loaded = typeof(TestCases).GetMethod("binDataLoad", any).Invoke(null, null);
		Assert.Equal(7, saved.GetField("integer").GetValue(loaded));
		Assert.Null(saved.GetField("str").GetValue(loaded));
	}
}
