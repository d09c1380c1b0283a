/*
 * Loads a trainer model from Resources by gender code, spawns it at the origin turned -90 degrees
 * about Y, then starts PlayAnimation to play the clip named by animationName on the model's
 * Animation component. Call SetAnimationName before SelectGender to pick a clip other than the
 * default. ActivateEquipment separately spawns an equipment prefab.
 */
using System.Collections;
using UnityEngine;
using System;

[Serializable]
public class AnimationPlay : MonoBehaviour 
{
	/// <summary>
	/// Read only when SelectGender starts PlayAnimation, so changing it afterwards affects only
	/// later SelectGender calls.
	/// </summary>
	public string animationName = "Air Bike";
	public GameObject trainerModel;
	private Animation animationComponent;
	public GameObject workoutMat;

	public virtual void Start()
	{
		
	}

	public virtual void SetAnimationName(string animationName)
	{
		this.animationName = animationName;
	}

	public virtual IEnumerator SelectGender(string genderValue)
	{
		// Only the exact string "M" picks the male model; any other value, including "m", loads
		// "Female".
		if (genderValue.Equals("M"))
		{
			ResourceRequest maleRequest = Resources.LoadAsync("Male");
			// The coroutine resumes after the asynchronous load finishes, so asset is read only
			// once it is ready.
			yield return maleRequest;
		
			GameObject malePrefab = maleRequest.asset as GameObject;
			trainerModel = Instantiate(malePrefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			trainerModel.transform.rotation = Quaternion.Euler(0, -90, 0);
			animationComponent = trainerModel.GetComponent<Animation>();
			StartCoroutine(PlayAnimation(animationName));
		}
		else
		{
			ResourceRequest femaleRequest = Resources.LoadAsync("Female");
			yield return femaleRequest;
			
			GameObject femalePrefab = femaleRequest.asset as GameObject;
			trainerModel = Instantiate(femalePrefab, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
			trainerModel.transform.rotation = Quaternion.Euler(0, -90, 0);
			animationComponent = trainerModel.GetComponent<Animation>();
			StartCoroutine(PlayAnimation(animationName));
		}
	}

	/// <summary>
	/// Loads "Animation/&lt;name&gt;" from Resources once the request completes. SelectGender must
	/// have set animationComponent first. The clip is registered and played under the requested
	/// name.
	/// </summary>
	public virtual IEnumerator PlayAnimation(string animationName)
	{
		ResourceRequest request = Resources.LoadAsync("Animation/" + animationName);
		yield return request;
		
		AnimationClip animClip = request.asset as AnimationClip;
		animationComponent.AddClip(animClip, animationName);
		animationComponent.Play(animationName);
	}

	public virtual IEnumerator ActivateEquipment(string equipmentName)
	{
		ResourceRequest equipmentRequest = Resources.LoadAsync("Equipment/" + equipmentName);
		yield return equipmentRequest;
		
		GameObject equipmentPrefab = equipmentRequest.asset as GameObject;
		// The equipment is placed at the position and rotation stored in the prefab, not at the
		// origin used for trainer models.
		Instantiate(equipmentPrefab, equipmentPrefab.transform.position, equipmentPrefab.transform.rotation);
	}
}
