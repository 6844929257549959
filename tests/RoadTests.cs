/*
 * Drives the stage scenes through host command lines and checks how the managers wired in Scenes
 * handle road turns, stage clears, the boss reveal and eye blinks. Each test loads a scene and
 * waits a few frames so that Awake and Start run. It then calls manager methods by name and
 * asserts on active flags, component fields and the printed text that Run returns. Times are waits
 * of 60 frames per second. BossKodomoManager.isBoss is static and survives scene loads, so the
 * clear test sets it first to see it reset.
 */
using UnityEngine;
using Xunit;

public class RoadTests : Session
{
	[Fact]
	public void EachUpRoadTurnsTheRoadAndMovesOnToTheNextObjects()
	{
		// "wait 0.1" is 6 frames, enough for every manager's Awake and Start; the assertions then
		// show only the first root left active.
		Run("scene 1", "wait 0.1");
		Assert.True(Named("Objects0").activeSelf);
		Assert.False(Named("Objects1").activeSelf);

		string output = Run("call Script upRoad");
		Transform eyeBall = Named("EyeBall").transform;
		Assert.Equal(1, Get<RoadManager>("Script").getRoadType());
		Assert.Equal(1, Count(output, "moveEye"));
		Assert.False(Named("Road").activeSelf);
		Assert.True(Named("RoadReverse").activeSelf);
		Assert.False(Named("RoadReverse0").activeSelf);
		// The visible child of the reversed road follows the step count: step 1 shows RoadReverse1
		// and hides RoadReverse0.
		Assert.True(Named("RoadReverse1").activeSelf);
		Assert.False(Named("Objects0").activeSelf);
		Assert.True(Named("Objects1").activeSelf);
		// Each upRoad scales the eye by 1.3: 1.3 after one call, then 1.3 × 1.3 = 1.69 after two.
		Assert.Equal(1.3f, eyeBall.localScale.x, 0.001);
		Assert.Equal(-20f, eyeBall.localPosition.y);
		Assert.Equal(0.2f, eyeBall.GetComponent<UI2DSprite>().color.a, 0.001);

		Run("call Script upRoad");
		Assert.True(Named("Road").activeSelf);
		Assert.False(Named("RoadReverse").activeSelf);
		// The second upRoad swaps back to the forward road and moves on to index 2 for both the
		// road child and the object root.
		Assert.False(Named("Road1").activeSelf);
		Assert.True(Named("Road2").activeSelf);
		Assert.True(Named("Objects2").activeSelf);
		Assert.Equal(1.69f, eyeBall.localScale.x, 0.001);
	}

	[Fact]
	public void TheFourthUpRoadClearsTheStageAndTheNextOneLoads()
	{
		// Set to true first, so the test can see the stage clear reset it to false.
		BossKodomoManager.isBoss = true;
		string output = Run("scene 1", "wait 0.1", "call Script upRoad", "call Script upRoad", "call Script upRoad", "call Script upRoad");
		GameObject player = Named("Player");
		Assert.Equal(1, Count(output, "Clear"));
		Assert.False(BossKodomoManager.isBoss);
		Assert.False(Get<PlayerController>("Script").enabled);
		Assert.False(Get<CameraMoveController>("Script").enabled);
		Assert.True(Get<EyeManager>("Script").isGoal);
		Assert.True(Named("GoalLight").activeSelf);
		Assert.False(Named("Objects3").activeSelf);
		Assert.False(player.GetComponent<Player>().enabled);
		// At the clear, the player's move tween is already running while Player itself is
		// disabled.
		Assert.True(player.GetComponent<TweenPosition>().enabled);

		Run("wait 0.1");
		Assert.Null(player.GetComponent<Rigidbody2D>());
		Run("wait 1");
		Assert.True(player.GetComponent<TweenAlpha>().enabled);
		Assert.True(player.GetComponent<TweenRotation>().enabled);
		Vector3 start = player.transform.localPosition;
		Run("wait 1");
		// One more second of the fade and turn leaves the player about 50 units (within 0.5) from
		// where it was, and to its left.
		Assert.Equal(50f, MyMath.Distance(start, player.transform.localPosition), 0.5);
		Assert.True(player.transform.localPosition.x < start.x);

		// The time since the clear is 0.1 + 1 + 1 + 2.4 = 4.5 s. The load requested in that span
		// happens at the end of its frame, so scene "2" is current now.
		Run("wait 2.4");
		Assert.Equal("2", Application.loadedLevelName);
		// Scene "2" clears the same way: four upRoads, then the same 4.5 s, lead to "BossScene".
		Run("wait 0.1", "call Script upRoad", "call Script upRoad", "call Script upRoad", "call Script upRoad", "wait 4.5");
		Assert.Equal("BossScene", Application.loadedLevelName);
	}

