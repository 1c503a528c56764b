/*
 * Drives the gameplay scene frame by frame to check the fight components. It covers how the
 * player's clips are layered and merged, which private fields the enemy controller fills, and
 * where the entrance spawns the opponent. It also checks when glove or ray contact sends a fighter
 * to idle.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
	readonly Animation animation;

	/// <summary>
	/// Two frames run before the player's Animation is read. gloveDistance is static, so it is
	/// zeroed afterward and the asserts see only what later frames write.
	/// </summary>
	public FightTests()
	{
		ControllerScript.LoadGamePlayScene();
		Frame();
		Frame();
		animation = Scenes.player.GetComponent<Animation>();
		PlayerAnimationControllerScript.gloveDistance = 0;
	}

	[Fact]
	public void MixerLoopsAndLayersTheClipsAndMergesTwo()
	{
		var states = animation.Cast<AnimationState>().ToList();
		Assert.All(states, s => Assert.Equal(WrapMode.Loop, s.wrapMode));
		Assert.DoesNotContain(states, s => s.enabled);
		Assert.Equal(new[] { 0, 1, 2 }, new[] { "standard_walk_inPlace", "cross", "running_inPlace" }.Select(n => animation[n].layer));
		Assert.Equal("shoulder", animation["cross"].mixingTransforms.Single().name);
		Assert.Same(Scenes.player.transform, animation["box_walk"].mixingTransforms.Single());

		// After the merge, cross moves from layer 1 to layer 2, the walk stays on 0, and both
		// clips play.
		Scenes.Distance(3);
		Scenes.player.GetComponent<AnimationMixer>().MergeTwoAnimations("cross", "standard_walk_inPlace");
		Assert.Equal(new[] { 0, 2 }, new[] { "standard_walk_inPlace", "cross" }.Select(n => animation[n].layer));
		Assert.True(animation.IsPlaying("cross") && animation.IsPlaying("standard_walk_inPlace"));
	}

	[Fact]
	public void EnemyControllerFindsThePlayerLayerAndAiAnimation()
	{
		var controller = Find<EnemyAnimationControllerScript>();
		Assert.Equal(LayerMask.NameToLayer("Player"), Private(controller, "playerLayer"));
		Assert.Same(Scenes.enemy.GetComponent<AiAnimation>(), Private(controller, "aiAnimation"));
	}

	[Fact]
	public void EntranceSpawnsTheChosenOpponentAtItsOwnPose()
	{
		// Each of the fifteen prefabs carries its index as its layer. With team2 at 4, hips on
		// layer 3 show that index team2 - 1 was spawned. The spawn happens inside AddComponent,
		// with no frame run, and the 90° turn takes forward to (1, 0, 0).
		PrefabsContainer.instance.EntranceWrestlers = Enumerable.Range(0, 15).Select(i => new GameObject { prefab = true, layer = i }).ToArray();
		ControllerScript.team2 = 4;
		var entrance = new GameObject("Entrance");
		entrance.transform.position = new Vector3(5, 1, 0);
		entrance.transform.eulerAngles = new Vector3(0, 90, 0);
		entrance.AddComponent<EntranceEnemyInstantiate>();
		var hips = entrance.transform.GetChild(0);
		Assert.Equal("mixamorig:Hips", hips.name);
		Assert.Equal(3, hips.gameObject.layer);
		Assert.Equal("(0, 0, 0)", hips.localPosition.ToString());
		Assert.Equal("(5, 1, 0)", hips.position.ToString());
		Assert.Equal("(1, 0, 0)", hips.TransformDirection(Vector3.forward).ToString());
	}

	[Fact]
	public void GloveCastRunsOnEverySixteenthFrame()
	{
		// Fourteen frames keep the constructor's zero, and the fifteenth writes 1.75.
		Scenes.Run(14 * Scenes.FRAME);
		Assert.Equal(0, PlayerAnimationControllerScript.gloveDistance);
		Frame();
		Assert.Equal(1.75f, PlayerAnimationControllerScript.gloveDistance, 3);
	}

	/// <summary>
	/// "on" changes nothing, so winStatus stays at NONE from GameTest.
	/// </summary>
	static void Match(string state)
	{
		if (state == "no HUD") GameObject.FindGameObjectWithTag("HUD").SetActive(false);
		if (state == "won") GameConstants.winStatus = GameConstants.WinStatus.WIN;
	}

	/// <summary>
	/// Only the first row goes idle. Moving the enemy from 1.4 to 1.5 raises the expected glove
	/// distance by the same 0.1. Layer 16 keeps 0.15 without idle, and layer 12, a hidden HUD or a
	/// won match leave the distance at 0.
	/// </summary>
	[Theory]
	[InlineData(1.4f, 13, "on", 0.15f, true)]
	[InlineData(1.5f, 13, "on", 0.25f, false)]
	[InlineData(1.4f, 16, "on", 0.15f, false)]
	[InlineData(1.4f, 12, "on", 0, false)]
	[InlineData(1.4f, 13, "no HUD", 0, false)]
	[InlineData(1.4f, 13, "won", 0, false)]
	public void GloveContactWithTheEnemyGoesIdle(float distance, int layer, string match, float glove, bool idle)
	{
		Scenes.enemy.transform.position = new Vector3(0, 0, distance);
		Scenes.enemy.layer = layer;
		Match(match);
		Scenes.Run(15 * Scenes.FRAME);
		Assert.Equal(glove, PlayerAnimationControllerScript.gloveDistance, 3);
		Assert.Equal(idle, animation.IsPlaying("idle"));
	}

	[Theory]
	[InlineData(1.4f, 12, "on", true)]
	[InlineData(1.4f, 11, "on", true)]
	[InlineData(1.6f, 12, "on", false)]
	[InlineData(1.4f, 13, "on", false)]
	[InlineData(1.4f, 12, "no HUD", false)]
	[InlineData(1.4f, 12, "won", false)]
	public void RayHitNearerThanOneGoesIdle(float distance, int layer, string match, bool idle)
	{
		// The player's controller is switched off, so only the enemy side reacts to the ray.
		Find<PlayerAnimationControllerScript>().enabled = false;
		Scenes.enemy.transform.position = new Vector3(0, 0, distance);
		Scenes.player.layer = layer;
		Match(match);
		Frame();
		Assert.Equal(idle, Scenes.enemy.GetComponent<Animation>().IsPlaying("idle_1"));
	}
}
