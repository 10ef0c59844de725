/*
 * Checks boundary cases: the split of an end-screen touch, the enemy bonus at the edges of each
 * level band, and the nitro range. Each case sets GameManager fields before loading the scene, so
 * the level reads them at start.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, where a fault would hide.</summary>
public class RuleTests : Play {
	[Fact]
	public void ATouchOnTheExactMiddleOfAnEndScreenDoesNothingAndTheRightHalfReloads() {
		// The touch at 400 lands on the exact middle and is ignored, so only the scene's first
		// load is counted; 700 is in the right half and reloads.
		Run("load Race", "wait 0.1", "key escape", "wait 3.1", "touch 400");
		Assert.Equal(1, Loads("Race"));
		Run("touch 700");
		Assert.Equal(2, Loads("Race"));
		Run("load Flies", "wait 1.1", "send easy hit_water", "wait 2.1", "touch 400");
		Assert.Equal(1, Loads("Flies"));
		Run("touch 700");
		Assert.Equal(2, Loads("Flies"));
	}

	/// <summary>
	/// The trailing newline stops one scene name from matching a longer name that starts with it,
	/// and the split yields one more piece than there are matches.
	/// </summary>
	int Loads(string scene) => Printed.Split("LoadLevel: " + scene + System.Environment.NewLine).Length - 1;

	/// <summary>
	/// Rows pair the band edges: 4 and 11 fall in different bands with bonuses 4 and 8, 12 and 19
	/// give 12 and 16, while 3 and 20 lie outside every band and add none.
	/// </summary>
	[Theory]
	[InlineData(3, 0)]
	[InlineData(4, 4)]
	[InlineData(11, 8)]
	[InlineData(12, 12)]
	[InlineData(19, 16)]
	[InlineData(20, 0)]
	public void EnemiesGetTheBonusOfTheLevelsBand(int level, int bonus) {
		GameManager.me.inlevel = level;
		Run("load Flies", "wait 1.1");
		// The three base enemies plus the band's bonus all carry the Boss tag.
		Assert.Equal(3 + bonus, GameObject.FindGameObjectsWithTag("Boss").Length);
	}

	/// <summary>
	/// Nitro 0 and 9 lie outside 1 to 8 and keep the drivetrain's own durability, 10 here, while
	/// nitro 8 is copied over.
	/// </summary>
	[Theory]
	[InlineData(0, 10)]
	[InlineData(8, 8)]
	[InlineData(9, 10)]
	public void NitroDurabilityIsTheNitroLevelFrom1To8AndOtherwiseLeftAlone(int nitro, float durability) {
		GameManager.me.car[0].nitro = nitro;
		Run("load Race", "wait 0.1");
		Assert.Equal(durability, Find("car").GetComponent<IRDSDrivetrain>().nitroBoostDurability);
	}
}
