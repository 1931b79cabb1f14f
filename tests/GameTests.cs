using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the stand-in's static engine, never run in parallel.
public class GameTests
{
	static void LoadScene(int index)
	{
		Random.InitState(1);
		Input.held.Clear();
		Application.quit = false;
		Scenes.Register();
		Engine.Load(index);
	}

	static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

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
		var player = Find("Player");
		Hold(KeyCode.D, 0.4f);
		Assert.Equal(-6f, player.transform.position.x);
		Hold(KeyCode.D, 0.6f);
		Assert.True(player.transform.position.x > -5.9f);
		Assert.True(player.GetComponent<Animator>().GetBool("walking"));
		float x = player.transform.position.x;
		Scenes.Play(0.2f);
		Assert.Equal(x, player.transform.position.x);
		Assert.False(player.GetComponent<Animator>().GetBool("walking"));
		Hold(KeyCode.A, 4);
		Assert.InRange(player.transform.position.x, -8.6f, -8.5f);
	}
}
