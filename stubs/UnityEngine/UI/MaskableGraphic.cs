// Stand-in of Unity's UnityEngine.UI.MaskableGraphic: a Graphic that masks can clip.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public abstract class MaskableGraphic : Graphic
    {
        [Serializable]
        public class CullStateChangedEvent : UnityEvent<bool> { }

        [SerializeField] private CullStateChangedEvent m_OnCullStateChanged = new CullStateChangedEvent();

        /// <summary>
        /// Returns baseMaterial as is; Unity's swaps in a stencil material under a Mask.
        /// </summary>
        public virtual Material GetModifiedMaterial(Material baseMaterial) { return baseMaterial; }

        public virtual void RecalculateClipping() { }
        public virtual void RecalculateMasking() { }
    }
}
