/*
 * Combat tests that build a level and drive it with Engine.Step time steps, CFInput held buttons
 * and Engine.Touch/Leave contacts. They cover player attacks, jumping, eating, dying, enemy
 * health, patrols and aggression. Most tests step 0.05 s after Build before acting, so the scene
 * is set up first. The static PlayerController attack flags and LevelManager.playerH and lives are
 * read next to per-object fields, and the first step after a fresh Build sets them again.
 */
using UnityEngine;
using Xunit;

public class CombatTests {
    [Fact]
    public void Attack2DealsDamage2OncePerTimeBetweenTakingDamage() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(0.05f);
        GameObject rabbit = lvl.WildAnimal[5];
        var enemy = rabbit.GetComponent<Enemy>();
        // Touching puts the rabbit in reach, and Fire2 attacks only once useAtack2 is set.
        Engine.Touch(lvl.OurPlayer, rabbit);
        lvl.OurPlayer.GetComponent<PlayerController>().useAtack2 = true;
        CFInput.Hold("Fire2", true);
        Engine.Step(0.1f);
        Assert.True(PlayerController.attack2);
        // The first hit lands within 0.1 s. Health is still 15 at 0.6 s and 0 by 1.2 s, so the
        // second hit comes between those two times.
        Assert.Equal(15, enemy.Health);
        Engine.Step(0.5f);
        Assert.Equal(15, enemy.Health);
        Engine.Step(0.6f);
        Assert.Equal(0, enemy.Health);
    }

    [Fact]
    public void JumpRisesAfterTheDelayWithGravityOffAndOnlyOnce() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(0.05f);
        Transform fox = lvl.OurPlayer.transform;
        var body = lvl.OurPlayer.GetComponent<Rigidbody>();
        CFInput.Hold("Jump", true);
        // At 0.15 s the fox is still grounded with gravity on, so the rise waits. By 0.45 s
        // gravity is off and it has risen. By 1.45 s gravity is back on and the height is 7 × 0.5
        // = 3.5, checked to three decimals.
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

    [Fact]
    public void OneAttackAtATimeAndFire2Fire3OnlyWhenAllowed() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(0.05f);
        var fox = lvl.OurPlayer.GetComponent<PlayerController>();
        CFInput.Hold("Fire2", true);
        CFInput.Hold("Fire3", true);
        // Fire2 and Fire3 alone start nothing while useAtack2 and useAtack3 are false; Fire1
        // starts the attack and sets its animation and sound clips.
        Engine.Step(0.05f);
        Assert.False(PlayerController.attack2 || PlayerController.attack3);
        CFInput.Hold("Fire1", true);
        Engine.Step(0.05f);
        Assert.True(PlayerController.attack);
        Assert.Same(fox.attackAnimation, fox.GetComponent<Animation>().clip);
        Assert.Same(fox.SoundOfAttack, fox.GetComponent<AudioSource>().clip);
        CFInput.Hold("Fire1", false);
        fox.useAtack3 = true;
        // The attack still runs at 1.35 s, so the held Fire3, now allowed, waits. By 1.65 s the
        // attack has ended and attack3 starts, while Fire2 stays off without useAtack2.
        Engine.Step(1.3f);
        Assert.True(PlayerController.attack);
        Assert.False(PlayerController.attack3);
        Engine.Step(0.3f);
        Assert.False(PlayerController.attack);
        Assert.True(PlayerController.attack3);
        Assert.False(PlayerController.attack2);
    }

    [Fact]
    public void EatingAfterAKillRewardsOnce() {
        LevelManager lvl = LevelScene.Build();
        // The 40 s step runs the timer down so the refill shows; killing the rabbit raises the eat
        // bar and enables useAtack2.
        Engine.Step(40f);
        LevelTests.Kill(lvl, 5);
        var fox = lvl.OurPlayer.GetComponent<PlayerController>();
        Assert.True(lvl.eatbar.activeSelf && fox.useAtack2);
        (string score, int health, float timer) = (lvl.Screentext.text, lvl.PlayerHealth, lvl.fuel.size);
        CFInput.Hold("Fire2", true);
        // Holding Fire2 eats: the bar is still up at 2.9 s and gone by 3.1 s. That gives +25 score
        // and +10 health, and the timer bar gains (15 − 3.1) / 150 ≈ 0.079, since the bar spans
        // 150 s. useAtack2 is then reset, so the reward comes once.
        Engine.Step(2.9f);
        Assert.True(lvl.eatbar.activeSelf);
        Engine.Step(0.2f);
        Assert.False(lvl.eatbar.activeSelf || fox.useAtack2);
        Assert.Equal(int.Parse(score) + 25, int.Parse(lvl.Screentext.text));
        Assert.Equal(health + 10, lvl.PlayerHealth);
        Assert.Equal(timer + (15f - 3.1f) / 150, lvl.fuel.size, 3);
        Assert.Equal(1, fox.fuel.size);
    }

    [Fact]
    public void DieTakesOneLifeAndRestoresHealthAfterWaitAfterDeath() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(0.05f);
        var fox = lvl.OurPlayer.GetComponent<PlayerController>();
        // playerH is set to 30 so it can be seen whether a second Die restores it early.
        LevelManager.playerH = 30;
        lvl.OurPlayer.SendMessage("Die");
        Assert.Equal(2, LevelManager.lives);
        Assert.Same(fox.dieAnimation, fox.GetComponent<Animation>().clip);
        Assert.Equal(WrapMode.Loop, fox.GetComponent<Animation>().wrapMode);
        Engine.Step(0.5f);
        // A second Die within 0.5 s is ignored: lives stay at 2 and health stays at 30 until 1.1
        // s, when it becomes 100 and the death animation stops.
        lvl.OurPlayer.SendMessage("Die");
        Assert.Equal(2, LevelManager.lives);
        Assert.Equal(30, LevelManager.playerH);
        Engine.Step(0.6f);
        Assert.Equal(100, LevelManager.playerH);
        Assert.False(fox.GetComponent<Animation>().isPlaying);
    }

    [Fact]
    public void HealthIsCappedAndRegeneratesOnlyWhenEnabled() {
        LevelManager lvl = LevelScene.Build();
        var cow = lvl.WildAnimal[0].GetComponent<Enemy>();
        // 50 is clamped to 30 on the first step, so this cow's maximum is 30. Without
        // regeneration, 10 stays 10. At 5 per second, one second gives 15.
        cow.Health = 50;
        Engine.Step(0.05f);
        Assert.Equal(30, cow.Health);
        cow.Health = 10;
        Engine.Step(1f);
        Assert.Equal(10, cow.Health);
        cow.EnableRegeneration = true;
        cow.RegenerationPerSecond = 5;
        Engine.Step(1f);
        Assert.Equal(15, cow.Health, 3);
    }

    [Fact]
    public void APatrolGoesToItsPointAndTurnsBack() {
        LevelManager lvl = LevelScene.Build();
        GameObject stag = lvl.WildAnimal[4];
        var enemy = stag.GetComponent<Enemy>();
        Vector3 start = stag.transform.position;
        // At speed 5 the stag covers about 5 units in 1 s while facing +x. It reaches the point 10
        // units away and turns back, so at 2.5 s it faces −x and its x lies within 5 to 8 of the
        // start.
        enemy.Movement = movementType.MovingBetweenPoints;
        enemy.PointToGo = start + new Vector3(10, 0, 0);
        enemy.MovementSpeed = 5;
        Engine.Step(1f);
        Assert.Equal(start.x + 5, stag.transform.position.x, 0);
        Assert.Same(enemy.runAnimation, stag.GetComponent<Animation>().clip);
        Assert.Equal(1, (stag.transform.rotation * new Vector3(0, 0, 1)).x, 3);
        Engine.Step(1.5f);
        Assert.InRange(stag.transform.position.x, start.x + 5, start.x + 8);
        Assert.Equal(-1, (stag.transform.rotation * new Vector3(0, 0, 1)).x, 3);
        float x = stag.transform.position.x;
        enemy.Agressive = true;
        stag.SendMessage("Activate");
        Engine.Step(3f);
        // The 3 s while active leave x unchanged. After DeActivate the return leg resumes, and 5 ×
        // 0.05 = 0.25 units back.
        stag.SendMessage("DeActivate");
        Engine.Step(0.05f);
        Assert.Equal(x - 0.25f, stag.transform.position.x, 2);
    }

    [Fact]
    public void TheFieldRousesOnlyAnAgressiveEnemyWhichHitsOnlyInReach() {
        LevelManager lvl = LevelScene.Build();
        Engine.Step(0.05f);
        // The rabbit is not aggressive, so 2 s beside it leave playerH at 100.
        LevelScene.Approach(lvl, lvl.WildAnimal[5]);
        Engine.Step(2f);
        Assert.Equal(100, LevelManager.playerH);

        GameObject wolf = lvl.WildAnimal[3];
        GameObject field = GameObject.Find(wolf.name + " field");
        lvl.OurPlayer.transform.position = wolf.transform.position + new Vector3(0, 0, -2);
        // Inside the wolf's field, standing 2 units along −z, the wolf turns to face −z and
        // strikes. Both health counters fall to 80, while the cow is not roused.
        Engine.Touch(lvl.OurPlayer, field);
        Engine.Step(1.5f);
        Assert.Equal((80, 80), (LevelManager.playerH, lvl.PlayerHealth));
        Assert.False(lvl.WildAnimal[0].GetComponent<Enemy>().goodAttack);
        Assert.Same(wolf.GetComponent<Enemy>().attackAnimation, wolf.GetComponent<Animation>().clip);
        Assert.Equal(-1, (wolf.transform.rotation * new Vector3(0, 0, 1)).z, 3);
        Engine.Touch(lvl.OurPlayer, wolf);
        // Leaving the wolf's reach while still in its field stops further damage for 2 s; leaving
        // the field returns it to idle.
        Engine.Leave(lvl.OurPlayer, wolf);
        Engine.Step(2f);
        Assert.Equal(80, LevelManager.playerH);
        Engine.Leave(lvl.OurPlayer, field);
        Engine.Step(0.05f);
        Assert.Same(wolf.GetComponent<Enemy>().idleAnimation, wolf.GetComponent<Animation>().clip);
    }

    [Fact]
    public void AKillRewardsShowsTheEatBarAndCam2ThenHidesTheEnemy() {
        LevelManager lvl = LevelScene.Build();
        // The 7 s step gets past the opening Cam2 window, so Cam2 here comes from the kill.
        Engine.Step(7f);
        GameObject cow = lvl.WildAnimal[0];
        int health = lvl.PlayerHealth;
        // Killing the cow clears lvl.cow and gives "25" and +10 health, with the eat bar and Cam2
        // up while the cow stays visible.
        LevelTests.Kill(lvl, 0);
        Assert.False(lvl.cow);
        Assert.Equal(("25", health + 10), (lvl.Screentext.text, lvl.PlayerHealth));
        Assert.True(lvl.eatbar.activeSelf && lvl.Cam2.enabled && cow.activeSelf);
        // Everything stays up through 4.85 s after the kill began. By 5.15 s the bar, Cam2 and cow
        // are gone, and a further +25 score and +5 health have been added.
        Engine.Step(4.7f);
        Assert.True(lvl.Cam2.enabled && cow.activeSelf);
        Engine.Step(0.3f);
        Assert.False(lvl.eatbar.activeSelf || lvl.Cam2.enabled || cow.activeSelf);
        Assert.Equal(("50", health + 15), (lvl.Screentext.text, lvl.PlayerHealth));

        // Killing the deer at index 11 adds 25 score but no health.
        LevelTests.Kill(lvl, 11);
        Assert.False(lvl.deer);
        Assert.Equal(("75", health + 15), (lvl.Screentext.text, lvl.PlayerHealth));
    }
}
