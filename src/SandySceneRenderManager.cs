/*
 * Switches the materials of one scene prefab between shader quality levels and between their own
 * function texture and a lightmap. The constructor visits every mesh and skinned mesh renderer
 * under SceneAssets and sorts each renderer's shared material into one of seven groups by exact
 * shader name. For six of those groups it records the material's _FuncTex and _FunctionID at that
 * moment. refreshRenderLevel assigns every group the shader for SandyCore.renderLevel.
 * setFuncTexLightMap and resetNormalMap swap _FuncTex and _FunctionID to a lightmap and back, and
 * setFuncLerpValue writes _FuncLerpValue. For each group, the material, texture and ID arrays are
 * filled in the same loop, so index i refers to the same material in all three.
 */
using UnityEngine;

public class SandySceneRenderManager
{
	public SceneAssets m_SceneAssets;
	public PrefabLightmapData m_PrefabLightmapData;
	/// <summary>
	/// Both renderer arrays include inactive children, because GetComponentsInChildren is called
	/// with true.
	/// </summary>
	public MeshRenderer[] m_meshRenders;
	public SkinnedMeshRenderer[] m_skinnedMeshRenders;
	/// <summary>
	/// The three "Normal" groups keep their textures typed as Texture2D; the three plain scene
	/// groups keep Texture.
	/// </summary>
	private Material[] m_materialNormalFirsts;
	private Material[] m_materialNormals;
	private Material[] m_materialNormalAlphaBlends;
	private Texture2D[] m_texNormalFirsts;
	private Texture2D[] m_texNormals;
	private Texture2D[] m_texNormalAlphaBlends;
	private Texture[] m_texFirsts;
	private Texture[] m_texs;
	private Texture[] m_texAlphaBlends;
	public Material[] m_materialFirsts;
	public Material[] m_materials;
	public Material[] m_materialAlphaBlends;
	public Material[] m_materialRoles;
	/// <summary>
	/// Recorded _FunctionID values at construction. setFuncTexLightMap tests them, and
	/// resetNormalMap writes them back.
	/// </summary>
	private float[] m_funIDNormalFirsts = null;
	private float[] m_funIDNormals = null;
	private float[] m_funIDNormalAlphaBlends = null;
	public float[] m_funIDFirsts = null;
	public float[] m_funIDs = null;
	public float[] m_funIDAlphaBlends = null;
	private const string c_FuncTexName = "_FuncTex";
	private const string c_FuncLerpValueName = "_FuncLerpValue";
	private const string c_FuncIDName = "_FunctionID";
	private const float c_lightmapLerpFunID = 2;
	public SandySceneRenderManager(SceneAssets sa, PrefabLightmapData pld)
	{
		this.m_SceneAssets = sa;
		this.m_PrefabLightmapData = pld;
		this.m_meshRenders = this.m_SceneAssets.GetComponentsInChildren<MeshRenderer>(true);
		this.m_skinnedMeshRenders = this.m_SceneAssets.GetComponentsInChildren<SkinnedMeshRenderer>(true);
		System.Collections.Generic.List<Material> list = new System.Collections.Generic.List<Material>();
		System.Collections.Generic.List<Material> list2 = new System.Collections.Generic.List<Material>();
		System.Collections.Generic.List<Material> list3 = new System.Collections.Generic.List<Material>();
		System.Collections.Generic.List<Texture2D> list4 = new System.Collections.Generic.List<Texture2D>();
		System.Collections.Generic.List<Texture2D> list5 = new System.Collections.Generic.List<Texture2D>();
		System.Collections.Generic.List<Texture2D> list6 = new System.Collections.Generic.List<Texture2D>();
		System.Collections.Generic.List<Material> list7 = new System.Collections.Generic.List<Material>();
		System.Collections.Generic.List<Material> list8 = new System.Collections.Generic.List<Material>();
		System.Collections.Generic.List<Material> list9 = new System.Collections.Generic.List<Material>();
		System.Collections.Generic.List<Material> list10 = new System.Collections.Generic.List<Material>();
		System.Collections.Generic.List<float> list11 = new System.Collections.Generic.List<float>();
		System.Collections.Generic.List<float> list12 = new System.Collections.Generic.List<float>();
		System.Collections.Generic.List<float> list13 = new System.Collections.Generic.List<float>();
		System.Collections.Generic.List<float> list14 = new System.Collections.Generic.List<float>();
		System.Collections.Generic.List<float> list15 = new System.Collections.Generic.List<float>();
		System.Collections.Generic.List<float> list16 = new System.Collections.Generic.List<float>();
		System.Collections.Generic.List<Texture> list17 = new System.Collections.Generic.List<Texture>();
		System.Collections.Generic.List<Texture> list18 = new System.Collections.Generic.List<Texture>();
		System.Collections.Generic.List<Texture> list19 = new System.Collections.Generic.List<Texture>();
		// Mesh renderers come first and skinned ones after, so each group lists materials in that
		// renderer order.
		System.Collections.Generic.List<Renderer> renderers = new System.Collections.Generic.List<Renderer>(this.m_meshRenders);
		renderers.AddRange(this.m_skinnedMeshRenders);
		for (int i = 0; i < renderers.Count; i++)
		{
			Renderer meshRenderer = renderers[i];
			// Only each renderer's first shared material is examined, and extra submesh materials
			// are ignored. A material used by several renderers is added once per renderer, so the
			// later loops write to it repeatedly with the same values.
			Material sharedMaterial = meshRenderer.sharedMaterial;
			if (null == sharedMaterial)
			{
				continue;
			}
			// Only the unsuffixed shader names match here. A material whose shader is already an
			// _m or _l variant at construction joins no group and is never touched by this
			// manager.
			if (sharedMaterial.shader.name == "sandy/SandySceneNormalShaderFirst")
			{
				list.Add(sharedMaterial);
				// The explicit cast requires _FuncTex on Normal shaders to be a Texture2D or null.
				Texture2D texture2D = (Texture2D)sharedMaterial.GetTexture("_FuncTex");
				list4.Add(texture2D);
				list11.Add(sharedMaterial.GetFloat("_FunctionID"));
			}
			else if (sharedMaterial.shader.name == "sandy/SandySceneNormalShader")
			{
				list2.Add(sharedMaterial);
				Texture2D texture2D2 = (Texture2D)sharedMaterial.GetTexture("_FuncTex");
				list5.Add(texture2D2);
				list12.Add(sharedMaterial.GetFloat("_FunctionID"));
			}
			else if (sharedMaterial.shader.name == "sandy/SandySceneNormalShaderAlphaBlend")
			{
				list3.Add(sharedMaterial);
				Texture2D texture2D3 = (Texture2D)sharedMaterial.GetTexture("_FuncTex");
				list6.Add(texture2D3);
				list13.Add(sharedMaterial.GetFloat("_FunctionID"));
			}
			else if (sharedMaterial.shader.name == "sandy/SandySceneShaderFirst")
			{
				list7.Add(sharedMaterial);
				list17.Add(sharedMaterial.GetTexture("_FuncTex"));
				list14.Add(sharedMaterial.GetFloat("_FunctionID"));
			}
			else if (sharedMaterial.shader.name == "sandy/SandySceneShader")
			{
				list8.Add(sharedMaterial);
				list18.Add(sharedMaterial.GetTexture("_FuncTex"));
				list15.Add(sharedMaterial.GetFloat("_FunctionID"));
			}
			else if (sharedMaterial.shader.name == "sandy/SandySceneShaderAlphaBlend")
			{
				list9.Add(sharedMaterial);
				list19.Add(sharedMaterial.GetTexture("_FuncTex"));
				list16.Add(sharedMaterial.GetFloat("_FunctionID"));
			}
			else if (sharedMaterial.shader.name == "sandy/SandyRoleShader")
			{
				// Role materials are recorded without texture or ID; later they only get shader
				// swaps.
				list10.Add(sharedMaterial);
			}
		}
		this.m_materialNormalFirsts = list.ToArray();
		this.m_materialNormals = list2.ToArray();
		this.m_materialNormalAlphaBlends = list3.ToArray();
		this.m_texNormalFirsts = list4.ToArray();
		this.m_texNormals = list5.ToArray();
		this.m_texNormalAlphaBlends = list6.ToArray();
		this.m_materialFirsts = list7.ToArray();
		this.m_materials = list8.ToArray();
		this.m_materialAlphaBlends = list9.ToArray();
		this.m_materialRoles = list10.ToArray();
		this.m_funIDNormalFirsts = list11.ToArray();
		this.m_funIDNormals = list12.ToArray();
		this.m_funIDNormalAlphaBlends = list13.ToArray();
		this.m_funIDFirsts = list14.ToArray();
		this.m_funIDs = list15.ToArray();
		this.m_funIDAlphaBlends = list16.ToArray();
		this.m_texFirsts = list17.ToArray();
		this.m_texs = list18.ToArray();
		this.m_texAlphaBlends = list19.ToArray();
	}
	/// <summary>
	/// Picks seven shader names for the current level: unsuffixed for H, "_m" for M and "_l" for L.
	/// Any other level returns with nothing changed. Because the shaders are assigned to shared
	/// materials, every renderer using them changes at once.
	/// </summary>
	public void refreshRenderLevel()
	{
		string text = string.Empty;
		string text2 = string.Empty;
		string text3 = string.Empty;
		string text4 = string.Empty;
		string text5 = string.Empty;
		string text6 = string.Empty;
		string text7 = string.Empty;
		if (SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_H)
		{
			text = "sandy/SandySceneNormalShaderFirst";
			text2 = "sandy/SandySceneNormalShader";
			text3 = "sandy/SandySceneNormalShaderAlphaBlend";
			text4 = "sandy/SandySceneShaderFirst";
			text5 = "sandy/SandySceneShader";
			text6 = "sandy/SandySceneShaderAlphaBlend";
			text7 = "sandy/SandyRoleShader";
		}
		else if (SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_M)
		{
			text = "sandy/SandySceneNormalShaderFirst_m";
			text2 = "sandy/SandySceneNormalShader_m";
			text3 = "sandy/SandySceneNormalShaderAlphaBlend_m";
			text4 = "sandy/SandySceneShaderFirst_m";
			text5 = "sandy/SandySceneShader_m";
			text6 = "sandy/SandySceneShaderAlphaBlend_m";
			text7 = "sandy/SandyRoleShader_m";
		}
		else if (SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_L)
		{
			text = "sandy/SandySceneNormalShaderFirst_l";
			text2 = "sandy/SandySceneNormalShader_l";
			text3 = "sandy/SandySceneNormalShaderAlphaBlend_l";
			text4 = "sandy/SandySceneShaderFirst_l";
			text5 = "sandy/SandySceneShader_l";
			text6 = "sandy/SandySceneShaderAlphaBlend_l";
			text7 = "sandy/SandyRoleShader_l";
		}
		else
		{
			return;
		}
		// The Normal groups also get their recorded _FuncTex back after the swap, which replaces a
		// lightmap set earlier while _FunctionID stays as it was. The plain scene groups and role
		// materials keep their current textures.
		if (null != this.m_materialNormalFirsts)
		{
			for (int i = 0; i < this.m_materialNormalFirsts.Length; i++)
			{
				Material material = this.m_materialNormalFirsts[i];
				material.shader = ShaderManager.Find(text);
				material.SetTexture("_FuncTex", this.m_texNormalFirsts[i]);
			}
		}
		if (null != this.m_materialNormals)
		{
			for (int j = 0; j < this.m_materialNormals.Length; j++)
			{
				Material material2 = this.m_materialNormals[j];
				material2.shader = ShaderManager.Find(text2);
				material2.SetTexture("_FuncTex", this.m_texNormals[j]);
			}
		}
		if (null != this.m_materialNormalAlphaBlends)
		{
			for (int k = 0; k < this.m_materialNormalAlphaBlends.Length; k++)
			{
				Material material3 = this.m_materialNormalAlphaBlends[k];
				material3.shader = ShaderManager.Find(text3);
				material3.SetTexture("_FuncTex", this.m_texNormalAlphaBlends[k]);
			}
		}
		if (null != this.m_materialFirsts)
		{
			for (int l = 0; l < this.m_materialFirsts.Length; l++)
			{
				Material material4 = this.m_materialFirsts[l];
				material4.shader = ShaderManager.Find(text4);
			}
		}
		if (null != this.m_materials)
		{
			for (int m = 0; m < this.m_materials.Length; m++)
			{
				Material material5 = this.m_materials[m];
				material5.shader = ShaderManager.Find(text5);
			}
		}
		if (null != this.m_materialAlphaBlends)
		{
			for (int n = 0; n < this.m_materialAlphaBlends.Length; n++)
			{
				Material material6 = this.m_materialAlphaBlends[n];
				material6.shader = ShaderManager.Find(text6);
			}
		}
		if (null != this.m_materialRoles)
		{
			for (int num = 0; num < this.m_materialRoles.Length; num++)
			{
				Material material7 = this.m_materialRoles[num];
				material7.shader = ShaderManager.Find(text7);
			}
		}
	}
	/// <summary>
	/// Index 0 or 1 uses the first entry of lightmapTexs, and index 2 uses the first entry of
	/// lightmapTexs2. Any other index, or a missing, empty or null-first array, returns without
	/// changes.
	/// </summary>
	public void setFuncTexLightMap(int index)
	{
		if (null == this.m_PrefabLightmapData)
		{
			return;
		}
		Texture2D texture2D = null;
		if (index == 0 || index == 1)
		{
			if (null == this.m_PrefabLightmapData.lightmapTexs)
			{
				return;
			}
			if (this.m_PrefabLightmapData.lightmapTexs.Length == 0)
			{
				return;
			}
			texture2D = this.m_PrefabLightmapData.lightmapTexs[0];
		}
		else if (index == 2)
		{
			if (null == this.m_PrefabLightmapData.lightmapTexs2)
			{
				return;
			}
			if (this.m_PrefabLightmapData.lightmapTexs2.Length == 0)
			{
				return;
			}
			texture2D = this.m_PrefabLightmapData.lightmapTexs2[0];
		}
		if (null == texture2D)
		{
			return;
		}
		if (null != this.m_materialNormalFirsts)
		{
			for (int i = 0; i < this.m_materialNormalFirsts.Length; i++)
			{
				// The recorded ID, not the current one, is tested. For example, a recorded 0
				// leaves the material alone, while a recorded 1 gets the lightmap and _FunctionID
				// 2, which it keeps on repeated calls.
				float num = this.m_funIDNormalFirsts[i];
				if (num > 0.5f)
				{
					Material material = this.m_materialNormalFirsts[i];
					material.SetTexture("_FuncTex", texture2D);
					material.SetFloat("_FunctionID", 2f);
				}
			}
		}
		if (null != this.m_materialNormals)
		{
			for (int j = 0; j < this.m_materialNormals.Length; j++)
			{
				float num2 = this.m_funIDNormals[j];
				if (num2 > 0.5f)
				{
					Material material2 = this.m_materialNormals[j];
					material2.SetTexture("_FuncTex", texture2D);
					material2.SetFloat("_FunctionID", 2f);
				}
			}
		}
		if (null != this.m_materialNormalAlphaBlends)
		{
			for (int k = 0; k < this.m_materialNormalAlphaBlends.Length; k++)
			{
				float num3 = this.m_funIDNormalAlphaBlends[k];
				if (num3 > 0.5f)
				{
					Material material3 = this.m_materialNormalAlphaBlends[k];
					material3.SetTexture("_FuncTex", texture2D);
					material3.SetFloat("_FunctionID", 2f);
				}
			}
		}
		if (null != this.m_materialFirsts)
		{
			for (int l = 0; l < this.m_materialFirsts.Length; l++)
			{
				float num4 = this.m_funIDFirsts[l];
				if (num4 > 0.5f)
				{
					Material material4 = this.m_materialFirsts[l];
					// Non-Normal scene materials also receive _FuncTex here; resetNormalMap
					// restores their texture and _FunctionID too.
					material4.SetTexture("_FuncTex", texture2D);
					material4.SetFloat("_FunctionID", 2f);
				}
			}
		}
		if (null != this.m_materials)
		{
			for (int m = 0; m < this.m_materials.Length; m++)
			{
				float num5 = this.m_funIDs[m];
				if (num5 > 0.5f)
				{
					Material material5 = this.m_materials[m];
					material5.SetTexture("_FuncTex", texture2D);
					material5.SetFloat("_FunctionID", 2f);
				}
			}
		}
		if (null != this.m_materialAlphaBlends)
		{
			for (int n = 0; n < this.m_materialAlphaBlends.Length; n++)
			{
				float num6 = this.m_funIDAlphaBlends[n];
				if (num6 > 0.5f)
				{
					Material material6 = this.m_materialAlphaBlends[n];
					material6.SetTexture("_FuncTex", texture2D);
					material6.SetFloat("_FunctionID", 2f);
				}
			}
		}
	}
	/// <summary>
	/// Despite the name, all six non-role groups get their recorded _FuncTex and _FunctionID back,
	/// including materials that setFuncTexLightMap never changed. Role materials are left alone.
	/// </summary>
	public void resetNormalMap()
	{
		if (null != this.m_materialNormalFirsts)
		{
			for (int i = 0; i < this.m_materialNormalFirsts.Length; i++)
			{
				Material material = this.m_materialNormalFirsts[i];
				material.SetTexture("_FuncTex", this.m_texNormalFirsts[i]);
				material.SetFloat("_FunctionID", this.m_funIDNormalFirsts[i]);
			}
		}
		if (null != this.m_materialNormals)
		{
			for (int j = 0; j < this.m_materialNormals.Length; j++)
			{
				Material material2 = this.m_materialNormals[j];
				material2.SetTexture("_FuncTex", this.m_texNormals[j]);
				material2.SetFloat("_FunctionID", this.m_funIDNormals[j]);
			}
		}
		if (null != this.m_materialNormalAlphaBlends)
		{
			for (int k = 0; k < this.m_materialNormalAlphaBlends.Length; k++)
			{
				Material material3 = this.m_materialNormalAlphaBlends[k];
				material3.SetTexture("_FuncTex", this.m_texNormalAlphaBlends[k]);
				material3.SetFloat("_FunctionID", this.m_funIDNormalAlphaBlends[k]);
			}
		}
		if (null != this.m_materialFirsts)
		{
			for (int l = 0; l < this.m_materialFirsts.Length; l++)
			{
				Material material4 = this.m_materialFirsts[l];
				material4.SetTexture("_FuncTex", this.m_texFirsts[l]);
				material4.SetFloat("_FunctionID", this.m_funIDFirsts[l]);
			}
		}
		if (null != this.m_materials)
		{
			for (int m = 0; m < this.m_materials.Length; m++)
			{
				Material material5 = this.m_materials[m];
				material5.SetTexture("_FuncTex", this.m_texs[m]);
				material5.SetFloat("_FunctionID", this.m_funIDs[m]);
			}
		}
		if (null != this.m_materialAlphaBlends)
		{
			for (int n = 0; n < this.m_materialAlphaBlends.Length; n++)
			{
				Material material6 = this.m_materialAlphaBlends[n];
				material6.SetTexture("_FuncTex", this.m_texAlphaBlends[n]);
				material6.SetFloat("_FunctionID", this.m_funIDAlphaBlends[n]);
			}
		}
	}
	/// <summary>
	/// The value is written unchanged, with no clamping, to the six non-role groups.
	/// </summary>
	public void setFuncLerpValue(float value)
	{
		if (null != this.m_materialNormalFirsts)
		{
			for (int i = 0; i < this.m_materialNormalFirsts.Length; i++)
			{
				Material material = this.m_materialNormalFirsts[i];
				material.SetFloat("_FuncLerpValue", value);
			}
		}
		if (null != this.m_materialNormals)
		{
			for (int j = 0; j < this.m_materialNormals.Length; j++)
			{
				Material material2 = this.m_materialNormals[j];
				material2.SetFloat("_FuncLerpValue", value);
			}
		}
		if (null != this.m_materialNormalAlphaBlends)
		{
			for (int k = 0; k < this.m_materialNormalAlphaBlends.Length; k++)
			{
				Material material3 = this.m_materialNormalAlphaBlends[k];
				material3.SetFloat("_FuncLerpValue", value);
			}
		}
		if (null != this.m_materialFirsts)
		{
			for (int l = 0; l < this.m_materialFirsts.Length; l++)
			{
				Material material4 = this.m_materialFirsts[l];
				material4.SetFloat("_FuncLerpValue", value);
			}
		}
		if (null != this.m_materials)
		{
			for (int m = 0; m < this.m_materials.Length; m++)
			{
				Material material5 = this.m_materials[m];
				material5.SetFloat("_FuncLerpValue", value);
			}
		}
		if (null != this.m_materialAlphaBlends)
		{
			for (int n = 0; n < this.m_materialAlphaBlends.Length; n++)
			{
				Material material6 = this.m_materialAlphaBlends[n];
				material6.SetFloat("_FuncLerpValue", value);
			}
		}
	}
}
