/*
 * Drives AnimationPlay through Scene.Send, as SendMessage would, and checks what it leaves in the
 * stub scene: which trainer prefab is instantiated and its pose, which clip is playing, and where
 * equipment lands.
 */
using UnityEngine;
using Xunit;

public class AnimationPlayTests
{
	/// <summary>
	/// Only the exact string "M" gives the male trainer, and lower-case "m" gives the female one.
	/// </summary>
	[Theory]
	[InlineData("M", "Male(Clone)")]
	[InlineData("m", "Female(Clone)")]
	public void SelectGenderLoadsMaleOnlyForExactlyM(string genderValue, string trainerName)
	{
		var scene = new Scene(false);
		scene.Send("SelectGender", genderValue);
		var trainer = scene.animationPlay.trainerModel;
		Assert.Equal(trainerName, trainer.name);
		CameraTests.AssertNear(0, 0, 0, trainer.transform.position);
		CameraTests.AssertNear(0, 270, 0, trainer.transform.eulerAngles);
		Assert.True(trainer.GetComponent<Animation>().IsPlaying("Air Bike"));
	}

	[Fact]
	public void SetAnimationNameOnlyStoresItAndPlayAnimationPlaysIt()
	{
		var scene = new Scene(false);
		scene.Send("SelectGender", "M");
		var animation = scene.animationPlay.trainerModel.GetComponent<Animation>();
		scene.Send("SetAnimationName", "Push Up");
		Assert.Equal("Push Up", scene.animationPlay.animationName);
		Assert.True(animation.IsPlaying("Air Bike"));
		scene.Send("PlayAnimation", "Push Up");
		Assert.True(animation.IsPlaying("Push Up"));
	}

	[Fact]
	public void ActivateEquipmentPlacesItAtThePoseOnItsPrefab()
	{
		// GameObject.Find returns the newest object of that name, so clones left in the static
		// scene list by earlier tests do not get in the way.
		new Scene(false).Send("ActivateEquipment", "Air Bike");
		var equipment = GameObject.Find("Air Bike(Clone)");
		CameraTests.AssertNear(1.5f, 0, 0.5f, equipment.transform.position);
		CameraTests.AssertNear(0, 90, 0, equipment.transform.eulerAngles);
	}
}
