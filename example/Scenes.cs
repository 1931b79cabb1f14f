using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The host's part: the game's scenes by build index, pressing a button and letting time pass.
public static class Scenes
{
	// A button's object and what its On Click list calls.
	static readonly Dictionary<GameObject, System.Action> buttons = new();

	public static void Register()
	{
		Engine.scenes[0] = Menu;
		Engine.scenes[1] = Story;
		Engine.scenes[2] = Level;
		Engine.scenes[3] = GameOver;
	}

	// Presses the button NAME of the scene; one that is hidden or not there is refused (false).
	public static bool Click(string name)
	{
		var button = Engine.objects.FirstOrDefault(o => o.name == name && buttons.ContainsKey(o));
		if (button == null || !button.activeSelf) return false;
		buttons[button]();
		Play(0.02f);
		return true;
	}

	// Runs frames of 0.02 s for that much game time; a scene that a frame loads gets its first frame.
	public static void Play(float seconds)
	{
		bool loaded = false;
		for (int frame = 0; frame < System.Math.Round(seconds / 0.02f); frame++) loaded = Engine.Frame(0.02f);
		while (loaded) loaded = Engine.Frame(0);
	}

	static GameObject AddButton(string name, System.Action onClick)
	{
		var button = new GameObject(name);
		buttons[button] = onClick;
		return button;
	}

	static void Menu()
	{
		var menu = new GameObject("Menu").AddComponent<MainmenubuttonSettings>();
		new GameObject("Cursor").AddComponent<XboxcontrollerMouse>();
		AddButton("Start", () => menu.stageloader(1));
		AddButton("Exit", menu.exitmenu);
	}

	static void Story()
	{
		var story = new GameObject("Story").AddComponent<DialogueSystem>();
		story.DialogueText = Enumerable.Range(1, 3).Select(page => new GameObject("Page " + page).AddComponent<Text>()).ToArray();
		story.DialogueText[1].enabled = story.DialogueText[2].enabled = false;
		story.prevbutton = AddButton("Prev", story.prevpage);
		story.nextbutton = AddButton("Next", story.nextpage);
		var menu = new GameObject("Menu").AddComponent<MainmenubuttonSettings>();
		AddButton("Play", () => menu.stageloader(2));
	}

	static void GameOver()
	{
		var menu = new GameObject("Menu").AddComponent<MainmenubuttonSettings>();
		AddButton("Back", () => menu.stageloader(0));
		AddButton("Exit", menu.exitmenu);
	}

	static void Level()
	{
		new GameObject("Main Camera").AddComponent<CameraShake>().amplitude = 0.1f;
		var background = new GameObject("Background");
		background.AddComponent<Rigidbody2D>();
		var scroll = background.AddComponent<paralax>();
		scroll.speed = 2;
		scroll.goal = -10;

		var player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(-6, -2);
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Collider2D>();
		player.AddComponent<AudioSource>().enabled = false;
		var controls = player.AddComponent<RuggedControls>();
		controls.moveSpeed = 3;
		controls.ruggedness = controls.rugMeter = 0.5f;
		controls.anim = player.AddComponent<Animator>();
		controls.xLeftLimit = -8.5f;
		controls.xRightLimit = 8.5f;
		controls.yDownLimit = -4.5f;
		controls.yUpLimit = 4.5f;

		var manager = new GameObject("Manager").AddComponent<GGJgameManager>();
		controls.manager = manager.gameObject;
		manager.timer = new GameObject("Timer");
		manager.timer.AddComponent<Image>();
		manager.highTime = 100;
		manager.instaTime = manager.reloadTime = 3;
		manager.normEnemy = Enemy<NormalEnemy>("Normal", normal => normal.speed = 2);
		manager.fastEnemy = Enemy<TrapEnemy>("Trap", trap =>
		{
			trap.speed = 1;
			trap.inRange = 3;
			trap.enemeh = Enemy<AgressiveEnemy>("Aggressive", aggressive => aggressive.speed = 2.5f);
		});
		manager.stagEnemy = Enemy<StagnantEnemy>("Stagnant", stagnant =>
		{
			stagnant.speed = 0.5f;
			stagnant.reloadTime = 1;
			stagnant.reloadCount = 2;
			stagnant.proj = Enemy<Projectile>("Projectile", projectile => projectile.speed = 4);
			stagnant.FP1 = FirePoint("FP1", stagnant, 30);
			stagnant.FP2 = FirePoint("FP2", stagnant, 0);
			stagnant.FP3 = FirePoint("FP3", stagnant, -30);
		});
		manager.randEnemy = Enemy<RandomEnemy>("Random", random =>
		{
			random.speed = 1.5f;
			random.upspeed = 2;
		});
		Enemy<FallingEnemy>("Falling", falling => falling.speed = 2, false).transform.position = new Vector3(-6, 4.5f);
		var health = new GameObject("Health") { tag = "Health" };
		health.AddComponent<Collider2D>();
		health.transform.position = new Vector3(-2, -2);
	}

	// Every enemy and projectile: tagged Enemy, with a body, a collider and a time limit; a prefab unless said.
	static GameObject Enemy<T>(string name, System.Action<T> set, bool prefab = true) where T : MonoBehaviour, new()
	{
		var enemy = new GameObject(name, null, prefab) { tag = "Enemy" };
		enemy.AddComponent<Rigidbody2D>();
		enemy.AddComponent<Collider2D>();
		enemy.AddComponent<EnemyTimeLimit>().timeLmt = 15;
		set(enemy.AddComponent<T>());
		return enemy;
	}

	// A fire point ahead of the enemy, turned so that its projectiles fly apart.
	static Transform FirePoint(string name, Component enemy, float angle)
	{
		var point = new GameObject(name, enemy.transform).transform;
		point.localPosition = new Vector3(-0.6f, -angle / 100);
		point.rotation = new Quaternion { angle = angle };
		return point;
	}
}
