// The host's loop: builds the menus level, then runs one typed action at a time, builds any level
// that the game loads before the next frame, and answers with one line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// One Session drives the game: Run applies one action, and any level the game asks for is built
/// right after.
/// </summary>
public class Session
{
    public Session()
    {
        // After LoadLevel, isLoadingLevel and loadedLevelName tell LoadPendingLevel what to build.
        Application.LoadLevel(Levels.Menus);
        LoadPendingLevel();
    }

    /// <summary>Builds the level the game asked for, then runs that level's first frame.</summary>
    void LoadPendingLevel()
    {
        // A loop, because a level's first frame may ask for yet another level. The flag is cleared
        // before Build so that a new request during Build or Frame sets it again.
        while (Application.isLoadingLevel)
        {
            Application.isLoadingLevel = false;
            Levels.Build(Application.loadedLevelName);
            Frame();
        }
    }

    void Frame()
    {
        // Runs one game frame, then builds any level it requested.
        Host.Frame();
        LoadPendingLevel();
    }

    /// <summary>An object by name, or by a path "Parent/Child", inactive ones too.</summary>
    public GameObject Object(string name)
    {
        // Path segments are matched from the last one upward. For "field2/name", the object must
        // be called name and its parent field2; ancestors above the path are not checked.
        string[] path = name.Split('/');
        // FindObjectsOfTypeAll also returns inactive objects.
        GameObject[] found = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>()
            .Where(g => Matches(g.transform, path, path.Length - 1)).ToArray();
        // Exactly one match is needed; none or several give an ArgumentException that Run turns
        // into an error line.
        if (found.Length == 1) return found[0];
        throw new ArgumentException(found.Length == 0 ? "no object " + name : name + " names " + found.Length + " objects: give its parent too, as Parent/" + path.Last());
    }

    static bool Matches(Transform transform, string[] path, int index) =>
        transform != null && transform.name == path[index] && (index == 0 || Matches(transform.parent, path, index - 1));

    GameObject Active(string name)
    {
        GameObject gameObject = Object(name);
        // activeInHierarchy fails for an active child of an inactive panel too.
        if (!gameObject.activeInHierarchy) throw new ArgumentException(name + " is not active");
        return gameObject;
    }

    /// <summary>A touch reaches a button only through its enabled collider, as in NGUI.</summary>
    GameObject Touchable(string name)
    {
        GameObject gameObject = Active(name);
        // An object without a collider passes; only a disabled collider blocks it.
        if (gameObject.collider != null && !gameObject.collider.enabled) throw new ArgumentException(name + " can't be touched: its collider is off");
        return gameObject;
    }

    /// <summary>Runs one action and returns the line it prints.</summary>
    public string Run(string line)
    {
        // A blank line or spaces alone just report status.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return Status();
        try
        {
            string action = words[0];
            // A missing count means 1; a bad number throws FormatException, which is caught below.
            int Count(int index) => words.Length > index ? int.Parse(words[index]) : 1;
            float Number(int index) => float.Parse(words[index], CultureInfo.InvariantCulture);
            switch (action)
            {
                case "click": Touchable(words[1]).SendMessage("OnClick"); break;
                case "press":
                case "release": Touchable(words[1]).SendMessage("OnPress", action == "press"); break;
                // "frames 3" runs three frames, bare "frames" runs one, and 0 or less runs none.
                case "frames": for (int i = Count(1); i > 0; i--) Frame(); break;
                case "enter":
                case "stay":
                case "exit":
                    // words[1]'s collider is handed to words[2]'s trigger, and one frame runs
                    // after each message.
                    Collider other = Active(words[1]).GetComponent<Collider>();
                    GameObject trigger = Active(words[2]);
                    string message = action == "enter" ? "OnTriggerEnter" : action == "stay" ? "OnTriggerStay" : "OnTriggerExit";
                    for (int i = Count(3); i > 0; i--)
                    {
                        trigger.SendMessage(message, other);
                        Frame();
                    }
                    break;
                case "hit": Active(words[1]).SendMessage("OnCollisionEnter", new Collision(Active(words[2]))); break;
                case "tap":
                    // The press is visible during one frame, then mouseButton is cleared.
                    Input.mousePosition = new Vector3(Number(1), Number(2), 0);
                    Input.mouseButtonDown = Input.mouseButton = true;
                    Frame();
                    Input.mouseButton = false;
                    break;
                // Only x is set, and the tilt stays until the next tilt.
                case "tilt": Input.acceleration = new Vector3(Number(1), 0, 0); break;
                case "key":
                    // An unknown key name makes Enum.Parse throw ArgumentException, which is
                    // caught.
                    Input.keysDown.Add((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                    Frame();
                    break;
                // The rest of the line is joined, so names with spaces such as "Main Camera" work;
                // show returns without building levels.
                case "show": return Show(Object(string.Join(" ", words.Skip(1))));
                default: return "error: unknown action " + action;
            }
            // Clicks or triggers may have asked for a level, so it is built before status is
            // reported.
            LoadPendingLevel();
            return Status();
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            return "error: " + e.Message;
        }
    }

    static string Status()
    {
        GameManager game = GameManager.Instance;
        return string.Format(CultureInfo.InvariantCulture, "state={0} previousMain={1} level={2} timeScale={3}",
            game.GetCurrentGameState(), game.GetPreviousMainGameState(), Application.loadedLevelName, Time.timeScale);
    }

    static string Show(GameObject gameObject)
    {
        string text = string.Format("{0} active={1} tag={2} position={3}", gameObject.name, gameObject.activeInHierarchy, gameObject.tag ?? "-", gameObject.transform.position);
        // Rotation is printed only when the object is turned, that is when w drops below 0.9999.
        if (gameObject.transform.localRotation.w < 0.9999f) text += " rotation=" + gameObject.transform.localRotation;
        UILabel label = gameObject.GetComponent<UILabel>();
        if (label != null) text += " text=\"" + label.text + "\"";
        UISprite sprite = gameObject.GetComponent<UISprite>();
        if (sprite != null) text += string.Format(CultureInfo.InvariantCulture, " sprite={0} fill={1} shown={2}", sprite.spriteName, sprite.fillAmount, sprite.enabled);
        UIButton button = gameObject.GetComponent<UIButton>();
        // normalSprite is left out while it is empty.
        if (button != null) text += " button=" + button.state + (button.normalSprite == "" ? "" : " normalSprite=" + button.normalSprite);
        Collider collider = gameObject.GetComponent<Collider>();
        if (collider != null) text += " collider=" + (collider.enabled ? "on" : "off");
        Camera camera = gameObject.GetComponent<Camera>();
        if (camera != null) text += string.Format(CultureInfo.InvariantCulture, " camera={0} size={1}", camera.enabled ? "on" : "off", camera.orthographicSize);
        ParticleSystem particles = gameObject.GetComponent<ParticleSystem>();
        if (particles != null) text += " emission=" + (particles.enableEmission ? "on" : "off");
        Renderer renderer = gameObject.GetComponent<Renderer>();
        // Scale prints only y, with up to four decimals.
        if (renderer != null) text += " renderer=" + (renderer.enabled ? "on" : "off") + " scale=" + gameObject.transform.localScale.y.ToString("0.####", CultureInfo.InvariantCulture);
        return text;
    }
}
