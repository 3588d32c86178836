/*
 * Checks the rules behind the jobs on paths the job tests don't reach. Some tests edit scene data,
 * such as sequence actions, list entries, rabbit state or roach objects, before or during play.
 * Others feed inputs in an order no job uses, then check the resulting flags, positions and
 * counts. Each Game is fresh, so these edits never reach another test. The order of edit and first
 * command matters, because the sequences read their data once play reaches them.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, each on a path no job test takes.</summary>
public class RuleTests
{
	[Fact]
	public void EachActionTypeEndsItsStepAndResetsItsFlags()
	{
		var game = new Game().Do("found", "button Positive");
		AnimationSc land = Game.Get<AnimationSc>("Animation Bird Land"), middle = Game.Get<AnimationSc>("Animation Bird Middle");
		Transform model = Game.Find("Model").transform;
		// When the landing sequence finishes, the model sits exactly on LandPoint. Each step's
		// flags are cleared so the step can run again.
		Assert.True(game.Until(() => land.finishAllAnimation, 5));
		Assert.Equal(Game.Find("LandPoint").transform.localPosition, model.localPosition);
		Assert.False(land.actionList[0].finishTranslateList[0]);
		Assert.False(land.actionList[1].animationLoaded);
		Assert.True(game.Until(() => middle.Index == 3, 5));
		Assert.False(middle.actionList[1].BackColor);
		Assert.Equal(Color.white, model.renderer.material.color);
		Assert.False(middle.actionList[2].PlayingSound);
		// The rotate step is checked at about 90 degrees when the sequence reaches step 4. The
		// rotation is then back to identity when the sequence ends, and the index stays at 4
		// rather than resetting.
		Assert.True(game.Until(() => middle.Index == 4, 8));
		Assert.Equal(90, model.localRotation.eulerAngles.y, 1);
		Assert.True(middle.actionList[3].checkall[0]);
		Assert.True(game.Until(() => middle.finishAllAnimation, 5));
		Assert.True(model.localRotation == Quaternion.identity);
		Assert.Equal(4, middle.Index);
		game.Clean();
	}

	[Fact]
	public void ASoundThatDoesNotWaitAndATranslateOfTheParentEndTheirSteps()
	{
		var game = new Game();
		AnimationSc middle = Game.Get<controllingObjects>("Controller").birdAnimationListControl[0].animation[1];
		// The action is edited before "found", so the middle sequence runs with a sound that
		// doesn't wait. The sequence must still move past that step.
		middle.actionList[2].waitUntillFinishSound = false;
		game.Do("found", "button Positive");
		Assert.True(game.Until(() => middle.Index == 3, 20));
		game.Clean();
		game = new Game("TEST");
		AnimationSc sequence = Game.Get<AnimationSc>("Scarab Sequence");
		// With parent set, the translate moves the Characters parent onto Point, and the step must
		// still end.
		sequence.actionList[0].parent = true;
		Assert.True(game.Until(() => sequence.Index == 1, 5));
		Assert.True(Game.Find("Characters").transform.localPosition == Game.Find("Point").transform.localPosition);
		game.Clean();
	}

	[Fact]
	public void EveryMiddleSequenceOfTheListCanBeChosen()
	{
		var game = new Game();
		AnimationListControl bird = Game.Get<controllingObjects>("Controller").birdAnimationListControl[0];
		// Inserting a copy of the middle sequence gives the list two middle entries. Reaching
		// index 2 proves the second copy can be picked.
		bird.animation.Insert(1, bird.animation[1]);
		game.Do("found", "button Positive");
		Assert.True(game.Until(() => bird.index == 2, 60));
		game.Clean();
	}

	[Fact]
	public void PositiveWrapsAroundAndTheScaredBirdComesBack()
	{
		var game = new Game().Do("found");
		// Four rounds of Positive and 6 s pass through all the lists. The fifth Positive wraps
		// back to the bird at index 0, active, with stopAll cleared.
		for (int i = 0; i < 4; i++) game.Do("button Positive", "run 6");
		Assert.Null(Game.Find("birds"));
		game.Do("button Positive", "run 0.1");
		var bird = Game.Get<AnimationListControl>("Bird");
		Assert.False(bird.stopAll);
		Assert.Equal(0, bird.index);
		Assert.True(bird.obj.activeSelf);
		Assert.Null(Game.Find("rabbits"));
		game.Clean();
	}

	[Fact]
	public void AScareInTheMiddleFliesUpAndTakesTheGroupAway()
	{
		var game = new Game().Do("found", "button Positive", "run 3");
		var bird = Game.Get<AnimationListControl>("Bird");
		Assert.Equal(1, bird.index);
		// The scare is set directly while the bird is in its middle sequence. Within one frame the
		// bird jumps to index 2 and the middle is disabled. The group two parents up then
		// deactivates within 5 s.
		bird.scareit = true;
		game.Do("run 0.02");
		Assert.Equal(2, bird.index);
		Assert.True(bird.stopAll && !bird.animation[1].enabled);
		Assert.True(game.Until(() => !bird.transform.parent.parent.gameObject.activeSelf, 5));
		Assert.False(bird.obj.activeSelf || bird.startAgain);
		game.Clean();
	}

	[Fact]
	public void FirstPressNegativeThenPositiveStartsTheOtherList()
	{
		// Positive during the cockroaches switches to the birds and stops every roach spawn point.
		// The next Negative resumes the other list at the snake.
		var game = new Game().Do("found", "button Negative", "run 3", "button Positive", "run 0.1");
		Assert.NotNull(Game.Find("birds"));
		Assert.True(Game.Get<game>("CockRosh").spawn.All(p => !p.enabled));
		game.Do("button Negative");
		Assert.NotNull(Game.Find("SnakePrefab"));
		game.Clean();
	}

	[Fact]
	public void LeavingFlowersByButtonClosesTheLandedFlowersButByKeyOnlyStopsTheirWind()
	{
		flowerControl landed = null;
		// The same setup runs twice, and only the leaving input differs. All landed flowers stay
		// active only for key H. Any that stay active must have their wind stopped.
		foreach (string leave in new[] { "button Negative", "key H" })
		{
			var game = new Game().Do("found", "key K", "key K", "key K", "run 7", leave, "run 4");
			landed = Game.Get<flowerControl>("FlowerLanded");
			Assert.Equal(leave == "key H", landed.flowers.All(f => f.activeSelf));
			Assert.True(landed.flowers.All(f => !f.activeSelf || f.GetComponent<FlowerScript>().stopWind));
			game.Clean();
		}
	}

	[Fact]
	public void RabbitsAlternateBetweenTheCentreAndFarAwayAndATapScaresOnlyInTheCentre()
	{
		// Seed 3 fixes the rabbit's choices. Each LaunchProjectile flips the rabbit between the
		// centre and a far entrance, between 30·0.05 = 1.5 and 59 from the origin. A tap sets the
		// flee speed of 20 only while the rabbit is in the centre.
		var game = new Game(seed: 3).Do("found", "key K", "key K", "key K", "key K", "run 2");
		EscalatorAI rabbit = Game.All<EscalatorAI>()[0];
		Transform entrance = Game.Find(rabbit.entranceName).transform;
		Assert.True(rabbit.isInCenter);
		Assert.InRange(entrance.position.magnitude, 0, 8);
		rabbit.gameObject.SendMessage("LaunchProjectile");
		Assert.False(rabbit.isInCenter);
		Assert.InRange(entrance.position.magnitude, 30 * 0.05f, 59);
		Assert.InRange(entrance.position.x * entrance.position.x, 0, 59 * 59);
		game.Do("click " + rabbit.name);
		Assert.NotEqual(20, rabbit.GetComponent<NavMeshAgent>().speed);
		rabbit.gameObject.SendMessage("LaunchProjectile");
		game.Do("click " + rabbit.name);
		Assert.Equal(20, rabbit.GetComponent<NavMeshAgent>().speed);
		game.Clean();
	}

	[Fact]
	public void SpidersWanderOnTheFlatRing()
	{
		// After 8 s every spider's entrance lies within 25 of the origin on x and within 2.5 on z.
		var game = new Game().Do("found", "key H", "key H", "key H", "run 8");
		foreach (EscalatorAI spider in Game.All<EscalatorAI>())
		{
			Vector3 entrance = Game.Find(spider.entranceName).transform.position;
			Assert.InRange(System.Math.Abs(entrance.x), 0, 25);
			Assert.InRange(System.Math.Abs(entrance.z), 0, 2.5f);
		}
		game.Clean();
	}

	[Fact]
	public void ASnakeLeftBeforeItArrivesTurnsInPlace()
	{
		// Negative at 2 s, before the snake has arrived, makes it turn 180 degrees without moving.
		// It then hides within about a second.
		var game = new Game().Do("found", "button Negative", "button Negative", "run 2", "button Negative");
		GameObject snake = Game.Find("SnakePrefab");
		float x = snake.transform.position.x;
		Assert.True(Game.Playing("SnakePrefab/Model", "snake_turn 180"));
		game.Do("run 0.5");
		Assert.Equal(x, snake.transform.position.x);
		Assert.True(game.Until(() => !snake.activeSelf, 1.1f));
		game.Clean();
	}

	[Fact]
	public void CockroachesStopSpawningPastTheCapAndResumeBelowIt()
	{
		var game = new Game().Do("found", "button Negative", "run 25");
		int count = Game.All<CockRoshScript>().Length;
		// After 25 s the count sits between 21 and 24, and it stays the same over the next 5 s.
		// Destroying ten roaches must bring a logged spawn within 4 s.
		Assert.InRange(count, 21, 24);
		game.Do("run 5");
		Assert.Equal(count, Game.All<CockRoshScript>().Length);
		foreach (CockRoshScript roach in Game.All<CockRoshScript>().Take(10)) Object.Destroy(roach.gameObject);
		game.Do("run 4");
		Assert.Contains("spawn", game.Log.ToString().Split('\n'));
		Assert.True(Game.All<CockRoshScript>().Length > count - 10);
		game.Clean();
	}
}
