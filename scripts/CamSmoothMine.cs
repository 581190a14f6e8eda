using UnityEngine;

[System.Serializable]

public class CamSmoothMine : MonoBehaviour {
private Transform target ; 

public float distance = 10.0f;

public float height = 5.0f;

public float targetHeightRatio = 0.5f;
public float heightDamping = 2.0f;
public float rotationDamping = 3.0f;


public virtual void  Start (){
		
		// Start throws unless an object tagged Player carries CarControl with at least two
		// door_trans entries.
		//to access instance of Script CarControl
		CarControl scriptinstance = (CarControl)GameObject.FindGameObjectWithTag("Player").GetComponent("CarControl");
			target=scriptinstance.door_trans[1];
		// A bus_no outside 0 to 2 keeps the Inspector values.
		if(main_menu.bus_no == 0)
		{
		distance =  9;
		
		height =  2.5f;
		
		targetHeightRatio =  0.5f;
		heightDamping =  1;
		rotationDamping =  0.9f;
		
		}
		else if(main_menu.bus_no == 1)
		{
		distance =  14.37f;
		       
		height =  2.5f;
		
		
		targetHeightRatio =  0.5f;
		heightDamping =  1;
		rotationDamping =  0.9f;
		
		}
		else if(main_menu.bus_no == 2)
		{
		distance =  16;
		       
		height =  2.5f;
		
		
		targetHeightRatio =  0.5f;
		heightDamping =  1;
		rotationDamping =  0.9f;
		
		}
		
} 

public virtual void  LateUpdate (){
		
		if (!target)
			return;
		
		 // The yaw is fixed at 180 in world space. The camera ignores the target's heading and
		 // settles distance units along +z from it.
		 float wantedRotationAngle = 180;
		 var wantedHeight = target.position.y + height;
		
		 var currentRotationAngle = transform.eulerAngles.y;
		 // With rotationDamping 0.9 at 60 fps, yaw closes only 1.5% of its gap per frame.
		 var currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		 var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;

		// Set the height of the camera
		 // position is a struct copy, so y applies only once it is assigned back.
		 var tempPosition = transform.position;
		tempPosition.y = currentHeight;
		transform.position = tempPosition;

		// Always look at the target
		if (target.rigidbody)
			transform.LookAt (target.rigidbody.worldCenterOfMass + Vector3.up * height * targetHeightRatio);
		else 
			transform.LookAt (target.position + Vector3.up * height * targetHeightRatio);





	}





}
