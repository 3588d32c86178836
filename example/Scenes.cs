/*
 * Builds each named scene as a tree of GameObjects under one inactive root, which the caller
 * activates. Main and Scene_1 to Scene_3 share one layout that differs only in the selfi flag
 * passed to the spawners; TEST builds a separate set of objects, and Splash is a single object. In
 * the shared layout, animal groups and spawners hang under the Target marker, templates for
 * spawning sit under an inactive Prefabs object, and every animal group starts inactive and is
 * handed to controllingObjects in a positive and a negative array. The small helpers at the end
 * create objects, clips, sounds, materials, renderers and colliders with uniform defaults.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Step = AnimationSc.ActionList;

/// <summary>
/// The game's scenes, built in code as their Unity scene files would hold them (the scene files are
/// not part of the project). Clips, sounds, textures and meshes are blank placeholders with the names
/// the scripts use.
/// </summary>
public static class Scenes
{
	/// <summary>The named scene under an inactive root, ready to be activated.</summary>
	public static GameObject Build(string name)
	{
		// The root starts inactive, so the tree is switched on only once, by the caller, after
		// every component and reference below has been set.
		var root = new GameObject(name);
		root.SetActive(false);
		switch (name)
		{
			case "Main": MainScene(root.transform, false); break;
			case "Scene_1":
			case "Scene_2":
			// The three numbered scenes are the same scene as Main with selfi true.
			case "Scene_3": MainScene(root.transform, true); break;
			case "TEST": Test(root.transform); break;
			case "Splash": Go("Splash", root.transform).AddComponent<openScene>(); break;
			// An unknown name logs the message and still returns an empty inactive root, so
			// loading it gives an empty scene rather than an error.
			default: Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); break;
		}
		return root;
	}

	static void MainScene(Transform root, bool selfi)
	{
		// Camera sits 20 up and 20 back from the origin; the MainCamera tag is what Camera lookups
		// by tag find.
		GameObject camera = Go("ARCamera", root, 0, 20, -20, "MainCamera");
		camera.AddComponent<QCARBehaviour>();
		camera.AddComponent<KeepAliveBehaviour>();
		camera.AddComponent<WebCamBehaviour>();
		camera.AddComponent<SetBGCameraLayerBehaviour>();

		GameObject target = Go("Target", root);
		target.AddComponent<MarkerBehaviour>();
		var tracker = target.AddComponent<CustomEventHandeler>();
		target.AddComponent<TurnOffBehaviour>();
		Render<MeshRenderer>(target, "target");
		target.AddComponent<MeshFilter>().mesh = new Mesh { name = "target" };
		Transform t = target.transform;
		// Prefabs is inactive, so objects placed under it are templates and never act themselves:
		// the roach, entrance, spider, rabbit and butterfly are handed to spawners through fields.
		Transform prefabs = Go("Prefabs", root).transform;
		prefabs.gameObject.SetActive(false);

		GameObject birds = Go("birds", t);
		AnimationListControl bird = Bird(Go("Bird 1", birds.transform).transform, target);

		GameObject roach = Go("Cockroach", prefabs, 0, 0, 0, "bot");
		roach.AddComponent<CockRoshScript>();
		var roachSound = roach.AddComponent<CockroachSound>();
		roachSound.sound = Sound("cockroach walk");
		roachSound.fly = Sound("cockroach fly");
		roachSound.fightSound = Sound("cockroach fight");
		Audio(roach);
		// Anim makes Walk the default clip, and it is the only one that loops; the flying and
		// jumping clips play once.
		Loop(Anim(roach, "Walk", "FlapWings", "FlapWings2", "SmallJump"), "Walk");
		roach.AddComponent<Rigidbody>();
		Col(roach, 0.3f);
		Render<SkinnedMeshRenderer>(Go("Body", roach.transform), "cockroach");
		GameObject cockroaches = Go("CockRosh", t);
		var spawner = cockroaches.AddComponent<game>();
		spawner.selfi = selfi;
		// Two spawn points share the one roach template: the first at (-12, 0, 3), the second at
		// (12, 0, -3), each waiting between 1 and 2 seconds.
		for (int i = 0; i < 2; i++)
		{
			var point = Go("SpawnPoint " + (i + 1), cockroaches.transform, i == 0 ? -12 : 12, 0, i == 0 ? 3 : -3, "spawnpoint").AddComponent<SpawnPointScript>();
			point.cockRoach = roach;
			point.isSelfi = selfi;
			point.minInterval = 1;
			point.maxInterval = 2;
			spawner.spawn.Add(point);
		}

		GameObject entrance = Go("Entrance", prefabs, 0, 0, 0, "entrance");
		// The entrance is a trigger sphere of radius 0.5 with a child Target 1 unit ahead on z;
		// both generators receive it.
		Col(entrance, 0.5f, true);
		entrance.AddComponent<EscalatorEntrance>();
		Go("Target", entrance.transform, 0, 0, 1);
		// Spiders keep the Untagged tag; spider_walk, the first clip, is looped by Creature.
		GameObject spider = Creature(prefabs, "Spider", TypesOfAnimals.Spiders, "Untagged", "spider_walk", "spider_die", "spider_attack1", "spider_attack2", "spider_jump complete", "spider_dodge", "spider_hit", "spider_web doing");
		var tick = spider.AddComponent<SpiderSound>();
		tick.sound = Sound("spider tick", 0.2f);
		tick.time = 0.3f;
		GameObject rabbit = Creature(prefabs, "Rabbit", TypesOfAnimals.Rabbits, "rabbit", "walk", "idle_01", "run_fast", "roar", "idle_eat", "stand_pose", "attack_02");
		// Rabbits loop walk (first clip, looped by Creature) plus idle_01 and run_fast; the rest
		// play once.
		Loop(rabbit.GetComponent<Animation>(), "idle_01", "run_fast");
		rabbit.AddComponent<movinggrassScript>();
		// At most 5 spiders and 4 rabbits, each group built with its own generator child.
		GameObject spiders = Generator(t, "Spiders", TypesOfAnimals.Spiders, spider, entrance, 5, selfi);
		GameObject rabbits = Generator(t, "rabbits", TypesOfAnimals.Rabbits, rabbit, entrance, 4, selfi);

		GameObject snake = Go("SnakePrefab", t);
		snake.AddComponent<SnakeScript>();
		var hiss = snake.AddComponent<SnakeSound>();
		// A 2 second clip, 88200 samples at 44100 Hz.
		hiss.sound = Sound("snake slither", 2);
		hiss.hiss = Sound("snake hiss");
		hiss.fightSound = Sound("snake fight");
		Audio(snake);
		GameObject snakeModel = Go("Model", snake.transform);
		// Three clips loop; snake_Strike and snake_turn 180 play once.
		Loop(Anim(snakeModel, "snake_raised slither", "snake_raised idle", "snake_Strike", "snake_slither", "snake_turn 180"), "snake_raised slither", "snake_raised idle", "snake_slither");
		Render<SkinnedMeshRenderer>(snakeModel, "snake");
		GameObject head = Go("Head", snake.transform, 0, 0.5f, 1);
		head.AddComponent<SnakeHead>();
		Col(head, 0.5f);

		// With x = -2 the flowers stand at x = -3 and -1; FlowerLanded at x = 2 gets flowers at 1
		// and 3 and no grass.
		flowerControl flowers = Flowers(t, "flowers", -2);
		GameObject flowerGrass = Go("Flower Grass", flowers.transform);
		Render<MeshRenderer>(flowerGrass, "flower grass");
		flowers.GrassOfFlower = new[] { flowerGrass.AddComponent<ScaleScript>() };
		// FlowerLanded is not in either controller array and not in the deactivation list, so it
		// starts active and reaches the controller only through its own field.
		flowerControl landed = Flowers(t, "FlowerLanded", 2);

		GameObject butterfly = Go("Butterfly", prefabs);
		butterfly.AddComponent<FlockChild>();
		butterfly.AddComponent<butterflySound>().sound = Sound("butterfly flutter");
		Audio(butterfly);
		Render<MeshRenderer>(butterfly, "butterfly");
		GameObject butterflies = Go("Butterfly African Monarch - Free Roam", t, 2, 0, 1);
		// The butterfly template stays under Prefabs; LandingButtons places its copies as children
		// of this group at (2, 0, 1).
		butterflies.AddComponent<LandingButtons>().butterfly = butterfly;
		GameObject spots = Go("Landing Spots", butterflies.transform);
		Go("Spot 1", spots.transform, -1, 0.5f, 0);
		Go("Spot 2", spots.transform, 1, 0.5f, 0);
		GameObject scare = Go("Scare", butterflies.transform, 0, 0, -2);
		// The landing spots are the children of the object that holds the LandingSpotController,
		// so the two spots must stay its only children; the scare object gets that controller.
		scare.AddComponent<scareButterfly>()._landingSpotController = spots.AddComponent<LandingSpotController>();
		Col(scare, 1);

		GameObject fire = Go("Fire", t, 3, 0, 2);
		fire.AddComponent<FireScript>();
		// The fire's looping 2 second sound starts on its own once the group is enabled.
		Audio(fire, Sound("fire", 2), true);
		fire.AddComponent<ParticleSystem>();
		Col(fire, 1);
		GameObject light = Go("Light", fire.transform, 0, 1, 0);
		light.AddComponent<Light>();
		// Light intensity curve goes 0.6, 1, 0.6 over one unit of time, starting at a random
		// point.
		light.AddComponent<PelleRex.flicker>().flickerCurve = new PelleRex.AnimationCurveProperty
		{
			flickerCurve = new AnimationCurve(new Keyframe(0, 0.6f), new Keyframe(0.5f, 1), new Keyframe(1, 0.6f)),
			randomStartTime = true,
		};

		GameObject grass = Go("Grass", t);
		grass.AddComponent<AllGrassScript>();
		Material burning = Mat("burning grass");
		// Two rows of 13 blades: x = -12 + 2 * (i % 13) runs -12 to 12 in steps of 2, the first
		// row at z -1.5 and the second at 1.5, so i = 14 lands at (-10, 0, 1.5). All blades share
		// one burning material.
		for (int i = 0; i < 26; i++)
		{
			GameObject blade = Go("Blade " + (i + 1), grass.transform, -12 + 2 * (i % 13), 0, i < 13 ? -1.5f : 1.5f);
			Render<MeshRenderer>(blade, "grass", "grass tip");
			Col(blade, 1, true);
			blade.AddComponent<grassScript>().burningMat = burning;
		}

		// Ambience hangs under the root, not the marker, and its looping sound plays from the
		// start.
		GameObject ambience = Go("Ambience", root);
		ambience.AddComponent<SoundControl>();
		Audio(ambience, Sound("ambience", 2), true);

		// Every group handed to the controller starts inactive; the two arrays below hold all
		// eight of them, four each.
		foreach (GameObject group in new[] { birds, cockroaches, butterflies, snake, spiders, rabbits, flowers.gameObject, fire }) group.SetActive(false);
		var controller = Go("Controller", root).AddComponent<controllingObjects>();
		controller.PostiveObjects = new[] { birds, butterflies, flowers.gameObject, rabbits };
		controller.NegativeObjects = new[] { cockroaches, snake, spiders, fire };
		controller.birdAnimationListControl.Add(bird);
		controller.FlowerLanded = landed;

		GameObject canvas = Go("Canvas", root);
		var ui = canvas.AddComponent<CanvasScript>();
		var shot = canvas.AddComponent<ScreenShotAndroid>();
		ui.customEventHandeler = tracker;
		ui.ScreenShot = shot;
		ui.positiveBtn = Button("Positive", canvas, -300, -800, controller.Positive);
		ui.NegativeBtn = Button("Negative", canvas, 300, -800, controller.Negative);
		ui.CaptureBtn = Button("Capture", canvas, 0, -800, shot.TakeShot);
		ui.FacebookBtn = Button("Facebook", canvas, -400, 850, ui.openFacebook);
		ui.selfiBtn = Button("Selfi", canvas, 400, 850, () => ui.GoToSelfiScene(1));
		// ChangeCamera gets no listener, so clicking it does nothing.
		ui.ChangeCameraBtn = Button("ChangeCamera", canvas, 0, 850, null);
		ui.detectText = Go("DetectText", canvas.transform);
		ui.detectText.AddComponent<RectTransform>();
		ui.Exist = Go("Exist", canvas.transform);
		ui.Exist.AddComponent<RectTransform>();
		// Yes and No sit under Exist and call ExistFun with true and false.
		Button("Yes", ui.Exist, -100, 0, () => ui.ExistFun(true));
		Button("No", ui.Exist, 100, 0, () => ui.ExistFun(false));

		GameObject sound = Go("Sound", root);
		sound.AddComponent<SoundManagerClass>().Bg_Clip = Sound("background", 3);
		sound.AddComponent<SoundManager>().PokeSound = Sound("poke");
	}

	/// <summary>A bird: it lands, plays its middle sequence and flies up, over and over.</summary>
	static AnimationListControl Bird(Transform parent, GameObject marker)
	{
		// The bird's own object holds the control, sound and fade scripts; the visible model and
		// shadow are children.
		Transform bird = Go("Bird", parent).transform;
		GameObject model = Go("Model", bird, -10, 15, 5);
		Loop(Anim(model, "fly", "land", "eat", "idle"), "fly", "idle");
		Render<MeshRenderer>(model, "bird");
		Col(model, 0.5f);
		GameObject shadow = Go("Shadow", bird, 0, 0.01f, 0);
		Render<MeshRenderer>(shadow, "bird shadow");
		// LandPoint is at the bird's origin and UpPoint at (10, 15, -5), mirroring the model's
		// start at (-10, 15, 5).
		Transform landPoint = Go("LandPoint", bird).transform, upPoint = Go("UpPoint", bird, 10, 15, -5).transform;
		var control = bird.gameObject.AddComponent<AnimationListControl>();
		control.animalType = AnimalType.bird;
		control.obj = model;
		control.Marker = marker;
		// The sequences are children of the bird in order land, middle, up; land moves to
		// LandPoint then plays land, up moves to UpPoint.
		control.animation = new List<AnimationSc>
		{
			Sequence(bird, "Animation Bird Land", Translate(model, landPoint), Play(model, "land")),
			Sequence(bird, "Animation Bird Middle", Play(model, "eat"),
				new Step { type = ActionTypes.colorObject, objects_1 = { model }, orignalColors = new List<Color> { Color.white }, onColors = new List<Color> { Color.red }, waitBeforeStartColoring = 0.2f, durationOfColor = 0.5f },
				new Step { type = ActionTypes.playSound, clip = Sound("bird chirp"), waitUntillFinishSound = true },
				new Step { type = ActionTypes.rotation, objects_1 = { model }, DirectionOfRotation = Vector3.up, rotationTotalTime = 0.5f, targetRotationAngle = new List<float> { 90 }, currentRotationAngle = new List<float> { 0 }, checkall = new List<bool> { false } },
				new Step { type = ActionTypes.rotateTo, objects_1 = { model }, RotateToAngle = new List<Vector3> { Vector3.zero }, rotationToSpeed = 5 }),
			Sequence(bird, "Animation Bird Up", Translate(model, upPoint)),
		};
		// The collider and Click sit on the model, so taps reach the control through the model.
		model.AddComponent<Click>().animationListControl = control;
		var sound = bird.gameObject.AddComponent<birdSound>();
		sound.fly = Sound("bird fly");
		sound.onground = Sound("bird on ground");
		Audio(bird.gameObject);
		var fade = bird.gameObject.AddComponent<Shadow>();
		fade.ShadowObj = shadow;
		fade.bird = control;
		return control;
	}

	/// <summary>
	/// Each sequence is a child object carrying one AnimationSc whose action list is a new list of
	/// the given steps in order.
	/// </summary>
	static AnimationSc Sequence(Transform parent, string name, params Step[] steps)
	{
		var sequence = Go(name, parent).AddComponent<AnimationSc>();
		sequence.actionList = steps.ToList();
		return sequence;
	}

	static Step Translate(GameObject model, Transform point)
	{
		// One target point and one unfinished flag per object in objects_1; here each list has a
		// single entry for the single model.
		return new Step { type = ActionTypes.translate, speed = 300, objects_1 = { model }, pointB = new List<Transform> { point }, finishTranslateList = new List<bool> { false } };
	}

	static Step Play(GameObject model, string clip)
	{
		// Plays the named clip on the object, with animationTime 1.
		return new Step { type = ActionTypes.animation, Obj = model, animationClipName = clip, animationTime = 1 };
	}

	/// <summary>A spider or rabbit prefab: EscalatorAI walking on a NavMeshAgent, with a body and a shadow.</summary>
	static GameObject Creature(Transform prefabs, string name, TypesOfAnimals type, string tag, params string[] clips)
	{
		// clips must not be empty, since the first clip becomes the looping default.
		GameObject go = Go(name, prefabs, 0, 0, 0, tag);
		Loop(Anim(go, clips), clips[0]);
		go.AddComponent<NavMeshAgent>();
		Audio(go);
		Col(go, 0.5f);
		// Body and shadow materials take the lowercased name, so Spider gives "spider" and "spider
		// shadow".
		Render<SkinnedMeshRenderer>(Go("Body", go.transform), name.ToLower());
		GameObject shadow = Go("Shadow", go.transform, 0, 0.01f, 0);
		Render<MeshRenderer>(shadow, name.ToLower() + " shadow");
		var ai = go.AddComponent<EscalatorAI>();
		ai.animalType = type;
		ai.ShadowObj = shadow;
		ai.shader = Shader.Find("Transparent/Diffuse");
		return go;
	}

	static GameObject Generator(Transform target, string name, TypesOfAnimals type, GameObject prefab, GameObject entrance, int max, bool selfi)
	{
		GameObject group = Go(name, target);
		// The EscalatorGenerator lives on a child named with " Generator" appended, and gets two
		// 4x4 textures named "<name> skin 1" and "<name> skin 2".
		var generator = Go(name + " Generator", group.transform).AddComponent<EscalatorGenerator>();
		generator.prefab = prefab;
		generator.animalType = type;
		generator.entrance = entrance;
		generator.max = max;
		generator.selfi = selfi;
		generator.normTexture = new Texture[] { new Texture2D(4, 4) { name = name + " skin 1" }, new Texture2D(4, 4) { name = name + " skin 2" } };
		return group;
	}

	/// <summary>A flowerControl over two flowers that grow, open their morph and sway in the wind.</summary>
	static flowerControl Flowers(Transform parent, string name, float x)
	{
		GameObject group = Go(name, parent);
		var control = group.AddComponent<flowerControl>();
		control.flowers = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject flower = Go("Flower " + (i + 1), group.transform, x + 2 * i - 1, 0, 1);
			var morpher = flower.AddComponent<MeshMorpher>();
			// Both morph meshes and the filter mesh have 4 vertices, because MeshMorpher lerps
			// vertex i of the closed mesh toward vertex i of the open one; closed vertices are all
			// zero and open ones all one.
			morpher.closedMesh = new Mesh { name = "flower closed", vertices = new Vector3[4] };
			morpher.openMesh = new Mesh { name = "flower open", vertices = Enumerable.Repeat(Vector3.one, 4).ToArray() };
			flower.AddComponent<MeshFilter>().mesh = new Mesh { name = "flower", vertices = new Vector3[4] };
			Render<MeshRenderer>(flower, "flower");
			Animation anim = Anim(flower, "grow1", "wind1");
			anim.playAutomatically = false;
			// grow1 does not play on its own and lasts 6 seconds; wind1 loops.
			anim["grow1"].clip.length = 6;
			Loop(anim, "wind1");
			var script = flower.AddComponent<FlowerScript>();
			script.morpher = morpher;
			script.CloseSpeed = 2;
			control.flowers[i] = flower;
		}
		return control;
	}

	static GameObject Button(string name, GameObject parent, float x, float y, UnityAction onClick)
	{
		GameObject go = Go(name, parent.transform);
		go.AddComponent<RectTransform>().localPosition = new Vector3(x, y, 0);
		var button = go.AddComponent<Button>();
		// A null onClick leaves the button without a listener.
		if (onClick != null) button.onClick.AddListener(onClick);
		return go;
	}

	static void Test(Transform root)
	{
		// The TEST camera has only the QCARBehaviour, without the keep-alive, webcam and layer
		// scripts of the main layout.
		Go("ARCamera", root, 0, 20, -20, "MainCamera").AddComponent<QCARBehaviour>();
		Transform prefabs = Go("Prefabs", root).transform;
		prefabs.gameObject.SetActive(false);

		GameObject word = Go("Word", root, -5, 0, 0);
		word.AddComponent<WordBehaviour>();
		word.AddComponent<TurnOffWordBehaviour>();
		Render<MeshRenderer>(word, "word");
		Render<MeshRenderer>(Go("Text", word.transform), "word text");

		GameObject multi = Go("MultiTarget", root, 5, 0, 0);
		multi.AddComponent<MultiTargetBehaviour>();
		multi.AddComponent<WireframeTrackableEventHandler>();
		GameObject box = Go("Box", multi.transform);
		Render<MeshRenderer>(box, "box");
		Col(box, 0.5f);
		box.AddComponent<WireframeBehaviour>();

		GameObject mask = Go("MaskOut", root);
		mask.AddComponent<MaskOutBehaviour>().maskMaterial = Mat("mask");
		Render<MeshRenderer>(mask, "inside", "outside");

		GameObject player = Go("Player", root, 0, 0, 5);
		Animation playerAnim = Anim(player, "idle", "attack");
		Loop(playerAnim, "idle");
		GameObject buttons = Go("Virtual Buttons", root);
		buttons.AddComponent<VirtualButtonEventHandeler>().attack = playerAnim["attack"].clip;
		Go("Virtual Button", buttons.transform).AddComponent<VirtualButtonBehaviour>();

		GameObject changer = Go("Changer", root);
		Animation changes = Anim(changer, "clip 1", "clip 2", "clip 3");
		// ChangeAnimation receives the clips of the object's Animation as an array.
		changer.AddComponent<ChangeAnimation>().animations = changes.Cast<AnimationState>().Select(s => s.clip).ToArray();
		GameObject jumper = Go("Jumper", root, 2, 0, 0);
		Animation jumps = Anim(jumper, "idle", "jump");
		Loop(jumps, "idle");
		jumper.AddComponent<MoveCharacter>().jumb = jumps["jump"].clip;
		Col(jumper, 0.5f);
		GameObject looper = Go("Looper", root);
		Anim(looper, "wave");
		looper.AddComponent<animation>();
		GameObject slow = Go("Slow", root);
		slow.AddComponent<test>().anim = Anim(slow, "walk", "run");
		GameObject eater = Go("Eater", root);
		Anim(eater, "sparrow_idle_01", "sparrow_idle_eat");
		eater.AddComponent<testbirdanimation>();

		Sparrow(root);
		// A live sparrow stands in the scene, and a second copy under the inactive Prefabs is the
		// template for birdGeneration.
		Go("Bird Spawner", root).AddComponent<birdGeneration>().bird = Sparrow(prefabs);

		GameObject snake = Go("Snake", root, -10, 0, 3);
		// Clip names are spelled as the snake script's fields are; walk and idel loop.
		Animation snakeAnim = Anim(snake, "walk", "toIdel", "idel", "toLeave", "attack");
		Loop(snakeAnim, "walk", "idel");
		var snakeScript = snake.AddComponent<snakeAnimation>();
		snakeScript.walk = snakeAnim["walk"].clip;
		snakeScript.toIdel = snakeAnim["toIdel"].clip;
		snakeScript.Idel = snakeAnim["idel"].clip;
		snakeScript.toLeave = snakeAnim["toLeave"].clip;
		snakeScript.attack = snakeAnim["attack"].clip;
		snakeScript.speed = 3;
		snakeScript.countToLeave = 2;
		snakeScript.delay = 1;
		Col(snake, 1);

		Transform characters = Go("Characters", root).transform;
		GameObject scarab = Go("Scarab", characters, 1, 0, 1);
		Anim(scarab, "crawl");
		Render<MeshRenderer>(scarab, "scarab");
		Transform point = Go("Point", characters, 3, 0, 2).transform;
		var cont = characters.gameObject.AddComponent<AnimationCharacterCont>();
		cont.animalType = AnimalType.scarabe;
		// The one scarab sequence moves it to Point (3, 0, 2) and then plays crawl; MultiTarget is
		// its marker.
		cont.animationCharacterList.Add(Sequence(characters, "Scarab Sequence", Translate(scarab, point), Play(scarab, "crawl")));
		cont.obj.Add(scarab);
		cont.Marker = multi;

		GameObject gui = Go("GUI", root);
		gui.AddComponent<camera1>().mygui = new Texture2D(4, 4) { name = "mygui" };
		gui.AddComponent<wwww>();
		gui.AddComponent<screenshot>();
		gui.AddComponent<HideMouse>();
		gui.AddComponent<childMotion>();

		GameObject demo = Go("Demo Camera", root);
		demo.AddComponent<Camera>();
		var switcher = demo.AddComponent<DemoSwitcher>();
		switcher.cameraTransform = demo.transform;
		// Three camera positions: the first faces along the default direction, the second is
		// turned to 270 degrees about y, the third to 90.
		switcher.camPosTransfroms = new[] { Go("Position 1", root, 0, 5, -10).transform, Go("Position 2", root, 10, 5, 0).transform, Go("Position 3", root, -10, 5, 0).transform };
		switcher.camPosTransfroms[1].localRotation = Quaternion.Euler(0, 270, 0);
		switcher.camPosTransfroms[2].localRotation = Quaternion.Euler(0, 90, 0);

		GameObject others = Go("AR Behaviours", root);
		others.AddComponent<SurfaceBehaviour>();
		others.AddComponent<PropBehaviour>();
		others.AddComponent<TextRecoBehaviour>();
		others.AddComponent<SmartTerrainBehaviour>();
		others.AddComponent<UserDefinedTargetBuildingBehaviour>();
	}

	static GameObject Sparrow(Transform parent)
	{
		GameObject sparrow = Go("Sparrow", parent, 10, 20, 5);
		Loop(Anim(sparrow, "sparrow_fly", "sparrow_land", "sparrow_idle_01", "sparrow_idle_02", "sparrow_idle_eat", "sparrow_walk", "sparrow_take_off"), "sparrow_fly");
		sparrow.AddComponent<birdController>().waitforSeconds = 2;
		Col(sparrow, 0.5f);
		return sparrow;
	}

	static GameObject Go(string name, Transform parent, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		var go = new GameObject(name);
		// Parent is set before position, rotation and scale, so those values are local to the
		// parent.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		go.tag = tag;
		return go;
	}

	static Animation Anim(GameObject go, params string[] clips)
	{
		// Each clip is an empty AnimationClip stored under its own name; at least one name is
		// needed, because the first becomes the default clip.
		var anim = go.AddComponent<Animation>();
		foreach (string clip in clips) anim.AddClip(new AnimationClip { name = clip }, clip);
		anim.clip = anim[clips[0]].clip;
		return anim;
	}

	static Animation Loop(Animation anim, params string[] clips)
	{
		// Each name must be one added by Anim, or the lookup by name fails.
		foreach (string clip in clips) anim[clip].wrapMode = WrapMode.Loop;
		return anim;
	}

	static AudioClip Sound(string name, float seconds = 1)
	{
		// Mono clip at 44100 Hz with 44100 * seconds samples: the default second gives 44100, and
		// 0.2 gives 8820.
		return AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);
	}

	/// <summary>A looping source plays when it is enabled; the others wait for a script.</summary>
	static AudioSource Audio(GameObject go, AudioClip clip = null, bool loop = false)
	{
		var source = go.AddComponent<AudioSource>();
		source.clip = clip;
		// A source without loop also gets playOnAwake false, and its clip stays null unless given,
		// for scripts that set their own clips.
		source.loop = source.playOnAwake = loop;
		return source;
	}

	static Material Mat(string name)
	{
		// Every material uses the Diffuse shader and takes the given name.
		return new Material(Shader.Find("Diffuse")) { name = name };
	}

	static void Render<T>(GameObject go, params string[] materials) where T : Renderer
	{
		// One material per name in the given order, so "grass" and "grass tip" give a two-material
		// blade.
		go.AddComponent<T>().sharedMaterials = materials.Select(Mat).ToArray();
	}

	static void Col(GameObject go, float radius, bool trigger = false)
	{
		// Always a sphere collider; trigger is off unless asked, as for the entrance and grass
		// blades.
		var collider = go.AddComponent<SphereCollider>();
		collider.radius = radius;
		collider.isTrigger = trigger;
	}
}
