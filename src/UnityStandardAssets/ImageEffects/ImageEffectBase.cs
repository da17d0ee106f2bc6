/*
 * Base for camera image effects. Start disables the component when the platform lacks image-effect
 * support or the shader is missing or unsupported. Subclasses get a material built from shader on
 * first access, and OnDisable destroys it, so the next access builds a new one.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    [RequireComponent(typeof(Camera))]
    [AddComponentMenu("")]

    public class ImageEffectBase : MonoBehaviour
    {
        public Shader shader;
        private Material m_Material;
        protected virtual void Start()
        {
            if (!SystemInfo.supportsImageEffects)
            {
                enabled = false;
                return;
            }

            if (!shader || !shader.isSupported)
                enabled = false;
        }

        protected Material material
        {
            get
            {
                if (m_Material == null)
                {
                    m_Material = new Material(shader);
                    // HideAndDontSave keeps this runtime material out of the hierarchy and out of
                    // the saved scene, so OnDisable has to destroy it explicitly.
                    m_Material.hideFlags = HideFlags.HideAndDontSave;
                }
                return m_Material;
            }
        }

        protected virtual void OnDisable()
        {
            if (m_Material)
            {
                DestroyImmediate(m_Material);
            }
        }
    }
}
