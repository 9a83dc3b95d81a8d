// What the level objects do: hazards, moving parts, blast mode, cameras and layout.
using System;
using UnityEngine;
using Xunit;

public class ObjectTests : Play
{
	static Vector3 Position(string a_name)
	{
		return Find(a_name).transform.position;
	}

	[Fact]
	public void CrusherClosesAndCrushesATouchingPlayer()
	{
		Start(2);
		Run("wait 3.5");
		// After 3.5 s the crusher's top has closed down to y 1.5.
		Assert.Equal(1.5f, Position("crushertop").y, 3);
		Run("hit crusher", "enter crusher", "wait 2.1");
		Assert.False(Shown("player"));
		Assert.Contains("Effect: pfxcrushed plays", Output());
		Assert.Equal("Try Again", Text("comment"));
	}

	[Fact]
	public void HammerKnocksThePlayer()
	{
		Start(2);
		Run("hit hammer");
		// Both vectors are compared through ToString, so the check uses their printed form.
		Assert.Equal(new Vector3(0, 3.5f, 3.5f).ToString(), Find("player").rigidbody.velocity.ToString());
		string l_output = Output();
		Assert.Contains("Sound: sfx-hammer plays", l_output);
		Assert.Contains("Effect: pfxbumped plays", l_output);
	}

	[Fact]
	public void PlayerHittingTheExplodingObjectSetsItOff()
	{
		Start(2);
		Run("enter exploder", "hit exploder");
		Assert.True(Find("player").rigidbody.velocity.x > 10.0f);
		Assert.Contains("Sound: sfx-explode plays", Output());
		Assert.Null(Find("exploder"));
		Assert.NotNull(Find("explosion(Clone)"));
	}

	[Fact]
	public void SentryGunTurnsToThePlayerAndFires()
	{
		Start(2);
		Run("wait 2");
		Assert.True(Vector3.Angle(Find("sentry").transform.forward, Vector3.back) < 10.0f);
		GameObject l_bullet = Find("projectile(Clone)");
		Assert.True(l_bullet.rigidbody.velocity.z < -99.0f);
		Assert.Contains("Sound: sfx-cannon plays", Output());
		Run("hit projectile(Clone)");
		Assert.Contains("Effect: pfxprojectile plays", Output());
	}

	[Fact]
	public void ElevatorSliderRotatorFaderAndSpawnerMove()
	{
		Start(2);
		Vector3 l_forward = Find("rotator").transform.forward;
		Run("enter elevatortrigger", "hit fader", "wait 1.6");
		Assert.False(Shown("fader"));
		Assert.False(Find("fader").collider.enabled);
		Run("wait 1.6");
		Assert.True(Shown("fader"));
		Assert.True(Position("elevator").y > 1.0f);
		Assert.Contains("Sound: sfx-elevatorready plays", Output());
		// By 3.2 s the spawner has made exactly one crate.
		Assert.Single(Engine.Objects.FindAll(a_obj => a_obj.name == "crate(Clone)"));
		Run("wait 1");
		// After 4.2 s the slider rests at x 11, and the elevator is back at 0 by 8.2 s.
		Assert.Equal(11.0f, Position("sliderblock").x, 3);
		Assert.True(Vector3.Angle(l_forward, Find("rotator").transform.forward) > 50.0f);
		Run("wait 4");
		Assert.Equal(0.0f, Position("elevator").y, 3);
	}

	[Fact]
	public void NonLoopingPunchesPunchAgain()
	{
		Start(2);
		Transform l_replay = Tagged<UIResults>("UIResults").m_btnReply.transform;
		// The punch and the replay button swell move over time. Twenty samples 0.05 s apart catch
		// their largest displacement over one second.
		Run("enter reset", "wait 4.2");
		float l_reach = 0.0f;
		float l_swell = 0.0f;
		for(int i = 0; i < 20; i++)
		{
			Run("wait 0.05");
			l_reach = Math.Max(l_reach, Math.Abs(Position("punch").y));
			l_swell = Math.Max(l_swell, Math.Abs(l_replay.localScale.x - 1.0f));
		}
		Assert.True(l_reach > 0.1f);
		Assert.True(l_swell > 0.1f);
	}

	[Fact]
	public void WindPushesThePlayerAndBodiesInIt()
	{
		Start(2);
		// The second name is the body that enters the wind. Here it is the spawned crate, not the
		// player.
		Run("wait 2.1", "enter wind", "enter wind crate(Clone)", "wait 0.3");
		Assert.True(Find("player").rigidbody.velocity.z > 1.0f);
		Assert.True(Find("crate(Clone)").rigidbody.velocity.z > 1.0f);
	}

	[Fact]
	public void LastBlastObjectFallingShowsTheResultsAsPassed()
	{
		Start(2);
		// Results appear between 0.9 and 1.1 s after the last blast object falls, and the level
		// counts as passed.
		Run("hit blastcontroller blast1", "wait 0.9");
		Assert.False(Shown("results"));
		Run("wait 0.2");
		Assert.True(Shown("results"));
		Assert.True(Tagged<LevelController>("LevelController").IsLevelUnlocked(3));
	}

	[Fact]
	public void CamerasFollowAndDriftAndUiSitsAtTheScreenEdge()
	{
		Start();
		Vector3 l_camera = Position("bgcamera");
		Run("wait 1");
		Assert.NotEqual(l_camera.ToString(), Position("bgcamera").ToString());
		Start(2);
		Run("hit floor", "swipe 300 200", "wait 0.5");
		// The follow camera keeps an offset of (0, 3, -10) from the player.
		Assert.Equal((Position("player") + new Vector3(0, 3, -10)).ToString(), Position("followcam").ToString());
		Assert.Equal(new Vector3(6.5625f, 4.0625f, 0).ToString(), Position("pause").ToString());
	}
}
