using UnityEngine;
using System;

[Serializable]
//This script control behavior of aircraft
public class ControllerAircraft : MonoBehaviour
{
	
	private Vector3 accelerator=Vector3.zero;

	public bool needCalibration=true; //for note, take the midle value for close phone and normal hold phone
	public bool needTurnAction;//for note, when taking turn action on edges
	public float speedAircraft; //for note, move speed of aircraft
	public float smoothness=0.1f; //for note, comon smoothness for all phone motion.
	public bool isOrientationPortraitUpsideDown; //for note, for customize input based to orientation preference
	public bool isOrientationLandscapeRightHome;//for note, for customize input based to orientation preference
	public bool isOrientationLandscapeLeftHome;//for note, for customize input based to orientation preference
 	public int calibrationTime; //for note, count of 3 seconds unit for calibaration phase

	private int calibrationTimeIndex=0;
	private float tempCalibrationOffsetPitch=0; //for calculanion
	private float tempCalibrationOffsetYaw=0; //for calculanion
	private float tempCalibrationOffsetRoll=0; //for calculanion
	private float calibrationOffsetPitch; //for calculanion
	private float calibrationOffsetYaw; //for calculanion
	private float calibrationOffsetRoll; //for calculanion

	private float anglePitchRaw; //for calculanion
	private float anglePitchCalibrated; //for calculanion
	private float anglePitchSmooth; //for calculanion
	private float smoothnessPitch=0.1f; //for inspector
	public float sensitivityPitch=1; //for note, work on motion rate. e.g -> 2: normal*2, 0.5: normal/2 as its order.
	public float limitPitch=45; //for note, control rotation pitch index
	public bool isReverseControl=false;//for note, control inside gear for inverse play control

	private float angleYawRaw; //for calculanion
	private float angleYawSmooth; //for calculanion
	private float smoothnessYaw=0.1f; //for inspector
	public float sensitivityYaw=1; //for note, work on motion rate. e.g -> 2: normal*2, 0.5: normal/2 as its order.
	public float limitYaw=45; //for note, control rotation yaw index

	private float angleRollRaw; //for calculanion
	private float angleRollSmooth; //for calculanion
	private float smoothnessRoll=0.1f; //for inspector
	public float sensitivityRoll=1; //for note, work on motion rate. e.g -> 2: normal*2, 0.5: normal/2 as its order.
	public float limitRoll=90; //for note,  control rotation roll index

	private Vector3 euler=Vector3.zero; 
	private Quaternion accelerationQuaternionToMakeStandart;
	private Vector3 acclerationStandart=new Vector3(0,-1,0);

	private Vector3 debugAccelerator=Vector3.zero;
	private float debugInputX=0;
	private float debugInputY=0;

	public float limitMinX; //for inspector, limit aircraft move positivly
	public float limitMaxX;//for inspector, limit aircraft move negativly
	public float limitMinY;//for inspector, limit aircraft move positivly
	public float limitMaxY;//for inspector, limit aircraft move negativly
	
	public float limitTurningMinX;//for inspector, turning action if X < this value
	public float limitTurningMaxX;//for inspector, turning action if X > this value
	public float limitTurningMinY;//for inspector, turning action if Y > this value
	public float limitTurningMaxY;//for inspector, turning action if Y > this value

	public float limitTurningCornerMinX;//for inspector, turning corner action if X < this value
	public float limitTurningCornerMaxX;//for inspector, turning corner action if X > this value

	private float tempSwapValue;
	
	private bool turnedLeft;
	private bool turnedRight;
	
