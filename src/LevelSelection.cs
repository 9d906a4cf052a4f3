/*
 * Runs the level-select panel of 15 buttons. On enable it slides the panel in, maps the stored
 * level number onto the buttons, hides those before it, marks the current one with
 * CurrentLevelAnimatedSprite, and shows later ones white but with colliders off, so only the
 * current button takes taps. onBack hides the panel and moves it to a height chosen by
 * Constants.LevelSwitchFromMenu, and onLevelButton opens the store.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public GameObject[] levels;//0-14
	public float tweenTime;
	int currentLevel;
	public LevelCompleteFailScript LevelScript;
	public GameObject CurrentLevelAnimatedSprite;
    public TopBarScript topBar;
    public NewStoreScript store;

	void Start () {
	
	}

	void Update () {

	}

	void OnEnable(){

		Constants.Current_Scene = Constants.Android_Scene.LEVELSELECT;
		if(Constants.LevelSwitchFromMenu){
			LeanTween.moveLocalY (gameObject, -270, tweenTime).setEase(LeanTweenType.easeOutBack);

		}else{
			LeanTween.moveLocalY (gameObject, -270, tweenTime).setEase(LeanTweenType.easeOutBack);

		}
		currentLevel = PreferenceManager.getLevelNumber();
		// The level is wrapped to 1–15. Example: 17 becomes 2, and 30 becomes 15.
		currentLevel = currentLevel > 15 ? ((currentLevel - 1) %15) + 1 : currentLevel;
		Debug.Log ("Testing value:" +currentLevel);
		for(int i = 0 ; i < 15 ;i++){

			// After wrapping, currentLevel%16 equals currentLevel; for level 4, index 3 is
			// current, 0–2 are hidden and 4–14 stay locked.
			if(i < (currentLevel%16)-1){
				levels[i].collider.enabled = false;
				levels[i].SetActive(false);
			}
			else if(i == (currentLevel%16)-1){

				levels[i].SetActive(true);
				levels[i].collider.enabled = true;
				CurrentLevelAnimatedSprite.transform.parent = this.transform;
				// The button's own sprite becomes fully transparent so only the animated marker
				// placed on its position shows.
				levels[i].GetComponent<tk2dSprite>().color = new Color(0,0,0,0);
				CurrentLevelAnimatedSprite.SetActive(true);
				CurrentLevelAnimatedSprite.transform.position = levels[i].transform.position;
			}
			else if(i > (currentLevel%16)-1){

				levels[i].SetActive(true);
				levels[i].GetComponent<tk2dSprite>().color = Color.white;
				levels[i].collider.enabled = false;
			}

		}
	}

	public void onBack(){
		gameObject.SetActive(false);

		if(Constants.LevelSwitchFromMenu){
			LeanTween.moveLocalY (gameObject, 538.4f, tweenTime).setEase(LeanTweenType.easeOutBack);
			
		}else{
			LeanTween.moveLocalY (gameObject, 270.4f, tweenTime).setEase(LeanTweenType.easeOutBack);
			
		}
	}
    public void onLevelButton()
    {
        store.gameObject.SetActive(true);
    }
}
