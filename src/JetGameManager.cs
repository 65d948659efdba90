/*
 * Recycles the scenery of an endless vertical run so that a fixed set of objects keeps reappearing
 * ahead of this object's own transform. Awake caches the start layout and the highest Y of each
 * group. Each MoveLeftWAll call then snaps one wall pair back to its start height and lifts every
 * enemy, coin layout and special pickup that has fallen behind. topEagleY, topDogY and
 * topCoinPickupLayoutY carry the highest placed Y between calls, so new items stack above earlier
 * ones instead of overlapping. Awake must run first, because MoveLeftWAll depends on
 * playerTransform and the cached defaults.
 */
using UnityEngine;

[System.Serializable]
public class JetGameManager : MonoBehaviour {
	public Transform wallLeft1;
	public Transform wallLeft2;
	public Transform wallLeft1StartPos;
	public Transform wallLeft2StartPos;
	
	public Transform wallRight1;
	public Transform wallRight2;
	public Transform wallRight1StartPos;
	public Transform wallRight2StartPos;	
	/// <summary>
	/// Goes up by one on each MoveLeftWAll call; nothing in this class reads it.
	/// </summary>
	public int triggerCounter=0;
	/// <summary>
	/// This is the transform of the object this component is attached to, not a separately assigned
	/// player.
	/// </summary>
	private Transform playerTransform;
	/// <summary>
	/// Needs at least eight entries: indices 0 to 5 and 6 to 7 are recycled as two separate groups,
	/// and Awake reads entries 5 and 7.
	/// </summary>
	public EnemyPool[] enemyPool;
	/// <summary>
	/// Highest Y given to an enemy in group 0 to 5 (and, in topDogY, group 6 to 7); a recycled
	/// enemy is placed relative to it when the player is still below it.
	/// </summary>
	private float topEagleY;
	private float topDogY;
	
	
	/// <summary>
	/// Needs three pools, each holding five pickup transforms plus matching default X and Y arrays
	/// of at least five entries.
	/// </summary>
	public PickUpPool[] pickUpPool;
	/// <summary>
	/// Highest Y given to any coin layout; it is shared by all three pools.
	/// </summary>
	private float topCoinPickupLayoutY;
	
	/// <summary>
	/// Only entries 0 and 1 are moved.
	/// </summary>
	public PickUpSpecialPool[] pickUpSpecialPool;
	
	/// <summary>
	/// Runs before MoveLeftWAll can use the cached values; it raises the second wall pair to its
	/// start height so the two pairs start staggered.
	/// </summary>
	public virtual void  Awake (){	
		float tempPosY=wallLeft2StartPos.position.y;
		Vector3 tempWallLeft2=wallLeft2.position;
		tempWallLeft2.y=tempPosY;
		wallLeft2.position=tempWallLeft2;
		
		
		float tempPosY2=wallRight2StartPos.position.y;
		Vector3 tempWallRight2=wallRight2.position;
		tempWallRight2.y=tempPosY2;
		wallRight2.position=tempWallRight2;
		
		playerTransform=transform;	
				
		// Runs before the defaults below are cached; it changes only world Z, so the cached local
		// X and Y are unaffected.
		MagnetoEnlargePickupsBoxCollider();
		
		for (int i=0;i<3;i++){
		for (int n=0; n<5;n++){
			// Stores each child pickup's local position so a layout can be restored when it is
			// reused.
			pickUpPool[i].pickUpsTransformXDefault[n]= pickUpPool[i].pickUpsTransform[n].localPosition.x;
			pickUpPool[i].pickUpsTransformYDefault[n]=pickUpPool[i].pickUpsTransform[n].localPosition.y;
		}
		}
		
		topEagleY=enemyPool[5].enemyTransform.position.y;
		topDogY=enemyPool[7].enemyTransform.position.y;
	
		topCoinPickupLayoutY=pickUpPool[0].pickUpLayoutTransform.position.y;
		
	}
		
	// Use this for initialization 
	public virtual void  Start (){
		
		 	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}
	
