/*
 * Builds the project's two scenes in code. Registrar hands one builder method per scene name to
 * SceneManager, and the runtime calls that builder whenever the scene loads. Each builder creates
 * objects through small helpers, then wires the scripts' public fields by reflection: a field is
 * matched by name, gets an object or component created for it, and panels nest their own fields.
 * Objects made as prefabs stay out of the scene until instantiated. Arte gives every still-empty
 * sprite, clip or animator-controller field a named placeholder. Order matters wherever one
 * script's fields are copied or read after another's are filled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The project's start: builds the two scenes, "menuPrincipal" and "VJS", as the Unity scene files
/// would, with every public field of their scripts filled. Art and sound are blank placeholders.
/// </summary>
public static class Escenas
{
    public static void Registrar()
    {
        SceneManager.Register("menuPrincipal", MenuPrincipal);
        SceneManager.Register("VJS", Juego);
    }

    static void MenuPrincipal()
    {
        var objeto = new GameObject("menuPrincipal");
        AudioSource musica = objeto.AddComponent<AudioSource>();
        menuPrincipal menu = objeto.AddComponent<menuPrincipal>();
        // Arte must run before the soundtrack is read. It only fills null fields, so without it
        // the clip stays null.
        Arte(menu);
        musica.clip = menu.soundtrack;

        GameObject canvas = UI("Canvas", null);
        Etiqueta<coinsController>("Monedas", canvas);
        // Panel hides what it makes; the start menu is the only menu panel switched on here.
        GameObject inicial = Panel(menu, "menuInicial", canvas, "txtStart txtTienda");
        inicial.SetActive(true);
        // The mute icon is no field of the script, just an Image showing the menu's mute
        // placeholder sprite.
        UI("mute", inicial).AddComponent<Image>().sprite = menu.SprMute;
        // With "btnComprarM4=comprarM4", the field btnComprarM4 gets a Button object named
        // comprarM4. The host's "click comprarM4" finds that Button, then calls the public method
        // comprarM4 on an active script.
        Panel(menu, "menuTienda", canvas, "btnComprarM4=comprarM4 txtComprarM4 btnComprarAK=comprarAK txtComprarAK " +
            "btnequiparGlock=equiparArma textA btnequiparM4=equiparM4 textB btnequiparAK=equiparAK textC imageA imageB imageC");
        Panel(menu, "menusalud", canvas, "btnComprarKevlar=comprarChaleco txtComprarKevlar btnComprarSalud=comprarSalud " +
            "txtComprarFirstAid btnComprarVelocidad=comprarVelocidad txtComprarSpeed btnequiparKevlar txtEquiparChaleco " +
            "btnequiparSalud txtEquiparFirstAid btnequiparVelocidad txtEquiparSpeed luzCasco luzFirstAid luzVelocidad " +
            "txtPrecioKevlar txtPrecioHealth txtPrecioSpeed");
        Panel(menu, "menuTrampas", canvas, "btnComprarMina=comprarMina txtComprarMina btnComprarCubierta=comprarCubierta " +
            "txtComprarCubierta txtComprarCarne btnequiparCubierta txtEquiparCubierta btnequiparMina txtRquiparMina " +
            "btnequiparCarne txtEquiparCarne txtMinas txtCubiertas txtCarne luzCubierta luzMina luzCarne " +
            "txtPrecioCubierta txtPrecioMina txtPrecioCarne");
        Panel(menu, "menuPanel", canvas, "txtWeapons txtHealth txtTraps txtGoBack");
        Panel(menu, "getMonedas", canvas, "txtGetCoins");
        Panel(menu, "menuGetCoins", canvas, "txtDescargarApp txtVerVideo");
        Panel(menu, "infoPanel", canvas, "estrellaP2 estrellaP3 estrellaP4 estrellaS2 estrellaS3 estrellaS4 " +
            "txtInfoArmasPoder txtInfoArmasVelocidad txtInfoArmasMunicion");
        Panel(menu, "infoPanelTexto", canvas, "txtInfoHealth");
        Panel(menu, "Instructivo", canvas, "").AddComponent<Image>();
        Panel(menu, "cargando", canvas, "");
        Panel(menu, "luzOscuridad", canvas, "");
    }

    static void Juego()
    {
        GameObject canvas = UI("Canvas", null);
        // The end-of-game script sits on its own object, "controlador".
        menuMuerte menus = new GameObject("controlador").AddComponent<menuMuerte>();
        Campos(menus, canvas, "botonOpciones=irAOpciones botonCubierta=colocarCubierta botonMina=colocarMina " +
            "botonCarne=colocarCarne botonRecargar=recargarArma txtCantCubiertas txtCantMinas txtCantCarne");
        // These count fields hold GameObjects, so Campos stored the bare object. Their Text is
        // added here.
        foreach (GameObject cantidad in new[] { menus.txtCantCubiertas, menus.txtCantMinas, menus.txtCantCarne })
            cantidad.AddComponent<Text>();
        Panel(menus, "menuOpciones", canvas, "muteText txtExitOp txtContinue");
        // Prefabs are scaled to the given size in x and y and keep z at 1. They are not in the
        // scene, and their components are filled before any copy is made.
        menus.mina = Prefab("mina", "Untagged", 80, typeof(SpriteRenderer), typeof(CapsuleCollider), typeof(minaController));
        menus.carne = Prefab("carne", "carne", 80, typeof(SpriteRenderer), typeof(BoxCollider), typeof(carneController));
        menus.cubierta = Prefab("cubierta", "cubierta", 80, typeof(SpriteRenderer), typeof(BoxCollider), typeof(cubiertaController));
        // The placeholders are set on the prefab scripts, so every instance made from a prefab
        // starts with the same art.
        Arte(menus.carne.GetComponent<carneController>());
        Arte(menus.cubierta.GetComponent<cubiertaController>());
        minaController mina = menus.mina.GetComponent<minaController>();
        // The mine's blast area, explosion and scorch mark are prefabs too; the mine script spawns
        // them.
        mina.ondaExpansiva = Prefab("ondaExpansiva", "OndaExpansiva", 300, typeof(BoxCollider));
        mina.explosion = Prefab("explosion", "Untagged", 300, typeof(SpriteRenderer), typeof(explosionController));
        mina.chamusque = Prefab("chamusque", "Untagged", 200, typeof(SpriteRenderer), typeof(chamusque));

        // The player is in the scene from the start, tagged "personaje" and scaled to 100.
        GameObject personaje = Objeto("Personaje", "personaje", 100, true, typeof(Animator), typeof(SpriteRenderer),
            typeof(AudioSource), typeof(BoxCollider), typeof(MovePlayers));
        personaje.transform.rotation = Quaternion.Euler(90, 0, 0);
        MovePlayers jugador = personaje.GetComponent<MovePlayers>();
        Arte(jugador);
        // Every GameObject field of menuMuerte whose name is also a public field of MovePlayers is
        // copied across, so both scripts point at the same buttons and labels. The copy only sees
        // fields filled at this point: the joysticks and the death-panel labels are set further
        // down, on each script.
        foreach (var campo in typeof(menuMuerte).GetFields())
            if (campo.FieldType == typeof(GameObject) && typeof(MovePlayers).GetField(campo.Name) != null)
                typeof(MovePlayers).GetField(campo.Name).SetValue(jugador, campo.GetValue(menus));
        // In this runtime a child's world position does not include the parent's scale, so 60 is a
        // world distance from the player.
        GameObject punta = Hijo("fireshotPoint", personaje, 60);
        punta.transform.localRotation = Quaternion.Euler(0, 0, 90);
        jugador.fireshotPoint = punta.transform;
        jugador.luzDisparo = Hijo("luzDisparo", punta, 0, typeof(SpriteRenderer));
        // The muzzle flash exists from the start but is switched off.
        jugador.luzDisparo.SetActive(false);
        Hijo("pies", personaje, 0, typeof(Animator), typeof(piesController));
        jugador.velocidadBala = 1500;
        var sonidos = new GameObject("sonidosArmas");
        jugador.audiosDisparos = new List<AudioSource>();
        jugador.audiosRecarga = new List<AudioSource>();
        // Three shot sounds and three reload sounds, one of each per weapon slot 0 to 2, all on
        // the same "sonidosArmas" object.
        for (int i = 0; i < 3; i++)
        {
            jugador.audiosDisparos.Add(sonidos.AddComponent<AudioSource>());
            jugador.audiosRecarga.Add(sonidos.AddComponent<AudioSource>());
        }
        // The blood splash prefab is handed to the bullet prefab, so every bullet copy can spawn
        // it.
        GameObject sangre = Prefab("sangre", "Untagged", 60, typeof(SpriteRenderer), typeof(bloodController));
        jugador.bullet = Prefab("bala", "Untagged", 15, typeof(SpriteRenderer), typeof(BoxCollider), typeof(bulletController))
            .GetComponent<bulletController>();
        jugador.bullet.blood = sangre;
        jugador.blood = Prefab("charcoSangre", "Untagged", 100, typeof(SpriteRenderer));

        Etiqueta<ScoreController>("ScoreValue", canvas);
        // The health bar is made visible, unlike other panels, and holds the health label. Panel
        // stores the bar in the player's field of the same name if there is one.
        Etiqueta<HealthController>("HealthValue", Panel(jugador, "barraSalud", canvas, "", true));
        Panel(jugador, "barraAmmo", canvas, "ammoText cargadorText", true);
        // The vest panel starts hidden. The vest script gets both its label and the panel it lives
        // in.
        GameObject chaleco = Panel(jugador, "menuChaleco", canvas, "");
        kevlarController kevlar = Etiqueta<kevlarController>("KevlarValue", chaleco);
        kevlar.menuKevlar = chaleco;
        // Each assignment stores the new stick in the player's field and also passes it on to
        // Palanca. The left stick sits at x 0 with pivot (0, 0). The right one has pivot (1, 0),
        // so its right edge sits at x 1280.
        jugador.jsMovement = Palanca(jugador.joystickIzquierdo = UI("joystickIzquierdo", canvas), 0, 0).AddComponent<VJHandler>();
        jugador.joystickDisparar = Palanca(jugador.joystickDerecho = UI("joystickDerecho", canvas), 1280, 1)
            .AddComponent<joystickDIsparar>();
        // The knob is the first child Palanca creates, so GetChild(0) depends on "perilla" being
        // made before any other child.
        jugador.botonJoystick = jugador.joystickDerecho.transform.GetChild(0).GetComponent<Image>();
        menus.joystickIzquierdo = jugador.joystickIzquierdo;
        menus.joystickDerecho = jugador.joystickDerecho;
        jugador.botonDisparar = UI("botonDisparar", canvas).AddComponent<BotonDisparar>();
        UI("hitSangre", canvas).AddComponent<Image>().gameObject.AddComponent<hitSangre>();
        // Campos puts the end screen's labels, filled into menuMuerte's fields, inside the
        // player's death panel.
        GameObject muerte = Panel(jugador, "menuMuerte", canvas, "textoCoins");
        Campos(menus, muerte, "txtExitM txtScore txtBestScore txtYouGet txtCoins");
        Etiqueta<ScoreController>("BestScoreValue", muerte);
        Panel(jugador, "placaNegra", canvas, "").AddComponent<Image>().gameObject.AddComponent<volverNegro>();

        // This object is in the scene with its renderer disabled, so Show marks it hidden.
        Objeto("hitniebla", "Untagged", 1, true, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
        var camara = new GameObject("Main Camera");
        camara.AddComponent<Camera>();
        camara.AddComponent<cameraFollow>().target = personaje;

        Wave_Spawner oleadas = new GameObject("WaveSpawner").AddComponent<Wave_Spawner>();
        // Both zombie kinds share one remains prefab array.
        GameObject[] restos = { Prefab("restosZombie", "Untagged", 100, typeof(SpriteRenderer), typeof(partesZombie)) };
        oleadas.zombies = new[] { Zombi("zombie", restos), Zombi("zombieGordo", restos) };
        // Three waves: 2, 3 and 4 zombies, getting faster (120, 150, 180). Only the last one uses
        // the fat zombie.
        oleadas.waves = new[]
        {
            new Wave_Spawner.Wave { name = "oleada 1", enemy = oleadas.zombies[0].transform, count = 2, rate = 0.5f, speedZombie = 120 },
            new Wave_Spawner.Wave { name = "oleada 2", enemy = oleadas.zombies[0].transform, count = 3, rate = 2, speedZombie = 150 },
            new Wave_Spawner.Wave { name = "oleada 3", enemy = oleadas.zombies[1].transform, count = 4, rate = 2, speedZombie = 180 },
        };
        // Four spawn points 600 units from the origin at y 0, a quarter turn apart around the y
        // axis.
        oleadas.spawnPoints = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            oleadas.spawnPoints[i] = new GameObject("spawnPoint" + i).transform;
            oleadas.spawnPoints[i].position = Quaternion.Euler(0, 90 * i, 0) * new Vector3(600, 0, 0);
        }
    }

    /// <summary>
    /// Makes an enemy prefab tagged "Enemy" at scale 100, with a NavMeshAgent and the zombie
    /// script, fills its art and gives it the shared remains.
    /// </summary>
    static GameObject Zombi(string nombre, GameObject[] restos)
    {
        GameObject zombi = Prefab(nombre, "Enemy", 100, typeof(SpriteRenderer), typeof(CapsuleCollider), typeof(Animator),
            typeof(AudioSource), typeof(NavMeshAgent), typeof(zombieController));
        zombieController control = zombi.GetComponent<zombieController>();
        Arte(control);
        control.parteZombie = restos;
        return zombi;
    }

    /// <summary>A stick on the screen: 200 by 200 at (x, 0), pivot (pivotX, 0), with its knob.</summary>
    static GameObject Palanca(GameObject palanca, float x, float pivotX)
    {
        palanca.AddComponent<Image>();
        // The cast holds only because UI gave the object a RectTransform.
        var rect = (RectTransform)palanca.transform;
        rect.position = new Vector3(x, 0, 0);
        rect.sizeDelta = new Vector2(200, 200);
        rect.pivot = new Vector2(pivotX, 0);
        UI("perilla", palanca).AddComponent<Image>();
        return palanca;
    }

    /// <summary>
    /// Adding a RectTransform replaces the object's default Transform. The Unity bool test leaves
    /// the object at the root when the parent is null or destroyed. Passing false keeps the local
    /// position at zero.
    /// </summary>
    static GameObject UI(string nombre, GameObject padre)
    {
        var objeto = new GameObject(nombre);
        objeto.AddComponent<RectTransform>();
        if (padre) objeto.transform.SetParent(padre.transform, false);
        return objeto;
    }

    /// <summary>A label whose script keeps its text.</summary>
    static T Etiqueta<T>(string nombre, GameObject padre) where T : MonoBehaviour
    {
        // Text is added before the script, so the label's own Text is already there when the
        // script is added.
        GameObject etiqueta = UI(nombre, padre);
        etiqueta.AddComponent<Text>();
        return etiqueta.AddComponent<T>();
    }

    /// <summary>
    /// The scale is the size in x and y, with z kept at 1. When enEscena is false the object is
    /// kept out of the scene's list, which makes it a prefab.
    /// </summary>
    static GameObject Objeto(string nombre, string tag, float tamano, bool enEscena, params Type[] componentes)
    {
        var objeto = new GameObject(nombre, enEscena) { tag = tag };
        objeto.transform.localScale = new Vector3(tamano, tamano, 1);
        foreach (Type tipo in componentes) objeto.AddComponent(tipo);
        return objeto;
    }

    static GameObject Prefab(string nombre, string tag, float tamano, params Type[] componentes) =>
        Objeto(nombre, tag, tamano, false, componentes);

    static GameObject Hijo(string nombre, GameObject padre, float x, params Type[] componentes)
    {
        // Children keep scale 1 and the "Untagged" tag, and sit on the parent's local x axis.
        GameObject hijo = Objeto(nombre, "Untagged", 1, true, componentes);
        hijo.transform.SetParent(padre.transform, false);
        hijo.transform.localPosition = new Vector3(x, 0, 0);
        return hijo;
    }

    /// <summary>A panel named after a field of the script, hidden unless it is shown from the start.</summary>
    static GameObject Panel(MonoBehaviour script, string nombre, GameObject padre, string campos, bool visible = false)
    {
        GameObject panel = UI(nombre, padre);
        // The panel is shown or hidden before its fields are filled, and the children made by
        // Campos inherit that through activeInHierarchy.
        panel.SetActive(visible);
        // If the script has no field of that name, the panel only exists under its parent.
        script.GetType().GetField(nombre)?.SetValue(script, panel);
        Campos(script, panel, campos);
        return panel;
    }

    /// <summary>
    /// Creates one object for each named field of the script and fills the field. "campo=handler" is
    /// a button named after the handler it calls; a Button field without one keeps the field's name.
    /// </summary>
    static void Campos(MonoBehaviour script, GameObject padre, string campos)
    {
        // Each entry is "field" or "field=object". The field name comes first and the object name
        // last, so "txtStart" names both, while "botonMina=colocarMina" fills botonMina with an
        // object named colocarMina.
        foreach (string entrada in campos.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] partes = entrada.Split('=');
            // Every name given must be a public field of the script's type.
            var campo = script.GetType().GetField(partes[0]);
            GameObject objeto = UI(partes[partes.Length - 1], padre);
            // A handler entry or a Button field gets an Image and a Button. Any other entry gets a
            // bare UI object.
            if (partes.Length > 1 || campo.FieldType == typeof(Button))
            {
                objeto.AddComponent<Image>();
                objeto.AddComponent<Button>();
            }
            // A GameObject field takes the object itself. Any other field takes a component of its
            // type, either one already present, such as the Button just added, or a new one, such
            // as a Text for a txtScore Text field.
            campo.SetValue(script, campo.FieldType == typeof(GameObject)
                ? objeto
                : objeto.GetComponent(campo.FieldType) ?? objeto.AddComponent(campo.FieldType));
        }
    }

    /// <summary>Blank placeholders, named after their fields, for every sprite, clip and animator controller.</summary>
    static void Arte(object script)
    {
        // Only public fields are seen.
        foreach (var campo in script.GetType().GetFields())
        {
            // For an array field the element type decides. An empty AudioClip[] field named
            // sonidos becomes an array of one clip named "sonidos".
            Type tipo = campo.FieldType.IsArray ? campo.FieldType.GetElementType() : campo.FieldType;
            // Fields that are already set are kept, so calling Arte again changes nothing.
            if (campo.GetValue(script) != null || (tipo != typeof(Sprite) && tipo != typeof(AudioClip) && tipo != typeof(RuntimeAnimatorController)))
                continue;
            // Activator needs a public parameterless constructor, which the placeholder types
            // have.
            var placeholder = (UnityEngine.Object)Activator.CreateInstance(tipo);
            placeholder.name = campo.Name;
            if (!campo.FieldType.IsArray)
            {
                campo.SetValue(script, placeholder);
                continue;
            }
            Array lista = Array.CreateInstance(tipo, 1);
            lista.SetValue(placeholder, 0);
            campo.SetValue(script, lista);
        }
    }
}
