using UnityEngine;

[System.Serializable]

public class CamSmoothFollow : MonoBehaviour {

public GameObject timer;
public int unlocked;
public Transform target;

public float distance = 10.0f;

public float height = 5.0f;

public float targetHeightRatio = 0.5f;
public float heightDamping = 2.0f;
public float rotationDamping = 3.0f;

	// Use this for initialization
public virtual void Awake (){
		// The timer is shown only when TimerLevel names one of levels 17 to 20 and mission_locker
		// has reached that level. timer must be assigned in those cases.
		unlocked = PlayerPrefs.GetInt("mission_locker");

if( unlocked >= 17 && PlayerPrefs.GetString("TimerLevel") == "17")

{

 timer.SetActive(true);



}
if( unlocked >= 18 && PlayerPrefs.GetString("TimerLevel") == "18")

{

 timer.SetActive(true);

}

else if( unlocked >= 19 && PlayerPrefs.GetString("TimerLevel") == "19")

{

 timer.SetActive(true);



}
else if( unlocked >= 20 && PlayerPrefs.GetString("TimerLevel") == "20")

{

 timer.SetActive(true);



}




	}

public virtual void  Start (){
		
		// These values replace the Inspector values, so edits to the fields have no effect at
		// runtime.
		distance =  16.86f;
		
		height =  3.5f;
		
		targetHeightRatio =  0.96f;
		heightDamping =  4.25f;
		rotationDamping =  9;
		
} 

public virtual void  LateUpdate (){
		
		if (!target)
			return;
		
		 var wantedRotationAngle = target.eulerAngles.y;
		 var wantedHeight = target.position.y + height;
		
		 var currentRotationAngle = transform.eulerAngles.y;
		 // Each frame, height closes heightDamping * deltaTime of the remaining gap. For example,
		 // 4.25 at 60 fps moves it about 7% per frame.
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
		 // position is a struct copy, so the new y applies only once it is assigned back.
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
