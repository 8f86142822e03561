/*
 * Debug overlay with two IMGUI buttons that pause or resume every ParticleSystem in the assigned
 * effect hierarchy by walking its transforms recursively.
 */
using UnityEngine;


    public  class EffectPlayEditor : MonoBehaviour
    {

        /// <summary>
        /// Root of the hierarchy to control; with none assigned, the buttons do nothing.
        /// </summary>
        public GameObject effect;
        void OnGUI()
        {
            GUILayout.BeginHorizontal();
            if (GUILayout.Button("pause", GUILayout.Width(60)))
            {
                pause();
            }

            if (GUILayout.Button("play", GUILayout.Width(60)))
            {
                resume();
            }
            GUILayout.EndHorizontal();
        }

        void pause()
        {

            if (effect != null)
            {
                _pause(effect.gameObject);
            }
        }

        /// <summary>
        /// Depth-first walk: handles ob2, then each child both directly and through the recursive
        /// call, reaching every descendant.
        /// </summary>
        void _pause(GameObject ob2)
        {

            _pause2(ob2);
            int n2 = ob2.transform.childCount;
            for (int i = 0; i < n2; i++)
            {
                GameObject ob = ob2.transform.GetChild(i).gameObject;
                _pause2(ob);
                _pause(ob);
            }
        }

        /// <summary>
        /// Objects without a ParticleSystem are skipped; ParticleSystem.Pause freezes the
        /// simulation in place.
        /// </summary>
        void _pause2(GameObject ob)
        {

            ParticleSystem ps = ob.GetComponent<ParticleSystem>();
            if (ps != null)
            {
                ps.Pause();
            }
        }


        void resume()
        {

            if (effect != null)
            {
                _resume(effect.gameObject);
            }
        }

        /// <summary>
        /// Mirror of _pause, resuming with Play instead.
        /// </summary>
        void _resume(GameObject ob2)
        {

            _resume2(ob2);
            int n2 = ob2.transform.childCount;
            for (int i = 0; i < n2; i++)
            {
                GameObject ob = ob2.transform.GetChild(i).gameObject;
                _resume2(ob);
                _resume(ob);
            }
        }

        void _resume2(GameObject ob)
        {

            ParticleSystem ps = ob.GetComponent<ParticleSystem>();
            if (ps != null)
            {
                ps.Play();
            }
        }
    }
