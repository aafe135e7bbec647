/*
 * Moves its object by device tilt every frame, along x, along y or both, scaled by speed and frame
 * time and held near the min and max limits.
 */
using UnityEngine;

public class AccelerometerInput : MonoBehaviour 
{
	public bool isHorizontal;
	public float minX;
	public float maxX;
	public bool isVertical;
	public float minY;
	public float maxY;
	public float speed;
	// Update is called once per frame
	void Update () 
	{
		if(isHorizontal)
		{
			// Tilt drives x only strictly inside (minX, maxX); e.g. speed 10, tilt 0.3 and 0.02 s
			// per frame move it 0.06 units. Otherwise it drifts right below minX and left in all
			// other cases, at 0.5 units per second.
			if(gameObject.transform.position.x > minX && gameObject.transform.position.x < maxX)
			{
				transform.Translate(Input.acceleration.x * Time.deltaTime * speed, 0, 0);
			}
			else if(gameObject.transform.position.x < minX)
			{
				transform.Translate(0.5f * Time.deltaTime , 0, 0);
			}
			else 
			{
				transform.Translate(-0.5f * Time.deltaTime, 0 * Time.deltaTime, 0);
			}
		}
		if(isVertical)
		{
			// A tilt down moves the object only above minY, a tilt up only below maxY.
			if(gameObject.transform.position.y > minY && Input.acceleration.y < 0)
			{
				transform.Translate(0,Input.acceleration.y * Time.deltaTime * speed ,-Input.acceleration.z * Time.deltaTime * speed);
			}
			if(gameObject.transform.position.y < maxY && Input.acceleration.y > 0)
			{
				transform.Translate(0,Input.acceleration.y * Time.deltaTime * speed ,-Input.acceleration.z * Time.deltaTime * speed);
			}
		}
	}
}