	/// <summary>
	/// firstWall selects which wall pair, 1 or 2, snaps back to its start Y; the two pairs
	/// alternate as they are left behind.
	/// </summary>
	public virtual void  MoveLeftWAll ( bool firstWall  ){
		
		triggerCounter++;
		if (firstWall){
		
			//-----MOVE Endless Walls
			float tempPosY=wallLeft1StartPos.position.y;
			Vector3 tempWallLeft1=wallLeft1.position;
			tempWallLeft1.y=tempPosY;
			wallLeft1.position = tempWallLeft1;
			
			float tempPosY2=wallRight1StartPos.position.y;
			Vector3 tempWallRight1=wallRight1.position;
			tempWallRight1.y=tempPosY2;
			wallRight1.position=tempWallRight1;

		}else{
		
			float tempPosY=wallLeft2StartPos.position.y;
			Vector3 tempWallLeft2=wallLeft2.position;
			tempWallLeft2.y=tempPosY;
			wallLeft2.position=tempWallLeft2;
			
			
			float tempPosY2=wallRight2StartPos.position.y;
			Vector3 tempWallRight2=wallRight2.position;
			tempWallRight2.y=tempPosY2;
			wallRight2.position=tempWallRight2;

		}
								
		//---Move EnemyPool
		for (int i=0;i<6;i++){
			
			// Unity's implicit bool conversion skips entries that are unassigned or destroyed.
			if (enemyPool[i].enemyTransform){
				// An enemy is recycled only once it sits more than 6 units below the player.
				if (playerTransform.position.y> enemyPool[i].enemyTransform.position.y+6){
					
					//Eagles
					if (playerTransform.position.y>topEagleY){
						
						// When the player is already above every earlier placement, the spawn is
						// measured from the player. For i=2 this is the player's Y plus 30 to 69,
						// since the int overload of Random.Range excludes its maximum.
						float tempPosY=playerTransform.position.y+Random.Range(30,50+i*i*5);
						Vector3 tempEnemySpawnerPosition=enemyPool[i].enemyTransform.position;
						tempEnemySpawnerPosition.y=tempPosY;
						enemyPool[i].enemyTransform.position=tempEnemySpawnerPosition;
						
					}else{
						
						// Otherwise the enemy stacks on the current top, for example topEagleY 100
						// gives 130 to 139.
						float tempPosY=topEagleY+Random.Range(30,40);
						Vector3 tempEnemySpawnerPosition=enemyPool[i].enemyTransform.position;
						tempEnemySpawnerPosition.y=tempPosY;
						enemyPool[i].enemyTransform.position=tempEnemySpawnerPosition;
					
					}
					// The new top is simply this enemy's Y, even if an earlier top was higher.
					topEagleY=enemyPool[i].enemyTransform.position.y;
				}
			}
		}
		
		for (int i=6;i<8;i++){
		//--Dogs
			if (enemyPool[i].enemyTransform){ 
				print ("move dog "+i);
				// Indices 6 to 7 use a 10-unit margin and wider gaps (40 to 59 or 40 to 64 above
				// the player) than the first group.
				if (playerTransform.position.y> (enemyPool[i].enemyTransform.position.y+10)){
					
					if (playerTransform.position.y>topDogY){
						
						float tempPosY=playerTransform.position.y+Random.Range(40,60+i*5);
						Vector3 tempEnemySpawnerPosition=enemyPool[i].enemyTransform.position;
						tempEnemySpawnerPosition.y=tempPosY;
						enemyPool[i].enemyTransform.position=tempEnemySpawnerPosition;
						
					}else{
						
						float tempPosY=topDogY+Random.Range(40,50);
						Vector3 tempEnemySpawnerPosition=enemyPool[i].enemyTransform.position;
						tempEnemySpawnerPosition.y=tempPosY;
						enemyPool[i].enemyTransform.position=tempEnemySpawnerPosition;
					
					}
					topDogY=enemyPool[i].enemyTransform.position.y;
				}
			}
		}
	
		//--------MOVE PickUps
		for(int i1=0;i1<3;i1++){
			
		
		if (pickUpPool[i1].pickUpLayoutTransform){
		// A layout is reused once it is more than 7 units below the player.
		if (playerTransform.position.y> pickUpPool[i1].pickUpLayoutTransform.position.y+7){
			
			// Resets all five children to their cached local positions.
			for (int n=0; n<5;n++){ 
				float tempPosX1=pickUpPool[i1].pickUpsTransformXDefault[n];
				Vector3 tempPickUpPosX=pickUpPool[i1].pickUpsTransform[n].localPosition;
				tempPickUpPosX.x=tempPosX1;
				pickUpPool[i1].pickUpsTransform[n].localPosition=tempPickUpPosX;
					
				float tempPosY=pickUpPool[i1].pickUpsTransformYDefault[n];
				Vector3 tempPickUpPosY=pickUpPool[i1].pickUpsTransform[n].localPosition;
				tempPickUpPosY.y=tempPosY;
				pickUpPool[i1].pickUpsTransform[n].localPosition=tempPickUpPosY;
					
				}
				
				// Stacks on the shared top while it is ahead of the player. For example, i1=2 with
				// a top at 200 gives 215 to 232.
				if (topCoinPickupLayoutY>playerTransform.position.y){
				
					float tempPosY1=topCoinPickupLayoutY+Random.Range(15,25+i1*i1*2);
					Vector3 tempPickUpPos1=pickUpPool[i1].pickUpLayoutTransform.position;
					tempPickUpPos1.y=tempPosY1;
					pickUpPool[i1].pickUpLayoutTransform.position=tempPickUpPos1;
					
					topCoinPickupLayoutY=pickUpPool[i1].pickUpLayoutTransform.position.y;
				
			
			}else{
				
				float tempPosY=playerTransform.position.y+Random.Range(15,30+i1*i1*5);
				Vector3 tempPickUpPos=pickUpPool[i1].pickUpLayoutTransform.position;
				tempPickUpPos.y=tempPosY;
				pickUpPool[i1].pickUpLayoutTransform.position=tempPickUpPos;
				topCoinPickupLayoutY=pickUpPool[i1].pickUpLayoutTransform.position.y;
			}
		
			//NO DUPLICATES !!! 
			for (int i2=0; i2<3;i2++){
				if (i2!=i1){
				if( Mathf.Abs (pickUpPool[i2].pickUpLayoutTransform.position.y-pickUpPool[i1].pickUpLayoutTransform.position.y)<10){
				if( Mathf.Abs (pickUpPool[i2].pickUpLayoutTransform.position.x-pickUpPool[i1].pickUpLayoutTransform.position.x)<5){
					float tempPosY=topCoinPickupLayoutY+Random.Range(10,20+i1*i1*2);
					Vector3 tempPickUpPos=pickUpPool[i1].pickUpLayoutTransform.position;
					tempPickUpPos.y=tempPosY;
					pickUpPool[i1].pickUpLayoutTransform.position=tempPickUpPos;
				}
				}
				}
			}
			
	
	//---Random X Position for other layouts
		int rand=Random.Range(0,3);
		int rand1=Random.Range(0,2);
	
	//Left
		if (i1==0){
		if (rand==0){
			int tempPosX=-4;
			Vector3 tempPickUpLayoutPosX=pickUpPool[i1].pickUpLayoutTransform.position;
			tempPickUpLayoutPosX.x=tempPosX;
			pickUpPool[i1].pickUpLayoutTransform.position=tempPickUpLayoutPosX;
		}else if (rand==1){
			int tempPosX1=0;
			Vector3 tempPickUpLayoutPosX=pickUpPool[i1].pickUpLayoutTransform.position;
			tempPickUpLayoutPosX.x=tempPosX1;
			pickUpPool[i1].pickUpLayoutTransform.position=tempPickUpLayoutPosX;
		}else{
			int tempPosX1=4;
			Vector3 tempPickUpLayoutPosX=pickUpPool[i1].pickUpLayoutTransform.position;
			tempPickUpLayoutPosX.x=tempPosX1;
			pickUpPool[i1].pickUpLayoutTransform.position=tempPickUpLayoutPosX;
		}
		}
	
	//Middle
		if (i1==1){
		if (rand1==0){	
			int tempPosX2=0;
			Vector3 tempPickUpLayoutPosX=pickUpPool[i1].pickUpLayoutTransform.position;
			tempPickUpLayoutPosX.x=tempPosX2;
			pickUpPool[i1].pickUpLayoutTransform.position=tempPickUpLayoutPosX;		
		}else{
			float tempPosX2=3.6f;
			Vector3 tempPickUpLayoutPosX=pickUpPool[i1].pickUpLayoutTransform.position;
			tempPickUpLayoutPosX.x=tempPosX2;
			pickUpPool[i1].pickUpLayoutTransform.position=tempPickUpLayoutPosX;		
		}	
		}
		
	//Right
		if (i1==2){
		if (rand1==0){
			int tempPosX2=0;
			Vector3 tempPickUpLayoutPosX=pickUpPool[i1].pickUpLayoutTransform.position;
			tempPickUpLayoutPosX.x=tempPosX2;
			pickUpPool[i1].pickUpLayoutTransform.position=tempPickUpLayoutPosX;	
		}else{
			float tempPosX2=-3.6f;
			Vector3 tempPickUpLayoutPosX=pickUpPool[i1].pickUpLayoutTransform.position;
			tempPickUpLayoutPosX.x=tempPosX2;
			pickUpPool[i1].pickUpLayoutTransform.position=tempPickUpLayoutPosX;		
		}
		}			
			
		}//if player>layoutY	
		}//pickup layout transform
		}//POOL
	
		
	
		
		
	
		
		//-------------special pickups
		MoveSpecialPickUps();
		
		
	}//MOVE LEFT WALL
	
