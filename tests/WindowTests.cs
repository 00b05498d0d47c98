using System;
using System.IO;
using System.Linq;
using Xunit;

// GL calls reach a context only on the thread it is current on, so every test runs on one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

/// <summary>
/// The program's window and scene, set up once the way Main does before its main loop.
/// </summary>
public class Window
{
    public readonly int Thread = Environment.CurrentManagedThreadId;

    public Window()
    {
        // Runs only init, as Main does before glutMainLoop, which would not return. It runs once,
        // since it opens a window and allocates the trees.
        Module.init();
    }
}

public unsafe class WindowTests : IClassFixture<Window>
{
    const int DOWN = 103;

    public WindowTests(Window window)
    {
        // The GL context is current only on the fixture's thread.
        Assert.Equal(window.Thread, Environment.CurrentManagedThreadId);
        // The window and the statics are shared by every test in the class, so each test starts
        // again from the start position.
        Module.eyeX = 0;
        Module.eyeY = 15;
        Module.eyeZ = 500;
        Module.lookY = 0;
        Module.heading = 0;
        Module.cameraType = 0;
        Module.fovy = 45;
        Module.wireframe = false;
        Module.billboard = false;
        // Restores the 640 by 480 aspect after the zoom test's 800 by 600.
        Module.reshape(640, 480);
        // Applies yaw(0), which sets lookX and lookZ back from the reset heading.
        Module.display();
    }

    /// <summary>
    /// The frame that drawScene leaves in the back buffer, as RGBA bytes from the bottom row up.
    /// </summary>
    static byte[] Frame()
    {
        // drawScene alone neither moves the camera nor swaps, so the frame read back is the one
        // just drawn into the back buffer.
        Module.drawScene();
        byte[] pixels = new byte[640 * 480 * 4];
        fixed (byte* data = pixels)
        {
            Module.glReadPixels(0, 0, 640, 480, 0x1908, 0x1401, data);
        }
        return pixels;
    }

    static bool Green(byte[] pixels, int offset) => pixels[offset + 1] > pixels[offset] && pixels[offset + 1] > pixels[offset + 2];

    [Fact]
    public void StartShowsTheGroundTheSkyAndTheTrees()
    {
        byte[] pixels = Frame();
        // Offset 320 * 4 is the middle of the bottom row, which falls on the ground.
        Assert.True(Green(pixels, 320 * 4));
        int sky = (479 * 640 + 320) * 4;
        Assert.True(pixels[sky + 2] > pixels[sky] && pixels[sky + 2] > pixels[sky + 1]);
        // Pure white texels come from the tree image.
        Assert.Contains(pixels.Chunk(4), p => p[0] == 255 && p[1] == 255 && p[2] == 255);
    }

    [Fact]
    public void HeldKeysWalkTurnAndPitchUntilReleased()
    {
        Module.keyboard((byte)'w', 0, 0);
        // A press takes one 5-unit step at once, and each display takes another.
        Assert.Equal(495, Module.eyeZ, 3);
        Module.display();
        Assert.Equal(490, Module.eyeZ, 3);
        Module.keyboardUp((byte)'w', 0, 0);
        Assert.Equal(0, Module.walkDelta);
        Assert.Equal(490, Module.eyeZ, 3);

        Module.keyboard((byte)'d', 0, 0);
        Module.display();
        Module.keyboardUp((byte)'d', 0, 0);
        // The press and the display each add 0.05.
        Assert.Equal(0.1f, Module.heading, 5);
        Assert.Equal(MathF.Sin(0.1f), Module.lookX, 5);
        Module.keyboard((byte)'a', 0, 0);
        Module.keyboardUp((byte)'a', 0, 0);
        Assert.Equal(0.05f, Module.heading, 5);

        Module.keyboard((byte)'r', 0, 0);
        Module.keyboardUp((byte)'r', 0, 0);
        Assert.Equal(0.05f, Module.lookY, 5);
        Module.keyboard((byte)'f', 0, 0);
        Module.keyboardUp((byte)'f', 0, 0);
        Assert.Equal(0, Module.lookY, 5);
    }

