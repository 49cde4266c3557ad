using UnityEngine;
using Xunit;

public class FrameTests {
	[Fact]
	public void UVShifterMovesToTheNextQuarter () {
		Engine.LevelBuilder = level => new GameObject("Background").AddComponent<Renderer>().gameObject.AddComponent<UVShifterScript>();
		Engine.Start(0);
		for (int i = 0; i < 15; i++)
			Engine.Frame();
		Material material = GameObject.Find("Background").renderer.material;
		Assert.Equal(0.5f, material.mainTextureScale.x);
		Assert.Equal(0.5f, material.mainTextureOffset.x);
	}
}
