/*
 * Sets up every object tagged Gate once, at scene start. The gate number comes from the object's
 * own name, and the sector and sector level come from its parent's name. Gates in levels 1 and 2
 * get a trigger collider and a disabled Animation component. A clip is drawn at random from the
 * matching inspector array, with a per-sector chance of drawing none. When a clip is drawn, the
 * gate is posed at its first frame and given a GateAnimation with that sector's start distance.
 * The non-public fields are scratch values reused for each gate.
 */
using UnityEngine;
using System;

//This script controls gates that created beginning of the scene-> placement, animation, conditions
[Serializable]
public class ControllerGate : MonoBehaviour
{
	public AnimationClip[] animationsLevel1Gate1;//for-inspector
	public AnimationClip[] animationsLevel1Gate2;//for-inspector
	public AnimationClip[] animationsLevel1Gate3;//for-inspector
	public AnimationClip[] animationsLevel1Gate4;//for-inspector
	public AnimationClip[] animationsLevel2Gate1;//for-inspector
	public AnimationClip[] animationsLevel2Gate2;//for-inspector
	public AnimationClip[] animationsLevel2Gate3;//for-inspector
	public float[] staticGatePercentOnSectors;//for-inspector
	public float[] distanceFromAircraftToStartAnimationBySector;//for-inspector
	Animation addedAnimation;//for-inspector
	GateAnimation scriptGateAnimation;//for-inspector
	BoxCollider addedBoxCollider;//for-inspector
	MeshCollider addedMeshCollider;//for-inspector
	AnimationClip randomAnimationClip;//for-inspector
	void Start(){
		//Finds all gate inorder to give properties depends
		GameObject[] gateObjects = GameObject.FindGameObjectsWithTag("Gate");
		Debug.Log("Founded Gate Number"+gateObjects.Length);
		int count=0;
		foreach(GameObject tempGateObject in gateObjects){
			count++;
			string tempGateObjectName=tempGateObject.name;
			// Every gate needs a parent, since its sector is read from the parent's name.
			string tempGateObjectParentName=tempGateObject.transform.parent.name;
			int tempSectorLevelNumber=getSectorLevelNumber(tempGateObjectParentName);
			int tempSectorNumber=getSectorNumber(tempGateObjectParentName);
			int tempGateNumber=getGateNumber(tempGateObjectName);
			// Level 3 covers S11, S12 and any parent name that matches no sector, so those gates
			// are left untouched.
			if(tempSectorLevelNumber==1 || tempSectorLevelNumber==2){
				setGatePositionAndAnimation(tempGateObject,tempGateNumber, tempSectorNumber, tempSectorLevelNumber);
			}
		}
	}
	//for parse name to gate,sector,and section
	public int getGateNumber(string gateName){
		int gateNumber=0;
		// Checks run from 1 to 4 on substrings, so the first match wins; a name matching none
		// returns 0, which later leads to no clip.
		if(gateName.Contains("G1")||gateName.Contains("Gate01.")){
			gateNumber=1;
		}else if(gateName.Contains("G2")||gateName.Contains("Gate02.")){
			gateNumber=2;
		}else if(gateName.Contains("G3")||gateName.Contains("Gate03.")){
			gateNumber=3;
		}else if(gateName.Contains("G4")||gateName.Contains("Gate04.")){
			gateNumber=4;
		}else{
			gateNumber=0;
		}
		return gateNumber;
	}
	//for parse name to gate,sector,and section
	public int getSectorLevelNumber(string gateParentName){
		int sectorNumberOfGate=0;
		// The S1 test needs "S1_" so that S10, S11 and S12 do not match; S10 falls through to
		// level 2 here, S11 and S12 to level 3.
		if(gateParentName.Contains("S1_")||gateParentName.Contains("S2")||gateParentName.Contains("S3")||gateParentName.Contains("S4")||gateParentName.Contains("S5")){
			sectorNumberOfGate=1;
		}else if(gateParentName.Contains("S6")||gateParentName.Contains("S7")||gateParentName.Contains("S8")||gateParentName.Contains("S9")||gateParentName.Contains("S10")){
			sectorNumberOfGate=2;
		}else{
			sectorNumberOfGate=3;
		}
		return sectorNumberOfGate;
	}
	//for parse name to gate,sector,and section
	public int getSectorNumber(string gateParentName){
		int currentSectorNumber=0;
		// A parent name matching none returns 0; Start never passes such gates on, because
		// getSectorLevelNumber puts them in level 3.
		if(gateParentName.Contains("S1_")){
			currentSectorNumber=1;
		}else if(gateParentName.Contains("S2")){
			currentSectorNumber=2;
		}else if(gateParentName.Contains("S3")){
			currentSectorNumber=3;
		}else if(gateParentName.Contains("S4")){
			currentSectorNumber=4;
		}else if(gateParentName.Contains("S5")){
			currentSectorNumber=5;
		}else if(gateParentName.Contains("S6")){
			currentSectorNumber=6;
		}else if(gateParentName.Contains("S7")){
			currentSectorNumber=7;
		}else if(gateParentName.Contains("S8")){
			currentSectorNumber=8;
		}else if(gateParentName.Contains("S9")){
			currentSectorNumber=9;
		}else if(gateParentName.Contains("S10")){
			currentSectorNumber=10;
		}else if(gateParentName.Contains("S11")){
			currentSectorNumber=11;
		}else if(gateParentName.Contains("S12")){
			currentSectorNumber=12;
		}else{
			currentSectorNumber=0;
		}
		return currentSectorNumber;
	}
	//for getting random number in range, if value is -1, indicates that no animation
	public int getRandomIndex(int maxValueExlusive, float percentForMax){
		// Range with floats can return 100, which the modulo folds to 0, keeping the value from 0
		// up to just under 100.
		float randomIndex=UnityEngine.Random.Range(0f, 100f)%100; //for bias controlation for edge values
		int realIndex=maxValueExlusive;
		// The share left after the static percentage is split evenly among the clip slots.
		// Example: maxValueExlusive 3 and percentForMax 40 give a divider of 20, so values up to
		// 20 give 0, up to 40 give 1, up to 60 give 2, and anything above 60 keeps 3.
		float divider=(100-percentForMax)/maxValueExlusive; //calculate percent for ranges
		for(int i=1;i<=maxValueExlusive;i++){
			if(randomIndex<=(divider*i)){
				realIndex=i-1;
				break;
			}
		}
		// Returning maxValueExlusive, about percentForMax percent of the time, is the no-animation
		// case: with three clips in the array, index 3 fails the length test in
		// setGatePositionAndAnimation and the clip becomes null.
		return realIndex;
	}
	//where all properties set for each gate like collider, animation, anim.."where its set
	public void setGatePositionAndAnimation(GameObject gateObject, int gateNumber, int sectorNumber,int sectorLevelNumber){
		int tempRandomIndex=0;
		int tempRandomIndex2=0;
		if(sectorLevelNumber==1){
			// When called from Start, sectorNumber is 1 to 10, so both per-sector arrays need at
			// least ten entries.
			tempRandomIndex=getRandomIndex(3, staticGatePercentOnSectors[sectorNumber-1]);
			if(gateNumber==1 && tempRandomIndex< animationsLevel1Gate1.Length){
				randomAnimationClip=animationsLevel1Gate1[tempRandomIndex];
			}else if(gateNumber==2 && tempRandomIndex< animationsLevel1Gate2.Length){
				randomAnimationClip=animationsLevel1Gate2[tempRandomIndex];
			}else if(gateNumber==3 && tempRandomIndex< animationsLevel1Gate3.Length){
				randomAnimationClip=animationsLevel1Gate3[tempRandomIndex];
			}else if(gateNumber==4 && tempRandomIndex< animationsLevel1Gate4.Length){
				randomAnimationClip=animationsLevel1Gate4[tempRandomIndex];
			}else{
				randomAnimationClip=null;
			}
			
			// Level 1 gates get a box trigger whether or not a clip was chosen.
			addedBoxCollider=(BoxCollider)gateObject.AddComponent(typeof(BoxCollider));
			addedBoxCollider.isTrigger=true;
		}else if(sectorLevelNumber==2){
			// Gate 1 on level 2 chooses between one clip and none; gates 2 and 3 choose between
			// two clips and none.
			tempRandomIndex=getRandomIndex(1, staticGatePercentOnSectors[sectorNumber-1]);
			tempRandomIndex2=getRandomIndex(2, staticGatePercentOnSectors[sectorNumber-1]);
			if(gateNumber==1 && tempRandomIndex< animationsLevel2Gate1.Length){
				randomAnimationClip=animationsLevel2Gate1[tempRandomIndex];
			}else if(gateNumber==2 && tempRandomIndex2< animationsLevel2Gate2.Length){
				randomAnimationClip=animationsLevel2Gate2[tempRandomIndex2];
			}else if(gateNumber==3 && tempRandomIndex2< animationsLevel2Gate3.Length){
				randomAnimationClip=animationsLevel2Gate3[tempRandomIndex2];
			}else{
				randomAnimationClip=null;
			}
			
			// Level 2 gates get a mesh trigger instead of a box.
			addedMeshCollider=(MeshCollider)gateObject.AddComponent(typeof(MeshCollider));
			addedMeshCollider.isTrigger=true;
		}else{
			randomAnimationClip=null;
		}
		
		
		// The Animation component is added and disabled even for gates with no clip.
		addedAnimation=(Animation)gateObject.AddComponent("Animation");
		addedAnimation.enabled=false;
		if(randomAnimationClip){
			addedAnimation.AddClip(randomAnimationClip, randomAnimationClip.name);
			addedAnimation.clip=randomAnimationClip;
			addedAnimation.playAutomatically=false;
			AnimationState addedAnimationState;
			addedAnimationState=addedAnimation[randomAnimationClip.name];
			addedAnimationState.weight=1;
			addedAnimationState.enabled=true;
			// Sampling at normalized time 0 and then stopping poses the gate at the clip's first
			// frame without playing it.
			addedAnimationState.normalizedTime=0;
			addedAnimation.Sample();
			addedAnimation.Stop();
			addedAnimation.enabled=false;
			scriptGateAnimation=(GateAnimation)gateObject.AddComponent(typeof(GateAnimation));
			// The start distance is indexed by sector in the same way as the static percentages.
			scriptGateAnimation.distanceFromAircraft=distanceFromAircraftToStartAnimationBySector[sectorNumber-1];
		}

	}
	
	/// <summary>
	/// Empty; all setup is done once in Start.
	/// </summary>
	void Update () 
	{
		
	}
	
}
