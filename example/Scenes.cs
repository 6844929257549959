// Stands in for the scene files: builds each scene's objects in code and sets the fields the editor would wire.
using System;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Engine.Load clears every object list before calling this, so each build starts from an empty
	/// scene. "HomeScene" and "EndRoll" share the title layout, "1", "2" and "BossScene" share the
	/// standard stage, and "Selrozo" gets the stage with its own controllers.
	/// </summary>
	public static void Build(string name)
	{
		Console.WriteLine("scene " + name);
		switch (name)
		{
			case "HomeScene": case "EndRoll": Title(); break;
			case "1": case "2": case "BossScene": Stage(false); break;
			case "Selrozo": Stage(true); break;
			default: Console.WriteLine("no such scene"); break;
		}
	}

	/// <summary>
	/// The GameObject constructor registers the object with the engine. Make then parents it, tags
	/// it and adds the components in the order given; a null tag keeps the default.
	/// </summary>
	static GameObject Make(string name, GameObject parent, string tag, params Type[] types)
	{
		GameObject o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		if (tag != null) o.tag = tag;
		foreach (Type type in types) o.AddComponent(type);
		return o;
	}

	/// <summary>
	/// Returns its argument, so it can wrap Make in one expression. Children of a hidden object are
	/// also inactive in the hierarchy.
	/// </summary>
	static GameObject Hidden(GameObject o) { o.SetActive(false); return o; }

	/// <summary>
	/// Disables the first T on the object and returns it, so its fields can be set inline; this
	/// throws NullReferenceException if the object has no T.
	/// </summary>
	static T Off<T>(GameObject o) where T : Behaviour { T c = o.GetComponent<T>(); c.enabled = false; return c; }

	/// <summary>
	/// Trigger colliders make Engine.Physics send OnTrigger messages for contacts with this object,
	/// instead of OnCollisionEnter2D.
	/// </summary>
	static Collider2D Trigger(GameObject o) { Collider2D c = o.GetComponent<Collider2D>(); c.isTrigger = true; return c; }

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static AudioSource Sound(string name, string clip)
	{
		AudioSource source = Make(name, null, null, typeof(AudioSource)).GetComponent<AudioSource>();
		// A null clip name leaves the source with no clip, which its Play and Stop lines report as
		// "no clip".
		source.clip = clip == null ? null : Clip(clip);
		return source;
	}

	static void Title()
	{
		// The title has a single object, and its HomeButtonManager plays clicks through the
		// UIPlaySound on that same object.
		GameObject title = Make("Title", null, null, typeof(HomeButtonManager), typeof(UIPlaySound));
		title.GetComponent<UIPlaySound>().audioClip = Clip("Click");
		title.GetComponent<HomeButtonManager>()._Sound = title.GetComponent<UIPlaySound>();
	}

	// An enemy with a trigger collider and a fade (TweenAlpha, off) that its manager starts.
	static GameObject Enemy(string name, GameObject parent, Type manager, Type collider, float x)
	{
		GameObject o = Make(name, parent, null, manager, collider, typeof(UI2DSprite), typeof(TweenAlpha));
		// The x positions 200, 300 and 400 keep the three enemies apart under the same root.
		o.transform.localPosition = new Vector3(x, 0);
		Trigger(o);
		Off<TweenAlpha>(o);
		return o;
	}

	/// <summary>
	/// Only to is set, so the fade runs from the field's starting alpha down to 0. The callback
	/// goes on onFinished, so it runs when the fade completes, once something plays the tween.
	/// </summary>
	static void FadeOutThen(GameObject o, EventDelegate.Callback death)
	{
		o.GetComponent<TweenAlpha>().to = 0f;
		EventDelegate.Add(o.GetComponent<TweenAlpha>().onFinished, death);
	}

	static void Stage(bool selrozo)
	{
		// Every stage manager sits on the one Script object, so "call Script ..." and GetComponent
		// on Script reach all of them.
		GameObject script = Make("Script", null, null, typeof(HPManager), typeof(RoadManager), typeof(PlayerController),
			typeof(CameraMoveController), typeof(EyeManager), typeof(PauseManager));

		// The player is tagged "Player". Its three tweens start disabled and run only when played:
		// a move to y 200, a fade to alpha 0 and a full 360° turn.
		GameObject player = Make("Player", null, "Player", typeof(Player), typeof(Rigidbody2D), typeof(Animator), typeof(AudioSource),
			typeof(UI2DSprite), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(TweenPosition), typeof(TweenAlpha), typeof(TweenRotation));
		player.GetComponent<Player>()._Attack = Clip("Attack");
		player.GetComponent<UI2DSprite>().SetDimensions(128, 170);
		Off<TweenPosition>(player).to = new Vector3(0, 200);
		Off<TweenAlpha>(player).to = 0f;
		Off<TweenRotation>(player).to = new Vector3(0, 0, 360);
		// The attack collider is a hidden child trigger, so it produces contacts only while
		// something activates it.
		GameObject attack = Hidden(Make("AttackCollider", player, "AttackCollider", typeof(BoxCollider2D)));
		Trigger(attack);

		// The camera starts 50 above the origin.
		GameObject camera = Make("Camera", null, null);
		camera.transform.localPosition = new Vector3(0, 50);
		GameObject hp = Make("HP", null, null);
		// Three heart children under HP are what HPManager reaches through m_HpParentTransform.
		for (int i = 0; i < 3; i++) Make("Heart" + i, hp, null);
		// The stage music uses "Stage", the eye music uses "Eye", and the damage source has no
		// clip of its own; _DamageClip supplies the damage sound.
		AudioSource bgm = Sound("BGM", "Stage"), eyeBgm = Sound("EyeBGM", "Eye"), damageSe = Sound("DamageSE", null);
		GameObject pauseButton = Make("PauseButton", null, null, typeof(UIButton));
		GameObject pauseBackground = Hidden(Make("PauseBackground", null, null)), pauseTitle = Hidden(Make("PauseTitle", null, null));

		// The death screen starts hidden as fully transparent black. Its fade starts at 0, keeps
		// the field's default target, and calls DeathManager.FadeIn when it finishes.
		GameObject death = Hidden(Make("DeathBackground", null, null, typeof(AudioSource), typeof(UI2DSprite), typeof(TweenAlpha), typeof(DeathManager)));
		death.GetComponent<AudioSource>().clip = Clip("Death");
		death.GetComponent<UI2DSprite>().color = new Color(0, 0, 0, 0);
		death.GetComponent<TweenAlpha>().from = 0f;
		EventDelegate.Add(death.GetComponent<TweenAlpha>().onFinished, death.GetComponent<DeathManager>().FadeIn);
		death.GetComponent<DeathManager>().m_HPManager = script.GetComponent<HPManager>();

		// Road and RoadReverse each get four children numbered 0 to 3. Only the forward set starts
		// visible; the tests expect upRoad to swap the two sets and pick the child by step.
		GameObject road = Make("Road", null, null), roadReverse = Hidden(Make("RoadReverse", null, null));
		for (int i = 0; i < 4; i++)
		{
			Make("Road" + i, road, null);
			Make("RoadReverse" + i, roadReverse, null);
		}
		GameObject eyeBall = Make("EyeBall", null, null, typeof(UI2DSprite));
		// The eye ball starts white and fully transparent.
		eyeBall.GetComponent<UI2DSprite>().color = new Color(1, 1, 1, 0);
		GameObject openEye = Make("OpenEye", null, null), closeEye = Make("CloseEye", null, null);
		// Lid OpenEye0 can both turn and move, OpenEye2 only turns, and OpenEye1 has no tween.
		// Each tween is off, with targets of 30°, -40 and -30°.
		GameObject lid0 = Make("OpenEye0", openEye, null, typeof(TweenRotation), typeof(TweenPosition));
		Make("OpenEye1", openEye, null);
		GameObject lid2 = Make("OpenEye2", openEye, null, typeof(TweenRotation));
		Off<TweenRotation>(lid0).to = new Vector3(0, 0, 30);
		Off<TweenPosition>(lid0).to = new Vector3(0, -40);
		Off<TweenRotation>(lid2).to = new Vector3(0, 0, -30);

		// Four roots, Objects0 to Objects3, all start active; RoadManager receives them as
		// ObjectRoots.
		GameObject[] roots = new GameObject[4];
		for (int i = 0; i < 4; i++) roots[i] = Make("Objects" + i, null, null);
		GameObject goalLight = Hidden(Make("GoalLight", null, null));
		GameObject boss = Make("Boss", null, null, typeof(UI2DSprite));
		Hidden(Make("BossKodomo", boss, null));
		// Ground keeps a solid collider, so a declared contact with the player gives
		// OnCollisionEnter2D and zeroes vertical velocity.
		Make("Ground", null, "ground", typeof(BoxCollider2D));
		// DamageObject is a trigger, so touching it sends the OnTrigger messages.
		Trigger(Make("DamageObject", null, "DamageObject", typeof(BoxCollider2D)));

		GameObject spider = Enemy("Spider", roots[0], typeof(SpiderManager), typeof(BoxCollider2D), 200);
		FadeOutThen(spider, spider.GetComponent<SpiderManager>().Death);
		GameObject note = Enemy("MusicNote", roots[0], typeof(MusicNoteManager), typeof(BoxCollider2D), 300);
		FadeOutThen(note, note.GetComponent<MusicNoteManager>().Death);
		// The note's Find child has its own trigger circle, separate from the note's box collider.
		Trigger(Make("Find", note, null, typeof(FIndTriggerManager), typeof(CircleCollider2D)));
		// Magadama gets no finished callback here; SetTweenFinishMethod on its manager wires its
		// fade.
		Enemy("Magadama", roots[0], typeof(MagadamaManager), typeof(CircleCollider2D), 400);

		GameObject monsters = Make("Monsters", roots[0], null, typeof(MonstersFoldManager));
		// The two monsters differ only in lane: lane2 and lane4.
		Make("Monster1", monsters, null, typeof(MonsterPostionSetManager)).GetComponent<MonsterPostionSetManager>().m_Lane = MonsterPostionSetManager.Lane.lane2;
		Make("Monster2", monsters, null, typeof(MonsterPostionSetManager)).GetComponent<MonsterPostionSetManager>().m_Lane = MonsterPostionSetManager.Lane.lane4;

		TutorialManager tutorial = Make("Tutorial", roots[0], null, typeof(TutorialManager)).GetComponent<TutorialManager>();
		tutorial.TutorialLabel = Make("TutorialLabel", tutorial.gameObject, null, typeof(UILabel)).GetComponent<UILabel>();
		// Eight triggers, Tutorial1 to Tutorial8, all report to the one TutorialManager.
		for (int i = 1; i <= 8; i++)
		{
			GameObject trigger = Make("Tutorial" + i, roots[0], null, typeof(Tutorial), typeof(BoxCollider2D));
			Trigger(trigger);
			trigger.GetComponent<Tutorial>().m_TutorialManager = tutorial;
		}
		GameObject lid = Make("Lid", null, null, typeof(Lid), typeof(UI2DSprite));
		lid.GetComponent<Lid>().ui2dsprite = lid.GetComponent<UI2DSprite>();

		// These assignments stand in for the editor's field wiring. Each manager reads them later,
		// in its Awake or Start, when the first frame runs.
		HPManager hpManager = script.GetComponent<HPManager>();
		hpManager.m_HpParentTransform = hp.transform;
		hpManager.DeathBackground = death;
		hpManager.PauseButton = pauseButton;
		hpManager._BGM = bgm;
		hpManager._GameOverBGM = Clip("GameOver");
		hpManager._EyeBGM = eyeBgm;
		hpManager._DamageSE = damageSe;
		hpManager._DamageClip = Clip("Damage");

		RoadManager roadManager = script.GetComponent<RoadManager>();
		roadManager.m_RoadParent = road.transform;
		roadManager.m_RoadParentReverse = roadReverse.transform;
		roadManager.m_EyeBall = eyeBall.transform;
		roadManager.ObjectRoots = roots;
		roadManager.m_Player = player;
		roadManager.m_EyeManager = script.GetComponent<EyeManager>();
		roadManager.GoalLight = goalLight;
		roadManager.Boss = boss;

		script.GetComponent<PlayerController>()._Player = player.GetComponent<Player>();
		script.GetComponent<CameraMoveController>()._CameraTransform = camera.transform;
		script.GetComponent<CameraMoveController>()._PlayerTransform = player.transform;

		EyeManager eye = script.GetComponent<EyeManager>();
		eye.OpenEye = openEye;
		eye.CloseEye = closeEye;
		eye._EyeSE = eyeBgm;

		PauseManager pause = script.GetComponent<PauseManager>();
		pause.PauseBackground = pauseBackground;
		pause.PauseTitle = pauseTitle;
		pause.Button = pauseButton;
		pause.m_HPManager = hpManager;
		// A click on the pause button runs the UIButton's onClick list, which now holds
		// pause.Pause.
		EventDelegate.Add(pauseButton.GetComponent<UIButton>().onClick, pause.Pause);

		// Selrozo disables the standard controllers but keeps them on Script, so GetComponent
		// still finds them. It then adds its own controller and camera follower wired to the same
		// player and camera; the follower also holds the controller.
		if (selrozo)
		{
			Off<PlayerController>(script);
			Off<CameraMoveController>(script);
			PlayerControllerSelrozo controller = script.AddComponent<PlayerControllerSelrozo>();
			controller._Player = player.GetComponent<Player>();
			CameraMoveControllerSelrozo follow = script.AddComponent<CameraMoveControllerSelrozo>();
			follow._CameraTransform = camera.transform;
			follow._PlayerTransform = player.transform;
			follow._PlayerController = controller;
		}
	}
}
