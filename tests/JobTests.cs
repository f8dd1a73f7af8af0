/*
 * Each test gets a fresh Level, because xUnit builds a new instance per test and the constructor
 * clears GameObject.all; the test then drives frames with Step and checks the changed status
 * lines. Play joins those lines with newlines, so Contains matches part of any changed line and an
 * empty string means nothing changed. Statics such as Time.deltaTime, Application.quitAsked and
 * SceneManager.sceneAsked are not reset by Level.
 */
using UnityEngine;
using Xunit;

// One class: the tests share the one scene, one at a time.
public class JobTests
{
    Level level = new Level();

    string Play(string line) => string.Join("\n", level.Step(line));

    [Fact]
    public void Walk()
    {
        Play("Mouse_X=9 Space");
        var body = level.player.GetComponent<Rigidbody>();
        body.angularVelocity = new Vector3(1, 2, 3);
        // deltaTime is static, so it is restored before the asserts, since a failing assert throws
        // and would skip a later restore.
        Time.deltaTime = 0.01f;
        var printed = Play("Vertical=1 Horizontal=-1");
        Time.deltaTime = 0.02f;
        Assert.Contains("velocity (50, 6, 50)", printed);
        Assert.Equal("(0, 0, 0)", body.angularVelocity.ToString());
    }

    [Fact]
    public void Look()
    {
        // Pitch is kept between 0 and 360, so -10 degrees prints as 350; yaw 90 with pitch 350
        // turns the camera's forward to (cos 10°, sin 10°, 0), about (0.98, 0.17, 0).
        Assert.Contains("yaw 90 pitch 350", Play("Mouse_X=9 Mouse_Y=1"));
        Assert.Equal("(0.98, 0.17, 0)", level.camera.transform.forward.ToString());
        Assert.Contains("yaw 90 pitch 310", Play("Mouse_Y=9"));
    }

    [Fact]
    public void Jump()
    {
        Assert.Contains("velocity (0, 6, 0)", Play("Space"));
        level.player.transform.position = new Vector3(0, 10, 0);
        Assert.Contains("velocity (0, 6, 0)", Play("Space"));
    }

    [Fact]
    public void CarryCube()
    {
        Assert.Contains("held True kinematic True", Play("E"));
        // The held cube is 3 units ahead of the camera on the player's vertical axis; a 10 degree
        // yaw swings it to (3·sin 10°, 1.6, 3·cos 10°), about (0.52, 1.6, 2.95).
        Assert.Contains("cube: at (0.52, 1.6, 2.95) held True", Play("Mouse_X=1"));
        Assert.Contains("held False kinematic False", Play("up:E"));
    }

    [Fact]
    public void PlacePortals()
    {
        // The test expects clicks facing +z to print nothing; after turning to +x, both portals
        // land on the wall's near face at x 9.5 (centre 10, width 1), at camera height.
        Assert.Equal("", Play("mouse:0 mouse:1"));
        Play("Mouse_X=9");
        var printed = Play("mouse:0 mouse:1");
        Assert.Contains("portal1: at (9.5, 1.6, 0) angles (0, 90, 0)", printed);
        Assert.Contains("portal2: at (9.5, 1.6, 0) angles (0, 90, 0)", printed);
    }

    [Fact]
    public void PauseMenu()
    {
        Assert.Contains("pause True options1 True options2 True cursor True", Play("Q"));
        Assert.Contains("pause False options1 True options2 True cursor False", Play("Q"));
    }

    [Fact]
    public void PortalTravel()
    {
        Assert.Equal("", Play("enter:portal1:cube"));
        Assert.Contains("player: at (-30, 0, -3) yaw 180", Play("enter:portal1:player"));
    }

    [Fact]
    public void DeathZone()
    {
        Assert.Equal("", Play("enter:death:cube"));
        Assert.Contains("player: at (0, 1, -5)", Play("enter:death:player"));
    }

    [Fact]
    public void PressureButton()
    {
        Assert.Equal("", Play("enter:button:player"));
        Assert.Contains("button: B True open True", Play("enter:button:cube"));
        Assert.Contains("button: B False open False", Play("exit:button:cube"));
    }

    [Fact]
    public void Door()
    {
        Assert.Contains("door: open True can True", Play("enter:button:cube"));
        Assert.Contains("door: open False can False", Play("exit:button:cube"));
    }

    [Fact]
    public void Lift()
    {
        Assert.Contains("elevator: ele True", Play("enter:button:cube"));
        Assert.DoesNotContain("elevator", Play("exit:button:cube"));
    }

    [Fact]
    public void LoadScenes()
    {
        Assert.Contains("scene: Game", Play("click:StartGame"));
        Assert.Contains("scene: Menu", Play("click:ToMenu"));
    }

    [Fact]
    public void OptionsPanels()
    {
        Assert.Contains("options1 False options2 True", Play("click:Options1"));
        Assert.Contains("options1 False options2 False", Play("click:Options2"));
    }

    [Fact]
    public void MouseSensitivity()
    {
        Assert.Contains("sensitivity 510", Play("click:SensPlus"));
        Assert.Contains("sensitivity 490", Play("click:SensMinus click:SensMinus"));
    }

    [Fact]
    public void Quit()
    {
        var output = new StringWriter();
        // Run builds its own Level; ExitGame quits during the first line, so Q is never read and
        // only that one frame's changes are printed.
        Level.Run(new StringReader("click:ExitGame\nQ"), output);
        Assert.Equal("scene: none quit: True" + Environment.NewLine, output.ToString());
    }
}