    [Fact]
    public void SpaceAndTheDownArrowFlyOnlyInCameraType2()
    {
        Module.keyboard((byte)' ', 0, 0);
        Module.keyboardUp((byte)' ', 0, 0);
        // Camera type 0 ignores flying.
        Assert.Equal(15, Module.eyeY);

        Module.keyboard((byte)'2', 0, 0);
        Module.keyboard((byte)' ', 0, 0);
        // '2' switches to the flying camera, where each step is 5.
        Assert.Equal(20, Module.eyeY);
        Module.keyboardUp((byte)' ', 0, 0);
        Assert.Equal(0, Module.flyDelta);

        Module.special(DOWN, 0, 0);
        Assert.Equal(-5, Module.flyDelta);
        Assert.Equal(15, Module.eyeY);
        Module.specialUp(DOWN, 0, 0);
        Assert.Equal(0, Module.flyDelta);
        Assert.Equal(15, Module.eyeY);
    }

    [Fact]
    public void ZoomStaysWithinItsBoundsAndResizeKeepsTheAspect()
    {
        for (int i = 0; i < 100; i++)
        {
            Module.keyboard((byte)'z', 0, 0);
        }
        Assert.InRange(Module.fovy, 177, 179);
        for (int i = 0; i < 100; i++)
        {
            Module.keyboard((byte)'x', 0, 0);
        }
        Assert.InRange(Module.fovy, 1, 3);

        Module.reshape(800, 600);
        Assert.Equal(800f / 600, Module.aspect, 5);
        Module.reshape(800, 0);
        // A height of 0 is taken as 1.
        Assert.Equal(800, Module.aspect);
    }

    [Fact]
    public void PressesToggleWireframeAndBillboardAndReleasesDoNot()
    {
        // State 0 is a press and toggles; state 1 is a release and does not. Button 0 toggles
        // wireframe and button 2 billboard.
        Module.mouse(0, 0, 0, 0);
        Module.mouse(0, 1, 0, 0);
        Assert.True(Module.wireframe);
        Module.mouse(0, 0, 0, 0);
        Assert.False(Module.wireframe);

        Module.mouse(2, 0, 0, 0);
        Module.mouse(2, 1, 0, 0);
        Assert.True(Module.billboard);
        Module.mouse(2, 0, 0, 0);
        Assert.False(Module.billboard);
    }

    [Fact]
    public void WireframeDrawsOutlinesAndBillboardsTurnTheTrees()
    {
        byte[] solid = Frame();
        Module.wireframe = true;
        // Outlines leave the bottom middle pixel not green.
        Assert.False(Green(Frame(), 320 * 4));

        Module.wireframe = false;
        Module.billboard = true;
        byte[] turned = Frame();
        Assert.NotEqual(solid, turned);
        Assert.True(Green(turned, 320 * 4));
    }

    [Fact]
    public void PSavesTheShownFrameAsTheNextFileOfTheSeries()
    {
        // Removed first so that an old file can't satisfy the check; File.Delete ignores missing
        // files.
        File.Delete("screen0.tga");
        File.Delete("screen1.tga");
        Module.keyboard((byte)'p', 0, 0);
        Module.keyboard((byte)'p', 0, 0);
        Assert.True(File.Exists("screen1.tga"));

        tgaInfo* info = TgaTests.Load("screen0.tga");
        Assert.Equal(1, info->status);
        Assert.Equal(2, info->type);
        Assert.Equal(32, info->pixelDepth);
        Assert.Equal(640, info->width);
        Assert.Equal(480, info->height);
        byte[] pixels = new ReadOnlySpan<byte>(info->imageData, 640 * 480 * 4).ToArray();
        // The camera hasn't moved, so redrawing gives the same frame that was saved.
        Assert.Equal(Frame(), pixels);
        Module.tgaDestroy(info);
    }
}
