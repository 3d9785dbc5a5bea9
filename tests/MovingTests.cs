/*
 * Checks that a jump lifts the player with its sound, that pressing again mid-air leaves the
 * rising speed unchanged, and that gravity lands the player grounded at height zero.
 */
using UnityEngine;
using Xunit;

public class MovingTests : Game
{
	[Fact]
	public void JumpLeavesTheGroundOnlyFromItAndGravityBringsThePlayerDown()
	{
		SidescrollControl player = Level();
		Host.Frames(5);
		player.jumpButton();
		Host.Frames(10);
		float y = player.transform.position.y;
		Assert.True(y > 1);
		Assert.True(Get<AudioSource>("sfxJump").isPlaying);
		float rising = player.velocity.y;
		player.jumpButton();
		Assert.Equal(rising, player.velocity.y);
		Host.Seconds(2);
		Assert.Equal(0, player.transform.position.y);
		Assert.True(player.GetComponent<CharacterController>().isGrounded);
	}
}
