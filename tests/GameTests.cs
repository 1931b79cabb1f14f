/*
 * Checks the game's scripts inside the scenes that Scenes builds, driving them with Scenes.Play,
 * Engine.Frame and held keys, then reading positions and component state. Each test starts with
 * LoadScene, which fixes the random seed and rebuilds one scene, because objects, routines and
 * keys live in static state. LoadScene resets neither Time.time nor Application.quit, so no assert
 * relies on absolute time.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so that the tests, which share the stand-in's static engine, never run in parallel.
public class GameTests
{
	static void LoadScene(int index)
	{
		Random.InitState(1);
		Scenes.Register();
		Engine.Load(index);
	}

	static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
	static GGJgameManager Manager => Find("Manager").GetComponent<GGJgameManager>();
	static GameObject Spawn(GameObject prefab, float x, float y) => Object.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);

	static void Hold(KeyCode key, float seconds)
	{
		Input.held.Add(key);
		Scenes.Play(seconds);
		Input.held.Clear();
	}

	[Fact]
	public void PlayerWalksOnlyAfterTheSluggishStartAndStopsAtLimits()
	{
		LoadScene(2);
		var player = Find("Player").transform;
		var anim = player.GetComponent<Animator>();
		// The first 0.4 s of holding D must leave x at its start of -6; only the further 0.6 s
		// moves the player.
		Hold(KeyCode.D, 0.4f);
		Assert.Equal(-6f, player.position.x);
		Hold(KeyCode.D, 0.6f);
		Assert.True(player.position.x > -5.9f && anim.GetBool("walking"));
		float x = player.position.x;
		Scenes.Play(0.2f);
		Assert.True(player.position.x == x && !anim.GetBool("walking"));
		Hold(KeyCode.A, 4);
		// Four seconds at moveSpeed 3 covers far more than the 2.5 from x -6 to -8.5, so the range
		// shows that xLeftLimit stops the player.
		Assert.InRange(player.position.x, -8.6f, -8.5f);
	}

	[Fact]
	public void HitsTakeTenAndSilenceLaterWhilePickupsAddTen()
	{
		LoadScene(2);
		var player = Find("Player");
		var sound = player.GetComponent<AudioSource>();
		Find("Health").transform.position = player.transform.position;
		Scenes.Play(0.02f);
		Assert.Equal(110 - 0.02, Manager.highTime, 2);
		Assert.Null(Find("Health"));
		Scenes.Play(1);
		Assert.True(sound.enabled);
		Find("Falling").transform.position = player.transform.position;
		Scenes.Play(0.02f);
		// From 110 - 0.02, one second and one more frame give 108.96, and the hit's 10 leaves
		// 98.96, that is 100 - 1.04.
		Assert.Equal(100 - 1.04, Manager.highTime, 2);
		Assert.Null(Find("Falling"));
		Scenes.Play(0.4f);
		Assert.True(sound.enabled);
		Scenes.Play(0.2f);
		Assert.False(sound.enabled);
	}

	[Fact]
	public void ManagerCountsDownSpawnsAtEightAndEndsTheGameAtTheNextSpawn()
	{
		LoadScene(2);
		Scenes.Play(1);
		Assert.Equal(99, Manager.highTime, 2);
		Assert.Equal(Manager.highTime / 100, Find("Timer").GetComponent<Image>().fillAmount);
		Manager.instaTime = 0.01f;
		Scenes.Play(0.02f);
		var enemy = Assert.Single(Engine.objects, o => o.name.EndsWith("(Clone)")).transform.position;
		Assert.Equal(8, enemy.x);
		Assert.InRange(enemy.y, -4.5f, 1.5f);
		Manager.highTime = 0.01f;
		Scenes.Play(1);
		Assert.Equal(2, Application.loadedLevel);
		Manager.instaTime = 0.01f;
		Scenes.Play(0.02f);
		// A near-zero highTime alone keeps scene 2 for a whole second; only the next spawn loads
		// scene 3.
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void EnemiesMoveTheirWaysAndGoAtTheirTimeLimitOrOutOfView()
	{
		LoadScene(2);
		Find("Player").transform.position = new Vector3(-8, -4);
		var normal = Spawn(Manager.normEnemy, 8, 4);
		normal.GetComponent<EnemyTimeLimit>().timeLmt = 1.5f;
		var random = Spawn(Manager.randEnemy, 8, 0).GetComponent<Rigidbody2D>();
		var falling = Find("Falling").transform;
		var climbs = Enumerable.Range(0, 50).Select(frame => { Engine.Frame(0.02f); return random.velocity.y; }).ToList();
		Assert.Equal(6, normal.transform.position.x, 2);
		Assert.Equal(2.5, falling.position.y, 2);
		Assert.Contains(2, climbs);
		Assert.Contains(-2, climbs);
		Scenes.Play(4);
		// Falling started at y 4.5 and at speed 2 would reach -5.5 after 5 s, past the view's edge
		// of 5, well before its time limit of 15.
		Assert.DoesNotContain(normal, Engine.objects);
		Assert.Null(Find("Falling"));
	}

	[Fact]
	public void TrapTurnsAggressiveWhichHomesInThenLeavesLeftForGood()
	{
		LoadScene(2);
		var player = Find("Player").transform;
		var trap = Spawn(Manager.fastEnemy, 0, -2);
		Scenes.Play(2.9f);
		Assert.Contains(trap, Engine.objects);
		trap.transform.position = new Vector3(-4, 0);
		Scenes.Play(0.04f);
		Assert.DoesNotContain(trap, Engine.objects);
		var enemy = Find("Aggressive(Clone)").transform;
		Scenes.Play(0.5f);
		// From about (-4, 0) toward the player at (-6, -2), 2.5 × 0.5 = 1.25 along the diagonal is
		// 0.88 on each axis.
		Assert.Equal(-4.88, enemy.position.x, 1);
		Assert.Equal(-0.88, enemy.position.y, 1);
		player.position = new Vector3(0, -2);
		Scenes.Play(0.1f);
		player.position = new Vector3(-8, -2);
		Vector3 before = enemy.position;
		Scenes.Play(0.4f);
		// 2.5 × 0.4 = 1, straight along x: the enemy no longer heads for the player, who is now at
		// (-8, -2).
		Assert.Equal(before.x - 1, enemy.position.x, 2);
	}

	[Fact]
	public void StagnantFiresThreeProjectilesAlongItsFirePoints()
	{
		LoadScene(2);
		var stagnant = Spawn(Manager.stagEnemy, 6, 0).GetComponent<StagnantEnemy>();
		Scenes.Play(0.96f);
		Assert.Null(Find("Projectile(Clone)"));
		Scenes.Play(0.06f);
		var shots = Engine.objects.Where(o => o.name == "Projectile(Clone)").Select(o => o.transform).ToArray();
		var points = new[] { stagnant.FP1, stagnant.FP2, stagnant.FP3 };
		var starts = shots.Select(shot => shot.position).ToArray();
		Assert.Equal(3, shots.Length);
		Assert.All(Enumerable.Range(0, 3), i => Assert.True(Vector2.Distance(starts[i], points[i].position) < 0.1f));
		Scenes.Play(0.5f);
		// Speed 4 for 0.5 s is 2 units along each fire point's -right, so the three shots spread
		// by their points' angles.
		Assert.All(Enumerable.Range(0, 3), i => Assert.True(Vector2.Distance(shots[i].position, starts[i] + points[i].right * -2) < 0.01f));
	}

	[Fact]
	public void BackgroundWrapsAndCameraShakesAboutItsStart()
	{
		LoadScene(2);
		var camera = Find("Main Camera").transform;
		var shakes = Enumerable.Range(0, 245).Select(frame => { Engine.Frame(0.02f); return camera.position; }).ToList();
		Assert.All(shakes, shake => Assert.True(Vector2.Distance(shake, Vector2.zero) <= 0.1f));
		Assert.True(shakes.Distinct().Count() > 1);
		// From x 0 at speed 2, 245 frames of 0.02 s reach -9.8; crossing the goal of -10 in the
		// next 0.2 s puts it between 18 and 19.
		Assert.True(Find("Background").transform.position.x < -9.5f);
		Scenes.Play(0.2f);
		Assert.InRange(Find("Background").transform.position.x, 18, 19);
	}

	[Fact]
	public void StoryPagesTurnAndTheEndButtonsHide()
	{
		LoadScene(1);
		Engine.Frame(0);
		var pages = Find("Story").GetComponent<DialogueSystem>().DialogueText;
		Assert.False(Scenes.Click("Prev"));
		Assert.True(Scenes.Click("Next"));
		Assert.True(Scenes.Click("Next"));
		Assert.False(Scenes.Click("Next"));
		Assert.Equal(new[] { false, false, true }, pages.Select(page => page.enabled));
		Assert.True(Scenes.Click("Prev"));
		Assert.Equal(new[] { false, true, false }, pages.Select(page => page.enabled));
	}

	[Fact]
	public void MenuButtonsLoadTheirScenesAndExitQuits()
	{
		LoadScene(0);
		Scenes.Click("Start");
		Assert.Equal(1, Application.loadedLevel);
		Scenes.Click("Play");
		Assert.Equal(2, Application.loadedLevel);
		LoadScene(3);
		Scenes.Click("Back");
		Assert.Equal(0, Application.loadedLevel);
		Scenes.Click("Exit");
		// Application.quit stays true after this test, since LoadScene does not clear it.
		Assert.True(Application.quit);
	}
}
