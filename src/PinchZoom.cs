using UnityEngine;
using System;

[Serializable]
public class PinchZoom : MonoBehaviour 
{
	// Change the distance in pixels between the touches
	// that correspond to a standard zoom step
	public float perspectiveZoomSpeed;

	// Change the amount of zoom, that correspond to a standard step
	public float orthoZoomSpeed;

	// Set a min and max value of the zoom
	public float minZoom;
	public float maxZoom;

	private Camera cameraComponent;

	/// <summary>
	/// These are defaults. Values serialized from the Inspector replace them.
	/// </summary>
	public PinchZoom()
	{

	// Change the distance in pixels between the touches
	// that correspond to a standard zoom step
		perspectiveZoomSpeed = 0.5f;

	// Change the amount of zoom, that correspond to a standard step
		orthoZoomSpeed = 0.5f;

	// Set a min and max value of the zoom
		minZoom = 25f;
		maxZoom = 50f;
	}


	public virtual void Start()
	{
		// A Camera must be on the same object.
		cameraComponent = GetComponent<Camera>();
	}

	/// <summary>
	/// Zoom changes only with exactly two touches. One touch, or three or more, leaves it
	/// unchanged.
	/// </summary>
	public virtual void Update()
	{
	        // If there are two touches on the device...
	        if (Input.touchCount == 2)
		{
	            // Store both touches.
	Touch touchZero = Input.GetTouch(0);
	Touch touchOne = Input.GetTouch(1);
	            
	            // Find the position in the previous frame of each touch.
	Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
	Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
	
	            // Find the magnitude of the vector (the distance) between the touches in each frame.
	float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
	float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
	
	            // Find the difference in the distances between each frame.
	float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
	
	            // If the camera is orthographic...
	            if (cameraComponent.orthographic)
		{
	                // ... change the orthographic size based on the change in distance between the touches.
	cameraComponent.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;
	
	                // Make sure the orthographic size never drops below zero.
	cameraComponent.orthographicSize = Mathf.Max(cameraComponent.orthographicSize, 0.1f);
	            	}
	            
	            else
		{
	                // Otherwise change the field of view based on the change in distance between the touches.
	cameraComponent.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;
	
	                // Clamp the field of view to make sure it's between minZoom and maxZoom.
	cameraComponent.fieldOfView = Mathf.Clamp(cameraComponent.fieldOfView, minZoom, maxZoom);
	            	}
			}
	    }
}
