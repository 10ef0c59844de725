/*
 * Finishes a race with escape, then calls Program.Start again on the same prefs file and checks
 * that money and the first level's best score of 120 are read back.
 */
using Xunit;

public class ProgressTests : Play {
	[Fact]
	public void WhatTheRaceFinishSavesIsThereWhenTheGameStartsAnew() {
		Run("load Race", "wait 0.1", "move car 0 0 120", "wait 0.1", "key escape", "wait 1.5");
		Assert.Equal(120, GameManager.me.money);
		Program.Start(prefs);
		Assert.Equal(120, GameManager.me.money);
		Assert.Equal(120, GameManager.me.lvl[0]);
	}
}
