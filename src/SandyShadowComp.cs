/*
 * Drives the shader and shadow inputs of the first shared material on this object's Renderer.
 * Start caches the material and a camera object named "lightCamera", picks a shader variant for
 * SandyCore.renderLevel, and pushes the light camera's view-projection matrix, target texture and
 * an enable flag to the material. On PC, while GameMain's real-time shadow flag is set, Update
 * pushes those values again every frame. Both public methods call myAwake first, so they also work
 * before Start has run.
 */
using System;
using UnityEngine;

public class SandyShadowComp : MonoBehaviour
{
	/// <summary>
	/// A public field so Unity serializes it; the isAlphaBlend property reads and writes it
	/// directly.
	/// </summary>
	public bool _isAlphaBlend = false;
	public bool isAlphaBlend {
		get { return this._isAlphaBlend; }
		set { this._isAlphaBlend = value; }
	}
	public GameObject lightCamera;
	public Material material;
	private const string c_strReceiveShadowName = "sandy/SandyReceiveShadow";
	private string matrixName = "_MatrixShadow";
	private string depthTexName = "_DepthTex";
	private string shadowEnableName = "_ShadowEnable";
	private string _org_shaderName = string.Empty;
	private void Start()
	{
		this.myAwake();
		this.resetShader();
		this.resetShadowParam();
	}
	private void Update()
	{
		if (ToolUtils.isPC() && GameMain.Instance() != null && GameMain.Instance().bRealTimeShadowCamera)
		{
			this.resetShadowParam();
		}
	}
	/// <summary>
	/// Reads sharedMaterial again on every call, and searches by name only while lightCamera is
	/// unset; GameObject.Find returns only active objects. The original shader name is recorded
	/// once, so later shader swaps cannot change the name that resetShader tests.
	/// </summary>
	private void myAwake()
	{
		Renderer component = base.GetComponent<Renderer>();
		this.material = component.sharedMaterial;
		if (this.lightCamera == null)
		{
			this.lightCamera = GameObject.Find("lightCamera");
		}
		if (this.material != null && this._org_shaderName == string.Empty)
		{
			this._org_shaderName = this.material.shader.name;
		}
	}
	public void resetShadowParam()
	{
		this.myAwake();
		if (this.material == null)
		{
			return;
		}
		// With no light camera, no Camera component, or an inactive camera object, shadows are
		// switched off through _ShadowEnable = 0 and nothing else is written.
		if (this.lightCamera == null)
		{
			this.material.SetFloat(this.shadowEnableName, 0f);
			return;
		}
		Camera component = this.lightCamera.GetComponent<Camera>();
		if (component == null || !this.lightCamera.activeInHierarchy)
		{
			this.material.SetFloat(this.shadowEnableName, 0f);
			return;
		}
		this.material.SetFloat(this.shadowEnableName, 1f);
		// Projection times worldToCamera maps world positions into the light camera's clip space,
		// which the shader can compare against _DepthTex.
		Matrix4x4 value = component.projectionMatrix * component.worldToCameraMatrix;
		this.material.SetMatrix(this.matrixName, value);
		this.material.SetTexture(this.depthTexName, component.targetTexture);
	}
	public void resetShader()
	{
		this.myAwake();
		if (this.material == null)
		{
			return;
		}
		if (SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_H)
		{
			// The test uses Contains on the original name, so suffixed receive-shadow shaders also
			// match. H and M activate the object, while L deactivates it, which also stops this
			// component's Update. Any other level changes nothing.
			if (this._org_shaderName.Contains("sandy/SandyReceiveShadow"))
			{
				this.material.shader = ShaderManager.Find("sandy/SandyReceiveShadow");
				base.gameObject.SetActive(true);
			}
			else if (this.isAlphaBlend)
			{
				this.material.shader = ShaderManager.Find("sandy/SandySceneShadowShaderAlphaBlend");
			}
			else
			{
				this.material.shader = ShaderManager.Find("sandy/SandySceneShadowShader");
			}
		}
		else if (SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_M)
		{
			if (this._org_shaderName.Contains("sandy/SandyReceiveShadow"))
			{
				this.material.shader = ShaderManager.Find("sandy/SandyReceiveShadow_m");
				base.gameObject.SetActive(true);
			}
			else if (this.isAlphaBlend)
			{
				this.material.shader = ShaderManager.Find("sandy/SandySceneShadowShaderAlphaBlend_m");
			}
			else
			{
				this.material.shader = ShaderManager.Find("sandy/SandySceneShadowShader_m");
			}
		}
		else if (SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_L)
		{
			if (this._org_shaderName.Contains("sandy/SandyReceiveShadow"))
			{
				this.material.shader = ShaderManager.Find("sandy/SandyReceiveShadow_l");
				base.gameObject.SetActive(false);
			}
			else if (this.isAlphaBlend)
			{
				this.material.shader = ShaderManager.Find("sandy/SandySceneShadowShaderAlphaBlend_l");
			}
			else
			{
				this.material.shader = ShaderManager.Find("sandy/SandySceneShadowShader_l");
			}
		}
	}
}
