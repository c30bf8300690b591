using UnityEngine;
using Xunit;

public class CharacterInfosTests
{
	[Fact]
	public void PositionSurvivesTheFloatArrayRoundTrip()
	{
		Vector3 position = new Vector3(1.5f, -2f, 30.25f);

		float[] floats = CharacterInfos.VectorToFloat(position);
		Vector3 back = CharacterInfos.FloatToVector(floats);

		Assert.Equal(new[] { 1.5f, -2f, 30.25f }, floats);
		Assert.Equal(position.x, back.x);
		Assert.Equal(position.y, back.y);
		Assert.Equal(position.z, back.z);
	}
}
