#:project src/evmevo.csproj
using UnityEngine;
using UnityEngine.UI;
using evmevo;

// The engine's part for one object: one Update a frame.
var go = new GameObject();
var image = go.AddComponent<RawImage>();
var sheet = go.AddComponent<RawImageAnimatedTexture>();
sheet.Columns = int.Parse(args[0]);
sheet.Rows = int.Parse(args[1]);
sheet.enabled = true;
Time.deltaTime = 0.1f;
for (int i = 0; i <= sheet.Columns * sheet.Rows; i++)
{
    Console.WriteLine(image.uvRect);
    sheet.Update();
}
