/*
 * Plays the Main scene through Program.Command by moving the mouse over sides, pressing buttons
 * and waiting whole frames. It checks the knight, the spawned enemies, the hit zones, the timer
 * and the end of the game. The constructor puts the mouse at 0 0, where the camera's ray falls on
 * no side area, then loads the scene fresh. Helpers find running enemies and zones, wait frame by
 * frame for a condition, aim the mouse at an enemy's side, and call private script methods
 * directly to check their arithmetic.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MenuTests;

public class MainTests {
	GameObject knight;

	public MainTests() {
		Program.Command("mouse 0 0");
		Program.Load("Main");
		knight = GameObject.Find("knight");
	}

	static GameObject[] Enemies() {
		// Copies tagged inimigos that are still in the scene; the templates are left out because
		// they were taken out of it.
		return Engine.objects.Where(o => o.CompareTag("inimigos") && o.activeInHierarchy).ToArray();
	}

	static ativarAtack[] Zones() {
		return Engine.Running<ativarAtack>().ToArray();
	}

	static void WaitUntil(Func<bool> condition) {
		// It checks after each 0.02 s frame and gives up after 1000 frames, 20 seconds of play.
		for (int frame = 0; frame < 1000 && !condition(); frame++) {
			Program.Command("wait 0.02");
		}
		Assert.True(condition());
	}

	// The enemy that a hit zone holds, with the mouse over it.
	GameObject EnemyInZone() {
		// A zone's dentroColl of 1 marks an enemy inside it.
		WaitUntil(() => Zones().Any(z => z.dentroColl == 1));
		GameObject enemy = Zones().First(z => z.dentroColl == 1).inimigo;
		MouseOver(enemy);
		return enemy;
	}

	// The knight turns to the side under the mouse a frame before the press.
	static void MouseOver(GameObject enemy) {
		// The mouse's x and y name the ground point (x, z), so the ray falls at the enemy; inside
		// a hit zone it stands 3.5 to 6.5 units out, within the side area that spans 2.5 to 11.5.
		Program.Command(FormattableString.Invariant($"mouse {enemy.transform.position.x} {enemy.transform.position.z}"));
		Program.Command("wait 0.02");
	}

	static void CallPrivate(object target, string method) {
		// Only non-public instance methods are found; for a public one GetMethod gives null and
		// the call throws.
		target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
	}

	[Fact]
	public void TimerCountsSecondsAndHundredths() {
		Program.Command("wait 1.5");
		// Load's own frame plus 75 frames of waiting make 76 frames of 0.02 s, 1.52 s, shown as 01
		// seconds and 52 hundredths.
		Assert.Equal("00:01:52", Get<Text>("tempo").text);
	}

	[Fact]
	public void EnemySpawnsAtItsSideWithItsRotationAndGrowls() {
		// The first enemy appears between 2.9 and 3.1 s after the load.
		Program.Command("wait 2.9");
		Assert.Empty(Enemies());
		Program.Command("wait 0.2");
		GameObject enemy = Enemies().Single();
		// The side letter follows inimigo in the clone's name: inimigoC(Clone) gives 2, so that
		// enemy must stand at (12, 0, 0) and face yaw -90.
		int side = "ABCD".IndexOf(enemy.name["inimigo".Length]);
		Vector3 away = enemy.transform.position - new[] { new Vector3(-12, 0, 0), new Vector3(0, 0, -12), new Vector3(12, 0, 0), new Vector3(0, 0, 12) }[side];
		Assert.True(away.x * away.x + away.z * away.z < 0.01f);
		Assert.Equal(new[] { 90f, 0, -90, 180 }[side], enemy.transform.localEulerAngles.y);
		Program.Command("wait 1.5");
		AudioSource audio = enemy.GetComponent<AudioSource>();
		Assert.StartsWith("growl", audio.played.name);
		Assert.Equal(0.2f, audio.volume);
	}

	[Fact]
	public void EnemyIsPushedTenTimesASecondTowardTheKnight() {
		Program.Command("wait 3.1");
		Transform enemy = Enemies().Single().transform;
		Rigidbody body = enemy.GetComponent<Rigidbody>();
		Vector3 start = enemy.position, velocity = body.velocity;
		Program.Command("wait 1");
		Vector3 moved = enemy.position - start, gained = body.velocity - velocity;
		// A negative dot product with the start position means the enemy moved toward the origin.
		Assert.True(moved.x * start.x + moved.z * start.z < 0);
		// Rigidbody.Step adds thrust 4 times deltaTime 0.02 over mass 1, that is 0.08, for each
		// push, so ten pushes in a second give 0.8.
		Assert.Equal(10 * 4 * 0.02f, MathF.Abs(gained.x + gained.z), 2);
		Assert.Equal("Mon_T_Run", enemy.GetComponent<Animation>().playing);
	}

	[Fact]
	public void MouseOverASideTurnsTheKnightOnceForEachChange() {
		AudioSource audio = knight.GetComponent<AudioSource>();
		// -7 0 falls on LadoA; -9 1 is still inside LadoA, so no new turn sound plays; 30 30 meets
		// no area and the knight keeps its heading; 0 7 falls on LadoD.
		Program.Command("mouse -7 0");
		Program.Command("wait 0.1");
		Assert.Equal(90, knight.transform.localEulerAngles.y);
		Assert.Equal("turn", audio.played.name);
		audio.played = null;
		Program.Command("mouse -9 1");
		Program.Command("wait 0.1");
		Assert.Null(audio.played);
		Program.Command("mouse 30 30");
		Program.Command("wait 0.1");
		Assert.Equal(90, knight.transform.localEulerAngles.y);
		Program.Command("mouse 0 7");
		Program.Command("wait 0.1");
		Assert.Equal(-180, knight.transform.localEulerAngles.y);
	}

	[Fact]
	public void LeftPressAttacksAndRightPressBlocksThenIdle() {
		Animation animation = knight.GetComponent<Animation>();
		// The press command runs one frame, so the attack has already started at this check.
		Program.Command("press 0");
		Assert.Equal(("Attack", 4f), (animation.playing, animation["Attack"].speed));
		Program.Command("wait 0.3");
		Assert.Equal("Idle", animation.playing);
		Program.Command("press 1");
		Assert.Equal(("Block", 2f), (animation.playing, animation["Block"].speed));
		// Block lasts past 0.9 s and ends before 1.1 s, counted after the press frame.
		Program.Command("wait 0.9");
		Assert.Equal("Block", animation.playing);
		Program.Command("wait 0.2");
		Assert.Equal("Idle", animation.playing);
	}

	[Fact]
	public void LeftPressKillsAnEnemyOnlyWhileAZoneHoldsOne() {
		AudioSource audio = knight.GetComponent<AudioSource>();
		Program.Command("wait 3.1");
		GameObject walking = Enemies().Single();
		// The walking enemy is still far out and no zone holds it, so the swing plays but nothing
		// dies.
		MouseOver(walking);
		Program.Command("press 0");
		Assert.Equal("swing", audio.played.name);
		Program.Command("wait 0.3");
		Assert.Contains(walking, Enemies());

		GameObject enemy = EnemyInZone();
		audio.played = null;
		Program.Command("press 0");
		Assert.Equal("swing", audio.played.name);
		Assert.Equal(RigidbodyConstraints.FreezeAll, enemy.GetComponent<Rigidbody>().constraints);
		Vector3 place = enemy.transform.position;
		// The enemy leaves the scene between 0.2 and 0.3 s after the press, and the explosion then
		// stands 0.4 above where it was.
		Program.Command("wait 0.2");
		Assert.Contains(enemy, Enemies());
		Program.Command("wait 0.1");
		Assert.DoesNotContain(enemy, Enemies());
		GameObject explosion = GameObject.Find("explosao");
		Assert.Equal((place + new Vector3(0, 0.4f, 0)).ToString(), explosion.transform.position.ToString());
		Assert.True(explosion.GetComponent<ParticleSystem>().played);
		Assert.Equal("poof", explosion.GetComponent<AudioSource>().played.name);
		Assert.All(Zones(), z => Assert.Equal(0, z.dentroColl));
	}

	[Fact]
	public void RightPressPushesBackStunsFreezesThenTheEnemyRunsOn() {
		GameObject enemy = EnemyInZone();
		Rigidbody body = enemy.GetComponent<Rigidbody>();
		Animation animation = enemy.GetComponent<Animation>();
		Vector3 velocity = body.velocity;
		Program.Command("press 1");
		Assert.Equal("block", knight.GetComponent<AudioSource>().played.name);
		// One frame after the block, the velocity points against its old direction, shown by the
		// dot product below zero.
		Program.Command("wait 0.02");
		Assert.True(body.velocity.x * velocity.x + body.velocity.z * velocity.z < 0);
		WaitUntil(() => animation.playing == "Mon_T_Stun");
		// Counted from the stun, the enemy stays frozen for at least 1.44 s, is unfrozen by 1.54 s
		// and runs again 0.16 s later.
		Program.Command("wait 0.34");
		Assert.Equal(RigidbodyConstraints.FreezeAll, body.constraints);
		Program.Command("wait 1.1");
		Assert.Equal((RigidbodyConstraints.FreezeAll, "Mon_T_Stun"), (body.constraints, animation.playing));
		Program.Command("wait 0.1");
		Assert.Equal(RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionY, body.constraints);
		Program.Command("wait 0.16");
		Assert.Equal("Mon_T_Run", animation.playing);
	}

	// A press on another enemy before the first press's wait ends leaves the first one's kill or freeze.
	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 0)]
	public void EachPressKeepsItsOwnEnemy(int first, int second) {
		// A first press of 0 kills and of 1 blocks: after 0.4 s the first enemy is gone only if it
		// was hit, and it is frozen either way, though the second press aimed at another enemy.
		GameObject enemy = EnemyInZone();
		Program.Command("press " + first);
		MouseOver(Enemies().First(e => e != enemy));
		Program.Command("press " + second);
		Program.Command("wait 0.4");
		Assert.Equal(first == 1, Enemies().Contains(enemy));
		Assert.Equal(RigidbodyConstraints.FreezeAll, enemy.GetComponent<Rigidbody>().constraints);
	}

	[Fact]
	public void AnEnemyReachingTheKnightEndsTheGame() {
		// Debug.Log writes to Console, so the log is read by swapping Console.Out; finally puts it
		// back even when the wait fails.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			WaitUntil(() => log.ToString().Contains("morre diabo"));
		} finally {
			Console.SetOut(console);
		}
		// playerMorreu marks the enemy that reached the knight.
		Animation attacker = Enemies().First(e => e.GetComponent<movimentarInimigo>().playerMorreu).GetComponent<Animation>();
		WaitUntil(() => attacker.playing == "Mon_T_Attack");
		Program.Command("wait 0.26");
		Assert.Equal("Mon_T_Jump", attacker.playing);
		Assert.Equal("Die", knight.GetComponent<Animation>().playing);

		string time = Get<Text>("tempo").text;
		int enemies = Enemies().Length;
		// After the death, a mouse move and a press change nothing: over 4 s the timer stays put,
		// the best time equals it and the enemy count holds.
		Program.Command("mouse -7 0");
		Program.Command("press 0");
		Program.Command("wait 4");
		Assert.Equal((time, time, enemies), (Get<Text>("tempo").text, Get<Text>("bestTime").text, Enemies().Length));
		Assert.True(Get<Canvas>("reset").enabled);
		Assert.Equal(("Die", 0f), (knight.GetComponent<Animation>().playing, knight.transform.localEulerAngles.y));
		Program.Command("click menu");
		Assert.NotNull(GameObject.Find("logo"));
	}

	[Theory]
	[InlineData(2.8f, 2.7f)]
	[InlineData(2.5f, 2.422f)]
	[InlineData(1.7f, 1.672f)]
	[InlineData(1.2f, 1.192f)]
	[InlineData(0.9f, 0.9f)]
	public void SpawnIntervalShrinksByItsBands(float before, float after) {
		// velocidade is set by hand and InimigoAletorio is called once, to see the step it takes
		// in each band, e.g. 2.5 becomes 2.422.
		SpawnarInimigo spawn = Get<SpawnarInimigo>("spawn");
		spawn.velocidade = before;
		CallPrivate(spawn, "InimigoAletorio");
		Assert.Equal(after, spawn.velocidade, 4);
	}

	[Fact]
	public void ConfirmarCollStopsAtTheFirstOccupiedZone() {
		// Zones come in creation order, limiteAttack1 to 4, as Engine.objects keeps them.
		ativarAtack[] zones = Zones();
		foreach (ativarAtack zone in zones) {
			zone.OpenHit = true;
		}
		zones[1].dentroColl = 1;
		CallPrivate(knight.GetComponent<atacar>(), "ConfirmarColl");
		// The zone before the occupied one is closed; the occupied one and those after it keep
		// OpenHit.
		Assert.Equal(new[] { false, true, true, true }, zones.Select(z => z.OpenHit));
	}

	[Fact]
	public void CollFalsaEmptiesEveryZone() {
		ativarAtack[] zones = Zones();
		zones[0].OpenHit = zones[1].OpenHit = true;
		zones[0].dentroColl = 1;
		CallPrivate(knight.GetComponent<atacar>(), "CollFalsa");
		Assert.All(zones, z => Assert.Equal(0, z.dentroColl));
		Assert.False(zones[1].OpenHit);
	}

	[Fact]
	public void TimerTextPastAMinute() {
		relogio clock = Get<relogio>("UI");
		clock.minutos = 1;
		clock.segundos = 9;
		clock.centesimos = 98;
		Program.Command("wait 0.02");
		// 1:09 and 98 hundredths plus one 0.02 s frame carries to 1:10 with 0 hundredths; at 59
		// seconds the carry reaches the minutes.
		Assert.Equal("01:10:0", clock.tempo.text);
		clock.segundos = 59;
		clock.centesimos = 98;
		Program.Command("wait 0.02");
		Assert.Equal("02:00:0", clock.tempo.text);
	}
}
