/*
 * Loads stage 1 and checks each scene part on its own: music and sound effects, push and fall
 * sounds, invincibility blinking, the carried guns, four bosses, and breakable and animated props.
 * Tests drive the parts with sends, triggers and collisions, wait on the engine clock, and then
 * read object state or the engine log. A log entry ending in no receiver shows a message the part
 * sent out, even when nothing in the scene handles it. Each test starts from a launched save with
 * CompNo 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : Game {
	public PartsTests () {
		Launched(0);
	}

	/// <summary>
	/// The newest object of that name, so it picks the most recent bullet clone.
	/// </summary>
	static GameObject Last (string name) {
		return Engine.objects.Last(o => o.name == name);
	}

	[Fact]
	public void MusicIntroLoopsAndEachSoundPlaysItsClip () {
		Load("1");
		var main = Get<AudioSource>("stage");
		Assert.Equal("main_stage01_intro", main.clip.name);
		// After two seconds the intro has given way to the looping track.
		Engine.Wait(2);
		Assert.Equal("main_stage01_loop", main.clip.name);
		Assert.True(main.loop && main.isPlaying);
		Do("send stage BossDead1", "wait 0.1");
		Assert.False(main.isPlaying);
		// After ClearUpBgm1 the clear-up loop plays within 2.1 s.
		Do("send stage ClearUpBgm1", "wait 2.1");
		Assert.Equal("ClearUp_loop", main.clip.name);
		Assert.True(main.loop && main.isPlaying);
		Do("send stage GoalBgm1", "wait 0.1");
		Assert.False(main.isPlaying);
		var clips = new Dictionary<string, string> {
			{ "GoalBgm1", "GoalBgm" }, { "OneShotBgm bell", "bell" }, { "damage_bgm", "player_damage" }, { "Pdead_bgm", "player_dead" },
			{ "PlayerFall_BGM", "PlayerFall" }, { "catch_BGM", "player_catch" }, { "release_BGM", "player_release" },
			{ "PlayerRun_BGM1", "player_Run" }, { "player_jumpBgm1", "playerJamp" }, { "Jump_hit", "enemy_dead" }, { "ExpKan", "ExpBgm" },
			{ "VegetableGet_BGM1", "VegetableGet" }, { "TimeSlip_Bgm1", "TimeSlip" }, { "Stamp_BGM1", "Stamp" } };
		// Each sound message must log its own clip as the latest line.
		foreach (var sound in clips) {
			Do("send stage " + sound.Key);
			Assert.Equal("sound " + sound.Value, Engine.log.Last());
		}
	}

	[Fact]
	public void WithNoIntroTheLoopPlaysAtOnce () {
		// The intro is cleared before the scripts wake, so the BGM script starts the loop at once
		// and then turns itself off.
		Load("1", () => Get<BGM>("stage").main_stage01_intro = null);
		var main = Get<AudioSource>("stage");
		Assert.Equal("main_stage01_loop", main.clip.name);
		Assert.True(main.loop && main.isPlaying);
		Assert.False(Get<BGM>("stage").enabled);
	}

	[Fact]
	public void PushSoundOnlyForIwaOnceIn025sAndFallSoundForIwaAndRigidExp () {
		Load("1");
		// The two iwa sends land together and make one sound, tree makes none, and the send 0.2 s
		// later is still inside the 0.25 s gap.
		Do("send stage RigidPush_BGM1 iwa", "send stage RigidPush_BGM1 iwa", "send stage RigidPush_BGM1 tree", "wait 0.2", "send stage RigidPush_BGM1 iwa");
		Assert.Equal(1, Count("sound RigidPush"));
		// This send comes 0.26 s after the first one, past the gap, so the sound plays a second
		// time.
		Do("wait 0.06", "send stage RigidPush_BGM1 iwa");
		Assert.Equal(2, Count("sound RigidPush"));
		Do("send stage RigidFall_BGM1 iwa", "send stage RigidFall_BGM1 rigid_exp", "send stage RigidFall_BGM1 tree");
		// Only iwa and rigid_exp make the fall sound, so the count is 2.
		Assert.Equal(2, Count("sound RigidFall"));
	}

	[Fact]
	public void InvincibilityBlinksThePlayerForOneSecond () {
		Load("1");
		var render = Any("player").transform.children[0].gameObject;
		Do("send player muteki");
		Assert.True(GameState.muteki_boo);
		var blinked = false;
		// 49 frames of 0.02 s come to 0.98 s, just under the one-second window, and the render
		// child must have gone dark at least once.
		for (int i = 0; i < 49; i++) {
			Engine.Frame(0.02f);
			blinked |= !render.active;
		}
		Assert.True(blinked);
		Assert.True(GameState.muteki_boo);
		// 0.04 s more passes one second, so invincibility ends with the player visible and
		// blinking off.
		Do("wait 0.04");
		Assert.False(GameState.muteki_boo);
		Assert.True(render.active);
		Assert.False(Get<tenmetu>("player").enabled);
	}

	[Fact]
	public void CarriedGunFiresTowardThePlayersFacing () {
		Load("1");
		Engine.Wait(1);
		// After one second the first bullet is pushed right and up, with the gun on the right
		// side.
		Assert.Equal("(200, 50, 0)", Last("bullet(Clone)").rigidbody.force.ToString());
		Assert.Equal(0.5f, Any("BicGun").transform.localPosition.x);
		Any("player").transform.Rotate(0, 180, 0);
		Engine.Wait(1);
		Assert.Equal(2, Engine.objects.Count(o => o.name == "bullet(Clone)"));
		// With the player turned 180 degrees, the next bullet's x force and the gun's x position
		// flip sign.
		Assert.Equal("(-200, 50, 0)", Last("bullet(Clone)").rigidbody.force.ToString());
		Assert.Equal(-0.5f, Any("BicGun").transform.localPosition.x);
	}

	[Fact]
	public void CarriedGunUnderATaggedParentWaitsAFullIntervalAgain () {
		Load("1");
		Engine.Wait(0.9f);
		// The carrier is tagged as Player from 0.9 s to 1.4 s, which covers the one-second shot.
		Any("carrier").tag = "Player";
		Engine.Wait(0.5f);
		Any("carrier").tag = "Untagged";
		Engine.Wait(0.9f);
		// At 2.3 s there is still no bullet, and one appears by 2.5 s. This fits a full one-second
		// wait that starts again at 1.4 s.
		Assert.Null(Any("bullet(Clone)"));
		Engine.Wait(0.2f);
		Assert.NotNull(Any("bullet(Clone)"));
	}

	[Fact]
	public void MonkeyGunNeverMirrors () {
		Load("1");
		Any("player").transform.Rotate(0, 180, 0);
		Engine.Wait(1);
		Assert.Equal("(200, 50, 0)", Last("monkey_bullet(Clone)").rigidbody.force.ToString());
		// The monkey gun keeps a positive force and position even with the player turned.
		Assert.Equal(0.5f, Any("BicGunMonkey").transform.localPosition.x);
	}

	[Fact]
	public void Boss0JumpsWhenHitAndRestsItsAttacksAfterLanding () {
		Load("1");
		Do("send Boss0 HitOnTrigger", "wait 1");
		// One second after a hit the boss is above 5, so it has jumped.
		Assert.True(Any("Boss0").transform.position.y > 5);
		Do("wait 2.5");
		// At 3.5 s it has landed and its attack mode is resting. At 5.5 s the attack mode is back.
		Assert.False(Any("attackMode").active);
		Do("wait 2");
		Assert.True(Any("attackMode").active);
		Do("send Boss0 enemy_dead", "send Boss0 visible_off");
		// A death reports the hit to the boss flag, and hiding it switches its area off.
		Assert.Equal(new[] { "sent BossHitKan(Boss0) to St_BossFlag, no receiver", "sent enemy_off to Boss0_area, no receiver" }, Engine.log.Skip(Engine.log.Count - 2));
		// At this speed a step on the way down passes over the 0.1 window around the start.
		Load("1", () => Get<Boss0>("Boss0").jumpSpeed = 18);
		Do("send Boss0 HitOnTrigger", "wait 4.5");
		Assert.False(Any("attackMode").active);
		Assert.True(Any("Boss0").transform.position.y > -1);
	}

	/// <summary>The boss's rotation about y and x, frame by frame.</summary>
	static List<Vector3> Patrol (string boss, float seconds) {
		// Each frame stores the y rotation in x and the x position in y, so t.x is the angle and
		// t.y is where the boss is.
		var track = new List<Vector3>();
		for (int i = 0; i < seconds / 0.02f; i++) {
			Engine.Frame(0.02f);
			track.Add(new Vector3(Any(boss).transform.rotation.eulerAngles.y, Any(boss).transform.position.x, 0));
		}
		return track;
	}

	[Fact]
	public void Boss1PatrolsAndTurnsAndAHitStopsItForAWhile () {
		Load("1");
		var track = Patrol("Boss1", 4);
		// Over four seconds Boss1 walks between about 37 and 43, turns to 180 and is back at 0 by
		// the end.
		Assert.InRange(track.Min(t => t.y), 36.5f, 37.5f);
		Assert.InRange(track.Max(t => t.y), 42.5f, 43.5f);
		Assert.Equal(180f, track.Max(t => t.x));
		Assert.Equal(0f, track.Last().x);
		Do("send Boss1 enemy_dead", "wait 1");
		Assert.Contains("sent BossHitKan(Boss1) to St_BossFlag, no receiver", Engine.log);
		Assert.True(Get<tenmetu>("Boss1").enabled);
		// While hit it blinks, takes no collisions and rests at height 1, then it recovers after
		// two seconds with one animation played.
		Assert.False(Any("Boss1").collider.enabled);
		Assert.InRange(Any("Boss1").transform.position.y, 0.9f, 1.1f);
		Do("wait 1");
		Assert.True(Any("Boss1").collider.enabled);
		Assert.Equal(1, Get<Animation>("Boss1").played);
		var x = Any("Boss1").transform.position.x;
		// animationComp starts its walk again, so its x position changes.
		Do("send Boss1 animationComp", "wait 0.5");
		Assert.NotEqual(x, Any("Boss1").transform.position.x);
		Do("send Boss1 animationFalse", "send Boss1 visible_off");
		Assert.False(Any("Boss1").collider.enabled);
		Assert.Equal("sent enemy_off to Boss1_area, no receiver", Engine.log.Last());
	}

	[Fact]
	public void Boss1RefusesAFlipWhileItTurns () {
		Load("1", () => {
			// A wide skin and close pings put both turn points in reach at once. Its rotation must
			// still top out at exactly 180.
			Get<Boss1>("Boss1").M_skin = 0.5f;
			Any("pingleft").transform.localPosition = new Vector3(-0.2f, 0, 0);
			Any("pingright").transform.localPosition = new Vector3(0.2f, 0, 0);
		});
		Assert.Equal(180f, Patrol("Boss1", 2).Max(t => t.x));
	}

	[Fact]
	public void Boss2PatrolsWithoutTurningAndItsCollidersAct () {
		Load("1");
		var track = Patrol("Boss2", 4);
		// Boss2 moves beyond 57.5 and 62.5 but its rotation stays at 0.
		Assert.True(track.Min(t => t.y) < 57.5f && track.Max(t => t.y) > 62.5f);
		Assert.All(track, t => Assert.Equal(0f, t.x));
		// Two damage hits at once report only one hit, and the boss blinks. A third hit two
		// seconds later counts again.
		Do("trigger snail_dead_collider damage", "trigger snail_dead_collider damage");
		Assert.Equal(1, Count("sent BossHitKan(Boss2) to St_BossFlag, no receiver"));
		Assert.True(Get<tenmetu>("Boss2").enabled);
		Do("wait 2", "trigger snail_dead_collider damage");
		Assert.Equal(2, Count("sent BossHitKan(Boss2) to St_BossFlag, no receiver"));
		Do("trigger snail_collider attack_coli");
		Assert.Equal("sent BossSnailHit to player, no receiver", Engine.log.Last());
		// The delete collider removes the object named rigidbody and leaves the one named damage.
		Do("trigger snail_delet_collider rigidbody", "trigger snail_delet_collider damage");
		Assert.Null(Any("rigidbody"));
		Assert.NotNull(Any("damage"));
	}

	[Fact]
	public void Boss4ChangeTurnsOnlyEnemies () {
		Load("1");
		// Only Boss1 gets a DirChange; the damage object gets none.
		Do("trigger Boss4Change Boss1", "trigger Boss4Change damage");
		Assert.Equal(1, Engine.log.Count(l => l.StartsWith("sent DirChange")));
		Assert.Equal("sent DirChange to Boss1, no receiver", Engine.log.Last());
	}

	[Fact]
	public void BlockBreaksOnDamage () {
		Load("1");
		// A rock does not break the block. Enemy damage makes dust at its position and removes it.
		Do("trigger BlockBreak rock");
		Assert.NotNull(Any("BlockBreak"));
		Do("trigger BlockBreak enemy_damage");
		Assert.Equal("sent CloudDustKan((0, 0, 0)) to stage, no receiver", Engine.log.Last());
		Assert.Null(Any("BlockBreak"));
	}

	[Fact]
	public void WreckingBallShakesHidesAndComesBack () {
		Load("1");
		var render = Get<WreckingBall>("WreckingBall").render;
		Do("send WreckingBall rakka");
		Assert.Equal("sent wigglee to kamera, no receiver", Engine.log.Last());
		Do("send WreckingBall delet");
		Assert.Contains("sent CloudDustKan2((0, 0, 0)) to stage, no receiver", Engine.log);
		Assert.False(render.active);
		// The ball stays hidden 1.9 s after the delayed activation and is shown by 2 s.
		Do("send WreckingBall ActivateAfterDelay", "wait 1.9");
		Assert.False(render.active);
		Do("wait 0.1");
		Assert.True(render.active);
	}

	[Fact]
	public void ChainBreaksOnEverySecondDelet () {
		Load("1");
		// The first delet makes no chain pieces. The second spawns them and plays the animation
		// once.
		Do("send WreckingBall delet");
		Assert.Null(Any("kusariPa(Clone)"));
		Do("send WreckingBall delet");
		Assert.NotNull(Any("kusariPa(Clone)"));
		Assert.Equal(1, Get<Animation>("WreckingBall").played);
		// The two logs get Ontrue four seconds after the break, not at 3.9 s.
		Do("wait 3.9");
		Assert.Equal(0, Count("sent Ontrue to maruta1, no receiver"));
		Do("wait 0.1");
		Assert.Equal(new[] { "sent Ontrue to maruta1, no receiver", "sent Ontrue to maruta2, no receiver" }, Engine.log.Skip(Engine.log.Count - 2));
		// A later delet does not replay the animation.
		Do("send WreckingBall delet");
		Assert.Equal(1, Get<Animation>("WreckingBall").played);
	}

	[Fact]
	public void FlowerPotShowsItsContentsAfterACollision () {
		Load("1");
		var contents = Get<uekibachi>("uekibachi").obj;
		Assert.False(contents.active);
		// The ball is destroyed and the pot plays and stops colliding. One second later its
		// contents appear with the flower sound.
		Do("collide uekibachi ball");
		Assert.Equal(1, Get<Animation>("uekibachi").played);
		Assert.False(Any("uekibachi").collider.enabled);
		Assert.Null(Any("ball"));
		Do("wait 1");
		Assert.True(contents.active);
		Assert.Equal("sound FlowerBgm", Engine.log.Last());
	}

	[Fact]
	public void TrapPlaysOnceOnDamage () {
		Load("1");
		// A rock does nothing. The first damage plays the trap and turns off its collider, so the
		// second damage is ignored.
		Do("trigger stage3_3 rock", "trigger stage3_3 damage", "trigger stage3_3 damage");
		Assert.Equal(1, Get<Animation>("stage3_3").played);
		Assert.False(Any("stage3_3").collider.enabled);
	}

	[Fact]
	public void RockBlastKillsOnlyEnemies () {
		Load("1");
		// Only Boss0 is hit by the blast; the rock gets no hit.
		Do("trigger rigid_exp_eff rock", "trigger rigid_exp_eff Boss0");
		Assert.Equal(1, Engine.log.Count(l => l.StartsWith("sent BossHitKan")));
		Assert.Equal("sent BossHitKan(Boss0) to St_BossFlag, no receiver", Engine.log.Last());
	}
}
