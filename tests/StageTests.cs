/*
 * Drives stage 1 with key, touch, part, call and wait commands. Each test then reads the built
 * objects or counts printed log lines to pin down the stage's behaviour. Running, jumping,
 * attacking, taking damage, pausing, the tutorial triggers and the closing lid are covered.
 * Several tests wait over spans longer than their timers so that later states can be checked. Each
 * test starts by loading its scene again.
 */
using UnityEngine;
using Xunit;

public class StageTests : Session
{
	[Fact]
	public void ArrowsMoveAndTurnThePlayerAndTheCameraLeadsIt()
	{
		Run("scene 1", "key RightArrow 60");
		Player player = Get<Player>("Player");
		Transform camera = Named("Camera").transform;
		// Sixty presses leave axisXFactor at 60; the next test shows it capped at 100 after 150.
		Assert.Equal(60f, player.axisXFactor);
		Assert.Equal(100f, player.m_rigidbody2D.velocity.x);
		Assert.Equal(Vector3.zero.ToString(), player.transform.localEulerAngles.ToString());
		Assert.Equal(50f, camera.position.y);
		// The expected lead works out as follows: 100/60 is about 1.667 and 59*0.005 is 0.295, so
		// the camera sits about 1.372 behind the player.
		Assert.Equal(player.transform.position.x - 100f / 60 + 59 * 0.005f, camera.position.x, 0.01);

		Run("key LeftArrow");
		Assert.Equal(-100f, player.m_rigidbody2D.velocity.x);
		Assert.Equal(-1f, player.transform.right.x, 0.001);
	}

	[Fact]
	public void TheLeadStopsAtHundredAndTheCameraAtMaxX()
	{
		Run("scene 1", "key RightArrow 150");
		Assert.Equal(100f, Get<Player>("Player").axisXFactor);

		// MaxX is set on the component directly, and one more press clamps the camera's local x to
		// it.
		Get<CameraMoveController>("Script").MaxX = 10f;
		Run("key RightArrow");
		Assert.Equal(10f, Named("Camera").transform.localPosition.x);
	}

	[Fact]
	public void SpaceJumpsOnceUntilTheGroundIsTouched()
	{
		string output = Run("scene 1", "key Space", "wait 0.1", "key Space");
		Rigidbody2D body = Get<Rigidbody2D>("Player");
		// The second Space while airborne logs no second Jump, so only one jump is allowed until
		// landing.
		Assert.Equal(1, Count(output, "Jump"));
		Assert.Equal(0.01f, body.velocity.y, 0.0001);

		// One ground touch logs ground* once and allows exactly one more jump.
		output = Run("touch Player Ground", "wait 0.1", "key Space");
		Assert.Equal(1, Count(output, "ground*"));
		Assert.Equal(1, Count(output, "Jump"));
		Assert.Equal(0.01f, body.velocity.y, 0.0001);
	}

	[Fact]
	public void ZAttacksForFourTenthsOfASecond()
	{
		// Eleven Z presses give a single Attack log and one sound, so presses during an attack are
		// ignored.
		string output = Run("scene 1", "key Z 10", "wait 0.1", "key Z");
		UI2DSprite sprite = Get<UI2DSprite>("Player");
		Assert.Equal(1, Count(output, "Attack"));
		Assert.Equal(1, Count(output, "Player: PlayOneShot Attack"));
		Assert.True(Named("AttackCollider").activeSelf);
		Assert.True(Get<Animator>("Player").GetBool("isAttack"));
		Assert.Equal((184, 201), (sprite.width, sprite.height));

		// After 0.35 s of waiting in total, the collider, the animator flag and the enlarged
		// sprite size have all been reset.
		Run("wait 0.25");
		Assert.False(Named("AttackCollider").activeSelf);
		Assert.False(Get<Animator>("Player").GetBool("isAttack"));
		Assert.Equal((128, 170), (sprite.width, sprite.height));
	}

	[Fact]
	public void TheNoteFollowsThePlayerItHasFound()
	{
		Run("scene 1", "wait 0.1", "touch Player Find", "wait 1");
		Transform note = Named("MusicNote").transform;
		Assert.Equal(299f, note.position.x, 0.05);

		// The note stays at 299 after the parting, so it does not drift back once it has found the
		// player.
		Run("part Player Find", "wait 1");
		Assert.Equal(299f, note.position.x, 0.05);
	}

	[Fact]
	public void TouchedEnemiesFadeAndDieOnce()
	{
		// Contacts are sent in both directions. The spider's collider turns off and its alpha
		// tween starts, which stops it from being hit twice.
		Run("scene 1", "wait 0.1", "touch Player Spider", "touch Spider Player", "wait 0.5");
		Assert.True(Get<TweenAlpha>("Spider").enabled);
		Assert.False(Get<BoxCollider2D>("Spider").enabled);
		Assert.True(Get<UI2DSprite>("Spider").color.a < 1f);

		// The spider is gone 0.6 s later, and the note is destroyed after a further 0.5 s.
		Run("touch Player MusicNote", "wait 0.6");
		Assert.Null(Named("Spider"));
		Run("wait 0.5");
		Assert.Null(Named("MusicNote"));
	}

