/*
 * Checks play in the game scene. Each test may first set coins and buy through the store, then
 * enters the game with Game and steers with drag, release and wait commands. It reads the results
 * back from the show output, and the times it uses count from the 0.1 s wait that Game adds after
 * the click. Positions are passed to the precision-0 Assert.Equal, so they are compared after
 * rounding to whole units.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameJobs : Driven
{
    [Fact]
    public void TheLoadoutComesFromTheSavedChoices()
    {
        // The same 0.98 s drag reaches x=550 in the next test with nothing bought; here, after the
        // purchases, the player ends 100 further, at 650.
        Coins(2850);
        Run("click goToStore", "click comprarAK", "click equiparAK", "click goToSeccionSalud", "click comprarChaleco",
            "click comprarSalud", "click comprarVelocidad");
        Game("drag joystickIzquierdo 200 100", "wait 0.98");
        Assert.Equal("30", Text("ammoText"));
        Assert.Equal("50", Text("KevlarValue"));
        Assert.Equal("200", Text("HealthValue"));
        Assert.Equal(650, X("Personaje"), 0);
    }

    [Fact]
    public void TheLeftStickMovesThePlayerAndTheLegsAndCameraFollow()
    {
        // The release followed by a further second still leaves x at 550, so movement stops with
        // the stick. The legs and the camera are checked to share that x.
        Game("drag joystickIzquierdo 200 100", "wait 0.98", "release joystickIzquierdo", "wait 1");
        Assert.Equal(550, X("Personaje"), 0);
        Assert.Equal(550, X("pies"), 0);
        Assert.Equal(550, X("Main Camera"), 0);
    }

    [Fact]
    public void TheRightStickAimsAndFiresAtTheFireRateThenReloads()
    {
        // The right stick's centre is at 1180,100 (see Hunt), so 1280 100 aims along +x. Within
        // 0.4 s the magazine drops from 12 to 11, and the shot's bullet is already past x=60.
        Game("drag joystickDerecho 1280 100", "wait 0.4");
        Assert.Equal("11", Text("ammoText"));
        Assert.True(X("bala(Clone)") > 60);
        Assert.NotNull(Seen("luzDisparo"));
        // Dragging back to the centre stops firing, and the flash is gone 0.1 s later.
        Run("drag joystickDerecho 1180 100", "wait 0.1");
        Assert.Null(Seen("luzDisparo"));
        // Aiming along -z for 2.7 s brings the magazine from 11 down to 5, shown red. The bullet
        // also travels below z=-100.
        Run("drag joystickDerecho 1180 0", "wait 2.7");
        Assert.Equal("ammoText \"5\" color=255,0,0,255", Seen("ammoText"));
        Assert.True(GameObject.Find("bala(Clone)").transform.position.z < -100);
        Run("wait 2.4");
        // After 2.4 s more, the label reads 12 again, without the red colour.
        Assert.Equal("ammoText \"12\"", Seen("ammoText"));
    }

    [Fact]
    public void ReloadingRefillsAPartlyUsedMagazineOnlyAndBlocksFiring()
    {
        // A reload pressed with a full magazine lets the shot go through, so the label still reads
        // 11.
        Game("click recargarArma", "drag joystickDerecho 1280 100", "wait 0.4");
        Assert.Equal("11", Text("ammoText"));
        // From 11 the reload refills to 12 and holds firing for at least 1.9 s. The next shot
        // lands within the 0.2 s after that.
        Run("release joystickDerecho", "click recargarArma", "drag joystickDerecho 1280 100", "wait 1.9");
        Assert.Equal("12", Text("ammoText"));
        Run("wait 0.2");
        Assert.Equal("11", Text("ammoText"));
    }

    [Fact]
    public void WavesComeAfterTheCountdownAtTheirRateAtRandomPoints()
    {
        // Game already waited 0.1 s, so the first zombie appears between 4.9 s and 5.1 s. The
        // second follows about 2 s later, and no third comes within the next 3 s. Count matches by
        // prefix, so any line starting with zombie counts.
        Game("wait 4.8");
        Assert.Equal(0, Count("zombie"));
        Run("wait 0.2");
        Assert.Equal(1, Count("zombie"));
        Run("wait 1.9");
        Assert.Equal(1, Count("zombie"));
        Run("wait 0.1");
        Assert.Equal(2, Count("zombie"));
        Run("wait 3");
        Assert.Equal(2, Count("zombie"));
    }

    [Fact]
    public void WavesWrapToTheFirstAfterTheLast()
    {
        Coins(2600);
        Run("click goToStore", "click comprarAK", "click equiparAK", "click goToSeccionSalud", "click comprarSalud");
        Game();
        string said = "";
        while (said.Split("Wave Completed!").Length < 4 && Time.time < 100) said += Hunt(0.1f);
        Run("release joystickDerecho", "wait 5.7");
        // Comparing with a one-element array also requires that exactly one enemy exists.
        Assert.Equal(new[] { 120f }, Runtime.Objects.Where(g => g.tag == "Enemy").Select(g => g.GetComponent<UnityEngine.AI.NavMeshAgent>().speed));
    }

    [Fact]
    public void ZombiesChaseAndBiteWithTheBloodFlash()
    {
        Game("wait 10.5");
        Assert.Equal(2, Count("zombie"));
        int life = int.Parse(Text("HealthValue"));
        // Life must have dropped, and only in steps that are multiples of 5.
        Assert.True(life < 100 && life % 5 == 0);
        // The ten 0.1 s shows are checked for any one that contains the blood flash with a
        // position.
        Assert.Contains(Enumerable.Range(0, 10).Select(_ => Run("wait 0.1", "show")), s => s.Contains("hitniebla x="));
    }

    [Fact]
    public void AZombieTouchedAgainAtOnceKeepsOneBiteLoop()
    {
        Game("wait 8");
        Transform player = GameObject.Find("Personaje").transform;
        // Waits in 0.02 s steps, at most 500 of them (10 s), until some enemy is within 100 units
        // of the player.
        for (int i = 0; i < 500 && !Runtime.Objects.Any(g => g.tag == "Enemy" && (g.transform.position - player.position).magnitude < 100); i++)
            Run("wait 0.02");
        Run("drag joystickIzquierdo 200 100", "wait 0.02", "release joystickIzquierdo", "wait 1.7");
        // A short move away and back, followed by 1.7 s, costs exactly 10 life in total.
        Assert.Equal("90", Text("HealthValue"));
    }

    [Fact]
    public void TheVestTakesBitesUntilKevlarIsGoneThenLifeDoes()
    {
        Coins(50);
        Run("click goToStore", "click goToSeccionSalud", "click comprarChaleco");
        // After 13.9 s, bites have eaten into the 50 kevlar while life is still untouched. Two
        // seconds later the vest panel is gone and life starts to fall.
        Game("wait 13.9");
        Assert.Equal("100", Text("HealthValue"));
        Assert.True(int.Parse(Text("KevlarValue")) < 50);
        Run("wait 2");
        Assert.Null(Seen("menuChaleco"));
        Assert.True(int.Parse(Text("HealthValue")) < 100);
    }

    [Fact]
    public void ShotZombiesBleedDieForScoreAndLeaveFadingRemains()
    {
        Game();
        // Ninety calls of Hunt(0.1f) give ninety 0.08 s passes, each followed by a show, and all
        // of the text is kept. So blood that appeared and then vanished still shows up in seen.
        string seen = string.Concat(Enumerable.Range(0, 90).Select(_ => Hunt(0.1f) + Run("show")));
        Assert.Contains("sangre(Clone)", seen);
        Assert.Equal(0, Count("sangre(Clone)"));
        Assert.Equal("20", Text("ScoreValue"));
        // Only the red, green and blue channels are fixed; the alpha is left open because the
        // remains fade.
        Assert.Contains("restosZombie(Clone) color=255,255,255,", Seen("restosZombie(Clone)"));
    }
}
