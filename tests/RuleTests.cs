// Rules the game rests on: level and zone unlocking, the next-level number, the replay count.
using UnityEngine;
using Xunit;

public class RuleTests : Play
{
	[Fact]
	public void OnlyFirstZoneAndLevelStartUnlockedAndNextLevelNeedsUnlocking()
	{
		LevelController l_levels = Tagged<LevelController>("LevelController");
		Assert.True(l_levels.IsZoneUnlocked(1));
		Assert.False(l_levels.IsZoneUnlocked(2));
		Assert.True(l_levels.IsLevelUnlocked(1));
		// -1 while the following level is still locked.
		Assert.Equal(-1, l_levels.GetNextLevelNum());
		l_levels.UnlockNextLevel();
		Assert.Equal(2, l_levels.GetNextLevelNum());
		l_levels.m_currentLevelNum = 20;
		l_levels.UnlockNextLevel();
		// Unlocking from level 20 does not open a level 21.
		Assert.False(l_levels.IsLevelUnlocked(21));
		Assert.Equal(-1, l_levels.GetNextLevelNum());
		l_levels.m_currentZone = 2;
		// Statuses are reloaded for the new zone, so level 2 unlocked in zone 1 does not carry
		// over.
		l_levels.GetAllLevelStatus();
		Assert.False(l_levels.IsLevelUnlocked(2));
	}

	[Fact]
	public void ReplaysOfTheSameSceneInARowMakeThePlayerStuckUntilReset()
	{
		ConstantObj l_constant = Tagged<ConstantObj>("ConstantObj");
		l_constant.IncReplyBtnHits("zone1level2");
		l_constant.IncReplyBtnHits("zone1level2");
		// A different scene name, even an empty one, breaks the run; after it, only the third
		// replay in a row makes the player stuck.
		l_constant.IncReplyBtnHits("");
		l_constant.IncReplyBtnHits("zone1level2");
		l_constant.IncReplyBtnHits("zone1level2");
		Assert.False(l_constant.IsPlayerStuck());
		l_constant.IncReplyBtnHits("zone1level2");
		Assert.True(l_constant.IsPlayerStuck());
		l_constant.ResetIsPlayerStuck();
		Assert.False(l_constant.IsPlayerStuck());
	}
}
