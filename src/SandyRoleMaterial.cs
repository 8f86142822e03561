using UnityEngine;

/// <summary>
/// Material effects of a role model: effectID picks the role shader (SandyRoleEffectEnum default,
/// BlinnPhong or Dissolved) for every renderer under the role; playDissolved melts the role away
/// over dissolveTime, playBright flashes it bright over brightTime.
/// </summary>
public class SandyRoleMaterial : MonoBehaviour
{
    public int effectID = 0;
    public float dissolveTime = 1f;
    public float brightTime = 0.3f;

    private const string dissolveName = "_DissolveAmount";
    private const string brightName = "_BrightAmount";

    private int appliedID = -1;
    private float dissolvePass = -1f;
    private float brightPass = -1f;

    private string shaderName(int id)
    {
        if (id == SandyRoleEffectEnum.Effect_BlinnPhong)
        {
            return "sandy/SandyRoleBlinnPhong";
        }
        if (id == SandyRoleEffectEnum.Effect_Dissolved)
        {
            return "sandy/SandyRoleDissolved";
        }
        return "sandy/SandyRoleDefault";
    }

    /// <summary>
    /// Puts the shader of effectID on the role's materials; without force only when effectID
    /// changed since the last call.
    /// </summary>
    public void resetEffect(bool force)
    {
        if (!force && appliedID == effectID)
        {
            return;
        }
        appliedID = effectID;
        Shader sh = ShaderManager.Find(shaderName(effectID));
        Renderer[] rs = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < rs.Length; i++)
        {
            Material m = rs[i].material;
            if (m == null)
            {
                continue;
            }
            if (sh != null)
            {
                m.shader = sh;
            }
            m.SetFloat(dissolveName, 0f);
            m.SetFloat(brightName, 0f);
        }
    }

    public void playDissolved()
    {
        effectID = SandyRoleEffectEnum.Effect_Dissolved;
        resetEffect(false);
        dissolvePass = 0f;
    }

    public void playBright()
    {
        brightPass = 0f;
    }

    private void setFloat(string nm, float v)
    {
        Renderer[] rs = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < rs.Length; i++)
        {
            Material m = rs[i].material;
            if (m != null)
            {
                m.SetFloat(nm, v);
            }
        }
    }

    void Update()
    {
        if (dissolvePass >= 0f)
        {
            dissolvePass += Time.deltaTime;
            float f = dissolveTime > 0f ? Mathf.Clamp01(dissolvePass / dissolveTime) : 1f;
            setFloat(dissolveName, f);
            if (f >= 1f)
            {
                dissolvePass = -1f;
            }
        }
        if (brightPass >= 0f)
        {
            brightPass += Time.deltaTime;
            // Up to full brightness at half time, back to none at the end.
            float f = brightTime > 0f ? Mathf.Clamp01(brightPass / brightTime) : 1f;
            setFloat(brightName, 1f - Mathf.Abs(f * 2f - 1f));
            if (f >= 1f)
            {
                brightPass = -1f;
            }
        }
    }
}
