using UnityEngine;
using Xunit;
using static cave_scene;

/// <summary>
/// Jobs 12 to 30, around the levels, and the branches they rest on.
/// </summary>
public class around_the_levels : scene {
	[Fact]
	public void find_and_follow_goes_behind_the_rightmost_tagged_object_every_how_often() {
		var follower = new GameObject("follower").AddComponent<find_and_follow>();
		follower.my_tag = "map";
		follower.how_often = 1;
		follower.x_buffer = 5;
		new GameObject("left map") { tag = "map" }.transform.position = new Vector3(10, 3, 0);
		var right = new GameObject("right map") { tag = "map" };
		right.transform.position = new Vector3(50, 4, 0);
		Host.frame(55);
		Assert.Equal(new Vector3(45, 4, 0), follower.transform.position);
		right.transform.position = new Vector3(80, 4, 0);
		Host.frame();
		Assert.Equal(new Vector3(45, 4, 0), follower.transform.position);
		Host.frame(55);
		Assert.Equal(new Vector3(75, 4, 0), follower.transform.position);
	}
}
