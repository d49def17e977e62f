/*
 * Builds the scrolling row of level-select tiles for the world picked in SelectWorld_BM and sets
 * how far the slider may scroll. OnEnable picks each tile's sprite from a per-world order table,
 * then CreateTiles clones one template tile per extra level, locks those past the saved unlock
 * count, and scrolls the slider to the last unlocked tile. RefreshTiles later re-reads the saved
 * count and updates the locks and scroll position. OnDisable destroys every clone while keeping
 * the template, so each enable builds a fresh row.
 */
using UnityEngine;

public class LevelButtonsCreator_BM : MonoBehaviour {
	public float spaceBetween				= 5f;
	public SliderControllerNew sliderScriptRef;
	public GameObject tile;
	public Sprite[] _sprits;
	
	private int total_W1					= 15;
	private int total_W2					= 15;
	
	public Sprite[] themsSkins;
	public Sprite[] themsSkins_W2;

	/// <summary>
	/// Set on each enable, giving other scripts access to the row that is currently active.
	/// </summary>
	public static LevelButtonsCreator_BM mee;
	
	private float currentLevelDistance;

    public System.Collections.Generic.List<LevelSObject> lvlButtons = new System.Collections.Generic.List<LevelSObject>();
	
	/// <summary>
	/// Indexes into themsSkins for each tile; only the first total_W1 entries are read.
	/// </summary>
	private int[] spritesOrder_W1 = new int[]{0,1,2,3,4,5,6,7,8,9,0,1,2,3,4,5};
	private int[] spritesOrder_W2 = new int[]{4,4,2,3,2,2,4,2,2,6,6,0,2,1,3,5};
	
	private int totalLvls = 1;
	


	void OnEnable(){
		mee	= this;


		// Worlds other than 1 or 2 get no tiles and no scroll limit.
		if(SelectWorld_BM.selectedWorld == 1){
			_sprits 			= new Sprite[total_W1];

			Debug.Log("total_W1" + total_W1);

			for( int i= 0; i < total_W1; i ++ ){
				_sprits[i] = themsSkins[spritesOrder_W1[i]];
			}

			CreateTiles(total_W1);
			// Furthest left the slider may go, so the last tile can be shown; with 15 tiles and
			// spaceBetween 5 this is (15 - 1) * -5 = -70.
			sliderScriptRef.maxLeft	= Mathf.Round((total_W1 - 1) * (spaceBetween * -1));
		}else
		if(SelectWorld_BM.selectedWorld == 2){

			this._sprits 		= new Sprite[total_W2];
			for( int i= 0; i < total_W2; i ++ ){
				this._sprits[i] = this.themsSkins_W2[this.spritesOrder_W2[i]];
			}

			this.CreateTiles(total_W2);
			sliderScriptRef.maxLeft	= Mathf.Round( (total_W2 - 1) * (spaceBetween * -1) );
		}
		

		
	}
	
	public void RefreshTiles()
	{
		int newCur = 1;
		if(SelectWorld_BM.selectedWorld == 1){
            newCur = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, totalLvls);	
		}else{
			if(SelectWorld_BM.selectedWorld == 2){
                newCur = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked, totalLvls);	
			}
		}
		
		
		tile.GetComponent<LevelSObject>().isLock = 0;
		// Assumes lvlButtons already holds at least 15 tiles, which CreateTiles builds; otherwise
		// the index throws. Tiles past the saved unlock count stay locked.
		for(int i=1;i<=15;i++)
		{
			this.lvlButtons[i-1].isLock = (i <= newCur) ? 0 : 1;
		}
		this.sliderScriptRef.isReady = true;
		// Moves the row left by one spacing per unlocked level after the first, so the newest
		// unlocked tile is in view; 4 unlocked at spacing 5 gives x = -15.
		currentLevelDistance= -spaceBetween * (newCur-1);
        Vector3 newPos = sliderScriptRef.Slider.transform.position;
        newPos.x = currentLevelDistance;
		sliderScriptRef.Slider.transform.position = newPos;
	}

	void CreateTiles(int total){

		// One is the default unlock count when nothing has been saved yet, so level 1 is always
		// open.
		totalLvls = 1;
        int unlockedCount = PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, totalLvls);
		
		if(SelectWorld_BM.selectedWorld == 1){
            unlockedCount = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, totalLvls);
		}else{
			if(SelectWorld_BM.selectedWorld == 2){
                unlockedCount = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked, totalLvls);	
			}
		}
		
		
		
		/* first tile start */
		lvlButtons.Add(tile.GetComponent<LevelSObject>());
		tile.GetComponent<LevelSObject>().isLock = 0;
		
		for( int i= 1; i < total; i ++ ){
			
			GameObject newTile 	= (GameObject)Instantiate(tile);
			newTile.transform.SetParent( this.transform );

			Vector3 newPos= newTile.transform.position;
			// Each clone is shifted right by its index times the spacing; the fourth tile (i = 3)
			// sits 15 units right at the default spacing.
			newPos.x += (i) * spaceBetween;
			newTile.transform.localPosition = newPos;
			
			newTile.GetComponent<LevelSObject>().lvlNumber.text = string.Empty + (i + 1);


			// i is zero-based, so with 3 levels unlocked tiles 0, 1 and 2 open and the rest lock.
			if(i< (unlockedCount)){
				newTile.GetComponent<LevelSObject>().isLock = 0;
			}
			else {
				newTile.GetComponent<LevelSObject>().isLock = 1;
			}
		
			lvlButtons.Add(newTile.GetComponent<LevelSObject>());		
		}
		
		
		this.sliderScriptRef.isReady = true;
		currentLevelDistance= -spaceBetween * (unlockedCount-1);
        Vector3 newPos2 = sliderScriptRef.Slider.transform.position;
        newPos2.x = currentLevelDistance;
		sliderScriptRef.Slider.transform.position = newPos2;

		// Only the first tile's sprite is refreshed here.
		lvlButtons[0].UpdateSprite();
	}

	public void DestroyLevels(){
	    // The template is kept for the next build, so its tween is stopped rather than destroying
	    // it; destruction starts at index 1.
	    iTween.Stop(	lvlButtons[0].gameObject);
		for( int i = 1; i < lvlButtons.Count; i ++ ){
			Destroy( lvlButtons[i].gameObject );
		}
        lvlButtons.Clear();
        _sprits = null;
	}

	void OnDisable(){
		DestroyLevels();
	}
	
}
