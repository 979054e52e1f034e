using UnityEngine;
using Xunit;

public class CombatTests {
    [Fact]
    public void E4_Attack2DealsDamage2OncePerTimeBetweenTakingDamage() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(0.05f);
        GameObject rabbit = lvl.WildAnimal[5];
        var enemy = rabbit.GetComponent<Enemy>();
        Engine.Touch(lvl.OurPlayer, rabbit);
        lvl.OurPlayer.GetComponent<PlayerController>().useAtack2 = true;
        CFInput.Hold("Fire2", true);
        Engine.Step(0.1f);
        Assert.True(PlayerController.attack2);
        Assert.Equal(15, enemy.Health);
        Engine.Step(0.5f);
        Assert.Equal(15, enemy.Health);
        Engine.Step(0.6f);
        Assert.Equal(0, enemy.Health);
    }

    [Fact]
    public void P4_JumpRisesAfterTheDelayWithGravityOffAndOnlyOnce() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(0.05f);
        Transform fox = lvl.OurPlayer.transform;
        var body = lvl.OurPlayer.GetComponent<Rigidbody>();
        CFInput.Hold("Jump", true);
        Engine.Step(0.15f);
        Assert.Equal(0, fox.position.y);
        Assert.True(body.useGravity);
        Engine.Step(0.3f);
        Assert.False(body.useGravity);
        Assert.True(fox.position.y > 0);
        Engine.Step(1f);
        Assert.True(body.useGravity);
        Assert.Equal(7f * 0.5f, fox.position.y, 3);
    }
}
