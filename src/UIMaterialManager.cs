/*
 * Lazily created single holder for shared UI materials: gray with and without the external-alpha
 * keyword, a dissolve material, and two no-depth-test materials for raw images and text. init
 * builds each material only while its field is null, so calling it again reuses them; until init
 * has run, every getter returns null. playDissolve and update animate the dissolve material's
 * amount, and the owner must call update once per frame for the animation to progress.
 */
using UnityEngine;

public class UIMaterialManager
{
    private static UIMaterialManager _instance;

    /// <summary>
    /// Created on first access; the constructor does nothing, so the materials still need init.
    /// </summary>
    public static UIMaterialManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new UIMaterialManager();
            }
            return _instance;
        }
    }

    // 灰色材质
    private Material m_MaterialUIGray;

    // 灰色材质,挂载etc1外带透明通道
    private Material m_MaterialUIGraySandyETC1;



    // 溶解材质
    private Material m_MaterialUIDissolve;

    // 关闭用于遮挡的深度检测的材质
    private Material m_MaterialuiNoDepthTestRawImage;
    private Material m_MaterialuiNoDepthTestText;


    /// <summary>
    /// Dissolve progress written to the shader's amount property; only update advances it.
    /// </summary>
    private float m_curDissolvedTime;
    private bool m_curIsPlayDissolve;

    // 溶解特效属性
    string m_dissolvedAmountName = "_Amount";


    public UIMaterialManager()
    {
    }

    // 初始化基本材质
    public void init()
    {
        // 初始化灰色材质
        if (m_MaterialUIGray == null)
        {
            Shader shaderGray = ShaderManager.Find("sandy/SandyUIShader");
            m_MaterialUIGray = new Material(shaderGray);
            m_MaterialUIGray.name = uiGrayMaterialName();
            //关闭外带透明通道的图片功能
            m_MaterialUIGray.DisableKeyword(getETC1KeyWordStr());
        }

        // 初始化灰色材质
        if (m_MaterialUIGraySandyETC1 == null)
        {
            Shader shaderGray = ShaderManager.Find("sandy/SandyUIShader");
            // This uses the same shader as the plain gray material; only the keyword being enabled
            // sets the two apart.
            m_MaterialUIGraySandyETC1 = new Material(shaderGray);
            m_MaterialUIGraySandyETC1.name = uiGrayETC1MaterialName();
            // 设置外带透明通道的图片功能
            m_MaterialUIGraySandyETC1.EnableKeyword(getETC1KeyWordStr());
        }


        // 初始化溶解材质
        if (m_MaterialUIDissolve == null)
        {
            Shader shaderDissolve = ShaderManager.Find("sandy/SandyUIDissolveEffectShader");
            m_MaterialUIDissolve = new Material(shaderDissolve);

            Texture2D dissolveTexture = Resources.Load<Texture2D>("res/img2/dissolve/dissolve");
            // Repeat wrap lets the dissolve texture tile instead of clamping at its edges.
            dissolveTexture.wrapMode = TextureWrapMode.Repeat;
            m_MaterialUIDissolve.SetTexture("_DissolveTex", dissolveTexture);
        }

        // 初始化深度测试材质
        if (m_MaterialuiNoDepthTestRawImage == null)
        {
            Shader shaderNoDepthTest = ShaderManager.Find("sandy/SandyUINoDepthTestShader");
            m_MaterialuiNoDepthTestRawImage = new Material(shaderNoDepthTest);
            m_MaterialuiNoDepthTestRawImage.name = uiNoDepthTestRawImageMaterialName();
            //关闭外带透明通道的图片功能
            m_MaterialuiNoDepthTestRawImage.DisableKeyword(getETC1KeyWordStr());
        }
        // 初始化深度测试材质
        if (m_MaterialuiNoDepthTestText == null)
        {
            Shader shaderNoDepthTest = ShaderManager.Find("sandy/SandyUINoDepthTestShader");
            m_MaterialuiNoDepthTestText = new Material(shaderNoDepthTest);
            m_MaterialuiNoDepthTestText.name = uiNoDepthTestTextMaterialName();
            //关闭外带透明通道的图片功能
            m_MaterialuiNoDepthTestText.DisableKeyword(getETC1KeyWordStr());
        }
    }

    public string uiGrayMaterialName()
    {
        return "sandyGray";
    }

    public string uiGrayETC1MaterialName()
    {
        return "sandyGrayETC1";
    }

    public string uiNoDepthTestRawImageMaterialName()
    {
        return "sandyNoDepthTestRawImage";
    }

    public string uiNoDepthTestTextMaterialName()
    {
        return "sandyNoDepthTestText";
    }

    /// <summary>
    /// init uses this same keyword when enabling or disabling it on each material.
    /// </summary>
    public string getETC1KeyWordStr()
    {
        string keyWord = "SANDY_ETC1_EXTERNAL_ALPHA";
        return keyWord;
    }

    public Material getMaterialUIGray()
    {
        return m_MaterialUIGray;
    }

    public Material getMaterialUIGrayETC1()
    {
        return m_MaterialUIGraySandyETC1;
    }

    // 获取溶解材质
    public Material getMaterialUIDissolve()
    {
        return m_MaterialUIDissolve;
    }

    // 获取深度检测材质
    public Material getMaterialuiNoDepthTestRawImage()
    {
        return m_MaterialuiNoDepthTestRawImage;
    }

    // 获取深度检测材质
    public Material getMaterialuiNoDepthTestText()
    {
        return m_MaterialuiNoDepthTestText;
    }

    public void playDissolve()
    {
        m_curIsPlayDissolve = true;
        // The next update starts the amount from just above 0, whatever an earlier run left.
        m_curDissolvedTime = 0.0f;
    }

    public void update()
    {
        // Without init there is no dissolve material, so nothing advances.
        if (m_MaterialUIDissolve == null)
        {
            return;
        }

        if (!m_curIsPlayDissolve)
        {
            return;
        }

        if (m_curIsPlayDissolve)
        {
            // Half the frame time is added each frame, so the amount rises 0.5 per second and
            // reaches 1.2 after about 2.4 seconds.
            float speed = Time.deltaTime / 2.0f;
            m_curDissolvedTime += speed;
            m_MaterialUIDissolve.SetFloat(m_dissolvedAmountName, m_curDissolvedTime);
            if (m_curDissolvedTime >= 1.2)
            {
                m_curIsPlayDissolve = false;
                // The material keeps its last amount of at least 1.2; the -1 is never written to
                // it, since playDissolve sets the time back to 0 first.
                m_curDissolvedTime = -1;
            }
        }
    }

}
