/*
 * Exercises whole game scenarios end to end. Each test feeds scripted command strings (click,
 * drag, release, wait) to the running scene. It then checks what the scene shows: the text
 * description of named objects, UI label texts, object counts and saved prefs. Most tests set a
 * coin balance, buy something in the store, start a game and let game time pass before asserting
 * the result. Where the text description does not show a value, the test reads it from a component
 * found through GameObject.Find.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayJobs : Driven
{
    /// <summary>
    /// Sets the coin balance, then opens the store, switches to its traps section and clicks the
    /// given purchase button.
    /// </summary>
    static void Buy(int coins, string trap)
    {
        Coins(coins);
        Run("click goToStore", "click goToSeccionTrampas", "click " + trap);
    }

    [Fact]
    public void AMineThatAZombieTouchesExplodesAndKillsIt()
    {
        Buy(150, "comprarMina");
        Game("click colocarMina");
        Assert.Equal("mina(Clone) x=0 z=0", Seen("mina(Clone)"));
        // After 10.4 seconds the mine must be gone and an explosion and a scorch mark must exist
        // in its place.
        Run("wait 10.4");
        Assert.Null(Seen("mina(Clone)"));
        Assert.NotNull(Seen("explosion(Clone)"));
        Assert.StartsWith("chamusque(Clone) color=255,255,255,2", Seen("chamusque(Clone)"));
        Assert.Equal(0, Count("ondaExpansiva(Clone)"));
        // A score of 10 with health still at 100 shows the zombie died before it reached the
        // player.
        Assert.Equal("10", Text("ScoreValue"));
        Assert.Equal("100", Text("HealthValue"));
        Run("wait 2");
        Assert.Null(Seen("explosion(Clone)"));
    }

    [Fact]
    public void BaitDrawsZombiesBeforeThePlayerAndIsEaten()
    {
        Buy(200, "comprarCarne");
        // The player walks away on the left joystick after placing the bait, so the zombie ending
        // at the origin shows it went to the bait, not to the player.
        Game("click colocarCarne", "drag joystickIzquierdo 100 200", "wait 0.5", "release joystickIzquierdo", "wait 11");
        Assert.EndsWith("x=0 z=0", Seen("carne(Clone)"));
        Assert.Equal("zombieGordo(Clone) x=0 z=0", Seen("zombieGordo(Clone)"));
        Run("wait 6");
        Assert.Null(Seen("carne(Clone)"));
        // Health below 100 three seconds after the bait is eaten shows the zombie then turns on
        // the player.
        Run("wait 3");
        Assert.True(int.Parse(Text("HealthValue")) < 100);
    }

    [Fact]
    public void ATireHurtsTheZombiesThatHitItAndWearsOut()
    {
        Buy(50, "comprarCubierta");
        Game("click colocarCubierta", "drag joystickIzquierdo 200 100", "wait 0.5", "release joystickIzquierdo", "wait 9.5");
        Assert.Equal("cubierta(Clone) sprite=imagen x=0 z=0", Seen("cubierta(Clone)"));
        // Reads the zombie's life straight from its component after the hit, because the scene
        // text does not show it.
        Assert.Equal(2, GameObject.Find("zombieGordo(Clone)").GetComponent<zombieController>().life);
        Run("wait 2");
        Assert.Null(Seen("cubierta(Clone)"));
    }

    [Fact]
    public void ATrapButtonAtAStockOfZeroRefusesTheClick()
    {
        Buy(150, "comprarMina");
        Game();
        // Meat was never bought, so its button starts disabled; the one mine bought shows as a
        // stock of 1.
        Assert.Equal("colocarCarne [disabled]", Seen("colocarCarne"));
        Assert.Equal("1", Text("txtCantMinas"));
        Run("click colocarMina");
        // Placing the only mine disables its button and hides the stock label.
        Assert.Equal("colocarMina [disabled]", Seen("colocarMina"));
        Assert.Null(Seen("txtCantMinas"));
        // A click on the disabled button is refused with a message and places no second mine.
        Assert.Contains("colocarMina is disabled", Run("click colocarMina"));
        Assert.Equal(1, Count("mina(Clone)"));
    }

    [Fact]
    public void DeathSavesTheBestScoreFadesToBlackAndPaysTheCoinsLater()
    {
        Coins(100);
        Run("click goToStore", "click goToSeccionSalud", "click comprarSalud");
        Game();
        // Hunting 10 zombies gives a score of 20, which the later asserts rely on.
        Hunt(10);
        Assert.Equal("20", Text("ScoreValue"));
        Run("release joystickDerecho");
        Dead();
        Assert.Equal("Personaje sprite=jugadorMuerto x=0 z=0", Seen("Personaje"));
        Assert.Null(Seen("barraSalud"));
        Assert.Null(Seen("joystickDerecho"));
        Assert.Equal(new Vector3(150, 150, 1), GameObject.Find("charcoSangre(Clone)").transform.localScale);
        Assert.Equal(new Vector3(100, 100, 1), GameObject.Find("Personaje").GetComponent<MovePlayers>().blood.transform.localScale);
        Assert.Null(Seen("menuMuerte"));
        // The best score is saved at once on death, while the death menu is still hidden.
        Assert.Equal(20, Prefs("Best Score"));
        // Five seconds later the black plate is fully opaque, 2 coins are paid for the score of
        // 20, and the bought health is used up.
        Run("wait 5");
        Assert.Equal("placaNegra color=0,0,0,255", Seen("placaNegra"));
        Assert.Equal("2", Text("textoCoins"));
        Assert.Equal("20", Text("BestScoreValue"));
        Assert.Equal(2, Prefs("Monedas"));
        Assert.Equal(0, Prefs("masSalud"));
    }

    [Fact]
    public void ALaterGameThatScoresLessKeepsTheBestScore()
    {
        Game();
        Hunt(10);
        Run("release joystickDerecho");
        Dead();
        // The second game dies without hunting, so it pays nothing and the stored best stays 20.
        Run("wait 5", "click restartLevel", "wait 0.1");
        int coins = Prefs("Monedas");
        Dead();
        Run("wait 5");
        Assert.Equal("0", Text("textoCoins"));
        Assert.Equal("20", Text("BestScoreValue"));
        Assert.Equal(coins, Prefs("Monedas"));
    }

    [Fact]
    public void TheLeaderboardShowsTheBestScoreThatAGameReported()
    {
        Game();
        Hunt(10);
        Run("release joystickDerecho");
        Dead();
        Assert.Contains($"leaderboard {GPGSIds.leaderboard_scoreboard_zombi}: best score 20\n",
            Run("click goToHome", "click abrirScoreboard"));
    }

    [Fact]
    public void PauseFreezesTheGameAndAMuteOutlastsIt()
    {
        Coins(200);
        Run("click goToStore", "click goToSeccionSalud", "click comprarVelocidad");
        Game("wait 6", "click irAOpciones");
        // Takes a snapshot of the zombie's description while paused; an equal snapshot two seconds
        // later shows time is stopped.
        string frozen = Seen("zombieGordo(Clone)");
        Run("wait 2");
        Assert.Equal(frozen, Seen("zombieGordo(Clone)"));
        Assert.NotNull(Seen("menuOpciones"));
        Assert.Null(Seen("joystickIzquierdo"));
        Run("click mutear");
        Assert.Equal("AUDIO : OFF", Text("muteText"));
        Run("click backToGame", "wait 1");
        // Audio stays muted after returning to the game.
        Assert.Equal(0, AudioListener.volume);
        Assert.NotEqual(frozen, Seen("zombieGordo(Clone)"));
        Assert.NotNull(Seen("colocarMina"));
        Run("click mutear");
        Assert.Equal(1, AudioListener.volume);
        Run("click irAOpciones");
        Assert.Equal("AUDIO : ON", Text("muteText"));
        // Restarting clears the zombies and uses up the speed purchase.
        Run("click restartLevel", "wait 0.1");
        Assert.Null(Seen("zombieGordo(Clone)"));
        Assert.Equal(0, Prefs("velocidad"));
        Run("click irAOpciones", "click goToHome", "wait 0.02");
        // Going home from the paused options must restore normal time.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("START", Text("txtStart"));
    }

    [Fact]
    public void SmallPartsKeepTheirState()
    {
        Game("click pressed");
        Assert.True(GameObject.Find("botonDisparar").GetComponent<BotonDisparar>().button_control);
        Run("click notpressed");
        Assert.False(GameObject.Find("botonDisparar").GetComponent<BotonDisparar>().button_control);
        Assert.Null(Seen("hitSangre"));
        Assert.IsAssignableFrom<StateMachineBehaviour>(new movimiento());
    }
}
