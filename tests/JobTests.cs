// One test a job of the game's scripts, each run through example/'s Host as a user runs it, then the
// branches that the jobs rest on.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene with Host commands and then reads engine state directly. xUnit makes
/// a new instance, and so a new Host, for every test.
/// </summary>
public class JobTests
{
    readonly Host host = new Host();

    /// <summary>
    /// This runs before every test and resets the static state a previous test may have left.
    /// Time.deltaTime is not reset, but every frame command sets it.
    /// </summary>
    public JobTests()
    {
        GameObject.all.Clear();
        Input.keysDown.Clear();
        SceneManager.loadedScene = null;
        Application.hasQuit = false;
    }

    /// <summary>
    /// This reads the current object's body, so it needs an add first.
    /// </summary>
    Vector2 Velocity => host.current.GetComponent<Rigidbody2D>().velocity;

    /// <summary>
    /// Run's replies are ignored; the tests check state instead.
    /// </summary>
    void Run(params string[] commands)
    {
        foreach (var command in commands) host.Run(command);
    }

    [Fact]
    public void MenuAndStoryButtonsLoadTheirScenesAndEsitQuits()
    {
        Run("add GameController");
        // Most buttons ask for the scene of their own name. RodearBosque and Juego2 map to
        // Platform and Platform 2.
        foreach (var (button, scene) in new[] { ("Bosque", "Bosque"), ("Credits", "Credits"), ("Menu", "Menu"),
            ("Dead1", "Dead1"), ("Huir1", "Huir1"), ("VolverBosque", "VolverBosque"), ("Bosque2", "Bosque2"),
            ("RodearBosque", "Platform"), ("Juego2", "Platform 2") })
        {
            Run("click " + button);
            Assert.Equal(scene, SceneManager.loadedScene);
        }
        // This is checked before Esit, so the quit is known to come from that click alone.
        Assert.False(Application.hasQuit);
        Run("click Esit");
        Assert.True(Application.hasQuit);
    }

    [Theory]
    [InlineData("Dead1")]
    [InlineData("Dead2")]
    public void SpaceAfterDeathReturnsToMenu(string death)
    {
        // The key is set before the frame because each frame clears keys at its end.
        Run("add GameController", "click " + death, "key Space", "frame 0.02");
        Assert.Equal("Menu", SceneManager.loadedScene);
    }

    [Fact]
    public void SpaceWithNoDeathDoesNothing()
    {
        // With no death click, Space asks for no scene. The constructor's null reset is what makes
        // this checkable.
        Run("add GameController", "key Space", "frame 0.02");
        Assert.Null(SceneManager.loadedScene);
    }

    [Fact]
    public void IntroDriftsLeftAndReturnsToMenuAtTheDestroyer()
    {
        Run("add Intro");
        // Start alone sets the drift, before any frame runs.
        Assert.Equal(-19.4f, Velocity.x);
        Run("touch Destroyer");
        Assert.Equal("Menu", SceneManager.loadedScene);
    }

