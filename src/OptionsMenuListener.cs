/*
 * Handles clicks on the options menu's buttons, ignoring them unless the game is in the
 * OPTIONSMENU state, and routes each by the button's name. Leaving returns GameManager to the
 * previous main state, and timeScale goes back to 1 only when that state is GAMEPLAY, undoing the
 * pause set when the menu was opened from the HUD.
 */
using UnityEngine;
using PublicENUMS;

public class OptionsMenuListener : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		
		if(GameManager.Instance.GetCurrentGameState()==GameManager.GameState.OPTIONSMENU)
		{
		if (gameObject.name.Equals ("pricesBtn"))
		{	
				
				GAManager.Instance.LogDesignEvent("Options::Prices") ;
				
				transform.root.GetComponent<TutorialManager>().ShowHidePricesArrow(false);
				
				GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND , GameManager.GameState.PRICESMENU );
				
		}
		
		else
		if(gameObject.name.Equals ("settingsBtn"))//this is the level settings
		{
			
			GAManager.Instance.LogDesignEvent("Options::Setting") ;
			
				GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND , GameManager.GameState.LEVELSETTINGS  );
		}
		else if (gameObject.name.Equals ("continueBtn"))
			//this is  the continue button
		{
			
			// The selling-place arrow that opening the map hides is shown again while the sell
			// tutorial is unfinished.
			if(UserPrefs.isSellingActivity && !UserPrefs.isSellTutorialCompleted)
			{
				

				GameObject.FindWithTag("Hud").GetComponent<TutorialManager>().ShowHideSellingPlaceMapArrow(true);
			}

            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.Instance.GetPreviousMainGameState());

            if (GameManager.Instance.GetPreviousMainGameState() == GameManager.GameState.GAMEPLAY)
            {
                Time.timeScale = 1;
            }
			
		}
		
		else if (gameObject.name.Equals ("quitBtn"))
		{
				if(GameManager.Instance.GetPreviousMainGameState() ==GameManager.GameState.GAMEPLAY   )
				{
					if(!UserPrefs.isSellingActivity)
					{
						GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND , GameManager.GameState.QUITGAME  );


					}
					else
					{
						// Quitting a selling run counts the sell tutorial as done and banks the
						// trailer's load: silo ids are 1-based, so a crop in silo 2 adds its
						// carringAmount to Silos[1].
						UserPrefs.isSellTutorialCompleted=true;
						 GrainsManager activeTrailer = GameObject.Find("Trailer").GetComponent<GrainsManager>() ;
						 if(activeTrailer.carringCrop!=PublicENUMS.CropsType.EMPTY)
					 	{
							DataManager.Instance.Silos[DataManager.Instance.GetSiloIdOnCropType(activeTrailer.carringCrop)-1].Quantity+=activeTrailer.carringAmount;
						}

                        Application.LoadLevel("MenusScene");

                        GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.DASHBOARD);
						// timeScale is global and outlives the scene load, so it is reset here to
						// keep the menus scene from starting paused.
						Time.timeScale=1;
						
					}
				}
				else
				{
                    // Quit from any state other than gameplay just returns to that state.
                    GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.Instance.GetPreviousMainGameState());
				}
			
		}
		else if (gameObject.name.Equals ("backBtn"))//this is the option menu
		{
				if(UserPrefs.isSellingActivity && !UserPrefs.isSellTutorialCompleted)
				{
					
					
					GameObject.FindWithTag("Hud").GetComponent<TutorialManager>().ShowHideSellingPlaceMapArrow(true);
				}
				
            GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.Instance.GetPreviousMainGameState());

            if (GameManager.Instance.GetPreviousMainGameState() == GameManager.GameState.GAMEPLAY)
            {
                Time.timeScale = 1;
            }
		}
		}
	}
}
