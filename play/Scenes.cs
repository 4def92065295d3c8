/*
 * Builds each playable scene in code. Every builder creates its objects and components through
 * Add, which puts them straight into the Engine's running scene, and fills the public fields that
 * the scripts read. Program.Load clears the Engine before calling a builder and runs a first frame
 * after it, so Start methods see the finished wiring. Objects meant only to be copied are made
 * with Prefab, which takes them out of the running scene, so they get no Start or Update
 * themselves and only their Instantiate copies run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// The scenes that the Unity editor would hold, built in code and wired as the editor wires them.
public static class Scenes {
	public static void Menu() {
		// MenuScript gets the objects it drives: the logo, start and more sit under the first
		// Canvas, while the more and tutorial canvases are top-level; Button.Click reaches its
		// handler only while the Canvas above the button is enabled.
		MenuScript menu = Add<MenuScript>("Menu");
		Canvas canvas = Add<Canvas>("Canvas");
		menu.logo = Add<Image>("logo", canvas);
		menu.start = AddButton("start", canvas, menu.PlayGame);
		menu.more = AddButton("more", canvas, menu.morePress);
		menu.moreCanvas = Add<Canvas>("more");
		AddButton("tutorial", menu.moreCanvas, menu.pressTutorial);
		AddButton("close", menu.moreCanvas, menu.closeMore);
		menu.tutorial = Add<Canvas>("tutorial");
		AddButton("closeTutorial", menu.tutorial, menu.closeMore);
	}

	// The knight in the middle; each side, A at -x, B at -z, C at +x and D at +z, has an area on layer 8
	// for the mouse, a hit zone and the spawn point of its enemy, which walks at the knight.
	public static void Main() {
		// It is tagged MainCamera so Camera.main finds it; a mouse at (x, y) casts a ray straight
		// down from (x, 20, y), which passes through a side area when it falls within 4.5 of its
		// centre, e.g. mouse -7 0 over LadoA at (-7, 0, 0).
		Camera camera = Add<Camera>("Main Camera");
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 20, 0);

		atacar knight = Add<atacar>("knight");
		knight.gameObject.AddComponent<Rigidbody>();
		knight.gameObject.AddComponent<AudioSource>();
		// The knight gets its four one-second clips and starts on Idle.
		Clips(knight, "Idle", "Attack", "Block", "Die").playing = "Idle";
		knight.gameObject.AddComponent<animacoes>();
		knight.gameObject.AddComponent<seguirMouse>().otherClip = new AudioClip { name = "turn" };
		knight.otherClip = new AudioClip { name = "swing" };
		knight.blockClip = new AudioClip { name = "block" };
		knight.poofClip = new AudioClip { name = "poof" };
		// The explosion is an ordinary scene object, not a prefab, so it runs and GameObject.Find
		// can reach it.
		knight.explosao = new GameObject("explosao");
		knight.explosao.AddComponent<ParticleSystem>();
		knight.explosao.AddComponent<AudioSource>();

		GameObject[] zones = new GameObject[4], enemies = new GameObject[4];
		Vector3[] sides = { new Vector3(-1, 0, 0), new Vector3(0, 0, -1), new Vector3(1, 0, 0), new Vector3(0, 0, 1) };
		for (int i = 0; i < 4; i++) {
			Collider area = Add<Collider>("Lado" + "ABCD"[i]);
			// Each area's tag is its own name, such as LadoA.
			area.gameObject.tag = area.gameObject.name;
			area.gameObject.layer = 8;
			area.radius = 4.5f;
			area.transform.position = sides[i] * 7;
			// A hit zone of radius 1, five units out: an enemy's 0.5 collider overlaps it once the
			// centres are under 1.5 apart, so the A enemy coming from (-12, 0, 0) enters zone 1 at
			// (-5, 0, 0) once past x = -6.5. The zone has no Rigidbody, so the enemy's body is
			// what makes the overlap count.
			zones[i] = Trigger("limiteAttack" + (i + 1), sides[i] * 5, 1).gameObject;
			zones[i].AddComponent<ativarAtack>();
			// Each enemy template stands twelve units out on layer 9, with a body, a collider,
			// sound, movement and animation; only copies made from it run.
			enemies[i] = Prefab("inimigo" + "ABCD"[i]);
			enemies[i].layer = 9;
			enemies[i].transform.position = sides[i] * 12;
			enemies[i].AddComponent<Rigidbody>();
			enemies[i].AddComponent<Collider>();
			enemies[i].AddComponent<AudioSource>();
			enemies[i].AddComponent<movimentarInimigo>().thrust = 4;
			Clips(enemies[i].AddComponent<animInimigo>(), "Mon_T_Run", "Mon_T_Stun", "Mon_T_Attack", "Mon_T_Jump");
		}
		knight.limiteAttack1 = zones[0];
		knight.limiteAttack2 = zones[1];
		knight.limiteAttack3 = zones[2];
		knight.limiteAttack4 = zones[3];

		SpawnarInimigo spawn = Add<SpawnarInimigo>("spawn");
		spawn.inimigoA = enemies[0];
		spawn.inimigoB = enemies[1];
		spawn.inimigoC = enemies[2];
		spawn.inimigoD = enemies[3];
		spawn.somMontro1 = new AudioClip { name = "growl1" };
		spawn.somMontro2 = new AudioClip { name = "growl2" };
		spawn.somMontro3 = new AudioClip { name = "growl3" };
		spawn.somMontro4 = new AudioClip { name = "growl4" };
		spawn.somMontro5 = new AudioClip { name = "growl5" };

		// The timer sits on the UI canvas, with the tempo text, the reset canvas and its bestTime
		// text as children; the menu button hangs under the reset canvas, so it answers a click
		// only while that canvas is enabled.
		relogio clock = Add<Canvas>("UI").gameObject.AddComponent<relogio>();
		clock.tempo = Add<Text>("tempo", clock);
		clock.resetCanvas = Add<Canvas>("reset", clock);
		clock.bestTime = Add<Text>("bestTime", clock.resetCanvas);
		AddButton("menu", clock.resetCanvas, clock.irMenu);

		// A death trigger of radius 1.5 at the centre: an enemy's 0.5 collider enters it within 2
		// units of the origin. The knight has a body but no collider, so only enemies set it off;
		// the script is handed the knight, the spawner and the UI.
		morrerPlayer death = Trigger("morrer", new Vector3(), 1.5f).gameObject.AddComponent<morrerPlayer>();
		death.playerDie = knight.gameObject;
		death.spawn = spawn.gameObject;
		death.UI = clock.gameObject;
	}

	// Twelve pickups in a line along +x, so that holding Horizontal takes the ball through them all.
	public static void Ball() {
		// The ball starts at (0, 0.5, 0) with a body and a 0.5 collider. Pickup i sits at x = 2i
		// with radius 0.5, so the ball touches it once within 1 unit: pickup 1 at x = 2 once the
		// ball passes x = 1, and pickup 12 once it passes x = 23.
		Canvas canvas = Add<Canvas>("Canvas");
		PlayerController player = Add<PlayerController>("Player");
		player.speed = 10;
		player.countText = Add<Text>("countText", canvas);
		player.winText = Add<Text>("winText", canvas);
		player.gameObject.AddComponent<Rigidbody>();
		player.gameObject.AddComponent<Collider>();
		player.transform.position = new Vector3(0, 0.5f, 0);

		// The camera starts 10 above and 10 behind the origin, which is 9.5 above the ball, and
		// the CameraController is given the ball.
		CameraController camera = Add<CameraController>("Main Camera");
		camera.gameObject.tag = "MainCamera";
		camera.gameObject.AddComponent<Camera>();
		camera.player = player.gameObject;
		camera.transform.position = new Vector3(0, 10, -10);

		for (int i = 1; i <= 12; i++) {
			GameObject pickup = Trigger("PickUp " + i, new Vector3(2 * i, 0.5f, 0), 0.5f).gameObject;
			pickup.tag = "PickUp";
			pickup.AddComponent<Rotator>();
		}
	}

	public static void Invoke() {
		// The scene holds only the script, whose alvo is a template kept outside the running
		// scene.
		Add<AprendendoInvoke>("AprendendoInvoke").alvo = Prefab("alvo");
	}

	/// <summary>
	/// Every new object joins the running scene; a parent component's object becomes the new
	/// object's parent.
	/// </summary>
	static T Add<T>(string name, Component parent = null) where T : Component, new() {
		return new GameObject(name, parent?.gameObject).AddComponent<T>();
	}

	static Button AddButton(string name, Canvas canvas, Action onClick) {
		Button button = Add<Button>(name, canvas);
		// A button holds one handler, and setting it replaces any earlier one.
		button.onClick = onClick;
		return button;
	}

	/// <summary>
	/// A trigger sphere with no body, so OnTriggerEnter fires only against colliders whose object
	/// has a Rigidbody.
	/// </summary>
	static Collider Trigger(string name, Vector3 position, float radius) {
		Collider trigger = Add<Collider>(name);
		trigger.isTrigger = true;
		trigger.radius = radius;
		trigger.transform.position = position;
		return trigger;
	}

	// Every clip one second long.
	static Animation Clips(Component owner, params string[] clips) {
		// A new Animation each call; the caller may set its starting clip through the one
		// returned, as Main does with Idle.
		Animation animation = owner.gameObject.AddComponent<Animation>();
		foreach (string clip in clips) {
			animation.states[clip] = new AnimationState { length = 1 };
		}
		return animation;
	}

	// An asset that the scene does not run; its copies run.
	static GameObject Prefab(string name) {
		GameObject prefab = new GameObject(name);
		// Once out of Engine.objects, activeInHierarchy is false, so it gets no Start, Update or
		// trigger calls and GameObject.Find skips it, while copies made by Instantiate join the
		// scene.
		Engine.objects.Remove(prefab);
		return prefab;
	}
}
