using UnityEngine;
using Xunit;

// DynamicBone and the image effects are plain components: they hold enabled and nothing else.
public class PlainPluginsTests
{
	[Fact]
	public void DynamicBone_and_DepthOfField_are_components_that_hold_enabled()
	{
		Host.Reset();
		var model = new GameObject("model");
		model.AddComponent<DynamicBone>();
		model.AddComponent<DynamicBone>();
		foreach (var b in model.GetComponents<DynamicBone>())
			b.enabled = false;
		Assert.All(model.GetComponents<DynamicBone>(), b => Assert.False(b.enabled));

		var cam = new GameObject("battleMiddleCam");
		DepthOfField dof = cam.AddComponent<DepthOfField>();
		Assert.True(dof.enabled);
		dof.enabled = false;
		Assert.Same(dof, cam.GetComponent<PostEffectsBase>());
		Assert.False(cam.GetComponent<DepthOfField>().enabled);
	}
}
