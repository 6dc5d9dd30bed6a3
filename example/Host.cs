// Does the engine's part for the game's scripts: builds objects as a scene would, sends them their
// messages and feeds them keys, frames and collisions, one typed command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

public class Host
{
    public GameObject current;
    public MonoBehaviour script;

    static void Main()
    {
        var host = new Host();
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(host.Run(line));
        }
    }

    /// <summary>
    /// Carries out one command and returns what the current object shows after it.
    /// </summary>
    public string Run(string line)
    {
        // Splitting drops empty entries, so extra spaces between words do no harm. The argument
        // joins every word after the first with single spaces, so "touch Some Tag" makes an object
        // tagged "Some Tag".
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var argument = string.Join(" ", words.Skip(1));
        // An empty line gives null here and falls through to default. That returns the usage line
        // without showing the object.
        switch (words.FirstOrDefault())
        {
            case "add":
                // With no second word the tag is Untagged, the same as the GameObject
                // constructor's default.
                Add(words[1], words.Length > 2 ? words[2] : "Untagged");
                break;
            case "set":
                // Only public fields are found. Text is converted with the invariant culture, so
                // 0.5 reads the same everywhere. LayerMask is handled apart because
                // Convert.ChangeType cannot build that struct from text, so it takes an integer
                // bit mask: 256 is 1 << 8, which selects layer 8.
                var field = script.GetType().GetField(words[1]);
                field.SetValue(script, field.FieldType == typeof(LayerMask)
                    ? (LayerMask)int.Parse(words[2])
                    : Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
                break;
            case "ground":
                // A ground is a bare collider at the current object's position on the given layer.
                // Physics2D.OverlapCircle finds it only when the mask has that layer's bit.
                var ground = new GameObject { layer = int.Parse(argument) };
                ground.transform.position = current.transform.position;
                ground.AddComponent<Collider2D>();
                break;
            case "key":
                // A key stays down only until the end of the next frame, which clears it.
                Input.keysDown.Add(Enum.Parse<KeyCode>(argument));
                break;
            case "frame":
                Frame(float.Parse(argument, CultureInfo.InvariantCulture));
                break;
            case "touch":
                // The other party is a new object whose tag is the argument, and its collider is
                // what OnTriggerEnter2D receives. It stays in the scene list on layer 0
                // afterwards.
                current.SendMessage("OnTriggerEnter2D", new GameObject(argument).AddComponent<Collider2D>());
                break;
            case "click":
                // Only a public method is found, and the null argument list means it must take no
                // parameters, as a button's click handler does.
                script.GetType().GetMethod(argument).Invoke(script, null);
                break;
            default:
                return "commands: add SCRIPT [TAG], set FIELD VALUE, ground LAYER, key KEY, frame SECONDS, touch TAG, click METHOD";
        }
        return Show();
    }

    void Add(string scriptName, string tag)
    {
        // Each add makes a fresh object. Earlier ones stay in the scene list, where later frames
        // still reach them.
        current = new GameObject(tag);
        // These components are in place before the script is attached, so they already exist when
        // Start is sent.
        current.AddComponent<Rigidbody2D>();
        current.AddComponent<Collider2D>();
        current.AddComponent<Animator>();
        current.AddComponent<AudioSource>();
        current.AddComponent<VideoPlayer>();
        // The type is looked up by name in the assembly that holds GameController, and the true
        // argument makes an unknown name throw instead of giving null.
        script = (MonoBehaviour)current.AddComponent(typeof(GameController).Assembly.GetType(scriptName, true));
        // The inspector's references, filled as the scene fills them.
        foreach (var field in script.GetType().GetFields())
        {
            // Each RawImage field gets its own new image, while Transform and Animator fields
            // share the object's single one. An AudioClip is named after its field, so a clip
            // field named trampa reports trampa as the sound.
            if (field.FieldType == typeof(RawImage))
                field.SetValue(script, current.AddComponent<RawImage>());
            else if (field.FieldType == typeof(Transform))
                field.SetValue(script, current.transform);
            else if (field.FieldType == typeof(AudioClip))
                field.SetValue(script, new AudioClip { name = field.Name });
            else if (field.FieldType == typeof(Animator))
                field.SetValue(script, current.GetComponent<Animator>());
        }
        // Start goes out only after the fields are filled, so it can use them.
        current.SendMessage("Start");
    }

    void Frame(float seconds)
    {
        // This is set first because every handler sent this frame reads it.
        Time.deltaTime = seconds;
        // The list is taken once. An object made during this frame's messages waits for the next
        // frame, and one destroyed mid-frame still gets the rest of this frame's messages.
        var live = GameObject.all.Where(o => o).ToList();
        foreach (var o in live)
        {
            var video = o.GetComponent<VideoPlayer>();
            // Videos advance before any script runs, so Update sees the new time: frames of 16.3
            // and then 0.05 bring it to about 16.35.
            if (video) video.time += Time.deltaTime;
        }
        // Every live object gets FixedUpdate before any gets Update, once per frame whatever its
        // length.
        foreach (var o in live) o.SendMessage("FixedUpdate");
        foreach (var o in live) o.SendMessage("Update");
        // Clearing here makes a key press last exactly one frame.
        Input.keysDown.Clear();
    }

    string Show()
    {
        // This is checked before script is read, since add sets the two together.
        if (current == null) return "no object: add SCRIPT first";
        var velocity = current.GetComponent<Rigidbody2D>().velocity;
        var audio = current.GetComponent<AudioSource>();
        var images = script.GetType().GetFields().Where(f => f.FieldType == typeof(RawImage))
            .Select(f => ((RawImage)f.GetValue(script)).uvRect.x.ToString(CultureInfo.InvariantCulture));
        // Invariant formatting keeps the decimal points as dots. Destroyed uses the bool
        // conversion, so it turns true once Destroy has been called on the object.
        return FormattableString.Invariant(
            $"scene: {SceneManager.loadedScene ?? "-"} | velocity: ({velocity.x}, {velocity.y}) | destroyed: {!current}")
            + $" | triggers: {string.Join(",", current.GetComponent<Animator>().triggers)}"
            + $" | sound: {(audio.isPlaying ? "playing " + audio.clip?.name : "off")} | quit: {Application.hasQuit}"
            + (images.Any() ? " | uvRect.x: " + string.Join(" ", images) : "");
    }
}
