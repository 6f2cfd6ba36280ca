/*
 * Counts camera renders from -1; when the count equals the stored WailtTillRender value, it writes
 * the loaded level index to UnityLoadedLevel once and then stops counting.
 */
using UnityEngine;

public class LevelIsReady : MonoBehaviour {

	int gameRenderCount = -1;
	
	void OnPostRender () 
	{
		if ( gameRenderCount == PlayerPrefs.GetInt( "WailtTillRender" ) )
		{
			PlayerPrefs.SetInt( "UnityLoadedLevel", Application.loadedLevel );
			
			
			
			gameRenderCount++;
		}
		else
		{
			if ( gameRenderCount > PlayerPrefs.GetInt( "WailtTillRender" ) )
			{
				return;
			}
			else
			{
				gameRenderCount++;
			}
		}
		
		
	}
	
	void Start()
	{
		gameRenderCount = -1;
	}
}
