/*
 * Sets the crop for the field being worked when a seed button is clicked, then closes the menu.
 * currentField is 1-based, so field 3 writes Fields[2]; a tutorial event is logged only while the
 * sow tutorial is unfinished, and backBtn returns to the previous main state.
 */
using UnityEngine;
using PublicENUMS;

public class SeedSelectionMenuListenerNew : MonoBehaviour {
		
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick()
	{
		
		 if (gameObject.name.Equals ("backBtn"))
		{
		}
		else if (gameObject.name.Equals ("btnWheat"))
		{
			
			if(!UserPrefs.isSowTutorialCompleted)
			{
				GAManager.Instance.LogDesignEvent("Tutorial::Sow::SelectSeed::Wheat") ;
			}
			 
			 DataManager.Instance.Fields[UserPrefs.currentField-1].CropType=CropsType.WHEAT;
			backBtn();
		}
		else if (gameObject.name.Equals ("btnCanola"))
		{	
			
			if(!UserPrefs.isSowTutorialCompleted)
			{
				GAManager.Instance.LogDesignEvent("Tutorial::Sow::SelectSeed::Canola") ;
			}
			
			 DataManager.Instance.Fields[UserPrefs.currentField-1].CropType=CropsType.CANOLA;
			 backBtn();
		}
		else if (gameObject.name.Equals ("btnBarley"))
		{
			
			if(!UserPrefs.isSowTutorialCompleted)
			{
				GAManager.Instance.LogDesignEvent("Tutorial::Sow::SelectSeed::Barley") ;
			}

			 
			  DataManager.Instance.Fields[UserPrefs.currentField-1].CropType=CropsType.BARLEY;
			 backBtn();
		}
	}
	/// <summary>
	/// Shared exit for every seed button; timeScale is restored only for a return to gameplay.
	/// </summary>
	private void backBtn()
	{
		
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.Instance.GetPreviousMainGameState());
		
        if (GameManager.Instance.GetPreviousMainGameState() == GameManager.GameState.GAMEPLAY)
        {
                Time.timeScale = 1;
         } 
	}
}