	/// <summary>
	/// Uses its own 20-unit margin and moves each item 300 to 499 above its own old Y, not the
	/// player's, so these items stay rare.
	/// </summary>
	public virtual void  MoveSpecialPickUps (){
		
		for(int i1=0;i1<2;i1++){
		
		if (pickUpSpecialPool[i1].pickUpSpecialTransform){
			if (playerTransform.position.y> pickUpSpecialPool[i1].pickUpSpecialTransform.position.y+20){
			
				// Random.Range(0,3) returns an integer from 0 to 2, so the float equality tests
				// below are exact.
				float rand=Random.Range(0,3);
				
				
				float tempPosY1=pickUpSpecialPool[i1].pickUpSpecialTransform.position.y+Random.Range(300,500);
				
				Vector3 tempPickUpPos1=pickUpSpecialPool[i1].pickUpSpecialTransform.position;
				tempPickUpPos1.y=tempPosY1;
				pickUpSpecialPool[i1].pickUpSpecialTransform.position=tempPickUpPos1;
					
				if (rand==0){
					float tempPosX=-3.8f;
					Vector3 tempPickUpPosX=pickUpSpecialPool[i1].pickUpSpecialTransform.position;
					tempPickUpPosX.x=tempPosX;
					pickUpSpecialPool[i1].pickUpSpecialTransform.position=tempPickUpPosX;
				
				}else if (rand==1){
					float tempPosX=3.8f;
					Vector3 tempPickUpPosX=pickUpSpecialPool[i1].pickUpSpecialTransform.position;
					tempPickUpPosX.x=tempPosX;
					pickUpSpecialPool[i1].pickUpSpecialTransform.position=tempPickUpPosX;
				
				}else{
					int tempPosX=0;
					Vector3 tempPickUpPosX=pickUpSpecialPool[i1].pickUpSpecialTransform.position;
					tempPickUpPosX.x=tempPosX;
					pickUpSpecialPool[i1].pickUpSpecialTransform.position=tempPickUpPosX;
				
				}//rand = 3 front positions
				
			}//player Y		
		}//pickUpSpecialTransform
		}//special Pool
		
	}//Function MoveSpecial
	
