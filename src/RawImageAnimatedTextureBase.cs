/*
 * Plays a grid of frames by moving the image's visible UV rectangle as time passes. The base never
 * touches an image itself: a derived class wires each protected event to one, and since the events
 * are invoked directly, all need handlers before these methods run. InitializeBase assigns texture
 * and material, enables the image and shows frame 0; Update advances a clock and picks the frame;
 * UnInitializeBase resets the clock.
 */
using UnityEngine;

namespace evmevo
{
    /// <summary>Plays a sheet of frames on the RawImage that the derived class hooks in.</summary>
    public abstract class RawImageAnimatedTextureBase : MonoBehaviour
    {
        public Texture Texture;
        public Material Material;
        public int Columns = 1;
        public int Rows = 1;
        public float FramesPerSecond = 10;
        private float _time;

        protected event Func<bool> RawImagePresentCallback;
        protected event Func<float> GetRawImageColorACallback;
        protected event Func<Rect> GetRawImageUVRectCallback;
        protected event Action<Rect> SetRawImageUVRectCallback;
        protected event Func<bool> GetRawImageEnabledCallback;
        protected event Action<bool> SetRawImageEnabledCallback;
        protected event Action<Texture> SetRawImageTextureCallback;
        protected event Func<Material> GetRawImageMaterialCallback;
        protected event Action<Material> SetRawImageMaterialCallback;
        protected event Func<bool> RawImageComponentPresentAndEnabledCallback;

        protected void InitializeBase()
        {
            // With no image, nothing is assigned and no frame is shown.
            if (!RawImagePresentCallback())
            {
                return;
            }
            SetRawImageTextureCallback(Texture);
            // A null Material keeps the image's own material.
            if (null != Material && Material != GetRawImageMaterialCallback())
            {
                SetRawImageMaterialCallback(Material);
            }
            if (!GetRawImageEnabledCallback())
            {
                SetRawImageEnabledCallback(true);
            }
            ShowFrame(0);
        }

        protected void UnInitializeBase()
        {
            // So the next enable starts from the first frame.
            _time = 0;
        }

        public void Update()
        {
            // An unseen image waits rather than run on.
            if (RawImageComponentPresentAndEnabledCallback() && GetRawImageColorACallback() > 0)
            {
                _time += Time.deltaTime;
                // At 10 frames per second on a 2 by 2 sheet, 0.35 seconds gives 3.5, truncated to
                // frame 3; the modulo makes playback loop.
                ShowFrame((int)(_time * FramesPerSecond) % (Columns * Rows));
            }
        }

        /// <summary>
        /// For 2 columns and 2 rows, frame 1 gives x 0.5, y 1 - 1/2 = 0.5 and size 0.5 by 0.5, the
        /// top right cell.
        /// </summary>
        private void ShowFrame(int n)
        {
            // Frames run row by row from the top; UV origin is bottom left.
            var r = new Rect(n % Columns / (float)Columns, 1 - (n / Columns + 1) / (float)Rows, 1f / Columns, 1f / Rows);
            // Writes only on change, so a repeated frame leaves the image untouched.
            if (r != GetRawImageUVRectCallback())
            {
                SetRawImageUVRectCallback(r);
            }
        }
    }
}
