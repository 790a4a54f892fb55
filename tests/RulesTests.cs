/*
 * Unit checks of Distribution's weighted pick and update strings, and of Profile's encrypt-decrypt
 * round trip.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class RulesTests
{
	[Fact]
	public void SortPicksByWeightAndNothingPastTheTotal()
	{
		// A fixed seed makes the 2000 draws repeatable.
		UnityEngine.Random.seed = 7;
		Distribution d = new Distribution();
		d.Add("A", 30);
		d.Add("B", 50);
		Dictionary<string, int> counts = new Dictionary<string, int> { { "A", 0 }, { "B", 0 }, { "none", 0 } };
		for (int i = 0; i < 2000; i++)
			counts[d.Sort() ?? "none"]++;
		// The ranges center on 600, 1000 and 400: weights 30 and 50 out of a total of 100, the
		// other 20 giving null.
		Assert.InRange(counts["A"], 540, 660);
		Assert.InRange(counts["B"], 930, 1070);
		Assert.InRange(counts["none"], 340, 460);
	}

	[Theory]
	[InlineData(10, "=5", 5)]
	[InlineData(10, "+5", 15)]
	[InlineData(10, "-5", 5)]
	[InlineData(10, "-15", 0)]
	[InlineData(null, "+5", 5)]
	[InlineData(null, "-5", 0)]
	[InlineData(10, "five", 10)]
	public void UpdateSetsAddsOrTakesOff(int? start, string update, int expected)
	{
		Distribution d = new Distribution();
		if (start.HasValue)
			d.Add("A", start.Value);
		// A missing key counts as 0, and a result below 0 stays at 0.
		d.Update("A", update);
		Assert.Equal(expected, d.Value("A"));
	}

	[Theory]
	[InlineData("")]
	[InlineData("0123456789abcdef")]
	[InlineData("<ProfileData><totalCoins>1500</totalCoins><name>Žofie ✓</name></ProfileData>")]
	public void EncryptThenDecryptGivesTheTextBack(string text)
	{
		string encrypted = Profile.Encrypt(text);
		// The Base64 text decodes to whole 16-byte blocks, and the plain field name must not show
		// through.
		Assert.Equal(0, Convert.FromBase64String(encrypted).Length % 16);
		Assert.DoesNotContain("totalCoins", encrypted);
		Assert.Equal(text, Profile.Decrypt(encrypted));
	}
}
