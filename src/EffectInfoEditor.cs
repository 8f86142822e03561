/*
 * Runtime controller for a visual effect prefab. It trims particle counts and hides named child
 * groups according to SandyCore.renderLevel, plays configured audio sources after per-sound
 * delays, and hides or destroys itself on timers. It also offers helpers that restyle shaders,
 * layers and sort orders across the whole hierarchy. Setup happens once in _init, reached from
 * Awake or Start depending on the static flag. Each unpaused Update drives the EffectSound
 * entries, which read the shared pause offset and the owning effect's state, and pause and resume
 * must be called in pairs because resume turns the stored timestamp into a pause length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


    public class EffectInfoEditor : MonoBehaviour
    {
        public int order;
        public bool isUIEffect = false;
        /// <summary>
        /// Only used when isUIEffect is set and the value is positive; measured from the moment
        /// OnEnable last ran.
        /// </summary>
        public float time;//自动隐藏的时间
        public bool repeat;//循环
        /// <summary>
        /// Each entry has the form "clipName,delaySeconds", e.g. "hit,0.5" plays the AudioSource
        /// whose clip is named hit half a second after enabling.
        /// </summary>
        public string[] sounds;
        /// <summary>
        /// While paused this holds the Time.time of pause(); after resume() it holds the length of
        /// that pause, which EffectSound.check subtracts from elapsed time.
        /// </summary>
        private float pauseTime;
        /// <summary>
        /// Frame countdown: when positive, each counted Update lowers it, and the object
        /// deactivates on the frame it reaches zero.
        /// </summary>
        public int preCacheDisTime = 0;
        private bool _init_ed = false;
        /// <summary>
        /// Maps clip name to AudioSource on this GameObject; filled once by _init.
        /// </summary>
        private Dictionary<string, AudioSource> dict = new Dictionary<string, AudioSource>();
        List<EffectSound> soundls = new List<EffectSound>();
        public bool soundEnabled = true;
        /// <summary>
        /// Counts only Updates that get past the early returns, and drives the self-destruction of
        /// unparented instances.
        /// </summary>
        public int update_n = 0;
        public bool isPauseing = false;
        public float startTime = 0;
        /// <summary>
        /// Shared by all instances: when false, _init runs in Awake; when true, it is deferred to
        /// Start.
        /// </summary>
        public static bool flag = true;

        void Awake()
        {

            if(!flag)_init();
        }

        /// <summary>
        /// Reassigns the shader by the fixed name passed to ShaderManager.Find; the material is
        /// edited in place.
        /// </summary>
        void setMaterialUIMVP(Material m)
        {
            m.shader = ShaderManager.Find("sandy/SandyEffectShaderOpaque");
        }

        /// <summary>
        /// Visits every skinned mesh, mesh and particle renderer in the hierarchy, inactive ones
        /// included, that has a shared material. Objects whose shader is
        /// sandy/SandyEffectShaderOpaque get that shader re-fetched and move to LayerEnum.swf, and
        /// all others move to LayerEnum.ui. Because sharedMaterial is edited, other renderers using
        /// the same material also see the shader change.
        /// </summary>
        public void resetEffectFlower()
        {
            SkinnedMeshRenderer sm2;
            MeshRenderer sm;
            //遍历设置特效里面的所有单独shader
            SkinnedMeshRenderer[] ssms = this.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            for (int i = 0; i < ssms.Length; i++)
            {
                sm2 = ssms[i];
                Material m = sm2.sharedMaterial;
                if(m == null)continue;
                if (m.shader.name == "sandy/SandyEffectShaderOpaque")
                {
                    setMaterialUIMVP(m);
                    sm2.gameObject.layer = LayerEnum.swf;
                }
                else
                {
                    sm2.gameObject.layer = LayerEnum.ui;
                }
            }

            MeshRenderer[] ssms2 = this.GetComponentsInChildren<MeshRenderer>(true);
            for (int i = 0; i < ssms2.Length; i++)
            {
                sm = ssms2[i];
                Material m = sm.sharedMaterial;
                if (m == null) continue;
                if (m.shader.name == "sandy/SandyEffectShaderOpaque")
                {
                    setMaterialUIMVP(m);
                    sm.gameObject.layer = LayerEnum.swf;
                }
                else
                {
                    sm.gameObject.layer = LayerEnum.ui;
                }
            }

            ParticleSystem[] ssms3 = this.GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < ssms3.Length; i++)
            {
                ParticleSystem pt = ssms3[i];
                // Uses the Renderer on the particle system's own object; systems without one are
                // skipped.
                Renderer r = pt.GetComponent<Renderer>();
                if(r == null)continue;
                Material m = r.sharedMaterial;
                if (m == null) continue;
                if (m.shader.name == "sandy/SandyEffectShaderOpaque")
                {
                    setMaterialUIMVP(m);
                    pt.gameObject.layer = LayerEnum.swf;
                }
                else
                {
                    pt.gameObject.layer = LayerEnum.ui;
                }
            }
        }

        /// <summary>
        /// Bucket for one sort value, holding renderers and SandyRenderSort components; either list
        /// stays null until something lands in it.
        /// </summary>
        struct layerStructEffect
        {
            public List<Renderer> listRender;
            public List<SandyRenderSort> listSandyRenderSort;
        }


        /// <summary>
        /// Renumbers sort orders in the hierarchy into a dense run just above baseLayer while
        /// keeping their relative order. Renderer.sortingOrder and SandyRenderSort.order values are
        /// merged into one SortedList, so equal values share a slot. Example: values -5, 0, 0 and 3
        /// with baseLayer 100 become 101, 102, 102 and 103.
        /// </summary>
        public void layer_resetCompLayerByLayer( int baseLayer)
        {
            //把所有层整理到一起
            SortedList<int, layerStructEffect> dicLayers = new SortedList<int, layerStructEffect>();

            

            Renderer[]  listRenders = this.GetComponentsInChildren<Renderer>(true);
            SandyRenderSort[]  listSandyRenderSort = this.GetComponentsInChildren<SandyRenderSort>(true);
            int n = listRenders.Length;
            for (int i = 0; i < n; i++)
            {
                Renderer sort = listRenders[i];
                
                layerStructEffect structEffect;
                if(!dicLayers.ContainsKey(sort.sortingOrder))
                {
                    structEffect = new layerStructEffect();
                }
                else
                {
                    structEffect = dicLayers[sort.sortingOrder];
                }

                if(structEffect.listRender == null)
                {
                    structEffect.listRender = new List<Renderer>();
                }
                structEffect.listRender.Add(sort);
                // layerStructEffect is a struct, so the modified copy must be stored back,
                // otherwise a newly created list would be lost.
                dicLayers[sort.sortingOrder] = structEffect;
            }

            int o = listSandyRenderSort.Length;
            for (int i = 0; i < o; i++)
            {
                SandyRenderSort sort = listSandyRenderSort[i];

                layerStructEffect structEffect;
                if(!dicLayers.ContainsKey(sort.order))
                {
                    structEffect = new layerStructEffect();
                }
                else
                {
                    structEffect = dicLayers[sort.order];
                }

                if(structEffect.listSandyRenderSort == null)
                {
                    structEffect.listSandyRenderSort = new List<SandyRenderSort>();
                }
                structEffect.listSandyRenderSort.Add(sort);
                // Same write-back as for renderers; the bucket may already hold renderers from the
                // first pass.
                dicLayers[sort.order] = structEffect;

            }

            //重新设定等级

            foreach (KeyValuePair<int,layerStructEffect> kv in dicLayers)
            {
                // SortedList enumerates keys in ascending order, so the lowest original value gets
                // baseLayer + 1.
                baseLayer ++;
                
                layerStructEffect structEffect = kv.Value;
                if (structEffect.listRender != null)
                {
                    for (int i = 0; i < structEffect.listRender.Count; i++)
                    {

                        Renderer sort = structEffect.listRender[i];
                        sort.sortingOrder = baseLayer;
                    }
                }

                if (structEffect.listSandyRenderSort != null)
                {
                    for (int i = 0; i < structEffect.listSandyRenderSort.Count; i++)
                    {

                        SandyRenderSort sort = structEffect.listSandyRenderSort[i];
                        sort.order = baseLayer;
                    }
                }
            }

        }

        /// <summary>
        /// Swaps the shader on each skinned mesh material whose current shader name equals
        /// oldShaderName, using ShaderManager.Find with the new name and editing the shared
        /// material.
        /// </summary>
        public void replaceShader_SkinnedMeshRenderer(String oldShaderName, String newShaderName)
        {

            //遍历设置特效里面的所有单独shader
            SkinnedMeshRenderer[] ssms = this.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            for (int i = 0; i < ssms.Length; i++)
            {
                SkinnedMeshRenderer sm = ssms[i];
                Material m = sm.sharedMaterial;
                if (m == null || m.shader == null) continue;
                if (m.shader.name == oldShaderName)
                {
                    m.shader = ShaderManager.Find(newShaderName);
                }
            }
        }

        /// <summary>
        /// Same swap as the skinned version, applied to MeshRenderer materials.
        /// </summary>
        public void replaceShader_MeshRenderer(String oldShaderName, String newShaderName)
        {

            MeshRenderer[] ssms = this.GetComponentsInChildren<MeshRenderer>(true);
            for (int i = 0; i < ssms.Length; i++)
            {
                MeshRenderer sm = ssms[i];
                Material m = sm.sharedMaterial;
                if (m == null || m.shader == null ) continue;
                if (m.shader.name == oldShaderName)
                {
                    m.shader = ShaderManager.Find(newShaderName);
                }
            }
        }


        /// <summary>
        /// Same swap for renderers on ParticleSystem objects; systems without a Renderer or
        /// material are skipped.
        /// </summary>
        public void replaceShader_ParticleSystem(String oldShaderName, String newShaderName)
        {
            ParticleSystem[] ssms3 = this.GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < ssms3.Length; i++)
            {
                ParticleSystem pt = ssms3[i];
                Renderer r = pt.GetComponent<Renderer>();
                if (r == null) continue;
                Material m = r.sharedMaterial;
                if (m == null) continue;
                if (m.shader.name == oldShaderName)
                {
                    m.shader = ShaderManager.Find(newShaderName);
                }
            }
        }


        /// <summary>
        /// Detaches the clip from every cached AudioSource and drops both collections when the
        /// effect is destroyed.
        /// </summary>
        void OnDestroy()
        {
            var et = dict.GetEnumerator();
            while(et.MoveNext())
            {
                et.Current.Value.clip = null;
            }
            dict.Clear();
            dict = null;
            soundls.Clear();
            soundls = null;
            
        }


        void Start()
        {
            if (flag)_init();
        }

        /// <summary>
        /// Runs once per instance because of _init_ed. Builds the clip lookup, turns sounds entries
        /// into EffectSound timers, scales particle limits for the current render level and hides
        /// child groups.
        /// </summary>
        void _init()
        {
            if (_init_ed) return;
            _init_ed = true;

            AudioSource[] avs = GetComponents<AudioSource>();
            int n = avs.Length;
            // Only AudioSources on this GameObject are scanned; Dictionary.Add throws if two
            // sources carry clips with the same name.
            for (int i = 0; i < n; i++)
            {
                if (avs[i].clip != null)
                    dict.Add(avs[i].clip.name, avs[i]);
            }

            if (sounds != null)
            {
                n = sounds.Length;
                for (int j = 0; j < n; j++)
                {
                    string sound = sounds[j];
                    if (!string.IsNullOrEmpty(sound))
                    {
                        string[] soundconfig = sound.Split(',');
                        if (soundconfig.Length >= 2)
                        {
                            // float.Parse throws on a non-numeric delay, which stops the rest of
                            // _init.
                            float time = float.Parse(soundconfig[1]);
                            string soundName = soundconfig[0];

                            // Entries with an empty name, a delay of zero or less, or a clip name
                            // absent from dict are dropped without a message.
                            if (!string.IsNullOrEmpty(soundName) && time > 0 && dict.ContainsKey(soundName))
                            {
                                EffectSound es = new EffectSound();
                                es.effect = this;
                                es.time = time;
                                es.startTime = Time.time;
                                es.ass = dict[soundName];
                                soundls.Add(es);
                            }
                        }
                        else 
                        {
                            // Entries without a comma are logged and skipped.
                            SandyDebug.LogWarning("effect sound error",gameObject.name,sound);
                        }
                    }
                }
            }

            // Without the includeInactive argument, only active particle systems are adjusted.
            ParticleSystem[] ps = this.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0, n2 = ps.Length; i < n2; i++)
            {
                ParticleSystem.MainModule main = ps[i].main;
                // Limits of 10 or more are first capped at 30; then level 2 keeps half and level 1
                // keeps a tenth, floored. For example, 50 becomes 30, then 15 or 3. Limits below
                // 10 are left unchanged.
                if (main.maxParticles >= 10)
                {
                    if (main.maxParticles > 30)
                    {
                        main.maxParticles = 30;
                    }
                    if (SandyCore.renderLevel == 2)
                    {
                        main.maxParticles = Mathf.FloorToInt(ConvertUtils.intTofloat(main.maxParticles) * 0.5f);
                    }
                    else if (SandyCore.renderLevel == 1)
                    {
                        main.maxParticles = Mathf.FloorToInt(ConvertUtils.intTofloat(main.maxParticles) * 0.1f);
                    }
                }

                // Constant emission rates above 10 are floored to 60% at level 2 or to 10% at
                // level 1, e.g. 25 becomes 15 or 2; other levels leave the rate unchanged.
                if (ps[i].emission.rateOverTime.constant > 10)
                {
                    ParticleSystem.EmissionModule e = ps[i].emission;

                    ParticleSystem.MinMaxCurve constantRate;
                    constantRate = e.rateOverTime;
                    if (SandyCore.renderLevel == 2)
                    {
                        constantRate.constant = Mathf.FloorToInt(constantRate.constant * 0.6F);
                    }
                    else if (SandyCore.renderLevel == 1)
                    {
                        constantRate.constant = Mathf.FloorToInt(constantRate.constant * 0.1F);
                    }
                    e.rateOverTime = constantRate;
                }

                // The trailing break means this loop body runs at most once. Inside it, every
                // burst with maxCount of 10 or more is halved at level 2 or cut to a tenth at
                // level 1, and SetBursts writes them back only if something changed.
                int burstCount = ps[i].emission.burstCount;
                for (int j = 0; j < burstCount; j++)
                {
                    if (j > ps.Length - 1)
                        break;
                    ParticleSystem.EmissionModule cloudEmission = ps[i].emission;
                    bool  change  = false;

                    ParticleSystem.Burst[] cloudBursts = new ParticleSystem.Burst[cloudEmission.burstCount];
                    cloudEmission.GetBursts(cloudBursts);
                    for (int m = 0, n3 = cloudBursts.Length; m < n3; m++)
                    {
                        if (cloudBursts[m].maxCount >= 10)
                        {
                            if (SandyCore.renderLevel == 2)
                            {
                                cloudBursts[m].maxCount = SandyMathUtils.floatToShort(SandyMathUtils.shortToFloat(cloudBursts[m].maxCount) * 0.5f);
                                change = true;
                            }
                            else if (SandyCore.renderLevel == 1)
                            {
                                cloudBursts[m].maxCount = SandyMathUtils.floatToShort(SandyMathUtils.shortToFloat(cloudBursts[m].maxCount) * 0.1f);
                                change = true;
                            }
                        }
                    }
                    if (change)
                        cloudEmission.SetBursts(cloudBursts);
                    break;
                }
            }

            // Direct children named g, z and q are switched off by render level: L hides g and z,
            // M hides g, and H hides q. Missing children are ignored.
            Transform g = transform.Find("g");
            Transform z = transform.Find("z");
            Transform q = transform.Find("q");
            if (SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_L)
            {
                if (g != null)
                {
                    g.gameObject.SetActive(false);
                }
                if (z != null)
                {
                    z.gameObject.SetActive(false);
                }
            }
            else if (SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_M)
            {
                if (g != null)
                {
                    g.gameObject.SetActive(false);
                }
            }
            else if (SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_H)
            {
                if (q != null)
                {
                    q.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Order matters: objects at x 10000 and paused effects return before any counter moves, so
        /// their timers, sounds and self-destruction are frozen.
        /// </summary>
        public void Update()
        {
            //避免预缓存的动画报红
            if (this.transform.position.x == 10000)
            {
                return;
            }
            if (isPauseing)
            {
                return;
            }

            // After more than 60 counted frames, an instance with no parent destroys its
            // GameObject; the check repeats every frame after that.
            if (update_n > 60)
            {
                if (this.transform.parent == null)
                {
                    GameObject.Destroy(this.gameObject);
                }
            }

            update_n++;

            // Auto-hide measures from OnEnable's startTime; OnDisable resets startTime to 0, which
            // stops the check until the object is re-enabled.
            if (isUIEffect)
                if (startTime > 0 && time > 0)
                    if (Time.time - startTime > time)
                    {
                        this.gameObject.SetActive(false);
                    }

            int sn = soundls.Count;
            for (int i = sn - 1; i >= 0; i--)
            {

                // Each sound decides for itself whether its delay has elapsed, adjusted by the
                // latest pause length.
                soundls[i].check(pauseTime);
            }

            if (preCacheDisTime > 0)
            {
                preCacheDisTime--;
                if (preCacheDisTime == 0)
                {
                    gameObject.SetActive(false);
                }
            }

        }

        /// <summary>
        /// Restarts the clock for auto-hide and for every sound delay each time the object is
        /// enabled.
        /// </summary>
        public void OnEnable()
        {
            startTime = Time.time;
            for (int i = 0; i < soundls.Count; i++)
            {
                soundls[i].startTime = startTime;
            }
        }

        /// <summary>
        /// Stopping also clears each sound's played flag, so the delays fire again on the next
        /// enable.
        /// </summary>
        public void OnDisable()
        {
            startTime = 0;
            for (int i = 0; i < soundls.Count; i++)
            {
                soundls[i].stop();
            }
        }

        /// <summary>
        /// Stores the timestamp; Update ignores everything until resume is called.
        /// </summary>
        public void pause()
        {
            pauseTime = Time.time;
            isPauseing = true;
        }

        /// <summary>
        /// Converts the stored timestamp into the pause length, e.g. paused at 10 and resumed at 13
        /// gives 3; only the latest pause is kept.
        /// </summary>
        public void resume()
        {
            isPauseing = false;
            pauseTime = Time.time - pauseTime;
        }
    }

    /// <summary>
    /// One delayed sound: plays its AudioSource once, time seconds after startTime, with the
    /// effect's pause length subtracted.
    /// </summary>
    class EffectSound
    {
        public float time;
        public AudioSource ass;
        public float startTime;
        bool played = false;
        public EffectInfoEditor effect;

        /// <summary>
        /// Returns early once played, or while the effect's own GameObject is inactive. With
        /// startTime 10, delay 0.5 and ptime 2, it fires once Time.time passes 12.5. When the
        /// effect's soundEnabled is false, it stops the source and leaves played false, so it keeps
        /// retrying every frame until sound is enabled.
        /// </summary>
        public void check(float ptime)
        {
            if (played)
                return;

            if (!effect.gameObject.activeSelf)
            {
                return;
            }

            if (time > 0 && ass != null && (Time.time - startTime - ptime > time))
            {
                if (effect.soundEnabled)
                {
                    ass.enabled = true;
                    ass.Play();
                    played = true;
                }
                else
                {
                    ass.Stop();
                    played = false;
                }
            }
        }

        /// <summary>
        /// Resets the one-shot flag so the next enable can play the sound again.
        /// </summary>
        public void stop()
        {

            played = false;
            if (ass != null)
                ass.Stop();
        }
    }
