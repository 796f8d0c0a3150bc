/*
 * Drives the game through Example.Run lines and checks the status strings it returns. Each test
 * builds a new Example, whose constructor loads the menu scene and so destroys the objects that
 * the previous test left in the shared static scene list. The ad counter is also static and
 * outlives scenes, so it is reset by hand. Run feeds lines in order and keeps only the last
 * status, and InMain first starts the game and waits until the main scene is loaded.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// One class, so that the tests, which share the engine's scene, run one at a time.
public class JobTests
{
	Example example = new Example();

	public JobTests()
	{
		Advertisement.shown = 0;
	}

	string Run(params string[] lines)
	{
		// ToList makes every line run; without it, Last on a projected array may evaluate only the
		// final line's selector.
		return lines.Select(example.Run).ToList().Last();
	}

	string InMain(params string[] lines)
	{
		// The press frame raises load progress to 0.25 and the three frames of wait 0.06 raise it
		// to 0.5, 0.75 and 1.0, when main is built, as PlayFromMenuShowsProgressThenLoadsMain
		// traces step by step.
		Run("press LoadingScreen StartGame", "wait 0.06");
		return Run(lines);
	}

	[Fact]
	public void PlayFromMenuShowsProgressThenLoadsMain()
	{
		Assert.Equal("menu | Loading Game Progress 25%... | ProgressBar 0.25 | LoadingCanvas on", Run("press LoadingScreen StartGame"));
		Assert.False(GameObject.Find("Menu"));
		Assert.Equal("menu | Loading Game Progress 50%... | ProgressBar 0.50 | LoadingCanvas on", Run("wait 0.02"));
		Assert.StartsWith("main |", Run("wait 0.04"));
	}

	[Fact]
	public void StartGameResetsTheRound()
	{
		Assert.EndsWith("GameOver off | Player 0 0 | zombies 0 | ads 0", InMain("wait 0.02"));
		Assert.Equal(-32.68618f, GameObject.Find("PlayGround(Clone)").transform.position.x);
		Assert.Contains("Controller off | Bar off | GameOver on", Run("wait 121", "move 5 5", "touch 501"));
		Assert.Equal("main | HealthBar 1.00 | TimeBar 1.00 | Controller on | Bar on | GameOver off | Player 0 0 | zombies 0 | ads 1", Run("press GameManager StartGame"));
	}

	[Fact]
	public void ZombieWaveComesOnceWhenTheCountdownRunsOut()
	{
		Assert.Contains("TimeBar 1.00", InMain("wait 0.02"));
		Assert.Contains("TimeBar 0.50", Run("wait 60"));
		Assert.Contains("zombies 0", Run("wait 59.8"));
		// After 0.02 + 60 + 59.8 = 119.82 seconds of frames in main there is no zombie; by 121.02
		// there are eleven, each 20.0 from the player at the origin, the distance of every spawn
		// point.
		Assert.Equal(11, Run("wait 1.2").Split(" | ").Count(part => part.StartsWith("zombie 20.0 ")));
		Assert.Contains("zombies 11", Run("wait 60"));
		Assert.Contains("TimeBar 1.00 | Controller on | Bar on | GameOver off | Player 0 0 | zombies 0", Run("press GameManager RestartGame"));
		Assert.Contains("zombies 11", Run("wait 121"));
	}

	[Fact]
	public void ZombiesChaseThePlayer()
	{
		Assert.EndsWith("| zombie 20.0 to 0 0 walk 0", InMain("wait 121"));
		Vector3 at = GameObject.FindGameObjectWithTag("Zombie").transform.position;
		Assert.Contains("zombies 11 | ads 0 | zombie 10.0 to " + (at.x + 10) + " " + at.z + " walk 0 |", Run("move " + (at.x + 10) + " " + at.z));
		Assert.Contains("zombies 11 | ads 0 | zombie 5.0 to " + at.x + " " + (at.z + 5) + " walk 0.6 |", Run("move " + at.x + " " + (at.z + 5)));
		Assert.Contains("zombies 11 | ads 0 | zombie 2.0 to " + (at.x - 2) + " " + at.z + " attack 0.6 |", Run("move " + (at.x - 2) + " " + at.z));

		Object.Destroy(GameObject.Find("Player"));
		Run("wait 0.02");
		// With the player destroyed, the asserted destination is the zombie's own position, which
		// was read before the moves.
		Assert.Equal(at, GameObject.FindGameObjectWithTag("Zombie").GetComponent<NavMeshAgent>().destination);
	}

	[Fact]
	public void ContactDrainsHealthAndItsEndClearsTheDamageFlag()
	{
		InMain("wait 121");
		Health health = GameObject.Find("Player").GetComponent<Health>();
		health.damage = true;
		Assert.Contains("HealthBar 0.80", Run("touch 100"));
		Assert.False(health.damage);
	}

	[Fact]
	public void GameOverShowsOneAdAndRefillsHealth()
	{
		Assert.Contains("HealthBar 0.80 | TimeBar -0.00 | Controller off | Bar off | GameOver on", InMain("wait 121", "touch 100", "touch 401"));
		Assert.Contains("HealthBar 1.00 | TimeBar -0.00 | Controller off | Bar off | GameOver on | Player 0 0 | zombies 11 | ads 1 |", Run("wait 1"));
	}

	[Fact]
	public void AdIsShownOnlyWhenReady()
	{
		Assert.Contains("ads 1", InMain("press AdManager ShowAd"));
		// Without a game id isReady gives false, so the count stays at 1.
		Advertisement.gameId = null;
		Assert.Contains("ads 1", Run("press AdManager ShowAd"));
	}

	[Fact]
	public void PlayerReachingTheFinishLoadsTheMenu()
	{
		// The menu is rebuilt fresh: its text is unset and so left out, the progress bar has its
		// default scale of 1 and the canvas starts disabled.
		Assert.Equal("menu | ProgressBar 1.00 | LoadingCanvas off", InMain("enter Player"));
	}

	[Fact]
	public void ZombieReachingTheFinishIsRemoved()
	{
		Assert.Contains("zombies 10", InMain("wait 121", "enter Zombie(Clone)"));
	}
}