    [Fact]
    public void MovieQuitsAtItsEndNotBefore()
    {
        // After 16.3 seconds the movie has not quit; the next 0.05 brings it to about 16.35 and it
        // quits.
        Run("add Movie", "frame 16.3");
        Assert.False(Application.hasQuit);
        Run("frame 0.05");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void PlayerJumpsFromTheGround()
    {
        // A mask of 256 selects layer 8 alone, so the ground on layer 8 is found. The second word
        // of add gives the Player tag.
        Run("add PlayerController Player", "set alturaSalto 7", "set layerSuelo 256", "ground 8");
        // Sideways speed is set by hand to show the jump keeps it: x stays 3 while y becomes the
        // alturaSalto of 7.
        host.current.GetComponent<Rigidbody2D>().velocity = new Vector2(3f, 0f);
        Run("key Space", "frame 0.02");
        Assert.Equal((3f, 7f), (Velocity.x, Velocity.y));
        Assert.Equal(new[] { "Jump" }, host.current.GetComponent<Animator>().triggers);
    }

    [Fact]
    public void PlayerDoesNotJumpOffTheGroundLayer()
    {
        // The ground is on layer 9, whose bit 512 is not in the mask, so no ground is found and
        // neither a jump nor a trigger follows.
        Run("add PlayerController Player", "set alturaSalto 7", "set layerSuelo 256", "ground 9", "key Space", "frame 0.02");
        Assert.Equal(0f, Velocity.y);
        Assert.Empty(host.current.GetComponent<Animator>().triggers);
    }

    [Fact]
    public void PlayerPlaysItsSoundOnATrap()
    {
        Run("add PlayerController Player", "touch Cepo");
        Assert.True(host.current.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void EnemyFromTheRightMovesLeftAndHitsByTag()
    {
        Run("add EnemyController");
        Assert.Equal(-19.4f, Velocity.x);
        Run("touch Player");
        Assert.Equal("Dead2", SceneManager.loadedScene);
        Run("touch Final");
        Assert.Equal("Credits", SceneManager.loadedScene);
        Run("touch Destroyer");
        // A Destroyer touch destroys the object, which the bool conversion then reports as false.
        Assert.False(host.current);
    }

    [Fact]
    public void EnemyFromTheLeftMovesRightAndKillsOnlyPlayer2()
    {
        // Touching Player first shows that this enemy ignores that tag and asks for no scene.
        Run("add EnemyController2", "touch Player");
        Assert.Equal(19.4f, Velocity.x);
        Assert.Null(SceneManager.loadedScene);
        Run("touch Player2");
        Assert.Equal("Dead1", SceneManager.loadedScene);
        Run("touch Destroyer");
        Assert.False(host.current);
    }

    [Theory]
    [InlineData("LvlManager", 0.010f)]
    [InlineData("LvlManager2", 0.035f)]
    public void ParallaxMovesEachBackgroundByItsFactor(string manager, float firstFactor)
    {
        Run("add " + manager, "frame 0.5", "frame 0.5");
        // Only the first background's factor differs between the two managers.
        var factors = new[] { firstFactor, 0.050f, 0.070f, 0.150f, 0.650f, 0.500f };
        var images = new[] { "fons_1", "fons_2", "fons_3", "fons_4", "fons_6", "fons_7" };
        for (var i = 0; i < images.Length; i++)
        {
            var image = (RawImage)host.script.GetType().GetField(images[i]).GetValue(host.script);
            // The expected x is 2 × 0.02 × 0.5 × factor. For fons_3 that is 2 × 0.02 × 0.5 × 0.070
            // = 0.0014, compared to six decimals.
            Assert.Equal(2 * 0.02f * 0.5f * factors[i], image.uvRect.x, 6);
        }
    }

    [Fact]
    public void BearTurnsRightWithTrapSoundOnACepo()
    {
        // The field is set after add's Start, so the -1 read next is the starting speed, and the 2
        // shows up only after the trap.
        Run("add OsoController", "set velocity2 2");
        Assert.Equal(-1f, Velocity.x);
        Run("touch Cepo");
        Assert.Equal(2f, Velocity.x);
        Assert.Equal(new[] { "Cepo" }, host.current.GetComponent<Animator>().triggers);
        var audio = host.current.GetComponent<AudioSource>();
        Assert.True(audio.isPlaying);
        // The name comes from add naming each AudioClip after its field.
        Assert.Equal("trampa", audio.clip.name);
    }

    [Fact]
    public void FinishMarkerLoadsPlatform1AtTheDestroyer()
    {
        Run("add Meta2", "touch Destroyer");
        // The touch alone is enough here; no frame is run.
        Assert.Equal("Platform 1", SceneManager.loadedScene);
    }

    [Fact]
    public void MovingFinishLineDecidesTheRace()
    {
        Run("add MetaFinal");
        Assert.Equal(-3.25f, Velocity.x);
        Run("touch Player");
        Assert.Equal("Bosque2", SceneManager.loadedScene);
        // The same object can still be touched after a scene load, since loading only records the
        // name; Lobos then asks for Credits instead.
        Run("touch Lobos");
        Assert.Equal("Credits", SceneManager.loadedScene);
    }
}
