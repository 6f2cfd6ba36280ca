using UnityEngine;
using System;

//This script controls camera movements
[Serializable]
public class ControllerCamera : MonoBehaviour
{
	private Transform target; //for setting current aircraft gameobject to track
	/// <summary>
	/// Fixed clamp box for the camera; it is not exposed to the inspector.
	/// </summary>
	private float maxX=1.65f; //position value for limitation of camera movement in left and right
	private float minX=-(1.65f); //position for value limitation of camera in left and right
	private float maxY=3.07f; //position for value limitation of camera in top and bottom
	private float minY=0.26f; //position value for limitation of camera in top and bottom

	public float distanceForCamera1; //for position, camera distance for camera first orientation
	public float distanceForCamera2; //for position, camera distance for camera second orientation
	public float heightForCamera1; //for position, camera height for camera first orientation
	public float heightForCamera2; //for position, camera height for camera second orientation
	
	public float followFactorXForCamera1;  //for motion, camera move depands, width for camera first orientation
	public float followFactorYForCamera1; //for motion, camera move depands, height for camera first orientation
	public float followFactorXForCamera2; //for motion, camera move depands, width for camera second orientation
	public float followFactorYForCamera2; //for motion, camera move depands, height for camera second orientation
	public float followFactorRotationForCamera2; //for motion, camera rotate depends for camera second orientation
	
	public bool isCamera1=true; //for inspector
	public bool smoothRotationForCamera2=true; //for inspector //not being used
	public GUIController_Game GUIControllerScript;
	private int currentCameraOption=1; //private
	private bool isGameFinishedAndDirty=false; //method flow controlor 
	private float lastPositionZ=0.0f;

	void Start()
	{
	
		target=ControllerXCode.currentAircraftTransform;
		// Any saved value other than 2 falls back to option 1, and the choice is shared through
		// ControllerXCode for the aircraft.
		if(PlayerPrefs.GetInt("CameraOption")==2){
			currentCameraOption=2;
			ControllerXCode.cameraOption=2;
		}else{
			currentCameraOption=1;
			ControllerXCode.cameraOption=1;
		}
		
		Debug.Log("Camera"+currentCameraOption);

		//This section for LOD like processes, grass, pipe, coins will seem when camera distance is close than these values
		float[] distances = new float[32];
		distances[9]=47; //grass
		distances[10]=62; //pipe
		distances[11]=17; //coin
		distances[12]=62; //big numbers
		camera.layerCullDistances = distances;
	}
	
	void LateUpdate ()
	{
		if(target){
			if(!ControllerXCode.isGameFinished){
				//work for orientation 1, only followed by aircraft without rotation as aircraft rotation
				if(currentCameraOption==1){
					//Limit x aixis move in -X and X
					float tempFloatValue=Mathf.Clamp(
						(Mathf.Lerp(this.transform.position.x,target.position.x,followFactorXForCamera1)),
						minX,
						maxX
					);
					Vector3 tempVector30=this.transform.position;
					tempVector30.x=tempFloatValue;
					this.transform.position=tempVector30;

					//Limit y aixis move in -Y and Y
					tempFloatValue=Mathf.Clamp(
						(Mathf.Lerp(this.transform.position.y,target.position.y+heightForCamera1,followFactorYForCamera1)),
						minY,
						maxY
					);
					Vector3 tempVector31=this.transform.position;
					tempVector31.y=tempFloatValue;
					this.transform.position=tempVector31;
					
					//Limit z
					tempFloatValue=
						(target.position.z-distanceForCamera1);
					Vector3 tempVector32=this.transform.position;
					tempVector32.z=tempFloatValue;
					this.transform.position=tempVector32;
					//Point camera to aircraft
					transform.LookAt(target.position);
				}else if(currentCameraOption==2){
					//Work for orientation 2, where aircraft always remains in on axes with camera rotation, rotation is dependable with aircraft rotation, camera begins follow aircraft, then rotate
					Vector3 wantedPosition = (target.rotation * new Vector3 (0, heightForCamera2, 0));
					transform.rotation=Quaternion.Lerp(
						transform.rotation,
						Quaternion.LookRotation(target.position-transform.position,target.up),
						followFactorRotationForCamera2
					);
//					Limit x
					float tempFloatValue=Mathf.Clamp(
					 (Mathf.Lerp(transform.position.x,target.position.x+wantedPosition.x,followFactorXForCamera2)),
						minX,
						maxX
					);
					Vector3 tempVector30=transform.position;
					tempVector30.x=tempFloatValue;
					transform.position=tempVector30;
					
//					Limit y
					tempFloatValue=Mathf.Clamp(
						(Mathf.Lerp(transform.position.y,target.position.y+wantedPosition.y,followFactorYForCamera2)),
						minY,
						maxY
					);
					Vector3 tempVector31=transform.position;
					tempVector31.y=tempFloatValue;
					transform.position=tempVector31;
//					Limit z-> follow offset
					tempFloatValue=
						(target.position.z-distanceForCamera2);
					Vector3 tempVector32=transform.position;
					tempVector32.z=tempFloatValue;
					transform.position=tempVector32;
					
					
				}
			}else{
				// Runs once on finish: it records z and schedules the menu after 2 seconds.
				if(!isGameFinishedAndDirty){
					lastPositionZ = transform.position.z;
					isGameFinishedAndDirty=true;
					Invoke("RenderMenu",2f);
				}
				
				// Creeps 1% per frame toward 5 units past the stop point.
				float tempFloatValue32=Mathf.Lerp(transform.position.z,lastPositionZ+5,0.01f);
				Vector3 tempVector32=transform.position;
				tempVector32.z=tempFloatValue32;
				transform.position=tempVector32;
			}
		}
	}
	public void RenderMenu(){
		GUIControllerScript.RenderYouWonGUIElements();
	}
}
