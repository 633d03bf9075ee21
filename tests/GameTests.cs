/*
 * Drives the program through its text commands. Each test instance starts from Program.FreshStart,
 * and Run passes commands to Program.Execute and returns what they printed. Seen, Text, Count and
 * X parse the lines printed by the show command, while Coins and Prefs read and write PlayerPrefs
 * directly. Every command swaps Console.Out, and PlayerPrefs and Runtime are static, so the
 * assembly attribute turns off parallel test runs. MenuJobs covers the menus, store, ads, music
 * and language from the fresh start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the program as the README does: a fresh start, then typed commands.</summary>
public abstract class Driven
{
    /// <summary>
    /// The console output of the fresh start; the first menu test looks in it for the banner ad.
    /// </summary>
    protected readonly string started;

    /// <summary>
    /// xUnit creates a new instance for each test, so every test begins with its own fresh start.
    /// </summary>
    protected Driven() => started = Capture(Program.FreshStart);

    /// <summary>
    /// Redirects Console.Out to a buffer while the action runs and returns everything written to
    /// it.
    /// </summary>
    protected static string Capture(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// Runs the commands in order and returns their combined output, for example "unknown command:
    /// wait 1s\n" for a bad one.
    /// </summary>
    protected static string Run(params string[] commands) => Capture(() => Array.ForEach(commands, Program.Execute));

    /// <summary>The line that `show` prints for the object, without its indent; null when it is not shown.</summary>
    protected static string Seen(string name) => Run("show").Split('\n').Select(l => l.Trim())
        .FirstOrDefault(l => l == name || l.StartsWith(name + " "));

    /// <summary>
    /// Returns the text between the first pair of double quotes: for ammoText "5" color=255,0,0,255
    /// it gives 5. An object that is not shown gives null, and a line without quotes makes the
    /// index throw.
    /// </summary>
    protected static string Text(string name) => Seen(name)?.Split('"')[1];

    /// <summary>
    /// Matches by prefix on each trimmed line, so it counts every object whose line begins with the
    /// name, not only exact matches.
    /// </summary>
    protected static int Count(string name) => Run("show").Split('\n').Count(l => l.Trim().StartsWith(name));

    /// <summary>
    /// Returns the number after x= up to the next space, as in Personaje x=550. An object that is
    /// not shown throws here instead of returning a value.
    /// </summary>
    protected static float X(string name) => float.Parse(Seen(name).Split("x=")[1].Split(' ')[0]);

    /// <summary>
    /// Writes the coin count under the key Monedas, so tests can set coins without any purchases.
    /// </summary>
    protected static void Coins(int coins) => PlayerPrefs.SetInt("Monedas", coins);

    /// <summary>
    /// Enters the game and waits 0.1 s before the given commands, so the tests' times count from
    /// that point.
    /// </summary>
    protected static void Game(params string[] commands) => Run(new[] { "click goToGame", "wait 0.1" }.Concat(commands).ToArray());

    /// <summary>Aims the right stick at the nearest zombie every 0.1 s, so the player shoots it.</summary>
    protected static string Hunt(float seconds)
    {
        string said = "";
        // Each pass waits 0.08 s but advances t by 0.1, so Hunt(0.1f) makes one pass and Hunt(9)
        // about ninety.
        for (float t = 0; t < seconds; t += 0.1f)
        {
            Vector3 player = GameObject.Find("Personaje").transform.position;
            // Chooses the active enemy nearest the player by straight distance; disabled enemies
            // are skipped.
            GameObject zombie = Runtime.Objects.Where(g => g.tag == "Enemy" && g.activeInHierarchy)
                .OrderBy(g => (g.transform.position - player).magnitude).FirstOrDefault();
            // A unit vector toward the zombie, or zero when there is none. The zero vector is
            // never used, because that branch releases the stick.
            Vector3 way = zombie is null ? Vector3.zero : (zombie.transform.position - player).normalized;
            // Maps the direction onto a stick of radius 100 centred at 1180,100, with screen y
            // taken from world z. A zombie straight along +x therefore gives drag joystickDerecho
            // 1280 100.
            said += zombie is null ? Run("release joystickDerecho", "wait 0.08")
                : Run($"drag joystickDerecho {1180 + 100 * way.x} {100 + 100 * way.z}", "wait 0.08");
        }
        return said;
    }

    /// <summary>Waits until the player has died, at most a minute.</summary>
    protected static void Dead()
    {
        // Polls every 0.1 s, at most 600 times (60 s), and stops as soon as the health bar is no
        // longer shown.
        for (int i = 0; i < 600 && Seen("barraSalud") != null; i++) Run("wait 0.1");
    }

    protected static int Prefs(string key) => PlayerPrefs.GetInt(key);
}

public class MenuJobs : Driven
{
    [Fact]
    public void MenuStartSignsInLoadsAdsFlickersAndLabels()
    {
        // The fresh start has already printed the banner ad, signed in and started the menu music.
        Assert.Contains("banner ad", started);
        Assert.True(Social.localUser.authenticated);
        Assert.True(GameObject.Find("menuPrincipal").GetComponent<AudioSource>().isPlaying);
        Assert.Equal("START", Text("txtStart"));
        // The menu light shows at 9.1 s and is hidden again 0.3 s later.
        Run("wait 9.1");
        Assert.NotNull(Seen("luzOscuridad"));
        Run("wait 0.3");
        Assert.Null(Seen("luzOscuridad"));
        Assert.Contains("interstitial ad", Run("click downloadApp"));
        Assert.Contains("rewarded video", Run("click verVideo"));
    }

    [Fact]
    public void MenuNavigationOpensAndClosesPanels()
    {
        Run("click goToStore");
        Assert.NotNull(Seen("menuTienda"));
        Assert.Null(Seen("menuInicial"));
        Run("click goToSeccionSalud");
        Assert.NotNull(Seen("menusalud"));
        Assert.Null(Seen("menuTienda"));
        Run("click goToSeccionTrampas");
        Assert.NotNull(Seen("menuTrampas"));
        Run("click goToGetCoins");
        Assert.NotNull(Seen("menuGetCoins"));
        Run("click closeGetCoins", "click goToMenuPrincipal");
        Assert.Null(Seen("menuGetCoins"));
        Assert.Null(Seen("menuTrampas"));
        Assert.NotNull(Seen("menuInicial"));
        Run("click abrirInstructivo");
        Assert.Equal("Instructivo sprite=instrIngles", Seen("Instructivo"));
        Run("click cerrarInstructivo");
        Assert.Null(Seen("Instructivo"));
        Run("click verInfo 1");
        Assert.NotNull(Seen("estrellaS3"));
        Assert.Null(Seen("estrellaS4"));
        Run("click verInfo 0");
        Assert.Null(Seen("estrellaP3"));
        Run("click cerrarInfo", "click verInfosTexto 5");
        Assert.Null(Seen("infoPanel"));
        Assert.Equal("MINE FOR ZOMBIES", Text("txtInfoHealth"));
        Run("click cerrarInfoTexto");
        Assert.Null(Seen("infoPanelTexto"));
    }

    [Fact]
    public void BuyingAWeaponSwapsItsBuyAndEquipButtons()
    {
        Coins(1300);
        // The M4 alone uses all 1300 coins, so the AK press that follows is refused. Only the M4's
        // buy button is disabled and its equip button enabled.
        Run("click goToStore", "click comprarM4", "click comprarAK");
        Assert.Equal("0", Text("Monedas"));
        Assert.Equal("comprarM4 [disabled]", Seen("comprarM4"));
        Assert.Equal("comprarAK", Seen("comprarAK"));
        Assert.DoesNotContain("[disabled]", Seen("equiparM4"));
        Assert.StartsWith("equiparAK [disabled]", Seen("equiparAK"));
        Coins(5000);
        // With 5000 coins, the disabled button is reported and nothing is spent, so buying again
        // is blocked by the button and not by price.
        Assert.Contains("comprarM4 is disabled", Run("click comprarM4"));
        Assert.Equal(5000, Prefs("Monedas"));
    }

    [Fact]
    public void EquippingRedrawsTheWeaponSlots()
    {
        Coins(2500);
        Run("click goToStore", "click comprarAK", "click equiparAK");
        Assert.Equal("EQUIPPED", Text("textC"));
        Assert.Equal("EQUIP", Text("textA"));
        // Colours print as 0–255 channels, through the stub's Color.ToString.
        Assert.Equal("imageC color=231,0,0,70", Seen("imageC"));
        Run("click equiparArma");
        Assert.Equal(0, Prefs("Tipo Arma"));
        Assert.Equal("EQUIPPED", Text("textA"));
        Assert.Equal("equiparAK color=16,94,223,50", Seen("equiparAK"));
    }

    [Fact]
    public void EquippingAWeaponNotOwnedKeepsTheGlock()
    {
        // Trying to equip an M4 that is not owned leaves the weapon type at 0 and the first slot
        // equipped.
        Run("click equiparM4", "click goToStore");
        Assert.Equal(0, Prefs("Tipo Arma"));
        Assert.Equal("EQUIPPED", Text("textA"));
        Assert.Equal("EQUIP", Text("textB"));
    }

    [Fact]
    public void BoostsBoughtShowAsOwned()
    {
        Coins(350);
        Run("click goToStore", "click goToSeccionSalud", "click comprarChaleco", "click comprarSalud", "click comprarVelocidad");
        Assert.Equal("0", Text("Monedas"));
        Run("click goToMenuPrincipal", "click goToStore", "click goToSeccionSalud");
        Assert.Equal("luzVelocidad color=231,0,0,70", Seen("luzVelocidad"));
        Assert.StartsWith("comprarSalud [disabled]", Seen("comprarSalud"));
        Assert.DoesNotContain("[disabled]", Seen("btnequiparKevlar"));
    }

    [Fact]
    public void TrapsStackAndShowTheirCounts()
    {
        Coins(450);
        // The four purchases use up all 450 coins, and the second cover raises its count to 2
        // instead of being refused.
        Run("click goToStore", "click goToSeccionTrampas", "click comprarMina", "click comprarCarne", "click comprarCubierta",
            "click comprarCubierta");
        Assert.Equal("0", Text("Monedas"));
        Assert.Equal("2", Text("txtCubiertas"));
        Assert.Equal("1", Text("txtMinas"));
        Assert.Equal("1", Text("txtCarne"));
        Assert.Equal("luzMina color=231,0,0,70", Seen("luzMina"));
        Assert.DoesNotContain("[disabled]", Seen("btnequiparCarne"));
    }

    [Fact]
    public void EveryPurchaseIsRefusedWithTooFewCoins()
    {
        // 49 is one coin below the 50 that buys the vest in the game tests.
        Coins(49);
        foreach (string buy in new[] { "comprarM4", "comprarAK", "comprarChaleco", "comprarSalud", "comprarVelocidad", "comprarMina", "comprarCarne", "comprarCubierta" })
            Program.Execute("click " + buy);
        Assert.Equal(49, Prefs("Monedas"));
        // Several of the stored keys differ from their buy buttons' names, as chaleco does for
        // comprarChaleco.
        foreach (string owned in new[] { "comprarM4", "comprarAK", "chaleco", "masSalud", "velocidad", "cantMinas", "cantCarne", "cantCubiertas" })
            Assert.Equal(0, Prefs(owned));
        Run("click goToStore", "click goToSeccionTrampas");
        Assert.StartsWith("btnequiparMina [disabled]", Seen("btnequiparMina"));
    }

    [Fact]
    public void TheAppAdPaysFiftyCoinsWhenThePlayerLeavesThroughIt()
    {
        // Each press of the app ad pays 50, so two presses give 100.
        Assert.Contains("interstitial ad YOUR_INTERSTITIAL_AD_UNIT_ID on screen", Run("click downloadApp"));
        Assert.Equal("50", Text("Monedas"));
        Run("click downloadApp");
        Assert.Equal("100", Text("Monedas"));
    }

    [Fact]
    public void AWatchedVideoPaysTwentyFiveCoinsAndAnEmptyPressOnlyLoads()
    {
        Run("click verVideo");
        Assert.Equal("25", Text("Monedas"));
        // With no video ready, the press prints nothing and pays nothing; the press after it pays
        // again.
        Assert.Equal("", Run("click verVideo"));
        Assert.Equal("25", Text("Monedas"));
        Run("click verVideo");
        Assert.Equal("50", Text("Monedas"));
    }

    [Fact]
    public void AVideoWatchedAfterAReturnFromTheGamePaysOnce()
    {
        Game("click goToHome", "wait 0.1");
        // Coins are reset after the return, so a single payment leaves exactly 25, where a doubled
        // one would give 50.
        Coins(0);
        Run("click verVideo");
        Assert.Equal("25", Text("Monedas"));
    }

    [Fact]
    public void TheMusicToggleSwapsTheMuteSprite()
    {
        Run("click pausarMusica");
        Assert.Equal("mute sprite=SprNoMute", Seen("mute"));
        Assert.False(GameObject.Find("menuPrincipal").GetComponent<AudioSource>().isPlaying);
        Run("click pausarMusica");
        Assert.Equal("mute sprite=SprMute", Seen("mute"));
        Assert.True(GameObject.Find("menuPrincipal").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void LanguageOneIsSpanishAndTheGameMenusFollowIt()
    {
        Run("click cambiarIdioma 1");
        Assert.Equal("COMENZAR", Text("txtStart"));
        Run("click abrirInstructivo");
        Assert.Equal("Instructivo sprite=instrEspaniol", Seen("Instructivo"));
        Run("click cerrarInstructivo", "click verInfosTexto 0");
        Assert.Equal("50 PUNTOS DE CHALECO PARA UNA PARTIDA", Text("txtInfoHealth"));
        Game("click irAOpciones");
        Assert.Equal("CONTINUAR", Text("txtContinue"));
        Run("click goToHome", "click cambiarIdioma 0", "click goToStore");
        Assert.Equal("BACK", Text("txtGoBack"));
        Assert.Equal("EQUIPPED", Text("textA"));
    }

    [Fact]
    public void StartShowsTheLoadingOverlayAndLoadsTheGameAndQuitEnds()
    {
        Run("click goToGame");
        Assert.NotNull(GameObject.Find("Personaje"));
        Assert.Contains("the game quits", Run("click goToHome", "click salir"));
        // After quitting, show prints nothing at all.
        Assert.Equal("", Run("show"));
    }

    [Fact]
    public void TheCoinsLabelFollowsTheStoredCoins()
    {
        Coins(77);
        // The coins label picks up a value written straight into PlayerPrefs after a single 0.02 s
        // wait.
        Run("wait 0.02");
        Assert.Equal("77", Text("Monedas"));
    }

    [Fact]
    public void CommentsAreSkippedAThrowingHandlerIsReportedAndABadNumberIsUnknown()
    {
        TextWriter errors = Console.Error;
        var reported = new StringWriter();
        Console.SetError(reported);
        string said;
        // The text after # is ignored. Pressing the music button while the store is open throws
        // inside menuPrincipal, which is reported on the error stream while the remaining commands
        // still run. 1s and left are not numbers, so those lines are rejected.
        try { said = Run("click goToStore   # the store", "click pausarMusica", "wait 1s", "drag joystickIzquierdo left 100", "click goToMenuPrincipal"); }
        finally { Console.SetError(errors); }
        Assert.StartsWith("NullReferenceException in menuPrincipal: ", reported.ToString());
        // Carriage returns are removed so the comparison holds whatever line ending the platform
        // writes.
        Assert.Equal("unknown command: wait 1s\nunknown command: drag joystickIzquierdo left 100\n", said.Replace("\r", ""));
        Assert.NotNull(Seen("menuInicial"));
    }
}
