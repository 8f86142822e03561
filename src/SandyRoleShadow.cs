using UnityEngine;

/// <summary>
/// Projected shadow of a role, drawn by the shadow pass of the role's material: the shadow falls
/// along the light direction onto the ground plane at the height of the role's root (given to
/// init). The shader follows the render level like SandyShadowComp.
/// </summary>
public class SandyRoleShadow : MonoBehaviour
{
    private const string shadowEnableName = "_ShadowEnable";
    private const string lightDirName = "_ShadowLightDir";
    private const string planeHeightName = "_ShadowPlaneY";

    private Transform root;
    private Material material;
    private bool _enableShadow = false;
    private Vector4 lightDir = new Vector4(0f, -1f, 0f, 0f);

    /// <summary>
    /// root is the role's object; the shadow plane follows its height.
    /// </summary>
    public void init(Transform r)
    {
        root = r;
        Renderer rd = GetComponent<Renderer>();
        if (rd != null)
        {
            material = rd.material;
        }
        applyParam();
    }

    public bool enableShadow
    {
        get
        {
            return _enableShadow;
        }
        set
        {
            _enableShadow = value;
            applyParam();
        }
    }

    /// <summary>
    /// Light angles in degrees: x tilts down from the horizon (90 is straight down), y turns
    /// around the up axis.
    /// </summary>
    public void setShadowLightDir(float x, float y, float z)
    {
        float rx = x * Mathf.Deg2Rad;
        float ry = y * Mathf.Deg2Rad;
        lightDir = new Vector4(Mathf.Cos(rx) * Mathf.Sin(ry), -Mathf.Sin(rx), Mathf.Cos(rx) * Mathf.Cos(ry), 0f);
        applyParam();
    }

    public void resetShader()
    {
        if (material == null)
        {
            return;
        }
        string shaderName = "sandy/SandyRoleShadow";
        if (SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_M)
        {
            shaderName += "_m";
        }
        else if (SandyCore.renderLevel == SandyRoleEffectEnum.RenderLevel_L)
        {
            shaderName += "_l";
        }
        Shader sh = ShaderManager.Find(shaderName);
        if (sh != null)
        {
            material.shader = sh;
        }
        applyParam();
    }

    private void applyParam()
    {
        if (material == null)
        {
            return;
        }
        material.SetFloat(shadowEnableName, _enableShadow ? 1f : 0f);
        material.SetVector(lightDirName, lightDir);
        if (root != null)
        {
            material.SetFloat(planeHeightName, root.position.y);
        }
    }

    void LateUpdate()
    {
        if (_enableShadow && material != null && root != null)
        {
            material.SetFloat(planeHeightName, root.position.y);
        }
    }
}