	[Fact]
	public void AnAttackFadesTheMagadamaThatItsMenuWired()
	{
		// Touching the attack collider alone does not start the fade; only a real Z attack removes
		// the Magadama.
		Run("scene 1", "call Magadama SetTweenFinishMethod", "touch AttackCollider Magadama", "wait 0.2");
		Assert.False(Get<TweenAlpha>("Magadama").enabled);

		Run("key Z", "wait 1.2");
		Assert.Null(Named("Magadama"));
	}

	[Fact]
	public void ThreeHitsEndTheGame()
	{
		// Taking damage blocks the jump and pushes the player back at -1.3 in x. Hearts go out in
		// order 0, 1, 2 at about one-second intervals.
		string output = Run("scene 1", "wait 0.1", "touch Player DamageObject", "wait 0.1", "key RightArrow 10", "key Space");
		Rigidbody2D body = Get<Rigidbody2D>("Player");
		Assert.Equal(1, Count(output, "DamageSE: PlayOneShot Damage"));
		Assert.Equal(0, Count(output, "Jump"));
		Assert.False(Named("Heart0").activeSelf);
		Assert.True(Named("Heart1").activeSelf);
		Assert.Equal(-1.3f, body.velocity.x, 0.001);

		output = Run("wait 1");
		Assert.Equal(1, Count(output, "DamageSE: PlayOneShot Damage"));
		Assert.False(Named("Heart1").activeSelf);

		// The third loss of a heart ends the game: music changes, control stops, the pause button
		// hides and the death background plays.
		output = Run("wait 1");
		HPManager hp = Get<HPManager>("Script");
		Assert.Equal(1, Count(output, "GameOver"));
		Assert.False(Named("Heart2").activeSelf);
		Assert.True(hp.isGameOver);
		Assert.Equal(0f, hp._EyeBGM.volume);
		Assert.Equal("GameOver", hp._BGM.clip.name);
		Assert.False(hp._BGM.isPlaying);
		Assert.False(Get<PlayerController>("Script").enabled);
		Assert.False(Named("PauseButton").activeSelf);
		Assert.True(Get<Animator>("Player").GetBool("isDead"));
		Assert.True(Named("DeathBackground").activeSelf);
		Assert.Contains("DeathBackground: Play Death", output);
	}

	[Fact]
	public void AfterTheDeathFadeAnyKeyGoesHomeAndTheGameOverMusicPlays()
	{
		// A key pressed right after GameOver leaves stage 1 loaded, so the return home waits until
		// after the fade.
		Run("scene 1", "wait 0.1", "call Script GameOver", "key A");
		Assert.Equal("1", Application.loadedLevelName);

		string output = Run("wait 6");
		Assert.Contains("BGM: Play GameOver", output);
		Run("key A");
		Assert.Equal("HomeScene", Application.loadedLevelName);
	}

	[Fact]
	public void ReturnPausesAndResumesButNotAfterGameOver()
	{
		Run("scene 1", "wait 1", "key Return");
		float height = Get<Lid>("Lid").lethargy_level;
		Assert.True(Named("PauseBackground").activeSelf);
		Assert.True(Named("PauseTitle").activeSelf);
		Assert.Equal(0f, Time.timeScale);

		Run("key RightArrow 30", "wait 1");
		Assert.Equal(height, Get<Lid>("Lid").lethargy_level);
		Assert.Equal(0f, Named("Player").transform.position.x);

		// After GameOver, Return neither opens the pause screen nor stops time.
		Run("key Return", "call Script GameOver", "wait 0.1", "key Return");
		Assert.False(Named("PauseBackground").activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TutorialTriggersStepThroughTheLabel()
	{
		Run("scene 1", "wait 0.1");
		UILabel label = Get<UILabel>("TutorialLabel");
		Assert.Equal("左右矢印キーで方向移動", label.text);

		Run("touch Player Tutorial1", "wait 0.1");
		Assert.Equal("スペースキーでジャンプ", label.text);
		Assert.Null(Named("Tutorial1"));

		// Triggers 2 to 7 end with the label disabled, and trigger 8 destroys it.
		for (int i = 2; i <= 7; i++) Run("touch Player Tutorial" + i, "wait 0.1");
		Assert.False(label.enabled);
		Run("touch Player Tutorial8", "wait 0.1");
		Assert.Null(Named("TutorialLabel"));
	}

	[Fact]
	public void TheLidClosesTenASecond()
	{
		// After ten seconds, lethargy_level is about 500 and the sprite height is 499.
		Run("scene 1", "wait 10");
		UI2DSprite lid = Get<UI2DSprite>("Lid");
		Assert.Equal(900, lid.width);
		Assert.Equal(500f, Get<Lid>("Lid").lethargy_level, 0.1);
		Assert.Equal(499, lid.height);
	}
}