	[Fact]
	public void TheBossStageRevealsTheBossInsteadOfClearing()
	{
		string output = Run("scene BossScene", "wait 0.1", "call Script upRoad", "call Script upRoad", "call Script upRoad", "call Script upRoad");
		Assert.True(BossKodomoManager.isBoss);
		Assert.Equal(0, Count(output, "Clear"));
		// Five moveEye lines: one from the eye's start during "wait 0.1", plus one for each of the
		// four upRoads.
		Assert.Equal(5, Count(output, "moveEye"));
		Assert.False(Get<UI2DSprite>("Boss").enabled);
		Assert.True(Named("BossKodomo").activeSelf);
		Assert.True(Get<PlayerController>("Script").enabled);

		// SceneMove asks for a load, and the following frames let it happen, so "EndRoll" is
		// current.
		Run("call Script SceneMove", "wait 0.1");
		Assert.Equal("EndRoll", Application.loadedLevelName);
	}

	[Fact]
	public void TheEyeBlinksEveryTenSeconds()
	{
		string output = Run("scene 1", "wait 0.1");
		Assert.Equal(1, Count(output, "moveEye"));
		Assert.Contains("EyeBGM: Play Eye", output);
		Assert.True(Get<TweenRotation>("OpenEye0").enabled);
		Assert.True(Get<TweenPosition>("OpenEye0").enabled);
		Assert.True(Get<TweenRotation>("OpenEye2").enabled);

		// Half a second after the eye starts moving it ends (moveEyeEND), and CloseEye stays
		// hidden.
		output = Run("wait 0.5");
		Transform lid = Named("OpenEye0").transform;
		Assert.Equal(1, Count(output, "moveEyeEND"));
		Assert.False(Named("CloseEye").activeSelf);
		Vector3 closed = lid.localEulerAngles;
		Run("wait 0.5");
		// Between 0.5 s and 1 s the lid angle falls below its earlier value, and by then its
		// rotation tween has stopped.
		Assert.True(lid.localEulerAngles.z < closed.z);
		Assert.False(Get<TweenRotation>("OpenEye0").enabled);

		// The 9 s wait brings the total to about 10 s, which yields exactly one more moveEye: the
		// blink period.
		output = Run("wait 9");
		Assert.Equal(1, Count(output, "moveEye"));
	}

	[Fact]
	public void TheEyeStopsOnceTheGoalIsReached()
	{
		Run("scene BossScene", "wait 0.1");
		// Setting isGoal directly is enough to stop the blinks: a 10 s wait then prints no
		// moveEye.
		Get<EyeManager>("Script").isGoal = true;
		Assert.Equal(0, Count(Run("wait 10"), "moveEye"));
	}

	[Fact]
	public void EditorMenusSortTheMonstersAndWireTheMagadamaFade()
	{
		Run("scene 1", "call Monsters MonsterSetUp", "call Magadama SetTweenFinishMethod");
		// Lane2 sends Monster1 under Objects1 and lane4 sends Monster2 under Objects3, leaving
		// Monsters with no children.
		Assert.Same(Named("Objects1").transform, Named("Monster1").transform.parent);
		Assert.Same(Named("Objects3").transform, Named("Monster2").transform.parent);
		Assert.Equal(0, Named("Monsters").transform.childCount);
		TweenAlpha fade = Get<TweenAlpha>("Magadama");
		// SetTweenFinishMethod leaves Magadama's fade running from 1 to 0, with exactly one
		// callback on its finish list.
		Assert.Equal((1f, 0f), (fade.from, fade.to));
		Assert.Single(fade.onFinished);
	}
}
