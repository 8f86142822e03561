/*
 * Scene-level component that keeps camera, light and boss camera settings as serialized data and
 * drives a SandySceneRenderManager, which myAwake builds lazily before each render call. On Start
 * it builds that manager, shows or hides effect groups for the current render level, disables
 * child AudioListeners and, when the flag is set, starts particle culling. Culling keeps a
 * CullingGroup with one bounding sphere per child particle system, and each Update activates or
 * deactivates those objects by visibility. Update also runs a timed interpolation started by
 * setFuncLerpValue, feeding values to the manager until time runs out and then calling
 * resetNormalMap.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

/// <summary>
/// 一些关于场景资源的东西。
/// 包括相机和主光两个关键对象等。
/// </summary>
public class SceneAssets : MonoBehaviour
{ 
	public Vector3	camPos;
	public Vector3	camRot;
	public float	fieldOfView;
	public Rect		rect;
	public bool		orthographic; 
	public bool 	lightEnabled;
	public string[] bindcs;
	public float 	near, far;
	public Color    backgroundColor;

	public Vector3	bossCamPos;
	public Vector3	bossCamRot;
	public float	bossFieldOfView; 

	private CullingGroup m_cullingGroup;
	private GameObject[] m_psGo;
	private BoundingSphere[] m_boundingSpheres;
	public Camera cullCamera;
	public float distance = 9;
    public float height = 4;

	public bool _bEnableParticleSystemCulling = false;
	/// <summary>
	/// Setting the property creates or disposes the culling group at once; writing the public
	/// backing field directly has no effect until Start reads it.
	/// </summary>
	public bool bEnableParticleSystemCulling
	{
		get{
			return _bEnableParticleSystemCulling;
		}
		set{
			_bEnableParticleSystemCulling = value;
			if(_bEnableParticleSystemCulling){
				enableParticleSystemCulling();
			}else{
				disableParticleSystemCulling();
			}
		}
	}

	void Start () 
	{ 
		myAwake();
		reflashRender();
		// Active AudioListeners anywhere under this object are disabled.
		AudioListener [] audios = this.GetComponentsInChildren<AudioListener>();
		for (int i = 0; i < audios.Length; i++) {
			audios[i].enabled = false;
		}
		if(bEnableParticleSystemCulling){
			enableParticleSystemCulling();
		}
	}

	void OnDestroy(){
		disableParticleSystemCulling();
	}

	public void enableParticleSystemCulling(){
		// An existing group is reused, so a second call rebuilds the sphere and object lists from
		// the current children.
		if(m_cullingGroup == null){
			m_cullingGroup = new CullingGroup();
		}
		// Inactive particle systems are included because culling deactivates them, and a rebuild
		// must still find those.
		ParticleSystem[] ps = this.GetComponentsInChildren<ParticleSystem>(true);
		int length = ps.Length;
		m_boundingSpheres = new BoundingSphere[length];
		m_psGo = new GameObject[length];
		for(int i = 0;i < length;i++){
			// Spheres start with radius 1 at each system's current position;
			// updateParticleSystemCulling replaces them every frame with radius-2 spheres.
			m_boundingSpheres[i] = new BoundingSphere(ps[i].transform.position, 1.0f);
			m_psGo[i] = ps[i].gameObject;
		}
		m_cullingGroup.SetBoundingSpheres(m_boundingSpheres);
		m_cullingGroup.SetBoundingSphereCount(length);
	}

	public void disableParticleSystemCulling(){
		if(m_cullingGroup != null){
			// Disposing and nulling the group makes updateParticleSystemCulling skip its work
			// until culling is enabled again.
			m_cullingGroup.Dispose();
			m_cullingGroup = null;
		}
	}

	private void updateParticleSystemCulling(){
		if(!this.bEnableParticleSystemCulling) return;

		if(m_psGo != null && m_cullingGroup != null){
			int length = m_psGo.Length;
			if (cullCamera == null) {
				// Without an explicit cullCamera, visibility is tested against
				// SandyCore.battleMiddleCam.
				m_cullingGroup.targetCamera = SandyCore.battleMiddleCam;
			} else {
				m_cullingGroup.targetCamera = cullCamera;
			}
			for(int i = 0;i < length;i++){
				// The group was handed this array, so writing a new sphere into it moves the
				// tested position to the object's current place; IsVisible gives the group's
				// latest result for that index.
				m_boundingSpheres[i] = new BoundingSphere(m_psGo[i].transform.position, 2f);
				if (m_cullingGroup.IsVisible (i)) {
					m_psGo[i].gameObject.SetActive(true);
				} else {
					m_psGo[i].gameObject.SetActive(false);
				}
			}
		}
	}

	public float m_playLerpValueTime = 0f;
	public float m_curLerpValueTime = 0f;
	public SandySceneRenderManager m_SandySceneRenderManager;
	public float m_startValue;
	public float m_endValue;
	void Update(){

		updateParticleSystemCulling();

		// A positive m_playLerpValueTime means an interpolation is running; e.g. start 0, end 1,
		// time 2 gives 0.25 after 0.5 seconds.
		if(m_playLerpValueTime > 0f){
			float deltaTime = Time.deltaTime;
			m_curLerpValueTime += deltaTime;
			float percent = m_curLerpValueTime / m_playLerpValueTime;
			// Once the elapsed time passes the duration, the timer stops and resetNormalMap is
			// called instead of sending the end value.
			if(m_curLerpValueTime > m_playLerpValueTime){
				m_curLerpValueTime = m_playLerpValueTime;
				m_playLerpValueTime = 0f;
				percent = 1f;

				m_SandySceneRenderManager.resetNormalMap();
			}else{
				float cur = m_startValue + (m_endValue - m_startValue) * percent;
				m_SandySceneRenderManager.setFuncLerpValue(cur);
			}
		}
	}



	/// <summary>
	/// The manager is created first if needed, and its render level is refreshed before the effect
	/// groups are toggled.
	/// </summary>
	public void reflashRender(){
		myAwake();
		m_SandySceneRenderManager.refreshRenderLevel();

		// 屏蔽一些特效
		Transform t = this.transform.Find("sc");
		if(t != null){
			t = t.Find("ef");
			// Effects are looked for at sc/ef, falling back to ef directly under this object, and
			// only when an sc child exists.
			if(t == null){
				t = this.transform.Find("ef");
			}
			if(t != null){
				Transform g = t.Find("g");
				Transform z = t.Find("z");

				// Low level hides both g and z, medium shows only z, and high shows both; any
				// other level leaves them as they are.
				if(SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_L){
					if(g != null)g.gameObject.SetActive(false);
					if(z != null)z.gameObject.SetActive(false);
				}else if(SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_M){
					if(g != null)g.gameObject.SetActive(false);
					if(z != null)z.gameObject.SetActive(true);
				}else if(SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_H){
					if(g != null)g.gameObject.SetActive(true);
					if(z != null)z.gameObject.SetActive(true);
				}
			}
		}
	}

	private void myAwake(){
		// The manager is made only once, and it receives the PrefabLightmapData on this object,
		// which may be null.
		if(m_SandySceneRenderManager != null)return;
		PrefabLightmapData plm = this.transform.GetComponent<PrefabLightmapData>();
		m_SandySceneRenderManager = new SandySceneRenderManager(this, plm);
	}

	public void setFuncTexLightMap(int index){
		myAwake();
		m_SandySceneRenderManager.setFuncTexLightMap(index);
	}

	public void setFuncLerpValue(float start, float end, float time){
		// The start value is applied at once, and Update then moves toward end over time seconds;
		// a time of zero or less leaves the value at start.
		m_startValue = start;
		m_endValue = end;
		m_playLerpValueTime = time;
		m_curLerpValueTime = 0f;

		myAwake();
		m_SandySceneRenderManager.setFuncLerpValue(start);
	}

	/// <summary>
	///  测试粒子系统
	/// </summary>
	public void meauseParticleSystem(){
		// Only active child particle systems are found. A maxParticles of 10 or more is capped at
		// 30, then halved at render level 2 or cut to a tenth at level 1, so 50 becomes 30 and
		// then 15 or 3.
		ParticleSystem[] pss = this.GetComponentsInChildren<ParticleSystem>();
		for(int i = 0 ; i < pss.Length ; ++i)
		{
			var main = pss[i].main;
			if(main.maxParticles >= 10)
			{
				if(main.maxParticles > 30)
				{
					main.maxParticles = 30;
				}
				if(SandyCore.renderLevel == 2)
				{
					main.maxParticles = Mathf.FloorToInt(ConvertUtils.intTofloat(main.maxParticles)* 0.5f);
				}
				else if(SandyCore.renderLevel == 1)
				{
					main.maxParticles = Mathf.FloorToInt(ConvertUtils.intTofloat(main.maxParticles)* 0.1f);
				}
			}
			
			// The rate curve is a copy, so it is edited and assigned back; a constant rate above
			// 10 is scaled by 0.6 or 0.1 and floored, so 25 becomes 15 or 2.
			if(pss[i].emission.rateOverTime.constant > 10)
			{
				var emission = pss[i].emission;
				var curve = emission.rateOverTime;
				if(SandyCore.renderLevel == 2)
				{
					curve.constant = Mathf.FloorToInt(curve.constant* 0.6f);
				}
				else if(SandyCore.renderLevel == 1)
				{
					curve.constant = Mathf.FloorToInt(curve.constant * 0.1f);
				}
				emission.rateOverTime = curve;
			}
			int burstCount = pss[i].emission.burstCount;
			// The body runs only when l is 0, so all bursts are handled once whenever the system
			// has any.
			for (int l = 0; l < burstCount; l++)
			{
				if(l == 0)
				{
					ParticleSystem.EmissionModule emission = pss[i].emission;
					bool changeValue = false;
					ParticleSystem.Burst[] bursts = new ParticleSystem.Burst[emission.burstCount];
					emission.GetBursts(bursts);
					for (int k = 0; k < bursts.Length; k++)
					{
						// A burst maxCount of 10 or more is halved or cut to a tenth by level, and
						// SetBursts is called only if a burst changed.
						if(bursts[k].maxCount >= 10)
						{
							if(SandyCore.renderLevel == 2)
							{
								bursts[k].maxCount = SandyMathUtils.floatToShort(SandyMathUtils.shortToFloat(bursts[k].maxCount) * 0.5f);
								changeValue = true;
							}
							else if(SandyCore.renderLevel == 1)
							{
								bursts[k].maxCount = SandyMathUtils.floatToShort(SandyMathUtils.shortToFloat(bursts[k].maxCount) * 0.1f);
								changeValue = true;
							}
						}
					}
					if(changeValue)
						emission.SetBursts(bursts);
				}
			}
		}
	}
}
