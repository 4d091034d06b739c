/*
 * Tests build a RawImage and the sheet on a 2 by 2 grid, enable the sheet last, then call Update
 * by hand and read each cell from uvRect.
 */
using evmevo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RawImageAnimatedTextureTests
{
    private RawImage _image;
    private RawImageAnimatedTexture _sheet;

    public RawImageAnimatedTextureTests()
    {
        var go = new GameObject();
        _image = go.AddComponent<RawImage>();
        _sheet = go.AddComponent<RawImageAnimatedTexture>();
        _sheet.Texture = new Texture();
        _sheet.Material = new Material();
        _sheet.Columns = _sheet.Rows = 2;
        Time.deltaTime = 0.1f;
        _sheet.enabled = true;
    }

    /// <summary>
    /// Cells cover half the texture each way, and in UV space y 0.5 is the upper row, so the first
    /// cell is (0, 0.5).
    /// </summary>
    private void Shows(float x, float y)
    {
        Assert.Equal(new Rect(x, y, 0.5f, 0.5f), _image.uvRect);
    }

    [Fact]
    public void PlaysLoopsAndStartsOver()
    {
        Assert.True(_image.enabled);
        Assert.Same(_sheet.Texture, _image.texture);
        Assert.Same(_sheet.Material, _image.material);
        Shows(0, 0.5f);
        _sheet.Update();
        _sheet.Update();
        _sheet.Update();
        Shows(0.5f, 0);
        _sheet.Update();
        Shows(0, 0.5f);

        _sheet.Update();
        _sheet.enabled = false;
        _sheet.enabled = true;
        // Re-enabling restarts at the first cell, so this step lands on (0.5, 0.5) again rather
        // than moving on to (0, 0).
        _sheet.Update();
        Shows(0.5f, 0.5f);
    }

    [Fact]
    public void WaitsWhileUnseenAndNeedsNoImage()
    {
        _image.color.a = 0;
        _sheet.Update();
        _image.color.a = 1;
        _image.enabled = false;
        _sheet.Update();
        // Neither a transparent nor a disabled image advanced the frame.
        Shows(0, 0.5f);
        _image.enabled = true;
        _sheet.Update();
        Shows(0.5f, 0.5f);

        var bare = new GameObject().AddComponent<RawImageAnimatedTexture>();
        bare.enabled = true;
        bare.Update();
    }
}
