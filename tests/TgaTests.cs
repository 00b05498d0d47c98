using System.IO;
using Xunit;

public unsafe class TgaTests
{
    internal static tgaInfo* Load(string path)
    {
        fixed (byte* name = System.Text.Encoding.ASCII.GetBytes(path + "\0"))
        {
            return Module.tgaLoad((sbyte*)name);
        }
    }

    [Fact]
    public void LoadsTheShippedTreeImage()
    {
        tgaInfo* info = Load(System.AppContext.BaseDirectory + "tree.tga");
        Assert.Equal(1, info->status);
        Assert.Equal(2, info->type);
        Assert.Equal(32, info->pixelDepth);
        Assert.Equal(4, info->width);
        Assert.Equal(4, info->height);
        // The first pixel is opaque white, the colour the window tests look for among the tree
        // texels.
        Assert.Equal(new byte[] { 255, 255, 255, 255 }, new System.ReadOnlySpan<byte>(info->imageData, 4).ToArray());
        Module.tgaDestroy(info);
        // tgaDestroy must accept null.
        Module.tgaDestroy(null);
    }

    [Fact]
    public void LoadSwapsBlueAndRedAndRejectsWhatItCannotRead()
    {
        string path = Path.GetTempFileName();
        // One 24-bit pixel, blue 1, green 2, red 3.
        byte[] header = { 0, 0, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1, 0, 1, 0, 24, 0 };
        File.WriteAllBytes(path, [.. header, 1, 2, 3]);
        tgaInfo* info = Load(path);
        Assert.Equal(1, info->status);
        // Blue and red are swapped, so imageData ends up in RGB order.
        Assert.Equal(new byte[] { 3, 2, 1 }, new System.ReadOnlySpan<byte>(info->imageData, 3).ToArray());
        Module.tgaDestroy(info);

        // -1: the file can't be opened; -2: too short, or not uncompressed true colour.
        Assert.Equal(-1, Load(path + ".missing")->status);
        // Only two of the pixel's three bytes are written, so the file is too short.
        File.WriteAllBytes(path, [.. header, 1, 2]);
        Assert.Equal(-2, Load(path)->status);
        // Only the third header byte changes, and the pixel is whole again, so the -2 comes from
        // the header alone.
        header[2] = 10;
        File.WriteAllBytes(path, [.. header, 1, 2, 3]);
        Assert.Equal(-2, Load(path)->status);
        File.Delete(path);
    }
}
