/*
 * Drives each job scenario end to end. Every test builds a fresh Game, with its own log and
 * temporary data folder, and feeds it player commands such as found/lost, button, key, click, gui,
 * send and run. It then inspects scene objects through Game's static lookups. Those lookups,
 * Time.time and Application state are global, so the tests depend on the assembly-wide setting
 * that turns off parallel runs. Timing is checked either with fixed run steps or with Until, which
 * tests its condition between frames. Each test ends with Clean, which fails on any counted engine
 * exception and prints the console log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job of shared/jobs.md, started as its row says.</summary>
public class JobTests
{
	[Fact]
	public void TrackTheTarget()
	{
		// "found" should report the handler as rendered and switch on every renderer under Target,
		// including Target's own; "lost" must reverse both.
		var game = new Game().Do("found");
		var handler = Game.Get<CustomEventHandeler>("Target");
		Renderer[] renderers = Game.Find("Target").GetComponentsInChildren<Renderer>();
		Assert.True(handler.isRendered);
		// Assert.All passes on an empty array, so this guard keeps the enabled and disabled checks
		// from passing with nothing to check.
		Assert.NotEmpty(renderers);
		Assert.All(renderers, r => Assert.True(r.enabled));
		game.Do("lost");
		Assert.False(handler.isRendered);
		Assert.All(renderers, r => Assert.False(r.enabled));
		game.Clean();
	}

	[Fact]
	public void ArCamera()
	{
		var game = new Game();
		// The initialisation line is already logged by the constructor, before any command is run.
		Assert.Contains("AndroidUnityPlayer: platform initialized", game.Log.ToString());
		Assert.NotNull(Game.Get<Camera>("ARCamera"));
		Assert.True(QCARRuntimeUtilities.IsQCAREnabled());
		// Target carries no mesh components of its own.
		Assert.Null(Game.Get<MeshRenderer>("Target"));
		Assert.Null(Game.Get<MeshFilter>("Target"));
		game.Clean();
	}

	[Fact]
	public void SwitchScenesOfAnimals()
	{
		// The first Positive after tracking starts activates the birds group.
		var game = new Game().Do("found", "button Positive");
		Assert.True(Game.Find("Target/birds").activeSelf);
		game.Do("button Positive");
		// A second Positive may either scare the bird or stop all its sequences, so either flag is
		// accepted.
		Assert.True(Game.Get<AnimationListControl>("Bird").scareit || Game.Get<AnimationListControl>("Bird").stopAll);
		Assert.NotNull(Game.Find("Butterfly African Monarch - Free Roam"));
		// GameObject.Find returns null for inactive objects as well as destroyed ones, so this
		// waits up to 10 s for the group to be hidden or gone.
		Assert.True(game.Until(() => Game.Find("birds") == null, 10));
		// Negative leaves the butterflies and brings in the cockroaches. Key H then moves on to
		// the snake.
		game.Do("run 3", "button Negative");
		Assert.Empty(Game.All<FlockChild>());
		Assert.NotNull(Game.Find("CockRosh"));
		game.Do("run 3", "key H");
		Assert.NotNull(Game.Find("SnakePrefab"));
		game.Do("run 0.1");
		// All over an empty spawn array is true, so this only proves no spawn point is still
		// enabled 0.1 s after the switch.
		Assert.True(Game.Get<game>("CockRosh").spawn.All(p => !p.enabled));
		game.Do("key H");
		Assert.NotNull(Game.Find("Spiders"));
		game.Do("run 3", "key K");
		Assert.Null(Game.Find("Spiders"));
		Assert.NotNull(Game.Find("flowers"));
		game.Clean();
	}

	[Fact]
	public void Birds()
	{
		var game = new Game().Do("found", "button Positive");
		var bird = Game.Get<AnimationListControl>("Bird");
		Transform model = Game.Find("Model").transform;
		Material body = model.renderer.material, shadow = Game.Get<Renderer>("Bird/Shadow").material;
		AudioSource sound = Game.Get<AudioSource>("Bird");
		var seen = new System.Collections.Generic.List<int>();
		bool red = false, chirp = false, turned = false, soundFollows = true, shadowFollows = true;
		float inAir = 1;
		// The loop runs up to 2000 frames of 0.02 s, so at most 40 s of game time. It stops early
		// once five sequence changes have been seen.
		for (int frame = 0; frame < 2000 && seen.Count < 5; frame++)
		{
			game.Do("run 0.02");
			// An index is recorded only when it differs from the last one recorded, so seen holds
			// the order of sequences, not frames. For example, 0,0,1,1,2,0 becomes 0,1,2,0.
			if (seen.Count == 0 || seen[seen.Count - 1] != bird.index) seen.Add(bird.index);
			// red, chirp and turned are latched with |=, so each only has to happen on some frame.
			// soundFollows and shadowFollows use &=, so one bad frame fails them.
			red |= body.color == Color.red;
			chirp |= SoundManagerClass.Scene_Source.isPlaying && SoundManagerClass.Scene_Source.clip.name == "bird chirp";
			turned |= model.eulerAngles.y > 30 && bird.index == 1;
			// The walk check skips the very first sampled frame.
			if (frame > 0 && bird.behaviour == animalBehaviour.walk) soundFollows &= sound.isPlaying;
			if (bird.behaviour == animalBehaviour.stop && bird.index == 1) soundFollows &= !sound.isPlaying;
			if (bird.index == 1 && bird.animation[1].Index == 4) shadowFollows &= shadow.color.a > 0.49f;
			// This keeps the lowest shadow alpha seen while the bird is off the middle sequence,
			// once the third sequence has begun. For example, alphas of 0.6 and then 0.05 leave
			// inAir at 0.05, which passes the 0.1 bound.
			if (bird.index != 1 && seen.Count > 2) inAir = Mathf.Clamp(shadow.color.a, 0, inAir);
		}
		Assert.Equal(new[] { 0, 1, 2, 0 }, seen.Take(4));
		Assert.True(red && chirp && turned, "colour " + red + ", chirp " + chirp + ", turn " + turned);
		// The red tint must be gone again by the end.
		Assert.Equal(Color.white, body.color);
		Assert.True(soundFollows && shadowFollows && inAir < 0.1f, soundFollows + " " + shadowFollows + " " + inAir);
		game.Clean();
	}

	[Fact]
	public void TapABird()
	{
		// Two seconds after Positive the bird is in its middle sequence. A click on the model
		// jumps it straight to index 2.
		var game = new Game().Do("found", "button Positive", "run 2", "click Model");
		Assert.Equal(2, Game.Get<AnimationListControl>("Bird").index);
		// Unity's Vector3 == compares approximately, so this waits until the model settles on
		// UpPoint.
		Assert.True(game.Until(() => Game.Find("Model").transform.localPosition == Game.Find("UpPoint").transform.localPosition, 5));
		game.Clean();
	}

	[Fact]
	public void Cockroaches()
	{
		var game = new Game().Do("found", "button Negative", "run 6");
		CockRoshScript[] roaches = Game.All<CockRoshScript>();
		// After 6 s the roach count must fall within 4 to 12. Every roach walks, and at least one
		// plays its sound.
		Assert.InRange(roaches.Length, 4, 12);
		Assert.All(roaches, r => Assert.Equal(animalBehaviour.walk, r.behaviour));
		Assert.Contains(roaches, r => r.audio.isPlaying);
		// Stopped and resumed within one wait, a point still spawns one roach a second or two.
		Transform point = Game.Find("SpawnPoint 1").transform;
		int count = point.childCount;
		// A new child within 2.1 s shows this point spawns faster than every 2.1 s before the
		// stop/resume pair.
		Assert.True(game.Until(() => point.childCount > count, 2.1f));
		// Stop and resume are sent in the same frame, after half a second into a wait.
		game.Do("run 0.5", "send CockRosh StopSpawning", "send CockRosh ContinueSpawning");
		var spawns = new System.Collections.Generic.List<float> { Time.time };
		count = point.childCount;
		// The condition always returns false, so Until runs the full 3 s. It records Time.time
		// whenever the child count grows, and resets count every frame.
		game.Until(() => { if (point.childCount > count) spawns.Add(Time.time); count = point.childCount; return false; }, 3);
		// Zip pairs each spawn time with the one before it. The first gap is measured from the
		// resume time. For example, times 10.0 and 11.4 give a gap of 1.4, which passes. Any gap
		// of 0.9 s or less fails.
		Assert.All(spawns.Skip(1).Zip(spawns, (next, last) => next - last), gap => Assert.True(gap > 0.9f, string.Join(" ", spawns)));
		game.Do("button Negative", "run 1");
		// A second Negative sends every remaining roach toward x = 35 or x = -35. The roaches must
		// then all be gone within 30 s.
		Assert.All(Game.All<CockRoshScript>(), r => Assert.Equal(35, System.Math.Abs(r.dest.x)));
		Assert.True(game.Until(() => Game.All<CockRoshScript>().Length == 0, 30));
		game.Clean();
	}

	[Fact]
	public void TapACockroach()
	{
		// Find picks one of the clones with this name. The same one is fetched next, so the click
		// and the checks refer to the same roach.
		var game = new Game().Do("found", "button Negative", "run 3", "click Cockroach(Clone)");
		var roach = Game.Get<CockRoshScript>("Cockroach(Clone)");
		Assert.Equal(animalBehaviour.fight, roach.behaviour);
		Assert.True(roach.animation.IsPlaying("FlapWings") || roach.animation.IsPlaying("FlapWings2"));
		// About two seconds after the tap, the roach is back to walking.
		game.Do("run 2.1");
		Assert.True(roach.animation.IsPlaying("Walk"));
		Assert.Equal(animalBehaviour.walk, roach.behaviour);
		game.Clean();
	}

	[Fact]
	public void Spiders()
	{
		var game = new Game().Do("found", "button Negative", "button Negative", "button Negative");
		// Three Negatives reach the spiders. Five must appear within 8 s, with one entrance each
		// under Target.
		Assert.True(game.Until(() => Game.All<EscalatorAI>().Length == 5, 8));
		Assert.Equal(5, Game.Find("Target").GetComponentsInChildren<EscalatorEntrance>().Length);
		bool ticked = false;
		// ticked is latched inside the condition, so Until stops at the first frame any spider
		// sound plays.
		game.Until(() => ticked |= Game.All<SpiderSound>().Any(s => s.source.isPlaying), 10);
		Assert.True(ticked);
		game.Do("run 1.1");
		// Precision 4 compares after rounding to four decimals, so the fade-in must have reached a
		// full start alpha.
		Assert.All(Game.All<EscalatorAI>(), s => Assert.Equal(1, s.startAlpha, 4));
		game.Do("button Negative", "run 0.1");
		Assert.All(Game.All<EscalatorAI>(), s => Assert.True(s.behaviour == animalBehaviour.die && s.animation.IsPlaying("spider_die")));
		// About 4 s after the die animation starts, spiders and entrances are all destroyed.
		game.Do("run 4.1");
		Assert.Empty(Game.All<EscalatorAI>());
		Assert.Empty(Game.All<EscalatorEntrance>());
		game.Clean();
	}

	[Fact]
	public void TapASpider()
	{
		// Seed 1 fixes the random choices, so the spider taken first behaves the same on each run.
		var game = new Game(seed: 1).Do("found", "button Negative", "button Negative", "button Negative", "run 3");
		EscalatorAI spider = Game.All<EscalatorAI>()[0];
		string[] attacks = { "spider_attack1", "spider_attack2", "spider_jump complete", "spider_dodge", "spider_hit", "spider_web doing" };
		// Clicks at most five times, and stops once the spider has entered its click state or is
		// fleeing at speed 10 or more.
		for (int i = 0; i < 5 && !spider.OnClick && spider.GetComponent<NavMeshAgent>().speed < 10; i++) game.Do("click " + spider.name);
		// && binds tighter than ||. This passes if the spider is clicked and plays one of the
		// listed clips, or if it is fleeing fast.
		Assert.True(spider.OnClick && attacks.Any(spider.animation.IsPlaying) || spider.GetComponent<NavMeshAgent>().speed >= 10);
		game.Clean();
	}

	[Fact]
	public void RabbitsAndGrass()
	{
		var game = new Game(seed: 2).Do("found", "button Positive", "button Positive", "button Positive", "button Positive");
		Assert.True(game.Until(() => Game.All<EscalatorAI>().Length == 4, 6));
		// Each blade's first material is captured once, so its bend value can be polled later.
		Material[] blades = Game.All<grassScript>().Select(g => g.renderer.materials[0]).ToArray();
		EscalatorAI[] rabbits = Game.All<EscalatorAI>();
		Vector3[] start = rabbits.Select(r => r.transform.position).ToArray();
		// IndexOf pairs each rabbit with its own starting position. Any rabbit moving ends the
		// wait.
		Assert.True(game.Until(() => rabbits.Any(r => r.transform.position != start[System.Array.IndexOf(rabbits, r)]), 10));
		Assert.True(game.Until(() => blades.Any(m => m.GetFloat("_bendAmount") > 0), 30));
		// However often a rabbit walks into its entrance, the entrance moves on at most every 5 s.
		Transform entrance = Game.Find(rabbits[0].entranceName).transform;
		Vector3 at = entrance.position;
		float moved = -10, shortest = 10;
		// This tracks the shortest time between two entrance moves over 40 s. moved starts at -10,
		// so a first move at t = 12 gives 22 and leaves shortest at 10. A later move at 18 gives
		// 6. With no moves at all, shortest stays 10.
		game.Until(() => { if (entrance.position != at) { shortest = System.Math.Min(shortest, Time.time - moved); moved = Time.time; at = entrance.position; } return false; }, 40);
		Assert.True(shortest > 4.9f, shortest.ToString());
		game.Do("button Positive", "run 0.1");
		// Positive makes every rabbit flee at speed 20, and all are removed within about 5 s.
		Assert.All(Game.All<EscalatorAI>(), r => Assert.Equal(20, r.GetComponent<NavMeshAgent>().speed));
		game.Do("run 5.1");
		Assert.Empty(Game.All<EscalatorAI>());
		game.Clean();
	}

	[Fact]
	public void Snake()
	{
		// Two Negatives reach the snake. By 6.2 s it has arrived and idles raised with the hiss
		// clip loaded.
		var game = new Game().Do("found", "button Negative", "button Negative", "run 6.2");
		var snake = Game.Get<SnakeScript>("SnakePrefab");
		AudioSource sound = snake.audio;
		Assert.Equal(animalBehaviour.stop, snake.behaviour);
		Assert.True(Game.Playing("SnakePrefab/Model", "snake_raised idle"));
		Assert.Equal("snake hiss", sound.clip.name);
		game.Do("click SnakePrefab/Head");
		Assert.True(Game.Playing("SnakePrefab/Model", "snake_Strike"));
		// The strike plays the hiss as a one-shot.
		Assert.Equal("snake hiss", sound.lastOneShot.name);
		// Key A leaves the strike playing.
		game.Do("key A");
		Assert.True(Game.Playing("SnakePrefab/Model", "snake_Strike"));
		game.Do("button Negative");
		Assert.True(Game.Playing("SnakePrefab/Model", "snake_slither"));
		Assert.True(game.Until(() => !snake.gameObject.activeSelf, 9));
		// The snake slithers off and deactivates near x = -40.
		Assert.InRange(snake.transform.position.x, -41, -39);
		game.Clean();
	}

	[Fact]
	public void Flowers()
	{
		var game = new Game().Do("found", "button Positive", "button Positive", "button Positive", "run 6.2");
		GameObject flower = Game.Find("flowers/Flower 1");
		// Precision 1 compares after rounding to one decimal, so the grown scale must round to
		// 7.0.
		Assert.Equal(7, flower.transform.localScale.x, 1);
		Assert.Equal(1, flower.GetComponent<MeshMorpher>().blend);
		Assert.Equal(Vector3.one, flower.GetComponent<MeshFilter>().mesh.vertices[0]);
		Assert.True(flower.animation.IsPlaying("wind1"));
		// The grass under the flowers keeps unit scale while the flower grows.
		Assert.Equal(Vector3.one, Game.Find("Flower Grass").transform.localScale);
		game.Do("key C");
		// Key C plays the grow clip backwards, with a negative speed. The flower then hides within
		// 4 s and its morph blend returns to 0.
		Assert.True(flower.animation["grow1"].speed < 0 && flower.animation.IsPlaying("grow1"));
		Assert.True(game.Until(() => !flower.activeSelf, 4));
		Assert.Equal(0, flower.GetComponent<MeshMorpher>().blend);
		// Key O shows the flower again within a second.
		game.Do("key O", "run 1");
		Assert.True(flower.activeSelf);
		game.Clean();
	}

	[Fact]
	public void Butterflies()
	{
		var game = new Game().Do("found", "button Positive", "button Positive", "run 0.5");
		FlockChild[] butterflies = Game.All<FlockChild>();
		// Exactly three butterflies appear after two Positives, all flying with sound.
		Assert.Equal(3, butterflies.Length);
		Assert.All(butterflies, b => Assert.True(b.behaviour == animalBehaviour.walk && b.audio.isPlaying));
		Assert.True(game.Until(() => butterflies.Any(b => b.behaviour == animalBehaviour.stop), 12));
		FlockChild landed = butterflies.First(b => b.behaviour == animalBehaviour.stop);
		game.Do("run 0.1");
		// A landed butterfly stops its sound within a tenth of a second.
		Assert.False(landed.audio.isPlaying);
		game.Do("click Scare", "run 0.1");
		Assert.Equal(animalBehaviour.walk, landed.behaviour);
		game.Do("button Negative");
		// Negative removes the butterflies at once. The flowers they landed on close within 5 s.
		Assert.Empty(Game.All<FlockChild>());
		Assert.True(game.Until(() => !Game.Find("FlowerLanded").GetComponent<flowerControl>().flowers.Any(f => f.activeSelf), 5));
		game.Clean();
	}

	[Fact]
	public void FireAndGrass()
	{
		// Four Negatives bring the fire.
		var game = new Game().Do("found", "button Negative", "button Negative", "button Negative", "button Negative", "run 0.1");
		GameObject fire = Game.Find("Fire");
		Assert.True(fire.GetComponent<AudioSource>().isPlaying);
		game.Do("lost");
		Assert.False(fire.GetComponent<AudioSource>().isPlaying);
		// After tracking resumes, a click puts the fire out at once, sound and particles both. It
		// reignites within 20 s.
		game.Do("found", "click Fire");
		Assert.False(fire.GetComponent<AudioSource>().isPlaying || fire.GetComponent<ParticleSystem>().isPlaying);
		Assert.True(game.Until(() => fire.GetComponent<AudioSource>().isPlaying, 20));
		Assert.True(fire.GetComponent<ParticleSystem>().isPlaying);
		var light = Game.Get<Light>("Fire/Light");
		float before = light.intensity;
		game.Do("run 0.2");
		// The light's intensity must change within 0.2 s.
		Assert.NotEqual(before, light.intensity);
		var blade = Game.Get<grassScript>("Blade 1");
		// The blade's first material is captured before burning, so key D can be checked for
		// handing back this same instance.
		Material original = blade.renderer.materials[0];
		game.Do("key A");
		// Key A adds the burning material as a second shared material and turns off the blade's
		// collider.
		Assert.Equal(blade.burningMat, blade.renderer.sharedMaterials[1]);
		Assert.False(blade.collider.enabled);
		game.Do("key S");
		// Key S sets the dissolve amount on the shared material to 0.75.
		Assert.Equal(0.75f, blade.renderer.sharedMaterial.GetFloat("_SliceAmount"));
		game.Do("key D");
		Assert.Same(original, blade.renderer.sharedMaterial);
		Assert.False(Game.Get<AllGrassScript>("Grass").IsOnFire);
		game.Clean();
	}

	[Fact]
	public void Sound()
	{
		var game = new Game().Do("run 0.1");
		var manager = Game.Get<SoundManagerClass>("Sound");
		Assert.True(manager.Bg_Source.isPlaying && manager.Bg_Source.loop);
		Assert.Equal("background", manager.Bg_Source.clip.name);
		game.Do("run 4");
		Assert.True(manager.Bg_Source.isPlaying);
		// Argument 0 sets the listener volume to 0.2 and argument 1 mutes it.
		game.Do("send Sound MuteAndUnMute 0");
		Assert.Equal(0.2f, AudioListener.volume);
		game.Do("send Sound MuteAndUnMute 1");
		Assert.Equal(0, AudioListener.volume);
		// The ambience starts only once the target is found.
		Assert.False(Game.Get<AudioSource>("Ambience").isPlaying);
		game.Do("found");
		Assert.True(Game.Get<AudioSource>("Ambience").isPlaying);
		game.Clean();
	}

	[Fact]
	public void Canvas()
	{
		var game = new Game().Do("run 0.1");
		GameObject positive = Game.Find("Positive");
		Assert.True(Game.Find("DetectText").activeSelf);
		game.Do("found", "run 1");
		// Precision 1 rounds to one decimal. Found slides the Positive button up to y = -500, and
		// lost slides it down to y = -800.
		Assert.Equal(-500, positive.transform.localPosition.y, 1);
		Assert.Null(Game.Find("DetectText"));
		game.Do("lost", "run 1");
		Assert.Equal(-800, positive.transform.localPosition.y, 1);
		// Escape opens the exit dialog and No closes it.
		game.Do("key Escape");
		Assert.NotNull(Game.Find("Exist"));
		game.Do("button No");
		Assert.Null(Game.Find("Exist"));
		game.Do("button Facebook");
		// Opening the social page is seen only through the OpenURL line in the log.
		Assert.Contains("Application.OpenURL(https://www.facebook.com/", game.Log.ToString());
		game.Do("key Escape", "button Yes");
		Assert.True(game.Player.Quit);
		game.Clean();
		// A new Game loads the selfie scene, because the previous one has quit.
		game = new Game().Do("button Selfi");
		Assert.Equal("Scene_1", Application.loadedLevelName);
		game.Clean();
	}

	[Fact]
	public void Capture()
	{
		var game = new Game();
		// Directory.Delete without recursion throws unless the folder exists and is empty. Capture
		// then has to create the folder itself.
		System.IO.Directory.Delete(System.IO.Path.Combine(game.Data, "DCIM", "Camera"));
		game.Do("button Capture");
		// The Positive button is hidden while the shot is taken and comes back after one frame.
		Assert.Null(Game.Find("Positive"));
		string png = Assert.Single(game.Camera);
		// The file name ends in an eight-digit and a six-digit group, then a counter of 0.
		Assert.Matches(@"\d{8}_\d{6}0\.png$", png);
		byte[] bytes = System.IO.File.ReadAllBytes(png);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, bytes.Take(4));
		// Compares the leading bytes and the eight bytes from offset 16 against fixed values.
		Assert.Equal(new byte[] { 0, 0, 4, 56, 0, 0, 7, 128 }, bytes.Skip(16).Take(8));
		// The data folder and the relative app segment are stripped from the log, so the broadcast
		// line can be matched against the file path alone.
		Assert.Contains("sendBroadcast(Intent(android.intent.action.MEDIA_SCANNER_SCAN_FILE, file://" + png.Replace(game.Data, ""), game.Log.ToString().Replace(game.Data, "").Replace("/Android/data/com.argame.animals/files/../../../..", ""));
		game.Do("run 0.02");
		Assert.NotNull(Game.Find("Positive"));
		game.Clean();
	}

	[Fact]
	public void SelfieScene()
	{
		var game = new Game("Scene_1").Do("found", "button Negative", "run 4");
		Assert.All(Game.All<CockRoshScript>(), r => Assert.InRange(r.transform.localScale.x, 1.7f, 2f));
		game.Do("button Negative", "run 2.1");
		Assert.Empty(Game.All<CockRoshScript>());
		game.Do("button Negative", "run 0.1");
		Assert.Equal(2, Game.Find("Spiders").GetComponentInChildren<EscalatorGenerator>().radius);
		game.Clean();
	}

	[Fact]
	public void Camera1()
	{
		var game = new Game("TEST");
		System.IO.Directory.Delete(System.IO.Path.Combine(game.Data, "DCIM", "Camera"));
		// gui Capture and key L each save one image, numbered 0 and 1. Each save logs one
		// broadcast line.
		game.Do("gui Capture", "key L");
		Assert.All(game.Camera, f => Assert.Equal(new byte[] { 137, 80, 78, 71 }, System.IO.File.ReadAllBytes(f).Take(4)));
		Assert.Equal(2, game.Camera.Count(f => f.EndsWith("0.png") || f.EndsWith("1.png")));
		Assert.Equal(2, game.Log.ToString().Split('\n').Count(l => l.StartsWith("Android: currentActivity.sendBroadcast(Intent(android.intent.action.MEDIA_SCANNER_SCAN_FILE") && l.EndsWith(".png))")));
		// After switching to JPG, the next shot continues the counter at 2 and gets a .jpg name.
		Game.Get<camera1>("GUI").format = camera1.Format.JPG;
		game.Do("key L");
		string jpg = Assert.Single(game.Camera, f => f.EndsWith("2.jpg"));
		Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF }, System.IO.File.ReadAllBytes(jpg).Take(3));
		game.Do("gui Exit");
		Assert.True(game.Player.Quit);
		game.Clean();
	}

	[Fact]
	public void Wwww()
	{
		var game = new Game("TEST").Do("gui detectbtn");
		string shot = Assert.Single(game.Camera);
		Assert.EndsWith("Lolo0.png", shot);
		// The detect button leaves no file in persistentDataPath. It opens the camera copy through
		// a path four levels up from that folder.
		Assert.Empty(System.IO.Directory.GetFiles(Application.persistentDataPath));
		Assert.Contains("Application.OpenURL(" + Application.persistentDataPath + "/../../../../DCIM/Camera/" + System.IO.Path.GetFileName(shot), game.Log.ToString());
		game.Clean();
	}

	[Fact]
	public void Screenshot()
	{
		var game = new Game("TEST").Do("touch", "touch");
		// Two touches produce screenshots numbered from 1.
		Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "screenshot1.png")));
		Assert.True(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "screenshot2.png")));
		game.Clean();
	}

	[Fact]
	public void DemoSwitcher()
	{
		var game = new Game("TEST").Do("gui Next", "run 3");
		Transform camera = Game.Find("Demo Camera").transform;
		Assert.True(Vector3.Distance(camera.position, Game.Find("Position 2").transform.position) < 0.1f);
		game.Do("gui Last", "run 3");
		Assert.True(Vector3.Distance(camera.position, Game.Find("Position 1").transform.position) < 0.1f);
		// Last at the first position wraps the index to 2.
		game.Do("gui Last");
		Assert.Equal(2, Game.Get<DemoSwitcher>("Demo Camera").index);
		game.Clean();
	}

	[Fact]
	public void AnimationBench()
	{
		var game = new Game("TEST").Do("key RightArrow", "key RightArrow");
		Assert.True(Game.Playing("Changer", "clip 2"));
		game.Do("key LeftArrow", "key LeftArrow");
		Assert.True(Game.Playing("Changer", "clip 3"));
		game.Do("click Jumper");
		Assert.True(Game.Playing("Jumper", "jump"));
		game.Do("run 1.1");
		Assert.True(Game.Playing("Jumper", "idle"));
		// Lines are trimmed, so a bare "end" anywhere in the log matches.
		Assert.Contains("end", game.Log.ToString().Split('\n').Select(l => l.Trim()));
		Assert.True(Game.Get<Animation>("Looper").isPlaying);
		// Every clip on Slow plays at half speed.
		Assert.All(Game.Get<Animation>("Slow").Cast<AnimationState>(), s => Assert.Equal(0.5f, s.speed));
		game.Do("key X");
		Assert.True(Game.Playing("Eater", "sparrow_idle_eat"));
		game.Do("run 1.1");
		Assert.True(Game.Playing("Eater", "sparrow_idle_01"));
		game.Clean();
	}

	[Fact]
	public void Sparrow()
	{
		var game = new Game("TEST").Do("run 1");
		Transform sparrow = Game.Find("Sparrow").transform;
		Assert.True(sparrow.position.y < 20 && Game.Playing("Sparrow", "sparrow_fly"));
		game.Do("click Sparrow");
		Assert.True(Game.Playing("Sparrow", "sparrow_idle_02"));
		game.Do("run 2.5");
		// After 2.5 s exactly one sparrow clone exists, and the log shows one to four "idel"
		// lines.
		Assert.Single(Game.All<birdController>(), b => b.name == "Sparrow(Clone)");
		Assert.Contains("landing", game.Log.ToString());
		Assert.InRange(game.Log.ToString().Split('\n').Count(l => l == "idel"), 1, 4);
		Assert.Contains(new[] { "sparrow_land", "sparrow_idle_01", "sparrow_walk", "sparrow_idle_eat" }, c => Game.Playing("Sparrow", c));
		game.Do("key X", "run 0.5");
		// Key X sends the sparrow up and off to negative x. After 8 s more, there are two clones.
		Assert.True(sparrow.position.x < 0 && sparrow.position.y > 2);
		game.Do("run 8");
		Assert.Equal(2, Game.All<birdController>().Count(b => b.name == "Sparrow(Clone)"));
		game.Clean();
	}

	[Fact]
	public void SnakeAnimation()
	{
		var game = new Game("TEST").Do("run 2.1");
		var snake = Game.Get<snakeAnimation>("Snake");
		Assert.Equal(snakeAnimation.SnakeStatues.toIdel, snake._snakeStatues);
		game.Do("run 1.1");
		Assert.Equal(snakeAnimation.SnakeStatues.idel, snake._snakeStatues);
		// One click keeps the snake idle. A second click within the same idle makes it leave, and
		// it ends out at x of 10 or more.
		game.Do("click Snake", "run 0.5");
		Assert.Equal(snakeAnimation.SnakeStatues.idel, snake._snakeStatues);
		game.Do("click Snake", "run 1.1");
		Assert.Equal(snakeAnimation.SnakeStatues.leave, snake._snakeStatues);
		Assert.True(game.Until(() => snake._snakeStatues == snakeAnimation.SnakeStatues.isOut, 6));
		Assert.True(snake.transform.position.x >= 10);
		game.Clean();
	}

	[Fact]
	public void AnimationCharacterCont()
	{
		var game = new Game("TEST");
		AnimationSc sequence = Game.Get<AnimationSc>("Scarab Sequence");
		Transform scarab = Game.Find("Scarab").transform;
		Vector3 point = Game.Find("Point").transform.localPosition;
		Assert.True(game.Until(() => sequence.finishAllAnimation, 3));
		// The scarab leaves Point within 0.1 s of the sequence finishing.
		Assert.True(game.Until(() => scarab.localPosition != point, 0.1f));
		Vector3 spot = scarab.localPosition;
		float dist = Vector3.Distance(Camera.main.transform.position, Game.Find("MultiTarget").transform.position);
		// The landing x must fall between -dist and 3·dist, where dist is the camera's distance to
		// MultiTarget. The sequence must also be running again.
		Assert.InRange(spot.x, -dist, 3 * dist);
		Assert.False(sequence.finishAllAnimation);
		Assert.True(sequence.enabled);
		game.Clean();
	}

	[Fact]
	public void VirtualButton()
	{
		var game = new Game("TEST").Do("press Virtual Button");
		Assert.True(Game.Playing("Player", "attack"));
		game.Do("release Virtual Button");
		Assert.True(Game.Playing("Player", "idle"));
		Assert.Contains("Pressed", game.Log.ToString());
		Assert.Contains("Released", game.Log.ToString());
		game.Clean();
	}

	[Fact]
	public void OtherArBehaviours()
	{
		var game = new Game("TEST").Do("run 0.1");
		Assert.Null(Game.Get<MeshRenderer>("Word"));
		Assert.Null(Game.Find("Word/Text"));
		Material mask = Game.Get<MaskOutBehaviour>("MaskOut").maskMaterial;
		Assert.Equal(new[] { mask, mask }, Game.Get<Renderer>("MaskOut").sharedMaterials);
		GameObject box = Game.Find("MultiTarget/Box");
		// Before MultiTarget is found, the box's renderer, collider and wireframe are all off.
		Assert.False(box.renderer.enabled || box.GetComponent<Collider>().enabled || box.GetComponent<WireframeBehaviour>().enabled);
		game.Do("found MultiTarget");
		Assert.True(box.renderer.enabled && box.GetComponent<Collider>().enabled && box.GetComponent<WireframeBehaviour>().enabled);
		game.Do("lost MultiTarget");
		Assert.False(box.renderer.enabled || box.GetComponent<Collider>().enabled);
		Assert.Contains("Trackable MultiTarget found", game.Log.ToString());
		GameObject others = Game.Find("AR Behaviours");
		Assert.NotNull(others.GetComponent<SurfaceBehaviour>());
		Assert.NotNull(others.GetComponent<UserDefinedTargetBuildingBehaviour>());
		game.Clean();
	}

	[Fact]
	public void SplashAndCursor()
	{
		// The splash scene holds for 2.9 s, and TEST is loaded by 3.1 s. After one more tenth of a
		// second the cursor is hidden and locked.
		var game = new Game("Splash").Do("run 2.9");
		Assert.Equal("Splash", Application.loadedLevelName);
		game.Do("run 0.2");
		Assert.Equal("TEST", Application.loadedLevelName);
		game.Do("run 0.1");
		Assert.False(Screen.showCursor);
		Assert.True(Screen.lockCursor);
		Assert.Contains("Screen.lockCursor = True", game.Log.ToString());
		game.Clean();
	}
}
