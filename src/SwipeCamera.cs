using UnityEngine;
using System;


[AddComponentMenu("Camera-Control/Mouse Orbit")]

[Serializable]
public class SwipeCamera : MonoBehaviour 
{
	
	/// <summary>
	/// target must be assigned before Start, because every placement reads its position.
	/// </summary>
	public Transform target;
	public float distance;
	public float xSpeed;
	public float ySpeed;
	
	public int xStartPosition;
	
	public int yMinLimit;
	public int yMaxLimit;
	
	private float x;
	private float y;

	public int xsign;
	
	//Store the object's transform
	private Transform objectTransform;

	public SwipeCamera()
	{
		distance = 3.5f;
		xSpeed = 25f;
		ySpeed = 25f;
		
		xStartPosition = 15;
		
		yMinLimit = 10;
		yMaxLimit = 90;

		xsign = 1;
	}
	
	public virtual void Start()
	{
		//Store Object transform
		objectTransform = transform;
		var angles = objectTransform.eulerAngles;
				
		//Vertical Position
		y = angles.x + xStartPosition;
		x = angles.y;
		
		var rotation = Quaternion.Euler(y, x, 0);
		// The camera sits distance units behind the target and 0.46 units up, so the orbit centres
		// slightly above the target's pivot.
		var position = rotation * new Vector3(0.0f, 0.46f, -distance) + target.position;
		
		transform.rotation = rotation;
		transform.position = position;
	}
	
	public virtual void LateUpdate()
	{
		
		// When the camera is upside down relative to the target, the horizontal swipe direction is
		// inverted so the drag still follows the finger.
		var up = objectTransform.TransformDirection(Vector3.up);
		var objUp = target.transform.TransformDirection(Vector3.up);

		// Check if the UP vectors of target and object are facing same direction
		if(Vector3.Dot(up, objUp) >= 0)
		{
			// =Target and object are facing same direction= 
			xsign = 1;
		}else{

			xsign = -1;
		}

		
		foreach (Touch touch in Input.touches)
		{
			
			
			if(touch.phase == TouchPhase.Moved)
			{
				
				// Every moving touch adds its own delta, so several fingers add their deltas
				// together. With a speed of 25 and the 0.02 factor, 1 pixel turns 0.5 degrees.
				x += xsign * touch.deltaPosition.x * xSpeed * 0.02f;
				y -= touch.deltaPosition.y * ySpeed * 0.02f;
				
				
				

				//Adjust the up/down camera to obey the limits
				Quaternion rotation = Quaternion.Euler(y, x, 0);
				Vector3 position = rotation * new Vector3(0.0f, 0.46f, -distance) + target.position;
				
				// y is kept within yMinLimit..yMaxLimit, 10..90 degrees by default. The clamped
				// value is stored so that dragging past a limit does not build up.
				if ( y <= yMinLimit )
				{
					rotation = Quaternion.Euler(yMinLimit, x, 0);
					position = rotation * new Vector3(0.0f, 0.46f, -distance) + target.position;
					
					y = yMinLimit;
					
				}
				else if ( y >= yMaxLimit )
				{
					
					rotation = Quaternion.Euler(yMaxLimit, x, 0);
					position = rotation * new Vector3(0.0f, 0.46f, -distance) + target.position;
					
					y = yMaxLimit;
				}
				//Object angles are bound by limits. Apply them on rotation and position.
				else{
					rotation = Quaternion.Euler(y, x, 0);
					position = rotation * new Vector3(0.0f, 0.46f, -distance) + target.position;
				}
				
				objectTransform.rotation = rotation;
				objectTransform.position = position;
			}
			
			
		}
		
	}
}