	/// <summary>
	/// Puts each child of every assigned layout at world Z 3 and sets its BoxCollider to center Y
	/// -2.1 and height 3. Every pickup must carry a BoxCollider, otherwise the as-cast yields null
	/// and the next access throws.
	/// </summary>
	public virtual void  MagnetoEnlargePickupsBoxCollider (){
		for (int k1=0;k1<3;k1++){
		
		if (pickUpPool[k1].pickUpLayoutTransform){
		
		for (int i=0; i<5;i++){
		var tempPosZForCoin=3;
		Vector3 tempPickUpPosZ=pickUpPool[k1].pickUpsTransform[i].position;
		tempPickUpPosZ.z=tempPosZForCoin;
		pickUpPool[k1].pickUpsTransform[i].position=tempPickUpPosZ;
		BoxCollider tempPickUpBox = pickUpPool[k1].pickUpsTransform[i].gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider;

		
		var tempPickUpBox1ACenterY=-2.1f;
		var tempPickUpBox1ACenter=tempPickUpBox.center;
		tempPickUpBox1ACenter.y=tempPickUpBox1ACenterY;
		tempPickUpBox.center=tempPickUpBox1ACenter;
		
		var tempPickUpBox1ASizeY=3;
		var tempPickUpBox1ASize=tempPickUpBox.size;
		tempPickUpBox1ASize.y=tempPickUpBox1ASizeY;
		tempPickUpBox.size=tempPickUpBox1ASize;
		}
		
		}
		
		}
	
	
	}
}
