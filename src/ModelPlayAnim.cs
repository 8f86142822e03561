/*
 * Plays one Animator state on a named layer of the body child's Animator when the object starts,
 * optionally after a delay.
 */
using UnityEngine;


    /// <summary>
    /// 挂在在动画列表中
    /// </summary>
    public class ModelPlayAnim : MonoBehaviour
    {
        Animator anim;
        public string state = "idle";
        public float time;
        public string layerName;

        private void Start()
        {
            anim = transform.Find("body").gameObject.GetComponent<Animator>();
            // Nothing plays when layerName is empty; a positive time delays play through Invoke.
            if (!string.IsNullOrEmpty(layerName))
            {
                if (time > 0)
                {
                    Invoke("play", time);
                }
                else
                {
                    play();
                }
            }
        }

        /// <summary>
        /// Sets every layer weight to 0 and the matching layer to 1, then restarts the state at
        /// normalized time 0. If no layer name matches, layer 0 is used; with duplicate names, the
        /// last match wins.
        /// </summary>
        private void play()
        {
            int n = anim.layerCount;
            int layer = 0;
            for (int i = 0; i < n; i++)
            {
                if(anim.GetLayerName(i) == layerName)
                {
                    layer = i;
                }
                anim.SetLayerWeight(i, 0);
            }
            anim.SetLayerWeight(layer, 1.0F);
            anim.Play( state, layer, 0);

        }


        // Update is called once per frame
        void Update()
        {
        }
    }
