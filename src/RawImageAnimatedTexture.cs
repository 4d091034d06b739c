/*
 * Lets a base class read and change a Unity RawImage on the same GameObject through delegate
 * callbacks. On enable it caches the RawImage, adds each accessor to the matching base callback,
 * then calls InitializeBase. On disable it removes the same handlers and calls UnInitializeBase.
 */
using UnityEngine;
using UnityEngine.UI;

namespace evmevo
{
    /// <summary>
    /// RequireComponent makes Unity add a RawImage when this component is added, so the
    /// GetComponent lookup in OnEnable normally finds one.
    /// </summary>
    [RequireComponent(typeof(RawImage))]
    public class RawImageAnimatedTexture : RawImageAnimatedTextureBase
    {
        private RawImage _rawImage;
        
        public void OnEnable()
        {
            _rawImage = GetComponent<RawImage>();
            // Subscribing before InitializeBase means the callbacks are already attached if
            // initialization invokes them.
            RawImagePresentCallback += RawImagePresent;
            GetRawImageColorACallback += GetRawImageColorA;
            GetRawImageUVRectCallback += GetRawImageUVRect;
            SetRawImageUVRectCallback += SetRawImageUVRect;
            GetRawImageEnabledCallback += GetRawImageEnabled;
            SetRawImageEnabledCallback += SetRawImageEnabled;
            SetRawImageTextureCallback += SetRawImageTexture;
            GetRawImageMaterialCallback += GetRawImageMaterial;
            SetRawImageMaterialCallback += SetRawImageMaterial;
            RawImageComponentPresentAndEnabledCallback += RawImageComponentPresentAndEnabled;
            
            InitializeBase();
        }

        private void OnDisable()
        {
            // Removing the same method groups added in OnEnable keeps repeated enable and disable
            // cycles from stacking duplicate handlers.
            RawImagePresentCallback -= RawImagePresent;
            GetRawImageColorACallback -= GetRawImageColorA;
            GetRawImageUVRectCallback -= GetRawImageUVRect;
            SetRawImageUVRectCallback -= SetRawImageUVRect;
            GetRawImageEnabledCallback -= GetRawImageEnabled;
            SetRawImageEnabledCallback -= SetRawImageEnabled;
            SetRawImageTextureCallback -= SetRawImageTexture;
            GetRawImageMaterialCallback -= GetRawImageMaterial;
            SetRawImageMaterialCallback -= SetRawImageMaterial;
            RawImageComponentPresentAndEnabledCallback -= RawImageComponentPresentAndEnabled;
            
            UnInitializeBase();
        }

        #region RawImage

        private bool RawImageComponentPresentAndEnabled()
        { 
            // Checking null first returns false for a missing component instead of throwing;
            // Unity's overloaded comparison also treats a destroyed RawImage as null.
            return null != _rawImage && _rawImage.enabled;
        }

        private void SetRawImageEnabled(bool enabled)
        {
            // Unlike the presence checks, this and the other accessors dereference _rawImage
            // without a null check.
            _rawImage.enabled = enabled;
        }

        private bool GetRawImageEnabled()
        {
            return _rawImage.enabled;
        }

        private Rect GetRawImageUVRect()
        {
            return _rawImage.uvRect;
        }
        
        private void SetRawImageUVRect(Rect r)
        {
            _rawImage.uvRect = r;
        }
        
        private void SetRawImageTexture(Texture t)
        {
            _rawImage.texture = t;    
        }

        private bool RawImagePresent()
        {
            return null != _rawImage;
        }

        private Material GetRawImageMaterial()
        {
            return _rawImage.material;
        }

        private float GetRawImageColorA()
        {
            // Only the alpha channel of the tint color is returned.
            return _rawImage.color.a;
        }

        private void SetRawImageMaterial(Material m)
        {
            _rawImage.material = m;
        }
        
        #endregion
    }
}