	void Start ()
	{
		// The saved sensitivity is used as the Lerp factor each physics step and overrides the
		// inspector smoothness; 0.3 moves 30% toward the target per step.
		smoothness=PlayerPrefs.GetFloat("SensitivityLevel",0.3f);
		if(PlayerPrefs.GetInt("isReverseControl")==1){
			isReverseControl=true;
		}else{
			isReverseControl=false;
		}

		// Initial yaw reference from whatever tilt the phone reports at start; calibration
		// replaces it later.
		accelerationQuaternionToMakeStandart=Quaternion.FromToRotation(Input.acceleration,acclerationStandart);
	}

	
	void OnBecameVisible() 
	{
		Debug.Log("Aircraft OnBecameVisible, level: "+Application.loadedLevel);

	}
	void FixedUpdate ()
	{
		//Work on calibartion state with used platform
		if(!ControllerXCode.isDebug){ //work on device input based calibration phase
			accelerator=Input.acceleration;
		}else{ //add instance calibration for simulation
			debugInputY=Input.GetAxis("Vertical");
			debugInputX=Input.GetAxis("Horizontal");
			// Keyboard or joystick axes build a fake gravity vector, so the same tilt math runs in
			// the editor.
			debugAccelerator.x=-1+debugInputY+debugInputX;
			debugAccelerator.y=-debugInputX;
			debugAccelerator.z=debugInputY;
			accelerator=debugAccelerator;
		}
			
		
		//according to needs, if its landscape left home, landscape right home or portrait upside down, calculate angle collision related to orientation properties.
		if(isOrientationLandscapeRightHome){
			tempSwapValue = accelerator.x;
			accelerator.x = -accelerator.y;
			accelerator.y = tempSwapValue;
		}else if (isOrientationLandscapeLeftHome){ 
			tempSwapValue = accelerator.x;
			accelerator.x = accelerator.y;
			accelerator.y = -tempSwapValue;
		}else if (isOrientationPortraitUpsideDown){
			accelerator.x=-accelerator.x;
			accelerator.y=-accelerator.y;
		}

		//calculate raw value of pitch (rotation.x of aircraft)
		anglePitchRaw=normalizeAngle(-90-57.29578f*Mathf.Atan2(accelerator.y,accelerator.z));
		//calculate offset of raw value of pitch
		anglePitchCalibrated=normalizeAngle(anglePitchRaw-calibrationOffsetPitch);
		//calculate smooth value of pitch
		anglePitchSmooth=Mathf.Lerp(anglePitchSmooth,sensitivityPitch*anglePitchCalibrated,smoothness);
		//calculate rotation value of pitch and limit it, is so, if its notrevert control, work normal, else work vice versa
		if(!isReverseControl){
			euler.x=Mathf.Clamp(anglePitchSmooth,-1*limitPitch,limitPitch);
		}else{ 
			euler.x=Mathf.Clamp(-1*anglePitchSmooth,-1*limitPitch,limitPitch);
		}

		//calculate new acceleration value of calculated values of x and y to calculate rotation along y of aceleration calculate depans on x and y value
		Vector3 accelerationCalibrated=accelerationQuaternionToMakeStandart*accelerator;
		//calculate raw value of yaw (rotation.y of aircraft)
		angleYawRaw=normalizeAngle(90+57.29578f*Mathf.Atan2(accelerationCalibrated.y,accelerationCalibrated.x));
		//calculate smooth value of yaw
		angleYawSmooth=Mathf.Lerp(angleYawSmooth, sensitivityYaw*angleYawRaw, smoothness);
		//calculate rotation value of yaw and limit it
		euler.y=Mathf.Clamp(angleYawSmooth,-1*limitYaw,limitYaw);

		//calculate raw value of roll (rotation.z of aircraft), its opposite with yaw
		angleRollRaw=normalizeAngle(-angleYawRaw);
		//calculate smooth value of roll
		angleRollSmooth=Mathf.Lerp(angleRollSmooth, sensitivityRoll*angleRollRaw, smoothness);
		//calculate rotation value of roll and limit it
		euler.z=Mathf.Clamp(angleRollSmooth,-1*limitRoll,limitRoll);
		//get quaternion value from vector calculations
		Quaternion orientation=Quaternion.Euler(euler);
		
		//query calibartion is done, if so, markAsCalibrated call
		if(needCalibration){
			// Sums raw angles over calibrationTime+1 physics steps and divides each by that count,
			// so the result is their mean; calibrationTime 0 uses a single sample.
			tempCalibrationOffsetPitch=tempCalibrationOffsetPitch+anglePitchRaw/(calibrationTime+1); //for smooth provide (by calibrationTime+1)
			tempCalibrationOffsetYaw=tempCalibrationOffsetYaw+angleYawRaw/(calibrationTime+1); //for smooth provide (by calibrationTime+1)
			tempCalibrationOffsetRoll=tempCalibrationOffsetRoll+angleRollRaw/(calibrationTime+1); //for smooth provide (by calibrationTime+1)
			calibrationTimeIndex++;
			// The index reaches calibrationTime+1 after that many samples, matching the divisor
			// above.
			if(calibrationTimeIndex>calibrationTime){
				// The yaw reference is taken from the last sample only, not the average.
				accelerationQuaternionToMakeStandart=Quaternion.FromToRotation(accelerator,acclerationStandart);
				needCalibration=false;
				calibrationOffsetPitch=tempCalibrationOffsetPitch;
				calibrationOffsetYaw=tempCalibrationOffsetYaw;
				calibrationOffsetRoll=tempCalibrationOffsetRoll;
				// Accumulators reset so a later calibration, started by setting needCalibration
				// again, begins from zero.
				tempCalibrationOffsetPitch=0;
				tempCalibrationOffsetYaw=0;
				tempCalibrationOffsetRoll=0;
				calibrationTimeIndex=0;
			}
		}
		
		//for orientation 2 (aircraft always points itself parallel)
		if(turnedRight && ControllerXCode.cameraOption==2){
			orientation=Quaternion.Euler(orientation.eulerAngles.y,orientation.eulerAngles.x*(-1),orientation.eulerAngles.z);
		}else if(turnedLeft && ControllerXCode.cameraOption==2){
			orientation=Quaternion.Euler(orientation.eulerAngles.y*(-1),orientation.eulerAngles.x,orientation.eulerAngles.z);
		}
		//set orientation for the gameObject
		this.transform.rotation=orientation;
		
		// Any point inside the middle box or a corner zone leaves the rotation as computed;
		// outside them the aircraft snaps to ±90° roll and stays there until needTurnAction is
		// cleared.
		if(needTurnAction){
			//control border on sector, if in middle, move smoothly and forward
			//if around set, return back, if set, rotrate (rotate per axis z),
			//if x is lower than limitMinX bounce slighty and change rotation to 90 degree
			//if x is higher than limitMaxX bounce slighty and change rotation to -90 degree
			if(	
				this.transform.position.x>limitTurningMinX && 
			   	this.transform.position.x<limitTurningMaxX &&
			  	this.transform.position.y>limitTurningMinY && 
			 	this.transform.position.y<limitTurningMaxY ||
				
			 	(this.transform.position.x<limitTurningCornerMinX && 
			  	this.transform.position.y<limitTurningMaxY) ||	
				 
			 	(this.transform.position.x>limitTurningCornerMaxX && 
			  	this.transform.position.y<limitTurningMaxY) ||
				 
			 	(this.transform.position.x<limitTurningCornerMinX && 
			  	this.transform.position.y>limitTurningMinY) ||
				 		
				(this.transform.position.x>limitTurningCornerMaxX && 
			  	this.transform.position.y>limitTurningMinY)
			){
				
			}else if(turnedLeft){
				this.transform.rotation=Quaternion.Euler(this.transform.rotation.eulerAngles.x,this.transform.rotation.eulerAngles.y,90);
			}else if(turnedRight){
				this.transform.rotation=Quaternion.Euler(this.transform.rotation.eulerAngles.x,this.transform.rotation.eulerAngles.y,-90);
			}else if(this.transform.rotation.eulerAngles.z<180){
				this.transform.rotation=Quaternion.Euler(this.transform.rotation.eulerAngles.x,this.transform.rotation.eulerAngles.y,90);
				turnedLeft=true;
			}else if(this.transform.rotation.eulerAngles.z>180){
				this.transform.rotation=Quaternion.Euler(this.transform.rotation.eulerAngles.x,this.transform.rotation.eulerAngles.y,-90);
				turnedRight=true;
			}
			
		}else{
			turnedLeft=false;
			turnedRight=false;
		}
		
		// Velocity is reset each step from the facing and speed, so the clamps below act on this
		// step's value only.
		rigidbody.velocity=this.transform.forward*speedAircraft;

		//limit x coordinate
		if(rigidbody.position.x>limitMinX){
			if(rigidbody.velocity.x<0){
				Vector3 tempVelocity=rigidbody.velocity;
				tempVelocity.x=0;
				rigidbody.velocity=tempVelocity;
			}
		}else if(rigidbody.position.x<limitMaxX){
			if(rigidbody.velocity.x>0){
				Vector3 tempVelocity=rigidbody.velocity;
				tempVelocity.x=0;
				rigidbody.velocity=tempVelocity;
			}
		}
		//limit y coordinate
		if(rigidbody.position.y>limitMinY){
			if(rigidbody.velocity.y<0){
				Vector3 tempVelocity=rigidbody.velocity;
				tempVelocity.y=0;
				rigidbody.velocity=tempVelocity;
			}
		}else if(rigidbody.position.y<limitMaxY){
			if(rigidbody.velocity.y>0){
				Vector3 tempVelocity=rigidbody.velocity;
				tempVelocity.y=0;
				rigidbody.velocity=tempVelocity;
			}
		}
		//set traveled value, it can be used in any result panel
		PlayerPrefs.SetFloat("DistanceTraveled",transform.position.z);
		
	}
	
	/// <summary>
	/// One step of ±360 only; input must lie within -540 to 540. Example: 200 becomes -160.
	/// </summary>
	public float normalizeAngle(float angleToNormalize)
	{
		//method for normalizing position to understand as upright or upside down
		if(angleToNormalize<(-180)) 
			angleToNormalize+=360;
		else if(angleToNormalize>180)
			angleToNormalize-=360;
		return angleToNormalize;
	}
}
