/*
 * Tests cover the calculator scene, native bindings (JavaVM and the Millennial plug-in),
 * ByteArray, alert answers, nearest-vertex lookup and the items-to-buy notice. Some drive a scene
 * through Game.Start and Game.Do, and others call classes directly.
 */
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

public class ToolsTests
{
	[Fact]
	public void CalculatorsFillBeginAndEndFromTheMeshes()
	{
		Game.Start();
		Game.Do("load CalculatorScene", "run 2");
		// Widths are matched to the platform copies in child order, and each begin sits at the
		// origin with z -3.
		float[] widths = { 24, 36, 48 };
		int i = 0;
		foreach (Transform copy in GameObject.Find("Prefab Platforms").transform)
		{
			Platform p = copy.GetComponent<Platform>();
			Assert.Equal("(0.0, 0.0, -3.0)|(" + widths[i++] + ".0, 0.0, -3.0)", p.begin + "|" + p.end);
			Rigidbody body = copy.Find("platform_notrans").GetComponent<Rigidbody>();
			// Each platform body gets no gravity, full freeze and a mass of 1000, and loses its
			// mesh renderer.
			Assert.True(!body.useGravity && body.constraints == RigidbodyConstraints.FreezeAll && body.mass == 1000);
			Assert.Null(copy.Find("platform_notrans").GetComponent<MeshRenderer>());
		}
		Assert.Equal(3, i);
		foreach (Transform copy in GameObject.Find("Prefab Trunks").transform)
		{
			Trunk t = copy.GetComponent<Trunk>();
			// Every trunk spans y from -10 to 20 at the same x and z.
			Assert.Equal("(0.8, -10.0, -0.8)|(0.8, 20.0, -0.8)", t.begin + "|" + t.end);
		}
	}

	[Fact]
	public void JavaVMReachesTheJniLibrary()
	{
		// JavaVM, bound to the JNI library; attaching holds per thread, and a new thread starts detached.
		int before = 1, attached = 1, env = 1, detached = 1;
		Thread worker = new Thread(() => {
			before = JavaVM.GetEnv(0x00010006);      // -2: not attached
			attached = JavaVM.AttachCurrentThread(); // 0
			env = JavaVM.GetEnv(0x00010006);         // 0
			detached = JavaVM.DetachCurrentThread(); // 0
		});
		worker.Start();
		// Join makes the worker's writes visible before the asserts, and the VM is destroyed only
		// after the thread detached.
		worker.Join();
		int destroyed = JavaVM.DestroyJavaVM();      // 0
		Assert.Equal(new[] { -2, 0, 0, 0, 0 }, new[] { before, attached, env, detached, destroyed });
	}

	[Fact]
	public void ByteArrayGivesBackTheBytesInOrder()
	{
		// ByteArray: the bytes written, in order.
		ByteArray bytes = new ByteArray();
		byte[] none = bytes.GetAllBytes();           // { }
		bytes.writeByte(7);
		bytes.writeByte(255);
		byte[] all = bytes.GetAllBytes();            // { 7, 255 }
		Assert.Empty(none);
		Assert.Equal(new byte[] { 7, 255 }, all);
	}

	[Fact]
	public void MillennialRaisesItsEventsAndGivesDefaultsOffIos()
	{
		Engine.Reset();
		// Millennial: the native side calls the manager's object by message; off iOS the plug-in gives its defaults.
		int events = 0;
		// The handlers all bump one counter, so three events give 3.
		MillennialManager.adModalWillAppear += () => events++;
		MillennialManager.adModalDidAppear += () => events++;
		MillennialManager.adModalWasDismissed += () => events++;
		GameObject ads = new GameObject("MillennialManager");
		ads.AddComponent<MillennialManager>();
		MillennialManager.showingInterstetial = true;
		// SendMessage calls the component's handler method with that name on the object.
		ads.SendMessage("AdModalWillAppear");
		ads.SendMessage("AdModalDidAppear");
		ads.SendMessage("AdModalWasDismissed");      // events 3, showingInterstetial false
		bool shown = MillennialPlugin.ShowInterstetial(); // false
		Vector2 size = MillennialPlugin.GetAdViewSize();  // (0, 0)
		Assert.Equal(3, events);
		Assert.False(MillennialManager.showingInterstetial || shown);
		Assert.Equal(Vector2.zero, size);
	}

	[Fact]
	public void AnAlertAnswerReachesItsHandlerOnce()
	{
		Game.Start();
		string log = Game.Do("load EquipScene", "run 5", "tap Store/List/Item(Clone)[0]", "tap Store/Popup/Buy");
		Assert.True(log.Contains("[alert] Not enough coins"), log);
		// "Not now" closes the first alert, and the second Buy reopens it. The first "Buy coins"
		// starts coins_pack_1, and the second finds no alert open, so it is logged.
		log = Game.Do("alert Not now", "tap Store/Popup/Buy", "alert Buy coins", "alert Buy coins", "run 2");
		Assert.Single(Regex.Matches(log, "purchase coins_pack_1"));
		Assert.Contains("no alert button: Buy coins", log);
		Assert.Equal(0, Profile.TotalCoins);
	}

	[Theory]
	[InlineData(CalculatorHelper.Axis.x, -1f, "(-1.0, 2.0, 0.0)")]
	[InlineData(CalculatorHelper.Axis.x, 0.6f, "(1.0, 2.0, 0.0)")]
	[InlineData(CalculatorHelper.Axis.y, 2f, "(1.0, 2.0, 0.0)")]
	[InlineData(CalculatorHelper.Axis.y, -5f, "(0.0, -1.0, 3.0)")]
	public void NearestVertexOnAnAxisTakesTheHighestAmongEquals(CalculatorHelper.Axis axis, float value, string nearest)
	{
		Mesh mesh = new Mesh();
		// The vertex (-1, 2, 0) appears twice. With x 0.6 the nearest x is 1, shared by (1, 2, 0)
		// and (1, 0, 0), and the higher y wins. With y 2, (1, 2, 0) wins over (-1, 2, 0).
		mesh.vertices = new[] { new Vector3(-1, 0, 0), new Vector3(-1, 2, 0), new Vector3(0, -1, 3), new Vector3(1, 2, 0), new Vector3(1, 0, 0), new Vector3(-1, 2, 0) };
		Assert.Equal(nearest, CalculatorHelper.NearestVertice(mesh, value, axis).ToString());
	}

	[Theory]
	[InlineData(1499, 900, 0, false)]
	[InlineData(1500, 1000, 101, false)]
	[InlineData(1500, 1000, 100, true)]
	public void ItemsToBuyAreOfferedWithCoinsAndPlayTime(int coins, int playTime, int lastNotify, bool shown)
	{
		Game.Start();
		Profile.TotalCoins = coins;
		Profile.PlayTime = (ulong)playTime;
		Profile.LastNotifyItemsToBuy = (ulong)lastNotify;
		Assert.Equal(shown, Alert.NotifyItemsToBuy());
		// Showing stores the current play time as the last notice, and not showing leaves it
		// unchanged.
		Assert.Equal(shown ? (ulong)playTime : (ulong)lastNotify, Profile.LastNotifyItemsToBuy);
		// Answering No logs "Alert EXIT" only when the notice was shown.
		Assert.Equal(shown, Game.Do("alert No").Contains("Alert EXIT"));
	}
}
