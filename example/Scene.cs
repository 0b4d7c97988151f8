// The start: builds the scene Unity would load, then plays the commands read, printing the screen.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static class Scene
{
    public static void Main(string[] args)
    {
        // With no argument the scene starts from a fresh SaveState; otherwise args[0] names a JSON
        // save to read.
        Load(args.Length > 0 ? File.ReadAllText(args[0]) : null);
        Console.Write(Screen());
        // Screen is the loop's step, so it prints after every command, even one that threw; the
        // loop ends when ReadLine gives null.
        for (string command; (command = Console.ReadLine()) != null; Console.Write(Screen()))
            try
            {
                Run(command);
            }
            catch (Exception e)
            {
                // Reflection wraps a called method's exception in TargetInvocationException, so
                // the inner message is the one printed.
                Console.WriteLine((e.InnerException ?? e).Message);
            }
    }

    /// <summary>
    /// The managers' Awake runs as they are added, setting the static Instance fields read below;
    /// each Load replaces them with new managers.
    /// </summary>
    public static void Load(string saveJson)
    {
        GameObject managers = new("Managers");
        GameManager game = managers.AddComponent<GameManager>();
        SaveManager save = managers.AddComponent<SaveManager>();
        UIManager ui = managers.AddComponent<UIManager>();
        if (saveJson != null)
            save.state = JsonSerializer.Deserialize<SaveState>(saveJson, new JsonSerializerOptions { IncludeFields = true });
        game.snakeProperties = new[] { Colour(0.2f, 0.8f, 0.2f), Colour(0.9f, 0.3f, 0.3f), Colour(0.3f, 0.4f, 0.9f) };
        game.chooseColorObjects = new GameObject("chooseColorObjects");
        game.chooseColorObjects.SetActive(false);

        // Creates each null GameObject or Component field of UIManager, and of each behaviour so
        // made, leaving the panels inactive.
        Fill(ui);
        SkinsPanel skins = ui.skinsPanel;
        // Fill sets no panel type; mainPanel keeps its default, Main.
        skins.type = Panel.Type.Skins;
        ui.skinUnlockPanel.type = Panel.Type.SkinUnlock;
        ui.timeOutPanel.type = Panel.Type.TimeOut;
        // Fill skips arrays, so the particle list is made here, hidden.
        ui.timeOutPanel.particles = new[] { new GameObject("Star") };
        ui.timeOutPanel.particles[0].SetActive(false);
        // These texts move inside their panels or buttons, so they show only while that parent is
        // active.
        Nest(skins.changeColor, skins.changeColorPanel);
        Nest(skins.descriptionText, skins.descriptionPanel);
        Nest(skins.cooldownText, skins.watchAdCooldownPanel);
        Nest(skins.unlockWithCoinText, skins.unlockWithCoinButton);
        Nest(ui.skinUnlockPanel.infoText, ui.skinUnlockPanel.bannerForInfoImage);

        // This order gives each skin's index in skinsList, the number the tests pass to ViewSkin:
        // video is 6, level 7, solo 12.
        AddSkin("default", "", x => x.isDefaultSkin = true);
        AddSkin("striped", "", x => { });
        AddSkin("facebook", "Like", x => x.isFacebookSkin = true);
        AddSkin("twitter", "Follow", x => x.isTwitterSkin = true);
        AddSkin("instagram", "Follow", x => x.isInstagramSkin = true);
        AddSkin("youtube", "Subscribe", x => x.isYoutubeSkin = true);
        AddSkin("video", "Watch 3 videos", x => { x.watchAdCount = 3; x.watchAdCooldown = 1f; });
        AddSkin("level", "Reach level 10", x => { x.bestLevel = 10; x.canUnlockWithCoin = true; x.coinCountToUnlock = 500; });
        AddSkin("wins", "Win 20 games", x => x.totalWinsCount = 20);
        AddSkin("badges", "Claim 3 badges", x => { x.claimBadgeCount = 3; x.canUnlockWithCoin = true; x.coinCountToUnlock = 1500; });
        AddSkin("days", "Play on 7 days", x => x.gameOpenedDaysCount = 7);
        AddSkin("classic", "Win 15 classic games", x => x.totalWinsInClassicMode = 15);
        AddSkin("solo", "Fill 80% in solo mode", x => x.soloModePercentage = 80f);

        // Main goes on the panel stack first, so leaving Skins returns to it.
        ui.OpenPanel(Panel.Type.Main);
        ui.OpenPanel(Panel.Type.Skins);
        PlayerLoop.RunFrame(1f / 60f);
    }

    public static Panel CurrentPanel => UIManager.Instance.GetPanel(UIManager.Instance.GetCurrentPanelType());

    // click NAME, call METHOD [ARG], wait SECONDS (in real time) or open TYPE.
    public static void Run(string command)
    {
        string[] words = command.Split(' ');
        Panel panel = CurrentPanel;
        if (words[0] == "click")
        {
            // An unknown name, or a field that isn't a Button, ends as null and gets the same
            // error as a hidden or disabled button.
            Button button = panel.GetType().GetField(words[1])?.GetValue(panel) as Button;
            if (button == null || !button.gameObject.activeInHierarchy || !button.interactable)
                throw new InvalidOperationException(words[1] + " can't be pressed");
            button.onClick.Invoke();
        }
        else if (words[0] == "call")
        {
            MethodInfo method = panel.GetType().GetMethod(words[1]);
            ParameterInfo[] parameters = method.GetParameters();
            // Only the first parameter is filled, from words[2] converted to its type: "call
            // ViewSkin 7" passes the int 7.
            method.Invoke(panel, parameters.Length == 0 ? null : new[] { Convert.ChangeType(words[2], parameters[0].ParameterType) });
        }
        else if (words[0] == "wait")
        {
            // Each frame sleeps about 16 ms and passes the measured time since the last as
            // deltaTime, so "wait 0.5" runs about 30 frames whose deltas sum to the elapsed time;
            // "wait 0" runs none.
            Stopwatch clock = Stopwatch.StartNew();
            for (float last = 0f, now; last < float.Parse(words[1]); last = now)
            {
                Thread.Sleep(16);
                now = (float)clock.Elapsed.TotalSeconds;
                PlayerLoop.RunFrame(now - last);
            }
        }
        else if (words[0] == "open")
            UIManager.Instance.OpenPanel(Enum.Parse<Panel.Type>(words[1]));
        else
            throw new InvalidOperationException("unknown command");
    }

    // The current panel's type, then each of its widgets that is shown.
    public static string Screen()
    {
        Panel panel = CurrentPanel;
        string screen = $"[{panel.type}]\n";
        foreach (FieldInfo field in panel.GetType().GetFields())
        {
            object widget = field.GetValue(panel);
            if (!(widget is GameObject || widget is Component) || !Of(widget).activeInHierarchy)
                continue;
            // Only x is read; any value other than 1 is printed, e.g. a skin shrunk to 0.8 shows
            // "scale 0.80".
            float scale = Of(widget).transform.localScale.x;
            screen += "  " + field.Name + widget switch
            {
                TextMeshProUGUI text => ": " + text.text,
                Button button => button.interactable ? "" : " (can't be pressed)",
                Image image => $": {image.color} {image.sprite?.name}",
                HorizontalScrollSnap scrollSnap => ": screen " + scrollSnap.CurrentPage,
                SkinController skin => $": {skin.UUID} {skin.properties.color}{(skin.selectedImage.activeSelf ? " selected" : "")}",
                Transform transform => $": turned {transform.eulerAngles.z:0}",
                _ => ""
            } + (scale == 1f ? "\n" : $" scale {scale:0.00}\n");
        }
        // The particles and the preview snake are not panel fields, so each is checked by its own
        // active flag.
        if (UIManager.Instance.timeOutPanel.particles[0].activeSelf)
            screen += "  Star particles\n";
        if (GameManager.Instance.chooseColorObjects.activeSelf)
            screen += $"  preview snake: {UIManager.Instance.mainPanel.chooseSkin.snakeImage.color}\n";
        return screen;
    }

    private static void AddSkin(string uuid, string description, Action<SkinController> set)
    {
        GameObject skinObject = new(uuid);
        skinObject.transform.parent = UIManager.Instance.skinsPanel.scrollSnap.transform;
        SkinController skin = skinObject.AddComponent<SkinController>();
        Fill(skin);
        skin.UUID = skin.skinTitleText.text = uuid;
        // An empty description marks an unlocked skin: only default and striped.
        skin.isLocked = description != "";
        skin.description = description;
        skin.unlockedInfo = description + ": done!";
        skin.backgroundImage.sprite = new Sprite { name = uuid };
        // Count is this skin's index, so red rises by 1/12 a skin: level, index 7, gets 7/12 ≈
        // 0.58.
        skin.properties = Colour(GameManager.Instance.skinsList.Count / 12f, 0.5f, 0.5f);
        set(skin);
        GameManager.Instance.skinsList.Add(skin);
    }

    // Fills each empty inspector field with a blank widget, where the scene holds art; a panel stays hidden.
    private static void Fill(Component owner)
    {
        // Each widget is built inactive and switched on only once its own fields are filled, so
        // the Awake and OnEnable that SetActive(true) sends see a complete object.
        foreach (FieldInfo field in owner.GetType().GetFields())
        {
            Type type = field.FieldType;
            if (field.GetValue(owner) != null || !(type == typeof(GameObject) || type.IsSubclassOf(typeof(Component))))
                continue;
            GameObject widget = new(field.Name);
            widget.SetActive(false);
            widget.transform.parent = owner.transform;
            // A Transform field gets the object's own transform; other types are added as
            // components.
            object value = type == typeof(GameObject) ? widget : typeof(Transform).IsAssignableFrom(type) ? widget.transform : widget.AddComponent(type);
            field.SetValue(owner, value);
            if (value is MonoBehaviour)
                Fill((Component)value);
            widget.SetActive(!(value is Panel));
        }
    }

    private static void Nest(object widget, object parent) => Of(widget).transform.parent = Of(parent).transform;

    private static GameObject Of(object widget) => widget as GameObject ?? ((Component)widget).gameObject;

    private static SnakeProperties Colour(float r, float g, float b) => new SnakeProperties { color = new Color(r, g, b, 1f) };
}
