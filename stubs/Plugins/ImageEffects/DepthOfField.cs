// Stand-in of the Standard Assets DepthOfField image effect: a plain component on a camera that
// SandyLuaIO adds and turns on and off; nothing is rendered.
public class DepthOfField : PostEffectsBase
{
}
