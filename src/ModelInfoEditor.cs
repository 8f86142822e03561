/*
 * Per-character data component holding serialized model entries, animation names with URLs,
 * materials and bone names. It also controls a role shadow and DynamicBone components at runtime.
 * Shadow state flows through the bEnableRoleShadow property into resetRoleShadow, which creates
 * the SandyRoleShadow on first use and applies the stored light angles. Once unparented for more
 * than 60 frames, it destroys itself.
 */
using System;
using UnityEngine;

    /// <summary>
    /// 挂载在角色上
    /// </summary>
    public class ModelInfoEditor : MonoBehaviour
    {
        [SerializeField] public ModelInfo[] modelInfos;
        [SerializeField] public animInfo[] animInfos;
        [SerializeField] public Material[] materials;

        public string headBone;
        public string leftHandBone;
        public string rightHandBone;
        public string xiongBone;
        public string weaponBone;
        public string weaponBone2;
        public string leftFoot;
        public string rightFoot;
        public int update_n = 0;
        public GameObject[] visibleObject;

        public float eulerAngleX = 50f;
        public float eulerAngleY = 45f;
        public float eulerAngleZ = 0.0f;

        public bool _bEnableRoleShadow = false;
        public SandyRoleShadow m_SandyRoleShadow = null;
        private DynamicBone[]   m_DynamicBone = null;

        [System.Serializable]
        public class ModelInfo
        {
            public string name;
            public int hitPoint;
        }

        [System.Serializable]
        public class animInfo
        {
            public string name;
            public string url;
        }


        /// <summary>
        /// After more than 60 frames, an instance without a parent destroys itself.
        /// </summary>
        public void Update()
        {
            if (update_n > 60)
            {
                if (this.transform.parent == null)
                {
                    GameObject.Destroy(this.gameObject);
                }
            }
            update_n++;
        }

        /// <summary>
        /// Setting the same value does nothing; a change re-runs resetRoleShadow.
        /// </summary>
        public bool bEnableRoleShadow
        {
            get
            {
                return _bEnableRoleShadow;
            }
            set
            {
                if (_bEnableRoleShadow == value)
                {
                    return;
                }

                _bEnableRoleShadow = value;
                resetRoleShadow();
            }
        }

        /// <summary>
        /// Clamps x to 0..90 and y to 0..360 before storing, e.g. 120 and -10 become 90 and 0; z is
        /// stored unchanged. The stored values are also used by a shadow created later.
        /// </summary>
        public void setShadowLightDir(float x, float y, float z)
        {
            if (x > 90) x = 90;
            if (x < 0) x = 0;
            if (y > 360) y = 360;
            if (y < 0) y = 0;

            eulerAngleX = x;
            eulerAngleY = y;
            eulerAngleZ = z;

            if (m_SandyRoleShadow != null)
            {
                m_SandyRoleShadow.setShadowLightDir(eulerAngleX, eulerAngleY, eulerAngleZ);
            }
        }

        /// <summary>
        /// Enabling requires a child named body holding a SkinnedMeshRenderer, plus a parent
        /// transform that is asserted to carry GameObjectProxy; the shadow component is added only
        /// once. Disabling just clears enableShadow and keeps the component.
        /// </summary>
        public void resetRoleShadow()
        {
            if(bEnableRoleShadow)
            {
                if(m_SandyRoleShadow == null)
                {
                    Transform bodyTrans = this.transform.Find("body");
                    SkinnedMeshRenderer skinnedMeshRenderer = bodyTrans.GetComponentInChildren<SkinnedMeshRenderer>();
                    m_SandyRoleShadow = skinnedMeshRenderer.gameObject.AddComponent<SandyRoleShadow>();
                    GameObjectProxy ObjectProxy = this.transform.parent.GetComponent<GameObjectProxy>() ;
                    SandyDebug.Assert(ObjectProxy != null, "role shadow parent is not GameObjectProxy");
                    m_SandyRoleShadow.init(this.transform.parent);
                }
                m_SandyRoleShadow.enableShadow = true;
                m_SandyRoleShadow.setShadowLightDir( eulerAngleX, eulerAngleY, eulerAngleZ);
                m_SandyRoleShadow.resetShader();
            }
            else
            {
                if(m_SandyRoleShadow != null)
                {
                    m_SandyRoleShadow.enableShadow = false;
                }
            }
        }

        void Start()
        {
            
        }

        /// <summary>
        /// The component list is fetched once and cached, so DynamicBones added later are not
        /// toggled; returns false only when that lookup yields null.
        /// </summary>
        public bool setDynamicBoneEnable(bool bEnable)
        {
            if(m_DynamicBone == null)
            {
                m_DynamicBone = gameObject.GetComponents<DynamicBone>();
            }

            if(m_DynamicBone == null)
            {
                return false;
            }

            for(int i = 0; i < m_DynamicBone.Length; ++i)
            {
                m_DynamicBone[i].enabled = bEnable;
            }

            return true;
        }
    }
